/*
 * Orders MonitoringSampleMarkerSO items by the number formed by the first run of digits in each
 * marker's SNPID, read through a cast to SampleMarkerSO, so markers sort numerically rather than
 * as text.
 */
using ZALMERA.Model.ModelSolidOrgans;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZALMERA.SolidOrgans.View.MonitoringSample;

public class MarkerIdComparer : IComparer<MonitoringSampleMarkerSO>
{
    public int Compare(MonitoringSampleMarkerSO x, MonitoringSampleMarkerSO y)
    {
        int result = 0;
        try
        {
            // For example, "SNP12" and "SNP9" yield 12 and 9, so the result is 1 and "SNP9" sorts
            // first, unlike ordinal string order.
            int digitsOnXoMarkerId = int.Parse(Regex.Match(((SampleMarkerSO)x).SNPID, @"\d+").Value);
            int digitsOnYoMarkerId = int.Parse(Regex.Match(((SampleMarkerSO)y).SNPID, @"\d+").Value);

            if (digitsOnXoMarkerId < digitsOnYoMarkerId)
                result = -1;
            else if (digitsOnXoMarkerId > digitsOnYoMarkerId)
                result = 1;
            else
                result = 0;
        }
        catch (Exception) { result = 0; }
        return result;
    }
}
