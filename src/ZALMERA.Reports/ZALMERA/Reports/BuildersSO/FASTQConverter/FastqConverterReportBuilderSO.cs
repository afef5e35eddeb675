/*
 * Builds a DevExpress XtraReport that summarizes a FASTQ conversion run, one table row per sample
 * in the stored list. GetReport creates the bands and places a title row, built by CreateColumn1,
 * in a group header. It places the per-sample table, built by CreateTable, in the detail band, and
 * adds a nested detail report that shows the converter version. Both tables split the width the
 * same way: a fixed sample-name column, then the rest of the usable page width divided into eight
 * equal columns, so titles line up with data cells. The sample list is kept from construction and
 * only read when GetReport runs.
 */
using ZALMERA.Model;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace ZALMERA.Reports.BuildersSO.FASTQConverter;

public class FastqConverterReportBuilderSO : ReportBuilderBase, IReportHelper
{
    /// <summary>
    /// Width of the sample-name column in both tables. Each table subtracts it before dividing the
    /// remaining width by eight, so the two tables stay aligned only while both use this constant.
    /// </summary>
    private const int reportFirstColumnWidth = 160;
    private readonly string _userName;

    /// <summary>
    /// Holds the caller's list reference rather than a copy, so changes made to that list before
    /// GetReport is called appear in the report.
    /// </summary>
    private List<SampleInFastq> _sampleList;

    public FastqConverterReportBuilderSO
    (
        List<SampleInFastq> sampleList,
        ApplicationSettingsSO settings,
        ApplicationConfiguration appConfig,
        string userName
    ) : base(settings, appConfig)
    {
        _sampleList = sampleList;
        _userName = userName;
    }

    public XtraReport GetReport()
    {
        // Band heights are fixed values, and the bottom margin band takes no height.
        var topMarginFromXRDesignerBase = new TopMarginBand { HeightF = 51.04167f, Name = "TopMargin" };
        var bottomMarginFromXRDesignerBase = new BottomMarginBand { HeightF = 0.0f, Name = "BottomMargin" };

        var detail = new DetailBand { HeightF = 178.125f, Name = "Detail" };

        var reportHeader =
            PageHeaderBuilder.BuildPageHeader(_settingsSO, _appConfig, "FASTQ converter report");
        var reportFooter = PageFooterBuilder.CreateCompactPageFooter(_appConfig, _userName);

        var groupHeaderFromXRDesignerBase = new GroupHeaderBand { HeightF = 40.125f, Name = "GroupHeader1" };

        // Margins are given as left, right, top, bottom, so 120 units of horizontal space go to
        // margins.
        var report = new XtraReport
        {
            Margins = new Margins(60, 60, 30, 30)
        };
        report.DisplayName = ReportNameGenerator.GetReportFileName("FASTQ converter report");

        // Worked example: if PageWidth were 850, usableWidth is 850 - 60 - 60 = 730, and each of
        // the eight data columns gets (730 - 160) / 8 = 71.25.
        float usableWidth = report.PageWidth - report.Margins.Left - report.Margins.Right;

        // The title row goes into the group header and the whole sample table into the single
        // detail band, so all sample rows come from one table rather than from data binding.
        var firstColumn = CreateColumn1(_sampleList, usableWidth);
        var tableHeader = CreateTable(_sampleList, usableWidth);

        groupHeaderFromXRDesignerBase.Controls.Add(firstColumn);
        detail.Controls.Add(tableHeader);

        // Shows the converter version from the application configuration at a fixed position, with
        // no alignment to the table columns.
        var xrLabel2 = new XRLabel()
        {
            Font = ReportTheme.AvenirNext10Regular,
            LocationFloat = new DevExpress.Utils.PointFloat(0.0f, 27.19593f),
            Multiline = true,
            Name = "xrLabel2",
            Padding = new PaddingInfo(2, 2, 0, 0, 0.0f),
            SizeF = new SizeF(216.3931f, 19.87515f),
            StylePriority = { UseFont = false, UseTextAlignment = false },
            Text = _appConfig.FASTQConverterVersion,
            TextAlignment = TextAlignment.MiddleLeft
        };

        var detailAppVersion = new DetailBand
        {
            Name = "DetailAppVersion",
            Controls = { xrLabel2 }
        };

        // Wraps the version band in a nested detail report at level 0, so the version prints as
        // its own section after the main detail content.
        var detailReport1 = new DetailReportBand
        {
            Bands =
                {
                    detailAppVersion
                },
            Level = 0,
            Name = "DetailReport1",
        };

        // DevExpress places bands by their type, so the order of this array does not decide where
        // each band prints.
        report.Bands.AddRange(new Band[]
        {
            topMarginFromXRDesignerBase,
            bottomMarginFromXRDesignerBase,
            detail,
            detailReport1,
            reportHeader,
            reportFooter,
            groupHeaderFromXRDesignerBase
        });

        return report;
    }

