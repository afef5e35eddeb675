/*
 * Builds a report section that puts a divider line at the top, a bold title beneath it and a block
 * of parameter text under the title, all in one DetailBand.
 */
using System.Drawing;
using ZALMERA.Model;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

internal class TitleDetailReportBuilder
{
    public static DetailReportBand BuildTitleDetailBand(string title, string parameter)
    {
        var detailReportBand = new DetailReportBand();
        var detailBand = new DetailBand();

        var firstLine = ReportCellFactory.CreateLine(1, 0, 720, 2);
        var firstLabel = ReportCellFactory.CreateLabel(title, ReportTheme.SegoeUi12Bold, new SizeF(430.0255f, 31.33348f),
            new PointFloat(0,10));
        var firstField = ReportCellFactory.CreateLabel(parameter, ReportTheme.SegoeUi10Regular, new SizeF(648.7483f, 102.2498f),
            new PointFloat(0,41.33348f));

        // CanGrow lets the text field extend past its 102.2498 height for long parameter text, and
        // TopJustify keeps the text at the top with justified lines.
        firstField.CanGrow = true;
        firstField.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;

        detailBand.Controls.AddRange(new XRControl[] { firstLabel, firstField, firstLine });
        detailReportBand.Bands.Add(detailBand);

        return detailReportBand;
    }
}
