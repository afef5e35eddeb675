/*
 * Builds a DevExpress detail report band with a single detail band that stacks a bold header over
 * a growable subheader, together with a line control.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using System.Drawing;
using DevExpress.XtraPrinting;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Utils;

/// <summary>
/// This class will create the report layout
/// </summary>
internal class DetailReportFactory
{
    public static DetailReportBand BuildDetailReport(string header, string subheader)
    {
        DetailBand detailBand = new();
        DetailReportBand detailReport1 = new();
        DetailBand detail1 = new();
        XRLine xrLine1 = ReportCellFactory.CreateLine(1f, 0f, 720f, 2f);
        // The header spans y 10 to 41.33 (10.00001 + 31.33348), and the subheader starts at
        // 41.33348, so the two labels meet with no gap.
        XRLabel xrLabel1 = ReportCellFactory.CreateLabel(header, ReportTheme.SegoeUi12Bold, new SizeF(430.0255f, 31.33348f),
            new PointFloat(0f, 10.00001f), 0f, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        XRLabel xrLabel2 = ReportCellFactory.CreateLabel(subheader, ReportTheme.SegoeUi10Regular, new SizeF(648.7483f, 102.2498f),
            new PointFloat(0f, 41.33348f), 0f, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        // CanGrow lets a long subheader extend past its 102.25 height, and TopJustify, set after
        // creation, replaces the MiddleLeft passed to the factory.
        xrLabel2.CanGrow = true;
        xrLabel2.TextAlignment = TextAlignment.TopJustify;
        detailBand.Name = "Detail";
        detailReport1.Bands.AddRange(new Band[] { detail1 });
        // Level 0 puts this band first among detail report bands at the same depth.
        detailReport1.Level = 0;
        detailReport1.Name = "DetailReport";
        detail1.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLine1 });
        detail1.Name = "Detail1";

        return detailReport1;
    }
}
