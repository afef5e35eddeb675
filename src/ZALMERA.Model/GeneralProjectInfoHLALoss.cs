/*
 * Holds eleven text values describing a report, with each public property reading and writing its
 * own private field and no logic in between.
 */
using System;

namespace ZALMERA.Model
{
    public class GeneralProjectInfoHLALoss
    {
        /// <summary>
        /// No constructor sets these fields, so each one stays null until its property is assigned.
        /// </summary>
        private String applicationName;
        private String applicationVersion;
        private String reportName;
        /// <summary>
        /// The date is kept as a plain string, so no format is enforced and any text, including
        /// empty or null, is accepted.
        /// </summary>
        private String reportDate;
        private String instituteName;
        private String departmentName;
        private String address;
        private String selectedIndividual;
        private String projectId;
        private String comments;
        private String usedKit;

        /// <summary>
        /// Setters store the value exactly as given, with no trimming, null check or validation.
        /// </summary>
        public string ApplicationName { get => applicationName; set => applicationName = value; }
        public string ApplicationVersion { get => applicationVersion; set => applicationVersion = value; }
        public string ReportName { get => reportName; set => reportName = value; }
        public string ReportDate { get => reportDate; set => reportDate = value; }
        public string InstituteName { get => instituteName; set => instituteName = value; }
        public string DepartmentName { get => departmentName; set => departmentName = value; }
        public string Address { get => address; set => address = value; }
        public string SelectedIndividual { get => selectedIndividual; set => selectedIndividual = value; }
        public string ProjectId { get => projectId; set => projectId = value; }
        public string Comments { get => comments; set => comments = value; }
        public string UsedKit { get => usedKit; set => usedKit = value; }
    }
}
