// Stand-in for DevExpress reporting: namespaces that report files import but take nothing from.
// A namespace exists only with a type in it, so each holds one empty internal type.
namespace DevExpress.Drawing.Internal
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPrinting.Native.LayoutAdjustment
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraReports.Parameters
{
    internal static class NamespaceMarker
    {
    }
}
