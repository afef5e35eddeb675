/*
 * Writes a sample's conversion results to an existing output directory, either as JSON through
 * FileService or as two tab-separated text files. ReportResults picks the branch by output format.
 * The text branch writes a stats file and a per-SNP haplotype file, each starting with the version
 * line. File names come from Path and StatName, which both throw DirectoryNotFoundException when
 * the directory does not exist.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;

namespace ZALMERA.DataServices.Converter
{
    public class ConversionReportRepository : IConversionReportRepository
    {
        public async Task<bool> ReportResults(IConversionResults conversionResults, SampleInFastq sample, string outputPath, OutputFormats outputFormat, VersionLine versionLine)
        {
            // This name is computed before the format check, so a missing output directory throws
            // here, uncaught, even for a format that would otherwise just return false.
            string fileName = Path(sample, outputPath, outputFormat);
            if(outputFormat == OutputFormats.txt)
            {
                // WriteTextReports builds its own file names, so fileName above is used only by
                // the json branch.
                return await WriteTextReports(conversionResults, sample, outputPath, outputFormat, versionLine);          
            } 
            else if (outputFormat == OutputFormats.json)
            {
                return await FileService.ReportAsJson(conversionResults, fileName);
            }
            // Any format other than txt or json writes nothing and reports failure.
            return false;
        }

        /// <summary>
        /// Returns true only when both files are written. The stats file is written first, so if it
        /// fails the haplotype file is never attempted. Any exception from either write becomes
        /// false instead of propagating.
        /// </summary>
        private async Task<bool> WriteTextReports(IConversionResults conversionResults, SampleInFastq sample, string outputPath, OutputFormats outputFormat, VersionLine versionLine)
        {
            // These name lookups sit outside the try, so a failing directory check here would
            // throw rather than return false.
            string fileName = Path(sample, outputPath, outputFormat);
            string statsFileName = StatName(sample, outputPath, outputFormat);
            try
            {
                await ReportStatsAsText(conversionResults, sample, statsFileName, versionLine);
                await ReportHaplotypesAsText(conversionResults, fileName, versionLine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //generates test-stat-output as expected in the existing output-format
        private static async Task ReportStatsAsText(IConversionResults conversionResults, SampleInFastq sample, string fileName, VersionLine versionLine)
        {
            // Three lines: the version line, the column header, then one data row for the sample.
            // The first part of the row ends with a tab and the second part starts with one. That
            // leaves the StatsOnPeAmpliconMatch column empty, so the later values stay under their
            // headers.
            string[] resultAsText = { versionLine.GetVersionLine,
                "#NAME\tPE_original\tPE_iQCpassed\tPE_iQCfailed\tPEAmpliconMatch\tPEnoAmpliconMatch\tPEWrongOrientatio\tPEDiffAmplicons\tStatsOnPeAmpliconMatch\tnoPrimers\tP1R1\tP2R1\tP1R2\tP2R2\tP1R1_P2R1\tP2R1_P1R2\tP1R2_P2R2\tP1R1_P1R2\tP1R1_P2R2\tP2R1_P2R2\tP1R1_P2R1_P1R2\tP1R1_P2R1_P2R2\tP1R1_P1R2_P2R2\tP2R1_P1R2_P2R2\tP1R1_P2R1_P1R2_P2R2\tPE_ref\tPE_alt\tPE_unk\tPE_confl\tPE_diff_length",
                $"{sample.SampleName}\t{conversionResults.number_pe}\t{conversionResults.QC_passed}\t{conversionResults.QC_discarded}\t{conversionResults.PE_matched_on_amplicon}\t{conversionResults.PE_not_matched_on_amplicon}\t{conversionResults.PE_wrong_orientation}\t{conversionResults.PE_different_markers}\t" +
                $"\t{conversionResults.primer_absent}\t{conversionResults.primer_P1R1_found}\t{conversionResults.primer_P2R1_found}\t{conversionResults.primer_P1R2_found}\t{conversionResults.primer_P2R2_found}\t{conversionResults.primer_P1R1_P2R1_found}\t{conversionResults.primer_P2R1_P1R2_found}\t{conversionResults.primer_P1R2_P2R2_found}\t{conversionResults.primer_P1R1_P1R2_found}\t{conversionResults.primer_P1R1_P2R2_found}\t{conversionResults.primer_P2R1_P2R2_found}\t{conversionResults.primer_P1R1_P2R1_P1R2_found}\t{conversionResults.primer_P1R1_P2R1_P2R2_found}\t{conversionResults.primer_P1R1_P1R2_P2R2_found}\t{conversionResults.primer_P2R1_P1R2_P2R2_found}\t{conversionResults.primer_P1R1_P2R1_P1R2_P2R2_found}\t{conversionResults.PE_ref}\t{conversionResults.PE_alt}\t{conversionResults.PE_unk}\t{conversionResults.PE_conflicting}\t{conversionResults.PE_diff_length}\t"
                };
            await FileService.ReportAsText(fileName, resultAsText);
        }

        //generates test-output as expected in the existing output-format
        private static async Task ReportHaplotypesAsText(IConversionResults conversionResults, string fileName, VersionLine versionLine)
        {
            // The header names five count columns after the SNP id.
            List<string> resultAsText = new List<string>() { versionLine.GetVersionLine, "#SNPID\tTOT_HITS\tREF_HITS\tALT_HITS\tUNK_HITS\tCONFL_HITS" };
            // Rows follow the enumeration order of conversionResults.haplotypes. With no
            // haplotypes, only the two header lines are written.
            foreach (KeyValuePair<string, int[]> haplotype in conversionResults.haplotypes)
            {
                string result = String.Empty;
                int[] results = haplotype.Value;
                // Each count gets a leading tab, so key "snp1" with [5,3,2,0,0] becomes
                // "snp1\t5\t3\t2\t0\t0". The number of columns follows the array length, not the
                // header.
                for (int i = 0; i < results.Length; i++)
                {
                    int thisValue = results[i];
                    result += $"\t{thisValue}";
                }
                resultAsText.Add($"{haplotype.Key}{result}");
            }
            string[] resultAsTextArray = resultAsText.ToArray();
            await FileService.ReportAsText(fileName, resultAsTextArray);
        }

        private string Path(SampleInFastq sample, string outputPath, OutputFormats outputFormat)
        {
            if (!Directory.Exists(outputPath))
            {
                throw new DirectoryNotFoundException(outputPath);
            }
            // The extension is the enum member name, e.g. sample "S1" with txt gives "S1.txt".
            return System.IO.Path.Combine(outputPath, $"{sample.SampleName}.{outputFormat}");
        }

        /// <summary>
        /// Repeats the directory check from Path, so this name builder also throws on its own when
        /// the directory is missing.
        /// </summary>
        private string StatName(SampleInFastq sample, string outputPath, OutputFormats outputFormat)
        {
            if (!Directory.Exists(outputPath))
            {
                throw new DirectoryNotFoundException(outputPath);
            }
            // Same scheme with a suffix, e.g. "S1_stats.txt".
            return System.IO.Path.Combine(outputPath, $"{sample.SampleName}_stats.{outputFormat}");
        }
    }
}
