// Stand-in for DevExpress's XYDiagram2D (DevExpress WPF is not served here): a canvas that draws
// its line series over a date axis and a value axis, with a legend, circle markers where
// MarkerVisible is set, and each marker's crosshair label as its tooltip.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DevExpress.Xpf.Charts
{
    public class XYDiagram2D : Canvas
    {
        private const double PlotMargin = 48;
        private const double MarkerSize = 8;

        private static readonly Brush[] Palette =
        {
            Brushes.SteelBlue, Brushes.OrangeRed, Brushes.SeaGreen, Brushes.DarkOrchid,
            Brushes.Goldenrod, Brushes.Teal, Brushes.Crimson, Brushes.SlateGray,
        };

        public XYDiagram2D()
        {
            ClipToBounds = true;
            Series.CollectionChanged += (sender, e) => Redraw();
            SizeChanged += (sender, e) => Redraw();
        }

        public ObservableCollection<LineSeries2D> Series { get; } = new();

        private void Redraw()
        {
            Children.Clear();
            var points = Series.SelectMany(series => series.Points).Where(point => point.Argument.HasValue).ToList();
            var width = ActualWidth - 2 * PlotMargin;
            var height = ActualHeight - 2 * PlotMargin;
            if (points.Count == 0 || width <= 0 || height <= 0)
            {
                return;
            }

            var minimumTicks = points.Min(point => point.Argument.Value.Ticks);
            var maximumTicks = Math.Max(points.Max(point => point.Argument.Value.Ticks), minimumTicks + TimeSpan.TicksPerDay);
            var minimumValue = Math.Min(0, points.Min(point => point.Value));
            var maximumValue = Math.Max(points.Max(point => point.Value), minimumValue + 1);
            Point ToPlot(SeriesPoint point) => new(
                PlotMargin + (point.Argument.Value.Ticks - minimumTicks) * width / (maximumTicks - minimumTicks),
                PlotMargin + (maximumValue - point.Value) * height / (maximumValue - minimumValue));

            Children.Add(new Polyline
            {
                Stroke = Brushes.Gray,
                Points = { new Point(PlotMargin, PlotMargin), new Point(PlotMargin, PlotMargin + height), new Point(PlotMargin + width, PlotMargin + height) },
            });
            AddLabel(maximumValue.ToString("G4"), 0, PlotMargin - 8, Brushes.Gray);
            AddLabel(minimumValue.ToString("G4"), 0, PlotMargin + height - 8, Brushes.Gray);
            AddLabel(new DateTime(minimumTicks).ToString("d"), PlotMargin, PlotMargin + height + 4, Brushes.Gray);
            AddLabel(new DateTime(maximumTicks).ToString("d"), PlotMargin + width - 64, PlotMargin + height + 4, Brushes.Gray);

            for (var index = 0; index < Series.Count; index++)
            {
                var series = Series[index];
                var brush = Palette[index % Palette.Length];
                var seriesPoints = series.Points.Where(point => point.Argument.HasValue).ToList();
                Children.Add(new Polyline { Stroke = brush, StrokeThickness = 2, Points = new PointCollection(seriesPoints.Select(ToPlot)) });
                if (series.MarkerVisible)
                {
                    foreach (var point in seriesPoints)
                    {
                        var marker = new Ellipse { Width = MarkerSize, Height = MarkerSize, Fill = brush, ToolTip = series.FormatCrosshairLabel(point) };
                        var position = ToPlot(point);
                        SetLeft(marker, position.X - MarkerSize / 2);
                        SetTop(marker, position.Y - MarkerSize / 2);
                        Children.Add(marker);
                    }
                }
                AddLabel(series.DisplayName, PlotMargin + 8, 4 + index * 16, brush);
            }
        }

        private void AddLabel(string text, double left, double top, Brush brush)
        {
            var label = new TextBlock { Text = text, Foreground = brush, FontSize = 11 };
            SetLeft(label, left);
            SetTop(label, top);
            Children.Add(label);
        }
    }
}
