/*
 * Builds the summary section of a monitoring sample report as one DetailReportBand wrapping a
 * single 220-unit-high DetailBand of absolutely positioned labels. The top shows the average
 * chimerism for the selected individual in large bold type. Below it, a row of captions at y 120
 * sits over a row of values at y 150 for standard deviation, the optional coefficient of
 * variation, cell type, DNA source and analysis date, followed by a "Marker details" heading at y
 * 200. Each numeric or date value comes from a private helper that returns an empty string when
 * its lookup or calculation throws, so a missing value shows a blank label instead of stopping the
 * report.
 */
using System;
using ZALMERA.Model;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using BorderSides = ZALMERA.Model.Enums.BorderSides;

namespace ZALMERA.Reports.Builders.MonitoringSample;

public class MonitoringSampleSampleInformationBandBuilder
{
    /// <summary>
    /// Requires that the project holds a timepoint for sample.SampleID, because the DNA source
    /// label reads that timepoint directly, and that sample.CellType is non-null so its ID can be
    /// read.
    /// </summary>
    public static DetailReportBand GetMonitoringSampleInfoBand(
        ProjectV3 project,
        MonitoringSampleV3 sample,
        ApplicationSettingsV3 settings,
        SelectedIndividual selectedIndividual)
    {
        DetailReportBand band = new DetailReportBand()
        {
            Name = "MonitoringSampleInfoDetailReportBand"
        };
        DetailBand detailBand = new DetailBand()
        {
            Name = "MonitoringSampleInfoDetailBand",
            HeightF = 220f
        };
        band.Bands.Add(detailBand);
        // All three label sizes are 30 high: 110 wide for short value cells, 185 for the large
        // average and the SD caption, and 350 for long captions. A caption at y 120 therefore ends
        // exactly at y 150, where its value starts.
        SizeF sizeFType1 = new SizeF(110f, 30f);
        SizeF sizeType3 = new SizeF(185f, 30f);
        SizeF sizeType4 = new SizeF(350f, 30f);
        // The caption interpolates selectedIndividual directly, so its string form is appended
        // right after the percent sign.
        XRLabel xrLabel1 = ReportCellFactory.CreateLabel(
            $"Average chimerism in %{selectedIndividual}",
            ReportTheme.SegoeUi12Regular,
            sizeType4,
            new PointFloat(0f, 30f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel xrLabel2 = ReportCellFactory.CreateLabel(
            AverageChimerismValue(sample, selectedIndividual, settings),
            ReportTheme.SegoeUi24Bold,
            sizeType3,
            new PointFloat(0f, 60f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel sDLabel = ReportCellFactory.CreateLabel(
            "Standard deviation (SD) in %",
            ReportTheme.SegoeUi10Regular,
            sizeType3,
            new PointFloat(0f, 120f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel stdDeviationValue = ReportCellFactory.CreateLabel(
            StandardDeviationValue(sample, selectedIndividual, settings),
            ReportTheme.SegoeUi12Bold,
            sizeFType1,
            new PointFloat(0f, 150f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        // The CV caption and value are created in the x 195 column only when DisplayCVPercent is
        // set. Otherwise that column stays empty, and the other columns keep their fixed
        // positions.
        if (settings.SoftwareSettings.DisplayCVPercent)
        {
            XRLabel xrLabel3 = ReportCellFactory.CreateLabel("Coefficient of variation (CV) in %",
                ReportTheme.SegoeUi10Regular,
                sizeType4,
                new PointFloat(195f, 120f),
                0f,
                BorderSides.None,
                TextAlignment.MiddleLeft);
            XRLabel cvValue = ReportCellFactory.CreateLabel(
                CVValue(
                    sample,
                    selectedIndividual,
                    settings),
                ReportTheme.SegoeUi12Bold,
                sizeFType1,
                new PointFloat(195f, 150f),
                0f,
                BorderSides.None,
                TextAlignment.MiddleLeft);
            detailBand.Controls.Add(xrLabel3);
            detailBand.Controls.Add(cvValue);
        }
        XRLabel txtCellType = ReportCellFactory.CreateLabel(
            "Cell type",
            ReportTheme.SegoeUi10Regular,
            sizeFType1,
            new PointFloat(420f, 120f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel cellTypeValue = ReportCellFactory.CreateLabel(sample.CellType.ID,
            ReportTheme.SegoeUi12Bold,
            sizeFType1,
            new PointFloat(420f, 150f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel requiredDonor = ReportCellFactory.CreateLabel(
            "DNA source",
            ReportTheme.SegoeUi10Regular,
            sizeFType1,
            new PointFloat(500f, 120f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        // Unlike the lookup in AnalysisDateValue, this timepoint lookup is not inside a try block,
        // so an exception here propagates to the caller instead of producing a blank label.
        XRLabel dNASourceValue = ReportCellFactory.CreateLabel(
            project.FindTimepointBySampleID(sample.SampleID).DNASource.ID,
            ReportTheme.SegoeUi12Bold,
            sizeFType1,
            new PointFloat(500f, 150f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel analysisDate = ReportCellFactory.CreateLabel(
            "Analysis date",
            ReportTheme.SegoeUi10Regular,
            sizeFType1,
            new PointFloat(600f, 120f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel analysisDateValue = ReportCellFactory.CreateLabel(
            AnalysisDateValue(project, sample, settings),
            ReportTheme.SegoeUi12Bold,
            sizeFType1,
            new PointFloat(600f, 150f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        XRLabel xrLabel4 = ReportCellFactory.CreateLabel(
            "Marker details",
            ReportTheme.SegoeUi12Bold,
            sizeType4,
            new PointFloat(0f, 200f),
            0f,
            BorderSides.None,
            TextAlignment.MiddleLeft);
        // The array holds exactly the eleven labels that are always present; the two CV labels
        // were already added above when they are enabled.
        detailBand.Controls.AddRange(new XRControl[11]
        {
            xrLabel1,
            xrLabel2,
            sDLabel,
            stdDeviationValue,
            txtCellType,
            cellTypeValue,
            requiredDonor,
            dNASourceValue,
            analysisDate,
            analysisDateValue,
            xrLabel4
        });
        return band;
    }

    /// <summary>
    /// Looks up the sample's timepoint by SampleID and formats its date with the selected date
    /// format. Any exception, such as a failed lookup, gives an empty string.
    /// </summary>
    private static string AnalysisDateValue(
        ProjectV3 project,
        MonitoringSampleV3 sample,
        ApplicationSettingsV3 settings)
    {
        try
        {
            return project.FindTimepointBySampleID(sample.SampleID).Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Converts the selected individual with ToInformativeFor, gets the sample's average chimerism
    /// for that result and formats it with the configured number of decimal points. It returns an
    /// empty string if any step throws.
    /// </summary>
    private static string AverageChimerismValue(
        MonitoringSampleV3 sample,
        SelectedIndividual selectedIndividual,
        ApplicationSettingsV3 settings)
    {
        try
        {
            return sample.GetAverageChimerismFor(selectedIndividual.ToInformativeFor()).ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Follows the same pattern as AverageChimerismValue, but for the standard deviation of the
    /// chimerism values.
    /// </summary>
    private static string StandardDeviationValue(
        MonitoringSampleV3 sample,
        SelectedIndividual selectedIndividual,
        ApplicationSettingsV3 settings)
    {
        try
        {
            return sample.GetStandardDeviationChimerismFor(selectedIndividual.ToInformativeFor()).ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Follows the same pattern for the coefficient of variation; it is called only when
    /// DisplayCVPercent is enabled.
    /// </summary>
    private static string CVValue(MonitoringSampleV3 sample, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings)
    {
        try
        {
            return sample.GetCoeficcientVariantChimerismFor(selectedIndividual.ToInformativeFor()).ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
