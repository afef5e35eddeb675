using System.Windows;

namespace HybridAuth
{
    public partial class HybridLoginWindow : Window
    {
        public HybridLoginWindow(Models.LoginMode preferredMode)
        {
            InitializeComponent();

            // Ensure theme exists (if you have a custom style resource, point it here)
            Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/HybridAuth;component/Themes/HybridAuthButton.xaml", System.UriKind.Absolute)
            });
            Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/HybridAuth;component/Themes/Styles.xaml", System.UriKind.Absolute)
            });

            // Apply the preferred mode to the control (this triggers the DP callback that
            // will update the inner LoginView when it exists)
            AuthControl.PreferredMode = preferredMode;
        }

        private void AuthControl_AuthenticationCompleted()
        {
            // Close the window when authentication completes
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => AuthControl_AuthenticationCompleted());
                return;
            }

            // Set DialogResult so callers using ShowDialog get the result
            DialogResult = true;
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
