/*
 * Holds the display text and tooltip for one header cell as two plain string properties, with no
 * validation or change notification.
 */
namespace ZALMERA.Model
{
    public class TimepointHeaderCell
    {
        #region Attribute

        private string _tooltip;

        private string _content;

        #endregion

        #region Propertie

        public string Tooltip
        {
            get => _tooltip;
            set => _tooltip = value;
        }

        public string Content
        {
            get => _content;
            set => _content = value;
        }

        #endregion
    }
}
