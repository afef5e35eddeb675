/*
 * Builds a DevExpress XtraReport that summarises a FASTQ conversion with one table row per sample:
 * the sample name, four pass or error icons for the Read 1, Read 2, Index 1 and Index 2 fields, a
 * conversion status, a read count, and QC passed and discarded percentages. GetReport assembles
 * the margin, page header, group header, detail, nested detail and footer bands. It works out the
 * printable width from the margins and passes it to CreateTableHeader and CreateTable, which use
 * the same column widths so that header cells and row cells line up. The settings and
 * configuration held by the base class supply the header and footer text, and every call builds a
 * new report from the sample list given to the constructor.
 */
using ZALMERA.Model;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALMERA.Reports
{
    /// <summary>
    /// Report builder for FASTQ Converter module
    /// </summary>
    public class FastqConverterReportBuilder : ReportBuilderBase, IReportHelper
    {
        /// <summary>
        /// Fixed width of the "Sample name" column, in report units. Both table builders take it
        /// from the printable width and split the rest evenly over the other eight columns, so a
        /// change here moves every column in the header and the body together.
        /// </summary>
        private const int hq = 160;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so changes the caller makes to the list
        /// before GetReport runs show up in the report.
        /// </summary>
        private List<SampleInFastq> _sampleList;

        /// <summary>
        /// The settings and application configuration go to the base class, which exposes them as
        /// _settings and _appConfig for the header, labels and footer.
        /// </summary>
        public FastqConverterReportBuilder(
            List<SampleInFastq> sampleList,
            ApplicationSettingsV3 settings,
            ApplicationConfiguration appConfig) : base(settings, appConfig)
        {
            _sampleList = sampleList;
        }

        /// <summary>
        /// Creates every band and control anew on each call, so repeated calls give reports that
        /// share no controls. If the sample list is null, CreateTableHeader still runs, but
        /// CreateTable then throws when it loops over the list. An empty list gives a header row
        /// over a table with no rows.
        /// </summary>
        public XtraReport GetReport()
        {
            // Design the layout
            TopMarginBand topMarginBand1 = new TopMarginBand();
            BottomMarginBand bottomMarginBand1 = new BottomMarginBand();
            DetailBand detailBand1 = new DetailBand();
            DetailBand bodyAppVersion = new DetailBand();
            XRLabel xrLabel1 = new XRLabel();
            XRLabel labelprojectname = new XRLabel();
            XRLabel application = new XRLabel();
            XRLabel XRLabel3 = new XRLabel();
            XRLabel genomicFacility = new XRLabel();
            PageFooterBand PageFooter = new PageFooterBand();
            XRLabel xrLabel48 = new XRLabel();
            XRLabel xrLabel49 = new XRLabel();
            XRPageInfo xrPageInfo = new XRPageInfo();
            XRPictureBox xrPictureBox = new XRPictureBox();
            // The footer image is read from the resource set that belongs to the
            // CoBrandedPageFooter type, not to this class, so that resource entry must stay in the
            // place it is looked up from.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZALMERA.Reports.Mocks.CoBrandedPageFooter));
            GroupHeaderBand GroupHeader = new GroupHeaderBand();

            // The top margin band height matches the 30-unit top margin set on the report only
            // loosely; these heights set how much room each band takes on the page.
            topMarginBand1.HeightF = 51.04167F;
            topMarginBand1.Name = "TopMargin";
            bottomMarginBand1.HeightF = 0F;
            bottomMarginBand1.Name = "BottomMargin";
            detailBand1.HeightF = 178.125F;
            detailBand1.Name = "Detail";

            // The page header comes ready-made from PageHeaderBuilder2, with the report title
            // passed as text; it goes into the report's bands together with the other bands at the
            // end.
            var header = PageHeaderBuilder2.CreatePageHeader(_settings, _appConfig, "FASTQ converter report");
            xrLabel1.Font = ReportTheme.AvenirNext10Regular;
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            // The label texts come from the application configuration and the organisation
            // settings. A null or empty value there just gives an empty label.
            xrLabel1.Text = this._appConfig.ApplicationName;
            xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            labelprojectname.Font = ReportTheme.AvenirNext10Regular;
            labelprojectname.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 29.87504F);
            labelprojectname.Multiline = true;
            labelprojectname.Name = "xrLabel5";
            labelprojectname.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            labelprojectname.SizeF = new System.Drawing.SizeF(333.3662F, 19.87501F);
            labelprojectname.StylePriority.UseFont = false;
            labelprojectname.StylePriority.UseTextAlignment = false;
            labelprojectname.Text = this._settings.OrganizationSettings.DepartmentName;
            labelprojectname.TextAlignment = TextAlignment.MiddleLeft;
            application.Font = ReportTheme.AvenirNext10Regular;
            application.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 49.75004F);
            application.Multiline = true;
            application.Name = "xrLabel6";
            application.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            application.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            application.StylePriority.UseFont = false;
            application.StylePriority.UseTextAlignment = false;
            application.Text = this._settings.OrganizationSettings.MoreInfo;
            application.TextAlignment = TextAlignment.MiddleLeft;
            XRLabel3.Font = ReportTheme.AvenirNext10Regular;
            XRLabel3.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 29.87502F);
            XRLabel3.Multiline = true;
            XRLabel3.Name = "xrLabel2";
            XRLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            XRLabel3.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            XRLabel3.StylePriority.UseFont = false;
            XRLabel3.StylePriority.UseTextAlignment = false;
            XRLabel3.Text = "FASTQ converter report";
            XRLabel3.TextAlignment = TextAlignment.MiddleLeft;
            genomicFacility.Font = ReportTheme.AvenirNext10Regular;
            genomicFacility.LocationFloat = new DevExpress.Utils.PointFloat(293.6338F, 10.00001F);
            genomicFacility.Multiline = true;
            genomicFacility.Name = "xrLabel4";
            genomicFacility.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            genomicFacility.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            genomicFacility.StylePriority.UseFont = false;
            genomicFacility.StylePriority.UseTextAlignment = false;
            genomicFacility.Text = this._settings.OrganizationSettings.InstituteName;
            genomicFacility.TextAlignment = TextAlignment.MiddleLeft;
            // Footer layout from left to right: the application version label at x 0, the page
            // number at about 291 and the logo at 475. The logo is about 245.8 wide, so it ends
            // near 720.8, in line with the 720-wide rule drawn at the top of the footer.
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel48, xrPageInfo, xrPictureBox });
            PageFooter.HeightF = 76.04166F;
            PageFooter.Name = "PageFooter";
            // A 2-unit-high line across the full 720 width along the top edge of the footer, which
            // sets the footer apart from the table above it.
            var line2 = ReportCellFactory.CreateLine(0F, 0F, 720F, 2F);
            PageFooter.Controls.Add(line2);
            xrLabel48.Font = ReportTheme.AvenirNext12Regular;
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.19593F);
            xrLabel48.Multiline = true;
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(250F, 19.87515F);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.Text = _appConfig.ApplicationVersion;
            xrLabel48.TextAlignment = TextAlignment.MiddleLeft;

            xrPageInfo.Font = ReportTheme.AvenirNext10Regular;
            xrPageInfo.LocationFloat = new DevExpress.Utils.PointFloat(291.3931F, 24.07099F);
            xrPageInfo.Name = "xrPageInfo1";
            xrPageInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrPageInfo.StylePriority.UseFont = false;
            // The page info control fills this pattern with its own page values, so the braces
            // must keep the two placeholders it supplies.
            xrPageInfo.TextFormatString = "Page {0} ({1})";

            xrPictureBox.ImageSource = new ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
            xrPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(475F, 9.999974F);
            xrPictureBox.Name = "xrPictureBox5";
            xrPictureBox.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
            xrPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

            // The group header carries the column header table, so the column titles are kept
            // apart from the detail band that holds the sample rows.
            GroupHeader.HeightF = 40.125F;
            GroupHeader.Name = "GroupHeader1";

            // Create XtraReport
            XtraReport xtraReport1 = new XtraReport()
            {
                Margins = new System.Drawing.Printing.Margins(60, 60, 30, 30)
            };

            // ReportNameGenerator builds the report's display name from the same title used in the
            // page header, so the two stay consistent.
            xtraReport1.DisplayName = ReportNameGenerator.GetReportFileName("FASTQ converter report");

            // Has to run after Margins is set, because it reads them back. With the 60 and 60
            // margins here, a 840-unit page would leave 720 units; both tables are then laid out
            // inside this width.
            float pageWidth = xtraReport1.PageWidth - xtraReport1.Margins.Left - xtraReport1.Margins.Right;

            // Both tables get the same sample list and width, so they compute the same column
            // width w and their nine columns line up edge to edge.
            var tableheader = this.CreateTableHeader(_sampleList, pageWidth);
            var table = this.CreateTable(_sampleList, pageWidth);

            GroupHeader.Controls.Add(tableheader);
            // The whole sample table is built up front as one control in the detail band, instead
            // of the list being bound as a data source, so every row is already in place when the
            // band is laid out.
            detailBand1.Controls.Add(table);

            xrLabel49.Font = ReportTheme.AvenirNext10Regular;
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.19593F);
            xrLabel49.Multiline = true;
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new PaddingInfo(2, 2, 0, 0, 0F);
            xrLabel49.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            // The converter version goes into its own nested band below the sample table, while
            // the application version stays in the page footer.
            xrLabel49.Text = this._appConfig.FASTQConverterVersion;
            xrLabel49.TextAlignment = TextAlignment.MiddleLeft;

            // Create DetailReportBand for app version info
            bodyAppVersion.Name = "DetailAppVersion";
            bodyAppVersion.Controls.Add(xrLabel49);

            // A DetailReportBand at Level 0 is the first nested report under the main detail. Here
            // it only holds the converter version band.
            DetailReportBand DetailReport12 = new DetailReportBand();
            DetailReport12.Bands.AddRange(new Band[] { bodyAppVersion });
            DetailReport12.Level = 0;
            DetailReport12.Name = "DetailReport1";

            // Add all bands to report
            xtraReport1.Bands.AddRange(new Band[] {
                topMarginBand1,
                bottomMarginBand1,
                detailBand1,
                DetailReport12,
                header,
                PageFooter,
                GroupHeader
            });

            return xtraReport1;
        }

        /// <summary>
        /// Builds the body table, one row per sample, with nine cells in the order name, R1, R2,
        /// I1, I2, status, reads, passed and discarded; this order must match the titles from
        /// CreateTableHeader. Example: with a maxWidth of 720, w = (720 − 160) / 8 = 70, so each
        /// row spans 160 + 8 × 70 = 720.
        /// </summary>
        private XRTable CreateTable(List<SampleInFastq> sampleList, float maxWidth)
        {
            XRTable table = new XRTable();
            // BeginInit holds off layout work while rows and cells are added. EndInit, after
            // AdjustSize, lets the table settle its final size once, on the full set of rows.
            table.BeginInit();
            float w = (maxWidth - hq) / 8;

            table.LocationF = new DevExpress.Utils.PointFloat(0, 0F);
            // The table draws left, right and bottom borders and each cell draws only a bottom
            // border. Together these close the table's sides and draw a line under every row.
            table.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;

            foreach (SampleInFastq s in sampleList)
            {
                XRTableRow row = new XRTableRow();

                XRTableCell sampleName = new XRTableCell()
                {
                    Text = s.SampleName,
                    WidthF = hq,
                    TextAlignment = TextAlignment.MiddleLeft,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                XRTableCell R1 = new XRTableCell()
                {
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                // The cell holds an icon control instead of text, so the R1 value itself is never
                // printed; only whether it is set shows.
                R1.Controls.Add(StringToTickBoxConverter(s.R1));

                XRTableCell R2 = new XRTableCell()
                {
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                R2.Controls.Add(StringToTickBoxConverter(s.R2));

                XRTableCell I1 = new XRTableCell()
                {
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                I1.Controls.Add(StringToTickBoxConverter(s.I1));

                XRTableCell I2 = new XRTableCell()
                {
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };
                I2.Controls.Add(StringToTickBoxConverter(s.I2));

                XRTableCell ConversionStatus = new XRTableCell()
                {
                    Text = DisplayExtensions.ConversionStatusText(s.ConversionStatus),
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                XRTableCell qcReads = new XRTableCell()
                {
                    Text = s.number_pe.ToString(),
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                XRTableCell qcPassed = new XRTableCell()
                {
                    Text = s.QC_passed + "%",
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                XRTableCell qcDiscarded = new XRTableCell()
                {
                    Text = s.QC_discarded + "%",
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Font = ReportTheme.AvenirNext10Regular,
                    HeightF = 16,
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom
                };

                // The cells are added in the order they print from left to right. Reordering these
                // lines without reordering the header lists would put values under the wrong
                // titles.
                row.Cells.Add(sampleName);
                row.Cells.Add(R1);
                row.Cells.Add(R2);
                row.Cells.Add(I1);
                row.Cells.Add(I2);
                row.Cells.Add(ConversionStatus);
                row.Cells.Add(qcReads);
                row.Cells.Add(qcPassed);
                row.Cells.Add(qcDiscarded);
                table.Rows.Add(row);
            }

            // AdjustSize fits the table to the cells it now holds; for an empty list the table has
            // no rows and only its borders are left.
            table.AdjustSize();
            table.EndInit();

            return table;
        }

        /// <summary>
        /// Turns a field into an icon: any non-empty string gives a 16 by 16 pass icon, and null or
        /// "" gives an error icon. Whitespace counts as non-empty and so shows as passed.
        /// </summary>
        private XRControl StringToTickBoxConverter(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return Resources.CreatePassIcon(16f, 16f);
            }
            else
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
        }

        /// <summary>
        /// Builds the single title row: "Sample name" at width hq, then the four file titles and
        /// the four value titles, each of width w, in the order CreateTable adds its cells.
        /// </summary>
        private XRTable CreateTableHeader(List<SampleInFastq> sampleList, float maxWidth)
        {
            // Has to use the same formula as CreateTable; if the two differ, the header columns
            // drift away from the body columns.
            float w = (maxWidth - hq) / 8;

            List<string> names = new List<string>() { "Read 1", "Read 2", "Index 1", "Index 2" };
            List<string> headers = new List<string>() { "Status", "Reads", "Passed", "Discarded" };

            XRTable table = new XRTable();
            table.BeginInit();
            // The header sits 50 units down from the top of its band, with a bottom border that
            // draws the line under the column titles.
            table.LocationF = new DevExpress.Utils.PointFloat(0, 50);
            table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

            XRTableRow row = new XRTableRow();

            XRTableCell cell = new XRTableCell()
            {
                Text = "Sample name",
                Font = ReportTheme.AvenirNext10Regular,
                WidthF = hq,
                TextAlignment = TextAlignment.MiddleLeft,
                TextFitMode = DevExpress.XtraReports.UI.TextFitMode.GrowOnly
            };
            row.Cells.Add(cell);

            foreach (string name in names)
            {
                XRTableCell namecell = new XRTableCell()
                {
                    Text = name,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleLeft
                };
                row.Cells.Add(namecell);
            }

            foreach (string header in headers)
            {
                XRTableCell headercell = new XRTableCell()
                {
                    Text = header,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = w,
                    TextAlignment = TextAlignment.MiddleCenter
                };
                row.Cells.Add(headercell);
            }

            table.Rows.Add(row);

            table.AdjustSize();
            table.EndInit();

            return table;
        }
    }
}
