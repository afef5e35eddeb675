/*
 * Supplies the header texts for report tables. Static methods build monitoring overview, timepoint
 * summary and timepoint details column lists, and nested classes expose the same texts as
 * constants. The percentage header is "%" followed by the selected individual's ToString() text,
 * so it changes with the caller's choice. Each call returns a new list, so a caller can edit its
 * copy without affecting later calls.
 */
using System;
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class ReportStrings
    {
        public static List<string> GetFullProjectMonitoringOverviewHeaders(SelectedIndividual selectedIndividual)
        {
            // Nine columns in display order; the percentage column is sixth, between "Cell type"
            // and "Coverage", and Coverage, Noise and SMU come last in that order.
            return new List<string>() { "Screening profile*", "DNA source", "Analysis date", "Days after", "Cell type", "%" + selectedIndividual.ToString(), "Coverage", "Noise", "SMU" };
        }

        public static List<string> GetFullProjectMonitoringOverviewHeadersSO(SelectedIndividual selectedIndividual)
        {
            // Identical to the list above except that the fifth column reads "Category" instead of
            // "Cell type".
            return new List<string>() { "Screening profile*", "DNA source", "Analysis date", "Days after", "Category", "%" + selectedIndividual.ToString(), "Coverage", "Noise", "SMU" };
        }

        public static List<string> GetTimepointSummaryTableHeaders(SelectedIndividual selectedIndividual)
        {
            // Five columns; unlike the overview, SMU, Noise and Coverage follow the percentage in
            // this order.
            return new List<string>() { "Cell type", "%" + selectedIndividual.ToString(), "SMU", "Noise", "Coverage" };
        }

        public static List<string> GetTimepointSummaryTableHeadersChimPlus(SelectedIndividual selectedIndividual)
        {
            // Inserts "Included Markers" as the second column, which moves the percentage column
            // from second to third place compared with the plain summary headers.
            return new List<string>() { "Cell type", "Included Markers", "%" + selectedIndividual.ToString(), "SMU", "Noise", "Coverage" };
        }

        public static List<string> GetTimepointSummaryTableHeadersSO(SelectedIndividual selectedIndividual)
        {
            // Summary layout with "Category" in place of "Cell type" as the first column.
            return new List<string>() { "Category", "%" + selectedIndividual.ToString(), "SMU", "Noise", "Coverage" };
        }

        public static List<string> GetTimepointDetailsTableHeadersSingle()
        {
            // Single donor layout: one "Don" column after "Rec".
            return new List<string>() { "Marker Id", "Rec", "Don" };
        }

        public static List<string> GetTimepointDetailsTableHeadersMulti()
        {
            // Two donor columns, "Don1" and "Don2".
            return new List<string>() { "Marker Id", "Rec", "Don1", "Don2" };
        }

        public static List<string> GetTimepointDetailsTableHeadersDual()
        {
            // Returns exactly the same columns as the Multi variant.
            return new List<string>() { "Marker Id", "Rec", "Don1", "Don2" };
        }

        /// <summary>
        /// Column texts for the FASTQ converter; no list method in this class builds headers from
        /// them.
        /// </summary>
        public class FastqConverterStrings
        {
            public const string Sample = "Sample";
            public const string SampleName = "Sample name";
            public const string Read1 = "Read 1";
            public const string Read2 = "Read 2";
            public const string Index1 = "Index 1";
            public const string Index2 = "Index 2";
            public const string Status = "Status";
            public const string Reads = "Reads";
            public const string Passed = "Passed";
            public const string Discarded = "Discarded";
        }

        /// <summary>
        /// Repeats as constants the literals used in the timepoint header methods; the texts are
        /// written twice, so editing one place leaves the other unchanged.
        /// </summary>
        public class TiempointStrings
        {
            public const string MarkerId = "Marker Id";
            public const string Rec = "Rec";
            public const string Don = "Don";
            public const string Don1 = "Don1";
            public const string Don2 = "Don2";
            public const string Celltype = "Cell type";
            public const string Category = "Category";
            public const string SMU = "SMU";
            public const string Noise = "Noise";
            public const string Coverage = "Coverage";
            public const string IncludedMarkers = "Included Markers";
        }

        /// <summary>
        /// Adds "Timepoint Id", which none of the header lists contains, and has no percentage
        /// constant because that header depends on the selected individual.
        /// </summary>
        public class FullProjectOverviewStrings
        {
            public const string TimepointId = "Timepoint Id";
            public const string ScreeningProfile = "Screening profile*";
            public const string AnalysisDate = "Analysis date";
            public const string DNASource = "DNA source";
            public const string DaysAfter = "Days after";
            public const string Celltype = "Cell type";
            public const string Category = "Category";
            public const string SMU = "SMU";
            public const string Coverage = "Coverage";
            public const string Noise = "Noise";
        }
    }
}
