/*
 * Builds a DevExpress report band that lists a timepoint's informative markers, with one row per
 * marker and one chimerism column per monitoring sample. BuildMonitoringDetailsReport is the entry
 * point. It chooses the four-column multi-transplant body or the three-column single-organ body
 * from timepoint.MultiTransplantTimepoint. It also puts two title labels and a column-header row
 * in a group header that repeats on every page. Both body builders filter the informativity table
 * the same way, look up each sample's marker by ID, and take the cell text from
 * SingleOrganMarkerChimerism. Every cell size comes from dividing htargetFieldWidth by the number
 * of columns.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.Linq;

/// <summary>
/// Holds only static methods, so no state is shared between report builds.
/// </summary>
internal class MonitoringReportBuilder
{
    /// <summary>
    /// Returns a band holding the header group and the detail band for one selected individual;
    /// htargetFieldWidth is the total split evenly across all columns.
    /// </summary>
    public static DetailReportBand BuildMonitoringDetailsReport(TimepointSO timepoint, ApplicationSettingsSO applicationSettings, SelectedIndividual individual, float htargetFieldWidth)
    {
        XRTable detailsTable;
        // The same flag also picks the header texts in MultiTransplantDetailsTable, so the header
        // row and the body follow the same layout.
        detailsTable = timepoint.MultiTransplantTimepoint ? MultiOrgansDetailsTable(timepoint, applicationSettings, individual, htargetFieldWidth) : SingleOrganDetailsTable(timepoint, applicationSettings, individual, htargetFieldWidth);

        XRLabel tableTitle = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new DevExpress.Utils.PointFloat(0, 30), 0, BorderSides.None, TextAlignment.MiddleLeft);
        // Shows a percent sign followed by the enum name, for example "%Donor1", placed at x 300
        // to the right of the title.
        XRLabel sampleNumber = ReportCellFactory.CreateLabel("%" + individual.ToString(), ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new DevExpress.Utils.PointFloat(300, 30), 0, BorderSides.None, TextAlignment.MiddleLeft);

        var groupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand() { Name = "GroupHeaderMonitoringDetails" };
        // The header row is built as its own table so it can sit in the group header and repeat,
        // while the body rows stay in the detail band.
        var headerTable = MultiTransplantDetailsTable(timepoint, individual, htargetFieldWidth);
        //Add table titles and table into header band
        groupHeader1.Controls.Add(tableTitle);
        groupHeader1.Controls.Add(sampleNumber);
        groupHeader1.Controls.Add(headerTable);
        // Reprints the titles and column headers on each page the marker rows run onto.
        groupHeader1.RepeatEveryPage = true;

        //The detail band to design the table            
        var detailBand1 = new DevExpress.XtraReports.UI.DetailBand() { Name = "DetailMonitoringDetailsTable" };
        detailBand1.Controls.Add(detailsTable);

        //The detail bandreport that combines everything into a band
        var detailsBand = new DevExpress.XtraReports.UI.DetailReportBand()
        {
            Name = "DetailReportMonitoringDetails"
        };
        detailsBand.Bands.AddRange(new Band[] { detailBand1, groupHeader1 });

        return detailsBand;
    }

    private static XRTable MultiTransplantDetailsTable(TimepointSO timepoint, SelectedIndividual individual, float htargetFieldWidth)
    {
        // Picks the fixed header texts; the per-sample titles are appended after them below.
        var tableHeaders = timepoint.MultiTransplantTimepoint ? ReportStrings.GetTimepointDetailsTableHeadersMulti() : ReportStrings.GetTimepointDetailsTableHeadersSingle();

        //Create the table
        var detailsTable = new XRTable();
        detailsTable.BeginInit();
        // y 70 puts the header row under the title labels, which span y 30 to 50.
        detailsTable.LocationF = new DevExpress.Utils.PointFloat(0, 70);
        detailsTable.Borders = BorderSide.Bottom;
        var tableTitlesRow = new XRTableRow();
        var rowCount = timepoint.MonitoringSamples.Count();
        // Each cell gets an equal share: a width of 700 with 4 headers and 3 samples gives 700 / 7
        // = 100. With no headers and no samples, the float division gives Infinity instead of
        // throwing.
        var rowHeight = htargetFieldWidth / (tableHeaders.Count + rowCount);

        //Add the titles
        foreach (var title in tableHeaders)
        {
            var markerSampleIdCell = ReportCellFactory.CreateTextCell(title, rowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            // Matched by exact text; only the "Marker Id" header gets the same left padding as the
            // body's marker ID cells, so the two line up.
            if (title == "Marker Id")
            {
                markerSampleIdCell.Padding = new PaddingInfo(4, 0, 0, 0, 100);
            }
            tableTitlesRow.Cells.Add(markerSampleIdCell);
        }

        //Add one title per monitoring sample
        foreach (var monitoringSample in timepoint.MonitoringSamples)
        {
            // Sample titles follow the MonitoringSamples order, which the body also iterates, so
            // each title sits above its sample's values.
            var sampleNmbCell = ReportCellFactory.CreateTitleCell(monitoringSample.Category.ID, rowHeight);
            tableTitlesRow.Cells.Add(sampleNmbCell);
        }

        detailsTable.Rows.Add(tableTitlesRow);
        // Sizes the table to its cells before EndInit ends the batch of changes begun by
        // BeginInit.
        detailsTable.AdjustSize();
        detailsTable.EndInit();
        return detailsTable;
    }

    /// <summary>
    /// Each row holds the marker ID, the recipient, donor 1 and donor 2 stats, then one chimerism
    /// cell per monitoring sample.
    /// </summary>
    private static XRTable MultiOrgansDetailsTable(TimepointSO timepoint, ApplicationSettingsSO applicationSettingsSO, SelectedIndividual individual, float htargetFieldWidth)
    {
        XRTableCell markerSampleIdCell, sampleNmbCell, donor1Cell, donor2CellMandatory;

        // Define the table
        var detailsTable = new XRTable();
        detailsTable.BeginInit();
        detailsTable.LocationF = new DevExpress.Utils.PointFloat(0, 0);
        detailsTable.Borders = BorderSide.Bottom;

        // For a multi-transplant timepoint, keeps only markers informative for the selected
        // individual; otherwise keeps every marker flagged informative.
        var informativTable = timepoint.MultiTransplantTimepoint
            ? timepoint.InformativityTable.Where(v => v.InformativeFor == InformativForExtension.ToInformativeForSO(individual))
            : timepoint.InformativityTable.Where(v => v.IsInformative);

        //Create the informativ table body with the markers
        foreach (var info in informativTable)
        {
            var monitoringTableRow = new XRTableRow();

            int columnsCount = 4;
            // The result is the same on every pass, for example 700 / (4 + 3) = 100. This uses
            // NumberOfSamples, while the header row divides by the count of MonitoringSamples.
            float targetFieldRowHeight = htargetFieldWidth / (columnsCount + timepoint.NumberOfSamples);

            markerSampleIdCell = ReportCellFactory.CreateTextCell(info.MarkerID, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            markerSampleIdCell.Padding = new PaddingInfo(4, 0, 0, 0, 100);   //padding left to 4.0f; other sides to zero; DPI to 100.0f (this parameter is obsolete; set it to 100.0f for compatibility)
            sampleNmbCell = ReportCellFactory.CreateTextCell(info.RecipientStat, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            donor1Cell = ReportCellFactory.CreateTextCell(info.Donor1Stat, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            donor2CellMandatory = ReportCellFactory.CreateTextCell(info.Donor2Stat, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);

            monitoringTableRow.Cells.Add(markerSampleIdCell);
            monitoringTableRow.Cells.Add(sampleNmbCell);
            monitoringTableRow.Cells.Add(donor1Cell);
            monitoringTableRow.Cells.Add(donor2CellMandatory);

            foreach (var monitoringSample in timepoint.MonitoringSamples)
            {
                XRTableCell sampleCell;
                // Find returns null when no marker has this ID, so every sample must hold each
                // informative marker; if several match, the first decides.
                if (monitoringSample.Markers.Find(x => x.SNPID == info.MarkerID).IsUsed)
                {
                    sampleCell = ReportCellFactory.CreateTitleCell(SingleOrganMarkerChimerism(applicationSettingsSO, info, monitoringSample, timepoint, individual), targetFieldRowHeight);
                }
                else
                {
                    // A marker excluded from this sample shows a fixed text instead of a number.
                    sampleCell = ReportCellFactory.CreateTitleCell("Not used", targetFieldRowHeight);
                }
                monitoringTableRow.Cells.Add(sampleCell);
            }
            detailsTable.Rows.Add(monitoringTableRow);
        }

        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Same as the multi-organ body but without the donor 2 column, so three fixed columns precede
    /// the sample columns.
    /// </summary>
    private static XRTable SingleOrganDetailsTable(TimepointSO timepoint, ApplicationSettingsSO applicationSettingsSO, SelectedIndividual individual, float htargetFieldWidth)
    {
        XRTableCell markerSampleIdCell, sampleNmbCell, donor1Cell;

        // Define the table
        var detailsTable = new XRTable();
        detailsTable.BeginInit();
        detailsTable.LocationF = new DevExpress.Utils.PointFloat(0, 0);
        detailsTable.Borders = BorderSide.Bottom;

        var informativTable = timepoint.MultiTransplantTimepoint
            ? timepoint.InformativityTable.Where(v => v.InformativeFor == InformativForExtension.ToInformativeForSO(individual))
            : timepoint.InformativityTable.Where(v => v.IsInformative);

        //Create the informativ table body with the markers
        foreach (var info in informativTable)
        {
            var monitoringTableRow = new XRTableRow();

            int columnsCount = 3;
            // Three fixed columns plus one per sample, for example 600 / (3 + 3) = 100 per cell.
            float targetFieldRowHeight = htargetFieldWidth / (columnsCount + timepoint.NumberOfSamples);

            markerSampleIdCell = ReportCellFactory.CreateTextCell(info.MarkerID, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            markerSampleIdCell.Padding = new PaddingInfo(4, 0, 0, 0, 100);   //padding left to 4.0f; other sides to zero; DPI to 100.0f (this parameter is obsolete; set it to 100.0f for compatibility)
            sampleNmbCell = ReportCellFactory.CreateTextCell(info.RecipientStat, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
            donor1Cell = ReportCellFactory.CreateTextCell(info.Donor1Stat, targetFieldRowHeight, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);

            monitoringTableRow.Cells.Add(markerSampleIdCell);
            monitoringTableRow.Cells.Add(sampleNmbCell);
            monitoringTableRow.Cells.Add(donor1Cell);

            foreach (var monitoringSample in timepoint.MonitoringSamples)
            {
                XRTableCell sampleCell;
                // The same rule applies here: each sample needs a marker with this ID, or the
                // lookup yields null.
                if (monitoringSample.Markers.Find(x => x.SNPID == info.MarkerID).IsUsed)
                {
                    sampleCell = ReportCellFactory.CreateTitleCell(SingleOrganMarkerChimerism(applicationSettingsSO, info, monitoringSample, timepoint, individual), targetFieldRowHeight);
                }
                else
                {
                    sampleCell = ReportCellFactory.CreateTitleCell("Not used", targetFieldRowHeight);
                }
                monitoringTableRow.Cells.Add(sampleCell);
            }
            detailsTable.Rows.Add(monitoringTableRow);
        }

        detailsTable.AdjustSize();
        detailsTable.EndInit();

        return detailsTable;
    }

    /// <summary>
    /// Returns the formatted chimerism text for one marker in one sample, choosing the property
    /// from the timepoint type and the individual.
    /// </summary>
    private static string SingleOrganMarkerChimerism(ApplicationSettingsSO applicationSettingsSO, InformativitySO informativitySO, MonitoringSampleSO monitoringSampleSO, TimepointSO timepointSO, SelectedIndividual individual)
    {
        switch (timepointSO.MultiTransplantTimepoint)
        {
            // For a multi-transplant timepoint, Chimerism is read whatever individual is selected.
            case true:
                var chimerism = monitoringSampleSO.Markers.Find(x => x.SNPID == informativitySO.MarkerID).Chimerism;
                // The float is first turned into text, then ToEvreraFloat applies the decimal
                // places chosen in the settings.
                return chimerism.ToString().ToEvreraFloat(applicationSettingsSO.SelectedNumberOfDecimalPoints);
            case false:
                switch (individual)
                {
                    case SelectedIndividual.Recipient:
                        // Recipient is the only case that reads ChimerismRecipient.
                        var recipientChimerism = monitoringSampleSO.Markers.Find(x => x.SNPID == informativitySO.MarkerID).ChimerismRecipient;
                        return recipientChimerism.ToString().ToEvreraFloat(applicationSettingsSO.SelectedNumberOfDecimalPoints);
                    case SelectedIndividual.Donor:
                    // Donor and Donor1 share this branch. Donor2 below also reads Chimerism, so
                    // all three donor values give the same text.
                    case SelectedIndividual.Donor1:
                        var donorChimerism = monitoringSampleSO.Markers.Find(x => x.SNPID == informativitySO.MarkerID).Chimerism;
                        return donorChimerism.ToString().ToEvreraFloat(applicationSettingsSO.SelectedNumberOfDecimalPoints);
                    case SelectedIndividual.Donor2:
                        var donor2Chimerism = monitoringSampleSO.Markers.Find(x => x.SNPID == informativitySO.MarkerID).Chimerism;
                        return donor2Chimerism.ToString().ToEvreraFloat(applicationSettingsSO.SelectedNumberOfDecimalPoints);
                }
                // An individual value outside these cases falls through to the NaN text below.
                break;
        }

        // Reached when no case above returns; the NaN text comes from float.ToString under the
        // current culture.
        return float.NaN.ToString();
    }
}
