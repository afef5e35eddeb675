/*
 * Exposes only the owner and modal-show members that callers need from a WPF window.
 */
using System.Windows;

namespace ZALMERA.SolidOrgans.View.About
{
    internal interface IAboutWindow
    {
        Window Owner { get; set; }
        bool? ShowDialog();
    }
}
