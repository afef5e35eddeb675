/*
 * Keeps one sample's reference entries and computes statistics of their chimerism values.
 * GetAverage and GetSD go over the same list, counting only entries whose used flag is set. GetSD
 * calls GetAverage first and measures the spread of each value around that mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ZALMERA.Model;

public class TissueFile
{
    public string cellType { get; set; }
    public float percentPatient { get; set; }
    public float percentDonor { get; set; }
    public float totalHitsCleaned { get; set; }
    /// <summary>
    /// Starts empty. The two-argument constructor replaces it with the caller's list reference, so
    /// both share one list.
    /// </summary>
    public List<RefrenceFile> File = new List<RefrenceFile>();
    public string sampleFileName { get; set; }

    public TissueFile() { }

    public TissueFile(List<RefrenceFile> _File, string _sampleFileName) 
    {
        this.File = _File;
        this.sampleFileName = _sampleFileName;
    }

    //==========================================================
    // Returns the average Chimerism of the used refFiles.
    // NaN when no refFile is used, -1 on error.
    //==========================================================
    public float GetAverage(bool recipient, string RecipientDonorStat)
    {
        float ret = -1;
        float sum = 0f;
        int count = 0;

        try
        {
            // Each used entry contributes one GetChimerism value, and count tracks how many there
            // were.
            foreach (var f in this.File)
                if (f.used)
                {
                    sum += f.GetChimerism(recipient, RecipientDonorStat);

                    count++;
                }

            // With no used entries this returns NaN explicitly rather than dividing by zero.
            if (count == 0)
                return float.NaN;

            ret = sum / count;
        }
        catch (Exception)
        {
            // Any exception from GetChimerism yields -1, which callers cannot tell apart from a
            // genuine average of -1.
            return -1;
        }
        return ret;
    }

    public float GetAverageFile(bool recipient, MarkersInformativityTable MarkersInformativityTabl)
    {
        float ret = -1;
        float sum = 0f;
        int count = 0;

        try
        {
            foreach (var f in this.File)
            {
                _ = System.Linq.Enumerable.First<VafStats>(MarkersInformativityTabl.vafTable, (stats) => stats.MarkerID == f.SNPID).used;
            }

            if (count == 0)
                return float.NaN;

            ret = sum / count;
        }
        catch (Exception)
        {
            return -1;
        }
        return ret;
    }

    public float GetSD(bool recipient, string RecipientDonorStat)
    {
        var average = this.GetAverage(recipient, RecipientDonorStat);
        double sum = 0;
        int count = 0;
        float ret = 0f;

        // These GetChimerism calls are not inside a try block, so exceptions here reach the
        // caller.
        foreach (var f in this.File)
            if (f.used)
            {
                var i = System.Math.Pow((f.GetChimerism(recipient, RecipientDonorStat) - average), 2);
                sum += i;
                count++;
            }

        // This is the sample deviation with a divisor of count - 1. For example, values 10 and 20
        // give an average of 15 and a sum of 50, so the result is sqrt(50) ≈ 7.07. Fewer than two
        // used entries give NaN.
        if (count > 1)
        {
            if (sum == 0)
                ret = 0f;
            else
                ret = (float)System.Math.Sqrt((float)sum / (count - 1));
        }
        else
        {
            ret = float.NaN;
        }


        return ret;
    }
}
