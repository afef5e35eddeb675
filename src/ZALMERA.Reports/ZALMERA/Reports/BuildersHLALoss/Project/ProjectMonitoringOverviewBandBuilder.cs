/*
 * Builds the "Monitoring overview" section of the project report as a DevExpress detail-report
 * band. The section has a title and column header that repeat on every page, a detail table with
 * one row per monitoring sample, and a footer with the sample count. The header row and the data
 * rows take their widths from the same static fields, so their columns line up. The shared static
 * TimepointName records the timepoint name of the previous row. It is cleared at the start of each
 * build so that each timepoint's name, source, date and days are printed only on its first sample
 * row.
 */
using System.Drawing;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Reports.BuildersHLALoss.Converters;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.Project;

public class ProjectMonitoringOverviewBandBuilder
{
    /// <summary>
    /// Name of the timepoint whose fixed columns were last written. It is read and updated by
    /// TimepointHasFixedData as rows are built in order, and it resets to empty on each call to
    /// GetMonitoringOverviewTableBand.
    /// </summary>
    public static string TimepointName = string.Empty;
    /// <summary>
    /// Column widths shared by the header row and the data rows. They add up to 725
    /// (190+65+100+60+60+70+60+60+60).
    /// </summary>
    public static float TimepointIdWidth = 190f;
    public static float DNASourceWidth = 65f;
    public static float AnalysisDateWidth = 100f;
    public static float DaysAfterWidth = 60f;
    public static float CelltypeWidth = 60f;
    public static float selectedIndividualWidth = 70f;
    public static float SMUWidth = 60f;
    public static float NoiseWidth = 60f;
    public static float CoverageWidth = 60f;
    /// <summary>
    /// Puts the title and header table in a group header, the data table in the detail band, and
    /// the total-samples label in a group footer, and returns them wrapped in one DetailReportBand.
    /// </summary>
    public static DetailReportBand GetMonitoringOverviewTableBand(ProjectHLALoss project, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        // Clears the name carried over from any earlier build. Otherwise, if that report's last
        // timepoint had the same name as this report's first, the first row would lose its
        // timepoint columns.
        TimepointName = string.Empty;
        var title = ReportCellFactory.CreateLabel("Monitoring overview", ReportTheme.SegoeUi12Bold, new SizeF(300f, 20f), new PointFloat(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        var groupheader = new GroupHeaderBand
        {
            Name = $"GroupHeaderMonitoringDetails",
            HeightF = 40,
        };
        // The header is built as a separate table from the rows so that it can sit in the
        // repeating group header.
        var headerTable = GetMonitoringTableHeader(selectedIndividual, tableSize);
        groupheader.Controls.Add(title);
        groupheader.Controls.Add(headerTable);
        // Repeats the title and column header on each page the detail table runs onto.
        groupheader.RepeatEveryPage = true;

        var groupdetails = new DetailBand
        {
            Name = $"DetailMonitoringDetailsTable",
        };
        var table = GetMonitoringOverviewTable(project, selectedIndividual, tableSize, settings);
        groupdetails.Controls.Add(table);
        // The label sits at y=20, below the table.
        var footerlabel = ReportCellFactory.CreateLabel($"Total number of patient samples: {project.GetNumberOfSamples()}", ReportTheme.SegoeUi10Regular, new SizeF(300f, 20f), new PointFloat(0f, 20f), 0f, BorderSides.None, TextAlignment.MiddleLeft);

        var groupfooter = new GroupFooterBand
        {
            Name = $"GroupHeaderMonitoringDetails",
            HeightF = 80,
        };
        groupfooter.Controls.Add(footerlabel);
        var detailReportBandHeader = new DetailReportBand
        {
            Name = $"DetailReportMonitoringDetails",
        };
        // XtraReports places these bands by their kind, so the header still prints above the
        // detail band even though it is listed second.
        detailReportBandHeader.Bands.AddRange([groupdetails, groupheader, groupfooter]);

        return detailReportBandHeader;
    }

    /// <summary>
    /// Builds one row of nine column titles. The table is placed at y=30, under the 20-high title
    /// at y=0. The percentage column title is "%" followed by the enum name, e.g. "%Donor".
    /// </summary>
    private static XRTable GetMonitoringTableHeader(SelectedIndividual selectedIndividual, float tableSize)
    {
        var monitoringTable = new XRTable();
        monitoringTable.BeginInit();
        monitoringTable.LocationF = new PointFloat(0f, 30f);
        monitoringTable.Borders = BorderSide.Bottom;

        var monitoringtableheader = new XRTableRow();
        var timepointIdHeader = ReportCellFactory.CreateLeftTextCell("Timepoint Id", TimepointIdWidth);
        monitoringtableheader.Cells.Add(timepointIdHeader);
        var DNASourceHeader = ReportCellFactory.CreateCenterCell("DNA source", DNASourceWidth);
        monitoringtableheader.Cells.Add(DNASourceHeader);
        var analysisDateHeader = ReportCellFactory.CreateCenterCell("Analysis date", AnalysisDateWidth);
        monitoringtableheader.Cells.Add(analysisDateHeader);
        var daysAfterheader = ReportCellFactory.CreateCenterCell("Days after", DaysAfterWidth);
        monitoringtableheader.Cells.Add(daysAfterheader);
        var cellTypeHeader = ReportCellFactory.CreateCenterCell("Cell type", CelltypeWidth);
        monitoringtableheader.Cells.Add(cellTypeHeader);
        var selectedIndividualHeader = ReportCellFactory.CreateCenterCell("%" + selectedIndividual.ToString(), selectedIndividualWidth);
        monitoringtableheader.Cells.Add(selectedIndividualHeader);
        var SMUHeader = ReportCellFactory.CreateCenterCell("SMU", SMUWidth);
        monitoringtableheader.Cells.Add(SMUHeader);
        var noiseHeader = ReportCellFactory.CreateCenterCell("Noise", NoiseWidth);
        monitoringtableheader.Cells.Add(noiseHeader);
        var coverageHeader = ReportCellFactory.CreateCenterCell("Coverage", CoverageWidth);
        monitoringtableheader.Cells.Add(coverageHeader);

        monitoringTable.Rows.Add(monitoringtableheader);

        // AdjustSize fits the table to its cells. BeginInit and EndInit bracket the setup so
        // layout is done once.
        monitoringTable.AdjustSize();
        monitoringTable.EndInit();
        return monitoringTable;
    }

    /// <summary>
    /// Emits one row per monitoring sample, grouped by timepoint, with later timepoints first
    /// (DaysAfterTranplantation descending). Within a timepoint, samples keep their collection
    /// order. The null-forgiving access throws if the project has no Monitoring object.
    /// </summary>
    private static XRTable GetMonitoringOverviewTable(ProjectHLALoss project, SelectedIndividual selectedIndividual, float tableSize, ApplicationSettingsHLALoss settings)
    {
        var monitoringTable = new XRTable();
        monitoringTable.BeginInit();
        monitoringTable.LocationF = new PointFloat(0f, 0f);
        monitoringTable.Borders = BorderSide.Bottom;

        foreach (var timepoint in project.Monitoring!.MonitoringTimepoints.OrderByDescending(d => d.DaysAfterTranplantation))
        {
            foreach (var monitoringsample in timepoint.MonitoringSamples)
            {
                var monitoringtablerow = new XRTableRow();
                // The first sample row of a timepoint gets the name, DNA source, date and
                // days-after cells. Following rows of the same timepoint get empty cells of the
                // same widths so the columns stay aligned. Example: a timepoint "T1" with three
                // samples gives one filled row and then two rows blank in these four columns.
                if (TimepointHasFixedData(timepoint))
                {
                    var timepointIdRow = ReportCellFactory.CreateLeftTextCell(timepoint.Name, TimepointIdWidth);
                    monitoringtablerow.Cells.Add(timepointIdRow);
                    var DNASourceRow = ReportCellFactory.CreateCenterCell(timepoint.DNASource.ID, DNASourceWidth);
                    monitoringtablerow.Cells.Add(DNASourceRow);
                    var analysisDateRow = ReportCellFactory.CreateCenterCell(timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat, null), AnalysisDateWidth);
                    monitoringtablerow.Cells.Add(analysisDateRow);
                    var daysafterRow = ReportCellFactory.CreateCenterCell(timepoint.DaysAfterTranplantation.ToString(), DaysAfterWidth);
                    monitoringtablerow.Cells.Add(daysafterRow);
                }
                else
                {
                    var timepointIdRow = ReportCellFactory.CreateLeftTextCell(string.Empty, TimepointIdWidth);
                    monitoringtablerow.Cells.Add(timepointIdRow);
                    var DNASourceRow = ReportCellFactory.CreateCenterCell(string.Empty, DNASourceWidth);
                    monitoringtablerow.Cells.Add(DNASourceRow);
                    var analysisDateRow = ReportCellFactory.CreateCenterCell(string.Empty, AnalysisDateWidth);
                    monitoringtablerow.Cells.Add(analysisDateRow);
                    var daysafterRow = ReportCellFactory.CreateCenterCell(string.Empty, DaysAfterWidth);
                    monitoringtablerow.Cells.Add(daysafterRow);
                }
                var celltypeRow = ReportCellFactory.CreateCenterCell(monitoringsample.CellType.ID, CelltypeWidth);
                monitoringtablerow.Cells.Add(celltypeRow);
                // The chimerism percentage for the chosen individual, in bold and centred with a
                // right border.
                var selectedIndividualRow = ReportCellFactory.CreateTextCell(GetSelectedIndividual(selectedIndividual, settings, monitoringsample), selectedIndividualWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style, TextAlignment.MiddleCenter, 16f, BorderSides.Right, 0);
                monitoringtablerow.Cells.Add(selectedIndividualRow);
                // The last three columns are icons chosen by SampleIconConverters from the
                // sample's data.
                var SMURow = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertSampleHasMixupToIcon(monitoringsample), SMUWidth, BorderSides.Right);
                monitoringtablerow.Cells.Add(SMURow);
                var noiseRow = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertAverageNoisyReadsToIcon(monitoringsample), NoiseWidth, BorderSides.Right);
                monitoringtablerow.Cells.Add(noiseRow);
                var coverageRow = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertTotalAverageReadsToIcon(monitoringsample), CoverageWidth, BorderSides.Right);
                monitoringtablerow.Cells.Add(coverageRow);

                monitoringTable.Rows.Add(monitoringtablerow);
            }
        }

        monitoringTable.AdjustSize();
        monitoringTable.EndInit();
        return monitoringTable;
    }

    /// <summary>
    /// Returns true when this timepoint's name differs from the one seen on the previous row, and
    /// records it as the new current name. Two timepoints in a row with the same name therefore
    /// share one filled row. A timepoint with an empty name returns true every time, since an empty
    /// stored name counts as no name seen yet.
    /// </summary>
    private static bool TimepointHasFixedData(TimepointHLALoss timepoint)
    {
        if (string.IsNullOrEmpty(TimepointName))
        {
            TimepointName = timepoint.Name;
            return true;
        }
        else if (timepoint.Name != TimepointName)
        {
            TimepointName = timepoint.Name;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Formats the average chimerism for the recipient or the donor HLA, using the decimal places
    /// from settings. Any other enum value falls back to the recipient figure.
    /// </summary>
    private static string GetSelectedIndividual(SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings, MonitoringSampleHLALoss monitoringsample)
    {
        var placeaftercomma = settings.SelectedNumberOfDecimalPoints;
        switch (selectedIndividual)
        {
            case SelectedIndividual.Recipient:
                return monitoringsample.AVGChimerismForRecipientHLA.ToEvreraFloat(placeaftercomma);        
            case SelectedIndividual.Donor:
                return monitoringsample.AVGChimerismForDonorHLA.ToEvreraFloat(placeaftercomma);
        }
        return monitoringsample.AVGChimerismForRecipientHLA.ToEvreraFloat(placeaftercomma);
    }
}
