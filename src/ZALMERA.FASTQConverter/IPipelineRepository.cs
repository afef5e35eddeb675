/*
 * Starts the conversion of one FASTQ sample asynchronously and yields a result whose type the
 * caller picks, limited to IConversionResults implementations.
 */
using ZALMERA.Model;
using System.Threading.Tasks;

namespace ZALMERA.FASTQConverter
{
    public interface IPipelineRepository
    {
        /// <summary>
        /// FASTQファイルの変換処理を開始します。
        /// </summary>
        /// <typeparam name="T">返却される結果の型</typeparam>
        Task<T> StartConversion<T>(ZALMERA.Model.SampleInFastq sampleInfo) where T : IConversionResults;
    }
}
