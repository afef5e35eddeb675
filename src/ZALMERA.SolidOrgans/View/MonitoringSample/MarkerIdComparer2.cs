/*
 * Non-generic counterpart of MarkerIdComparer for APIs that take IComparer: it casts both objects
 * to MonitoringSampleMarkerSO, then compares the first number found in each SNPID.
 */
using ZALMERA.Model.ModelSolidOrgans;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZALMERA.SolidOrgans.View.MonitoringSample;

public class MarkerIdComparer2 : IComparer
{
    public int Compare(object x, object y)
    {
        int result = 0;
        try
        {
            // An argument of another type makes the cast throw; the catch below then reports the
            // pair as equal.
            MonitoringSampleMarkerSO xObject = (MonitoringSampleMarkerSO)x;
            MonitoringSampleMarkerSO yObject = (MonitoringSampleMarkerSO)y;
            // With "rs100" and "rs20", the parsed values are 100 and 20, so the result is 1.
            int digitsOnXoMarkerId = int.Parse(Regex.Match(((SampleMarkerSO)xObject).SNPID, @"\d+").Value);
            int digitsOnYoMarkerId = int.Parse(Regex.Match(((SampleMarkerSO)yObject).SNPID, @"\d+").Value);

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
