using System;

namespace ZALMERA.Model
{
    /// <summary>
    /// GeneralProjectInfo class
    /// </summary>
    public class GeneralProjectInfo
    {
        #region Getter / Setter

        /// <summary>
        ///  Name of application
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Version of application
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        ///  Name of the report
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// Date of the report
        /// </summary>
        public string ReportDate { get; set; }

        /// <summary>
        /// Name of the Faculty, Institue or Agency
        /// </summary>
        public string InstituteName { get; set; }
        /// <summary>
        /// Name of applied department, department of the faculty or institute
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 1) Address of department
        /// 2) Name of addressed person
        /// 3) Title of addressed person
        /// 4) address of addressed person
        /// 5) further information
        /// </summary>
        public string MoreInfo { get; set; }
       
        /// <summary>
        /// Person selected for the report, kept as free text; nothing here checks it against any
        /// list of individuals.
        /// </summary>
        public string SelectedIndividual { get; set; }
        /// <summary>
        /// Project identifier stored as a string, so leading zeros or letters pass through
        /// unchanged.
        /// </summary>
        public string Project_Id { get; set; }
        /// <summary>
        /// Free-form comments for the report; may be null since no default is set.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// This field is used for ProjectMode.
        /// </summary>
        public string ProjectMode { get; set; }
        /// <summary>
        /// Kit used for the analysis, kept as free text alongside ProjectMode; no value is
        /// enforced.
        /// </summary>
        public string UsedKit { get; set; }

        #endregion
    }
}
