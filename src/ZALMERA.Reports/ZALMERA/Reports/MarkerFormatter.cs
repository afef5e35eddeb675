/*
 * Turns screening and monitoring sample markers into report visuals: square pass, warning or error
 * icons for each flag, a check box for whether a marker is used, and short text codes for the
 * screening flags. Each icon method reads one boolean flag. It shows the pass icon when the flag
 * is clear and a non-pass icon when it is set. If anything in that check throws, it falls back to
 * the error icon, so a failed check looks the same as a raised flag. The monitoring coverage and
 * noise icons also read a warning level to choose between the error and warning icons.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports;

/// <summary>
/// Helper class for marker visuals in reports.
/// Provides methods to create icons and check boxes based on marker states.
/// </summary>
internal class MarkerFormatter
{
#pragma warning disable CA1845 // Use span-based 'string.Concat'
    /// <summary>
    /// Passed as both width and height, so every icon is 16 by 16.
    /// </summary>
    private const int iconSize = 16;

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateUnexpectedVafMarker(ScreeningSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        // A null marker throws NullReferenceException on the flag read, and the catch turns it
        // into the error icon instead of a failed report. Only exceptions raised inside the try
        // are caught, so one thrown by the error icon call in the catch still reaches the caller.
        try
        {
            if (!marker.HasUnexpectedVaf)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateScreeningLowCoverageMarker(ScreeningSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        try
        {
            // Screening markers carry no level here, so a set flag always gives the error icon.
            if (!marker.HasLowCoverage)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateScreeningNoiseMarker(ScreeningSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        try
        {
            if (!marker.HasBackgroundNoise)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }

    /// <summary>
    /// The screening flags as text, written as the exports write them: the flag's code when it is
    /// set, "None" when it is clear.
    /// </summary>
    public static string GetUVAsString(ScreeningSampleMarkerV3 marker) => marker.HasUnexpectedVaf ? "UV" : "None";

    /// <summary>
    /// Unlike the icon methods, these text methods have no catch, so a null marker throws to the
    /// caller. They read the same flags as the screening icons, so text and icon agree for one
    /// marker.
    /// </summary>
    public static string GetBNAsString(ScreeningSampleMarkerV3 marker) => marker.HasBackgroundNoise ? "BN" : "None";

    public static string GetCoverageAsString(ScreeningSampleMarkerV3 marker) => marker.HasLowCoverage ? "LC" : "None";

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    internal static XRCheckBox CreateUsedCheckBox(MonitoringSampleMarkerV3 marker)
    {
        // There is no try here either: the box's checked state follows IsUsed, and a null marker
        // throws.
        return Resources.CreateCheckBox(marker.IsUsed);
    }

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateMixupMarker(MonitoringSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        try
        {
            // A mixup flag has no level, so a suspected mixup always shows the error icon.
            if (!marker.PossibleSampleMixup)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateLowCoverageMarker(MonitoringSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        try
        {
            if (!marker.HasLowCoverage)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                // Once the flag is set, an LCType of Warning selects the error icon and every
                // other level selects the warning icon. For example, HasLowCoverage true with
                // LCType Warning shows the error icon.
                pictureIcon = marker.LCType == WarningLevel.Warning ? Resources.CreateErrorIcon(iconSize, iconSize) : Resources.CreateWarningIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }

    [ExcludeFromCodeCoverage] // remove to include in coverage measurements.
    public static XRPictureBox CreateNoiseMarker(MonitoringSampleMarkerV3 marker)
    {
        XRPictureBox pictureIcon;

        try
        {
            if (!marker.HasBackgroundNoise)
            {
                pictureIcon = Resources.CreatePassIcon(iconSize, iconSize);
            }
            else
            {
                // This makes the same choice as the coverage marker, reading BNType instead:
                // Warning gives the error icon and any other level gives the warning icon.
                pictureIcon = marker.BNType == WarningLevel.Warning ? Resources.CreateErrorIcon(iconSize, iconSize) : Resources.CreateWarningIcon(iconSize, iconSize);
            }
        }
        catch (Exception)
        {
            pictureIcon = Resources.CreateErrorIcon(iconSize, iconSize);
        }

        return pictureIcon;
    }
}
