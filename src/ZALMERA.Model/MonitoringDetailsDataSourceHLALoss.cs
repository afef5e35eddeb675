/*
 * Carries the HLA-loss form of a monitoring details export, built from HLALoss variants of the
 * project, screening-profile and timepoint types plus two DataTables for informative and
 * uninformative rows. It has the same layout as the extended data source, but its table properties
 * are named without underscores. Any code that maps between the two classes must therefore handle
 * those names, and the three metadata properties need the HLALoss types.
 */
using ZALMERA.Model.Exports;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// This root name is shared with the other two data source classes, so the target type has to
    /// come from the caller rather than from the document.
    /// </summary>
    [XmlRoot("MonitoringDetailsExport")]
    public class MonitoringDetailsDataSourceHLALoss
    {
        // Metadata structure
        private GeneralProjectInfoHLALoss generalProjectInfo;
        public GeneralProjectInfoHLALoss GeneralProjectInfo
        {
            get { return generalProjectInfo; }
            set { generalProjectInfo = value; }
        }

        private ScreeningProfileInfoHLALoss screeningProfileInfo;
        public ScreeningProfileInfoHLALoss ScreeningProfileInfo
        {
            get { return screeningProfileInfo; }
            set { screeningProfileInfo = value; }
        }

        /// <summary>
        /// Left null until assigned; no constructor or initializer creates it.
        /// </summary>
        private List<ZALMERA.Model.Exports.TimepointInformationHLALoss> selectedTimepoints;
        public List<ZALMERA.Model.Exports.TimepointInformationHLALoss> SelectedTimepoints
        {
            get { return selectedTimepoints; }
            set { selectedTimepoints = value; }
        }

        // Datatables structure
        private System.Data.DataTable monitoringDetailsInformativeTable;
        public System.Data.DataTable MonitoringDetailsInformativeTable
        {
            get
            {
                return monitoringDetailsInformativeTable;
            }
            set
            {
                this.monitoringDetailsInformativeTable = value;
            }
        }

        private System.Data.DataTable monitoringDetailsUninformativeTable;
        /// <summary>
        /// Holds a reference to the table given, not a copy; a null value is stored as is.
        /// </summary>
        public System.Data.DataTable MonitoringDetailsUninformativeTable
        {
            get
            {
                return monitoringDetailsUninformativeTable;
            }
            set
            {
                this.monitoringDetailsUninformativeTable = value;
            }
        }
    }
}
