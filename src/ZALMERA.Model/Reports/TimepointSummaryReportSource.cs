/*
 * Holds the data for a timepoint summary report as mutable objects. A root object gathers general
 * report details, timepoint details, and project and screening details. The general and timepoint
 * parts are sets of string values with no validation or formatting.
 */
namespace ZALMERA.Model.Reports
{
    public class TimepointSummaryReportSource
    {
        public GeneralReportInfo GeneralReportInfo { get; set; }
        public TimepointInformation TimepointInformation { get; set; }
        public ProjectInformation ProjectInformation { get; set; }
        public ScreeningInformation ScreeningInformation { get; set; }
        /// <summary>
        /// Creates every part up front so a new source has no null part; a caller can still replace
        /// any part through its setter, including with null.
        /// </summary>
        public TimepointSummaryReportSource()
        {
            GeneralReportInfo = new GeneralReportInfo();
            TimepointInformation = new TimepointInformation();
            ScreeningInformation = new ScreeningInformation();
            ProjectInformation = new ProjectInformation();
        }
    }

    public class GeneralReportInfo
    {
        /// <summary>
        /// No field gets a default, so an unassigned property reads back as null despite its
        /// non-nullable string type.
        /// </summary>
        private string ?_applicationName;
        private string ?_reportName;
        private string ?_instituteName;
        private string ?_departmentName;
        private string ?_moreInfo;
        private string ?_applicationVersion;
        private string ?_selectedIndividual;
        private string ?_reportDate;
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }
        public string InstituteName
        {
            get { return _instituteName; }
            set { _instituteName = value; }
        }
        public string DepartmentName
        {
            get { return _departmentName; }
            set { _departmentName = value; }
        }
        public string MoreInfo
        {
            get { return _moreInfo; }
            set { _moreInfo = value; }
        }
        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }
        public string SelectedIndividual
        {
            get { return _selectedIndividual; }
            set { _selectedIndividual = value; }
        }
        /// <summary>
        /// Reads and writes _reportDate; code that finds this property by name must use the
        /// spelling ReoprtDate.
        /// </summary>
        public string ReoprtDate
        {
            get { return _reportDate; }
            set { _reportDate = value; }
        }
    }

    public class TimepointInformation
    {
        /// <summary>
        /// Date is kept as text with no parsing or checks, and is returned exactly as set.
        /// </summary>
        private string? _date;
        private string? _dNASourceId;
        private string? _id;
        private string? _comment;
        
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string DNASourceId
        {
            get { return _dNASourceId; }
            set { _dNASourceId = value; }
        }
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
    }
    
}
