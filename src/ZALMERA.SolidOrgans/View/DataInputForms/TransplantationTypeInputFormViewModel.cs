/*
 * View model for editing a TransplantationType. Reading CanSubmit runs the validation each time,
 * and the validation also writes ErrorMessage. So any binding that reads CanSubmit refreshes the
 * displayed error as a side effect. The Submit command only re-raises the TransplantationType
 * change notification and does not check validity itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.SolidOrgans.Container;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public class TransplantationTypeInputFormViewModel : CommonBase
    {
        public bool CanSubmit
        {
            get
            {
                // Reading this property is not free of side effects, because CheckValid overwrites
                // ErrorMessage on every call.
                return this.CheckValid();
            }
        }

        private string _errorMessage;

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        private TransplantationType _transplantationType;

        public TransplantationType TransplantationType
        {
            get => _transplantationType;
            set
            {
                _transplantationType = value;
                RaisePropertyChanged(nameof(TransplantationType));
            }
        }

        private RelayCommand _submit;

        public RelayCommand Submit
        {
            get => _submit;
            set => _submit = value;
        }

        public TransplantationTypeInputFormViewModel(TransplantationType transplantationType)
        {
            this.TransplantationType = transplantationType;

            this.Submit = new RelayCommand(this.PerformSubmit);
        }

        private void PerformSubmit()
        {
            // Assigning the same instance back runs the setter, which raises PropertyChanged so
            // bound views re-read the object.
            this.TransplantationType = this.TransplantationType;
        }

        private bool CheckValid()
        {
            // This pattern needs one or more ASCII letters or digits, with no spaces, dashes or
            // accented letters.
            Regex regex = new Regex(@"^[A-Za-z0-9]+$");
            Regex descriptionRegex = new Regex(RegexProvider.Instance.TRANSPLANTATION_TYPE_DESCRIPTION_REGEX);

            // The checks run in a fixed order and stop at the first failure. For example,
            // "ABCDEFG" (7 characters) gets the length message before the character check, while
            // "AB-1" (4 characters) passes the length check and then fails the pattern.
            bool idEmpty = string.IsNullOrEmpty(this.TransplantationType.ID);
            if (idEmpty)
            {
                this.ErrorMessage = "Id is required to submit";

                return false;
            }

            if (this.TransplantationType.ID.Length > 6)
            {
                this.ErrorMessage = "Id cannot be longer than 6 characters";

                return false;
            }

            bool containsLetterNumber = regex.IsMatch(this.TransplantationType.ID);

            if (!containsLetterNumber)
            {
                ErrorMessage = "Id cannot contain special characters";

                return false;
            }

            // A null or empty description is accepted, and only a non-empty one must match the
            // provider's pattern.
            bool descriptionWithSpecialChars = !string.IsNullOrEmpty(this.TransplantationType.description)
                && !descriptionRegex.IsMatch(this.TransplantationType.description);

            if (descriptionWithSpecialChars)
            {
                this.ErrorMessage = "Description cannot contain special characters";

                return false;
            }

            // Cleared on success so an earlier error does not stay on screen.
            ErrorMessage = string.Empty;
            return true;
        }
    }
}
