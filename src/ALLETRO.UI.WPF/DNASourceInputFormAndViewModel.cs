/*
 * Backs a modal dialog that edits a DNASource. The window wraps the object it is given in a view
 * model and binds to it. It closes with a true result only once the view model's ID check passes.
 * Reading CanSubmit runs that check, which also rewrites ErrorMessage, so each submit attempt
 * refreshes the error text. Cancel closes with a false result without validating.
 */
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for DNASourceInputForm.xaml
    /// </summary>
    public partial class DNASourceInputForm : ZalmeraDialogWindow
    {
        private DNASourceInputFormViewModel vm;

        public DNASourceInputForm(ZALMERA.Model.OtherModels.DNASource DNASource)
        {
            // The view model is set as DataContext before InitializeComponent, so bindings built
            // while the markup loads already find it.
            vm = new DNASourceInputFormViewModel(DNASource);
            this.DataContext = vm;
            InitializeComponent();
        }

        public ZALMERA.Model.OtherModels.DNASource DNASource
        {
            get
            {
                // Hands back the view model's object, which is the one passed to the constructor
                // unless something has since assigned DNASource.
                return vm.DNASource;
            }
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // Invalid input keeps the dialog open, and the failed check has already put the reason
            // in ErrorMessage.
            if (!vm.CanSubmit)
            {
                return;
            }

            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }
    }



    /*
     * 
     * VIEW MODEL BELOW
     * 
     * */
    public class DNASourceInputFormViewModel : ZALMERA.Common.CommonBase
    {
        private string _errorMessage;
        private ZALMERA.Model.OtherModels.DNASource _DNASource;
        /// <summary>
        /// Computed on every read rather than cached, so each access re-validates and may change
        /// ErrorMessage.
        /// </summary>
        public bool CanSubmit { get { return ValidateForm(); } }
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                this.RaisePropertyChanged(nameof(ErrorMessage));
            }
        }
        public ZALMERA.Model.OtherModels.DNASource DNASource
        {
            get
            {
                return _DNASource;
            }
            set
            {
                _DNASource = value;
                this.RaisePropertyChanged(nameof(DNASource));
            }
        }

        private ZALMERA.Common.RelayCommand _Submit;
        public ZALMERA.Common.RelayCommand Submit
        {
            get
            {
                return _Submit;
            }
            set
            {
                _Submit = value;
            }
        }

        public DNASourceInputFormViewModel(ZALMERA.Model.OtherModels.DNASource DNASource)
        {
            this.DNASource = DNASource;
            Submit = new ZALMERA.Common.RelayCommand(SubmitHandler);
        }

        private void SubmitHandler()
        {
            // Self-assignment raises PropertyChanged for DNASource, which prompts bindings to
            // re-read the same object.
            DNASource = DNASource;
        }

        private bool ValidateForm()
        {
            // Checks run in order and stop at the first failure: empty ID, then length, then
            // characters. For example, "AB12" passes and clears the message, "ABC1234" (7
            // characters) fails on length, and "AB-1" fails the pattern.
            bool retVal = true;

            // Requires the ID to consist only of ASCII letters and digits.
            Regex regex = new Regex(@"^[A-Za-z0-9]+$");
            if (string.IsNullOrEmpty(_DNASource.ID))
            {
                ErrorMessage = "Id is required to submit";
                retVal = false;
            }
            else
            {
                if (DNASource.ID.Length > 6)
                {
                    ErrorMessage = "Id cannot be longer than 6 characters";
                    retVal = false;
                }
                else
                {
                    if (regex.IsMatch(DNASource.ID))
                    {
                        ErrorMessage = string.Empty;
                        retVal = true;
                    }
                    else
                    {
                        ErrorMessage = "Id cannot contain special characters";
                        retVal = false;
                    }
                }
            }
            return retVal;
        }
    }
}
