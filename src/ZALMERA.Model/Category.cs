/*
 * Holds a category's ID and description as plain strings. The DisplayName attributes supply the
 * labels that data-bound views and property grids show.
 */
using System.ComponentModel;

namespace ZALMERA.Model

{
    public class Category
    {
        private string _category_id;

        /// <summary>
        /// Both setters store any value as given, including null or empty.
        /// </summary>
        [DisplayName("Category ID")]
        public string ID
        {
            get { return _category_id; }
            set { _category_id = value; }
        }

        private string _category_description;

        [DisplayName("Description")]
        public string description
        {
            get { return _category_description; }
            set { _category_description = value; }
        }
    }
}
