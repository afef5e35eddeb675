/*
 * Builds the DevExpress report section for a project's monitoring overview. The section has a
 * titled column header that repeats on every page, one table row per monitoring sample, and a
 * footer with a footnote and the patient-sample count. GetMonitoringOverviewTableBand is the entry
 * point; it builds the header table and the detail table from the same static column widths, so
 * captions sit over their values. The detail table walks each timepoint and each of its samples in
 * order. Timepoint details are written only on the first row of a run of samples and left blank on
 * the rows after it. That first-row decision is tracked in the static TimepointName, which the
 * entry point clears before any rows are built.
 */
using System;
using System.Drawing;

using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.Project;

public class ProjectMonitoringOverviewBandBuilder
{
    /// <summary>
    /// Name of the timepoint whose row was written last; empty means no row has been written yet.
    /// Being static, it is shared by every build, so GetMonitoringOverviewTableBand clears it
    /// before creating detail rows.
    /// </summary>
    public static string TimepointName = string.Empty;

    /// <summary>
    /// Column widths in report units, used both by the header captions and by every detail row, so
    /// a change here resizes that column in both tables at once. Together the ten columns span 710
    /// (190+70+45+100+50+60+60+40+40+55).
    /// </summary>
    public static float TimepointIdWidth = 190f;
    public static float ScreeningProfileWidth = 70f;
    public static float DNASourceWidth = 45f;
    public static float AnalysisDateWidth = 100f;
    public static float DaysAfterWidth = 50f;
    public static float CelltypeWidth = 60f;
    public static float selectedIndividualWidth = 60f;
    public static float SMUWidth = 40f;
    public static float NoiseWidth = 40f;
    public static float CoverageWidth = 55f;



    /// <summary>
    /// Assembles the section from three bands. The group header holds the title at the top and the
    /// caption table 30 units down. The detail band holds all sample rows. The 80-unit footer has
    /// the footnote at y 0 and the sample count at y 50. The selected individual decides both the
    /// "%" caption and which chimerism value each row shows.
    /// </summary>
    public static DetailReportBand GetMonitoringOverviewTableBand(ProjectChimPlus project, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        // Reset so the first sample of this report always gets a full row, even if an earlier
        // build left a timepoint name behind.
        TimepointName = string.Empty;

        XRLabel label = ReportCellFactory.CreateLabel(
             "Monitoring overview",
             ReportTheme.SegoeUi12Bold,
             new SizeF(300, 20),
             new PointFloat(0, 0),
             0,
             BorderSides.None,
             TextAlignment.MiddleLeft
        );

        GroupHeaderBand MonitoringGroupHeaderBand = new()
        {
            Name = "GroupHeaderMonitoringDetails",
            HeightF = 40
        };

        XRTable MonitoringHeaderTable = TableBuilder(selectedIndividual, tableSize);

        MonitoringGroupHeaderBand.Controls.Add(label);
        MonitoringGroupHeaderBand.Controls.Add(MonitoringHeaderTable);
        // Repeating the group header reprints the title and column captions on each page the
        // sample rows run onto.
        MonitoringGroupHeaderBand.RepeatEveryPage = true;

        DetailBand MonitoringDetailBand = new()
        {
            Name = "DetailMonitoringDetailsTable"
        };

        // Built after the reset above, because this call is what reads and updates TimepointName
        // while rows are added.
        XRTable MonitoringDetailTable = TableBuilder(project, selectedIndividual, tableSize, settings);

        MonitoringDetailBand.Controls.Add(MonitoringDetailTable);

        XRLabel FootnoteLabel = ReportCellFactory.CreateLabel(
            "*Single or dual donor screening profile",
            ReportTheme.SegoeUi10Regular,
            new SizeF(300, 20),
            new PointFloat(0, 0),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft
        );

        // The count comes from the project model and is written into the label as plain text.
        XRLabel TotalNumberOfsamplesLabel = ReportCellFactory.CreateLabel(
            $"Total number of patient samples: {project.GetNumberOfSamples()}",
            ReportTheme.SegoeUi10Regular,
            new SizeF(300, 20),
            new PointFloat(0, 50),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft
        );

        GroupFooterBand MonitoringGroupFooterBand = new()
        {
            Name = "GroupHeaderMonitoringDetails",
            HeightF = 80
        };

        MonitoringGroupFooterBand.Controls.Add(FootnoteLabel);
        MonitoringGroupFooterBand.Controls.Add(TotalNumberOfsamplesLabel);

        DetailReportBand MonitoringDetailReportBand = new()
        {
            Name = "DetailReportMonitoringDetails"
        };
        MonitoringDetailReportBand.Bands.AddRange(
            new Band[] {
                MonitoringDetailBand,
                MonitoringGroupHeaderBand,
                MonitoringGroupFooterBand
            }
        );

        return MonitoringDetailReportBand;
    }

