using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Mocks
{
    /// <summary>
    /// The co-branded page footer layout: the logo and the legend icons. Its resources
    /// (CoBrandedPageFooter.resx) hold the pictures the report builders read by key through a
    /// ComponentResourceManager on this type.
    /// </summary>
    public class CoBrandedPageFooter : XtraReport
    {
    }
}
