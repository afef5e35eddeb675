/*
 * Builds a page footer band and returns it for the caller to attach to a report. The band has a
 * thin gray rule across the top, the application version at the left, a page counter in the middle
 * and a logo image at the right. The logo is read from the resources stored with
 * CoBrandedPageFooter, so this footer matches that one's look.
 */
using ZALMERA.Model;
using ZALMERA.Reports.Mocks;
using DevExpress.XtraReports.UI;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ZALMERA.Reports;

/// <summary>Helper class for creating branded page footer bands.</summary>
[ExcludeFromCodeCoverage] // for mocking purposes only.
internal class FooterBandBuilder
{
#pragma warning disable CA1845
    /// <summary>
    /// Creates a branded page footer band for the report using the Mocks.CoBrandedPageFooter.
    /// </summary>
    /// <param name="config">Application configuration containing version info</param>
    /// <returns>Configured PageFooterBand with version and logo</returns>
    public static PageFooterBand CreatePageFooter(ApplicationConfiguration config)
    {
        // Resources are looked up by the CoBrandedPageFooter type, and the only key read below is
        // the picture box's image string.
        ComponentResourceManager resources = new(typeof(CoBrandedPageFooter));

        // Create the band and its controls
        var footerBand = new PageFooterBand();
        var pageInfo = new XRPageInfo();
        var pictureBox = new XRPictureBox();
        var versionLabel = new XRLabel();
        var line = new XRLine();

        // Configure line
        line.ForeColor = Color.Gray;
        line.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
        line.Name = "xrLine4";
        // The rule sits 1 unit below the band's top and spans about 718.5 units, close to the full
        // width taken by the other controls.
        line.SizeF = new SizeF(718.5399F, 2.000061F);
        line.StylePriority.UseForeColor = false;

        // Configure version label
        versionLabel.Font = new Font("AvenirNext LT Pro Regular", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        // The label and the page info share a bottom edge even though their tops differ: 29.28 +
        // 19.88 and 26.15 + 23 both come to about 49.15, so their text lines up.
        versionLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29.27926F);
        versionLabel.Multiline = true;
        versionLabel.Name = "xrLabel48";
        versionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
        versionLabel.SizeF = new SizeF(250F, 19.87515F);
        // Turning style priority off keeps this control's own font and alignment in place of any
        // report style's.
        versionLabel.StylePriority.UseFont = false;
        versionLabel.StylePriority.UseTextAlignment = false;
        // The version is read once, when the band is built, and a null config throws here.
        versionLabel.Text = config.ApplicationVersion;
        versionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

        // Configure page info
        pageInfo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        pageInfo.LocationFloat = new DevExpress.Utils.PointFloat(291.3931F, 26.15436F);
        pageInfo.Name = "xrPageInfo1";
        pageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
        pageInfo.SizeF = new SizeF(100F, 23F);
        pageInfo.StylePriority.UseFont = false;
        // The page info control fills {0} and {1} at print time, on each page.
        pageInfo.TextFormatString = "Page {0} ({1})";
        
        // Configure picture box
        pictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
        // The logo starts at x 475 and is 47.5 tall from y 10, so it ends at 57.5, inside the
        // 60-unit band; ZoomImage scales the image to fit that box while keeping its proportions.
        pictureBox.LocationFloat = new DevExpress.Utils.PointFloat(475F, 10.00001F);
        pictureBox.Name = "xrPictureBox5";
        pictureBox.SizeF = new SizeF(245.8333F, 47.5F);
        pictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        // Configure band
        footerBand.Controls.AddRange(new XRControl[] { line, pageInfo, pictureBox, versionLabel });
        footerBand.Name = "PageFooter";
        footerBand.HeightF = 60F;
        // AllPages prints the footer on every page, including pages that also carry a report
        // header or footer.
        footerBand.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.AllPages;

        return footerBand;
    }
}
