// Stand-in for DevExpress's PrintHelper (DevExpress WPF is not served here). The preview is not
// rebuilt: the link's control goes to WPF's PrintDialog, with the link's orientation, paper and
// margins; a chart whose print options say NonProportionalZoom is stretched over the page.
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Charts;

namespace DevExpress.Xpf.Printing
{
    public static class PrintHelper
    {
        // Margins are given in hundredths of an inch; WPF measures in 1/96 inch.
        private const double DeviceUnitsPerHundredthInch = 0.96;

        public static void ShowPrintPreview(FrameworkElement owner, PrintableControlLink link)
        {
            var printDialog = new PrintDialog();
            printDialog.PrintTicket.PageOrientation = link.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
            if (link.PaperKind?.ToString() == "A4")
            {
                printDialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
            }
            if (printDialog.ShowDialog() != true)
            {
                return;
            }

            var margins = link.Margins ?? new System.Drawing.Printing.Margins(0, 0, 0, 0);
            var left = margins.Left * DeviceUnitsPerHundredthInch;
            var top = margins.Top * DeviceUnitsPerHundredthInch;
            var area = new Rect(left, top,
                Math.Max(0, printDialog.PrintableAreaWidth - left - margins.Right * DeviceUnitsPerHundredthInch),
                Math.Max(0, printDialog.PrintableAreaHeight - top - margins.Bottom * DeviceUnitsPerHundredthInch));
            var stretch = (link.Control as ChartControl)?.PrintOptions?.SizeMode == PrintSizeMode.NonProportionalZoom;
            if (!stretch)
            {
                area.Width = Math.Min(area.Width, link.Control.ActualWidth);
                area.Height = Math.Min(area.Height, link.Control.ActualHeight);
            }

            var page = new DrawingVisual();
            using (var drawingContext = page.RenderOpen())
            {
                drawingContext.DrawRectangle(new VisualBrush(link.Control) { Stretch = stretch ? Stretch.Fill : Stretch.Uniform }, null, area);
            }
            printDialog.PrintVisual(page, link.DocumentName);
        }
    }
}
