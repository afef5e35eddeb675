/*
 * Builds a DevExpress report section that lists the informative markers for one timepoint. A group
 * header repeats on each page and holds a title, a label for the selected individual and a row of
 * column headers. A detail band holds one table row per informative marker. CreateDetailReportBand
 * uses timepoint.DualDonorTimepoint to choose between the single-donor and dual-donor builders for
 * both tables. Each sample cell in a marker table shows "Not used" or the text from
 * ChimerismResult2. Column widths come from dividing the caller's width evenly, so that width sets
 * the span of each table.
 */
using ZALMERA.Model;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

#pragma warning disable CA1416

class TimepointReportBuilder
{
    /// <summary>
    /// Returns a new DetailReportBand that owns the header and detail bands it creates. Nothing is
    /// attached to a report here; the caller adds the returned band. width is shared evenly among
    /// every column of both tables.
    /// </summary>
    public static DetailReportBand CreateDetailReportBand(Timepoint timepoint,
                                     ApplicationSettingsV3 settings,
                                     SelectedIndividual selectedIndividual,
                                     float width)
    {
        XRLabel titleLabel = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi12Bold,
                new SizeF(300f, 20f), new PointFloat(0f, 30f), 0f,
                ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The label text is "%" followed by the enum's ToString name, for example "%Recipient". It
        // sits at x=300, on the same line as the title.
        XRLabel individualLabel = ReportCellFactory.CreateLabel("%" + selectedIndividual, ReportTheme.SegoeUi12Bold,
                new SizeF(300f, 20f), new PointFloat(300f, 30f), 0f,
                ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var header = new GroupHeaderBand
        {
            Name = "GroupHeaderMonitoringDetails"
        };

        // The header choice uses the same flag as the marker table choice below, so that header
        // and marker columns describe the same layout.
        XRTable headerTable = timepoint.DualDonorTimepoint
            ? CreateDualDonorHeaderTable(timepoint, selectedIndividual, width)
            : CreateSingleDonorHeaderTable(timepoint, selectedIndividual, width);
        header.Controls.Add(titleLabel);
        header.Controls.Add(individualLabel);
        header.Controls.Add(headerTable);
        // Repeats the title, the individual label and the column headers on every page the marker
        // rows span.
        header.RepeatEveryPage = true;
        var detail = new DetailBand
        {
            Name = "DetailMonitoringDetailsTable"
        };

        XRTable markerTable = timepoint.DualDonorTimepoint
            ? CreateDualDonorMarkerTable(timepoint, settings, selectedIndividual, width)
            : CreateSingleDonorMarkerTable(timepoint, settings, selectedIndividual, width);
        detail.Controls.Add(markerTable);
        var detailReport = new DetailReportBand
        {
            Name = "DetailReportMonitoringDetails"
        };
        detailReport.Bands.AddRange(new Band[]
                          {
                              detail, header
                          });
        return detailReport;
    }
    
    /// <summary>
    /// Builds one header row: a fixed text column for each string from ReportStrings, then one
    /// column per monitoring sample titled with its cell type ID. Each cell is width / (headers +
    /// samples) wide; width 600 with three headers and two samples gives 120. With no headers and
    /// no samples, the float division yields Infinity instead of throwing.
    /// </summary>
    static XRTable CreateSingleDonorHeaderTable(Timepoint timepoint, SelectedIndividual selectedIndividual, float width)//SINGLE
    {
        List<string> headers = ReportStrings.GetTimepointDetailsTableHeadersSingle();
        var table = new XRTable();
        // BeginInit and EndInit bracket the build, so the table is laid out once, after
        // AdjustSize, and not again for each added cell.
        table.BeginInit();//begin init
        // y=70 places the row below the two labels, which start at y=30 and are 20 high.
        table.LocationF = new PointFloat(0f, 70f);
        table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
        var row = new XRTableRow();
        var sampleCount = timepoint.MonitoringSamples.Count();
        var cellWidth = width / (headers.Count + sampleCount);
        foreach (var header in headers)
        {
            row.Cells.Add(ReportCellFactory.CreateTextCell(header, cellWidth, "AvenirNext LT Pro Regular", 10f, FontStyle.Regular,
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                16f, ZALMERA.Model.Enums.BorderSides.Top, 0));
        }
        foreach (var sample in timepoint.MonitoringSamples)
        {
            row.Cells.Add(ReportCellFactory.CreateTitleCell(sample.CellType.ID, cellWidth));
        }
        table.Rows.Add(row);
        table.AdjustSize();
        table.EndInit();//end
        return table;
    }
    
    /// <summary>
    /// Uses the same layout and width rule as the single-donor header, but takes its fixed columns
    /// from the multi-donor header strings.
    /// </summary>
    static XRTable CreateDualDonorHeaderTable(Timepoint timepoint, SelectedIndividual selectedIndividual, float width)
    {
        List<string> pdetails = ReportStrings.GetTimepointDetailsTableHeadersMulti();
        var ptable = new XRTable();
        ptable.BeginInit();
        ptable.LocationF = new PointFloat(0f, 70f);
        ptable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
        var prow = new XRTableRow();
        int sampleCount = timepoint.MonitoringSamples.Count();
        float cellWidth = width / (pdetails.Count + sampleCount);
        foreach (var detail in pdetails)
        {
            prow.Cells.Add(ReportCellFactory.CreateTextCell(detail, cellWidth, "AvenirNext LT Pro Regular", 10f, FontStyle.Regular,
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                16f,
                ZALMERA.Model.Enums.BorderSides.Top, 0));
        }
        foreach (var marker in timepoint.MonitoringSamples)
        {
            prow.Cells.Add(ReportCellFactory.CreateTitleCell(marker.CellType.ID, cellWidth));
        }

        ptable.Rows.Add(prow);
        ptable.AdjustSize();
        ptable.EndInit();//end
        return ptable;
    }
    
    /// <summary>
    /// Builds one row per informativity: the marker ID, the recipient statistic and the donor 1
    /// statistic, then one cell per monitoring sample.
    /// </summary>
    static XRTable CreateSingleDonorMarkerTable(Timepoint timepoint,//SINGLE
                                  ApplicationSettingsV3 settings,
                                  SelectedIndividual selectedIndividual,
                                  float width)
    {
        var table = new XRTable();
        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
        // When reached from CreateDetailReportBand the timepoint is not dual, so rows come from
        // entries with IsInformative set. A dual timepoint would instead select the entries whose
        // InformativeFor matches the selected individual.
        IEnumerable<Informativity> informativities = timepoint.DualDonorTimepoint
            ? timepoint.InformativityTable.Where(x => x.InformativeFor == InformativForExtension.ToInformativeFor(selectedIndividual))
            : timepoint.InformativityTable.Where(x => x.IsInformative);

        foreach (var informativity in informativities)
        {
            var row = new XRTableRow();
            int columnCount = 3;
            // Three fixed columns plus NumberOfSamples; width 600 with three samples gives 100 per
            // cell. These widths match the header cells when the header list has three entries and
            // NumberOfSamples equals the MonitoringSamples count.
            float cellWidth = width / (columnCount + timepoint.NumberOfSamples);
            XRTableCell markerCell = ReportCellFactory.CreateTextCell(informativity.MarkerID, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            XRTableCell recipientCell = ReportCellFactory.CreateTextCell(informativity.RecipientStat, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            XRTableCell donor1Cell = ReportCellFactory.CreateTextCell(informativity.Donor1Stat, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            row.Cells.Add(markerCell);
            row.Cells.Add(recipientCell);
            row.Cells.Add(donor1Cell);

            foreach (var sample in timepoint.MonitoringSamples)
            {
                XRTableCell sampleCell;
                // Each sample must hold a marker whose SNPID equals this MarkerID. Find returns
                // null when none matches, and reading IsUsed then throws. A marker flagged as
                // unused shows "Not used" instead of a value.
                if (!sample.Markers.Find(p => p.SNPID == informativity.MarkerID).IsUsed)
                {
                    sampleCell = ReportCellFactory.CreateTitleCell("Not used", cellWidth);
                }
                else
                {
                    sampleCell = ReportCellFactory.CreateTitleCell(
                        ChimerismResult2(settings, informativity, sample, timepoint, selectedIndividual), cellWidth);
                }
                row.Cells.Add(sampleCell);
            }
            table.Rows.Add(row);
        }
        table.AdjustSize();
        table.EndInit();
        return table;
    }
    
    /// <summary>
    /// Dual-donor form of the marker table, with the donor 2 statistic as a fourth fixed column.
    /// Because it is reached for dual timepoints, rows are limited to informativities whose
    /// InformativeFor matches the selected individual.
    /// </summary>
    private static XRTable CreateDualDonorMarkerTable(Timepoint timepoint, //DUALDONOR
                                   ApplicationSettingsV3 settings,
                                   SelectedIndividual selectedIndividual,
                                   float width)
    {
        var table = new XRTable();
        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
        IEnumerable<Informativity> informativities = timepoint.DualDonorTimepoint
            ? timepoint.InformativityTable.Where(x => x.InformativeFor == InformativForExtension.ToInformativeFor(selectedIndividual))
            : timepoint.InformativityTable.Where(x => x.IsInformative);

        foreach (var informativity in informativities)
        {
            var row = new XRTableRow();
            int columnCount = 4;
            // Four fixed columns plus NumberOfSamples; width 700 with three samples gives 100 per
            // cell.
            float cellWidth = width / (columnCount + timepoint.NumberOfSamples);
            XRTableCell markerCell = ReportCellFactory.CreateTextCell(informativity.MarkerID, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            XRTableCell recipientCell = ReportCellFactory.CreateTextCell(informativity.RecipientStat, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            XRTableCell donor1Cell = ReportCellFactory.CreateTextCell(informativity.Donor1Stat, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            XRTableCell donor2Cell = ReportCellFactory.CreateTextCell(informativity.Donor2Stat, cellWidth, "AvenirNext LT Pro Regular", 10f,
                FontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, 16f, ZALMERA.Model.Enums.BorderSides.Top, 0);
            row.Cells.Add(markerCell);
            row.Cells.Add(recipientCell);
            row.Cells.Add(donor1Cell);
            row.Cells.Add(donor2Cell);

            foreach (var sample in timepoint.MonitoringSamples)
            {
                XRTableCell sampleCell;
                // Uses the same per-sample lookup as the single-donor table: an SNPID missing from
                // the sample makes Find return null, and this line then throws.
                if (!sample.Markers.Find(p => p.SNPID == informativity.MarkerID).IsUsed)
                {
                    sampleCell = ReportCellFactory.CreateTitleCell("Not used", cellWidth);
                }
                else
                {
                    sampleCell = ReportCellFactory.CreateTitleCell(
                        ChimerismResult2(settings, informativity, sample, timepoint, selectedIndividual), cellWidth);
                }
                row.Cells.Add(sampleCell);
            }
            table.Rows.Add(row);
        }
        table.AdjustSize();
        table.EndInit();
        return table;
    }
    
    /// <summary>
    /// Chooses which chimerism value of the sample's matching marker to print. A dual timepoint
    /// always uses Chimerism. Otherwise Donor1 and Donor2 use ChimerismDonor and Recipient uses
    /// Chimerism.
    /// </summary>
    static string ChimerismResult2(ApplicationSettingsV3 settings,
                                          Informativity informativity,
                                          MonitoringSampleV3 sample,
                                          Timepoint timepoint,
                                          SelectedIndividual selectedIndividual)
    {
        float value;
        if (timepoint.DualDonorTimepoint)
        {
            value = sample.Markers.Find(p => p.SNPID == informativity.MarkerID).Chimerism;
            // The float is turned into text with ToString under the current culture, and
            // ToEvreraFloat then applies SelectedNumberOfDecimalPoints to that text.
            return DecimalPointExtension.ToEvreraFloat(value.ToString(), settings.SelectedNumberOfDecimalPoints);
        }
        // Donor1 and Donor2 share ChimerismDonor, so a non-dual timepoint prints the same value
        // for either donor selection.
        if (selectedIndividual == SelectedIndividual.Donor2 || selectedIndividual == SelectedIndividual.Donor1)
        {
            value = sample.Markers.Find(p => p.SNPID == informativity.MarkerID).ChimerismDonor;
            return DecimalPointExtension.ToEvreraFloat(value.ToString(), settings.SelectedNumberOfDecimalPoints);
        }
        if (selectedIndividual == SelectedIndividual.Recipient)
        {
            value = sample.Markers.Find(p => p.SNPID == informativity.MarkerID).Chimerism;
            return DecimalPointExtension.ToEvreraFloat(value.ToString(), settings.SelectedNumberOfDecimalPoints);
        }
        // Any other SelectedIndividual value falls through to here and shows the text form of NaN,
        // not a formatted number.
        value = float.NaN;
        return value.ToString();
    }
}
