using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Sample
{
    /// <summary>
    /// The sample report layout: the sample icons and the logo. Its resources (SampleReport1.resx)
    /// hold the pictures the report builders read by key through a ComponentResourceManager on this
    /// type.
    /// </summary>
    public class SampleReport1 : XtraReport
    {
    }
}