    #region Create Table
    /// <summary>
    /// Builds the single caption row. It is placed at x 5 like the detail table, and its cells use
    /// the same widths in the same order as the row builders below.
    /// </summary>
    private static XRTable TableBuilder(SelectedIndividual selectedIndividual, float tableSize)
    {
        XRTable MonitoringHeaderTable = new();
        MonitoringHeaderTable.BeginInit();
        MonitoringHeaderTable.LocationF = new PointFloat(5, 30);
        MonitoringHeaderTable.Borders = BorderSide.Bottom;

        XRTableRow MonitoringHeaderTableRow = new();

        //Configure table column ID
        XRTableCell cellTimepointId = ReportCellFactory.CreateLeftTextCell("Timepoint Id", TimepointIdWidth);
        MonitoringHeaderTableRow.Cells.Add(cellTimepointId);

        //Configure table column "Screening Profile"
        XRTableCell cellScreeningProfile = ReportCellFactory.CreateCenterCell("Screening profile*", ScreeningProfileWidth);
        MonitoringHeaderTableRow.Cells.Add(cellScreeningProfile);

        //Configure table column "DNAsource"
        XRTableCell cellDNASource = ReportCellFactory.CreateCenterCell("DNA source", DNASourceWidth);
        MonitoringHeaderTableRow.Cells.Add(cellDNASource);

        //Configure table column "Analysis date"
        XRTableCell cellAnalysisDate = ReportCellFactory.CreateCenterCell("Analysis date", AnalysisDateWidth);
        MonitoringHeaderTableRow.Cells.Add(cellAnalysisDate);

        //Configure table column "Days after"
        XRTableCell cellDaysAfter = ReportCellFactory.CreateCenterCell("Days after", DaysAfterWidth);
        MonitoringHeaderTableRow.Cells.Add(cellDaysAfter);

        //Configure table column "Cell type"
        XRTableCell cellCelltype = ReportCellFactory.CreateCenterCell("Cell type", CelltypeWidth);
        MonitoringHeaderTableRow.Cells.Add(cellCelltype);

        // Representatioin of selected individual e.g. %Recipient OR %Donor
        XRTableCell cellSelectedIndividual = ReportCellFactory.CreateCenterCell("%" + selectedIndividual.ToString(), selectedIndividualWidth);
        MonitoringHeaderTableRow.Cells.Add(cellSelectedIndividual);

        //Configure table column "SMU"
        XRTableCell cellSMU = ReportCellFactory.CreateCenterCell("SMU", SMUWidth);
        MonitoringHeaderTableRow.Cells.Add(cellSMU);

        //Configure table column "Noise"
        XRTableCell cellNoise = ReportCellFactory.CreateCenterCell("Noise", NoiseWidth);
        MonitoringHeaderTableRow.Cells.Add(cellNoise);

        //Configure table column "Coverage"
        XRTableCell cellCoverage = ReportCellFactory.CreateCenterCell("Coverage", CoverageWidth);
        MonitoringHeaderTableRow.Cells.Add(cellCoverage);

        MonitoringHeaderTable.Rows.Add(MonitoringHeaderTableRow);

        // Sizing happens after all cells are added and before EndInit, so the table takes its
        // final size from the full row.
        MonitoringHeaderTable.AdjustSize();
        MonitoringHeaderTable.EndInit();

        return MonitoringHeaderTable;
    }

