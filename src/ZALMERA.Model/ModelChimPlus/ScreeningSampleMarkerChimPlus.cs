/*
 * Works out a marker's variant allele fraction from its hit counts, VAF = ALT_HITS / CLEAN_HITS,
 * and turns it into a rounded percentage. That percentage drives the status string and the noise
 * and unexpected-VAF checks, while the coverage check adds ALT_HITS and REF_HITS. Every property
 * is worked out again on each read.
 */
namespace ZALMERA.Model.ModelChimPlus;

using System;

public class ScreeningSampleMarkerChimPlus : SampleMarkerChimPlus
{
    public string STAT => GetSTAT();

    public bool HasBackgroundNoise => GetHasBackgroundNoise();

    public double VAF => GetVAF();

    public double VAFInPercentage => Math.Round(VAF * 100, 6);

    public bool HasUnexpectedVaf => GetHasUnexpectedVaf();

    public bool HasLowCoverage => GetHasLowCoverage();

    private string GetSTAT()
    {
        const string LowVafStatus = "+/+";
        const string HighVafStatus = "-/-";
        const string IntermediateVafStatus = "+/-";
        const string NotAvailable = "N/A";

        double vaf = VAFInPercentage;

        // NaN matches no relational pattern, so it is tested first. For example, 1.5 gives "+/+",
        // 50 gives "+/-" and 98.5 gives "-/-".
        return double.IsNaN(vaf)
            ? NotAvailable
            : vaf switch
            {
                <= 2 => LowVafStatus,
                >= 98 => HighVafStatus,
                > 2 and < 98 => IntermediateVafStatus,
                _ => null,
            };
    }

    private bool GetHasLowCoverage()
    {
        return Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS) < 100;
    }

    private bool GetHasBackgroundNoise()
    {
        return VAFInPercentage is (> 0.1 and < 1) or (> 99 and < 99.9);
    }

    private double GetVAF()
    {
        // A NaN fraction makes STAT "N/A" and keeps every VAF range check false.
        if (CLEAN_HITS == 0)
        {
            return double.NaN;
        }

        return Convert.ToDouble(ALT_HITS) / Convert.ToDouble(CLEAN_HITS);
    }

    private bool GetHasUnexpectedVaf()
    {
        return VAFInPercentage is (> 1 and < 40) or (> 60 and < 99);
    }
}
