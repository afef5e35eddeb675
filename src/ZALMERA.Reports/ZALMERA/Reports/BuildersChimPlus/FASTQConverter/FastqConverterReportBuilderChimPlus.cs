/*
 * Builds a DevExpress report that lists FASTQ conversion results, one table row per sample.
 * GetReport puts a header table from GetSamplesHeader into a group header band and a result table
 * from GetConversionsList into the detail band. Both tables take their column widths from the same
 * page width and the shared SamplesWidth constant, so the headings line up with the data cells. A
 * nested detail report band carries the converter version label. The page header and footer come
 * from shared builder helpers, fed with the settings and configuration held by ReportBuilderBase.
 */
using System.Collections.Generic;
using System.Linq;
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.FASTQConverter
{
    /// <summary>
    /// The constructor passes the settings and configuration to ReportBuilderBase, which exposes
    /// them as _settingsChimPlus and _appConfig for use here; GetReport can then be called to
    /// produce a new XtraReport.
    /// </summary>
    public class FastqConverterReportBuilderChimPlus : ReportBuilderBase, IReportHelper
    {
        // поля
        private List<SampleInFastq> _sampleList;
        /// <summary>
        /// The user name is used only by the page footer builder.
        /// </summary>
        private string _userName;
        /// <summary>
        /// The first column of both tables has this fixed width, and the rest of the printable
        /// width is split into eight equal columns. Both table builders depend on this one value,
        /// which keeps headings and data aligned.
        /// </summary>
        private const int SamplesWidth = 160;

        // конструктор
        public FastqConverterReportBuilderChimPlus(List<SampleInFastq> sampleList, ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig, string userName) : base(settings, appConfig)
        {
            // Only the list reference is stored, so samples added to or removed from the caller's
            // list before GetReport runs still appear in the report.
            _sampleList = sampleList;
            _userName = userName;
        }

        // метод сборки отчета
        public XtraReport GetReport()
        {
            // создаем компоненты отчета
            TopMarginBand topMargin = new TopMarginBand();
            // Further down, the bottom margin is given zero height, so the page footer band sits
            // at the bottom edge of the printable area.
            BottomMarginBand bottomMargin = new BottomMarginBand();
            DetailBand detailBand = new DetailBand();
            DetailBand detailBand2 = new DetailBand();
            XRLabel accountXRLabel = new XRLabel();
            XRLabel instituteXRLabel = new XRLabel();
            XRLabel departmentXRLabel = new XRLabel();
            XRLabel moreInfoXRLabel = new XRLabel();
            XRLabel versionXRLabel = new XRLabel();
            XRLabel appVersionXRLabel = new XRLabel();
            // This group header band holds the column heading table built by GetSamplesHeader.
            GroupHeaderBand sampleBand = new GroupHeaderBand();

            // “Верхние” поля
            topMargin.HeightF = 51.04167F;
            topMargin.Name = "TopMargin";

            // “Нижние” поля
            bottomMargin.HeightF = 0;
            bottomMargin.Name = "BottomMargin";

            // Область данных
            detailBand.HeightF = 178.125F;
            detailBand.Name = "Detail";

            // область верхнего колонтитула с наименованием учетной и организационной записей
            PageHeaderBand pageHeader = ReportHeaderBuilder.CreatePageHeader(_settingsChimPlus, _appConfig, "FASTQ converter report");

            // область с наименованием приложения
            accountXRLabel.Font = ReportTheme.AvenirNext10Regular;
            // The labels below form a two-column grid: the left column starts at x=10 and the
            // right column at x=293.6. Rows sit at y=10, 29.875 and 49.75, a step of 19.875 that
            // equals the label height, so each label starts directly under the one above.
            accountXRLabel.LocationFloat =
                new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            accountXRLabel.Multiline = true;
            accountXRLabel.Name = "xrLabel1";
            accountXRLabel.Padding =
                new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            accountXRLabel.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            accountXRLabel.StylePriority.UseFont = false;
            accountXRLabel.StylePriority.UseTextAlignment = false;
            accountXRLabel.Text = _appConfig.ApplicationName;
            accountXRLabel.TextAlignment =
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // область с наименованием отдела
            departmentXRLabel.Font = ReportTheme.AvenirNext10Regular;
            departmentXRLabel.LocationFloat =
                new DevExpress.Utils.PointFloat(293.6338F, 29.87504F);
            departmentXRLabel.Multiline = true;
            departmentXRLabel.Name = "xrLabel5";
            departmentXRLabel.Padding =
                new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            departmentXRLabel.SizeF = new System.Drawing.SizeF(333.3662F, 19.87501F);
            departmentXRLabel.StylePriority.UseFont = false;
            departmentXRLabel.StylePriority.UseTextAlignment = false;
            // The label texts come straight from OrganizationSettings and are not checked for null
            // or empty values here.
            departmentXRLabel.Text = _settingsChimPlus.OrganizationSettings.DepartmentName;
            departmentXRLabel.TextAlignment =
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // область с наименованием доп. информации по организации
            moreInfoXRLabel.Font = ReportTheme.AvenirNext10Regular;
            moreInfoXRLabel.LocationFloat =
                new DevExpress.Utils.PointFloat(293.6338F, 49.75004F);
            moreInfoXRLabel.Multiline = true;
            moreInfoXRLabel.Name = "xrLabel6";
            moreInfoXRLabel.Padding =
                new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            moreInfoXRLabel.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            moreInfoXRLabel.StylePriority.UseFont = false;
            moreInfoXRLabel.StylePriority.UseTextAlignment = false;
            moreInfoXRLabel.Text = _settingsChimPlus.OrganizationSettings.MoreInfo;
            moreInfoXRLabel.TextAlignment =
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // область с наименованием вида отчета
            versionXRLabel.Font = ReportTheme.AvenirNext10Regular;
            versionXRLabel.LocationFloat =
                new DevExpress.Utils.PointFloat(10.00001F, 29.87502F);
            versionXRLabel.Multiline = true;
            versionXRLabel.Name = "xrLabel2";
            versionXRLabel.Padding =
                new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            versionXRLabel.SizeF = new System.Drawing.SizeF(268.7499F, 19.875F);
            versionXRLabel.StylePriority.UseFont = false;
            versionXRLabel.StylePriority.UseTextAlignment = false;
            versionXRLabel.Text = "FASTQ converter report";
            versionXRLabel.TextAlignment =
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // область с наименованием организации
            instituteXRLabel.Font = ReportTheme.AvenirNext10Regular;
            instituteXRLabel.LocationFloat =
                new DevExpress.Utils.PointFloat(293.6338F, 10.00001F);
            instituteXRLabel.Multiline = true;
            instituteXRLabel.Name = "xrLabel4";
            instituteXRLabel.Padding =
                new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            instituteXRLabel.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            instituteXRLabel.StylePriority.UseFont = false;
            instituteXRLabel.StylePriority.UseTextAlignment = false;
            instituteXRLabel.Text = _settingsChimPlus.OrganizationSettings.InstituteName;
            instituteXRLabel.TextAlignment =
                DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // область нижнего колонтитула с датой формирования и инициалами пользователя
            PageFooterBand pageFooter = PageFooterBuilder2.CreateSimplePageFooter(_appConfig, _userName);

            // область секции с образцами
            sampleBand.HeightF = 40.125F;
            sampleBand.Name = "GroupHeader1";

            // инициализируем сам отчет
            XtraReport report = new XtraReport()
            {
                Margins = new System.Drawing.Printing.Margins(60, 60, 30, 30)
            };
            // The display name is passed through ReportNameGenerator, so the file name is built
            // from the report title rather than set here.
            report.DisplayName =
                ReportNameGenerator.GetReportFileName("FASTQ converter report");

            // вычисляем ширину страницы отчета с учетом полей
            float pageWidth = report.PageWidth - report.Margins.Left - report.Margins.Right;

            // The header table and the data table both receive this pageWidth, so their column
            // widths match.
            XRTable sampleTable = GetSamplesHeader(_sampleList, pageWidth);
            sampleBand.Controls.Add(sampleTable);

            // All sample rows are built into one table inside the detail band. The report has no
            // data source, so this band is printed once rather than once per sample.
            XRTable conversionTable = GetConversionsList(_sampleList, pageWidth);
            detailBand.Controls.Add(conversionTable);

            // область с версией конвертера
            appVersionXRLabel.Font = ReportTheme.AvenirNext10Regular;
            // The version label is placed at x=0, aligned with the left edge of the tables, and at
            // y=27.2 inside its own detail band.
            appVersionXRLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.19593F);
            appVersionXRLabel.Multiline = true;
            appVersionXRLabel.Name = "xrLabel49";
            appVersionXRLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 0F);
            appVersionXRLabel.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            appVersionXRLabel.StylePriority.UseFont = false;
            appVersionXRLabel.StylePriority.UseTextAlignment = false;
            appVersionXRLabel.Text = _appConfig.FASTQConverterVersion;
            appVersionXRLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            detailBand2.Name = "DetailAppVersion";
            detailBand2.Controls.Add(appVersionXRLabel);

            // This nested report band holds only the version label band and has no data source of
            // its own.
            DetailReportBand appVersionReportBand = new DetailReportBand();
            appVersionReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { detailBand2 });
            appVersionReportBand.Level = 0;
            appVersionReportBand.Name = "DetailReport1";

            // добавляем секции в отчет
            report.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                topMargin, bottomMargin, detailBand, appVersionReportBand, pageHeader, pageFooter, sampleBand});

            // возвращаем результат
            return report;
        }

        // вспомогательный метод сбора таблицы с информацией по образцам
        private XRTable GetConversionsList(List<SampleInFastq> samples, float pageWidth)
        {
            // инициализируем таблицу с образцами
            XRTable conversionTable = new XRTable();
            // BeginInit must be paired with the EndInit call at the end of the method, so that all
            // rows are added before the table finishes initializing.
            conversionTable.BeginInit();
            // вычисляем ширину столбцов
            float columnWidth = ((float)(pageWidth - SamplesWidth) / (4 * 2));
            conversionTable.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            // The table draws its outer left, right and bottom borders, while each cell draws only
            // a bottom border, so rows are separated by horizontal lines.
            conversionTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;

            // цикл по образцам
            foreach (SampleInFastq sample in samples)
            {
                // строка таблицы с данными по образцу
                XRTableRow row = new XRTableRow();

                // ячейка с именем образца
                XRTableCell sampleCell = new XRTableCell();
                // Each data cell is given a fixed height of 16, which matches the 16x16 icons
                // placed in the file cells.
                sampleCell.Text = sample.SampleName;
                sampleCell.WidthF = SamplesWidth;
                sampleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                sampleCell.Font = ReportTheme.AvenirNext10Regular;
                sampleCell.HeightF = 16;
                sampleCell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

                // ячейка с файлом Read1
                XRTableCell R1Cell = new XRTableCell();
                R1Cell.WidthF = columnWidth;
                R1Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                R1Cell.Font = ReportTheme.AvenirNext10Regular;
                R1Cell.HeightF = 16;
                R1Cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                // The cell shows a pass or error icon depending only on whether the file name
                // string is empty; see GetFileExistIcon.
                R1Cell.Controls.Add(GetFileExistIcon(sample.R1));

                // ячейка с файлом Read2
                XRTableCell R2Cell = new XRTableCell();
                R2Cell.WidthF = columnWidth;
                R2Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                R2Cell.Font = ReportTheme.AvenirNext10Regular;
                R2Cell.HeightF = 16;
                R2Cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                R2Cell.Controls.Add(GetFileExistIcon(sample.R2));

                // ячейка с файлом Index1
                XRTableCell I1Cell = new XRTableCell();
                I1Cell.WidthF = columnWidth;
                I1Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                I1Cell.Font = ReportTheme.AvenirNext10Regular;
                I1Cell.HeightF = 16;
                I1Cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                I1Cell.Controls.Add(GetFileExistIcon(sample.I1));

                // ячейка с файлом Index2
                XRTableCell I2Cell = new XRTableCell();
                I2Cell.WidthF = columnWidth;
                I2Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                I2Cell.Font = ReportTheme.AvenirNext10Regular;
                I2Cell.HeightF = 16;
                I2Cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                I2Cell.Controls.Add(GetFileExistIcon(sample.I2));

                // ячейка со статусом конвертирования образца
                XRTableCell statusCell = new XRTableCell();
                // The status enum is turned into display text by DisplayExtensions rather than
                // printed with ToString.
                statusCell.Text = DisplayExtensions.ConversionStatusText(sample.ConversionStatus);
                statusCell.WidthF = columnWidth;
                statusCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                statusCell.Font = ReportTheme.AvenirNext10Regular;
                statusCell.HeightF = 16;
                statusCell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

                // ячейка с информацией о количестве прочитанных строк
                XRTableCell readsCell = new XRTableCell();
                // The read count is formatted with the default ToString, so any number format
                // comes from the current culture.
                readsCell.Text = sample.number_pe.ToString();
                readsCell.WidthF = columnWidth;
                readsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                readsCell.Font = ReportTheme.AvenirNext10Regular;
                readsCell.HeightF = 16;
                readsCell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

                // ячейка с информацией о процентре ридов прошедших QC
                XRTableCell passedCell = new XRTableCell();
                // The value is printed with its default ToString and a percent sign appended; no
                // rounding or scaling is done here.
                passedCell.Text = sample.QC_passed.ToString() + "%";
                passedCell.WidthF = columnWidth;
                passedCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                passedCell.Font = ReportTheme.AvenirNext10Regular;
                passedCell.HeightF = 16;
                passedCell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;


                // ячейка с информацией о процентре ридов отброшенных QC
                XRTableCell discardedCell = new XRTableCell();
                discardedCell.Text = sample.QC_discarded.ToString() + "%";
                discardedCell.WidthF = columnWidth;
                discardedCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                discardedCell.Font = ReportTheme.AvenirNext10Regular;
                discardedCell.HeightF = 16;
                discardedCell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

                // добавляем ячейки в строку
                row.Cells.Add(sampleCell);
                row.Cells.Add(R1Cell);
                row.Cells.Add(R2Cell);
                row.Cells.Add(I1Cell);
                row.Cells.Add(I2Cell);
                row.Cells.Add(statusCell);
                row.Cells.Add(readsCell);
                row.Cells.Add(passedCell);
                row.Cells.Add(discardedCell);

                // добавляем компонент строки таблицы в компонент таблицы
                conversionTable.Rows.Add(row);
            }
            // подгоняем размер таблицы под ее содержимое
            conversionTable.AdjustSize();
            // извещаем таблицу, что ее инициализация закончилась
            conversionTable.EndInit();
            // возвращаем полученную таблицу
            return conversionTable;
        }

        // вспомогательный метод для получения компонента с иконкой, в зависимости от того, есть ли файл качества
        private XRControl GetFileExistIcon(string qualityFile)
        {
            // если название файла не пустое
            if (!string.IsNullOrEmpty(qualityFile))
                // возвращаем иконку наличия файла
                return Resources.CreatePassIcon(16, 16);
            // если названия файла нет, возвращаем иконку отсутствия файла
            return Resources.CreateErrorIcon(16, 16);
        }

        // вспомогательный метод сбора шапки с наименованиями образцов в таблице
        private XRTable GetSamplesHeader(List<SampleInFastq> samples, float pageWidth)
        {
            // вычисляем ширину столбцов
            float columnWidth = (float)(pageWidth - SamplesWidth) / 8;
            // формируем первую группу таблиц
            List<string> fastq = new List<string>() { "Read 1", "Read 2", "Index 1", "Index 2" };
            // формируем вторую группу таблиц
            List<string> check = new List<string>() { "Status", "Reads", "Passed", "Discarded" };

            // инициализируем таблицу с образцами
            XRTable sampleTable = new XRTable();
            // The table stays between BeginInit and EndInit while its single heading row is built.
            sampleTable.BeginInit();
            sampleTable.LocationF = new DevExpress.Utils.PointFloat(0, 50);
            sampleTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            // формируем первую строку таблицы
            XRTableRow row = new XRTableRow();
            // заголовок образца
            XRTableCell sampleCell = new XRTableCell();
            sampleCell.Text = "Sample name";
            sampleCell.Font = ReportTheme.AvenirNext10Regular;
            sampleCell.WidthF = SamplesWidth;
            sampleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // GrowOnly lets the font grow to fill the cell but never shrink below its set size.
            sampleCell.TextFitMode = DevExpress.XtraReports.UI.TextFitMode.GrowOnly;

            // добавляем ячейку в строку
            row.Cells.Add(sampleCell);

            // формируем столбцы с именами файлов fastq
            row.Cells.AddRange(fastq
                .Select(name => new XRTableCell
                {
                    Text = name,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = columnWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
                }).ToArray());

            // формируем столбцы с информацией о конвертировании
            row.Cells.AddRange(check
                .Select(name => new XRTableCell
                {
                    Text = name,
                    Font = ReportTheme.AvenirNext10Regular,
                    WidthF = columnWidth,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                }).ToArray());

            // добавляем строку в таблицу
            sampleTable.Rows.Add(row);

            // подгоняем размер таблицы под ее содержимое
            sampleTable.AdjustSize();
            // извещаем таблицу, что ее инициализация закончилась
            sampleTable.EndInit();
            // возвращаем полученную таблицу
            return sampleTable;
        }
    }
}
