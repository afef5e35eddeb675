/*
 * Shows an about dialog whose text comes from AboutWindowViewModel and handles its buttons: one
 * opens the configured license URL, and the others close, minimize or toggle the window between
 * maximized and normal.
 */
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.About.Resources;
using System.Diagnostics;
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace ZALMERA.SolidOrgans.View.About
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : ALLETRO.UI.WPF.ZalmeraDialogWindow, IAboutWindow
    {
        private AboutWindowViewModel vm { get; set; }
        public AboutWindow()
        {
            vm = new(); 
            // The view model becomes the DataContext before InitializeComponent, so bindings in
            // the markup resolve against it as the window is built.
            DataContext = vm;
            InitializeComponent();
        }

        private void License_Click(object sender, RoutedEventArgs e)
        {
            ApplicationConfiguration appConfig = ConfigurationProvider.GetApplicationConfguration();
            // UseShellExecute lets the operating system open the URL with its default handler
            // instead of starting it as an executable path.
            _ = Process.Start(new ProcessStartInfo(appConfig.LicenseURL) { UseShellExecute = true });
            e.Handled = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            if (WindowState != WindowState.Maximized)
            {
                WindowState = WindowState.Maximized;
            }
            else
            {
                WindowState = WindowState.Normal;
            }
        }
    }
}
