/*
 * Builds a report section summarising one timepoint: a detail report whose group header holds a
 * title and whose detail band holds a table with one header row plus one row per monitoring
 * sample. The column headers come from ReportStrings for the selected individual. Each sample row
 * gets a cell type, a count of included markers, the selected individual's average chimerism and
 * three status icons. The requested table width is split evenly across the header count.
 */
using System;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.Timepoint
{
    public class TimepointSummaryBandBuilder
    {

        /// <summary>
        /// tableSize is passed straight to CreateTable, where it becomes the table's total width.
        /// </summary>
        public static DetailReportBand GetTimepointSummaryTableBand(TimepointChimPlus timepoint, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, float tableSize)
        {
			GroupHeaderBand groupHeaderBand = new() { Name = "GroupHeaderMonitoringSummary", HeightF = 40 };

			XRLabel label = ReportCellFactory.CreateLabel("Timepoint summary", ReportTheme.SegoeUi12Bold, new SizeF(390, 20), new PointFloat(0, 10), 0, BorderSides.None, TextAlignment.MiddleLeft);

            groupHeaderBand.Controls.Add(label);

            // The title is reprinted on each page the table spills onto.
            groupHeaderBand.RepeatEveryPage = true;
            DetailBand detailBand = new() { Name = "DetailMonitoringSummaryTable" };

			XRTable table = CreateTable(timepoint, settings, selectedIndividual, tableSize);

			detailBand.Controls.Add(table);

            DetailReportBand detailReport = new() { Name = "DetailReportMonitoringSummary" };
            detailReport.Bands.AddRange([groupHeaderBand, detailBand]);

            return detailReport;
        }

		private static XRTable CreateTable(TimepointChimPlus fpcrTimepoint, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, float tableSize)
		{

			XRTable table = new();

			var columns = ReportStrings.GetTimepointSummaryTableHeadersChimPlus(selectedIndividual);

			// The starting value of 6 is replaced by the header count, which alone fixes every
			// cell's width.
			int numberOfColumns = 6;

			numberOfColumns = columns.Count;

			// For example, a tableSize of 600 with 6 headers gives 100 per cell, and the same
			// width is used for header and data cells.
			float cellWidth = tableSize / numberOfColumns;

			table.BeginInit();
			table.LocationF = new PointFloat(0, 0);
			table.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;

			XRTableRow headerRow = new();
			foreach (string headerText in columns)
			{
				XRTableCell headerCell;
				// The "Cell type" header uses the same left-aligned text style as the cell-type
				// column below it, so they line up.
				if (headerText == "Cell type")
					headerCell = ReportCellFactory.CreateTextCell(headerText, cellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);
				else
					headerCell = ReportCellFactory.CreateTitleCell(headerText, cellWidth);
				headerRow.Cells.Add(headerCell);
			}
			table.Rows.Add(headerRow);

			// Despite the loop variable's name, each item is a monitoring sample. An empty sample
			// list leaves only the header row.
			foreach (var timepoint in fpcrTimepoint.MonitoringSamples)
			{
				XRTableRow tableRow = new();
				XRTableCell cellType = ReportCellFactory.CreateTextCell(timepoint.CellType.ID, cellWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);
				tableRow.Cells.Add(cellType);

				// Despite the variable name, this cell shows the number of markers counted by
				// GetSampleListCount, not a chimerism value.
				XRTableCell averageChimerism = ReportCellFactory.CreateTitleCell(GetChimerismString(timepoint, selectedIndividual), cellWidth);
				tableRow.Cells.Add(averageChimerism);

				// The GetLower95String name notwithstanding, this shows the selected individual's
				// average chimerism.
				XRTableCell lower95 = ReportCellFactory.CreateTextCell(GetLower95String(settings, selectedIndividual, timepoint), cellWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style, TextAlignment.MiddleCenter, 16, BorderSides.Top, 0);
				tableRow.Cells.Add(lower95);

				XRTableCell hasMixUpIcon = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertSampleHasMixupToIcon(timepoint), cellWidth, BorderSides.Top);
				tableRow.Cells.Add(hasMixUpIcon);

				XRTableCell isNoisyIcon = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertAverageNoisyReadsToIcon(timepoint, selectedIndividual), cellWidth, BorderSides.Top);
				tableRow.Cells.Add(isNoisyIcon);

				XRTableCell hasReadsIcon = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertTotalAverageReadsToIcon(timepoint, selectedIndividual), cellWidth, BorderSides.Top);
				tableRow.Cells.Add(hasReadsIcon);

				table.Rows.Add(tableRow);
			}

			// The total width is set before EndInit closes the init block opened above.
			table.WidthF = tableSize;
			table.EndInit();
			// Turning off growing and shrinking keeps the table at the size built here instead of
			// fitting it to its content.
			table.CanGrow = false;
			table.CanShrink = false;

			return table;
		}

		/// <summary>
		/// Picks the average chimerism of the chosen individual, formatted with the configured
		/// number of decimals. Donor1AndDonor2 shows the Donor1 value.
		/// </summary>
		private static string GetLower95String(ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, MonitoringSampleChimPlus item)
		{
			switch (selectedIndividual)
			{
				case SelectedIndividual.Donor1:
				case SelectedIndividual.Donor1AndDonor2:
					return item.AVGChimerismForDonor1.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
				// The Donor2 average is nullable, so a null value is formatted as NaN with the
				// same decimal setting.
				case SelectedIndividual.Donor2:

					var b = item.AVGChimerismForDonor2;
					if (b == null)
						return Single.NaN.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
					return ((float)b).ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
				case SelectedIndividual.Recipient:
					return item.AVGChimerismForRecipient.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
				// An unlisted individual gets NaN's plain ToString, without the decimal setting.
				default:
					return Single.NaN.ToString();
			}
		}

		private static string GetChimerismString(MonitoringSampleChimPlus item, SelectedIndividual selectedIndividual)
		{
			return GetSampleListCount(item, selectedIndividual).ToString();
		}

		private static int GetSampleListCount(MonitoringSampleChimPlus item, SelectedIndividual selectedIndividual)
		{
			// For dual-donor samples, only included markers informative for the selected
			// individual are counted. Other samples count every included marker. For example, with
			// 8 included markers of which 3 are informative for Donor1, the result is 3 for a
			// dual-donor sample and 8 otherwise.
			if (item.DualDonorSample)
				return item.Markers.FindAll(marker => marker.IsIncludedInCalculation && marker.InformativeFor == selectedIndividual.ToInformativeFor()).Count;
			return item.Markers.FindAll(marker => marker.IsIncludedInCalculation).Count;
		}
	}

}
