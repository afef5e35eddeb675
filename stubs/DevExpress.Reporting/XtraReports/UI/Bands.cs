// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI bands): the report's bands as the
// builders arrange them. Nothing is laid out or printed.
using System.Collections;

namespace DevExpress.XtraReports.UI
{
    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class DetailBand : Band
    {
        /// <summary>
        /// Raised before the band prints a data row; this stand-in prints nothing, so it is never raised.
        /// </summary>
#pragma warning disable CS0067
        public event EventHandler BeforePrint;
#pragma warning restore CS0067
    }

    public class GroupHeaderBand : Band
    {
        public bool RepeatEveryPage { get; set; }

        public GroupUnion GroupUnion { get; set; }
    }

    public class GroupFooterBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
        public PageHeaderBand()
        {
            SubBands = new SubBandCollection(this);
        }

        public SubBandCollection SubBands { get; }
    }

    public class PageFooterBand : Band
    {
        public PrintOnPages PrintOn { get; set; }
    }

    public class ReportFooterBand : Band
    {
        public bool PrintAtBottom { get; set; }
    }

    public class SubBand : Band
    {
    }

    public class XtraReportBase : Band
    {
        public XtraReportBase()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        public object DataSource { get; set; }

        /// <summary>
        /// The data source's row at the current position. Nothing prints here, so the position
        /// stays on the first row; null when there is no row.
        /// </summary>
        public object GetCurrentRow()
        {
            if (DataSource is IEnumerable rows)
            {
                foreach (var row in rows)
                    return row;
            }
            return null;
        }
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }
}
