using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Timepoint.SingleDonor
{
    /// <summary>
    /// The dual-donor timepoint layout: the sample icons and the logos. Its resources
    /// (Timepoint_DualDonor.resx) hold the pictures the report builders read by key through a
    /// ComponentResourceManager on this type.
    /// </summary>
    public class Timepoint_DualDonor : XtraReport
    {
    }
}
