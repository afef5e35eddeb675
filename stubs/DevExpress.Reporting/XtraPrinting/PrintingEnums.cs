// Stand-in for DevExpress reporting (DevExpress.XtraPrinting enums): the values the report builders set.
namespace DevExpress.XtraPrinting
{
    public enum TextAlignment
    {
        MiddleLeft,
        MiddleCenter,
        BottomLeft,
        BottomCenter,
        BottomRight,
        TopJustify
    }

    [Flags]
    public enum BorderSide
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8
    }

    public enum BorderDashStyle
    {
        Solid
    }

    public enum ImageSizeMode
    {
        ZoomImage,
        Squeeze
    }

    public enum CheckBoxState
    {
        Checked
    }
}
