/*
 * Holds a Category being edited in a dialog and decides whether it may be submitted. Reading
 * CanSubmit runs ValidateSubmit, which checks the category's ID and then its description. It
 * writes the first failure, or an empty string, to ErrorMessage and raises a change notification
 * so a bound view can show it. The constructor makes Category non-null, which the validation needs
 * because it reads Category's members directly.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.SolidOrgans.Container;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ZALMERA.SolidOrgans.View.DataInputForms
{
    public class CategoryInputFormViewModel : CommonBase
    {

        private string mErrorMessage;
        /// <summary>
        /// The result is not cached: every read revalidates the current Category and, as a side
        /// effect, overwrites ErrorMessage.
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return ValidateSubmit();
            }
        }

        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set
            {
                mErrorMessage = value;
                RaisePropertyChanged("ErrorMessage");
            }
        }
        #region Public Fields

        private Category mCategory;
        public Category Category
        {
            get
            {
                return mCategory;
            }
            set
            {
                mCategory = value;
                RaisePropertyChanged("Category");
            }
        }

        #endregion Public Fields

        #region Private Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand mSubmit = null;

        #endregion Private Fields

        #region Public Properties

        public RelayCommand Submit
        {
            get
            {
                return mSubmit;
            }
            set
            {
                mSubmit = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// A null argument yields a fresh Category, so validation has an object to read after
        /// construction.
        /// </summary>
        public CategoryInputFormViewModel(Category category)
        {
            if (category != null)
                this.Category = category;
            else
                Category = new Category();
            Submit = new RelayCommand(ExecuteSubmitCommand);
        }

        #endregion Public Constructors

        #region Private Methods

        private void ExecuteSubmitCommand()
        {
            this.Category = Category;
            

        }

        #endregion Private Methods


        /// <summary>
        /// Rules are tested in order and stop at the first failure, so only one message is set at a
        /// time. The description is optional and is checked only once the ID passes.
        /// </summary>
        bool ValidateSubmit()
        {
            bool isValid = true;
            Regex regexid = new Regex("^[A-Za-z0-9]+$");
            Regex regexDescription = new Regex(RegexProvider.Instance.CELL_TYPE_DESCRIPTION_REGEX);
            if (string.IsNullOrEmpty(this.Category.ID))
            {
                ErrorMessage = "Id is required to submit";
                isValid = false;
                   
            }
            else
            {
                // Length is checked before the character rule, so "AB-1234" (7 chars) reports the
                // length message, not the special-character one.
                if(this.Category.ID.Length > 6)
                {
        
                    ErrorMessage = "Id cannot be longer than 6 characters";
                    isValid = false; 

                    
                }
                else if(regexid.IsMatch(Category.ID) == false)
                {

                    // Reached for an ID of 1 to 6 characters with anything outside A-Z, a-z or
                    // 0-9, e.g. "AB-1".
                    ErrorMessage = "Id cannot contain special characters";
                    isValid = false;
                }
                else if (!string.IsNullOrEmpty(this.Category.description) && regexDescription.IsMatch(Category.description) == false)
                {
                    // Reached only for a non-empty description that fails the pattern supplied by
                    // RegexProvider.Instance.
                    ErrorMessage = "Description cannot contain special characters";
                    isValid = false;

                }
                else
                {
                    // Success clears any earlier message so the view stops showing it.
                    ErrorMessage = string.Empty;
                    isValid = true;
                }

            }
            return isValid;
        }






    }
}
