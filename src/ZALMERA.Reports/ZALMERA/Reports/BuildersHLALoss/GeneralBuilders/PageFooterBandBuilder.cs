/*
 * Builds the running page footer: a gray separator line at the top, page info in the middle, the
 * application version on the left and a logo image on the right. All controls sit at fixed
 * positions in a 60-high band printed on both even and odd pages. The logo is read from the
 * resource set tied to EvreraBrandedPageFooter, under the same resource key the legend band uses.
 */
using System.ComponentModel;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;

public class PageFooterBandBuilder
{
    public static PageFooterBand GetPageFooterBand(ApplicationConfigurationHLALoss appConfig)
    {
        // recupero le risorse (immagini)
        ComponentResourceManager resources = new(typeof(EvreraBrandedPageFooter));

        var pageFooter = new PageFooterBand();

        // Page info
        var pageInfo = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular,
            new PointFloat(300, 30), new SizeF(100, 20));
        pageInfo.Name = "xrPageInfo1";

        // Logo
        var pictureBoxLogo = new XRPictureBox
        {
            ImageSource = new ImageSource("img", resources.GetString("xrPictureBox1.ImageSource")),
            LocationFloat = new DevExpress.Utils.PointFloat(605F, 9.999974F),
            Name = "xrPictureBox5",
            SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F),
            Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
        };

        // Footer left label
        var footerLeft = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext12Regular,
            new SizeF(300, 20), new PointFloat(0, 30));
        footerLeft.Name = "xrLabel48";
        // With WordWrap off, the version text stays on a single line in its 300 by 20 box.
        footerLeft.WordWrap = false;

        // Line (separatore)
        var line = new XRLine
        {
            ForeColor = Color.Gray,
            LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F),
            Name = "xrLine4",
            SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F),
            StylePriority = { UseForeColor = false },
        };

        // Page footer
        pageFooter.PrintOn = PrintOnPages.EvenPages | PrintOnPages.OddPages;
        pageFooter.Controls.AddRange(
            [
                line, pageInfo, pictureBoxLogo,
                footerLeft,
            ]);
        pageFooter.Name = "PageFooter";
        // A height of 60 holds the tallest control, the logo, which starts at y ≈ 10 and is about
        // 44.7 high, so its bottom is at about 54.7.
        pageFooter.HeightF = 60;

        return pageFooter;
    }
}
