// Stand-in for DevExpress reporting (DevExpress.XtraPrinting.PaddingInfo): a control's inner spacing.
namespace DevExpress.XtraPrinting
{
    public struct PaddingInfo
    {
        public PaddingInfo(float left, float right, float top, float bottom, float dpi)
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
    }
}
