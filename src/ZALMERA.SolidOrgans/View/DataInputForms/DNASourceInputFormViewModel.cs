/*
 * Holds a DNASource for a data input form and decides whether it can be submitted. Reading
 * CanSubmit reruns ValidateData, which checks the ID and then the description in a fixed order. It
 * writes the first failure, or an empty string, to ErrorMessage, so the bound message refreshes on
 * each check.
 */
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans.Container;
using System.Text.RegularExpressions;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public class DNASourceInputFormViewModel : CommonBase
    {
        private string _errorMessage;
        private DNASource _dnaSource;

        /// <summary>
        /// Computed on every read rather than cached, so each access revalidates and also
        /// overwrites ErrorMessage as a side effect.
        /// </summary>
        public bool CanSubmit => ValidateData();

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public DNASource DNASource
        {
            get => _dnaSource;
            set
            {
                _dnaSource = value;
                RaisePropertyChanged(nameof(DNASource));
            }
        }

        public RelayCommand Submit { get; set; }

        public DNASourceInputFormViewModel(DNASource dNASource)
        {
            DNASource = dNASource;
            Submit = new RelayCommand(() =>
            {
                DNASource = DNASource;
            });
        }

        /// <summary>
        /// Only the first failing rule is reported. For example, ID "ABCDEFG" (7 chars) gets the
        /// length message even though it has no special characters, while "AB-12" passes the length
        /// check but fails the pattern. A null or empty description is accepted. DNASource itself
        /// must be non-null, or reading its ID throws.
        /// </summary>
        private bool ValidateData()
        {
            bool isValid = true;
            // The pattern is anchored at both ends, so the whole ID must be ASCII letters or
            // digits, with no spaces or punctuation.
            Regex IDRegex = new Regex(@"^[A-Za-z0-9]+$");
            Regex descriptionRegex = new Regex(RegexProvider.Instance.DNA_SOURCE_DESCRIPTION_REGEX);

            bool isNullIDOrEmpty = string.IsNullOrEmpty(DNASource.ID);
            bool isIDLengthGreaterThanSixChars = !isNullIDOrEmpty && DNASource.ID.Length > 6;
            bool idHasSpecialCharacters = !isNullIDOrEmpty && !IDRegex.IsMatch(DNASource.ID);
            bool descriptionHasSpecialCharacters = !string.IsNullOrEmpty(DNASource.description) && !descriptionRegex.IsMatch(DNASource.description);

            if (isNullIDOrEmpty)
            {
                ErrorMessage = "Id is required to submit";
                isValid = false;
            }
            else if (isIDLengthGreaterThanSixChars)
            {
                ErrorMessage = "Id cannot be longer than 6 characters";
                isValid = false;
            }
            else if (idHasSpecialCharacters)
            {
                ErrorMessage = "Id cannot contain special characters";
                isValid = false;
            }
            else if (descriptionHasSpecialCharacters)
            {
                ErrorMessage = "Description cannot contain special characters";
                isValid = false;
            }
            else
            {
                ErrorMessage = string.Empty;
                isValid = true;
            }

            return isValid;
        }
    }
}
