/*
 * Builds a DevExpress report section that lists, for one timepoint, each marker's statistics next
 * to a value for every monitoring sample. BuildMonitoringDetailsReport uses
 * model.DualDonorTimepoint to choose between the single-donor and dual-donor builders. One builder
 * makes a one-row column-header table, which goes into a group header that repeats on every page
 * under two labels. The other makes the data table, one row per marker, which goes into a detail
 * band. Both tables divide the page content width by their column count, so header and data
 * columns line up only when the counts match.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal class MonitoringDetailsReportBuilder
{
    /// <summary>
    /// Assembles the section from two bands. The group header holds the title label at (0,30), the
    /// individual label at (300,30) and the column-header table at y=70. The detail band holds the
    /// marker rows. detailsTable is reused to hold first the header table and then the data table;
    /// each is added to its band before the variable is overwritten.
    /// </summary>
    public static DetailReportBand BuildMonitoringDetailsReport(TimepointChimPlus model, ApplicationSettingsChimPlus applicationSettings, SelectedIndividual selectedIndividual, float adjustedPageContentWidth)
    {
        GroupHeaderBand detailsBand;
        DetailBand detailsTableBand;
        XRTable detailsTable;

        var monitoringTypeHeader = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new PointFloat(0, 30), 0, BorderSides.None, TextAlignment.MiddleLeft);
        // The text is a percent sign followed by selectedIndividual.ToString(), so the label names
        // the individual the values refer to.
        var monitoringTypeValue = ReportCellFactory.CreateLabel('%'.ToString() + selectedIndividual.ToString(), ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new PointFloat(300, 30), 0, BorderSides.None, TextAlignment.MiddleLeft);

        detailsBand = new GroupHeaderBand { Name = "GroupHeaderMonitoringDetails" };
        if (model.DualDonorTimepoint)
        {
            detailsTable = CreateDetailsTableWithSampleDetailsMulti(model, adjustedPageContentWidth);
        }
        else
        {
            detailsTable = CreateDetailsTableWithSampleDetailsSingle(model, adjustedPageContentWidth);
        }
        detailsBand.Controls.Add(monitoringTypeHeader);
        detailsBand.Controls.Add(monitoringTypeValue);
        detailsBand.Controls.Add(detailsTable);
        // Repeats the labels and column headers at the top of each printed page that the marker
        // rows run onto.
        detailsBand.RepeatEveryPage = true;

        detailsTableBand = new DetailBand { Name = "DetailMonitoringDetailsTable" };

        // This must use the same DualDonorTimepoint branch as the header table above, or the
        // header columns and data columns will differ in number and width.
        if (model.DualDonorTimepoint)
        {
            detailsTable = CreateDetailsTableForTwoDonors(model, applicationSettings, selectedIndividual, adjustedPageContentWidth);
        }
        else
        {
            detailsTable = CreateDetailsTableForSingleDonor(model, applicationSettings, selectedIndividual, adjustedPageContentWidth);
        }
        detailsTableBand.Controls.Add(detailsTable);

        var monitoringDetailsReport = new DetailReportBand { Name = "DetailReportMonitoringDetails" };
        monitoringDetailsReport.Bands.AddRange([detailsTableBand, detailsBand]);

        return monitoringDetailsReport;
    }

    /// <summary>
    /// Builds the single-donor column-header row: one text cell per header string from
    /// ReportStrings, then one title cell per monitoring sample. The fixed headers come first,
    /// followed by one column per sample.
    /// </summary>
    static XRTable CreateDetailsTableWithSampleDetailsSingle(TimepointChimPlus model, float adjustedPageContentWidth)
    {
        var tableHeaders = ReportStrings.GetTimepointDetailsTableHeadersSingle();
        var detailsTable = new XRTable();
        detailsTable.BeginInit();
        detailsTable.LocationF = new PointFloat(0, 70);
        detailsTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

        var detailsTableRow = new XRTableRow();

        var numberOfSamples = model.MonitoringSamples.Count();
        // Every column gets the same width. For example, a content width of 700 with 3 headers and
        // 4 samples gives 700 / 7 = 100 per cell. If there are no headers and no samples the
        // divisor is zero, and float division gives Infinity instead of throwing.
        var detailsTableCellWidth = adjustedPageContentWidth / (tableHeaders.Count + numberOfSamples);
        foreach (var detailsTableHeader in tableHeaders)
        {
            var detailsTableCell = ReportCellFactory.CreateTextCell(detailsTableHeader, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            detailsTableRow.Cells.Add(detailsTableCell);
        }
        foreach (var monitoringSample in model.MonitoringSamples)
        {
            // Each sample column is titled with the ID of the sample's cell type.
            var detailsTableCell = ReportCellFactory.CreateTitleCell(monitoringSample.CellType.ID, detailsTableCellWidth);
            detailsTableRow.Cells.Add(detailsTableCell);
        }
        detailsTable.Rows.Add(detailsTableRow);
        // AdjustSize runs before EndInit, so the table's size is fitted to the cells just added
        // while initialization is still open.
        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Does the same work as CreateDetailsTableWithSampleDetailsSingle. The only difference is that
    /// the fixed headers come from GetTimepointDetailsTableHeadersMulti, so the column count
    /// follows that list.
    /// </summary>
    static XRTable CreateDetailsTableWithSampleDetailsMulti(TimepointChimPlus model, float adjustedPageContentWidth)
    {
        var tableHeaders = ReportStrings.GetTimepointDetailsTableHeadersMulti();
        var detailsTable = new XRTable();
        detailsTable.BeginInit();
        detailsTable.LocationF = new PointFloat(0, 70);
        detailsTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

        var detailsTableRow = new XRTableRow();

        var numberOfSamples = model.MonitoringSamples.Count();
        var detailsTableCellWidth = adjustedPageContentWidth / (tableHeaders.Count + numberOfSamples);
        foreach (var detailsTableHeader in tableHeaders)
        {
            var detailsTableCell = ReportCellFactory.CreateTextCell(detailsTableHeader, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            detailsTableRow.Cells.Add(detailsTableCell);
        }
        foreach (var monitoringSample in model.MonitoringSamples)
        {
            var detailsTableCell = ReportCellFactory.CreateTitleCell(monitoringSample.CellType.ID, detailsTableCellWidth);
            detailsTableRow.Cells.Add(detailsTableCell);
        }
        detailsTable.Rows.Add(detailsTableRow);
        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Builds the single-donor data table, one row per marker. Each row has the marker ID, the
    /// recipient statistic, the donor 1 statistic, and then one cell per monitoring sample in
    /// MonitoringSamples order.
    /// </summary>
    static XRTable CreateDetailsTableForSingleDonor(TimepointChimPlus model, ApplicationSettingsChimPlus applicationSettings, SelectedIndividual selectedIndividual, float adjustedPageContentWidth)
    {
        var detailsTable = new XRTable();
        var contentWidth = adjustedPageContentWidth;

        detailsTable.BeginInit();
        detailsTable.LocationF = new PointFloat(0, 0);
        detailsTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

        IEnumerable<InformativityChimPlus> informativeAndSelectedMarkers;
        // BuildMonitoringDetailsReport calls this method only when DualDonorTimepoint is false, so
        // the IsInformative filter below is the one that runs here.
        if (model.DualDonorTimepoint)
        {
            informativeAndSelectedMarkers = model.InformativityTable.Where(x => x.InformativeFor == selectedIndividual.ToInformativeFor());
        }
        else
        {
            var infomationSource = model.InformativityTable;
            informativeAndSelectedMarkers = infomationSource.Where(x => x.IsInformative);
        }

        foreach (var marker in informativeAndSelectedMarkers)
        {
            var detailsTableRow = new XRTableRow();
            // The 3 covers the marker, recipient and donor 1 columns. With a width of 700 and
            // NumberOfSamples = 4, each cell is 700 / 7 = 100. The width uses
            // model.NumberOfSamples, while the header table uses MonitoringSamples.Count(), so the
            // columns align only when these two are equal.
            var numberOfSamples = 3;
            var detailsTableCellWidth = contentWidth / (numberOfSamples + model.NumberOfSamples);

            var detailsTableMarkerCell = ReportCellFactory.CreateTextCell(marker.MarkerID, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            var detailsTableStatCell1 = ReportCellFactory.CreateTextCell(marker.RecipientStat, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            var detailsTableStatCell2 = ReportCellFactory.CreateTextCell(marker.Donor1Stat, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            detailsTableRow.Cells.Add(detailsTableMarkerCell);
            detailsTableRow.Cells.Add(detailsTableStatCell1);
            detailsTableRow.Cells.Add(detailsTableStatCell2);

            foreach (var monitoringSample in model.MonitoringSamples)
            {
                // Looks up this sample's entry for the row's marker by matching SNPID to MarkerID.
                // The cast assumes every entry in Markers is a SampleMarkerChimPlus.
                var marke = monitoringSample.Markers.Find(y => ((SampleMarkerChimPlus)y).SNPID == marker.MarkerID);

                XRTableCell detailsTableSampleCell;
                if (marke != null)
                {
                    // The checks run in priority order. A system exclusion shows "S" even if the
                    // marker is also user-excluded, a user exclusion shows "U", an included marker
                    // shows its value, and anything else shows "Not used".
                    if (marke.IsSystemExcluded)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("S", detailsTableCellWidth);
                    }
                    else if (marke.IsUserExcluded)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("U", detailsTableCellWidth);
                    }
                    else if (marke.IsIncludedInCalculation)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell(GetDetailedMonitoringFloat(applicationSettings, marker, monitoringSample, model, selectedIndividual), detailsTableCellWidth);
                    }
                    else
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("Not used", detailsTableCellWidth);
                    }
                }
                else
                {
                    // A sample without this marker still gets an empty cell, so every row keeps
                    // the same number of cells and the sample columns stay aligned.
                    detailsTableSampleCell = ReportCellFactory.CreateTitleCell(string.Empty, detailsTableCellWidth);
                }
                detailsTableRow.Cells.Add(detailsTableSampleCell);
            }
            detailsTable.Rows.Add(detailsTableRow);
        }

        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Builds the dual-donor data table. It matches the single-donor builder except that each row
    /// has a fourth fixed column for the donor 2 statistic.
    /// </summary>
    static XRTable CreateDetailsTableForTwoDonors(TimepointChimPlus model, ApplicationSettingsChimPlus applicationSettings, SelectedIndividual selectedIndividual, float adjustedPageContentWidth)
    {
        var detailsTable = new XRTable();
        var contentWidth = adjustedPageContentWidth;

        detailsTable.BeginInit();
        detailsTable.LocationF = new PointFloat(0, 0);
        detailsTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

        IEnumerable<InformativityChimPlus> informativeAndSelectedMarkers;
        // BuildMonitoringDetailsReport calls this method only for dual-donor timepoints, so rows
        // are limited to markers whose InformativeFor equals the selected individual's
        // ToInformativeFor() value.
        if (model.DualDonorTimepoint)
        {
            informativeAndSelectedMarkers = model.InformativityTable.Where(x => x.InformativeFor == selectedIndividual.ToInformativeFor());
        }
        else
        {
            var infomationSource = model.InformativityTable;
            informativeAndSelectedMarkers = infomationSource.Where(x => x.IsInformative);
        }

        foreach (var marker in informativeAndSelectedMarkers)
        {
            var detailsTableRow = new XRTableRow();
            // The 4 covers the marker, recipient, donor 1 and donor 2 columns. For example, a
            // width of 800 with 4 samples gives 800 / 8 = 100 per cell.
            var numberOfSamples = 4;
            var detailsTableCellWidth = contentWidth / (numberOfSamples + model.NumberOfSamples);

            var detailsTableMarkerCell = ReportCellFactory.CreateTextCell(marker.MarkerID, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            var detailsTableStatCell1 = ReportCellFactory.CreateTextCell(marker.RecipientStat, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            var detailsTableStatCell2 = ReportCellFactory.CreateTextCell(marker.Donor1Stat, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            var detailsTableStatCell3 = ReportCellFactory.CreateTextCell(marker.Donor2Stat, detailsTableCellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Bottom, 0);
            detailsTableRow.Cells.Add(detailsTableMarkerCell);
            detailsTableRow.Cells.Add(detailsTableStatCell1);
            detailsTableRow.Cells.Add(detailsTableStatCell2);
            detailsTableRow.Cells.Add(detailsTableStatCell3);

            foreach (var monitoringSample in model.MonitoringSamples)
            {
                var marke = monitoringSample.Markers.Find(y => ((SampleMarkerChimPlus)y).SNPID == marker.MarkerID);

                XRTableCell detailsTableSampleCell;
                if (marke != null)
                {
                    if (marke.IsSystemExcluded)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("S", detailsTableCellWidth);
                    }
                    else if (marke.IsUserExcluded)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("U", detailsTableCellWidth);
                    }
                    else if (marke.IsIncludedInCalculation)
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell(GetDetailedMonitoringFloat(applicationSettings, marker, monitoringSample, model, selectedIndividual), detailsTableCellWidth);
                    }
                    else
                    {
                        detailsTableSampleCell = ReportCellFactory.CreateTitleCell("Not used", detailsTableCellWidth);
                    }
                }
                else
                {
                    detailsTableSampleCell = ReportCellFactory.CreateTitleCell(string.Empty, detailsTableCellWidth);
                }
                detailsTableRow.Cells.Add(detailsTableSampleCell);
            }
            detailsTable.Rows.Add(detailsTableRow);
        }
        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Returns the text shown in an included sample cell. It finds the sample's marker by SNPID and
    /// formats one of its chimerism fields through ToEvreraFloat, using the configured number of
    /// decimal places. Both callers reach this method only after the same lookup has found the
    /// marker.
    /// </summary>
    static string GetDetailedMonitoringFloat(ApplicationSettingsChimPlus applicationSettings, InformativityChimPlus informativityChimPlus, MonitoringSampleChimPlus monitoringSample, TimepointChimPlus model, SelectedIndividual selectedIndividual)
    {
        // For a dual-donor timepoint the Chimerism field is used whichever individual is selected.
        if (model.DualDonorTimepoint)
        {
            var ChimFloat = monitoringSample.Markers.Find(x => ((SampleMarkerChimPlus)x).SNPID == informativityChimPlus.MarkerID).Chimerism;

            return ChimFloat.ToString().ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
        }
        // On a single-donor timepoint, selecting either donor reads ChimerismDonor. Donor1 and
        // Donor2 therefore give the same value here.
        if (selectedIndividual == SelectedIndividual.Donor2 || selectedIndividual == SelectedIndividual.Donor1)
        {
            var ChimDonorOneFloat = monitoringSample.Markers.Find(x => ((SampleMarkerChimPlus)x).SNPID == informativityChimPlus.MarkerID).ChimerismDonor;

            return ChimDonorOneFloat.ToString().ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
        }
        if (selectedIndividual == SelectedIndividual.Recipient)
        {
            var ChimRecipientFloat = monitoringSample.Markers.Find(x => ((SampleMarkerChimPlus)x).SNPID == informativityChimPlus.MarkerID).Chimerism;

            return ChimRecipientFloat.ToString().ToEvreraFloat(applicationSettings.SelectedNumberOfDecimalPoints);
        }

        // Reached only on a single-donor timepoint when the selected individual is none of Donor1,
        // Donor2 or Recipient. The cell then shows float.NaN converted to a string with the
        // current culture.
        return float.NaN.ToString();
    }
}
