/*
 * Implements IDispatcher by awaiting WPF's Dispatcher.Yield, letting queued UI work run first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace ALLETRO.UI.WPF;

public class Dispatcher : IDispatcher
{
    public async Task Yield()
    {
        await System.Windows.Threading.Dispatcher.Yield();
    }
}
