/*
 * Offers the reference-to-screening-marker mapping as an extension method, called as
 * r.ToSampleMarker(); it copies the SNP ID and five hit counts, the same fields the service's
 * instance method of this name copies.
 */
using ZALMERA.Model;

namespace ZALMERA.DataServices.ProjectConverter
{
    public static class RefrenceFilExtension
    {
       public static ScreeningSampleMarkerV3 ToSampleMarker(this RefrenceFile r)
        {
            ScreeningSampleMarkerV3 sample = new ScreeningSampleMarkerV3()
            {
                SNPID = r.SNPID,
                TOT_HITS = r.TOT_HITS,
                REF_HITS = r.REF_HITS,
                ALT_HITS = r.ALT_HITS,
                UNK_HITS = r.UNK_HITS,
                CONFL_HITS = r.CONFL_HITS
            };
            return sample;
        }
    }
}
