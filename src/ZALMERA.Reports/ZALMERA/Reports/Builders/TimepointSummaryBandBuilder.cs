/*
 * Builds the timepoint summary section of a report as a detail report band with a title header and
 * a table. GetTable writes a header row, then one row per monitoring sample: the cell type, an
 * average chimerism value for the selected individual, and three status icons. GetGVHDReult picks
 * which average to show and formats it with the configured number of decimal places.
 */
using System.Collections.Generic;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Builders;

public class TimepointSummaryBandBuilder
{
    /// <summary>
    /// tableSize is the full table width, which GetTable splits evenly across the columns.
    /// </summary>
    public static DetailReportBand GetTimepointSummaryTableBand(Model.Timepoint timepoint, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        var groupHeader = new GroupHeaderBand()
        {
            Name = "GroupHeaderMonitoringSummary",
            HeightF = 40
        };
        var label = ReportCellFactory.CreateLabel("Timepoint summary", ReportTheme.SegoeUi12Bold, new SizeF(390, 20), new DevExpress.Utils.PointFloat(0, 10), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        groupHeader.Controls.Add(label);
        // Repeats the title on every page the table runs onto, so continuation pages stay
        // labelled.
        groupHeader.RepeatEveryPage = true;
        var detail = new DetailBand()
        {
            Name = "DetailMonitoringSummaryTable"
        };
        var table = GetTable(timepoint, settings, selectedIndividual, tableSize);
        detail.Controls.Add(table);
        var detailReport = new DetailReportBand()
        {
            Name = "DetailReportMonitoringSummary",
        };
        detailReport.Bands.AddRange(new Band[] { groupHeader, detail });
        return detailReport;
    }

    private static XRTable GetTable(Model.Timepoint timepoint, ApplicationSettingsV3 applicationSettings, SelectedIndividual selectedIndividual, float tableSize)
    {
        var headers = ReportStrings.GetTimepointSummaryTableHeaders(selectedIndividual);
        // The column count is fixed at five to match the five cells each sample row adds, so a
        // tableSize of 500 gives cells 100 wide.
        var n = 5;
        var table = new XRTable();
        var cellWidth = tableSize / n;
        table.BeginInit();
        table.LocationF = new DevExpress.Utils.PointFloat(0, 0);
        table.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
        var headerRow = new XRTableRow();
        foreach (string header in headers)
        {
            XRTableCell cell;
            // The cell type header gets the same plain, left-aligned style as the cell type values
            // below it, while every other header uses the shared title-cell style.
            if (header == "Cell type")
            {
                cell = ReportCellFactory.CreateTextCell(header, cellWidth, "AvenirNext LT Pro Regular", 10f, FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, BorderSides.Bottom, 0);
            }
            else
            {
                cell = ReportCellFactory.CreateTitleCell(header, cellWidth);
            }
            headerRow.Cells.Add(cell);
        }
        table.Rows.Add(headerRow);
        // An empty sample list leaves a table holding only the header row.
        foreach (var sample in timepoint.MonitoringSamples)
        {
            var row = new XRTableRow();
            var cellType = ReportCellFactory.CreateTextCell(sample.CellType.ID, cellWidth, "AvenirNext LT Pro Regular", 10f, FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, BorderSides.Bottom, 0);
            row.Cells.Add(cellType);
            var mdRes = ReportCellFactory.CreateTextCell(GetGVHDReult(applicationSettings, selectedIndividual, sample), cellWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style, DevExpress.XtraPrinting.TextAlignment.MiddleCenter, 16f, BorderSides.Bottom, 0);
            row.Cells.Add(mdRes);
            // The three picture cells show icons that SampleIconProvider picks from the sample, in
            // the order mixup, noise, coverage.
            var mixupCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.MixupIcon(sample), cellWidth, BorderSides.Bottom);
            row.Cells.Add(mixupCell);
            var noiseCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.NoiseIcon(sample), cellWidth, BorderSides.Bottom);
            row.Cells.Add(noiseCell);
            var coverageCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.CoverageIcon(sample), cellWidth, BorderSides.Bottom);
            row.Cells.Add(coverageCell);
            table.Rows.Add(row);
        }
        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// Maps the selected individual to one of the sample's averages: Donor2 uses the Donor2
    /// average, Donor1 and Donor share the Donor1 average, and Recipient uses the recipient
    /// average.
    /// </summary>
    private static string GetGVHDReult(ApplicationSettingsV3 applicationSettings, SelectedIndividual selectedIndividual, MonitoringSampleV3 sample)
    {
        if (selectedIndividual == SelectedIndividual.Donor2)
        {
            var d = sample.AVGChimerismForDonor2;
            // The Donor2 average can be missing, so it is shown as NaN through the same formatter
            // instead of being read through Value.
            if (d == null)
            {
                return float.NaN.ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
            } else
            {
                return d.Value.ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
            }
        }
        else if (selectedIndividual == SelectedIndividual.Donor1 || selectedIndividual == SelectedIndividual.Donor)
        {
            return sample.AVGChimerismForDonor1.ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
        }
        else if (selectedIndividual == SelectedIndividual.Recipient)
        {
            return sample.AVGChimerismForRecipient.ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
        }
        // Any other individual falls through to NaN, formatted with plain ToString and not with
        // the decimal-places formatter.
        return float.NaN.ToString();
    }
}
