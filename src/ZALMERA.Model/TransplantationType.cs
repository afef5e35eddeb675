/*
 * Holds one transplantation type as an ID and a description, both plain string properties with no
 * validation.
 */
namespace ZALMERA.Model
{
    public class TransplantationType
    {
        #region Attribute

        private string _id;

        private string _description;

        #endregion

        #region Property

        public string ID
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// The property name is lower-case, so anything that looks it up by name must use
        /// description.
        /// </summary>
        public string description
        {
            get => _description;
            set => _description = value;
        }

        #endregion
    }
}
