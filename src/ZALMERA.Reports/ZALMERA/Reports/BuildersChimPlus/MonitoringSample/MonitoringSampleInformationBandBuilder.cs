/*
 * Builds the summary band at the top of a monitoring sample report: average chimerism, standard
 * deviation, an optional coefficient of variation, cell type, DNA source and analysis date.
 * GetMonitoringSampleInfoBand places caption and value label pairs at fixed coordinates and gets
 * each value from a helper. The chimerism helpers share CreateChimerismValue to pick the recipient
 * or donor figure for the selected individual, then format it with the configured number of
 * decimals. A helper whose lookup or formatting throws returns an empty string, so a missing
 * timepoint or figure leaves that value blank instead of stopping the report.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Drawing;

namespace ZALMERA.Reports.BuildersChimPlus.MonitoringSample;

public static class MonitoringSampleInformationBandBuilder
{
    /// <summary>
    /// Fixed height of the inner detail band; the label tops below run from 30 to 200.
    /// </summary>
    private const float SampleInfoPanelHeight = 220;
    /// <summary>
    /// The three label sizes are all 30 high and differ only in width: 110, 185 or 350.
    /// </summary>
    private static readonly SizeF SmallLabelSize = new(110, 30);
    private static readonly SizeF MediumLabelSize = new(185, 30);
    private static readonly SizeF LargeLabelSize = new(350, 30);

    public static DetailReportBand GetMonitoringSampleInfoBand(ProjectChimPlus project, MonitoringSampleChimPlus sample, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual)
    {
        var band = new DetailReportBand { Name = "MonitoringSampleInfoDetailReportBand" };
        var bandInfo = new DetailBand { Name = "MonitoringSampleInfoDetailBand", HeightF = SampleInfoPanelHeight };

        // Each small caption sits at top 120 with its value at top 150 in the same x column (0,
        // 420, 500 or 600). The average chimerism heading and its large value take tops 30 and 60.
        // The heading puts the selected individual's enum name right after the percent sign.
        bandInfo.Controls.AddRange([
            CreateLabel($"Average chimerism in %{selectedIndividual}", ReportTheme.SegoeUi12Regular, LargeLabelSize, 0, 30),
            CreateLabel(CreateSampleInfoMarkerValue(sample, selectedIndividual, settings), ReportTheme.SegoeUi24Bold, MediumLabelSize, 0, 60),

            CreateLabel("Standard deviation (SD) in %", ReportTheme.SegoeUi10Regular, MediumLabelSize, 0, 120),
            CreateLabel(CreateSampleInfoMarkerValueSD(sample, selectedIndividual, settings), ReportTheme.SegoeUi12Bold, SmallLabelSize, 0, 150),

            CreateLabel("Cell type", ReportTheme.SegoeUi10Regular, SmallLabelSize, 420, 120),
            CreateLabel(sample.CellType.ID, ReportTheme.SegoeUi12Bold, SmallLabelSize, 420, 150),

            CreateLabel("DNA source", ReportTheme.SegoeUi10Regular, SmallLabelSize, 500, 120),
            CreateLabel(CreateDnaSource(project, sample), ReportTheme.SegoeUi12Bold, SmallLabelSize, 500, 150),

            CreateLabel("Analysis date", ReportTheme.SegoeUi10Regular, SmallLabelSize, 600, 120),
            CreateLabel(CreateAnalysisDate(project, sample, settings), ReportTheme.SegoeUi12Bold, SmallLabelSize, 600, 150),

            CreateLabel("Marker details", ReportTheme.SegoeUi12Bold, LargeLabelSize, 0, 200),
        ]);

        // The CV pair fills the column at x 195, between SD and cell type; when the setting is
        // off, that space stays empty and no CV value is computed.
        if (settings.SoftwareSettings.DisplayCVPercent)
        {
            bandInfo.Controls.AddRange([
                CreateLabel("Coefficient of variation (CV) in %", ReportTheme.SegoeUi10Regular, LargeLabelSize, 195, 120),
                CreateLabel(CreateSampleInfoMarkerValueCV(sample, selectedIndividual, settings), ReportTheme.SegoeUi12Bold, SmallLabelSize, 195, 150),
            ]);
        }

        // The caller gets the outer DetailReportBand wrapping this one detail band, ready to add
        // to a report's band list.
        band.Bands.Add(bandInfo);
        return band;
    }

    private static XRLabel CreateLabel(string text, Font font, SizeF size, float left, float top)
    {
        // Every label here is positioned by its top-left point from left and top, with no border
        // and middle-left alignment; the 0 argument is the same for all of them.
        return ReportCellFactory.CreateLabel(text, font, size, new PointFloat(left, top), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
    }

    private static string CreateDnaSource(ProjectChimPlus project, MonitoringSampleChimPlus sample)
    {
        // Both this and CreateAnalysisDate look up the timepoint again by sample ID; an exception
        // from the lookup or from reading its DNA source leaves the field blank.
        try
        {
            var sampleTimepoint = project.FindTimepointBySampleID(sample.SampleID);
            return sampleTimepoint.DNASource.ID;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    private static string CreateAnalysisDate(ProjectChimPlus project, MonitoringSampleChimPlus sample, ApplicationSettingsChimPlus settings)
    {
        try
        {
            var sampleTimepoint = project.FindTimepointBySampleID(sample.SampleID);
            // The timepoint date is formatted with the date format selected in the culture
            // settings.
            return DateFormatExtension.ToEvreraDate(sampleTimepoint.Date, settings.CultureSettings.SelectedDateFormat);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The CV, SD and average helpers differ only in which triple of sample fields they pass: CV,
    /// SD or AVG for recipient, donor 1 and donor 2. Each formats the result with
    /// SelectedNumberOfDecimalPoints.
    /// </summary>
    private static string CreateSampleInfoMarkerValueCV(MonitoringSampleChimPlus sample, SelectedIndividual selectedIndividual, ApplicationSettingsChimPlus settings)
    {
        try
        {
            var value = CreateChimerismValue(selectedIndividual, sample.CVChimerismForRecipient, sample.CVChimerismForDonor1, sample.CVChimerismForDonor2);

            return value.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    private static string CreateSampleInfoMarkerValueSD(MonitoringSampleChimPlus sample, SelectedIndividual selectedIndividual, ApplicationSettingsChimPlus settings)
    {
        try
        {
            var value = CreateChimerismValue(selectedIndividual, sample.SDChimerismForRecipient, sample.SDChimerismForDonor1, sample.SDChimerismForDonor2);
            return value.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    private static string CreateSampleInfoMarkerValue(MonitoringSampleChimPlus sample, SelectedIndividual selectedIndividual, ApplicationSettingsChimPlus settings)
    {
        try
        {
            var value = CreateChimerismValue(selectedIndividual, sample.AVGChimerismForRecipient, sample.AVGChimerismForDonor1, sample.AVGChimerismForDonor2);
            return value.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Picks the figure for the chosen individual. Donor1 and Donor (the one donor of a single
    /// transplant) both map to the same donor value. Donor2 uses the nullable third value, so null
    /// becomes NaN and is then formatted like any other number. Unlisted enum values fall back to
    /// the recipient value.
    /// </summary>
    private static float CreateChimerismValue(SelectedIndividual selectedIndividual, float recipientValue, float donorValue, float? chimerismValue)
    {
        return selectedIndividual switch
        {
            SelectedIndividual.Recipient => recipientValue,
            SelectedIndividual.Donor1 or SelectedIndividual.Donor => donorValue,
            SelectedIndividual.Donor2 => chimerismValue ?? float.NaN,
            _ => recipientValue
        };
    }
}
