/*
 * Builds the detail band that summarises one monitoring sample in the report. It shows the average
 * chimerism for the selected individual, the standard deviation, an optional coefficient of
 * variation, cell type, DNA source and analysis date, then a "Marker details" caption.
 * GetMonitoringSampleInfoBand places caption and value labels at fixed positions, with captions on
 * the row at y=120 and values on the row at y=150. It gets each computed value from a private
 * helper. Each helper wraps a model call and its formatting in a try/catch that returns an empty
 * string on any exception, so missing data leaves a blank field instead of stopping the report.
 * The settings object supplies the decimal places and the date format, and decides whether the CV
 * pair appears.
 */
using System;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.MonitoringSample
{
    public class MonitoringSampleInformationBandBuilder
    {
        /// <summary>
        /// Returns a DetailReportBand holding one DetailBand of height 220 with every label on it.
        /// Each label has an absolute location, so moving or widening one can collide with its
        /// neighbours.
        /// </summary>
        public static DetailReportBand GetMonitoringSampleInfoBand(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual)
        {
            DetailReportBand detailReportBand = new DetailReportBand()
            {
                Name = "MonitoringSampleInfoDetailReportBand"
            };
            DetailBand detailBand = new DetailBand()
            {
                Name = "MonitoringSampleInfoDetailBand",
                HeightF = 220
            };
            detailReportBand.Bands.Add(detailBand);

            // The three box widths are 110, 185 and 350, all 30 high. A caption and its value
            // share the same x, which lines them up in columns at x=0, 195, 420, 500 and 600.
            SizeF oneItemContainerSize = new SizeF(110, 30);
            SizeF doubleItemContainerSize = new SizeF(185, 30);
            SizeF tripleItemContainerSize = new SizeF(350, 30);

            // The interpolation appends the selected individual's string form directly after "%",
            // with no separator.
            XRLabel lblChimerism = ReportCellFactory.CreateLabel($"Average chimerism in %{selectedIndividual}", ReportTheme.SegoeUi12Regular, tripleItemContainerSize, new DevExpress.Utils.PointFloat(0, 30),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // The large bold value sits at y=60 under the heading. It is an empty string when the
            // calculation throws.
            XRLabel lblAverage = ReportCellFactory.CreateLabel(GetAverageChimerism(sample, selectedIndividual, settings), ReportTheme.SegoeUi24Bold, doubleItemContainerSize, new DevExpress.Utils.PointFloat(0, 60),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblStandardDeviation = ReportCellFactory.CreateLabel("Standard deviation (SD) in %", ReportTheme.SegoeUi10Regular, doubleItemContainerSize, new DevExpress.Utils.PointFloat(0, 120),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // Unlike the average and the CV, the SD helper takes no selected individual.
            XRLabel lblStandardDeviationValue = ReportCellFactory.CreateLabel(GetStandardChimerism(sample, settings), ReportTheme.SegoeUi12Bold, oneItemContainerSize, new DevExpress.Utils.PointFloat(0, 150),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // The CV pair is added to the band right here. When the setting is off, the x=195
            // column stays empty and the columns to its right keep their positions.
            if (settings.SoftwareSettings.DisplayCVPercent)
            {
                XRLabel lblVariantChimerism = ReportCellFactory.CreateLabel("Coefficient of variation (CV) in %", ReportTheme.SegoeUi10Regular, tripleItemContainerSize, new DevExpress.Utils.PointFloat(195, 120),
                    0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
                XRLabel lblVariantChimerismValue = ReportCellFactory.CreateLabel(GetCoeficiientVariantChimerism(sample, selectedIndividual, settings), ReportTheme.SegoeUi12Bold, oneItemContainerSize,
                    new DevExpress.Utils.PointFloat(195, 150), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
                detailBand.Controls.Add(lblVariantChimerism);
                detailBand.Controls.Add(lblVariantChimerismValue);
            }

            XRLabel lblCellType = ReportCellFactory.CreateLabel("Cell type", ReportTheme.SegoeUi10Regular, oneItemContainerSize, new DevExpress.Utils.PointFloat(420, 120),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblCellTypeValue = ReportCellFactory.CreateLabel(sample.CellType.ID, ReportTheme.SegoeUi12Bold, oneItemContainerSize, new DevExpress.Utils.PointFloat(420, 150),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            XRLabel lblDNASource = ReportCellFactory.CreateLabel("DNA source", ReportTheme.SegoeUi10Regular, oneItemContainerSize, new DevExpress.Utils.PointFloat(500, 120),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // Like the analysis date, this lookup is guarded. A sample with no matching
            // timepoint, or a timepoint with no DNA source, leaves a blank field and the band
            // still builds.
            XRLabel lblDNASourceValue = ReportCellFactory.CreateLabel(project.FindTimepointBySampleID(sample.SampleID)?.DNASource?.ID ?? string.Empty, ReportTheme.SegoeUi12Bold, oneItemContainerSize,
                new DevExpress.Utils.PointFloat(500, 150), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            XRLabel lblAnalysisDate = ReportCellFactory.CreateLabel("Analysis date", ReportTheme.SegoeUi10Regular, oneItemContainerSize, new DevExpress.Utils.PointFloat(600, 120),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblAnalysisDateValue = ReportCellFactory.CreateLabel(GetAnalysisDate(project, sample, settings), ReportTheme.SegoeUi12Bold, oneItemContainerSize, new DevExpress.Utils.PointFloat(600, 150),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // At y=200 this caption sits at the foot of the 220-high band, directly above the
            // marker header and tables that the report builder adds next.
            XRLabel lblMarkerDetails = ReportCellFactory.CreateLabel("Marker details", ReportTheme.SegoeUi12Bold, tripleItemContainerSize, new DevExpress.Utils.PointFloat(0, 200),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // The CV labels were already added inside the if. Adding the rest in a different order
            // does not move anything, because every label carries its own location.
            detailBand.Controls.AddRange(new XRControl[] { lblChimerism, lblAverage, lblStandardDeviation, lblStandardDeviationValue, lblCellType, lblCellTypeValue, lblDNASource, lblDNASourceValue, lblAnalysisDate, lblAnalysisDateValue, lblMarkerDetails });
            return detailReportBand;
        }

        /// <summary>
        /// Looks up the sample's timepoint by SampleID and formats its Date with the selected date
        /// format. If there is no timepoint or the formatting throws, the catch returns an empty
        /// string. That is the same blank result the null-conditional DNA source lookup gives. The
        /// timepoint lookup therefore runs twice per band.
        /// </summary>
        private static string GetAnalysisDate(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings)
        {
            try
            {
                return project.FindTimepointBySampleID(sample.SampleID).Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts the selected individual with ToInformativeFor, asks the sample for its average,
        /// and formats it to SelectedNumberOfDecimalPoints places. Any exception along the way
        /// yields an empty string.
        /// </summary>
        private static string GetAverageChimerism(MonitoringSampleHLALoss sample, SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings)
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
        /// Follows the same catch-and-blank pattern as the other helpers, but the model call takes
        /// no individual.
        /// </summary>
        private static string GetStandardChimerism(MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings)
        {
            try
            {
                return sample.GetStandardDeviationChimerismFor().ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same pattern and argument conversion as the average helper. It is only called
        /// when DisplayCVPercent is true.
        /// </summary>
        private static string GetCoeficiientVariantChimerism(MonitoringSampleHLALoss sample, SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings)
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
}
