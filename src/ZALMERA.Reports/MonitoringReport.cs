/*
 * Builds the monitoring section of a report as a DevExpress detail report band with a repeating
 * header, a detail table and a footer. BuildDetailReport puts these bands together: the header
 * holds a title and a column-heading table, and the detail band holds one table row for each
 * monitoring sample of each timepoint. Both tables take their column widths from the same static
 * fields, so headings and data columns line up. The static LastTimepointName is shared state:
 * BuildDetailReport clears it, and then HasDualDonorTimepointInTable reads and updates it once per
 * row while CreateDetailsTable runs.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

internal class MonitoringReport
{
    /// <summary>
    /// Holds the name of the timepoint whose row was last filled in. Rows that follow under the
    /// same name leave the timepoint columns blank.
    /// </summary>
    public static string LastTimepointName;
    /// <summary>
    /// The ten column widths add up to 710 (190+70+45+100+50+60+60+40+40+55). The header and detail
    /// tables both read these fields, so changing one moves that column in both tables.
    /// </summary>
    public static float TimepointIdWidth = 190;
    public static float ScreeningProfileWidth = 70;
    public static float DnaSourceWidth = 45;
    public static float AnalysisDateWidth = 100;
    public static float DaysAfterWidth = 50;
    public static float CellTypeWidth = 60;
    public static float DonorPercentWidth = 60;
    public static float SampleMetrics = 40;
    public static float NoiseWidth = 40;
    public static float CoverageWidth = 55;

    static MonitoringReport()
    {
        LastTimepointName = string.Empty;
    }

    public static DetailReportBand BuildDetailReport(ProjectV3 item, ApplicationSettingsV3 appSettings, SelectedIndividual selectedIndividual, float availableWidth)
    {
        // Cleared before the detail table is built so the first timepoint always gets its cells
        // filled. Without this, a name left over from an earlier call could blank the first row
        // when the next report starts with that same timepoint.
        LastTimepointName = string.Empty;
        XRLabel headerTitle = ReportCellFactory.CreateLabel("Monitoring overview", ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);
        GroupHeaderBand headerBand = new GroupHeaderBand { Name = "GroupHeaderMonitoringDetails", HeightF = 40 };
        XRTable headerTable = CreateHeaderPatientTable(selectedIndividual, availableWidth);
        headerBand.Controls.Add(headerTitle);
        headerBand.Controls.Add(headerTable);
        // Repeats the title and column headings on every page that the detail table runs across.
        headerBand.RepeatEveryPage = true;

        DetailBand detailBand = new DetailBand { Name = "DetailMonitoringDetailsTable" };
        var detailsTable = CreateDetailsTable(item, selectedIndividual, availableWidth, appSettings);
        detailBand.Controls.Add(detailsTable);

        XRLabel footerTitle = ReportCellFactory.CreateLabel($"*Single or dual donor screening profile", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);
        // Set at y 50, which is below the 20-high note at y 0. The footer band height of 80 holds
        // both labels.
        XRLabel footerAdditionalInfo = ReportCellFactory.CreateLabel($"Total number of patient samples: {item.GetNumberOfSamples()}", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(0, 50), 0, BorderSides.None, TextAlignment.MiddleLeft);

        GroupFooterBand footerBand = new GroupFooterBand { Name = "GroupHeaderMonitoringDetails", HeightF = 80 };
        footerBand.Controls.Add(footerTitle);
        footerBand.Controls.Add(footerAdditionalInfo);

        DetailReportBand detailReportBand = new DetailReportBand { Name = "DetailReportMonitoringDetails" };
        detailReportBand.Bands.AddRange(new Band[] { detailBand, headerBand, footerBand });
        return detailReportBand;
    }

    /// <summary>
    /// Builds one heading row of ten cells whose order and widths match the rows made by
    /// CreateDetailsTable. The table is placed at y 30, under the 20-high title, inside the 40-high
    /// header band.
    /// </summary>
    private static XRTable CreateHeaderPatientTable(SelectedIndividual selectedIndividual, float width)
    {
        XRTable table = new XRTable();
        table.BeginInit();
        table.LocationF = new PointFloat(0, 30);
        table.Borders = BorderSide.Bottom;

        XRTableRow row = new XRTableRow();

        XRTableCell timepointIdCell = ReportCellFactory.CreateLeftTextCell("Timepoint Id", TimepointIdWidth);
        row.Cells.Add(timepointIdCell);

        XRTableCell screeningProfileCell = ReportCellFactory.CreateCenterCell("Screening profile*", ScreeningProfileWidth);
        row.Cells.Add(screeningProfileCell);

        XRTableCell dnaSourceCell = ReportCellFactory.CreateCenterCell("DNA source", DnaSourceWidth);
        row.Cells.Add(dnaSourceCell);

        XRTableCell analyzedOnCell = ReportCellFactory.CreateCenterCell("Analysis date", AnalysisDateWidth);
        row.Cells.Add(analyzedOnCell);

        XRTableCell daysAfterITCell = ReportCellFactory.CreateCenterCell("Days after", DaysAfterWidth);
        row.Cells.Add(daysAfterITCell);

        XRTableCell cellTypeCell = ReportCellFactory.CreateCenterCell("Cell type", CellTypeWidth);
        row.Cells.Add(cellTypeCell);

        // An enum's ToString gives the member name, so the Recipient value makes the heading
        // "%Recipient".
        XRTableCell chimerismCell = ReportCellFactory.CreateCenterCell("%" + selectedIndividual.ToString(), DonorPercentWidth);
        row.Cells.Add(chimerismCell);

        XRTableCell statisticalMethodUsedCell = ReportCellFactory.CreateCenterCell("SMU", SampleMetrics);
        row.Cells.Add(statisticalMethodUsedCell);

        XRTableCell noiseCell = ReportCellFactory.CreateCenterCell("Noise", NoiseWidth);
        row.Cells.Add(noiseCell);

        XRTableCell coverageCell = ReportCellFactory.CreateCenterCell("Coverage", CoverageWidth);
        row.Cells.Add(coverageCell);

        table.Rows.Add(row);

        // Sizes the table from the widths of its cells. Since every cell takes a fixed width
        // field, the table comes out 710 wide.
        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// Writes one row for each sample in each timepoint, in collection order. A timepoint with no
    /// samples writes no row. Each row has ten cells: five timepoint columns, filled or blank, then
    /// five sample columns. This keeps every row matched to the ten header columns.
    /// </summary>
    private static XRTable CreateDetailsTable(ProjectV3 item, SelectedIndividual selectedIndividual, float availableWidth, ApplicationSettingsV3 appSettings)
    {
        XRTable table = new XRTable();
        table.BeginInit();
        table.LocationF = new PointFloat(0, 0);
        table.Borders = BorderSide.Bottom;

        foreach (Timepoint timepoint in item.Monitoring.MonitoringTimepoints)
        {
            foreach (MonitoringSampleV3 monitoringSample in timepoint.MonitoringSamples)
            {
                XRTableRow row = new XRTableRow();
                // Only the first row of a run of samples under one timepoint name gets the name,
                // profile, DNA source, date and day count. For example, timepoint T1 with samples
                // A and B, followed by T2 with sample C, gives the rows T1 filled, blank, T2
                // filled.
                if (HasDualDonorTimepointInTable(timepoint))
                {
                    XRTableCell timepointIdCell1 = ReportCellFactory.CreateLeftTextCell(timepoint.Name, TimepointIdWidth);
                    row.Cells.Add(timepointIdCell1);

                    XRTableCell screeningProfileCell1 = ReportCellFactory.CreateCenterCell(DisplayExtensions.DualText(timepoint.DualDonorTimepoint), ScreeningProfileWidth);
                    row.Cells.Add(screeningProfileCell1);

                    XRTableCell dnaSourceCell1 = ReportCellFactory.CreateCenterCell(timepoint.DNASource.ID, DnaSourceWidth);
                    row.Cells.Add(dnaSourceCell1);

                    XRTableCell analyzedOnCell1 = ReportCellFactory.CreateCenterCell(timepoint.Date.ToEvreraDate(appSettings.CultureSettings.SelectedDateFormat, null), AnalysisDateWidth);
                    row.Cells.Add(analyzedOnCell1);

                    double daysAfter1 = timepoint.DaysAfterTranplantation;
                    XRTableCell daysAfterITCell1 = ReportCellFactory.CreateCenterCell(daysAfter1.ToString(), DaysAfterWidth);
                    row.Cells.Add(daysAfterITCell1);
                }
                else
                {
                    // Blank cells keep the column positions so the sample cells to their right
                    // stay under their headings.
                    XRTableCell timepointIdCell2 = ReportCellFactory.CreateLeftTextCell(string.Empty, TimepointIdWidth);
                    row.Cells.Add(timepointIdCell2);

                    XRTableCell screeningProfileCell2 = ReportCellFactory.CreateCenterCell(string.Empty, ScreeningProfileWidth);
                    row.Cells.Add(screeningProfileCell2);

                    XRTableCell dnaSourceCell2 = ReportCellFactory.CreateCenterCell(string.Empty, DnaSourceWidth);
                    row.Cells.Add(dnaSourceCell2);

                    XRTableCell analyzedOnCell2 = ReportCellFactory.CreateCenterCell(string.Empty, AnalysisDateWidth);
                    row.Cells.Add(analyzedOnCell2);

                    XRTableCell daysAfterITCell2 = ReportCellFactory.CreateCenterCell(string.Empty, DaysAfterWidth);
                    row.Cells.Add(daysAfterITCell2);
                }

                XRTableCell cellTypeCell = ReportCellFactory.CreateCenterCell(monitoringSample.CellType.ID, CellTypeWidth);
                row.Cells.Add(cellTypeCell);

                // The chimerism value for the chosen individual is set in bold with a left border,
                // which separates the sample columns from the timepoint columns.
                XRTableCell chimerismCell = ReportCellFactory.CreateTextCell(GetTimepointChimerism(selectedIndividual, appSettings, monitoringSample), DonorPercentWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style,
                    TextAlignment.MiddleCenter, 16f, BorderSides.Left, 0);
                row.Cells.Add(chimerismCell);

                // The last three columns show icons that SampleIconProvider picks for each sample,
                // rather than text.
                XRTableCell statisticalMethodUsedCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.MixupIcon(monitoringSample), SampleMetrics, BorderSides.Left);
                row.Cells.Add(statisticalMethodUsedCell);

                XRTableCell noiseCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.NoiseIcon(monitoringSample), NoiseWidth, BorderSides.Left);
                row.Cells.Add(noiseCell);

                XRTableCell coverageCell = ReportCellFactory.CreatePictureCell(SampleIconProvider.CoverageIcon(monitoringSample), CoverageWidth, BorderSides.Left);
                row.Cells.Add(coverageCell);

                table.Rows.Add(row);
            }
        }

        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// Returns true and records the name whenever the name differs from the last one recorded,
    /// which happens at the start of each timepoint group. Two timepoints next to each other with
    /// the same name count as one group. If the name is empty, LastTimepointName stays empty, so
    /// every such row returns true.
    /// </summary>
    private static bool HasDualDonorTimepointInTable(Timepoint item)
    {
        // The first row after a reset always counts as a new group.
        if (string.IsNullOrEmpty(LastTimepointName))
        {
            LastTimepointName = item.Name;
            return true;
        }

        if (item.Name != LastTimepointName)
        {
            LastTimepointName = item.Name;
            return true;
        }

        // Same name as the row above, so the caller leaves the timepoint cells empty.
        return false;
    }

    /// <summary>
    /// Picks the average chimerism field that matches the individual in the header's "%" column. It
    /// formats that value with the decimal places set in the application settings.
    /// </summary>
    private static string GetTimepointChimerism(SelectedIndividual selectedIndividual, ApplicationSettingsV3 appSettings, MonitoringSampleV3 monitoringSample)
    {
        int decimalPlaces = appSettings.SelectedNumberOfDecimalPoints;
        switch (selectedIndividual)
        {
            case SelectedIndividual.Recipient:
                return monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(decimalPlaces);
            case SelectedIndividual.Donor1:
                return monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(decimalPlaces);
            // The one donor of a single transplant shows the Donor1 value, matching the Donor1 case.
            case SelectedIndividual.Donor:
                return monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(decimalPlaces);
            case SelectedIndividual.Donor2:
                // The Donor2 average is a nullable float, and .Value is read before formatting.
                float? chimerism = monitoringSample.AVGChimerismForDonor2;
                return chimerism.Value.ToEvreraFloat(decimalPlaces);
            // Any other value falls back to the recipient average, the same as the Recipient case.
            default:
                return monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(decimalPlaces);
        }
    }
}
