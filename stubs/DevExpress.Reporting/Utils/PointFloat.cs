// Stand-in for DevExpress reporting (DevExpress.Utils.PointFloat): a control's location in report units.
using System.Drawing;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public static implicit operator PointF(PointFloat point) => new PointF(point.X, point.Y);

        public static implicit operator PointFloat(PointF point) => new PointFloat(point.X, point.Y);
    }
}
