/*
 * Four plain containers gather the parts of a report (project info, a screening profile, and
 * tables or lists of screening and monitoring rows) so XmlSerializer can write them as one XML
 * document. Each public property is a bare get/set over a private field, with no checks, so every
 * part stays null until the caller assigns it. XmlSerializer names each element after its
 * property, so renaming a property changes the XML that readers of the export expect.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using ZALMERA.Model.Exports;
using System.Xml.XPath;

namespace ZALMERA.Model
{
    /// <summary>
    /// Three classes share this root name, so the root element alone does not show which class
    /// wrote a document; a reader must deserialize with the matching type.
    /// </summary>
    [XmlRoot("FullProjectExport")]
    public class FullProjectDataSourceSO
    {
        GeneralProjectInfoSO _generalProjectInfo;
        ScreeningProfileInfoSO _screeningProfileInfo;
        DataTable _screeningDetailsTable;
        DataTable _monitoringSummaryTable;
        /// <summary>
        /// Serialized as a wrapper element named after the property below, holding one child
        /// element per list item.
        /// </summary>
        List<MonitoringSummarySO> _monitoringSummaryDetailsTable;

        public GeneralProjectInfoSO GeneralProjectInfo
        {
            get { return _generalProjectInfo; }
            set { _generalProjectInfo = value; }
        }

        public ScreeningProfileInfoSO ScreeningProfileInfo
        {
            get { return _screeningProfileInfo; }
            set { _screeningProfileInfo = value; }
        }

        /// <summary>
        /// DataTable serializes through its own XML support and needs a TableName set, or
        /// serialization fails.
        /// </summary>
        public DataTable ScreeningDetailsTable
        {
            get { return _screeningDetailsTable; }
            set { _screeningDetailsTable = value; }
        }

        public DataTable MonitoringSummaryTable
        {
            get { return _monitoringSummaryTable; }
            set { _monitoringSummaryTable = value; }
        }

        /// <summary>
        /// The element is named after this property, not after its backing field.
        /// </summary>
        public List<MonitoringSummarySO> MonitoringSummaryDetails
        {
            get { return _monitoringSummaryDetailsTable; }
            set { _monitoringSummaryDetailsTable = value; }
        }
    }

    /// <summary>
    /// Unlike its siblings, this variant uses the shared GeneralProjectInfo type rather than a
    /// variant-specific one.
    /// </summary>
    [XmlRoot("FullProjectExport")]
    public class FullProjectDataSourceChimPlus
    {
        GeneralProjectInfo _generalProjectInfo;
        ScreeningProfileInfoChimPlus _screeningProfileInfo;
        DataTable _screeningDetailsTable;
        List<MonitoringOverviewChimPlus> _monitoringOverviewTable;

        public GeneralProjectInfo GeneralProjectInfo
        {
            get { return _generalProjectInfo; }
            set { _generalProjectInfo = value; }
        }

        public ScreeningProfileInfoChimPlus ScreeningProfileInfo
        {
            get { return _screeningProfileInfo; }
            set { _screeningProfileInfo = value; }
        }

        /// <summary>
        /// The underscores carry over as-is into the element name, so consumers depend on this
        /// exact spelling.
        /// </summary>
        public DataTable Screening_Details_Table
        {
            get { return _screeningDetailsTable; }
            set { _screeningDetailsTable = value; }
        }

        public List<MonitoringOverviewChimPlus> MonitoringOverview
        {
            get { return _monitoringOverviewTable; }
            set { _monitoringOverviewTable = value; }
        }
    }

    [XmlRoot("FullProjectExport")]
    public class FullProjectDataSourceHLALoss
    {
        GeneralProjectInfoHLALoss _generalProjectInfo;
        ScreeningProfileInfoHLALoss _screeningProfileInfo;
        DataTable _screeningDetailsTable;
        DataTable _monitoringSummaryTable;

        public GeneralProjectInfoHLALoss GeneralProjectInfo
        {
            get { return _generalProjectInfo; }
            set { _generalProjectInfo = value; }
        }

        public ScreeningProfileInfoHLALoss ScreeningProfileInfo
        {
            get { return _screeningProfileInfo; }
            set { _screeningProfileInfo = value; }
        }

        public DataTable ScreeningDetailsTable
        {
            get { return _screeningDetailsTable; }
            set { _screeningDetailsTable = value; }
        }

        /// <summary>
        /// Left null, this table writes no element, so the export then carries screening data only.
        /// </summary>
        public DataTable MonitoringSummaryTable
        {
            get { return _monitoringSummaryTable; }
            set { _monitoringSummaryTable = value; }
        }
    }

    /// <summary>
    /// A separate root name keeps this export apart from the full project exports above.
    /// </summary>
    [XmlRoot("MonitoringDetailsExport")]
    public class MonitoringDetailsDataSource
    {
        GeneralProjectInfo _generalProjectInfo;
        ScreeningProfileInfo _screeningProfileInfo;
        DataTable _informativeDataTable;
        DataTable _uninformativeDataTable;

        public GeneralProjectInfo GeneralProjectInfo
        {
            get { return _generalProjectInfo; }
            set { _generalProjectInfo = value; }
        }

        public ScreeningProfileInfo ScreeningProfileInfo
        {
            get { return _screeningProfileInfo; }
            set { _screeningProfileInfo = value; }
        }

        public DataTable Monitoring_Details_Informative_Table
        {
            get { return _informativeDataTable; }
            set { _informativeDataTable = value; }
        }

        /// <summary>
        /// Informative and uninformative rows stay in separate tables, each written under its own
        /// element.
        /// </summary>
        public DataTable Monitoring_Details_Uninformative_Table
        {
            get { return _uninformativeDataTable; }
            set { _uninformativeDataTable = value; }
        }
    }
}
