// Stand-in for the Material.Icons.WPF control MaterialIcon (that package is not served here).
// It draws the icon's path, taken from the served Material.Icons package, in its Foreground.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Material.Icons.WPF
{
    public class MaterialIcon : Control
    {
        // Material Design icon paths are drawn on a 24 x 24 grid.
        private const double IconGridSize = 24;

        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
            nameof(Kind), typeof(MaterialIconKind), typeof(MaterialIcon),
            new FrameworkPropertyMetadata(default(MaterialIconKind), FrameworkPropertyMetadataOptions.AffectsRender));

        static MaterialIcon()
        {
            ForegroundProperty.OverrideMetadata(typeof(MaterialIcon), new FrameworkPropertyMetadata(
                SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public MaterialIconKind Kind
        {
            get => (MaterialIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(Math.Min(IconGridSize, constraint.Width), Math.Min(IconGridSize, constraint.Height));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var scale = Math.Min(ActualWidth, ActualHeight) / IconGridSize;
            var geometry = Geometry.Parse(MaterialIconDataProvider.GetData(Kind)).Clone();
            geometry.Transform = new MatrixTransform(scale, 0, 0, scale,
                (ActualWidth - IconGridSize * scale) / 2, (ActualHeight - IconGridSize * scale) / 2);
            drawingContext.DrawGeometry(Foreground, null, geometry);
        }
    }
}
