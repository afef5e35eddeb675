/*
 * Defines string constants for marker table names, statistics labels, donor and transplant modes,
 * and status and tooltip text. Several values repeat ones in ExportStrings, such as Single donor,
 * System-excluded and InformativeFor. Many are produced with nameof, so each of those equals its
 * own constant's name. Some values are fragments or format strings that are meant to be combined
 * with numbers or other text rather than shown alone.
 */
using System;

namespace ZALMERA.Model
{
    public class MonitoringStrings
    {
        public const string MarkerID = "MarkerID";
        public const string Marker_Id = "Marker Id";
        /// <summary>
        /// nameof yields the identifier itself, so MarkerBand holds "MarkerBand"; renaming any of
        /// these constants also changes its value.
        /// </summary>
        public const string MarkerBand = nameof(MarkerBand);
        public const string Type = nameof(Type);
        public const string Genotype = nameof(Genotype);
        public const string RecipientStat = nameof(RecipientStat);
        public const string DonorStat = nameof(DonorStat);
        public const string Donor1Stat = nameof(Donor1Stat);
        public const string Donor2Stat = nameof(Donor2Stat);
        public const string Recipient = nameof(Recipient);
        public const string Donor = nameof(Donor);
        public const string Donor1 = nameof(Donor1);
        public const string Donor2 = nameof(Donor2);
        /// <summary>
        /// SMUYES and SMUNO put a label and colon before the answer, while SMU is the bare label.
        /// </summary>
        public const string SMUYES = "SMU: Yes";
        public const string SMUNO = "SMU: No";
        public const string SMU = "SMU";

        public const string ColumnHeaderPrefix = "TP";
        public const string AVG = nameof(AVG);
        /// <summary>
        /// Composite format strings for string.Format, where n2 gives two decimals and group
        /// separators in the current culture, so 1234.567 becomes "AVG :   1,234.57" under an
        /// English culture; the colon sits at the same position in all three labels.
        /// </summary>
        public const string AVGN2 = "AVG :   {0:n2}";
        public const string SD = nameof(SD);
        public const string SDN2 = "SD  :    {0:n2}";
        public const string CV = nameof(CV);
        public const string CVN2 = "CV  :    {0:n2}";

        public const string Single_donor = "Single donor";
        public const string Dual_donor = "Dual donor";
        public const string SingleTransplant = "Single transplant";
        public const string MultiTransplant = "Multi transplant";
        public const string InformativeFor = "InformativeFor";

        public const string NotUsed = "Not used";
        public const string All = "All";

        /// <summary>
        /// Underscore and PascalCase table names, matching the two key spellings in ExportStrings;
        /// the plural and singular PascalCase names are separate values.
        /// </summary>
        public const string Monitoring_Details_Informative_Markers_Table_Name = "Monitoring_Details_Informative_Markers";
        public const string Monitoring_Details_Uninformative_Markers_Table_Name = "Monitoring_Details_Uniformative_Markers";

        public const string MonitoringDetailsInformativeMarkersTableName = "MonitoringDetailsInformativeMarkers";
        public const string MonitoringDetailsUninformativeMarkersTableName = "MonitoringDetailsUninformativeMarkers";
        public const string MonitoringDetailsInformativeMarkerTableName = "MonitoringDetailsInformativeMarker";
        public const string MonitoringDetailsUninformativeMarkerTableName = "MonitoringDetailsUninformativeMarker";

        public const string Informative = "Informative";
        public const string Uninformative = "Uninformative";
        public const string RecipientGenotype = "RecipientGenotype";
        public const string DonorGenotype = "DonorGenotype";
        public const string Donor1Genotype = "Donor1Genotype";
        public const string Donor2Genotype = "Donor2Genotype";

        /// <summary>
        /// Ends with a separator so text can be appended directly: adding "TP1" gives "Monitoring
        /// sample details - TP1".
        /// </summary>
        public const string MonitoringSampleDetails = "Monitoring sample details - ";

        public const string SystemExcluded = "System-excluded";
        public const string UserExcluded = "User-excluded";

        /// <summary>
        /// Fragments that carry their own spacing for concatenation: 3 + OutOf + 5 gives "3 out of
        /// 5", while Markers and Used have no spaces, so whoever joins them adds the spaces.
        /// </summary>
        public const string OutOf = " out of ";
        public const string ClosingBracket = ")";
        public const string MarkerHasNoReads = "Marker has no reads.";
        public const string ExcludedByUser = "Excluded by user";
        public const string UsedInCalculation = "Used in calculation";
        public const string Markers = "markers";
        public const string Used = "used";
        /// <summary>
        /// Three adjacent literals joined by + are combined at compile time, so the result is still
        /// a const; the first part ends in one line break, and the second ends in two, which leaves
        /// a blank line before the last part.
        /// </summary>
        public const string SingleDonorSystemExcludedTooltip = "Excluded automatically (not selected by marker selection algorithm for this sample) or marker has no reads.\n" +
                                                                "Marker type not optimal for current chimerism range.\n\n" +
                                                                "See User Instructions: Section 1.3 – Selection of informative markers in single-donor projects (Zalmera Chimerism Plus).";
    }
}
