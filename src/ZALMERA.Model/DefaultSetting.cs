namespace ZALMERA.Model
{
    /// <summary>
    /// Holds the general settings; nothing here checks ranges or nulls, so DecimalPoints is not
    /// bounded and any string may be null until a caller sets it.
    /// </summary>
    public class DefaultSetting
    {
        /// <summary>
        /// The Name of the Kit used
        /// </summary>
        public string UsedKit { get; set; }
        /// <summary>
        /// The number of digits that follow the decimal point in all numeric input and output
        /// </summary>
        public int DecimalPoints { get; set; }
        /// <summary>
        /// The Name of the Application
        /// </summary>
        public string ApplicationName {get; set;}
        /// <summary>
        /// The Name of the Institution (school, ...)
        /// </summary>
        public string InstitutionName { get; set; }
        /// <summary>
        /// The Name of the Department within the Institution
        /// </summary>
        public string DepartmentName { get; set; }
        /// <summary>
        /// Contact infos (professor name, ...)
        /// </summary>
        public string MoreInfo { get; set; }
        /// <summary>
        /// Decisions at line B1 (report part 1): individual + result (positive or negative)
        /// </summary>
        public SelectedIndividualsSingle SelectedIndividualsSingle { get; set; }
        /// <summary>
        /// Decisions at line B3 (report part 2): individual1 + individual2 + solution
        /// </summary>
        public SelectedIndividualsDual SelectedIndividualsDual {get; set;}
    }
}
