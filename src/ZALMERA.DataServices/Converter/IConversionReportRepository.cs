/*
 * Declares an async call that reports a sample's conversion results to an output path in a given
 * format and version line, returning a bool.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using ZALMERA.Model.OtherModels;
using System.Threading.Tasks;

namespace ZALMERA.DataServices.Converter
{
    public interface IConversionReportRepository
    {
        Task<bool> ReportResults(IConversionResults conversionResults, SampleInFastq sample, string outputPath, OutputFormats outputFormat, VersionLine versionLine);
    }
}
