using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Mocks
{
    /// <summary>
    /// The page footer layout of the HLA-loss reports: the logo and the legend icon. Its resources
    /// (EvreraBrandedPageFooter.resx) hold the pictures the report builders read by key through a
    /// ComponentResourceManager on this type.
    /// </summary>
    public class EvreraBrandedPageFooter : XtraReport
    {
    }
}
