using System;
using ZALMERA.Model;
using ZALMERA.Reports;
using DevExpress.XtraReports.UI;

internal class SampleIconProvider
{
    /// <summary>
    /// Picks a 16x16 status icon from the sample's average noisy reads: above 2.0 gets
    /// CreateErrorIcon, above 1.0 up to 2.0 gets CreateWarningIcon, 1.0 or below gets
    /// CreatePassIcon.
    /// </summary>
    public static XRPictureBox NoiseIcon(MonitoringSampleV3 monitoringSample_)
    {
        XRPictureBox? icon = null;

        try
        {
            double noisyReads = monitoringSample_.SampleAVGNoisyReads;
            // Boundaries are exclusive below: exactly 2.0 maps to case 1 and exactly 1.0 to case
            // 0, matching the "> 1 and ≤ 2%" wording in ReportTheme.
            switch (noisyReads > 2.0 ? 2 : noisyReads > 1.0 ? 1 : 0)
            {
                case 2:
                    icon = Resources.CreateErrorIcon(16f, 16f);
                    break;
                case 1:
                    icon = Resources.CreateWarningIcon(16f, 16f);
                    break;
                default:
                    icon = Resources.CreatePassIcon(16f, 16f);
                    break;
            }
        }
        catch (Exception)
        {
            // Any failure reading the sample, including a null sample, falls back to
            // CreateErrorIcon, the same icon as the worst noise case.
            icon = Resources.CreateErrorIcon(16f, 16f);
        }

        return icon;
    }
    public static XRPictureBox CoverageIcon(MonitoringSampleV3 monitoringSample_)
    {
        XRPictureBox? icon = null;

        try
        {
            double totalReads = monitoringSample_.SampleAVGTotalReads;
            // Exactly 1000 fails both tests and lands in case 0, so it gets the same icon as 10000
            // and above; 999 maps to 1, 5000 to 2.
            switch (totalReads < 1000 ? 1 : totalReads > 1000 && totalReads < 10000 ? 2 : 0)
            {
                case 1:
                    icon = Resources.CreateErrorIcon(16f, 16f);
                    break;
                case 2:
                    icon = Resources.CreateWarningIcon(16f, 16f);
                    break;
                default:
                    icon = Resources.CreatePassIcon(16f, 16f);
                    break;
            }
        }
        catch (Exception)
        {
            // A failure here also falls back to CreateErrorIcon, the same icon as coverage below
            // 1000.
            icon = Resources.CreateErrorIcon(16f, 16f);
        }

        return icon;
    }

    public static XRPictureBox MixupIcon(MonitoringSampleV3 monitoringSample_)
    {
        XRPictureBox? icon = null;

        try
        {
            // Only a false flag gets CreatePassIcon; true goes to case 2.
            switch (monitoringSample_.HasPossibleMixup == false ? 0 : 2)
            {
                case 2:
                    icon = Resources.CreateErrorIcon(16f, 16f);
                    break;
                default:
                    icon = Resources.CreatePassIcon(16f, 16f);
                    break;
            }
        }
        catch (Exception)
        {
            icon = Resources.CreateErrorIcon(16f, 16f);
        }

        return icon;
    }
}
