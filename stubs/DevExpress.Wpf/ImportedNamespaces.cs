// Stand-in for DevExpress WPF namespaces (not served here) that the program imports but takes
// nothing from. Each holds only an internal marker, so that the imports resolve.
namespace DevExpress.Mvvm
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Xpf.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Xpf.Editors.Internal
{
    internal static class NamespaceMarker
    {
    }
}
