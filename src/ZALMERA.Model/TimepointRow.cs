/*
 * Pairs a time-point name with a collection of TimepointCell items. The constructor makes the
 * collection start empty rather than null.
 */
using System.Collections.ObjectModel;

namespace ZALMERA.Model
{
    public class TimepointRow
    {
        #region Attribute

        /// <summary>
        /// This field backs TimepointName despite its name.
        /// </summary>
        private System.String _markerName;
        private ObservableCollection<TimepointCell> _timepointCells;

        #endregion

        #region Propertie

        public System.String TimepointName
        {
            get => _markerName;
            set => _markerName = value;
        }

        /// <summary>
        /// This property is settable, so after construction a caller can replace the collection or
        /// set it to null.
        /// </summary>
        public ObservableCollection<TimepointCell> CellTypes
        {
            get => _timepointCells;
            set => _timepointCells = value;
        }

        #endregion

        #region Construktor

        public TimepointRow()
        {
            CellTypes = new ObservableCollection<TimepointCell>();
        }

        #endregion
    }
}
