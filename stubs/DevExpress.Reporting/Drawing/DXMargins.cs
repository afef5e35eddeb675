// Stand-in for DevExpress reporting (DevExpress.Drawing.DXMargins): a report's page margins in report units.
namespace DevExpress.Drawing
{
    public class DXMargins
    {
        public DXMargins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; }

        public float Right { get; }

        public float Top { get; }

        public float Bottom { get; }

        public static implicit operator DXMargins(System.Drawing.Printing.Margins margins)
        {
            if (margins == null)
                return null;
            return new DXMargins(margins.Left, margins.Right, margins.Top, margins.Bottom);
        }
    }
}
