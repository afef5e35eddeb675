/*
 * Builds the DevExpress report bands for the screening-details section of a single-transplant
 * report. GetHeaderBand produces the section title, the "Recipient" and "Donor" captions and one
 * row of column headings. GetScreeningDetailsTableBand produces a band for one marker group: a
 * group header with the group name and its count, then a detail band holding a table. That table
 * has one row per reshaped screening item whose IsInformative flag matches the requested group.
 * Heading labels are placed with Columns.SizeS/LocationXS and table cells are sized with
 * Columns.SecondaryColumnWidth. Both use column indexes 0 to 10, so the headings and the cells
 * must keep the same index order.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelReShapers;
using System.Collections.Generic;
using System.Linq;

namespace ZALMERA.Reports.BuildersSO.ScreeningDetails
{
  public class SingleTransplantScreeningDetailsBandBuilder
  {
    public static string TimepointName = string.Empty;
    /// <summary>
    /// Assembles a DetailReportBand from the group header and the table's detail band, added in
    /// that order so the label prints above the rows. The caller picks informative or uninformative
    /// markers through isInformative and would call this once per group.
    /// </summary>
    public static DetailReportBand GetScreeningDetailsTableBand(ProjectSO projectSO, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, List<ScreeningDetailReShaperSO> _reshapedScreeningList, bool isInformative)
    {
      GroupHeaderBand headerBand = GetGroupHeaderBand(isInformative, projectSO);

      DetailBand detailBand = new DetailBand();
      detailBand.Name = "DetailScreeningDetailsTable";
      // With KeepTogether off, a long marker table can split across pages instead of being pushed
      // whole to the next page.
      detailBand.KeepTogether = false;
      XRTable detailTable = GetScreeningDetailsTable(projectSO, settings, selectedIndividual, tableSize, isInformative, _reshapedScreeningList);

      detailBand.Controls.Add(detailTable);

      DetailReportBand result = new DetailReportBand();
      // The boolean is interpolated into the name, giving "ScreeningDetailsTabbleTrue" or
      // "ScreeningDetailsTabbleFalse". This lets both groups' bands sit in one report under
      // distinct names.
      result.Name = $"ScreeningDetailsTabble{isInformative}";
      result.Bands.AddRange([headerBand, detailBand]);

      return result;
    }

    private static GroupHeaderBand GetGroupHeaderBand(bool isInformative, ProjectSO projectSO)
    {
      // The caption joins the group name with a count in parentheses. For example, isInformative
      // true with Donor1InformativeCount 12 gives "Informative markers (12)". The count is read
      // from projectSO.Screening, not from the number of table rows.
      XRLabel lLable = ReportCellFactory.CreateLabel(GetInformativeText(isInformative) + " (" + GetScreeningAmountText(projectSO, isInformative) + ")", ReportTheme.SegoeUi12Bold, new SizeF(310, 20), new PointFloat(0, 10), 0, BorderSides.None, TextAlignment.MiddleLeft);

      GroupHeaderBand headerBand = new GroupHeaderBand();
      headerBand.Name = "GroupHeaderScreeningDetails";
      headerBand.HeightF = 25;
      headerBand.Controls.Add(lLable);
      return headerBand;
    }

    private static string GetInformativeText(bool isInformative) => isInformative ? "Informative markers" : "Uninformative markers";
    /// <summary>
    /// The informative branch reads Donor1InformativeCount and the other branch reads
    /// UninformativeCount. Either value is formatted with plain ToString().
    /// </summary>
    private static string GetScreeningAmountText(ProjectSO projectSO, bool isInformative) => isInformative ? projectSO.Screening.Donor1InformativeCount.ToString() : projectSO.Screening.UninformativeCount.ToString();


    /// <summary>
    /// Lays out the column headings at y=70, below the title at y=0 and the group captions at y=45.
    /// The "Recipient" caption sits at x=265 and the "Donor" caption at x=550 over their column
    /// groups. Indexes 0 to 5 head the recipient cells and 6 to 10 head the donor cells of
    /// GetScreeningDetailsTable.
    /// </summary>
    public static DetailReportBand GetHeaderBand()
    {
      Font headerFont = ReportTheme.AvenirNext10Regular;
      float headerY = 70;

      DetailReportBand headerBand = new DetailReportBand();
      headerBand.Name = "HeaderBand";

      XRLabel TextLable = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, new SizeF(300, 25), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);
      XRLabel RecipientLable = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new PointFloat(265, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);
      XRLabel DonorLable = ReportCellFactory.CreateLabel("Donor", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new PointFloat(550, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);

      // The column index passed to SizeS and LocationXS must match the position of the matching
      // cell in each table row. A mismatch would misalign a heading with its data.
      XRLabel T1LocusID = ReportCellFactory.CreateLabel("Marker Id", headerFont, Columns.SizeS(0), new PointFloat(Columns.LocationXS(0), headerY), 0, BorderSides.Right, TextAlignment.BottomLeft);
      XRLabel columnT1Genotype = ReportCellFactory.CreateLabel("Genotype", headerFont, Columns.SizeS(1), new PointFloat(Columns.LocationXS(1), headerY), 45, BorderSides.Left, TextAlignment.BottomLeft);
      XRLabel columnT1VAF = ReportCellFactory.CreateLabel("VAF", headerFont, Columns.SizeS(2), new PointFloat(Columns.LocationXS(2), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT1UV = ReportCellFactory.CreateLabel("UV", headerFont, Columns.SizeS(3), new PointFloat(Columns.LocationXS(3), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT1BN = ReportCellFactory.CreateLabel("BN", headerFont, Columns.SizeS(4), new PointFloat(Columns.LocationXS(4), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT1Coverage = ReportCellFactory.CreateLabel("Coverage", headerFont, Columns.SizeS(5), new PointFloat(Columns.LocationXS(5), headerY), 45, BorderSides.Right, TextAlignment.BottomLeft);

      // The donor group has no marker-id column, so index 6 is captioned "Genotype" to head the
      // donor genotype cell.
      XRLabel T2LocusID = ReportCellFactory.CreateLabel("Genotype", headerFont, Columns.SizeS(6), new PointFloat(Columns.LocationXS(6), headerY), 45, BorderSides.Left, TextAlignment.BottomLeft);
      XRLabel columnT2VAF = ReportCellFactory.CreateLabel("VAF", headerFont, Columns.SizeS(7), new PointFloat(Columns.LocationXS(7), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT2UV = ReportCellFactory.CreateLabel("UV", headerFont, Columns.SizeS(8), new PointFloat(Columns.LocationXS(8), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT2BN = ReportCellFactory.CreateLabel("BN", headerFont, Columns.SizeS(9), new PointFloat(Columns.LocationXS(9), headerY), 45, BorderSides.Left, TextAlignment.BottomCenter);
      XRLabel columnT2Coverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, Columns.SizeS(10), new PointFloat(Columns.LocationXS(10), headerY), 45, BorderSides.Left, TextAlignment.BottomLeft);


      GroupHeaderBand groupHeaderBand = new GroupHeaderBand();
      groupHeaderBand.Name = "GroupHeaderScreeningDetails";
      // BeforeBand starts the screening section on a new page.
      groupHeaderBand.PageBreak = PageBreak.BeforeBand;
      groupHeaderBand.Controls.Add(TextLable);
      groupHeaderBand.Controls.Add(RecipientLable);
      groupHeaderBand.Controls.Add(DonorLable);
      groupHeaderBand.Controls.Add(T1LocusID);
      groupHeaderBand.Controls.Add(columnT1Genotype);
      groupHeaderBand.Controls.Add(columnT1VAF);
      groupHeaderBand.Controls.Add(columnT1UV);
      groupHeaderBand.Controls.Add(columnT1BN);
      groupHeaderBand.Controls.Add(columnT1Coverage);
      groupHeaderBand.Controls.Add(T2LocusID);
      groupHeaderBand.Controls.Add(columnT2VAF);
      groupHeaderBand.Controls.Add(columnT2UV);
      groupHeaderBand.Controls.Add(columnT2BN);
      groupHeaderBand.Controls.Add(columnT2Coverage);

      headerBand.Bands.Add(groupHeaderBand);
      // The empty detail band gives this report band a detail section alongside its group header.
      headerBand.Bands.Add(new DetailBand { Name = "Empty" });
      return headerBand;
    }

    /// <summary>
    /// Produces one row per matching item, each with 11 cells in column-index order. Indexes 0 to 5
    /// read RecipientMarker and indexes 6 to 10 read Transplant1Marker. If no item matches
    /// isInformative, the table is returned with no rows.
    /// </summary>
    private static XRTable GetScreeningDetailsTable(ProjectSO projectSO, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, bool isInformative, List<ScreeningDetailReShaperSO> _reshapedScreeningList)
    {
      Font mainFont = ReportTheme.SegoeUi10Regular;
      float defaultHeight = 10;
      FontStyle normalStyle = FontStyle.Regular;
      FontStyle boldStyle = FontStyle.Bold;
      TextAlignment alignCenter = TextAlignment.BottomCenter;

      XRTable detailscreeningTable = new XRTable();
      // The same decimal setting formats both the recipient and donor VAF values. For example,
      // with 2 the VAF text is formatted by ToEvreraFloat to two decimal places.
      int decimalPoints = settings.SelectedNumberOfDecimalPoints;
      // Rows are added between BeginInit and EndInit. AdjustSize is called before EndInit so that
      // the table's size reflects the added cells.
      detailscreeningTable.BeginInit();
      detailscreeningTable.LocationF = new PointF(0, 0);
      detailscreeningTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

      // Items from the other group are skipped here. This lets the caller pass the full reshaped
      // list for both the informative and the uninformative calls.
      foreach (ScreeningDetailReShaperSO item in _reshapedScreeningList.Where(x => x.IsInformative == isInformative))
      {
        XRTableRow row = new XRTableRow();


        // The marker cell has only a right border, and the coverage cell at index 5 is also
        // bordered on the right. These lines separate the marker id and the recipient group from
        // the neighbouring columns.
        XRTableCell T1Marker = ReportCellFactory.CreateTextCell(item.SNPID, Columns.SecondaryColumnWidth(0), mainFont.Name, defaultHeight, normalStyle, TextAlignment.BottomLeft, Columns.SecondaryColumnHeight(0), BorderSides.Right, 0);
        row.Cells.Add(T1Marker);

        XRTableCell T1Genotype = ReportCellFactory.CreateTextCell(item.RecipientMarker.STAT, Columns.SecondaryColumnWidth(1), mainFont.Name, defaultHeight, normalStyle, alignCenter, Columns.SecondaryColumnHeight(1), BorderSides.Left, 0);
        row.Cells.Add(T1Genotype);

        // The VAF is the only bold text in a row and is right-aligned, unlike the centred genotype
        // text.
        XRTableCell T1VAF = ReportCellFactory.CreateTextCell(item.RecipientMarker.VAFInPercentage.ToEvreraFloat(decimalPoints), Columns.SecondaryColumnWidth(2), mainFont.Name, defaultHeight, boldStyle, TextAlignment.BottomRight, Columns.SecondaryColumnHeight(2), BorderSides.Left, 5);
        row.Cells.Add(T1VAF);

        // The UV, BN and coverage cells hold icons chosen by SampleMarkerIconFactory from the
        // marker's data rather than text. The same three icon calls are repeated for the donor
        // marker at indexes 8 to 10.
        XRTableCell T1UV = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetUnexpectedVafIcon(item.RecipientMarker), Columns.SecondaryColumnWidth(3), BorderSides.Left);
        row.Cells.Add(T1UV);

        XRTableCell T1BN = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningBackgroundNoiseIcon(item.RecipientMarker), Columns.SecondaryColumnWidth(4), BorderSides.Left);
        row.Cells.Add(T1BN);

        XRTableCell T1Coverage = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningLowCoverageIcon(item.RecipientMarker), Columns.SecondaryColumnWidth(5), BorderSides.Right);
        row.Cells.Add(T1Coverage);

        // Donor-side cells start here and read Transplant1Marker. The left border on this cell
        // separates the donor group from the recipient group.
        XRTableCell T2Genotype = ReportCellFactory.CreateTextCell(item.Transplant1Marker.STAT, Columns.SecondaryColumnWidth(6), mainFont.Name, defaultHeight, normalStyle, alignCenter, Columns.SecondaryColumnHeight(6), BorderSides.Left, 0);
        row.Cells.Add(T2Genotype);

        XRTableCell T2VAF = ReportCellFactory.CreateTextCell(item.Transplant1Marker.VAFInPercentage.ToEvreraFloat(decimalPoints), Columns.SecondaryColumnWidth(7), mainFont.Name, defaultHeight, boldStyle, TextAlignment.BottomRight, Columns.SecondaryColumnHeight(7), BorderSides.Left, 5);
        row.Cells.Add(T2VAF);

        XRTableCell T2UV = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetUnexpectedVafIcon(item.Transplant1Marker), Columns.SecondaryColumnWidth(8), BorderSides.Left);
        row.Cells.Add(T2UV);

        XRTableCell T2BN = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningBackgroundNoiseIcon(item.Transplant1Marker), Columns.SecondaryColumnWidth(9), BorderSides.Left);
        row.Cells.Add(T2BN);

        XRTableCell T2Coverage = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningLowCoverageIcon(item.Transplant1Marker), Columns.SecondaryColumnWidth(10), BorderSides.Left);
        row.Cells.Add(T2Coverage);

        detailscreeningTable.Rows.Add(row);
      }

      // AdjustSize resizes the table to fit the rows added above before initialization ends.
      detailscreeningTable.AdjustSize();
      detailscreeningTable.EndInit();

      return detailscreeningTable;
    }
  }
}
