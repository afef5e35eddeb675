/*
 * Stateless page view model that answers IPageViewModel through ViewModelBase's naming.
 */
using System.Windows;
using System.Windows.Controls;

using ZALMERA.Common;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.View.MainWindow
{
    public class FakePage : ViewModelBase, IPageViewModel
    {
        public FakePage()
        {
        }

        /// <summary>
        /// Explicit implementation: callers reach it only through an IPageViewModel reference, and
        /// it forwards to the base class.
        /// </summary>
        string IPageViewModel.GetViewModelName()
        {
            return base.GetViewModelName();
        }

    }
}
