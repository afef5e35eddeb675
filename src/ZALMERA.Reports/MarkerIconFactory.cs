using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Reports;

/// <summary>
/// Creates the indicator controls for sample markers.
/// </summary>
internal class MarkerIconFactory
{
	/// <summary>
	/// Creates the background noise indicator for a monitoring sample marker.
	/// </summary>
	/// <returns>The <see cref="XRPictureBox"/>.</returns>
    public static XRPictureBox MonitoringBackgroundNoiseIcon(MonitoringSampleMarkerChimPlus monitoringSampleMarker)
    {
	    // Held outside the switch so the alert level is read only when background noise is
	    // flagged.
	    WarningLevel? warningLevel = null;
	    XRPictureBox pb = default;

		// Any exception while reading the marker or creating the icon yields the red icon
		// (CreateErrorIcon), so a failure shows as an alert rather than a blank cell.
		try
		{
			if (monitoringSampleMarker.HasBackgroundNoise)
			{
				warningLevel = monitoringSampleMarker.BNType;
                switch (warningLevel)
                {
                    case WarningLevel.Error:
                        pb = Resources.CreateErrorIcon(16f, 16f);
                        break;
                    // Every flagged level other than Error, including a null level, falls through to
                    // the CreateWarningIcon icon.
                    default:
                        pb = Resources.CreateWarningIcon(16f, 16f);
                        break;
                }
			}
			else
			{
				// Unflagged markers always get the CreatePassIcon icon, whatever the value of
				// BNType.
				pb = Resources.CreatePassIcon(16f, 16f);
			}
		}
		catch (Exception e)
		{
			pb = Resources.CreateErrorIcon(16f, 16f);
		}

		return pb;
    }

    /// <summary>
    /// Same mapping as the background noise icon, driven by HasLowCoverage and LCType.
    /// </summary>
    public static XRPictureBox MonitoringLowCoverageIcon(MonitoringSampleMarkerChimPlus monitoringSampleMarker)
    {
	    WarningLevel? warningLevel = null;
        XRPictureBox pb = default;

        try
        {
	        if (monitoringSampleMarker.HasLowCoverage)
	        {
		        warningLevel = monitoringSampleMarker.LCType;
		        switch (warningLevel)
		        {
			        case WarningLevel.Error:
				        pb = Resources.CreateErrorIcon(16f, 16f);
				        break;
			        default:
				        pb = Resources.CreateWarningIcon(16f, 16f);
				        break;
		        }
	        }
	        else
	        {
		        pb = Resources.CreatePassIcon(16f, 16f);
	        }
        }
        catch (Exception e)
        {
	        pb = Resources.CreateErrorIcon(16f, 16f);
        }

        return pb;
    }

    /// <summary>
    /// Mixup has no level: a flagged marker gets the red icon, otherwise CreatePassIcon.
    /// </summary>
    public static XRPictureBox MonitoringSampleMixupIcon(MonitoringSampleMarkerChimPlus monitoringSampleMarker)
    {
	    XRPictureBox pb = default;

	    try
	    {
		    if (monitoringSampleMarker.PossibleSampleMixup)
		    {
			    pb = Resources.CreateErrorIcon(16f, 16f);
		    }
		    else
		    {
			    pb = Resources.CreatePassIcon(16f, 16f);
		    }
	    }
	    catch (Exception e)
	    {
		    pb = Resources.CreateErrorIcon(16f, 16f);
	    }

	    return pb;
    }

    internal static XRCheckBox MonitoringIncludedCheckBox(MonitoringSampleMarkerChimPlus monitoringSampleMarker)
    {
	    // Shows the same IsIncludedInCalculation flag as MonitoringInclusionLabel, but as a check
	    // box.
	    return Resources.CreateCheckBox(monitoringSampleMarker.IsIncludedInCalculation);
    }

    internal static XRLabel MonitoringInclusionLabel(MonitoringSampleMarkerChimPlus monitoringSampleMarker)
	{
        // Prints "yes"/"no" in a fixed 40x20 cell with no borders, for a table column.
        return ReportCellFactory.CreateLabel(monitoringSampleMarker.IsIncludedInCalculation ? "yes" : "no", ReportTheme.SegoeUi10Regular, new SizeF(40, 20), new PointFloat(0, 0), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    }

    /// <summary>
    /// Screening markers have no warning level. Any flagged condition maps straight to the red
    /// icon, and the CreateWarningIcon icon is never used here.
    /// </summary>
    public static XRPictureBox ScreeningBackgroundNoiseIcon(ScreeningSampleMarkerChimPlus screeningSampleMarker)
    {
	    XRPictureBox pb = default;

	    try
	    {
		    if (!screeningSampleMarker.HasBackgroundNoise)
		    {
			    pb = Resources.CreatePassIcon(16f, 16f);
		    }
		    else
		    {
			    pb = Resources.CreateErrorIcon(16f, 16f);
            }
	    }
	    catch (Exception e)
	    {
		    pb = Resources.CreateErrorIcon(16f, 16f);

	    }

		return pb;
    }

    public static XRPictureBox ScreeningLowCoverageIcon(ScreeningSampleMarkerChimPlus screeningSampleMarker)
    {
	    XRPictureBox pb = default;

	    try
	    {
		    if (!screeningSampleMarker.HasLowCoverage)
		    {
			    pb = Resources.CreatePassIcon(16f, 16f);
		    }
		    else
		    {
				pb = Resources.CreateErrorIcon(16f, 16f);
            }
	    }
	    catch (Exception e)
	    {
		    pb = Resources.CreateErrorIcon(16f, 16f);
	    }

		return pb;
    }

    /// <summary>
    /// Same two-state mapping as the other screening icons, driven by HasUnexpectedVaf.
    /// </summary>
    public static XRPictureBox ScreeningUnexpectedVafIcon(ScreeningSampleMarkerChimPlus screeningSampleMarker)
    {
	    XRPictureBox pb = default;

	    try
	    {
		    if (!screeningSampleMarker.HasUnexpectedVaf)
		    {
			    pb = Resources.CreatePassIcon(16f, 16f);
		    }
		    else
		    {
				pb = Resources.CreateErrorIcon(16f, 16f);
            }
	    }
	    catch (Exception e)
	    {
		    pb = Resources.CreateErrorIcon(16f, 16f);

		}

		return pb;
    }
}
