/*
 * Carries the SO form of a monitoring details export: SO variants of the project,
 * screening-profile and timepoint metadata, and two DataTables for informative and uninformative
 * markers. It matches the other data source classes in shape, but its tables are named for markers
 * rather than for tables. Each property is a plain field with a getter and setter, so the object
 * holds whatever references the caller assigns.
 */
using ZALMERA.Model.Exports;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// The XmlSerializer root element is the same as in the extended and HLALoss classes, so a
    /// document does not name its own type.
    /// </summary>
    [XmlRoot("MonitoringDetailsExport")]
    public class MonitoringDetailsDataSourceSO
    {
        // Metadata structure
        private GeneralProjectInfoSO generalProjectInfo;
        public GeneralProjectInfoSO GeneralProjectInfo
        {
            get { return generalProjectInfo; }
            set { generalProjectInfo = value; }
        }

        private ScreeningProfileInfoSO screeningProfileInfo;
        public ScreeningProfileInfoSO ScreeningProfileInfo
        {
            get { return screeningProfileInfo; }
            set { screeningProfileInfo = value; }
        }

        /// <summary>
        /// Null until set, since nothing here creates the list.
        /// </summary>
        private List<ZALMERA.Model.Exports.TimepointInformationSO> selectedTimepoints;
        public List<ZALMERA.Model.Exports.TimepointInformationSO> SelectedTimepoints
        {
            get { return selectedTimepoints; }
            set { selectedTimepoints = value; }
        }

        // Datatables structure
        private System.Data.DataTable monitoringDetailsInformativeMarkers;
        /// <summary>
        /// The getter returns the stored DataTable reference directly, so callers that edit it
        /// change the data held here.
        /// </summary>
        public System.Data.DataTable MonitoringDetailsInformativeMarkers
        {
            get
            {
                return monitoringDetailsInformativeMarkers;
            }
            set
            {
                this.monitoringDetailsInformativeMarkers = value;
            }
        }

        private System.Data.DataTable monitoringDetailsUninformativeMarkers;
        /// <summary>
        /// Because the setter performs no check, this property stays null unless a caller assigns a
        /// table.
        /// </summary>
        public System.Data.DataTable MonitoringDetailsUninformativeMarkers
        {
            get
            {
                return monitoringDetailsUninformativeMarkers;
            }
            set
            {
                this.monitoringDetailsUninformativeMarkers = value;
            }
        }
    }
}
