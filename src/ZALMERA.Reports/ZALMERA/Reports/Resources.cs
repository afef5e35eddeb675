/*
 * Builds small DevExpress report controls: pass, warning and error icons and a check box, each 16
 * by 16 by default. The three icon factories differ only in the resource key they read. Each one
 * takes an SVG string from the resources of Timepoint_DualDonor and wraps it in a borderless
 * picture box that zooms the image to fit its size.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using ZALMERA.Reports.Timepoint.SingleDonor;

namespace ZALMERA.Reports;

internal class Resources
{
    internal static XRPictureBox CreatePassIcon(float width = 16f, float height = 16f)
    {
        // A new resource manager is made on every call, and each call returns a new control, so
        // callers never share an instance.
        var componentResourceManager = new ComponentResourceManager(typeof(Timepoint_DualDonor));
        return new XRPictureBox
        {
            Borders = BorderSide.None,
            ImageSource = new ImageSource("svg", componentResourceManager.GetString("xrPictureBox1.ImageSource")),
            SizeF = new SizeF(width, height),
            Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage
        };
    }

    internal static XRPictureBox CreateWarningIcon(float width = 16f, float height = 16f)
    {
        var componentResourceManager = new ComponentResourceManager(typeof(Timepoint_DualDonor));
        return new XRPictureBox
        {
            Borders = BorderSide.None,
            ImageSource = new ImageSource("svg", componentResourceManager.GetString("xrPictureBox2.ImageSource")),
            SizeF = new SizeF(width, height),
            Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage
        };
    }

    internal static XRPictureBox CreateErrorIcon(float width = 16f, float height = 16f)
    {
        var componentResourceManager = new ComponentResourceManager(typeof(Timepoint_DualDonor));
        return new XRPictureBox
        {
            Borders = BorderSide.None,
            ImageSource = new ImageSource("svg", componentResourceManager.GetString("xrPictureBox3.ImageSource")),
            SizeF = new SizeF(width, height),
            Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage
        };
    }

    /// <summary>
    /// The check box has a fixed 16 by 16 size and no border, unlike the icons, whose size the
    /// caller can set.
    /// </summary>
    internal static XRCheckBox CreateCheckBox(bool isChecked)
    {
        var xrCheckBox = new XRCheckBox
        {
            CheckBoxState = DevExpress.XtraPrinting.CheckBoxState.Checked,
            Checked = isChecked,
            SizeF = new SizeF(16f, 16f),
            Borders = BorderSide.None,
            TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter
        };
        return xrCheckBox;
    }
}
