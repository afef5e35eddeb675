/*
 * Shows a dialog that collects an activation key for the given product code; it builds an
 * ACTViewModel from that code, binds it as the data context, and after the dialog closes the
 * caller reads the key back through activationKey.
 */
using System.Windows;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for ACT.xaml
    /// </summary>
    public partial class ACT : Window
    {
        #region Properties

        // Gets the activation key used for the app
        public string activationKey
        {
            get
            {
                // Read straight from the view model, so it is null until a key has been set there.
                return this.vm.ActivationKey;
            }
        }
        private ACTViewModel vm { get; set; }

        #endregion

        public ACT(string productCode)
        {
            InitializeComponent();

            // Establish the vm
            vm = new ACTViewModel(productCode);
            this.DataContext = vm;
        }

        #region Event Handling 

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends a modal ShowDialog call with true.
            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }

        #endregion
    }
}
