// Stand-in for SpreadsheetLight's SLTable and SLTableStyleTypeValues (SpreadsheetLight is not
// served here): a cell range and the built-in table style that SLDocument.InsertTable gives it.
namespace SpreadsheetLight
{
    public enum SLTableStyleTypeValues
    {
        Medium9
    }

    public class SLTable
    {
        internal SLTable(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex)
        {
            StartRowIndex = startRowIndex;
            StartColumnIndex = startColumnIndex;
            EndRowIndex = endRowIndex;
            EndColumnIndex = endColumnIndex;
        }

        internal int StartRowIndex { get; }

        internal int StartColumnIndex { get; }

        internal int EndRowIndex { get; }

        internal int EndColumnIndex { get; }

        internal SLTableStyleTypeValues TableStyle { get; private set; }

        public void SetTableStyle(SLTableStyleTypeValues tableStyle)
        {
            TableStyle = tableStyle;
        }
    }
}
