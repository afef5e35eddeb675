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
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Runs once the XAML is loaded: a dialog whose XAML gives no size takes the size of its
        /// content.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            if (double.IsNaN(Width) && double.IsNaN(Height) && SizeToContent == SizeToContent.Manual)
            {
                SizeToContent = SizeToContent.WidthAndHeight;
            }

            base.OnInitialized(e);
        }
    }
}
