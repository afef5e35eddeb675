/*
 * Builds the "Screening information" section of a report as a DetailReportBand that holds one
 * DetailBand of absolutely positioned labels, in two layouts: one with a single informative count,
 * and one with counts for Recipient, Donor1 and Donor2. Each method reads the display ID and
 * marker counts from projectSO.Screening and the kit text from appConfig, and turns the counts
 * into text with ToString. Every label is placed by a row index times a fixed vertical step and by
 * column offsets summed from fixed widths. The two methods share no state, and each returns a new
 * band tree for the caller to add to its own report.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

namespace ZALMERA.Reports.BuildersSO
{
    public class ScreeningInfoBandBuilder
    {
        /// <summary>
        /// Lays out four rows 35 units apart (Y = 0, 35, 70, 105) and three columns starting at X =
        /// 0, 390 and 540. The left column is 390 wide and the two marker columns are 150 wide
        /// each, so 390 + 150 = 540 is where the uninformative column begins. projectSO, its
        /// Screening and appConfig are dereferenced, so a null in any of them throws.
        /// </summary>
        public static DetailReportBand GetSingleTransplantScreeningInfoBand(ProjectSO projectSO, ApplicationConfiguration appConfig)
        {
            // Row step: each label's Y is its row number times this value.
            var verticalOffset = 35;
            var eachColumnWidth = 390;
            var informativeColumnWidth = 150;
            var headerSize = new SizeF(eachColumnWidth, 25);
            var informativeMarkersColumn = new SizeF(informativeColumnWidth, 25);
            var genesDetailsBand = new DetailBand();
            var genesDetailsReport = new DetailReportBand();

            // Every label gets the same trailing arguments (0F, no borders, middle-left
            // alignment); only the text, font, size and position differ from label to label.
            var screeningTitle = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 0F }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningValue = ReportCellFactory.CreateLabel(projectSO.Screening.DisplayID, ReportTheme.SegoeUi10Bold, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningInformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // The informative value shown here is Donor1InformativeCount, in the second column on
            // row 2 (Y = 70), under its caption.
            var screeningInformativeMarkersValue = ReportCellFactory.CreateLabel(projectSO.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningUninformativeMarkers = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth + informativeColumnWidth, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningUninformativeMarkersValue = ReportCellFactory.CreateLabel(projectSO.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth + informativeColumnWidth, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // The kit text is appended directly after the colon and sits alone on row 3 (Y = 105)
            // in the left column.
            var usedKit = ReportCellFactory.CreateLabel("Used kit:" + appConfig.UsedKitForReport, ReportTheme.SegoeUi10Regular, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 3 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            genesDetailsBand.Name = "Detail";
            // The returned report band wraps exactly one detail band, and all labels are added to
            // that inner band, not to the DetailReportBand itself.
            genesDetailsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { genesDetailsBand });
            genesDetailsReport.Name = "DetailReport";
            genesDetailsBand.Controls.AddRange(new XRControl[] {   screeningTitle,
                                                                    screeningId,
                                                                    screeningValue,
                                                                    screeningInformativeMarkers, screeningInformativeMarkersValue,
                                                                    screeningUninformativeMarkers,screeningUninformativeMarkersValue,
                                                                    usedKit});
            // 140 leaves room for the last row, which starts at 105 and is 25 high, so it ends at
            // 130.
            genesDetailsBand.HeightF = 140;
            genesDetailsBand.Name = "Detail1";
            return genesDetailsReport;
        }

        /// <summary>
        /// Uses a tighter 25-unit row step so that the informative block can list Recipient, Donor1
        /// and Donor2 on rows 2 to 4 (Y = 50, 75, 100). The left text is at X = 0 (width 390). The
        /// informative captions are at 390 (width 100), with their counts at 390 + 100 = 490 (width
        /// 50). The uninformative block is at 490 + 50 = 540 (width 150).
        /// </summary>
        public static DetailReportBand GetMultiTransplantScreeningInfoBand(ProjectSO projectSO, ApplicationConfiguration appConfig)
        {
            var verticalOffset = 25;
            var eachColumnWidth = 390;
            var informativeColumnWidth = 100;
            var headerSize = new SizeF(eachColumnWidth, 25);
            var informativeMarkersColumn = new SizeF(informativeColumnWidth, 25);
            // 50-wide slot for each informative count. The same 50 is repeated in the two derived
            // offsets and the caption width below, so changing only this size would misalign the
            // uninformative column.
            var extensionColumn = new SizeF(50, 25);
            var informativeMarkersBackgroundExtension = eachColumnWidth + informativeColumnWidth;
            var uninformativeMarkersBackgroundExtension = eachColumnWidth + informativeColumnWidth + 50;
            // The caption width of 100 + 50 = 150 spans both the name and the count slots, so
            // "Informative markers" sits over the whole name/count pair.
            var nameOfTheMarkerHeader = new SizeF(informativeColumnWidth + 50, 20);
            var genesDetailsBand = new DetailBand();
            var genesDetailsReport = new DetailReportBand();

            var screeningTitle = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 0F }, 0F, BorderSides.None, TextAlignment.MiddleLeft);

            var screeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningValue = ReportCellFactory.CreateLabel(projectSO.Screening.DisplayID, ReportTheme.SegoeUi10Bold, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);

            var screeningInformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, nameOfTheMarkerHeader, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningInformativeMarkersRecipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // Each count sits on the same row as its caption, directly to its right at X = 490.
            var recipientCount = ReportCellFactory.CreateLabel(projectSO.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, extensionColumn, new DevExpress.Utils.PointFloat { X = informativeMarkersBackgroundExtension, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);

            var screeningInformativeMarkersDonor1 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 3 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var donor1 = ReportCellFactory.CreateLabel(projectSO.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, extensionColumn, new DevExpress.Utils.PointFloat { X = informativeMarkersBackgroundExtension, Y = 3 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var screeningInformativeMarkersDonor2 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, informativeMarkersColumn, new DevExpress.Utils.PointFloat { X = eachColumnWidth, Y = 4 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            var donor2 = ReportCellFactory.CreateLabel(projectSO.Screening.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, extensionColumn, new DevExpress.Utils.PointFloat { X = informativeMarkersBackgroundExtension, Y = 4 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);

            var screeningUninformativeMarkers = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, nameOfTheMarkerHeader, new DevExpress.Utils.PointFloat { X = uninformativeMarkersBackgroundExtension, Y = 1 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // A single uninformative count is shown on row 2 under its caption, using the same 150
            // width as the header.
            var screeningUninformativeMarkersValue = ReportCellFactory.CreateLabel(projectSO.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, nameOfTheMarkerHeader, new DevExpress.Utils.PointFloat { X = uninformativeMarkersBackgroundExtension, Y = 2 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // Sits on row 4 (Y = 100), the same row as Donor2. With width 390 starting at X = 0,
            // it ends exactly where the Donor2 caption starts at 390, so the two do not overlap.
            var usedKit = ReportCellFactory.CreateLabel("Used kit:" + appConfig.UsedKitForReport, ReportTheme.SegoeUi10Regular, headerSize, new DevExpress.Utils.PointFloat { X = 0F, Y = 4 * verticalOffset }, 0F, BorderSides.None, TextAlignment.MiddleLeft);

            genesDetailsBand.Name = "Detail";
            genesDetailsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { genesDetailsBand });
            genesDetailsReport.Name = "DetailReport";
            genesDetailsBand.Controls.AddRange(new XRControl[] {   screeningTitle,
                                                                    screeningId,
                                                                    screeningValue,
                                                                    screeningInformativeMarkers,
                                                                    screeningInformativeMarkersRecipient, recipientCount,
                                                                     screeningInformativeMarkersDonor1, donor1,
                                                                    screeningInformativeMarkersDonor2, donor2,
                                                                    screeningUninformativeMarkers,screeningUninformativeMarkersValue,
                                                                    usedKit});
            // Same 140 height as the single layout; here the lowest row starts at 100 and, being
            // 25 high, ends at 125.
            genesDetailsBand.HeightF = 140;
            genesDetailsBand.Name = "Detail1";
            return genesDetailsReport;
        }
    }
}
