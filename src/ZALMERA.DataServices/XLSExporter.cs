/*
 * Writes a project report to an .xlsx file with SpreadsheetLight, with one CreateExcelFile
 * overload per project model. Each overload starts a fresh document, applies the column widths and
 * the title merge, fills the label and value block in rows 1 to 6, then stacks the project's
 * DataTables in column A from row 7 downward. InsertTableToWorksheet returns the next free row,
 * and that row is passed to the following call, so the order of the calls fixes the order of the
 * tables in the sheet.
 */
using System;
using System.Data;
using ZALMERA.Model.ModelV3;
using SpreadsheetLight;
using DocumentFormat.OpenXml.Spreadsheet;

namespace ZALMERA.DataServices
{
    public class XLSExporter
    {
        /// <summary>
        /// Builds the report from a SerializeableProjectV31, whose metadata is read through
        /// GeneralProjectInfo and which exports five tables.
        /// </summary>
        public void CreateExcelFile(SerializeableProjectV31 serializableProjectV3, string fileFullname)
        {
            SLDocument spreadsheetDocument = new SLDocument();

            InitializeHeader(spreadsheetDocument);

            // Row 7 is the first row below the metadata block in rows 1 to 6, and column 1 keeps
            // each table here flush with column A.
            int rowindex = 7;
            int columnIndex = 1;

            InsertProjectInformationMetadata(spreadsheetDocument, serializableProjectV3);
            // Each call returns the row where the next table may start; a skipped table returns
            // the row it was given, so no gap is left for it.
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Screening_Profile, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Screening_Details_Table, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Summary_Table, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Informative_Table, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Uninformative_Table, rowindex, columnIndex);

            // Save failures propagate, so callers know when the file was not written.
            try
            {
                spreadsheetDocument.SaveAs(fileFullname);
            }
            catch(Exception e)
            { throw; }
        }

        /// <summary>
        /// Same flow for a SerializeableProjectV3, which holds its metadata on the project itself
        /// and exports seven tables.
        /// </summary>
        public void CreateExcelFile(SerializeableProjectV3 serializableProjectV3, string fileFullname)
        {
            SLDocument spreadsheetDocument = new SLDocument();

            InitializeHeader(spreadsheetDocument);

            int rowindex = 7;
            int columnIndex = 1;

            InsertProjectInformationMetadata(spreadsheetDocument, serializableProjectV3);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Individuals, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Screening_Details, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Summary, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Recipient, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Donor1, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Donor2, rowindex, columnIndex);
            rowindex = InsertTableToWorksheet(spreadsheetDocument, serializableProjectV3.Monitoring_Details_Uninformative, rowindex, columnIndex);

