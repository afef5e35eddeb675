/*
 * Builds a DevExpress report listing the samples of a FASTQ conversion run, one row per sample
 * with a pass or error icon for each of its four files and its status, read count and QC
 * percentages. The constructor keeps the sample list and hands settings and configuration to the
 * base class, whose _settingsHLALoss and _appConfigHLALoss fields GetReport reads. GetReport
 * creates and sizes the bands and footer controls, adds them to the report, and only then computes
 * the printable width from the page and margins. That width goes to both table builders, which use
 * the same column formula, so header and body columns line up.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;
using ZALMERA.Reports.Mocks;
using DevExpress.Drawing;

namespace ZALMERA.Reports.BuildersHLALoss.FASTQConverter
{
    /// <summary>
    /// Inherits from ReportBuilderBase, which receives the settings and configuration objects; this
    /// class adds only the sample list and the table layout.
    /// </summary>
    public class FastqConverterReportBuilderHLALoss : ReportBuilderBase, IReportHelper
    {

        /// <summary>
        /// Fixed width of the first column in both the header and body tables; the other eight
        /// columns share what is left, so a printable width of 720 gives (720 - 160) / 8 = 70 per
        /// column.
        /// </summary>
        private const int SAMPLE_NAME_WIDTH = 160;

        /// <summary>
        /// Backing store for _sampleList; nothing here checks it for null.
        /// </summary>
        private List<SampleInFastq> _sampleListField;
        /// <summary>
        /// Plain pass-through to _sampleListField with no validation or copying.
        /// </summary>
        private List<SampleInFastq> _sampleList
        {
            get
            {
                return _sampleListField;
            }
            set
            {
                _sampleListField = value;
            }
        }

        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so changes made to that list
        /// before GetReport runs appear in the report, and a null list makes GenerateTable throw
        /// when it loops.
        /// </summary>
        public FastqConverterReportBuilderHLALoss(List<SampleInFastq> sampleList, ApplicationSettingsHLALoss settings, ApplicationConfigurationHLALoss appConfig) : base(settings, appConfig)
        {
             _sampleList = sampleList;
        }

        /// <summary>
        /// Each call builds a new report from scratch, so repeated calls return independent reports
        /// that share only the sample list.
        /// </summary>
        public XtraReport GetReport()
        {
            // These margins feed printableWidth below, where left plus right removes 120 units
            // from the page width.
            var r = new DevExpress.XtraReports.UI.XtraReport()
            {  
                Margins =
            new System.Drawing.Printing.Margins(
                left: 60,     // 1.5 cm
                right: 60,    // 1.5 cm
                top: 30,
                bottom: 30
            )
            };
           
            
            // The resource manager reads from the resources of EvreraBrandedPageFooter, not from
            // this class. The footer logo below is loaded from that resource set under the key
            // xrPictureBox1.ImageSource.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EvreraBrandedPageFooter));
            // All bands and controls are created first and configured afterwards; the objects
            // added to collections are the same ones later configured, so the order of those two
            // steps does not matter.
            var TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            var BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            var Detail = new DevExpress.XtraReports.UI.DetailBand();
            var DetailAppVersion = new DevExpress.XtraReports.UI.DetailBand();
            var xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            var xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            var xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            var xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            var xrLabel4 = new XRLabel();
            var PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            var xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            var xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            var xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            var xrPictureBox5 = new DevExpress.XtraReports.UI.XRPictureBox();
            var DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            var GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            TopMargin.HeightF = 51.04167F;
            TopMargin.Name = "TopMargin";

            // A zero-height bottom margin leaves the page footer as the lowest printed content.
            BottomMargin.HeightF = 0F;
            BottomMargin.Name = "BottomMargin";

            // The sample table is placed at 0,0 inside this band and is filled in near the end of
            // GetReport.
            Detail.HeightF = 178.125F;
            Detail.Name = "Detail";
            
            // The page header band, titled with the same report name as xrLabel2, comes from
            // ReportHeaders and is added to the report with the other bands.
            var headerContainer = ReportHeaders.CreatePageHeader(_settingsHLALoss, _appConfigHLALoss, "FASTQ converter report");

            // xrLabel1 and xrLabel2 form a left column at x = 10, stacked 19.875 units apart,
            // while xrLabel4, xrLabel5 and xrLabel6 form a right column at x = 293.6 with the same
            // spacing.
            xrLabel1.Font = ReportTheme.AvenirNext10Regular;
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            // Text comes from the application configuration, not from the per-run settings.
            xrLabel1.Text = this._appConfigHLALoss.ApplicationName;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            xrLabel5.Font = ReportTheme.AvenirNext10Regular;
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 29.87504F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";

            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(333.3662F, 19.87501F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            // Department, institute and extra-info texts are read from OrganizationSettings, which
            // must be non-null when GetReport runs.
            xrLabel5.Text = this._settingsHLALoss.OrganizationSettings.DepartmentName;
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            
            xrLabel6.Font = ReportTheme.AvenirNext10Regular;
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 49.75004F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";

            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = this._settingsHLALoss.OrganizationSettings.MoreInfo;
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            
            xrLabel2.Font = ReportTheme.AvenirNext10Regular;
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 29.87502F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "FASTQ converter report";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            xrLabel4.Font = ReportTheme.AvenirNext10Regular;
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 10.00001F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = this._settingsHLALoss.OrganizationSettings.InstituteName;
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // The footer controls are attached here and configured further down.
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel48,
            xrPageInfo1,
            xrPictureBox5});
            PageFooter.HeightF = 76.04166F;
            PageFooter.Name = "PageFooter";

            // A rule 720 wide and 2 high across the top of the footer, added after the three
            // controls above.
            var line = ReportCellFactory.CreateLine(
            0f,
            0f,
            720f,
            2f
            );
            PageFooter.Controls.Add(line);
            
            xrLabel48.Font = ReportTheme.AvenirNext12Regular;
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.19593F);
            xrLabel48.Multiline = true;
            xrLabel48.Name = "xrLabel48";

            xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(300F, 20F);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            // The footer shows the general application version; the FASTQ converter's own version
            // goes to xrLabel49 in the detail report.
            xrLabel48.Text = _appConfigHLALoss.ApplicationVersion;
            xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            xrPageInfo1.Font = ReportTheme.AvenirNext10Regular;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(300F, 30F);
            xrPageInfo1.Name = "xrPageInfo1";
            
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 20F);
            xrPageInfo1.StylePriority.UseFont = false;
            // XRPageInfo fills the two placeholders at print time according to its PageInfo
            // setting, which is left at its default here.
            xrPageInfo1.TextFormatString = "Page {0} ({1})";

            // Uses the resource set described in the comment above: the picture's data is read as
            // a string under that key and wrapped as an image source.
            xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
            xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(605F, 9.999974F);
            xrPictureBox5.Name = "xrPictureBox5";
            
            xrPictureBox5.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
            // ZoomImage scales the logo to fit the 116.6 by 44.7 box while keeping its aspect
            // ratio.
            xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            
            // Hosts the column-title table, which is added to this band near the end of GetReport.
            GroupHeader1.HeightF = 40.125F;
            GroupHeader1.Name = "GroupHeader1";
           

            // Application version
            DetailAppVersion.Name = "DetailAppVersion";

            // Uses a DPI of 0 in its padding where the other labels use 100.
            xrLabel49.Font = ReportTheme.AvenirNext10Regular;
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.19593F);
            xrLabel49.Multiline = true;
            xrLabel49.Name = "xrLabel49";

            xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 0F);
            xrLabel49.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            // Shows the converter's own version, separate from the application version in the page
            // footer.
            xrLabel49.Text = _appConfigHLALoss.FASTQConverterVersion;
            xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            DetailAppVersion.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
                xrLabel49});
            DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            DetailAppVersion});
            // Level 0 makes this the first detail report under the main report.
            DetailReport1.Level = 0;
            DetailReport1.Name = "DetailReport1";

            r.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            TopMargin,
            BottomMargin,
            Detail,
            DetailReport1,
            headerContainer,
            PageFooter,
            GroupHeader1});


            // The display name comes from ReportNameGenerator using the same title text as the
            // header.
            r.DisplayName = ReportNameGenerator.GetReportFileName("FASTQ converter report");
            // Must run after the margins are set; for example, a page width of 850 gives 850 - 60
            // - 60 = 730, so each of the eight narrow columns is (730 - 160) / 8 = 71.25.
            float printableWidth = r.PageWidth - r.Margins.Left - r.Margins.Right;

            // Both tables get the same width so their column boundaries coincide.
            var headerTable1 = GenerateTableHeader(_sampleList, printableWidth);
            var table1 = GenerateTable(_sampleList, printableWidth);
            
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { headerTable1 });
            // The report is given no data source, so every sample row lives in this single table
            // rather than being repeated per data record.
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { table1 });

            


            return r;
        }

        /// <summary>
        /// Creates one table row per sample, so an empty list gives a table with no rows. Each row
        /// has nine cells in the header's order, and all nine cells are 16 high.
        /// </summary>
        private XRTable GenerateTable(List<SampleInFastq> samples, float printableWidth)
        {
            var table = new DevExpress.XtraReports.UI.XRTable();
            table.BeginInit();


            // Same formula as in GenerateTableHeader; together the cell widths sum to
            // printableWidth, or 160 + 8 * colWidth.
            float colWidth = (printableWidth - SAMPLE_NAME_WIDTH) / 8f;

            table.LocationF = new DevExpress.Utils.PointFloat(0f, 0f);
            // The table draws left, right and bottom edges, while each cell adds only a bottom
            // border that separates the rows.
            table.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            foreach (var sample in samples)
            {
                var row = new DevExpress.XtraReports.UI.XRTableRow();

                var samplenameCell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    Text = sample.SampleName,
                    WidthF = SAMPLE_NAME_WIDTH,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                // The four file cells carry no text; their content is the icon control from Icon,
                // which checks only whether the file value is empty.
                var r1Cell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,

                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                r1Cell.Controls.Add(Icon(sample.R1));

                var r2Cell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                r2Cell.Controls.Add(Icon(sample.R2));

                var i1Cell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                i1Cell.Controls.Add(Icon(sample.I1));

                var i2Cell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                i2Cell.Controls.Add(Icon(sample.I2));

                var statusCell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    Text = DisplayExtensions.ConversionStatusText(sample.ConversionStatus),
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                var readsCell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    Text = sample.number_pe.ToString(),
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                var passedCell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    Text = sample.QC_passed + "%",
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                var discardedCell = new DevExpress.XtraReports.UI.XRTableCell()
                {
                    Text = sample.QC_discarded + "%",
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16f,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };


                // The order of these adds sets the column order, which must match the header:
                // sample name, Read 1, Read 2, Index 1, Index 2, Status, Reads, Passed, Discarded.
                row.Cells.Add(samplenameCell);
                row.Cells.Add(r1Cell);
                row.Cells.Add(r2Cell);
                row.Cells.Add(i1Cell);
                row.Cells.Add(i2Cell);
                row.Cells.Add(statusCell);
                row.Cells.Add(readsCell);
                row.Cells.Add(passedCell);
                row.Cells.Add(discardedCell);

                table.Rows.Add(row);
            }
            
            // AdjustSize recalculates the table's size from its rows before EndInit closes the
            // initialization begun above.
            table.AdjustSize();
            table.EndInit();

            return table;
        }

        /// <summary>
        /// A null or empty file value selects the picture from CreateErrorIcon; any other text
        /// selects the one from CreatePassIcon. Only emptiness is tested, not the file's
        /// content, and every icon is 16 by 16.
        /// </summary>
        private XRControl Icon(string col)
        {
            if (string.IsNullOrEmpty(col))
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }

            return Resources.CreatePassIcon(16f, 16f);
        }

        /// <summary>
        /// Builds a single-row header whose column widths match GenerateTable's, using the same
        /// SAMPLE_NAME_WIDTH and colWidth.
        /// </summary>
        private XRTable GenerateTableHeader(List<SampleInFastq> samples, float printableWidth)
        {
            // Must stay identical to the formula in GenerateTable, or header and body columns
            // drift apart.
            float colWidth = (printableWidth - SAMPLE_NAME_WIDTH) / 8f;

            var table = new XRTable();
            table.BeginInit();
            // The header table is offset 50 units down inside the group header.
            table.LocationF = new DevExpress.Utils.PointFloat(0f, 50f);
            table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

            // The file titles are kept in a separate list from the result titles because they are
            // aligned differently: these four are left-aligned.
            var headerFirstNames = new List<string>()
            {
                "Read 1","Read 2","Index 1","Index 2"
            };
            // These four titles are centered, like the body cells beneath them.
            var headerLastNames = new List<string>()
            {
                "Status", "Reads", "Passed","Discarded"
            };

            var row = new XRTableRow();

            var snameCell = new XRTableCell
            {
                Text = "Sample name",
                Font = ReportTheme.AvenirNext10Regular,
                WidthF = SAMPLE_NAME_WIDTH,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                TextFitMode = DevExpress.XtraReports.UI.TextFitMode.GrowOnly,
            };
            row.Cells.Add(snameCell);

            foreach (var n in headerFirstNames)
            {
                var cell = new XRTableCell
                {
                    Text = n,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
                };
                row.Cells.Add(cell);
            }

            foreach (var n in headerLastNames)
            {
                var cell = new XRTableCell
                {
                    Text = n,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = colWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                };
                row.Cells.Add(cell);
            }

            // The single row holds nine cells: the sample-name title, then the four file titles,
            // then the four result titles.
            table.Rows.Add(row);

            table.AdjustSize();
            table.EndInit();

            return table;

        }
    }
    
}
