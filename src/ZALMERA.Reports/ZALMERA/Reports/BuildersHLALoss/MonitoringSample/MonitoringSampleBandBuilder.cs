/*
 * Builds the DevExpress report bands for a monitoring sample's marker table: one header of column
 * titles, one section per marker type, and a line naming the VAF correction dataset. GetHeaderBand
 * places its title labels at fixed x offsets, and the three table builders create cells whose
 * widths add up to those same offsets, so the two must be changed together.
 * GetMonitoringSampleTableBand keeps only the sample's markers of one type, adds a titled group
 * header, and hands the rows to one of three table builders. The builders differ only in how they
 * fill the % Chimerism, VAF and Used columns; every row also looks up the marker's genotype in the
 * sample's informativity table and shows flag icons through MarkerIconConverters.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Reports.BuildersHLALoss.Converters;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.MonitoringSample;

/// <summary>
/// All members are static and no fields are kept, so each call builds a new set of controls and
/// callers can ask for several bands in any order.
/// </summary>
public class MonitoringSampleBandBuilder
{
    /// <summary>
    /// Builds the column-title header once for the whole table, separate from the per-type bands
    /// that follow it. Titles are labels placed at absolute positions, not table cells, so they
    /// line up with the data only as long as the x offsets below match the cell widths used by the
    /// table builders.
    /// </summary>
    public static DetailReportBand GetHeaderBand()
    {
        // Two title rows: the main column names sit at y 40, and the Rec and Don sub-titles sit 20
        // units lower at y 60, under the Genotype title.
        var font = ReportTheme.SegoeUi8Bold;
        const float yPos1 = 40;
        const float yPos2 = 60;

        // Every label is 20 high. Width 50 serves most numeric and icon columns, and the 35 width
        // is half of the 70-wide Genotype title, so two 35-wide sub-titles fit exactly beneath it.
        SizeF sizeTableColumn4 = new SizeF(50, 20);
        SizeF sizeTableColumn7 = new SizeF(70, 20);
        SizeF sizeTableColumn4Head2 = new SizeF(35, 20);
        SizeF sizeTableColumn11 = new SizeF(80, 20);
        SizeF sizeTableColumn1 = new SizeF(90, 20);
        SizeF sizeTableColumn2 = new SizeF(40, 20);

        // Left edge of each title, in the order the labels below use them. Several offsets are
        // running sums of the data cell widths: REF at 280 = 90 (marker id) + 70 (chimerism) + 50
        // (VAF) + 35 (Rec) + 35 (Don). The next four titles then step by 50, to 330, 380, 430 and
        // 480. Adding or resizing a column means updating these offsets and the matching cell
        // widths together.
        List<float> xPositions = [0, 85, 160, 210, 280, 330, 380, 430, 480, 533, 583, 618, 688];

        // Marker id is aligned bottom-left, like the marker id cells in each row; the other titles
        // are centred over their columns.
        var titleTableColumn1 = ReportCellFactory.CreateLabel("Marker Id", font, sizeTableColumn1, new(xPositions[0], yPos1), 0, BorderSides.None, TextAlignment.BottomLeft);
        var titleTableColumn11 = ReportCellFactory.CreateLabel("% Chimerism", font, sizeTableColumn11, new(xPositions[1], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn4 = ReportCellFactory.CreateLabel("VAF", font, sizeTableColumn4, new(xPositions[2], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn7 = ReportCellFactory.CreateLabel("Genotype", font, sizeTableColumn7, new(xPositions[3], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn3 = ReportCellFactory.CreateLabel("REF", font, sizeTableColumn4, new(xPositions[4], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn5 = ReportCellFactory.CreateLabel("ALT", font, sizeTableColumn4, new(xPositions[5], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn9 = ReportCellFactory.CreateLabel("UNK", font, sizeTableColumn4, new(xPositions[6], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn8 = ReportCellFactory.CreateLabel("CONFL", font, sizeTableColumn4, new(xPositions[7], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn10 = ReportCellFactory.CreateLabel("Total", font, sizeTableColumn4, new(xPositions[8], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn12 = ReportCellFactory.CreateLabel("SMU", font, sizeTableColumn4, new(xPositions[9], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn13 = ReportCellFactory.CreateLabel("Noise", font, sizeTableColumn4, new(xPositions[10], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        // Coverage gets its own 85-wide size instead of one of the shared sizes above.
        var titleTableColumn14 = ReportCellFactory.CreateLabel("Coverage", font, new SizeF(85, 20), new(xPositions[11], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);
        var titleTableColumn16 = ReportCellFactory.CreateLabel("Used", font, sizeTableColumn2, new(xPositions[12], yPos1), 0, BorderSides.None, TextAlignment.BottomCenter);

        // Rec starts at the Genotype title's x (210), so the sub-titles sit directly under it.
        var titleRec = ReportCellFactory.CreateLabel("Rec", ReportTheme.SegoeUi7Regular, sizeTableColumn4Head2, new(xPositions[3], yPos2), 0, BorderSides.None, TextAlignment.BottomCenter);
        // Don is shifted right by one sub-title width: 210 + 35 = 245. This matches the two
        // 35-wide genotype cells that each row places at offsets 210 and 245.
        var titleDon = ReportCellFactory.CreateLabel("Don", ReportTheme.SegoeUi7Regular, sizeTableColumn4Head2, new(xPositions[3] + sizeTableColumn4Head2.Width, yPos2), 0, BorderSides.None, TextAlignment.BottomCenter);
        var lineBottom = ReportCellFactory.CreateLine(80, 0, 720, 2);

        //header
        var band = new DetailReportBand { Name = "HeaderBand" };

        //header section
        var header = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = sizeTableColumn4.Height,
        };
        // Each label carries its own location, so the order in which the controls are added does
        // not set the column order.
        header.Controls.Add(titleTableColumn1);
        header.Controls.Add(titleTableColumn11);
        header.Controls.Add(titleTableColumn4);
        header.Controls.Add(titleTableColumn7);
        header.Controls.Add(titleTableColumn3);
        header.Controls.Add(titleTableColumn5);
        header.Controls.Add(titleTableColumn9);
        header.Controls.Add(titleTableColumn8);
        header.Controls.Add(titleTableColumn10);
        header.Controls.Add(titleTableColumn12);
        header.Controls.Add(titleTableColumn13);
        header.Controls.Add(titleTableColumn14);
        header.Controls.Add(titleTableColumn16);
        header.Controls.Add(titleRec);
        header.Controls.Add(titleDon);
        header.Controls.Add(lineBottom);

        // The titles live in a group header inside the detail report band, with an empty detail
        // band added after it.
        band.Bands.Add(header);

        //detail section
        band.Bands.Add(new DetailBand { Name = "MonitoringSampleTableHeader" });

        return band;
    }

    /// <summary>
    /// Builds the section for one marker type: a group header giving the type and the number of its
    /// markers, followed by a detail band holding one table row per marker of that type. It is
    /// called once per marker type, and types with no markers produce an empty band.
    /// </summary>
    public static DetailReportBand GetMonitoringSampleTableBand(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings,
        SelectedIndividual selectedIndividual, float tableSize, MarkerType markerType)
    {
        GroupHeaderBand group;
        DetailBand detail;
        XRTable monitoringSampleTable;
        // The band name includes the marker type, for example
        // "MonitoringSampleDetailsInformative", so sections for different types get different
        // names.
        var monitoringSampleDetail = new DetailReportBand { Name = $"MonitoringSampleDetails{markerType}" };
        // Uses the same filter as the table builders, so the count shown in the group title equals
        // the number of rows in the table.
        var markersInfoCount = sample.Markers.Count(x => x.MarkerType == markerType);
        // If the sample has no markers of this type, the band comes back with no child bands: no
        // title and no table for that type.
        if (markersInfoCount == 0)
        {
            return monitoringSampleDetail;
        }

        group = new GroupHeaderBand();
        // The title reads "{markerType} markers ({count})", for example "Identity markers (4)"
        // when four markers have that type.
        group = GetGroupHeaderBand(markerType, markersInfoCount);
        detail = new DetailBand
        {
            Name = "MonitoringSampleDetail"
        };
        // Each marker type fills the Chimerism, VAF and Used columns by a different rule. Any type
        // not listed falls back to the informative (Class1) layout.
        monitoringSampleTable = markerType switch
        {
            MarkerType.Informative => GetClass1MonitoringSampleTable(project, sample, settings, selectedIndividual, tableSize, markerType),
            MarkerType.Identity => GetClass2MonitoringSampleTable(project, sample, settings, selectedIndividual, tableSize, markerType),
            MarkerType.Uninformative => GetClass3MonitoringSampleTable(project, sample, settings, selectedIndividual, tableSize, markerType),
            _ => GetClass1MonitoringSampleTable(project, sample, settings, selectedIndividual, tableSize, markerType),
        };
        detail.Controls.Add(monitoringSampleTable);
        // The group header is added before the detail band, so the type title prints above its
        // table.
        monitoringSampleDetail.Bands.AddRange(new Band[] { group, detail });

        return monitoringSampleDetail;
    }

    /// <summary>
    /// Builds a one-line band naming the VAF correction array file of the timepoint that holds this
    /// sample. It reads no marker data and does not depend on the marker table bands.
    /// </summary>
    public static DetailReportBand GetMonitoringSampleVAFCorrectionInfoBand(ProjectHLALoss project, MonitoringSampleHLALoss sample)
    {
        var vafCorrectionDatasetInfo = new DetailReportBand { Name = "VAFCorrectionDatasetInfo" };

        var vafCorrectionDetail = new DetailBand { Name = "VAFCorrectionDatasetBand" };
        // The file name comes from the timepoint that the project finds for this sample's ID. The
        // label is 650 wide and sits 10 below the top of the band.
        var labelVafCorrectionDataset = ReportCellFactory.CreateLabel($"VAF correction dataset: {project.FindTimepointBySampleID(sample.SampleID).CorrectionArray.FileName}", ReportTheme.SegoeUi10Regular, new(650, 20), new(0, 10), 0, BorderSides.None, TextAlignment.MiddleLeft);

        vafCorrectionDetail.Controls.Add(labelVafCorrectionDataset);
        vafCorrectionDatasetInfo.Bands.AddRange(new Band[] { vafCorrectionDetail });

        return vafCorrectionDatasetInfo;
    }

    #region private group

    /// <summary>
    /// Builds the title header for one marker-type section. The caller supplies the marker count,
    /// so this method does not look at the sample.
    /// </summary>
    private static GroupHeaderBand GetGroupHeaderBand(MarkerType markerType, int markersInfoCount)
    {
        // The marker type enum name is printed as it stands, followed by the count in brackets.
        var titleLabMarkers = ReportCellFactory.CreateLabel($"{markerType} markers ({markersInfoCount})", ReportTheme.SegoeUi9BoldAlt, new(310, 20), new(0, 20), 0, BorderSides.None, TextAlignment.MiddleLeft);

        var header = new GroupHeaderBand
        {
            Name = "GroupHeaderMonitoringSample",
            HeightF = 15
        };
        header.Controls.Add(titleLabMarkers);
        // The starting height of 15 is replaced by the label's own height, so the band is exactly
        // as tall as its title.
        header.HeightF = titleLabMarkers.HeightF;

        return header;
    }

    #endregion

    #region private table

    /// <summary>
    /// Table for informative markers, and for any marker type the caller's switch does not list.
    /// Every row shows the chimerism percentage, leaves VAF blank and shows the Used flag as a
    /// checkbox. Each row holds 14 cells in the same order as the header titles.
    /// </summary>
    private static XRTable GetClass1MonitoringSampleTable(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,
        float tableSize, MarkerType markerType)
    {
        SizeF sizeTableColumn4 = new SizeF(50, 20);
        SizeF sizeTableColumn7 = new SizeF(70, 20);
        SizeF sizeTableColumn4Head2 = new SizeF(35, 20);
        SizeF sizeTableColumn111 = new SizeF(80, 20);
        SizeF sizeTableColumn14 = new SizeF(60, 20);
        SizeF sizeTableColumn1 = new SizeF(90, 20);
        var sizeTableCell = 20;

        var font = ReportTheme.SegoeUi10Regular;
        var fontSize = 9f;
        var fontStyle = FontStyle.Regular;
        var textAlignment = TextAlignment.MiddleCenter;

        // The table sits at the top-left of its detail band, and its rows come only from the loop
        // below.
        XRTable table = new XRTable();
        var decimalPoints = settings.SelectedNumberOfDecimalPoints;

        // Rows are added between BeginInit and EndInit, and AdjustSize runs before EndInit, so the
        // table is sized to its cells after all rows exist.
        table.BeginInit();
        table.LocationF = new(0, 0);
        table.Borders = BorderSide.Bottom;

        // Rows follow the order of sample.Markers, keeping only markers of the requested type.
        foreach (var markerInfo in sample.Markers.Where(x => x.MarkerType == markerType))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell tableColumnMarkerId = ReportCellFactory.CreateTextCell(markerInfo.SNPID, sizeTableColumn1.Width, font.Name, fontSize, fontStyle, TextAlignment.BottomLeft, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnMarkerId);

            // Chimerism is taken from the recipient or the donor figure, depending on
            // selectedIndividual; see GetPercentChimerism.
            XRTableCell tableColumnPercentChimerism = ReportCellFactory.CreateTextCell(GetPercentChimerism(markerInfo, selectedIndividual, settings), sizeTableColumn7.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnPercentChimerism);

            // VAF is left empty for this marker type, but the cell is still added so the later
            // cells stay under their titles.
            XRTableCell tableColumnVAF = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVAF);

            // Every marker shown must have a record in the informativity table whose MarkerID
            // equals its SNPID. First throws InvalidOperationException when there is none, and
            // when there are duplicates only the first one is used.
            var informativityRecord = sample.InformativityTable.First(x => x.MarkerID == markerInfo.SNPID);
            // Recipient and donor genotypes each take half of the 70-wide Genotype column, 35
            // each, matching the Rec and Don sub-titles.
            XRTableCell tableColumnGenotypeRec = ReportCellFactory.CreateTextCell(informativityRecord.RecipientStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeRec);

            XRTableCell tableColumnGenotypeDon = ReportCellFactory.CreateTextCell(informativityRecord.DonorStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeDon);

            // REF, ALT, UNK, CONFL and total hit counts are passed to the cell as stored on the
            // marker.
            XRTableCell tableColumnVafREF = ReportCellFactory.CreateTextCell(markerInfo.REF_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafREF);

            XRTableCell tableColumnVafALT = ReportCellFactory.CreateTextCell(markerInfo.ALT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafALT);

            XRTableCell tableColumnVafUNK = ReportCellFactory.CreateTextCell(markerInfo.UNK_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafUNK);

            XRTableCell tableColumnVafConfl = ReportCellFactory.CreateTextCell(markerInfo.CONFL_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafConfl);

            XRTableCell tableColumnVafTot = ReportCellFactory.CreateTextCell(markerInfo.TOT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafTot);

            // The three flag columns (SMU, Noise, Coverage) are picture cells.
            // MarkerIconConverters turns each marker flag into the image to show.
            XRTableCell tableColumnSampleMixupToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasSampleMixupToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnSampleMixupToPack);
            XRTableCell tableColumnBackgroundNoiseToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasBackgroundNoiseToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnBackgroundNoiseToPack);
            XRTableCell tableColumnLowCoverageToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasLowCoverageToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnLowCoverageToPack);

            // Only this builder shows Used as a checkbox; the identity and uninformative builders
            // leave the column as blank text.
            XRTableCell tableColumnUsed = ReportCellFactory.CreateCheckBoxCell(MarkerIconConverters.ConvertIsUsedToCheckBox(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnUsed);

            table.Rows.Add(row);
        }

        // AdjustSize fits the table to the total width of its cells: 90 + 70 + 50 + 35 + 35 + 9 ×
        // 50 = 730.
        table.AdjustSize();
        table.EndInit();

        return table;
    }

    /// <summary>
    /// Table for identity markers. Each row shows either the chimerism percentage or the VAF,
    /// depending on whether the marker itself is flagged informative, and leaves the Used column
    /// blank.
    /// </summary>
    private static XRTable GetClass2MonitoringSampleTable(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,
        float tableSize, MarkerType markerType)
    {
        SizeF sizeTableColumn4 = new SizeF(50, 20);
        SizeF sizeTableColumn7 = new SizeF(70, 20);
        SizeF sizeTableColumn4Head2 = new SizeF(35, 20);
        SizeF sizeTableColumn111 = new SizeF(80, 20);
        SizeF sizeTableColumn14 = new SizeF(60, 20);
        SizeF sizeTableColumn1 = new SizeF(90, 20);
        var sizeTableCell = 20;

        var font = ReportTheme.SegoeUi10Regular;
        var fontSize = 9f;
        var fontStyle = FontStyle.Regular;
        var textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        var decimalPoints = settings.SelectedNumberOfDecimalPoints;

        table.BeginInit();
        table.LocationF = new(0, 0);
        table.Borders = BorderSide.Bottom;

        foreach (var markerInfo in sample.Markers.Where(x => x.MarkerType == markerType))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell tableColumnMarkerId = ReportCellFactory.CreateTextCell(markerInfo.SNPID, sizeTableColumn1.Width, font.Name, fontSize, fontStyle, TextAlignment.BottomLeft, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnMarkerId);
            // An informative identity marker gets chimerism with a blank VAF, as in the
            // informative table. Any other identity marker gets a blank chimerism and a VAF value,
            // as in the uninformative table.
            if (markerInfo.IsInformative)
            {
                XRTableCell tableColumnPercentChimerism = ReportCellFactory.CreateTextCell(GetPercentChimerism(markerInfo, selectedIndividual, settings), sizeTableColumn7.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
                row.Cells.Add(tableColumnPercentChimerism);

                XRTableCell tableColumnVAF = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
                row.Cells.Add(tableColumnVAF);
            }
            else
            {
                XRTableCell tableColumnPercentChimerism = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn7.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
                row.Cells.Add(tableColumnPercentChimerism);

                XRTableCell tableColumnVAF = ReportCellFactory.CreateTextCell(GetVAF(markerInfo, selectedIndividual, settings), sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
                row.Cells.Add(tableColumnVAF);
            }

            // Same precondition as in the informative table: First throws if the informativity
            // table has no record for this SNPID.
            var informativityRecord = sample.InformativityTable.First(x => x.MarkerID == markerInfo.SNPID);
            XRTableCell tableColumnGenotypeRec = ReportCellFactory.CreateTextCell(informativityRecord.RecipientStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeRec);

            XRTableCell tableColumnGenotypeDon = ReportCellFactory.CreateTextCell(informativityRecord.DonorStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeDon);

            XRTableCell tableColumnVafREF = ReportCellFactory.CreateTextCell(markerInfo.REF_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafREF);

            XRTableCell tableColumnVafALT = ReportCellFactory.CreateTextCell(markerInfo.ALT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafALT);

            XRTableCell tableColumnVafUNK = ReportCellFactory.CreateTextCell(markerInfo.UNK_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafUNK);

            XRTableCell tableColumnVafConfl = ReportCellFactory.CreateTextCell(markerInfo.CONFL_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafConfl);

            XRTableCell tableColumnVafTot = ReportCellFactory.CreateTextCell(markerInfo.TOT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafTot);

            XRTableCell tableColumnSampleMixupToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasSampleMixupToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnSampleMixupToPack);
            XRTableCell tableColumnBackgroundNoiseToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasBackgroundNoiseToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnBackgroundNoiseToPack);
            XRTableCell tableColumnLowCoverageToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasLowCoverageToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnLowCoverageToPack);

            // The blank Used cell keeps each row at 14 cells, so the columns stay under the header
            // titles.
            XRTableCell tableColumnUsed = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnUsed);

            table.Rows.Add(row);
        }

        table.AdjustSize();
        table.EndInit();

        return table;
    }

    /// <summary>
    /// Table for uninformative markers. Chimerism is always blank, VAF is always shown, and the
    /// Used column is blank, so the only column these rows fill differently from the informative
    /// layout is VAF.
    /// </summary>
    private static XRTable GetClass3MonitoringSampleTable(ProjectHLALoss project, MonitoringSampleHLALoss sample, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,
        float tableSize, MarkerType markerType)
    {
        SizeF sizeTableColumn4 = new SizeF(50, 20);
        SizeF sizeTableColumn7 = new SizeF(70, 20);
        SizeF sizeTableColumn4Head2 = new SizeF(35, 20);
        SizeF sizeTableColumn111 = new SizeF(80, 20);
        SizeF sizeTableColumn14 = new SizeF(60, 20);
        SizeF sizeTableColumn1 = new SizeF(90, 20);
        var sizeTableCell = 20;

        var font = ReportTheme.SegoeUi10Regular;
        var fontSize = 9f;
        var fontStyle = FontStyle.Regular;
        var textAlignment = TextAlignment.MiddleCenter;

        XRTable table = new XRTable();
        var decimalPoints = settings.SelectedNumberOfDecimalPoints;

        table.BeginInit();
        table.LocationF = new(0, 0);
        table.Borders = BorderSide.Bottom;

        foreach (var markerInfo in sample.Markers.Where(x => x.MarkerType == markerType))
        {
            XRTableRow row = new XRTableRow();
            XRTableCell tableColumnMarkerId = ReportCellFactory.CreateTextCell(markerInfo.SNPID, sizeTableColumn1.Width, font.Name, fontSize, fontStyle, TextAlignment.BottomLeft, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnMarkerId);

            // The chimerism cell is added with empty text so that VAF and the later columns keep
            // their positions.
            XRTableCell tableColumnPercentChimerism = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn7.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnPercentChimerism);

            // Uninformative markers are reported by their variant allele frequency instead of a
            // chimerism percentage.
            XRTableCell tableColumnVAF = ReportCellFactory.CreateTextCell(GetVAF(markerInfo, selectedIndividual, settings), sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVAF);

            // Same rule as in the other two builders: every marker needs an informativity record
            // with a matching MarkerID, or First throws.
            var informativityRecord = sample.InformativityTable.First(x => x.MarkerID == markerInfo.SNPID);
            XRTableCell tableColumnGenotypeRec = ReportCellFactory.CreateTextCell(informativityRecord.RecipientStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeRec);

            XRTableCell tableColumnGenotypeDon = ReportCellFactory.CreateTextCell(informativityRecord.DonorStat, sizeTableColumn7.Width / 2, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnGenotypeDon);

            XRTableCell tableColumnVafREF = ReportCellFactory.CreateTextCell(markerInfo.REF_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafREF);

            XRTableCell tableColumnVafALT = ReportCellFactory.CreateTextCell(markerInfo.ALT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafALT);

            XRTableCell tableColumnVafUNK = ReportCellFactory.CreateTextCell(markerInfo.UNK_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafUNK);

            XRTableCell tableColumnVafConfl = ReportCellFactory.CreateTextCell(markerInfo.CONFL_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafConfl);

            XRTableCell tableColumnVafTot = ReportCellFactory.CreateTextCell(markerInfo.TOT_HITS, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnVafTot);

            XRTableCell tableColumnSampleMixupToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasSampleMixupToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnSampleMixupToPack);
            XRTableCell tableColumnBackgroundNoiseToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasBackgroundNoiseToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnBackgroundNoiseToPack);
            XRTableCell tableColumnLowCoverageToPack = ReportCellFactory.CreatePictureCell(MarkerIconConverters.HasLowCoverageToPackIconConverter(markerInfo), sizeTableColumn4.Width, BorderSides.All);
            row.Cells.Add(tableColumnLowCoverageToPack);

            // Used is left blank for uninformative markers, but the cell keeps the row at 14
            // cells.
            XRTableCell tableColumnUsed = ReportCellFactory.CreateTextCell(string.Empty, sizeTableColumn4.Width, font.Name, fontSize, fontStyle, textAlignment, sizeTableCell, BorderSides.All, 0);
            row.Cells.Add(tableColumnUsed);

            table.Rows.Add(row);
        }

        table.AdjustSize();
        table.EndInit();

        return table;
    }

    #endregion

    #region private columns

    /// <summary>
    /// Picks which chimerism figure to print for the individual the report is about, formatted with
    /// the decimal point setting from the application settings.
    /// </summary>
    private static string GetPercentChimerism(MonitoringSampleMarkerHLALoss markerInfo, SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings)
    {
        // Only the Recipient value selects the recipient figure; any other SelectedIndividual
        // value falls through to the donor figure below.
        if (selectedIndividual == SelectedIndividual.Recipient)
        {
            return markerInfo.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }

        return markerInfo.ChimerismDonor.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    /// <summary>
    /// VAF is taken from the marker itself, whichever individual is selected, and formatted with
    /// the same decimal point setting as chimerism, so the two columns use the same precision.
    /// </summary>
    private static string GetVAF(MonitoringSampleMarkerHLALoss markerInfo, SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings)
    {
        return markerInfo.VAF.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    #endregion
}
