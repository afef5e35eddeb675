/*
 * Builds two alternative screening-information sections for the report as DevExpress detail report
 * bands, each holding one detail band of labels placed at fixed points and filled from a Timepoint
 * and the application configuration. BuildScreeningSummary shows one informative and one
 * uninformative marker count, while BuildDonorDetail splits the informative count into Recipient,
 * Donor1 and Donor2 rows and so uses tighter row spacing. Both methods share the private counting
 * helpers, which filter the timepoint's InformativityTable and return the count as text ready for
 * a label. Each call creates new bands and controls, so nothing is shared between calls.
 */
using ZALMERA.Model;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.ObjectModel;
using System.Linq;
using BorderSides = ZALMERA.Model.Enums.BorderSides;

/// <summary>
/// Holds only static members, so callers use the builders without an instance.
/// </summary>
internal class ScreeningReportBuilder3
{
	/// <summary>
	/// Lays labels out on a grid of 35-unit rows: the heading at y 0, captions at y 35, values at y
	/// 70 and the kit line at y 105. The left column is 390 wide, informative counts start at x 390
	/// and uninformative counts at x 540 (390 + 150), so the last column ends at x 690.
	/// </summary>
	public static DetailReportBand BuildScreeningSummary(Timepoint model, ApplicationConfiguration appConfig)
	{
		var lineHeight = 35f;
		var biggerSiWidth = 390f;
		var smallerSiWidth = 150f;

		// Every label is 20 high, which leaves a 15-unit gap inside each 35-unit row.
		var biggerSi = new System.Drawing.SizeF(biggerSiWidth, 20F);
		var smallerSi = new System.Drawing.SizeF(smallerSiWidth, 20F);


		var detailBand = new DetailBand();
		var detailReport = new DetailReportBand();

		// The point argument places each label, and every label here has no border and middle-left
		// alignment, so the grid positions alone shape the layout.
		var labelScreeningInformation = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, biggerSi, new(0, 0), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelScreeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, biggerSi, new(0, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelScreeningProfileDisplayID = ReportCellFactory.CreateLabel(model.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, biggerSi, new(0, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		

		var labelInformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, smallerSi, new(biggerSiWidth, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		// The informative and uninformative helpers split the same table on IsInformative, so the
		// two shown numbers add up to the table's row count.
		var labelInformativeMarkersValue = ReportCellFactory.CreateLabel(CountInformativity(model.InformativityTable), ReportTheme.SegoeUi10Bold, smallerSi, new(biggerSiWidth, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelUninformativeMarkers = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, smallerSi, new(biggerSiWidth + smallerSiWidth, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelUninformativeMarkersValue = ReportCellFactory.CreateLabel(CountUninformativity(model.InformativityTable), ReportTheme.SegoeUi10Bold, smallerSi, new(biggerSiWidth + smallerSiWidth, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);


		// The kit name comes from configuration, not from the timepoint.
		var labelUsedKit = ReportCellFactory.CreateLabel($"Used kit: {appConfig.UsedKit}", ReportTheme.SegoeUi10Regular, biggerSi, new(0, lineHeight * 3), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		detailBand.Name = "Detail";
		// The DetailReportBand is only a container for the single DetailBand; the labels go into
		// that inner band.
		detailReport.Bands.AddRange(new Band[] { detailBand });
		detailReport.Name = "DetailReport";
		detailBand.Controls.AddRange(
			new XRControl[] { 
				labelScreeningInformation, labelScreeningId, labelScreeningProfileDisplayID,
				labelInformativeMarkers, labelInformativeMarkersValue,
				labelUninformativeMarkers, labelUninformativeMarkersValue,
				labelUsedKit
			});



		// 140 is four 35-unit rows, enough for the kit line that starts at y 105 and is 20 high.
		detailBand.HeightF = 140;
		detailBand.Name = "Detail1";
		return detailReport;
	}

	/// <summary>
	/// Uses 25-unit rows so six rows fit: heading, captions, Recipient, Donor1, Donor2 and the kit
	/// line at y 125. The informative block at x 390 is 150 wide, split into 100-wide party names
	/// and 50-wide counts at x 490, and the uninformative block then starts at x 540.
	/// </summary>
	public static DetailReportBand BuildDonorDetail(Timepoint model, ApplicationConfiguration appConfig)
	{
		var lineHeight = 25f;
		var biggerSiWidth = 390f;
		var smallerSiWidth = 100f;
		var smallestWidth = 50f;

		var biggerSi = new System.Drawing.SizeF(biggerSiWidth, 20F);
		var smallerSi = new System.Drawing.SizeF(smallerSiWidth, 20F);
		var smallest = new System.Drawing.SizeF(smallestWidth, 20F);
		// markersSi spans the name width plus the count width (100 + 50 = 150), so each column
		// caption covers both sub-columns.
		var markersSi = new System.Drawing.SizeF(smallerSiWidth + smallestWidth, 20F);


		var detailBand = new DetailBand();
		var detailReport = new DetailReportBand();

		var labelScreeningInformation = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, biggerSi, new(0, 0), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelScreeningId = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, biggerSi, new(0, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelScreeningProfileDisplayID = ReportCellFactory.CreateLabel(model.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, biggerSi, new(0, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		
		// calcStartsFromX is the running left edge of the marker columns and is advanced once,
		// before the uninformative block.
		var calcStartsFromX = biggerSiWidth;

		var labelInformativeMarkers = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, markersSi, new(calcStartsFromX, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelRecipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, smallerSi, new(calcStartsFromX, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelDonor1 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, smallerSi, new(calcStartsFromX, lineHeight * 3), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelDonor2 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, smallerSi, new(calcStartsFromX, lineHeight * 4), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		
		// Counts sit right of the party names, at x 390 + 100 = 490, on the same row as their
		// name.
		var labelInformativeMarkersValueRecipient = ReportCellFactory.CreateLabel(CountInformativityForRecipient(model.InformativityTable), ReportTheme.SegoeUi10Bold, smallest, new(calcStartsFromX + smallerSi.Width, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelInformativeMarkersValueDonor1 = ReportCellFactory.CreateLabel(CountInformativityForDonor1(model.InformativityTable), ReportTheme.SegoeUi10Bold, smallest, new(calcStartsFromX + smallerSi.Width, lineHeight * 3), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelInformativeMarkersValueDonor2 = ReportCellFactory.CreateLabel(CountInformativityForDonor2(model.InformativityTable), ReportTheme.SegoeUi10Bold, smallest, new(calcStartsFromX + smallerSi.Width, lineHeight * 4), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		// Moves the edge to 390 + 150 = 540, past the informative block.
		calcStartsFromX += markersSi.Width;
		var labelUninformativeMarkers = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, markersSi, new(calcStartsFromX, lineHeight * 1), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		// A single uninformative total is shown, on the Recipient row, because it is not split per
		// party.
		var labelUninformativeMarkersValue = ReportCellFactory.CreateLabel(CountUninformativity(model.InformativityTable), ReportTheme.SegoeUi10Bold, markersSi, new(calcStartsFromX, lineHeight * 2), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		// The kit line drops to the sixth row (y 125) to clear the three party rows above it.
		var labelUsedKit = ReportCellFactory.CreateLabel($"Used kit: {appConfig.UsedKit}", ReportTheme.SegoeUi10Regular, biggerSi, new(0, lineHeight * 5), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		detailBand.Name = "Detail";
		detailReport.Bands.AddRange(new Band[] { detailBand });
		detailReport.Name = "DetailReport";
		detailBand.Controls.AddRange(
			new XRControl[] { 
				labelScreeningInformation, labelScreeningId, labelScreeningProfileDisplayID,
				labelInformativeMarkers, labelRecipient, labelInformativeMarkersValueRecipient,
				labelDonor1, labelInformativeMarkersValueDonor1,
				labelDonor2, labelInformativeMarkersValueDonor2,
				labelUninformativeMarkers, labelUninformativeMarkersValue,
				labelUsedKit
			});

		// 165 covers the kit line at y 125 plus its 20-unit height, with room to spare below.
		detailBand.HeightF = 165;
		detailBand.Name = "Detail1";
		return detailReport;
	}

	/// <summary>
	/// Counts rows whose IsInformative is false; an empty table gives "0", and a null table makes
	/// LINQ throw ArgumentNullException.
	/// </summary>
	private static string CountUninformativity(ObservableCollection<Informativity> collection)
	{
		var count = collection.Where(i => !i.IsInformative).Count();
		return count.ToString();
	}

	private static string CountInformativity(ObservableCollection<Informativity> table)
	{
		var count = table.Where(i => i.IsInformative).Count();
		return count.ToString();
	}

	/// <summary>
	/// Selects rows by the InformativeFor value alone, so each party's count depends only on that
	/// field and not on IsInformative.
	/// </summary>
	private static string CountInformativityForRecipient(ObservableCollection<Informativity> table)
	{
		var count = table.Where(i => i.InformativeFor == InformativeFor.Recipient).Count();
		return count.ToString();
	}

	private static string CountInformativityForDonor1(ObservableCollection<Informativity> table)
	{
		var count = table.Where(i => i.InformativeFor == InformativeFor.Donor1).Count();
		return count.ToString();
	}

	private static string CountInformativityForDonor2(ObservableCollection<Informativity> table)
	{
		var count = table.Where(i => i.InformativeFor == InformativeFor.Donor2).Count();
		return count.ToString();
	}
}
