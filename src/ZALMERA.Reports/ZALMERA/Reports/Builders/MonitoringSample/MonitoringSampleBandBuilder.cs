/*
 * Builds DevExpress report bands that lay out a monitoring sample's markers as PDF tables, in a
 * single layout with one donor column and a dual layout with two. GetSingleHeaderBand and
 * GetDualHeaderBand each return a band holding only the column captions.
 * GetMonitoringSampleSingleTableBand and GetMonitoringSampleDualTableBand each return a band for
 * one group of markers: a titled group header carrying the marker count, then a detail band
 * holding an XRTable with one row per marker. The private table builders fill their cells from the
 * marker, from the sample's InformativityTable and from the decimal-places setting. The header x
 * positions are set by hand to line up with the cell widths the table builders use, so a width
 * change on one side has to be matched on the other.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace ZALMERA.Reports.Builders.MonitoringSample;

/// <summary>
/// Every member is static and the class holds no fields, so each call builds new report controls
/// and hands them to the caller.
/// </summary>
public class MonitoringSampleBandBuilder
{
    #region PDF_MonitoringSample_SingleTable
    /// <summary>
    /// Builds the band for one group of the single layout. isInformative picks which markers are
    /// counted and which table builder fills the rows.
    /// </summary>
    public static DevExpress.XtraReports.UI.DetailReportBand GetMonitoringSampleSingleTableBand(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, bool isInformative)
    {
        // Interpolating the bool makes the band names "MonitoringSampleDetailsTrue" and
        // "MonitoringSampleDetailsFalse", which keeps the informative and uninformative bands
        // apart.
        DetailReportBand detailReportBand = new DetailReportBand() { Name = $"MonitoringSampleDetails{isInformative}" };
        // This count is the number shown in the group title, and it uses the same IsInformative
        // test as the table builders. For example, 5 markers of which 3 are informative give 3
        // when isInformative is true and 2 when it is false.
        int count = sample.Markers.Where(x => x.IsInformative == isInformative).Count();
        // When no marker matches, the method returns an empty band with no child bands, not null,
        // so no title and no table are drawn for that group.
        if (count == 0)
            return detailReportBand;

        GroupHeaderBand groupHeaderBand = new GroupHeaderBand();
        groupHeaderBand = GetMonitoringSampleSingleTableGroupHeaderBand(isInformative, count);

        DetailBand detailBand = new DetailBand() { Name = "MonitoringSampleDetail" };

        // The informative table fills the chimerism column and leaves VAF blank. The uninformative
        // table does the opposite and puts an empty cell in place of the Used check box.
        XRTable monitoringSampleTable = isInformative
            ? GetMonitoringSampleSingleTable(projectV3, sample, settings, selectedIndividual, tableSize)
            : GetMonitoringSampleSingleUninformativeTable(projectV3, sample, settings, selectedIndividual, tableSize);
        detailBand.Controls.Add(monitoringSampleTable);

        // The group header is added before the detail band, so the title prints above the table
        // rows.
        detailReportBand.Bands.AddRange(new Band[] { groupHeaderBand, detailBand });

        return detailReportBand;
    }
    #endregion PDF_MonitoringSample_SingleTable

    #region PDF_MonitoringSample_DualTable
    /// <summary>
    /// Builds the band for one group of the dual layout. Markers are grouped by their
    /// InformativeFor value, not by the IsInformative flag used in the single layout.
    /// </summary>
    public static DevExpress.XtraReports.UI.DetailReportBand GetMonitoringSampleDualTableBand(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, InformativeFor informativeFor)
    {
        // The enum value is written into the name, for example
        // "MonitoringSampleDetailsUninformative", so each group gets its own band name.
        DetailReportBand detailReportBand = new DetailReportBand() { Name = $"MonitoringSampleDetails{informativeFor}" };
        // Only markers whose InformativeFor equals the requested value are counted. That count
        // goes into the title, and a zero count ends the method with an empty band.
        int count = sample.Markers.Where(x => x.InformativeFor == informativeFor).Count();
        if (count == 0)
            return detailReportBand;

        GroupHeaderBand groupHeaderBand = new GroupHeaderBand();
        groupHeaderBand = GetMonitoringSampleDualTableGroupHeaderBand(informativeFor, count);

        DetailBand detailBand = new DetailBand() { Name = "MonitoringSampleDetail" };

        // InformativeFor.Uninformative picks the uninformative layout. Any other value gets a table
        // of markers informative for that individual.
        XRTable monitoringSampleTable = informativeFor == InformativeFor.Uninformative
            ? GetMonitoringSampleDualUninformativeTable(projectV3, sample, settings, selectedIndividual, tableSize)
            : GetMonitoringSampleDualTable(projectV3, sample, settings, selectedIndividual, tableSize, informativeFor);
        detailBand.Controls.Add(monitoringSampleTable);

        detailReportBand.Bands.AddRange(new Band[] { groupHeaderBand, detailBand });

        return detailReportBand;
    }
    #endregion PDF_MonitoringSample_DualTable

    #region Group header bands with title and markers count
    /// <summary>
    /// Builds the title row of a single-layout group as one bold label reading, for example,
    /// "Informative markers (3)" when rows is 3.
    /// </summary>
    static GroupHeaderBand GetMonitoringSampleSingleTableGroupHeaderBand(bool isInformative, int rows)
    {
        // The label is 310 by 20 and placed 20 units down from the top of the band, with no border
        // and the text left-aligned.
        XRLabel informative = ReportCellFactory.CreateLabel($"{RowInformativeString(isInformative)} ({rows})", ReportTheme.SegoeUi9BoldAlt, new SizeF(310, 20), new PointFloat(0, 20), 0, BorderSides.None, TextAlignment.MiddleLeft);
        GroupHeaderBand groupHeaderBand = new GroupHeaderBand()
        {
            Name = "GroupHeaderMonitoringSample",
            HeightF = 15,
            Controls = { informative },
        };
        // The band height is taken from the label's height (20), which replaces the 15 given in
        // the initializer.
        groupHeaderBand.HeightF = informative.HeightF;
        return groupHeaderBand;
    }

    /// <summary>
    /// Dual-layout version of the title band. The text comes from the enum's name, so
    /// InformativeFor.Uninformative with 4 rows reads "Uninformative markers (4)".
    /// </summary>
    static GroupHeaderBand GetMonitoringSampleDualTableGroupHeaderBand(InformativeFor informativeFor, int rows)
    {
        // Unlike the single-layout title, this label sits at the top of the band (y = 0).
        XRLabel informative = ReportCellFactory.CreateLabel($"{informativeFor} markers ({rows})", ReportTheme.SegoeUi9BoldAlt, new SizeF(310, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);
        GroupHeaderBand groupHeaderBand = new GroupHeaderBand()
        {
            Name = "GroupHeaderMonitoringSample",
            HeightF = 15,
            Controls = { informative },
        };
        // As in the single version, the final band height equals the label height, 20.
        groupHeaderBand.HeightF = informative.HeightF;
        return groupHeaderBand;
    }

    /// <summary>
    /// Turns the single layout's bool into the title prefix that comes before the count.
    /// </summary>
    static string RowInformativeString(bool isInformative)
    {
        return isInformative ? "Informative markers" : "Uninformative markers";
    }
    #endregion Group header bands with title and markers count

    /// <summary>
    /// Builds the caption band for the single layout: bold column titles on one row and "Rec"/"Don"
    /// sub-captions under the Genotype title. The band holds no data; its DetailBand is empty.
    /// </summary>
    public static DetailReportBand GetSingleHeaderBand()
    {
        #region Table data
        Font tableHeaderStyle = ReportTheme.SegoeUi8Bold;
        // Main captions sit at y = 40 and the Rec/Don sub-captions one label height lower, at y =
        // 60.
        const int row1Y = 40, row2Y = 60;
        var widthNarrow = new SizeF(50f, 20f);
        var widthWide = new SizeF(70f, 20f);
        var widthShort = new SizeF(35f, 20f);
        var widthRed = new SizeF(80f, 20f);
        // These offsets follow the running totals of the single table's cell widths. Marker Id 70
        // plus chimerism 70 puts VAF at 140, and another 50 puts Genotype at 190. After the two
        // 35-wide genotype cells, REF starts at 260, and each 50-wide column adds 50 up to Total
        // at 460.
        var xPositions = new List<float>
            {
                0,   // Marker Id
                65, // % Chimerism
                140, // VAF
                190,  // Genotype
                260,  // REF
                310,  // ALT
                360, // UNK
                410, // CONFL
                460,  // Total
                513, // SMU
                563, // Noise
                598, // Coverage
                668 // Used
            };
        #endregion

        #region Table header labels
        XRLabel markerId = ReportCellFactory.CreateLabel("Marker Id", tableHeaderStyle, widthWide, new PointFloat(xPositions[0], row1Y), 0f, BorderSides.None, TextAlignment.BottomLeft);
        XRLabel chimerism = ReportCellFactory.CreateLabel("% Chimerism", tableHeaderStyle, widthRed, new PointFloat(xPositions[1], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel vaf = ReportCellFactory.CreateLabel("VAF", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[2], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel genotype = ReportCellFactory.CreateLabel("Genotype", tableHeaderStyle, widthWide, new PointFloat(xPositions[3], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel REF_HITS = ReportCellFactory.CreateLabel("REF", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[4], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel ALT_HITS = ReportCellFactory.CreateLabel("ALT", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[5], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel UNK_HITS = ReportCellFactory.CreateLabel("UNK", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[6], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel CONFL_HITS = ReportCellFactory.CreateLabel("CONFL", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[7], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Total = ReportCellFactory.CreateLabel("Total", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[8], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel SMU = ReportCellFactory.CreateLabel("SMU", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[9], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Noise = ReportCellFactory.CreateLabel("Noise", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[10], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        // Coverage gets its own 85-wide size instead of one of the shared sizes.
        XRLabel Coverage = ReportCellFactory.CreateLabel("Coverage", tableHeaderStyle, new SizeF(85f, 20f), new PointFloat(xPositions[11], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Used = ReportCellFactory.CreateLabel("Used", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[12], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);

        // Rec is 35 wide at x = 190, so its centre (207.5) lines up with the centre of the
        // recipient cell, which spans 190 to 225 in the single table.
        XRLabel recipient = ReportCellFactory.CreateLabel("Rec", ReportTheme.SegoeUi7Regular, widthShort, new PointFloat(xPositions[3], row2Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        // Don starts where Rec ends (190 + 35 = 225), matching the donor cell that spans 225 to
        // 260.
        XRLabel donor = ReportCellFactory.CreateLabel("Don", ReportTheme.SegoeUi7Regular, widthShort, new PointFloat(xPositions[3] + widthShort.Width, row2Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        #endregion

        #region Table header styling
        // The separator line comes from the shared factory and is added to the header band
        // together with the captions.
        XRLine line = ReportCellFactory.CreateLine(80f, 0f, 720f, 2f);
        #endregion

        #region Table drawing source
        DetailReportBand detailReportBand1 = new DetailReportBand
        {
            Name = "HeaderBand",
        };
        // The group header's height is set from the narrow label height (20), although the
        // captions are placed at y = 40 and y = 60.
        GroupHeaderBand groupHeaderBand1 = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = widthNarrow.Height
        };
        // Captions, sub-captions and the line all belong to the group header, so they print once,
        // above the empty detail band.
        groupHeaderBand1.Controls.AddRange(new XRControl[]
        {
            markerId,
            chimerism,
            vaf,
            genotype,
            REF_HITS,
            ALT_HITS,
            UNK_HITS,
            CONFL_HITS,
            Total,
            SMU,
            Noise,
            Coverage,
            Used,
            recipient,
            donor,
            line
        });
        detailReportBand1.Bands.Add(groupHeaderBand1);
        // The detail band gets a name but no controls, so this report band shows only the captions
        // from its group header.
        detailReportBand1.Bands.Add(new DetailBand
        {
            Name = "MonitoringSampleTableHeader"
        });
        #endregion

        return detailReportBand1;
    }

    /// <summary>
    /// Caption band for the dual layout. It has the same columns as the single layout, but the
    /// positions are spread out differently and there are three genotype sub-captions: Rec, Don1
    /// and Don2.
    /// </summary>
    public static DetailReportBand GetDualHeaderBand()
    {
        #region Table data
        Font tableHeaderStyle = ReportTheme.SegoeUi8Bold;
        const int row1Y = 40, row2Y = 60;
        var widthNarrow = new SizeF(50f, 20f);
        var widthWide = new SizeF(70f, 20f);
        var widthShort = new SizeF(35f, 20f);
        var widthRed = new SizeF(80f, 20f);
        // These offsets follow the dual table's cell widths. Marker Id 70 and chimerism 60 put VAF
        // at 130. Three 30-wide genotype cells and a 60-wide REF cell then put ALT at 330, and
        // 50-wide steps give 380, 430 and 480. Adding the 50-wide picture cells to Total gives
        // Used at 680.
        var xPositions = new List<float>
            {
                0,   // Marker Id
                60, // % Chimerism
                130, // VAF
                187,  // Genotype
                275,  // REF
                330,  // ALT
                380, // UNK
                430, // CONFL
                480,  // Total
                533, // SMU
                583, // Noise
                618, // Coverage
                680 // Used
            };
        #endregion

        #region Table header labels
        XRLabel markerId = ReportCellFactory.CreateLabel("Marker Id", tableHeaderStyle, widthWide, new PointFloat(xPositions[0], row1Y), 0f, BorderSides.None, TextAlignment.BottomLeft);
        XRLabel chimerism = ReportCellFactory.CreateLabel("% Chimerism", tableHeaderStyle, widthRed, new PointFloat(xPositions[1], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel vaf = ReportCellFactory.CreateLabel("VAF", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[2], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel genotype = ReportCellFactory.CreateLabel("Genotype", tableHeaderStyle, widthWide, new PointFloat(xPositions[3], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel REF_HITS = ReportCellFactory.CreateLabel("REF", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[4], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel ALT_HITS = ReportCellFactory.CreateLabel("ALT", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[5], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel UNK_HITS = ReportCellFactory.CreateLabel("UNK", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[6], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel CONFL_HITS = ReportCellFactory.CreateLabel("CONFL", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[7], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Total = ReportCellFactory.CreateLabel("Total", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[8], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel SMU = ReportCellFactory.CreateLabel("SMU", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[9], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Noise = ReportCellFactory.CreateLabel("Noise", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[10], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Coverage = ReportCellFactory.CreateLabel("Coverage", tableHeaderStyle, new SizeF(85f, 20f), new PointFloat(xPositions[11], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        XRLabel Used = ReportCellFactory.CreateLabel("Used", tableHeaderStyle, widthNarrow, new PointFloat(xPositions[12], row1Y), 0f, BorderSides.None, TextAlignment.BottomCenter);

        // The 35-wide sub-captions are shifted so each centre falls on a 30-wide genotype cell.
        // Rec at 187 - 10 = 177 has its centre at 194.5, against the recipient cell at 180 to 210,
        // whose centre is 195.
        XRLabel recipient = ReportCellFactory.CreateLabel("Rec", ReportTheme.SegoeUi7Regular, widthShort, new PointFloat(xPositions[3] - 10f, row2Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        // Don1 at 207 has its centre at 224.5, over the first donor cell at 210 to 240.
        XRLabel donor1 = ReportCellFactory.CreateLabel("Don1", ReportTheme.SegoeUi7Regular, widthShort, new PointFloat(xPositions[3] + 20f, row2Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        // Don2 at 237 has its centre at 254.5, over the second donor cell at 240 to 270.
        XRLabel donor2 = ReportCellFactory.CreateLabel("Don2", ReportTheme.SegoeUi7Regular, widthShort, new PointFloat(xPositions[3] + 50f, row2Y), 0f, BorderSides.None, TextAlignment.BottomCenter);
        #endregion

        #region Table header styling
        XRLine line = ReportCellFactory.CreateLine(80f, 0f, 720f, 2f);
        #endregion

        #region Table drawing source
        DetailReportBand detailReportBand1 = new DetailReportBand
        {
            Name = "HeaderBand",
        };
        GroupHeaderBand groupHeaderBand1 = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = widthNarrow.Height
        };
        // The control list matches the single layout's, with two donor captions instead of one.
        groupHeaderBand1.Controls.AddRange(new XRControl[]
        {
            markerId,
            chimerism,
            vaf,
            genotype,
            REF_HITS,
            ALT_HITS,
            UNK_HITS,
            CONFL_HITS,
            Total,
            SMU,
            Noise,
            Coverage,
            Used,
            recipient,
            donor1,
            donor2,
            line
        });
        detailReportBand1.Bands.Add(groupHeaderBand1);
        detailReportBand1.Bands.Add(new DetailBand
        {
            Name = "MonitoringSampleTableHeader"
        });
        #endregion

        return detailReportBand1;
    }

    #region PDF_MonitoringSample_SingleTable_Content
    /// <summary>
    /// Builds the table for the single layout's informative markers. Each marker gives one row of
    /// 14 cells, in the same left-to-right order as the captions from GetSingleHeaderBand.
    /// </summary>
    static XRTable GetMonitoringSampleSingleTable(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        var dim1 = new SizeF(50f, 20f);
        var dim2 = new SizeF(70f, 20f);
        var dim3 = new SizeF(35f, 20f);
        var dim4 = new SizeF(80f, 20f);
        var dim5 = new SizeF(60f, 20f);

        float rowHeight = 20f;
        // Only this font's Name is passed to the cell factory. The size and style of every text
        // cell come from fontSize and fontStyle below.
        Font tableRow = ReportTheme.SegoeUi10Regular;
        float fontSize = 9f;
        FontStyle fontStyle = FontStyle.Regular;
        TextAlignment textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        int _ = settings.SelectedNumberOfDecimalPoints;

        // Rows are added between BeginInit and EndInit, and the size is adjusted before EndInit so
        // the table's final bounds cover all the rows.
        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = BorderSide.Bottom;

        // This filter must match the count in GetMonitoringSampleSingleTableBand, because the
        // number in the title is meant to equal the number of rows here.
        foreach (MonitoringSampleMarkerV3 marker in sample.Markers.Where(x => x.IsInformative))
        {
            XRTableRow row = new XRTableRow();
            // The marker id is aligned bottom-left, under the left-aligned "Marker Id" caption.
            // All other text cells are centred.
            XRTableCell markerId = ReportCellFactory.CreateTextCell(marker.SNPID, dim2.Width, tableRow.Name, fontSize, fontStyle, TextAlignment.BottomLeft, rowHeight, BorderSides.All, 0);
            row.Cells.Add(markerId);
            // Chimerism is shown for the recipient or the donor, depending on selectedIndividual
            // (see GetChimerismString).
            XRTableCell chimerism = ReportCellFactory.CreateTextCell(GetChimerismString(marker, selectedIndividual, settings), dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(chimerism);
            // For informative markers the VAF column is left blank. Only the uninformative table
            // fills it.
            XRTableCell vaf = ReportCellFactory.CreateTextCell(string.Empty, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(vaf);
            // The genotype cells look up the marker's entry in InformativityTable by matching
            // MarkerID to SNPID. First throws InvalidOperationException when no entry matches, so
            // every listed marker needs one. With duplicate ids, the first entry wins.
            XRTableCell recipient = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).RecipientStat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(recipient);
            XRTableCell donor1 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor1Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor1);
            // The five hit-count columns print the marker's values as they are, each in a 50-wide
            // cell.
            XRTableCell referenceAllele = ReportCellFactory.CreateTextCell(marker.REF_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(referenceAllele);
            XRTableCell alternateAllele = ReportCellFactory.CreateTextCell(marker.ALT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(alternateAllele);
            XRTableCell UNKHits = ReportCellFactory.CreateTextCell(marker.UNK_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(UNKHits);
            XRTableCell CONFLHits = ReportCellFactory.CreateTextCell(marker.CONFL_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(CONFLHits);
            XRTableCell Total = ReportCellFactory.CreateTextCell(marker.TOT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Total);

            // The three flag columns hold images built by MarkerFormatter from the marker. They
            // are picture cells, not text.
            XRTableCell SMU = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateMixupMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(SMU);
            XRTableCell Noise = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateNoiseMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Noise);
            XRTableCell Coverage = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateLowCoverageMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Coverage);
            // Only informative rows carry a Used check box, in a 60-wide cell that closes the row.
            XRTableCell Used = ReportCellFactory.CreateCheckBoxCell(MarkerFormatter.CreateUsedCheckBox(marker), dim5.Width, BorderSides.All);
            row.Cells.Add(Used);
            table.Rows.Add(row);
        }

        // AdjustSize resizes the table to its rows; with no rows the table stays empty.
        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// Builds the table for the single layout's uninformative markers. It has the same 14 columns
    /// and widths as the informative table, so the two tables stay aligned under one caption band.
    /// </summary>
    static XRTable GetMonitoringSampleSingleUninformativeTable(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        var dim1 = new SizeF(50f, 20f);
        var dim2 = new SizeF(70f, 20f);
        var dim3 = new SizeF(35f, 20f);
        var dim4 = new SizeF(80f, 20f);
        var dim5 = new SizeF(60f, 20f);

        float rowHeight = 20f;
        Font tableRow = ReportTheme.SegoeUi10Regular;
        float fontSize = 9f;
        FontStyle fontStyle = FontStyle.Regular;
        TextAlignment textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        int _ = settings.SelectedNumberOfDecimalPoints;

        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = BorderSide.Bottom;

        // Same test as the count in GetMonitoringSampleSingleTableBand when isInformative is
        // false.
        foreach (MonitoringSampleMarkerV3 marker in sample.Markers.Where(x => !x.IsInformative))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell markerId = ReportCellFactory.CreateTextCell(marker.SNPID, dim2.Width, tableRow.Name, fontSize, fontStyle, TextAlignment.BottomLeft, rowHeight, BorderSides.All, 0);
            row.Cells.Add(markerId);
            // Chimerism is left blank for uninformative markers. The VAF cell next to it carries
            // the value instead.
            XRTableCell chimerism = ReportCellFactory.CreateTextCell(string.Empty, dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(chimerism);
            // VAF is formatted with the configured number of decimal places (see GetVAFString).
            XRTableCell vaf = ReportCellFactory.CreateTextCell(GetVAFString(marker, selectedIndividual, settings), dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(vaf);
            // The same InformativityTable rule applies here: a marker with no entry makes First
            // throw.
            XRTableCell recipient = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).RecipientStat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(recipient);
            XRTableCell donor1 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor1Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor1);
            XRTableCell referenceAllele = ReportCellFactory.CreateTextCell(marker.REF_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(referenceAllele);
            XRTableCell alternateAllele = ReportCellFactory.CreateTextCell(marker.ALT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(alternateAllele);
            XRTableCell UNKHits = ReportCellFactory.CreateTextCell(marker.UNK_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(UNKHits);
            XRTableCell CONFLHits = ReportCellFactory.CreateTextCell(marker.CONFL_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(CONFLHits);
            XRTableCell Total = ReportCellFactory.CreateTextCell(marker.TOT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Total);

            XRTableCell SMU = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateMixupMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(SMU);
            XRTableCell Noise = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateNoiseMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Noise);
            XRTableCell Coverage = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateLowCoverageMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Coverage);
            // An empty 60-wide text cell takes the check box's place, so the row keeps the same
            // total width as an informative row.
            XRTableCell Used = ReportCellFactory.CreateTextCell(string.Empty, dim5.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Used);
            table.Rows.Add(row);
        }

        table.AdjustSize();
        table.EndInit();
        return table;
    }
    #endregion PDF_MonitoringSample_SingleTable_Content

    #region PDF_MonitoringSample_Dual_Table
    /// <summary>
    /// Builds the dual layout's table for markers informative for one individual. Each row has 15
    /// cells: the single layout's columns with a second donor genotype cell, and narrower widths
    /// where needed.
    /// </summary>
    static XRTable GetMonitoringSampleDualTable(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, InformativeFor informativeFor)
    {
        // Widths here differ from the single table. Genotype cells are 30 wide, chimerism and REF
        // are 60, and Used is 40. GetDualHeaderBand's offsets are matched to these values.
        var dim1 = new SizeF(50f, 20f);
        var dim2 = new SizeF(60f, 20f);
        var dim3 = new SizeF(30f, 20f);
        var dim4 = new SizeF(40f, 20f);
        var dim5 = new SizeF(70f, 20f);

        float rowHeight = 20f;
        Font tableRow = ReportTheme.SegoeUi10Regular;
        float fontSize = 9f;
        FontStyle fontStyle = FontStyle.Regular;
        TextAlignment textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        int _ = settings.SelectedNumberOfDecimalPoints;

        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = BorderSide.Bottom;

        // Rows are selected with the same InformativeFor test used for the count in
        // GetMonitoringSampleDualTableBand.
        foreach (MonitoringSampleMarkerV3 marker in sample.Markers.Where(x => x.InformativeFor == informativeFor))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell markerId = ReportCellFactory.CreateTextCell(marker.SNPID, dim5.Width, tableRow.Name, fontSize, fontStyle, TextAlignment.BottomLeft, rowHeight, BorderSides.All, 0);
            row.Cells.Add(markerId);
            // Chimerism here always comes from the marker's recipient value, whatever
            // selectedIndividual holds.
            XRTableCell chimerism = ReportCellFactory.CreateTextCell(GetRecipientChimerismString(marker, selectedIndividual, settings), dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(chimerism);
            XRTableCell vaf = ReportCellFactory.CreateTextCell(string.Empty, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(vaf);
            XRTableCell recipient = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).RecipientStat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(recipient);
            XRTableCell donor1 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor1Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor1);
            // Donor2Stat fills the extra genotype column that only the dual tables have. It comes
            // from the same InformativityTable entry.
            XRTableCell donor2 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor2Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor2);
            // REF is 60 wide here (dim2), wider than the other 50-wide count columns, which is why
            // ALT starts at 330 in the dual captions.
            XRTableCell referenceAllele = ReportCellFactory.CreateTextCell(marker.REF_HITS, dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(referenceAllele);
            XRTableCell alternateAllele = ReportCellFactory.CreateTextCell(marker.ALT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(alternateAllele);
            XRTableCell UNKHits = ReportCellFactory.CreateTextCell(marker.UNK_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(UNKHits);
            XRTableCell CONFLHits = ReportCellFactory.CreateTextCell(marker.CONFL_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(CONFLHits);
            XRTableCell Total = ReportCellFactory.CreateTextCell(marker.TOT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Total);

            XRTableCell SMU = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateMixupMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(SMU);
            XRTableCell Noise = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateNoiseMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Noise);
            XRTableCell Coverage = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateLowCoverageMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Coverage);
            // The Used check box gets a 40-wide cell, so the row ends at 680 + 40 = 720.
            XRTableCell Used = ReportCellFactory.CreateCheckBoxCell(MarkerFormatter.CreateUsedCheckBox(marker), dim4.Width, BorderSides.All);
            row.Cells.Add(Used);
            table.Rows.Add(row);
        }

        table.AdjustSize();
        table.EndInit();
        return table;
    }

    /// <summary>
    /// Builds the dual layout's uninformative table with the same 15-cell row as
    /// GetMonitoringSampleDualTable. Chimerism and Used are left blank and VAF is filled.
    /// </summary>
    static XRTable GetMonitoringSampleDualUninformativeTable(ProjectV3 projectV3, MonitoringSampleV3 sample, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize)
    {
        var dim1 = new SizeF(50f, 20f);
        var dim2 = new SizeF(60f, 20f);
        var dim3 = new SizeF(30f, 20f);
        var dim4 = new SizeF(40f, 20f);
        var dim5 = new SizeF(70f, 20f);

        float rowHeight = 20f;
        Font tableRow = ReportTheme.SegoeUi10Regular;
        float fontSize = 9f;
        FontStyle fontStyle = FontStyle.Regular;
        TextAlignment textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        int _ = settings.SelectedNumberOfDecimalPoints;

        table.BeginInit();
        table.LocationF = new PointFloat(0f, 0f);
        table.Borders = BorderSide.Bottom;

        // The rows here come from markers whose IsInformative flag is false.
        foreach (MonitoringSampleMarkerV3 marker in sample.Markers.Where(x => !x.IsInformative))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell markerId = ReportCellFactory.CreateTextCell(marker.SNPID, dim5.Width, tableRow.Name, fontSize, fontStyle, TextAlignment.BottomLeft, rowHeight, BorderSides.All, 0);
            row.Cells.Add(markerId);
            // As in the single uninformative table, chimerism stays blank and VAF is filled in the
            // next cell.
            XRTableCell chimerism = ReportCellFactory.CreateTextCell(string.Empty, dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(chimerism);
            XRTableCell vaf = ReportCellFactory.CreateTextCell(GetVAFString(marker, selectedIndividual, settings), dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(vaf);
            XRTableCell recipient = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).RecipientStat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(recipient);
            XRTableCell donor1 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor1Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor1);
            // Each of the three genotype lookups needs an InformativityTable entry whose MarkerID
            // equals the marker's SNPID.
            XRTableCell donor2 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(x => x.MarkerID == marker.SNPID).Donor2Stat, dim3.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(donor2);
            XRTableCell referenceAllele = ReportCellFactory.CreateTextCell(marker.REF_HITS, dim2.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(referenceAllele);
            XRTableCell alternateAllele = ReportCellFactory.CreateTextCell(marker.ALT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(alternateAllele);
            XRTableCell UNKHits = ReportCellFactory.CreateTextCell(marker.UNK_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(UNKHits);
            XRTableCell CONFLHits = ReportCellFactory.CreateTextCell(marker.CONFL_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(CONFLHits);
            XRTableCell Total = ReportCellFactory.CreateTextCell(marker.TOT_HITS, dim1.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Total);

            XRTableCell SMU = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateMixupMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(SMU);
            XRTableCell Noise = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateNoiseMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Noise);
            XRTableCell Coverage = ReportCellFactory.CreatePictureCell(MarkerFormatter.CreateLowCoverageMarker(marker), dim1.Width, BorderSides.All);
            row.Cells.Add(Coverage);
            // The empty 40-wide text cell stands in for the check box, so these rows are as wide
            // as the informative dual rows.
            XRTableCell Used = ReportCellFactory.CreateTextCell(string.Empty, dim4.Width, tableRow.Name, fontSize, fontStyle, textAlignment, rowHeight, BorderSides.All, 0);
            row.Cells.Add(Used);
            table.Rows.Add(row);
        }

        table.AdjustSize();
        table.EndInit();
        return table;
    }
    #endregion PDF_MonitoringSample_Dual_Table

    /// <summary>
    /// Formats the marker's VAF with ToEvreraFloat, using the decimal-places count from settings.
    /// The result depends only on these two values.
    /// </summary>
    static string GetVAFString(MonitoringSampleMarkerV3 marker, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings)
    {
        return marker.VAF.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    /// <summary>
    /// Chooses which chimerism value to print, both formatted with the configured decimal places.
    /// </summary>
    static string GetChimerismString(MonitoringSampleMarkerV3 marker, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings)
    {
        // Only SelectedIndividual.Recipient reads Chimerism. Any other value falls through to
        // ChimerismDonor.
        if (selectedIndividual == SelectedIndividual.Recipient)
            return marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        return marker.ChimerismDonor.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    /// <summary>
    /// Used by the dual informative table. It always formats the recipient Chimerism value, so
    /// selectedIndividual has no effect on the result.
    /// </summary>
    static string GetRecipientChimerismString(MonitoringSampleMarkerV3 marker, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings)
    {
        return marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }
}
