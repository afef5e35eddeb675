using System.Threading.Tasks;

namespace ALLETRO.UI.WPF;

public interface IDispatcher
{
    Task Yield();
}