    private XRTable CreateTable(List<SampleInFastq> sampleList, float usableWidth)
    {
        var table = new XRTable();
        // BeginInit and EndInit bracket all row and cell additions so the table lays itself out
        // once. AdjustSize runs before EndInit.
        table.BeginInit();

        // Must match the formula in CreateColumn1, or data cells drift out from under their
        // titles.
        var cellWidth = (usableWidth - reportFirstColumnWidth) / 8;

        table.LocationF = new DevExpress.Utils.PointFloat(0, 0);
        // The outer table draws left, right and bottom edges, while each cell draws only a bottom
        // line between rows.
        table.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
        
        // An empty list produces a table with no rows, so only the title row and version appear.
        foreach (var item in sampleList)
        {
            var tableRow1 = new XRTableRow();

            var cell1 = new XRTableCell()
            {
                Text = item.SampleName,
                WidthF = reportFirstColumnWidth,
                TextAlignment = TextAlignment.MiddleLeft,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            
            // Cells two to five carry a pass or error icon instead of text, telling only whether
            // the R1, R2, I1 and I2 values are non-empty.
            var cell2 = new XRTableCell()
            {
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
                
            };
            var read1Control = CreateControlFirstColumn(item.R1);
            // The icon control is widened to the full cell width so it spans its cell.
            read1Control.WidthF = cellWidth;
            cell2.Controls.Add(read1Control);
            
            var cell3 = new XRTableCell()
            {
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            var read2Control = CreateControlFirstColumn(item.R2);
            read2Control.WidthF = cellWidth;
            cell3.Controls.Add(read2Control);
            
            var cell4 = new XRTableCell()
            {
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            var index1Control = CreateControlFirstColumn(item.I1);
            index1Control.WidthF = cellWidth;
            cell4.Controls.Add(index1Control);
            
            var cell5 = new XRTableCell()
            {
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            var index2Control = CreateControlFirstColumn(item.I2);
            index2Control.WidthF = cellWidth;
            cell5.Controls.Add(index2Control);
            
            // Status text comes from DisplayExtensions.ConversionStatusText rather than the raw
            // enum value.
            var cell6 = new XRTableCell()
            {
                Text = DisplayExtensions.ConversionStatusText(item.ConversionStatus),
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            var cell7 = new XRTableCell()
            {
                Text = item.number_pe.ToString(),
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };
            // The percent sign is appended to the value as it stands, with no rounding here: a
            // value of 97.5 shows as "97.5%".
            var cell8 = new XRTableCell()
            {
                Text = item.QC_passed + "%",
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };

            var cell9 = new XRTableCell()
            {
                Text = item.QC_discarded + "%",
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter,
                Font = ReportTheme.AvenirNext10Regular,
                HeightF = 16f,
                Borders = BorderSide.Bottom
            };

            // The nine cells must follow the title order in CreateColumn1. Their widths sum to
            // usableWidth: with the example above, 160 + 8 × 71.25 = 730.
            tableRow1.Cells.AddRange(new[] { cell1, cell2, cell3, cell4,
                                    cell5, cell6, cell7, cell8, cell9 });

            table.Rows.Add(tableRow1);
        }

        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// A null or empty path picks CreateErrorIcon, and any other value picks CreatePassIcon,
    /// so each icon shows only whether that file is present.
    /// </summary>
    private XRControl CreateControlFirstColumn(string userText)
    {
        return string.IsNullOrEmpty(userText) 
            ? Resources.CreateErrorIcon(16, 16) 
            : Resources.CreatePassIcon(16, 16);
    }

    private XRTable CreateColumn1(List<SampleInFastq> sampleList, float usableWidth)
    {
        // Same split as CreateTable, so each title cell has exactly the width of the data cell
        // below it.
        var cellWidth = (usableWidth - reportFirstColumnWidth) / 8;

        // These four titles cover cells two to five, the file presence icons. The list that
        // follows covers cells six to nine, so reordering either list means reordering the cells
        // in CreateTable.
        var cells = new List<string> { "Read 1", "Read 2",
                                        "Index 1", "Index 2"};
        var cellsHeadTitles = new List<string>()
        {
            "Status",
            "Reads",
            "Passed",
            "Discarded"
        };

        var table = new XRTable();
        table.BeginInit();

        // The title table sits 50 units down from the top of its group header band.
        table.LocationF = new DevExpress.Utils.PointFloat(0, 50);
        table.Borders = BorderSide.Bottom;

        var tableRow = new XRTableRow();
        // GrowOnly lets the font grow to fill the cell but never shrink below its set size.
        var cell1 = new XRTableCell()
        {
            Text = "Sample name",
            Font = ReportTheme.AvenirNext10Regular,
            WidthF = reportFirstColumnWidth,
            TextAlignment = TextAlignment.MiddleLeft,
            TextFitMode = TextFitMode.GrowOnly
        };


        tableRow.Cells.Add(cell1);

        foreach (var item in cells)
        {
            var cell = new XRTableCell()
            {
                Text = item,
                Font = ReportTheme.AvenirNext10Regular,
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter
            };
            tableRow.Cells.Add(cell);
        }
       
        foreach (var item in cellsHeadTitles)
        {
            var cell = new XRTableCell()
            {
                Text = item,
                Font = ReportTheme.AvenirNext10Regular,
                WidthF = cellWidth,
                TextAlignment = TextAlignment.MiddleCenter
            };
            tableRow.Cells.Add(cell);
        }

        // The title table has exactly one row: the sample-name cell, then four file titles, then
        // four result titles.
        table.Rows.Add(tableRow);
        table.AdjustSize();
        table.EndInit();
        return table;
    }

}
