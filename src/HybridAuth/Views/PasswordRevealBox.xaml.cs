/*
 * Lets the user show or hide a password by swapping a PasswordBox with a TextBox and copying the
 * text into whichever control becomes visible. Edits in the shown TextBox are mirrored into the
 * PasswordBox, so Password stays current in both modes. isVisible raises PropertyChanged so
 * bindings can follow the state.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace HybridAuth.Views
{
    /// <summary>
    /// Interaction logic for PasswordRevealBox.xaml
    /// </summary>
    public partial class PasswordRevealBox : UserControl, INotifyPropertyChanged
    {
        public string Password => HiddenPasswordBox.Password;

        private bool _isVisible;
        public bool isVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(isVisible));
            }
        }

        public PasswordRevealBox()
        {
            InitializeComponent();
            isVisible = false;
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            if (HiddenPasswordBox.Visibility == Visibility.Visible)
            {
                VisibleTextBox.Text = HiddenPasswordBox.Password;
                HiddenPasswordBox.Visibility = Visibility.Collapsed;
                VisibleTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                HiddenPasswordBox.Password = VisibleTextBox.Text;
                VisibleTextBox.Visibility = Visibility.Collapsed;
                HiddenPasswordBox.Visibility = Visibility.Visible;
            }

            // The flag is flipped here rather than read from the controls, so it stays in step
            // only when visibility changes through this handler.
            isVisible = !isVisible;
        }

        private void HiddenPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (VisibleTextBox.Visibility == Visibility.Visible)
            {
                VisibleTextBox.Text = HiddenPasswordBox.Password;
            }
        }

        private void VisibleTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // While the password box is shown, the text is not written back. This covers the
            // toggle above filling the TextBox just before revealing it.
            if (HiddenPasswordBox.Visibility == Visibility.Visible)
            {
                return;
            }

            HiddenPasswordBox.Password = VisibleTextBox.Text;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
