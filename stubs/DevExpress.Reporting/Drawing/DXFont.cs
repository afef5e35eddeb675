// Stand-in for DevExpress reporting (DevExpress.Drawing fonts): the font a control is given, also
// taken over from a System.Drawing.Font. Nothing is measured or drawn with it.
using System.Drawing;

namespace DevExpress.Drawing
{
    [Flags]
    public enum DXFontStyle
    {
        Regular = 0,
        Bold = 1
    }

    public enum DXGraphicsUnit
    {
        Point
    }

    public class DXFontAdditionalProperty
    {
        public DXFontAdditionalProperty(string name, object value)
        {
        }
    }

    public class DXFont
    {
        public DXFont(string name, float size)
            : this(name, size, DXFontStyle.Regular)
        {
        }

        public DXFont(string name, float size, DXFontStyle style)
            : this(name, size, style, DXGraphicsUnit.Point)
        {
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, params DXFontAdditionalProperty[] additionalProperties)
        {
            Name = name;
            Size = size;
            Style = style;
            Unit = unit;
        }

        public string Name { get; }

        public float Size { get; }

        public DXFontStyle Style { get; }

        public DXGraphicsUnit Unit { get; }

        public static implicit operator DXFont(Font font)
        {
            if (font == null)
                return null;
            // The family the font was asked for, also where the system substitutes another.
            return new DXFont(font.OriginalFontName ?? font.Name, font.SizeInPoints, font.Bold ? DXFontStyle.Bold : DXFontStyle.Regular, DXGraphicsUnit.Point);
        }
    }
}
