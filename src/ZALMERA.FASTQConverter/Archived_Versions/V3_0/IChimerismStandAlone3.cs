/*
 * Declares an asynchronous Main that takes a sample, a kit and a version line and yields a
 * SampleInFastq.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using System.Threading.Tasks;

namespace ZALMERA.FASTQConverter.Archived_Versions.V3_0
{
    public interface IChimerismStandAlone3
    {
        Task<SampleInFastq> Main(SampleInFastq sample, KitObject kit, VersionLine versionLine);
    }
}
