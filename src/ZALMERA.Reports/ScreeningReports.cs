/*
 * Builds the screening-information section of a report as a DetailReportBand that holds one
 * DetailBand of absolutely positioned labels. Both methods read the screening ID and marker counts
 * from the project, and the kit name from the configuration. The compact variant puts the donor 1
 * informative count beside the uninformative count on 35-unit rows. The full variant splits
 * informative markers into recipient, donor 1 and donor 2 rows on 25-unit rows. Neither method
 * keeps state, and each call creates new bands.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using System.Drawing;
using ZALMERA.Model;

internal class ScreeningReports
{
    public static DetailReportBand CreateScreeningBandCompact(ProjectSO project, ApplicationConfiguration applicationConfigurationModel)
    {
        // Row step. Rows sit at 0, 35, 70 and 105, and the band height set below is 4 × 35 = 140,
        // so the last row, the used kit, ends exactly at the band edge.
        int YAxisLayer = 35;
        // Width of the left column. The two count columns start right after it at x 390 and x 390
        // + 150 = 540, so the layout ends at 690.
        int defaultControlWidth = 390;
        int longControlWidth = 150;

        //Control Dimensions
        SizeF defaultsize = new SizeF(defaultControlWidth, 35);
        SizeF longSize = new SizeF(longControlWidth, 1 * 35);

        DetailBand detail = new DetailBand();
        DetailReportBand DetailReport = new DetailReportBand { Bands = { detail }, Name = "DetailReport" };
        // The heading spans the full left column on row 0; captions go on row 1, with their values
        // on row 2 beneath them.
        XRLabel ScreeningInfo = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, defaultsize, new DevExpress.Utils.PointFloat(0, (float)0)); ;
        XRLabel ScreeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, defaultsize, new DevExpress.Utils.PointFloat(0, (float)1 * YAxisLayer));
        XRLabel ScreeningIdValue = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, defaultsize, new DevExpress.Utils.PointFloat(0, (float)2 * YAxisLayer));
        XRLabel InformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)1 * YAxisLayer));
        // Under the informative-markers caption, this variant shows only the donor 1 count.
        XRLabel InformativeMarkersData = ReportCellFactory.CreateLabel(project.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)2 * YAxisLayer));
        XRLabel Uninformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth + (float)longControlWidth, (float)1 * YAxisLayer));
        XRLabel UninformativeMarkerData = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth + (float)longControlWidth, (float)2 * YAxisLayer));
        XRLabel UsedKit = ReportCellFactory.CreateLabel("Used kit: " + applicationConfigurationModel.UsedKitForReport, ReportTheme.SegoeUi10Regular, defaultsize, new DevExpress.Utils.PointFloat((float)0, (float)3 * YAxisLayer));


        detail.Name = "Detail";

        DetailReport.Name = "DetailReport";
        detail.Controls.AddRange(new XRControl[] { ScreeningInfo, ScreeningId, ScreeningIdValue, InformativeMarkers, InformativeMarkersData, Uninformative, UninformativeMarkerData, UsedKit });
        detail.HeightF = 4 * YAxisLayer;
        // The later assignment wins, so the detail band ends up named "Detail1".
        detail.Name = "Detail1";
        return DetailReport;


    }

    public static DetailReportBand CreateScreeningBand(ProjectSO project, ApplicationConfiguration applicationConfigurationModel)
    {
        // Row step of 25: the heading sits at 0 and the captions at 25, then recipient, donor 1
        // and donor 2 at 50, 75 and 100.
        int YAxisLayer = 25;
        int defaultControlWidth = 390;
        int longControlWidth = 100;
        int halfControlWidth = 50;

        //Control Dimensions
        SizeF defaultsize = new SizeF(defaultControlWidth, 25);
        SizeF longSize = new SizeF(longControlWidth, 25);
        SizeF shortSize = new SizeF(halfControlWidth, 25);

        // The columns work out to x 390 for the row names (100 wide), 490 for the counts (50 wide)
        // and 540 for the uninformative column (150 wide), ending at 690.
        int ShortValueLocationX = defaultControlWidth + longControlWidth;
        int LongValueLocationX = defaultControlWidth + longControlWidth + halfControlWidth;
        int longValueWidth = longControlWidth + halfControlWidth;

        // This size is 150 wide, so the informative-markers caption spans both the row-name and
        // count columns beneath it.
        SizeF innterBandSize = new SizeF(longValueWidth, 20);

        DetailBand detail = new DetailBand();
        DetailReportBand DetailReport = new DetailReportBand { Bands = { detail }, Name = "DetailReport" };
        XRLabel ScreeningInfo = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, defaultsize, new DevExpress.Utils.PointFloat(0, (float)0)); ;
        XRLabel ScreeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, defaultsize, new DevExpress.Utils.PointFloat(0, (float)1 * YAxisLayer));
        XRLabel ScreeningIdValue = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, defaultsize, new DevExpress.Utils.PointFloat(0, (float)2 * YAxisLayer));
        XRLabel InformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, innterBandSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)1 * YAxisLayer));

        XRLabel Recipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)2 * YAxisLayer));
        XRLabel RecipientValue = ReportCellFactory.CreateLabel(project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, shortSize, new DevExpress.Utils.PointFloat((float)ShortValueLocationX, (float)2 * YAxisLayer));
        XRLabel Donor1 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)3 * YAxisLayer));
        XRLabel Donor1Value = ReportCellFactory.CreateLabel(project.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, shortSize, new DevExpress.Utils.PointFloat((float)ShortValueLocationX, (float)3 * YAxisLayer));
        XRLabel Donor2 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, longSize, new DevExpress.Utils.PointFloat((float)defaultControlWidth, (float)4 * YAxisLayer));
        XRLabel Donor2Value = ReportCellFactory.CreateLabel(project.Screening.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, shortSize, new DevExpress.Utils.PointFloat((float)ShortValueLocationX, (float)4 * YAxisLayer));


        XRLabel Uninformative = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, innterBandSize, new DevExpress.Utils.PointFloat((float)LongValueLocationX, (float)1 * YAxisLayer));
        XRLabel UninformativeValue = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, innterBandSize, new DevExpress.Utils.PointFloat((float)LongValueLocationX, (float)2 * YAxisLayer));
        // Shares row 4 (y 100) with donor 2 but stays in the left column, which ends at 390, so
        // the two do not overlap.
        XRLabel UsedKit = ReportCellFactory.CreateLabel("Used kit:" + applicationConfigurationModel.UsedKitForReport, ReportTheme.SegoeUi10Regular, defaultsize, new DevExpress.Utils.PointFloat((float)0, (float)4 * YAxisLayer));


        detail.Name = "Detail";

        DetailReport.Name = "DetailReport";
        detail.Controls.AddRange(new XRControl[] { ScreeningInfo, ScreeningId, ScreeningIdValue, InformativeMarkers, Recipient, RecipientValue, Donor1, Donor1Value, Donor2, Donor2Value, Uninformative, UninformativeValue, UsedKit });
        // Fixed height. The lowest rows end at 125, leaving 15 units spare below them.
        detail.HeightF = 140;
        detail.Name = "Detail1";
        return DetailReport;
    }


}
