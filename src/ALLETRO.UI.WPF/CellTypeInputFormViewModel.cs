/*
 * Holds the CellType edited by the cell type dialog and checks its ID. Each read of CanSubmit
 * reruns the check and writes the outcome to ErrorMessage, which notifies the bound view.
 */
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;
using System.Text.RegularExpressions;
using System.Windows;

namespace ALLETRO.UI.WPF
{
    public class CellTypeInputFormViewModel : CommonBase
    {
        private string errorMessage;

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; RaisePropertyChanged(nameof(ErrorMessage)); }
        }


        private CellType celltype;

        public CellType CellType
        {
            get { return celltype; }
            set { celltype = value; RaisePropertyChanged(nameof(CellType)); }
        }

        public bool CanSubmit { get {  return Verify(); } }

        private RelayCommand submit;

        public RelayCommand Submit
        {
            get { return submit; }
            set { submit = value; }
        }

        /// <summary>
        /// A null argument is replaced by a new CellType, so CellType is non-null after
        /// construction.
        /// </summary>
        public CellTypeInputFormViewModel(CellType celltype)
        {
            if(celltype == null)
            {
                celltype = new CellType();
            }
            CellType = celltype;
            Submit = new RelayCommand(OnSubmitExecute);
        }

        private void OnSubmitExecute()
        {
            // Assigning the same object back only raises a CellType change notification.
            CellType = CellType;
        }

        private bool Verify()
        {
            bool valid = true;
            Regex containsOnlyLetters = new Regex(@"^[A-Za-z0-9]+$");

            // Checks stop at the first failure: a null or empty ID, then more than 6 characters,
            // then any character that is not an ASCII letter or digit. "AB12" passes and clears
            // the message, "ABCDEFG" fails on length, and "A-1" fails the pattern.
            if (string.IsNullOrEmpty(CellType.ID))
            {
                ErrorMessage = "Id is required to submit";
                valid = false;
            }
            else if(CellType.ID.Length > 6)
            {
                ErrorMessage = "Id cannot be longer than 6 characters";
                valid = false;
            }
            else if(!containsOnlyLetters.IsMatch(CellType.ID))
            {
                ErrorMessage = "Id cannot contain special characters";
                valid = false;
            }
            else
            {
                ErrorMessage = string.Empty;
                valid = true; 
            }

            return valid;
        }
    }
}
