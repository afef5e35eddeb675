/*
 * Builds one report section for a monitoring sample: a single DetailBand of fixed height 410
 * inside a DetailReportBand. The left side shows the average and SD of the chimerism value for the
 * selected individual, plus CV when DisplayCVPercent is on. The right side shows category, DNA
 * source and analysis date. Below a divider come the Sample QC rows, each built by
 * AddSampleQualityInformation. The Get*Chimerism helpers pick the individual's value through
 * GetChimerism and turn any exception into an empty string, so the band still builds.
 */
using System;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports.BuildersSO;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

internal class SampleInfoReportBuilder
{
    public static DetailReportBand BuildSampleInfoBand(ProjectSO project, MonitoringSampleSO sampleSO,
        ApplicationSettingsSO applicationSettingsSO, SelectedIndividual selectedIndividual)
    {
        var detailReportBand = new DetailReportBand
        {
            Name = "MonitoringSampleInfoDetailReportBand"
        };

        var detailBand = new DetailBand
        {
            Name = "MonitoringSampleInfoDetailBand",
            HeightF = 410
        };
        detailReportBand.Bands.Add(detailBand);

        SizeF mediumSize = new(110, 30);
        SizeF labelSize = new(185, 30);
        SizeF bigSize = new(350, 30);

        // The divider position depends on whether the CV rows are shown. With CV it is 270, which
        // clears the CV field (230 + 30 = 260); without CV it is 195, just under the SD field (140
        // + 30 = 170). With CV the QC title is at 285 and its rows at 315, 345 and 375; without CV
        // the title is at 210 and the rows at 240, 270 and 300, all inside the 410 height.
        var cVLabelPosition = applicationSettingsSO.SoftwareSettings.DisplayCVPercent ? 270f : 195f;
        var smallVerticalGap = 15f;
        var mediumVerticalGap = 30f;

        var sampleQCTop = cVLabelPosition + smallVerticalGap;
        var noiseRowTop = sampleQCTop + mediumVerticalGap;

        var cVLabelLine = ReportCellFactory.CreateLine(cVLabelPosition, 0, 720, 2);
        // The caption is followed directly by the enum name, so SelectedIndividual.Donor1 gives
        // "Average cfDNA in %Donor1".
        var averageLabel = ReportCellFactory.CreateLabel($"{"Average cfDNA in %"}{selectedIndividual}", ReportTheme.SegoeUi10Regular, labelSize,
            new PointFloat(0, 15));
        var averageField = ReportCellFactory.CreateLabel(GetAVGChimerism(sampleSO, selectedIndividual, applicationSettingsSO), ReportTheme.SegoeUi24Bold, labelSize,
            new PointFloat(0, 45));

        var sDLabel = ReportCellFactory.CreateLabel("Standard deviation (SD) in %", ReportTheme.SegoeUi10Regular, labelSize,
            new PointFloat(0, 105));
        var sDField = ReportCellFactory.CreateLabel(GetSDChimerism(sampleSO, selectedIndividual, applicationSettingsSO), ReportTheme.SegoeUi10Bold, mediumSize,
            new PointFloat(0, 140));

        // The CV label and value are added only when the setting is on, and the divider position
        // computed above already leaves room for them.
        if (applicationSettingsSO.SoftwareSettings.DisplayCVPercent)
        {
            var cVLabel = ReportCellFactory.CreateLabel("Coefficient of variation (CV) in %", ReportTheme.SegoeUi10Regular, bigSize,
                new PointFloat(0, 195));
            var cVField = ReportCellFactory.CreateLabel(GetCVChimerism(sampleSO, selectedIndividual, applicationSettingsSO), ReportTheme.SegoeUi10Bold, mediumSize,
                new PointFloat(0, 230));

            detailBand.Controls.Add(cVLabel);
            detailBand.Controls.Add(cVField);
        }

        var sampleQCLabel = ReportCellFactory.CreateLabel("Category", ReportTheme.SegoeUi10Regular, labelSize,
            new PointFloat(390, 105));
        var sampleQCField = ReportCellFactory.CreateLabel(sampleSO.Category.ID, ReportTheme.SegoeUi10Bold, mediumSize,
            new PointFloat(390, 140));
        var sampleSourceLabel = ReportCellFactory.CreateLabel("DNA source", ReportTheme.SegoeUi10Regular, mediumSize,
            new PointFloat(495, 105));
        // The timepoint lookup is called directly here, while GetAnalysisDate wraps the same
        // lookup in try/catch. An exception from it therefore leaves BuildSampleInfoBand.
        var sampleSourceField = ReportCellFactory.CreateLabel(project.FindTimepointBySampleID(sampleSO.SampleID).DNASource.ID,
            ReportTheme.SegoeUi10Bold, mediumSize, new PointFloat(495, 140));
        var analysisDateLabel = ReportCellFactory.CreateLabel("Analysis date", ReportTheme.SegoeUi10Regular, mediumSize,
            new PointFloat(610, 105));
        var analysisDateField = ReportCellFactory.CreateLabel(GetAnalysisDate(project, sampleSO, applicationSettingsSO), ReportTheme.SegoeUi10Bold, mediumSize,
            new PointFloat(610, 140));

        var sampleQCLabel2 = ReportCellFactory.CreateLabel("Sample QC", ReportTheme.SegoeUi10Bold, labelSize,
            new PointFloat(0, sampleQCTop));
        // F0 rounds to whole numbers, so 1234.6 average clean reads prints as "1235", and the
        // noise row adds a percent sign. The rows are 30 apart, matching the row height.
        AddSampleQualityInformation(detailBand, "Coverage (average)",
            $"{sampleSO.GetSampleAverageCleanReads(selectedIndividual):F0}",
            sampleSO.ConvertTotalAverageReadsToIcon(selectedIndividual), noiseRowTop);
        AddSampleQualityInformation(detailBand, "Noise (average)",
            $"{sampleSO.GetSampleAverageNoisyReads(selectedIndividual):F0}%",
            sampleSO.ConvertAverageNoisyReadsToIcon(selectedIndividual), noiseRowTop + 30);
        AddSampleQualityInformation(detailBand, "Possible sample mix-up (SMU)",
            sampleSO.ConvertSampleHasMixupToString(), sampleSO.ConvertSampleHasMixupToIcon(),
            noiseRowTop + 60);
        // These controls are registered after the QC rows, which AddSampleQualityInformation has
        // already added to detailBand.
        detailBand.Controls.AddRange(new XRControl[]
        {
            averageLabel, averageField, sDLabel, sDField, sampleQCLabel, sampleQCField, sampleSourceLabel,
            sampleSourceField, analysisDateLabel, analysisDateField, sampleQCLabel2, cVLabelLine
        });

        return detailReportBand;
    }

