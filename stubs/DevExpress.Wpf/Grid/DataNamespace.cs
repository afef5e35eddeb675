// Stand-in for DevExpress.Data's summary and unbound-column types (DevExpress WPF is not served
// here), as the grid stand-in uses them.
namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Custom,
    }

    public enum UnboundColumnType
    {
        Decimal,
    }

    public enum CustomSummaryProcess
    {
        Start,
        Finalize,
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>
    /// Data of a custom summary: raised once with Start and once with Finalize; the TotalValue set
    /// by the handler is the summary shown.
    /// </summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }

        public CustomSummaryProcess SummaryProcess { get; internal set; }

        public object TotalValue { get; set; }
    }
}
