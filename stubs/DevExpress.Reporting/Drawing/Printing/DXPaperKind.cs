// Stand-in for DevExpress reporting (DevExpress.Drawing.Printing.DXPaperKind): the paper size a
// printout is set to.
namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind
    {
        A4
    }
}