    /// <summary>
    /// Any exception from the timepoint lookup or the date formatting yields an empty field instead
    /// of failing the report. This includes a null timepoint, whose Date access throws.
    /// </summary>
    private static string GetAnalysisDate(ProjectSO project, MonitoringSampleSO sampleSO,
        ApplicationSettingsSO applicationSettingsSO)
    {
        string observationDateString;

        try
        {
            observationDateString = project.FindTimepointBySampleID(sampleSO.SampleID).Date.ToEvreraDate(
                applicationSettingsSO.CultureSettings.SelectedDateFormat);
        }
        catch (Exception)
        {
            observationDateString = string.Empty;
        }

        return observationDateString;
    }

    /// <summary>
    /// The three Get*Chimerism helpers share one pattern. Each picks the per-individual value with
    /// GetChimerism, formats it to SelectedNumberOfDecimalPoints through ToEvreraFloat, and returns
    /// an empty string if anything throws.
    /// </summary>
    private static string GetAVGChimerism(MonitoringSampleSO sampleSO, SelectedIndividual selectedIndividual, ApplicationSettingsSO applicationSettingsSO)
    {
        string averageChimerism;

        try
        {
            averageChimerism = GetChimerism(selectedIndividual, sampleSO.AVGChimerismForRecipient, sampleSO.AVGChimerismForDonor1, sampleSO.AVGChimerismForDonor2).ToEvreraFloat(
                applicationSettingsSO.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            averageChimerism = string.Empty;
        }

        return averageChimerism;
    }

    private static string GetSDChimerism(MonitoringSampleSO sampleSO, SelectedIndividual selectedIndividual, ApplicationSettingsSO applicationSettingsSO)
    {
        string sDChimerism;

        try
        {
            sDChimerism = GetChimerism(selectedIndividual, sampleSO.SDChimerismForRecipient, sampleSO.SDChimerismForDonor1, sampleSO.SDChimerismForDonor2).ToEvreraFloat(
                applicationSettingsSO.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            sDChimerism = string.Empty;
        }

        return sDChimerism;
    }

    private static string GetCVChimerism(MonitoringSampleSO sampleSO, SelectedIndividual selectedIndividual, ApplicationSettingsSO applicationSettingsSO)
    {
        string cVChimerism;

        try
        {
            cVChimerism = GetChimerism(selectedIndividual, sampleSO.CVChimerismForRecipient, sampleSO.CVChimerismForDonor1, sampleSO.CVChimerismForDonor2).ToEvreraFloat(
                applicationSettingsSO.SelectedNumberOfDecimalPoints);
        }
        catch (Exception)
        {
            cVChimerism = string.Empty;
        }

        return cVChimerism;
    }

    /// <summary>
    /// Donor (the one donor of a single transplant) reports the Donor1 value. Donor2 has no value
    /// for single-donor samples, so null becomes NaN and the formatting of NaN decides what
    /// appears. Any other selection falls back to the recipient value.
    /// </summary>
    private static float GetChimerism(SelectedIndividual selectedIndividual, float cVChimerismForRecipient, float cVChimerismForDonor1,
        float? cVChimerismForDonor2)
    {
        // The parameter names mention CV, but the average, SD and CV helpers all call this with
        // the recipient, Donor1 and Donor2 values of their own measure.
        switch (selectedIndividual)
        {
            case SelectedIndividual.Recipient:
                return cVChimerismForRecipient;
            case SelectedIndividual.Donor1:
            case SelectedIndividual.Donor:
                return cVChimerismForDonor1;
            case SelectedIndividual.Donor2:
                return cVChimerismForDonor2 ?? float.NaN;
        }

        return cVChimerismForRecipient;
    }

    /// <summary>
    /// Lays out one QC row at the vertical position given. The title goes at x 0 (200 wide), the
    /// value at x 280 (90 wide) and the icon at x 340. The passed icon is changed in place, moved 5
    /// below the row top and resized to 15 by 15, and then added to detailBand. Because its
    /// location is overwritten, one XRPictureBox cannot serve two rows.
    /// </summary>
    private static void AddSampleQualityInformation(DetailBand detailBand, string title, string cleanReadNumberString, XRPictureBox icon, float position)
    {
        var mediumSize = new SizeF(200, 30);
        var smallSize = new SizeF(90, 30);

        var titleLabel = ReportCellFactory.CreateLabel(title, ReportTheme.SegoeUi10Regular, mediumSize, new PointFloat(0, position));
        var valueLabel = ReportCellFactory.CreateLabel(cleanReadNumberString, ReportTheme.SegoeUi10Regular, smallSize,
            new PointFloat(280, position));

        icon.LocationF = new PointFloat(340, position + 5);
        icon.SizeF = new SizeF(15, 15);

        detailBand.Controls.AddRange(new XRControl[]
        {
            titleLabel,
            valueLabel,
            icon
        });
    }
}
