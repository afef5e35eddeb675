/*
 * Contract for a read pipeline: CheckRead takes one read pair along with its two index qualities,
 * and GetConversionResults exposes the resulting IConversionResults.
 */
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter
{
    public interface IPipeline
    {
        void CheckRead(
        string read1_header,
        string read1_bases,
        string read1_comment,
        string read1_quality,
        string read2_header,
        string read2_bases,
        string read2_comment,
        string read2_quality,
        string index1_quality,
        string index2_quality);

        IConversionResults GetConversionResults();
    }
}
