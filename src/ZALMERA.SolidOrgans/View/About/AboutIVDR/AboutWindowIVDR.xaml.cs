/*
 * Code-behind for an About dialog that creates its view model and handles the title-bar and link
 * buttons. The two link handlers read a URL from the application configuration and open it through
 * the shell.
 */
using ZALMERA.Model;
using ALLETRO.UI.WPF;
using System.Diagnostics;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.About.AboutIVDR
{
	/// <summary>
	/// Interaction logic for AboutWindowIVDR.xaml
	/// </summary> 
	public partial class AboutWindowIVDR : ZalmeraDialogWindow, IAboutWindow
	{
		private AboutWindowIVDRViewModel vm { get; }

		public AboutWindowIVDR()
		{
			vm = new AboutWindowIVDRViewModel();
			// DataContext is assigned before InitializeComponent, so the XAML bindings already
			// have their source when the elements are created.
			DataContext = vm;
			InitializeComponent();
		}

		private void License_Click(object sender, RoutedEventArgs e)
		{
			ApplicationConfiguration configurations = ConfigurationProvider.GetApplicationConfguration();
			// UseShellExecute lets the shell open the URL with its default handler instead of
			// treating it as an executable path.
			Process.Start(new ProcessStartInfo(configurations.LicenseURL) { UseShellExecute = true });
			// Marks the routed event as handled so it stops bubbling.
			e.Handled = true;
		}

		private void LinkToIFU_Click(object sender, RoutedEventArgs e)
		{
			ApplicationConfiguration configurations = ConfigurationProvider.GetApplicationConfguration();
			Process.Start(new ProcessStartInfo(configurations.GuideURL) { UseShellExecute = true });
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
			// Toggles between Maximized and Normal; a minimized window takes the else branch and
			// is maximized.
			if (WindowState == WindowState.Maximized)
			{
				WindowState = WindowState.Normal;
			}
			else
			{
				WindowState = WindowState.Maximized;
			}
		}
	}
}