            try
            {
                spreadsheetDocument.SaveAs(fileFullname);
            }
            catch (Exception e)
            { throw; }
        }

        /// <summary>
        /// Puts the labels in A2 to A6 with their values beside them in column B; A1 holds the
        /// report title, which spans A1:I1 because of the merge in InitializeHeader.
        /// </summary>
        private void InsertProjectInformationMetadata(SLDocument spreadsheetDocument, SerializeableProjectV3 serializableProjectV3)
        {
            spreadsheetDocument.SetCellValue("A1", "Project Report");
            spreadsheetDocument.SetCellValue("A2", "Software Version");
            spreadsheetDocument.SetCellValue("A3", "Project ID");
            spreadsheetDocument.SetCellValue("A4", "Project Mode");
            spreadsheetDocument.SetCellValue("A5", "Comments");
            spreadsheetDocument.SetCellValue("A6", "Donor/Recipient selection");

            spreadsheetDocument.SetCellValue("B2", serializableProjectV3.ApplicationVersion);
            spreadsheetDocument.SetCellValue("B3", serializableProjectV3.Project_Id);
            spreadsheetDocument.SetCellValue("B4", serializableProjectV3.Project_Mode);
            spreadsheetDocument.SetCellValue("B5", serializableProjectV3.Comments);
            spreadsheetDocument.SetCellValue("B6", serializableProjectV3.SelectedIndividual);


        }

        /// <summary>
        /// Applies the layout to the new document before any content is written: a date format for
        /// C14 and D14, widths for columns A to D, and the title merge.
        /// </summary>
        private void InitializeHeader(SLDocument spreadsheetDocument)
        {
            SLStyle style;
            style = spreadsheetDocument.CreateStyle();

            style = spreadsheetDocument.CreateStyle();
            // Cells C14 and D14 show dates as a two-digit day, an abbreviated month name and a
            // four-digit year.
            style.FormatCode = "dd mmm yyyy";
            spreadsheetDocument.SetCellStyle("C14", style);
            spreadsheetDocument.SetCellStyle("D14", style);

            // Fix width
            spreadsheetDocument.SetColumnWidth(1, 30);
            spreadsheetDocument.SetColumnWidth(2, 30);
            spreadsheetDocument.SetColumnWidth(3, 30);
            spreadsheetDocument.SetColumnWidth(4, 30);

            //Merge cells
            spreadsheetDocument.MergeWorksheetCells("A1", "I1");
        }

        /// <summary>
        /// Writes one DataTable as a bold title row followed by a styled Excel table, and returns
        /// the first row available for the next table.
        /// </summary>
        private int InsertTableToWorksheet(SLDocument spreadsheetDocument, DataTable table, int rowIndex, int columnIndex)
        {
            int availableRowToInsert = rowIndex;

            // A null table, or one whose name is "Null", writes nothing and leaves rowIndex
            // unchanged.
            if (table != null && table.TableName != "Null")
            {
                InsertTableTitle(spreadsheetDocument, table.TableName, rowIndex, columnIndex);

                // The title takes rowIndex, so the column headers go on the row below it.
                var firstRow = rowIndex + 1;
                var firstColumn = columnIndex;

                // The true argument writes the column names as a header row above the data rows.
                spreadsheetDocument.ImportDataTable(firstRow, firstColumn, table, true);

                // The header row counts as one row, so the block ends at firstRow + Rows.Count.
                // For example, a title at row 7 with three data rows puts the headers on row 8,
                // the data on rows 9 to 11, and endRow at 11.
                var endRow = firstRow + table.Rows.Count+1 - 1;
                var endColumn = firstColumn + table.Columns.Count - 1;

                // The table range covers the header row and every data row written by
                // ImportDataTable, across all of the table's columns.
                var dataTable = spreadsheetDocument.CreateTable(firstRow, firstColumn, endRow, endColumn);
                
                dataTable.SetTableStyle(SLTableStyleTypeValues.Medium9);
                spreadsheetDocument.InsertTable(dataTable);

                // Leaves one blank row before the next title; in the example above, the next table
                // starts at row 13.
                availableRowToInsert = endRow + 2;
            }
            
            return availableRowToInsert;
        }

        /// <summary>
        /// Bolds the cell at rowIndex and columnIndex and writes the table name into it, giving
        /// each table a heading line.
        /// </summary>
        private static void InsertTableTitle(SLDocument spreadsheetDocument, string title, int rowIndex, int columnIndex)
        {
            SLStyle style = spreadsheetDocument.CreateStyle();
            {
                style = spreadsheetDocument.CreateStyle();
                style.Font.Bold = true;
                spreadsheetDocument.SetCellStyle(rowIndex, columnIndex, style);
                spreadsheetDocument.SetCellValue(rowIndex, columnIndex, title);
            }
        }

        /// <summary>
        /// Counterpart for SerializeableProjectV31; it fills the same cells but takes every value
        /// from GeneralProjectInfo.
        /// </summary>
        private void InsertProjectInformationMetadata(SLDocument spreadsheetDocument, SerializeableProjectV31 serializableProjectV3)
        {
            spreadsheetDocument.SetCellValue("A1", "Project Report");
            spreadsheetDocument.SetCellValue("A2", "Software Version");
            spreadsheetDocument.SetCellValue("A3", "Project ID");
            spreadsheetDocument.SetCellValue("A4", "Project Mode");
            spreadsheetDocument.SetCellValue("A5", "Comments");
            spreadsheetDocument.SetCellValue("A6", "Donor/Recipient selection");

            spreadsheetDocument.SetCellValue("B2", serializableProjectV3.GeneralProjectInfo.ApplicationVersion);
            spreadsheetDocument.SetCellValue("B3", serializableProjectV3.GeneralProjectInfo.Project_Id);
            spreadsheetDocument.SetCellValue("B4", serializableProjectV3.GeneralProjectInfo.ProjectMode);
            spreadsheetDocument.SetCellValue("B5", serializableProjectV3.GeneralProjectInfo.Comments);
            spreadsheetDocument.SetCellValue("B6", serializableProjectV3.GeneralProjectInfo.SelectedIndividual);
        }
    }
}
