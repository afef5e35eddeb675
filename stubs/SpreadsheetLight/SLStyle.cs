// Stand-in for SpreadsheetLight's SLStyle and SLFont (SpreadsheetLight is not served here): the
// number format code and bold font the program sets, applied to ClosedXML cell styles.
using ClosedXML.Excel;

namespace SpreadsheetLight
{
    public class SLStyle
    {
        public SLStyle()
        {
            Font = new SLFont();
        }

        public string FormatCode { get; set; }

        public SLFont Font { get; set; }

        internal void ApplyTo(IXLStyle cellStyle)
        {
            if (FormatCode != null)
            {
                cellStyle.NumberFormat.Format = FormatCode;
            }

            cellStyle.Font.Bold = Font.Bold;
        }
    }

    public class SLFont
    {
        public bool Bold { get; set; }
    }
}