    /// <summary>
    /// Adds one row per monitoring sample, in the order of MonitoringTimepoints and then of each
    /// timepoint's MonitoringSamples. A project with no timepoints or samples yields a table with
    /// no rows.
    /// </summary>
    private static XRTable TableBuilder(ProjectChimPlus project, SelectedIndividual selectedIndividual, float tableSize, ApplicationSettingsChimPlus settings)
    {
        XRTable MonitoringDetailTable = new();

        MonitoringDetailTable.BeginInit();
        MonitoringDetailTable.LocationF = new PointFloat(5, 0);
        MonitoringDetailTable.Borders = BorderSide.Bottom;

        foreach (TimepointChimPlus timepoint in project.Monitoring.MonitoringTimepoints)
        {
            foreach (MonitoringSampleChimPlus monitoringSample in timepoint.MonitoringSamples)
            {
                // True only for the first sample after the timepoint name changes. For example,
                // timepoint A with samples s1 and s2, followed by B with s3, gives a full row for
                // s1, a blank-led row for s2 and a full row for s3.
                if (ShowExportWarningForDualdonorProject(timepoint))
                {
                    if (timepoint.DualDonorTimepoint)
                    {
                        // Dual-donor timepoints show both day counts in one cell; for example, 30
                        // and 45 become "30 | 45".
                        string daysAfter = $"{timepoint.DaysAfterTransplantation1} | {timepoint.DaysAfterTransplantation2}";
                        XRTableRow monitoringDetailTableRow = GetMonitoringDetailTableRow(timepoint, monitoringSample, daysAfter, settings, selectedIndividual, tableSize);
                        MonitoringDetailTable.Rows.Add(monitoringDetailTableRow);
                    }
                    else
                    {
                        // Single-donor timepoints show only the first day count, formatted by
                        // double.ToString with the current culture.
                        double daysAfter = timepoint.DaysAfterTransplantation1;
                        XRTableRow monitoringDetailTableRow = GetMonitoringDetailTableRow(timepoint, monitoringSample, daysAfter.ToString(), settings, selectedIndividual, tableSize);
                        MonitoringDetailTable.Rows.Add(monitoringDetailTableRow);
                    }
                }
                else
                {
                    // Runs for every later sample of the same timepoint, single or dual donor, and
                    // adds its row to the table itself.
                    GetMonitoringDetailTableRowForDualdonorTimepoint(MonitoringDetailTable, monitoringSample, settings, selectedIndividual);
                }
            }
        }

        MonitoringDetailTable.AdjustSize();
        MonitoringDetailTable.EndInit();

        return MonitoringDetailTable;
    }

    /// <summary>
    /// Returns true and remembers the name when it differs from the last one seen, or when none has
    /// been seen yet; a repeat returns false. Only consecutive names are compared, so the sequence
    /// A, B, A gives true three times. A null or empty name leaves the field empty, so every sample
    /// of such a timepoint gets a full row.
    /// </summary>
    private static bool ShowExportWarningForDualdonorProject(TimepointChimPlus timepoint)
    {
        if (string.IsNullOrEmpty(TimepointName))
        {
            TimepointName = timepoint.Name;
            return true;
        }
        if (timepoint.Name != TimepointName)
        {
            TimepointName = timepoint.Name;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Formats the selected individual's average chimerism with the number of decimals chosen in
    /// settings. Donor and Donor1 both read the Donor1 value, and any value not listed falls back
    /// to the recipient.
    /// </summary>
    private static string GetDonor2ImpuritiesString(SelectedIndividual selectedIndividual, ApplicationSettingsChimPlus settings, MonitoringSampleChimPlus monitoringSample)
    {
        int numberOfDecimalPoints = settings.SelectedNumberOfDecimalPoints;

        switch (selectedIndividual)
        {
            case SelectedIndividual.Donor1:
                return monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(numberOfDecimalPoints);
            case SelectedIndividual.Donor:
                return monitoringSample.AVGChimerismForDonor1.ToEvreraFloat(numberOfDecimalPoints);
            case SelectedIndividual.Recipient:
                return monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(numberOfDecimalPoints);
            case SelectedIndividual.Donor2:
                // The nullable Donor2 average is cast directly, so a sample with no Donor2 value
                // throws InvalidOperationException here.
                float? donor2CH = monitoringSample.AVGChimerismForDonor2;
                return ((float)donor2CH!).ToEvreraFloat(numberOfDecimalPoints);
            default:
                return monitoringSample.AVGChimerismForRecipient.ToEvreraFloat(numberOfDecimalPoints);
        }
    }

    /// <summary>
    /// Builds a full row with the timepoint name, the screening-profile text from DualText, the DNA
    /// source ID, the date in the configured culture format and the days text precomputed by the
    /// caller. It then appends the sample cells that are shared with the blank-led row.
    /// </summary>
    private static XRTableRow GetMonitoringDetailTableRow(TimepointChimPlus timepoint, MonitoringSampleChimPlus monitoringSample, string daysAfter, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        XRTableRow monitoringDetailTableRow = new();

        // Configure timepoint name
        XRTableCell cellTimepointName = ReportCellFactory.CreateLeftTextCell(timepoint.Name, TimepointIdWidth);
        monitoringDetailTableRow.Cells.Add(cellTimepointName);

        //Configure screening profile
        XRTableCell cellScreeningProfile = ReportCellFactory.CreateCenterCell(DisplayExtensions.DualText(timepoint.DualDonorTimepoint), ScreeningProfileWidth);
        monitoringDetailTableRow.Cells.Add(cellScreeningProfile);

        //Configure dnasource
        XRTableCell cellDNASource = ReportCellFactory.CreateCenterCell(timepoint.DNASource.ID, DNASourceWidth);
        monitoringDetailTableRow.Cells.Add(cellDNASource);

        //Configure date
        XRTableCell cellAnalyisisDate = ReportCellFactory.CreateCenterCell(timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), AnalysisDateWidth);
        monitoringDetailTableRow.Cells.Add(cellAnalyisisDate);

        //Configure "Days after"
        XRTableCell cellDaysAfterTransplantation1 = ReportCellFactory.CreateCenterCell(daysAfter, DaysAfterWidth);
        monitoringDetailTableRow.Cells.Add(cellDaysAfterTransplantation1);

        AddMonitoringSampleCells(monitoringDetailTableRow, monitoringSample, settings, selectedIndividual);

        return monitoringDetailTableRow;
    }

    /// <summary>
    /// Appends the five sample columns that both row kinds share, keeping them in the same order as
    /// the header's captions from Cell type through Coverage.
    /// </summary>
    private static void AddMonitoringSampleCells(XRTableRow monitoringDetailTableRow, MonitoringSampleChimPlus monitoringSample, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual)
    {
        //Configure celltype
        XRTableCell cellCellType = ReportCellFactory.CreateCenterCell(monitoringSample.CellType.ID, CelltypeWidth);
        monitoringDetailTableRow.Cells.Add(cellCellType);

        // Decimal value of CH for given individual e.g. 85,234
        string cellSelectedIndividual = GetDonor2ImpuritiesString(selectedIndividual, settings, monitoringSample);
        // Unlike the other centered cells, the value uses the bold theme font and carries a right
        // border.
        XRTableCell cellDonor2Impurities = ReportCellFactory.CreateTextCell(
            cellSelectedIndividual,
            selectedIndividualWidth,
            ReportTheme.SegoeUi10Bold.Name,
            ReportTheme.SegoeUi10Bold.Size,
            ReportTheme.SegoeUi10Bold.Style,
            TextAlignment.MiddleCenter,
            16f,
            BorderSides.Right,
            0
        );

        monitoringDetailTableRow.Cells.Add(cellDonor2Impurities);

        //Configure "Sample mixup"
        XRTableCell cellSampleMixUp = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertSampleHasMixupToIcon(monitoringSample), SMUWidth, BorderSides.Right);
        monitoringDetailTableRow.Cells.Add(cellSampleMixUp);

        //Configure  noise
        XRTableCell cellNoise = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertAverageNoisyReadsToIcon(monitoringSample, selectedIndividual), NoiseWidth, BorderSides.Right);
        monitoringDetailTableRow.Cells.Add(cellNoise);

