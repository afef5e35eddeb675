/*
 * Holds everything one monitoring details export needs: project and screening-profile metadata,
 * the chosen timepoints, and two DataTables that keep informative and uninformative rows apart.
 * Each property only stores and returns a reference, with no checks, defaults or copying, so the
 * caller fills every part before the object is serialized or read.
 */
using ZALMERA.Model.Exports;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// XmlSerializer writes this as the root element name; the HLALoss and SO classes use the same
    /// name, so the root alone does not show which of the three types produced a document.
    /// </summary>
    [XmlRoot("MonitoringDetailsExport")]
    public class MonitoringDetailsDataSourceExtended
    {
        // Metadata structure
        private GeneralProjectInfo generalProjectInfo;
        public GeneralProjectInfo GeneralProjectInfo
        {
            get { return generalProjectInfo; }
            set { generalProjectInfo = value; }
        }

        private ScreeningProfileInfo screeningProfileInfo;
        public ScreeningProfileInfo ScreeningProfileInfo
        {
            get { return screeningProfileInfo; }
            set { screeningProfileInfo = value; }
        }

        /// <summary>
        /// Starts null because no constructor creates the list, so code reading SelectedTimepoints
        /// must allow for null as well as for an empty list.
        /// </summary>
        private List<ZALMERA.Model.Exports.TimepointInformation> selectedTimepoints;
        public List<ZALMERA.Model.Exports.TimepointInformation> SelectedTimepoints
        {
            get { return selectedTimepoints; }
            set { selectedTimepoints = value; }
        }

        // Datatables structure
        private System.Data.DataTable monitoring_Details_Informative_Table;
        /// <summary>
        /// The setter keeps the caller's DataTable itself, so rows added to that table later also
        /// appear through this property.
        /// </summary>
        public System.Data.DataTable Monitoring_Details_Informative_Table
        {
            get
            {
                return monitoring_Details_Informative_Table;
            }
            set
            {
                this.monitoring_Details_Informative_Table = value;
            }
        }

        private System.Data.DataTable monitoring_Details_Uninformative_Table;
        public System.Data.DataTable Monitoring_Details_Uninformative_Table
        {
            get
            {
                return monitoring_Details_Uninformative_Table;
            }
            set
            {
                this.monitoring_Details_Uninformative_Table = value;
            }
        }
    }
}
