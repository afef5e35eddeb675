/*
 * Carries a cell type's identifier and description as two unvalidated strings, each null until it
 * is assigned.
 */
using System.ComponentModel;

namespace ZALMERA.Model.OtherModels
{
    public class CellType
    {
        #region Attributes

        private string id;
        /// <summary>
        /// DisplayName gives metadata readers such as property grids this label in place of the
        /// property name.
        /// </summary>
        [DisplayName("Cell type ID")]
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        private string descriptionText;
        [DisplayName("Description")]
        public string description
        {
            get
            {
                return descriptionText;
            }
            set
            {
                descriptionText = value;
            }
        }

        #endregion Attributes
    }
}