        //Configure coverage
        XRTableCell cellCoverage = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertTotalAverageReadsToIcon(monitoringSample, selectedIndividual), CoverageWidth, BorderSides.Right);
        monitoringDetailTableRow.Cells.Add(cellCoverage);
    }

    /// <summary>
    /// Adds a row whose first five cells are empty, rather than returning it. A timepoint's second
    /// and later samples then appear under its first row without repeating the name, profile, DNA
    /// source, date or days.
    /// </summary>
    private static void GetMonitoringDetailTableRowForDualdonorTimepoint(XRTable MonitoringDetailTable, MonitoringSampleChimPlus monitoringSample, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual)
    {
        XRTableRow monitoringDetailTableRow = new();

        // Configure timepoint name
        XRTableCell cellTimepointName = ReportCellFactory.CreateLeftTextCell(string.Empty, TimepointIdWidth);
        monitoringDetailTableRow.Cells.Add(cellTimepointName);

        //Configure screening profile
        XRTableCell cellScreeningProfile = ReportCellFactory.CreateCenterCell(string.Empty, ScreeningProfileWidth);
        monitoringDetailTableRow.Cells.Add(cellScreeningProfile);

        //Configure dnasource
        XRTableCell cellDNASource = ReportCellFactory.CreateCenterCell(string.Empty, DNASourceWidth);
        monitoringDetailTableRow.Cells.Add(cellDNASource);

        //Configure date
        XRTableCell cellAnalyisisDate = ReportCellFactory.CreateCenterCell(string.Empty, AnalysisDateWidth);
        monitoringDetailTableRow.Cells.Add(cellAnalyisisDate);

        //Configure "Days after"
        XRTableCell cellDaysAfterTransplantation1 = ReportCellFactory.CreateCenterCell(string.Empty, DaysAfterWidth);
        monitoringDetailTableRow.Cells.Add(cellDaysAfterTransplantation1);

        AddMonitoringSampleCells(monitoringDetailTableRow, monitoringSample, settings, selectedIndividual);

        MonitoringDetailTable.Rows.Add(monitoringDetailTableRow);
    }
    #endregion
}
