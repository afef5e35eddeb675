// Stand-in for DevExpress's ChartControl (DevExpress WPF is not served here): shows its diagram,
// and keeps the print options that the printing stand-in applies when the chart is printed.
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public enum PrintSizeMode
    {
        NonProportionalZoom,
    }

    public class ChartPrintOptions
    {
        /// <summary>NonProportionalZoom stretches the chart over the printable page, in both directions.</summary>
        public PrintSizeMode SizeMode { get; set; }
    }

    public class ChartControl : Decorator
    {
        public XYDiagram2D Diagram
        {
            get => (XYDiagram2D)Child;
            set => Child = value;
        }

        public ChartPrintOptions PrintOptions { get; set; }
    }
}
