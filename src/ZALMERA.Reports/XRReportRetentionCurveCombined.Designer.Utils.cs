/*
 * Turns marker flags on screening and monitoring samples into 16x16 report icons. Screening
 * methods always return an icon: error when the flag is set, pass otherwise. Monitoring methods
 * return null when no flag is set, so only problems show. Each icon method catches any exception
 * and returns the error icon instead of propagating it.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports;
using DevExpress.XtraReports.UI;
using System;

internal class SampleMarkerIconFactory
{
    public static XRPictureBox GetScreeningBackgroundNoiseIcon(ScreeningSampleMarkerSO sample)
	{
        try
        {
            if (sample.HasBackgroundNoise)
                return Resources.CreateErrorIcon(16, 16);

            return Resources.CreatePassIcon(16, 16);
        } catch (Exception) {
            return Resources.CreateErrorIcon(16, 16);
        }
    }

    public static XRPictureBox GetScreeningLowCoverageIcon(ScreeningSampleMarkerSO sample)
	{
        try
        {
            if (sample.HasLowCoverage)
                return Resources.CreateErrorIcon(16, 16);

            return Resources.CreatePassIcon(16, 16);
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16, 16);
        }
    }

    /// <summary>
    /// Same error-or-pass pattern as the two methods above, applied to HasUnexpectedVaf.
    /// </summary>
    public static XRPictureBox GetUnexpectedVafIcon(ScreeningSampleMarkerSO sample)
	{
        try
        {
            if (sample.HasUnexpectedVaf)
                return Resources.CreateErrorIcon(16, 16);

            return Resources.CreatePassIcon(16, 16);
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16, 16);
        }
    }
	
    /// <summary>
    /// Severity picks the icon: Error gives 3, any other level gives 2, and no flag gives null.
    /// </summary>
    public static XRPictureBox GetBackgroundNoiseIcon(MonitoringSampleMarkerSO sample)
    {
        try
        {
            if (sample.HasBackgroundNoise)
            {
                    // Any BNType other than WarningLevel.Error, of whatever level, gives the
                    // warning icon.
                    if (sample.BNType == WarningLevel.Error)
                        return Resources.CreateErrorIcon(16, 16);
                    else
                        return Resources.CreateWarningIcon(16, 16);
            }    
            else
                return null;
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16, 16);
        }
    }

    public static XRPictureBox GetLowCoverageIcon(MonitoringSampleMarkerSO sample)
    {
        try
        {
            if (sample.HasLowCoverage)
            {
                // As with background noise, LCType picks the icon: Error gives the error icon,
                // every other level gives the warning icon.
                if (sample.LCType == WarningLevel.Error)
                    return Resources.CreateErrorIcon(16, 16);
                else
                    return Resources.CreateWarningIcon(16, 16);
            }
            else
                return null;
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16, 16);
        }
    }

    public static XRPictureBox GetSampleMixupIcon(MonitoringSampleMarkerSO sample)
	{
        try
        {
            // Mixup has no severity level, so a flagged sample always gets the error icon.
            if (sample.PossibleSampleMixup)
                return Resources.CreateErrorIcon(16, 16);
            else
                return null;
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16, 16);
        }
    }
	
	/// <summary>
	/// Unlike the icon methods, this has no try/catch, so an exception from IsUsed or
	/// CreateCheckBox reaches the caller.
	/// </summary>
	internal static XRCheckBox GetUsedCheckBox(MonitoringSampleMarkerSO sample)
    {
        return Resources.CreateCheckBox(sample.IsUsed);
    }
}
