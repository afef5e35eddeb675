using System.Windows;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Base of the modal input and information windows. Callers set Owner and the startup
    /// location and read DialogResult after ShowDialog.
    /// </summary>
    public class ZalmeraDialogWindow : Window
    {
        public ZalmeraDialogWindow()
        {
            // Most dialogs give no size in their XAML, so they take the size of their content.
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
        }
    }
}
