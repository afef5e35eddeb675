/*
 * Defines string constants for column keys, labels and status values. Many keys appear twice, once
 * with underscores (Donor1_VAF) and once in PascalCase (Donor1VAF), so code that reads or writes
 * one spelling must use the matching set. Because these are const, each value is copied into any
 * assembly that references it at compile time, so changing a value means rebuilding those
 * assemblies too.
 */
using System;

namespace ZALMERA.Model
{
    public class ExportStrings
    {
        /// <summary>
        /// Recipient, Donor1, Donor and Donor2 are the base names that prefix the per-marker groups
        /// below, and each group repeats the same suffixes, so adding another base name means
        /// adding a whole group in both spellings.
        /// </summary>
        public const string Recipient = "Recipient";
        public const string Donor1 = "Donor1";
        public const string Donor = "Donor";
        public const string Donor2 = "Donor2";
        public const string Timepoint_Name = "Timepoint_Name";
        public const string DNASource = "DNASource";
        public const string Date = "Date";
        public const string Days_After_Transplantation = "Days_After_Transplantation";
        /// <summary>
        /// Unlike Days_After_Transplantation, these two values are all lowercase, so an ordinal,
        /// case-sensitive comparison against "Days_After_Transplantation1" would not match them.
        /// </summary>
        public const string Days_After_Transplantation1 = "days_after_transplantation1";
        public const string Days_After_Transplantation2 = "days_after_transplantation2";
        public const string Monitoring_Summary = "Monitoring_Summary";
        public const string TimepointName = "TimepointName";
        public const string TimepointId = "TimepointId";
        public const string DaysAfterTransplantation = "DaysAfterTransplantation";
        public const string MonitoringSummary = "MonitoringSummary";
        public const string TimepointComment = "TimepointComment";
        /// <summary>
        /// Display-style values with spaces, unlike the identifier-style keys above; Single and
        /// Multi are the short forms.
        /// </summary>
        public const string SingleDonor = "Single donor";
        public const string DualDonor = "Dual donor";
        public const string SingleTransplant = "Single transplant";
        public const string MultiTransplant = "Multi transplant";
        public const string Single = "Single";
        public const string Multi = "Multi";
        public const string Na = "NA";
        public const string Screening_Details = "Screening_Details";
        public const string ScreeningDetails = "ScreeningDetails";

        /// <summary>
        /// MarkerID and MarkerId differ only in the case of the last letter, so they match each
        /// other only under a case-insensitive comparison.
        /// </summary>
        public const string MarkerID = "MarkerID";
        public const string MarkerId = "MarkerId";
        public const string InformativeFor = "InformativeFor";
        public const string IdentityMarker = "IdentityMarker";
        public const string Uninformative = "Uninformative";
        /// <summary>
        /// Underscore-spelled per-marker keys for each base name; these groups have no Genotype
        /// key, which exists only in the PascalCase groups further down.
        /// </summary>
        public const string Recipient_VAF = "Recipient_VAF";
        public const string Recipient_Type = "Recipient_Type";
        public const string Recipient_Warning_LC = "Recipient_Warning_LC";
        public const string Recipient_Warning_BN = "Recipient_Warning_BN";
        public const string Recipient_Warning_UV = "Recipient_Warning_UV";
        public const string Donor1_VAF = "Donor1_VAF";
        public const string Donor1_Type = "Donor1_Type";
        public const string Donor1_Warning_LC = "Donor1_Warning_LC";
        public const string Donor1_Warning_BN = "Donor1_Warning_BN";
        public const string Donor1_Warning_UV = "Donor1_Warning_UV";
        public const string Donor2_VAF = "Donor2_VAF";
        public const string Donor2_Type = "Donor2_Type";
        public const string Donor2_Warning_LC = "Donor2_Warning_LC";
        public const string Donor2_Warning_BN = "Donor2_Warning_BN";
        public const string Donor2_Warning_UV = "Donor2_Warning_UV";
        public const string Donor_VAF = "Donor_VAF";
        public const string Donor_Type = "Donor_Type";
        public const string Donor_Warning_LC = "Donor_Warning_LC";
        public const string Donor_Warning_BN = "Donor_Warning_BN";
        public const string Donor_Warning_UV = "Donor_Warning_UV";
        /// <summary>
        /// PascalCase counterparts of the groups above, each with an added Genotype key:
        /// RecipientVAF pairs with Recipient_VAF, and so on.
        /// </summary>
        public const string RecipientVAF = "RecipientVAF";
        public const string RecipientType = "RecipientType";
        public const string RecipientGenotype = "RecipientGenotype";
        public const string RecipientWarningLC = "RecipientWarningLC";
        public const string RecipientWarningBN = "RecipientWarningBN";
        public const string RecipientWarningUV = "RecipientWarningUV";
        public const string DonorVAF = "DonorVAF";
        public const string DonorType = "DonorType";
        public const string DonorGenotype = "DonorGenotype";
        public const string DonorWarningLC = "DonorWarningLC";
        public const string DonorWarningBN = "DonorWarningBN";
        public const string DonorWarningUV = "DonorWarningUV";
        public const string Donor1VAF = "Donor1VAF";
        public const string Donor1Type = "Donor1Type";
        public const string Donor1Genotype = "Donor1Genotype";
        public const string Donor1WarningLC = "Donor1WarningLC";
        public const string Donor1WarningBN = "Donor1WarningBN";
        public const string Donor1WarningUV = "Donor1WarningUV";
        public const string Donor2VAF = "Donor2VAF";
        public const string Donor2Type = "Donor2Type";
        public const string Donor2Genotype = "Donor2Genotype";
        public const string Donor2WarningLC = "Donor2WarningLC";
        public const string Donor2WarningBN = "Donor2WarningBN";
        public const string Donor2WarningUV = "Donor2WarningUV";

        /// <summary>
        /// Inclusion states; MonitoringStrings repeats SystemExcluded and UserExcluded with the
        /// same values, so editing one copy alone makes the two classes disagree.
        /// </summary>
        public const string SystemExcluded = "System-excluded";
        public const string UserExcluded = "User-excluded";
        public const string Included = "Included";
    }
}
