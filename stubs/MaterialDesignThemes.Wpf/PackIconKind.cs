// Stand-in for MaterialDesignThemes.Wpf's PackIconKind (not served here), with the kinds the
// program names. Each kind has the number of the same icon in the served Material.Icons
// MaterialIconKind, which draws it.
using Material.Icons;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Check = MaterialIconKind.Check,
        CheckOutline = MaterialIconKind.CheckOutline,
        Close = MaterialIconKind.Close,
        ErrorOutline = MaterialIconKind.ErrorOutline,
        HelpCircleOutline = MaterialIconKind.HelpCircleOutline,
        Magnify = MaterialIconKind.Magnify,
        Minus = MaterialIconKind.Minus,
        Warning = MaterialIconKind.Warning,
        WarningOutline = MaterialIconKind.WarningOutline,
        ArrowRightBoldBox = MaterialIconKind.ArrowRightBoldBox,
        ArrowDownBoldBox = MaterialIconKind.ArrowDownBoldBox,
    }
}
