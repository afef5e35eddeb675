// Stand-in for SpreadsheetLight's SLDocument (SpreadsheetLight is not served here). Only the
// members the program calls; the workbook is built and saved by ClosedXML. Like SpreadsheetLight,
// a new document holds one worksheet, "Sheet1", and every call works on it.
using System.Data;
using ClosedXML.Excel;

namespace SpreadsheetLight
{
    public class SLDocument
    {
        private readonly XLWorkbook workbook;
        private readonly IXLWorksheet worksheet;

        public SLDocument()
        {
            workbook = new XLWorkbook();
            worksheet = workbook.Worksheets.Add("Sheet1");
        }

        public SLStyle CreateStyle()
        {
            return new SLStyle();
        }

        public bool SetCellValue(string cellReference, string data)
        {
            worksheet.Cell(cellReference).Value = XLCellValue.FromObject(data);
            return true;
        }

        public bool SetCellValue(int rowIndex, int columnIndex, string data)
        {
            worksheet.Cell(rowIndex, columnIndex).Value = XLCellValue.FromObject(data);
            return true;
        }

        public bool SetCellStyle(string cellReference, SLStyle style)
        {
            style.ApplyTo(worksheet.Cell(cellReference).Style);
            return true;
        }

        public bool SetCellStyle(int rowIndex, int columnIndex, SLStyle style)
        {
            style.ApplyTo(worksheet.Cell(rowIndex, columnIndex).Style);
            return true;
        }

        public bool SetColumnWidth(int columnIndex, double columnWidth)
        {
            worksheet.Column(columnIndex).Width = columnWidth;
            return true;
        }

        public bool MergeWorksheetCells(string startCellReference, string endCellReference)
        {
            worksheet.Range(startCellReference, endCellReference).Merge();
            return true;
        }

        /// <summary>
        /// Writes the table's values from the given cell on; with includeHeader the column names
        /// come first, in a row of their own.
        /// </summary>
        public bool ImportDataTable(int startRowIndex, int startColumnIndex, DataTable data, bool includeHeader)
        {
            int rowIndex = startRowIndex;

            if (includeHeader)
            {
                for (int column = 0; column < data.Columns.Count; column++)
                {
                    worksheet.Cell(rowIndex, startColumnIndex + column).Value = data.Columns[column].ColumnName;
                }

                rowIndex++;
            }

            foreach (DataRow row in data.Rows)
            {
                for (int column = 0; column < data.Columns.Count; column++)
                {
                    worksheet.Cell(rowIndex, startColumnIndex + column).Value = XLCellValue.FromObject(row[column]);
                }

                rowIndex++;
            }

            return true;
        }

        public SLTable CreateTable(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex)
        {
            return new SLTable(startRowIndex, startColumnIndex, endRowIndex, endColumnIndex);
        }

        /// <summary>
        /// Turns the table's cell range into a worksheet table; its first row is the header row.
        /// </summary>
        public bool InsertTable(SLTable table)
        {
            IXLTable worksheetTable = worksheet
                .Range(table.StartRowIndex, table.StartColumnIndex, table.EndRowIndex, table.EndColumnIndex)
                .CreateTable();
            worksheetTable.Theme = XLTableTheme.FromName("TableStyle" + table.TableStyle);
            return true;
        }

        public void SaveAs(string fileName)
        {
            workbook.SaveAs(fileName);
        }
    }
}
