// Stand-in for DevExpress's chart series points, line series and marker model (DevExpress WPF is
// not served here), as the diagram stand-in draws them.
using System.Text.RegularExpressions;

namespace DevExpress.Xpf.Charts
{
    public class SeriesPoint
    {
        /// <summary>A point with no argument or value; the diagram leaves it out.</summary>
        public SeriesPoint()
        {
        }

        public SeriesPoint(DateTime argument, double value)
        {
            Argument = argument;
            Value = value;
        }

        internal DateTime? Argument { get; }

        internal double Value { get; }
    }

    public class CircleMarker2DModel
    {
    }

    public class LineSeries2D
    {
        public string DisplayName { get; set; }

        public List<SeriesPoint> Points { get; } = new();

        public bool MarkerVisible { get; set; }

        /// <summary>
        /// Label of a point under the pointer: {S} is the series name, {A} the argument and {V}
        /// the value, each with an optional format, as in "{V:N1}".
        /// </summary>
        public string CrosshairLabelPattern { get; set; }

        public CircleMarker2DModel MarkerModel { get; set; }

        internal string FormatCrosshairLabel(SeriesPoint point)
        {
            return Regex.Replace(CrosshairLabelPattern ?? "{S}: {A} {V}", @"\{([SAV])(?::([^}]*))?\}", match => match.Groups[1].Value switch
            {
                "S" => DisplayName,
                "A" => point.Argument.Value.ToString(match.Groups[2].Success ? match.Groups[2].Value : "d"),
                _ => point.Value.ToString(match.Groups[2].Success ? match.Groups[2].Value : "G"),
            });
        }
    }
}
