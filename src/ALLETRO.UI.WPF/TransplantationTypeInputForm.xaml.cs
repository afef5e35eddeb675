/*
 * Backs a modal dialog for entering a TransplantationType. The window wraps the given object in a
 * view model, uses it as the binding source, and returns it through its TransplantationType
 * property. Submit closes the dialog with a true result only when the view model's ID validation
 * succeeds, while cancel closes with false and skips validation. Validation has a side effect: it
 * sets ErrorMessage to the reason for the first failed rule, or to an empty string on success.
 */
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF
{
    public partial class TransplantationTypeInputForm : ZalmeraDialogWindow
    {
        private TransplantationTypeInputFormViewModel vm;

        public TransplantationTypeInputForm(ZALMERA.Model.TransplantationType transplantationType)
        {
            // Created before InitializeComponent and assigned as DataContext, so the markup's
            // bindings resolve against it as soon as they are built.
            vm = new TransplantationTypeInputFormViewModel(transplantationType);
            this.DataContext = vm;
            InitializeComponent();
        }

        public ZALMERA.Model.TransplantationType TransplantationType
        {
            get
            {
                return vm.TransplantationType;
            }
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // When CanSubmit is false the window stays open, and ErrorMessage now holds the
            // reason.
            if (!vm.CanSubmit)
            {
                return;
            }

            // A DialogResult of true is how the caller of ShowDialog learns that
            // TransplantationType was accepted.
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
    public class TransplantationTypeInputFormViewModel : ZALMERA.Common.CommonBase
    {
        private string _errorMessage;
        private ZALMERA.Model.TransplantationType _TransplantationType;
        /// <summary>
        /// Re-runs ValidateForm on every read, so reading it is not free of side effects, since it
        /// overwrites ErrorMessage.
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
        public ZALMERA.Model.TransplantationType TransplantationType
        {
            get
            {
                return _TransplantationType;
            }
            set
            {
                _TransplantationType = value;
                this.RaisePropertyChanged(nameof(TransplantationType));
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

        public TransplantationTypeInputFormViewModel(ZALMERA.Model.TransplantationType TransplantationType)
        {
            this.TransplantationType = TransplantationType;
            Submit = new ZALMERA.Common.RelayCommand(SubmitHandler);
        }

        private void SubmitHandler()
        {
            // Assigning the property to itself only re-raises its PropertyChanged notification.
            TransplantationType = TransplantationType;
        }

        private bool ValidateForm()
        {
            bool retVal = true;

            Regex regex = new Regex(@"^[A-Za-z0-9]+$");
            // A null or empty ID fails first, and the length and pattern checks below assume a
            // non-empty ID.
            if (string.IsNullOrEmpty(_TransplantationType.ID))
            {
                ErrorMessage = "Id is required to submit";
                retVal = false;
            }
            else
            {
                // IDs of up to 6 characters pass this rule: "KIDNEY" is accepted, while "KIDNEYS"
                // (7 characters) is rejected here before the pattern is tried.
                if (TransplantationType.ID.Length > 6)
                {
                    ErrorMessage = "Id cannot be longer than 6 characters";
                    retVal = false;
                }
                else
                {
                    // Only letters A–Z, a–z and digits 0–9 match, so "LV 01" fails on its space
                    // while "LV01" passes and clears any earlier message.
                    if (regex.IsMatch(TransplantationType.ID))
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
