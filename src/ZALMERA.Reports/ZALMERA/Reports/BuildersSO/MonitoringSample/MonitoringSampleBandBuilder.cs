/*
 * Builds the DevExpress report bands for the marker-details section of a monitoring sample: a
 * "Marker details" title band, and one band per marker group with repeating column headers and one
 * table row per marker. A caller uses either the single-donor path (split by the IsInformative
 * flag) or the two-donor path (split by an InformativeForSO value). Each group band binds its
 * filtered marker list as DataSource and builds a starter table from the first marker. A
 * BeforePrint handler then swaps that table for one built from the row being printed. The header
 * labels and the vertical grid lines use fixed x positions that must match the summed cell widths
 * of the matching table builder, so a width change has to be made in both places.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model.Enums;


namespace ZALMERA.Reports.BuildersSO.MonitoringSample
{
    /// <summary>
    /// Stateless builder: every method is static and returns freshly created bands or tables. The
    /// one piece of shared state is the captured table variable inside each BeforePrint closure.
    /// </summary>
    public class MonitoringSampleBandBuilder
    {
        #region public methods

        /// <summary>
        /// Returns an empty DetailReportBand when no marker has the requested IsInformative value.
        /// Otherwise it returns a band holding the group header and a detail band that prints one
        /// 30-high row per marker. tableSize and projectSO are passed down to the table builders.
        /// </summary>
        public static DetailReportBand GetMonitoringSampleSingleTableBand(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, bool isInformative)
        {
            // The flag goes into the name, so it reads MonitoringSampleDetailsTrue or
            // MonitoringSampleDetailsFalse. This keeps the informative and uninformative bands
            // apart when both are added to one report.
            var band = new DetailReportBand() { Name = $"MonitoringSampleDetails{isInformative}" };

            int markersCnt = sample.Markers.Where(m => m.IsInformative == isInformative).Count();
            // The early return leaves the band with no DataSource and no child bands. That group's
            // header, with its count, then never shows for a sample with zero matching markers.
            if (markersCnt == 0)
                return band;

            // markersCnt goes into the header title, for example "Informative markers (12)".
            var headerBand = GetHeaderBand(isInformative, markersCnt);

            var detail = new DetailBand { Name = "MonitoringSampleDetail", HeightF = 30 };

            // The filter repeats the one used for markersCnt, so the list length equals the count
            // shown in the header.
            var markers = sample.Markers.Where(m => m.IsInformative == isInformative).ToList();
            // Binding the list as DataSource makes the detail band print once per marker.
            // band.GetCurrentRow() in the handler below then returns that marker.
            band.DataSource = markers;
            // The starter table is built from at most one marker. It gives the detail band a
            // control and a height before any row prints, and the grid lines below take their
            // height from it.
            var table = GetTable(projectSO, sample, settings, selectedIndividual, tableSize, isInformative, markers.Take(1));
            detail.Controls.Add(table);
            // Vertical separators sit at x = 510, 555, 600 and 670, the left edges of the SMU,
            // Noise, Coverage and Used columns. For the informative layout: 70 + 70 + 50 + 35 + 35
            // + 5 × 50 = 510, then + 45 = 555, + 45 = 600, + 70 = 670. They are sized once from
            // the starter table, and later per-row tables are not measured again.
            detail.Controls.Add(ReportCellFactory.CreateGridLine(510, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(555, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(600, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(670, 0, table.HeightF));

            // The detail band has no data bindings, so this handler rebuilds the table for each
            // printed row. It replaces the contents by hand instead of letting DevExpress bind
            // fields.
            detail.BeforePrint += (sender, e) =>
            {
                // When the current row is null or not a marker, the handler returns early. The
                // table from the previous row, or the starter table, then stays in place.
                if (band.GetCurrentRow() is not MonitoringSampleMarkerSO row) return;
                // table is the captured variable, so this removes whichever table the previous
                // call added. Without this step each row would pile another table onto the band.
                detail.Controls.Remove(table);
                table = GetTable(projectSO, sample, settings, selectedIndividual, tableSize, isInformative,
                    new[] { row });
                detail.Controls.Add(table);
                // Moves the new table behind the grid lines added earlier, so the separators are
                // drawn on top of the row rather than hidden under it.
                table.SendToBack();
            };

            // The order matters: the header comes before the detail within the group.
            band.Bands.AddRange(new Band[] { headerBand, detail });

            return band;
        }

        /// <summary>
        /// Gives the group title prefix used by the bool-based header; true yields "Informative
        /// markers".
        /// </summary>
        private static string GetTypeMarkers(bool isInformative)
        {
            return isInformative ? "Informative markers" : "Uninformative markers";
        }

        /// <summary>
        /// Builds a header 82 high. The group title sits at y = 20, the column titles at y = 40,
        /// and the Rec/Don sub-titles at y = 60 under Genotype. RepeatEveryPage repeats it on each
        /// page the group spans. GroupUnion.WithFirstDetail keeps it on the same page as the first
        /// marker row.
        /// </summary>
        static GroupHeaderBand GetHeaderBand(bool isInformative, int numberOfMarkers)
        {
            var textFont = ReportTheme.SegoeUi9Bold;
            var firstRow = 20f;
            var secondRow = 040f;
            var thirdRow = 060f;
            // The 50, 70 and 35 widths match the VAF, marker/percentage and recipient/donor cell
            // widths of the single-donor tables.
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var recDonSize = new SizeF(35, 20);
            // Left edge of each column, as running sums of the single-donor cell widths. Example:
            // 190 = 70 + 70 + 50 is where the two 35-wide genotype cells start, and 260 = 190 + 35
            // + 35 is REF. Entries 9 to 12 (510, 555, 600, 670) must stay equal to the grid-line x
            // values in both this header and the detail band.
            var columnPos = new List<float> { 0, 70, 140, 190, 260, 310, 360, 410, 460, 510, 555, 600, 670 }; 
            var groupHeaderBand = new GroupHeaderBand
            {
                Name = "GroupHeaderMonitoringSample",
                HeightF = 82,
                RepeatEveryPage = true,
                KeepTogether = true,
                GroupUnion = GroupUnion.WithFirstDetail
            };
            // The title is 310 wide and placed at the left edge on the first row, above the column
            // titles.
            var label = ReportCellFactory.CreateLabel($"{GetTypeMarkers(isInformative)} ({numberOfMarkers})", ReportTheme.SegoeUi9BoldAlt, new SizeF(310, 20), new PointF(0, firstRow), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var label1 = ReportCellFactory.CreateLabel("Marker Id", textFont, donorSize, new PointF(columnPos[0], secondRow), 0f, BorderSides.None, TextAlignment.BottomLeft);
            var label2 = ReportCellFactory.CreateLabel("% cfDNA", textFont, donorSize, new PointF(columnPos[1], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label3 = ReportCellFactory.CreateLabel("VAF", textFont, sampleSize, new PointF(columnPos[2], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label4 = ReportCellFactory.CreateLabel("Genotype", textFont, donorSize, new PointF(columnPos[3], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label5 = ReportCellFactory.CreateLabel("REF", textFont, sampleSize, new PointF(columnPos[4], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label6 = ReportCellFactory.CreateLabel("ALT", textFont, sampleSize, new PointF(columnPos[5], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label7 = ReportCellFactory.CreateLabel("UNK", textFont, sampleSize, new PointF(columnPos[6], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label8 = ReportCellFactory.CreateLabel("CONFL", textFont, sampleSize, new PointF(columnPos[7], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label9 = ReportCellFactory.CreateLabel("Total", textFont, sampleSize, new PointF(columnPos[8], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label10 = ReportCellFactory.CreateLabel("SMU", textFont, new SizeF(45, 20), new PointF(columnPos[9], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label11 = ReportCellFactory.CreateLabel("Noise", textFont, new SizeF(45, 20), new PointF(columnPos[10], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label12 = ReportCellFactory.CreateLabel("Coverage", textFont, new SizeF(70, 20), new PointF(columnPos[11], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label13 = ReportCellFactory.CreateLabel("Used", textFont, new SizeF(55, 20), new PointF(columnPos[12], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            // Rec sits at x = 190 and Don at 190 + 35 = 225. Together they split the 70-wide
            // Genotype title into the two 35-wide genotype cells of each row.
            var label14 = ReportCellFactory.CreateLabel("Rec", ReportTheme.SegoeUi7Regular, recDonSize, new PointF(columnPos[3], thirdRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label15 = ReportCellFactory.CreateLabel("Don", ReportTheme.SegoeUi7Regular, recDonSize, new PointF(columnPos[3] + recDonSize.Width, thirdRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            XRLine gLine = ReportCellFactory.CreateLine(80, 0, 720, 2);
            groupHeaderBand.Controls.Add(label);
            groupHeaderBand.Controls.Add(label1);
            groupHeaderBand.Controls.Add(label2);
            groupHeaderBand.Controls.Add(label3);
            groupHeaderBand.Controls.Add(label4);
            groupHeaderBand.Controls.Add(label5);
            groupHeaderBand.Controls.Add(label6);
            groupHeaderBand.Controls.Add(label7);
            groupHeaderBand.Controls.Add(label8);
            groupHeaderBand.Controls.Add(label9);
            groupHeaderBand.Controls.Add(label10);
            groupHeaderBand.Controls.Add(label11);
            groupHeaderBand.Controls.Add(label12);
            groupHeaderBand.Controls.Add(label13);
            groupHeaderBand.Controls.Add(label14);
            groupHeaderBand.Controls.Add(label15);
            groupHeaderBand.Controls.Add(gLine);
            // Uses the same x values as the detail grid lines. Each line starts at the
            // column-title row (y = 40) and runs 40 down, so the separators look continuous from
            // header into rows.
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(510, secondRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(555, secondRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(600, secondRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(670, secondRow, 40));
            return groupHeaderBand;
        }

        /// <summary>
        /// Returns the band that prints the "Marker details" title, 25 high, once above the marker
        /// groups. It carries no data source.
        /// </summary>
        public static DetailReportBand GetSingleHeaderBand()
        {
            var bandForHeader = new DetailReportBand { Name = "HeaderBand" };
            // The 200 × 25 label fills the 25-high group header exactly.
            var labelHeader =ReportCellFactory.CreateLabel("Marker details", ReportTheme.SegoeUi12Bold, new SizeF(200, 25), new PointF(0, 0), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            GroupHeaderBand groupHeader = new GroupHeaderBand
            {
                Name = "GroupHeaderMonitoringSampleTable",
                HeightF = 25
            };
            groupHeader.Controls.Add(labelHeader);
            bandForHeader.Bands.Add(groupHeader);

            // This detail band is empty and unnamed in content. The title is carried entirely by
            // the group header above.
            bandForHeader.Bands.Add(new DetailBand { Name = "MonitoringSampleTableHeader" });

            return bandForHeader;
        }

        /// <summary>
        /// Two-donor version of the single-table band. Uninformative selects the markers that are not
        /// informative, and every other value selects the markers whose InformativeFor equals it. A
        /// marker can therefore show up in the Uninformative group and also in a named group.
        /// </summary>
        public static DetailReportBand GetMonitoringSampleMultiTableBand(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, InformativeForSO informativeFor)
        {
            // The enum value's name is part of the band name, so each group band gets its own
            // name.
            var band = new DetailReportBand { Name = $"MonitoringSampleDetails{informativeFor}" };

            // Uninformative is a special value here. It tests the IsInformative flag, and every
            // other value is matched against InformativeFor.
            var markers = sample.Markers.Where(m => informativeFor == InformativeForSO.Uninformative ? !m.IsInformative : m.InformativeFor == informativeFor).ToList();
            int markersCnt = markers.Count;
            // As in the single-donor path, a group with no markers gets an empty band with no
            // header.
            if (markersCnt == 0)
                return band;

            // The InformativeForSO argument selects the two-donor header overload.
            var headerBand = GetHeaderBand(informativeFor, markersCnt);

            var detail = new DetailBand { Name = "MonitoringSampleDetail", HeightF = 30 };

            // Each filtered marker becomes one printed detail row. GetCurrentRow() in the handler
            // reads from this list.
            band.DataSource = markers;
            // Overload resolution on informativeFor sends this to the two-donor GetTable. The
            // starter table built from the first marker provides the height used by the grid
            // lines.
            var table = GetTable(projectSO, sample, settings, selectedIndividual, tableSize, informativeFor, markers.Take(1));
            detail.Controls.Add(table);
            // The separators move to 525, 570, 615 and 675 because the two-donor row is wider
            // before SMU. That is 65 + 65 + 35 + 3 × 35 + 3 × 50 + 55 + 50 = 525, then + 45 = 570,
            // + 45 = 615, + 60 = 675.
            detail.Controls.Add(ReportCellFactory.CreateGridLine(525, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(570, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(615, 0, table.HeightF));
            detail.Controls.Add(ReportCellFactory.CreateGridLine(675, 0, table.HeightF));

            // Same per-row rebuild as the single-donor band. The new table is built with
            // informativeFor, so the uninformative or informative two-donor layout stays the same
            // for every row of the group.
            detail.BeforePrint += (sender, e) =>
            {
                // A null or non-marker row leaves the previously added table showing.
                if (band.GetCurrentRow() is not MonitoringSampleMarkerSO row) return;
                detail.Controls.Remove(table);
                table = GetTable(projectSO, sample, settings, selectedIndividual, tableSize, informativeFor, new[] { row });
                detail.Controls.Add(table);
                // Keeps the grid lines drawn above the freshly added table.
                table.SendToBack();
            };

            band.Bands.AddRange(new Band[] { headerBand, detail });

            return band;
        }

        /// <summary>
        /// Two-donor header, laid out like the single-donor one. The group title is at y = 20, the
        /// column titles at y = 40, and the Rec/Don1/Don2 sub-titles at y = 60.
        /// </summary>
        private static GroupHeaderBand GetHeaderBand(InformativeForSO informativeFor, int numberOfMarkers)
        {
            var textFont = ReportTheme.SegoeUi9Bold;
            var firstRow = 40f;
            var secondRow = 60f;
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var recDonSize = new SizeF(35, 20);
            // Running sums of the two-donor informative cell widths. For example, 165 = 65 + 65 +
            // 35, and 270 = 165 + 3 × 35 for the three genotype cells. Entries 9 to 12 match the
            // grid lines of this header and of the two-donor detail band.
            var columnPos = new List<float> { 0, 65, 130, 165, 270, 320, 370, 420, 475, 525, 570, 615, 675 }; 
            var groupHeaderBand = new GroupHeaderBand
            {
                Name = "GroupHeaderMonitoringSample",
                HeightF = 82,
                RepeatEveryPage = true,
                KeepTogether = true,
                GroupUnion = GroupUnion.WithFirstDetail
            };
            // The title uses the enum name directly, for example "Uninformative markers (4)" for
            // the Uninformative value.
            var label = ReportCellFactory.CreateLabel($"{informativeFor} markers ({numberOfMarkers})", ReportTheme.SegoeUi9BoldAlt, new SizeF(310, 20), new PointF(0, 20), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var label1 = ReportCellFactory.CreateLabel("Marker Id", textFont, new SizeF(65, 20), new PointF(columnPos[0], firstRow), 0f, BorderSides.None, TextAlignment.BottomLeft);
            var label2 = ReportCellFactory.CreateLabel("% cfDNA", textFont, new SizeF(65, 20), new PointF(columnPos[1], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label3 = ReportCellFactory.CreateLabel("VAF", textFont, recDonSize, new PointF(columnPos[2], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            // The Genotype title is 105 wide, spanning the three 35-wide genotype cells from x =
            // 165 to 270.
            var label4 = ReportCellFactory.CreateLabel("Genotype", textFont, new SizeF(105, 20), new PointF(columnPos[3], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label5 = ReportCellFactory.CreateLabel("REF", textFont, sampleSize, new PointF(columnPos[4], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label6 = ReportCellFactory.CreateLabel("ALT", textFont, sampleSize, new PointF(columnPos[5], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label7 = ReportCellFactory.CreateLabel("UNK", textFont, sampleSize, new PointF(columnPos[6], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label8 = ReportCellFactory.CreateLabel("CONFL", textFont, new SizeF(55, 20), new PointF(columnPos[7], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label9 = ReportCellFactory.CreateLabel("Total", textFont, sampleSize, new PointF(columnPos[8], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label10 = ReportCellFactory.CreateLabel("SMU", textFont, new SizeF(45, 20), new PointF(columnPos[9], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label11 = ReportCellFactory.CreateLabel("Noise", textFont, new SizeF(45, 20), new PointF(columnPos[10], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label12 = ReportCellFactory.CreateLabel("Coverage", textFont, new SizeF(60, 20), new PointF(columnPos[11], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var label13 = ReportCellFactory.CreateLabel("Used", textFont, new SizeF(55, 20), new PointF(columnPos[12], firstRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            // Rec starts at 165, the first genotype cell.
            var label14 = ReportCellFactory.CreateLabel("Rec", ReportTheme.SegoeUi7Regular, recDonSize, new PointF(columnPos[3], secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            // Don1 starts at 165 + 35 = 200.
            var label15 = ReportCellFactory.CreateLabel("Don1", ReportTheme.SegoeUi7Regular, recDonSize, new PointF(columnPos[3] + recDonSize.Width, secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            // Don2 starts at 165 + 70 = 235, using donorSize.Width (70), which equals two 35-wide
            // cells.
            var label16 = ReportCellFactory.CreateLabel("Don2", ReportTheme.SegoeUi7Regular, recDonSize, new PointF(columnPos[3] + donorSize.Width, secondRow), 0f, BorderSides.None, TextAlignment.BottomCenter);
            var gline = ReportCellFactory.CreateLine(80, 0, 720, 2);
            groupHeaderBand.Controls.Add(label);
            groupHeaderBand.Controls.Add(label1);
            groupHeaderBand.Controls.Add(label2);
            groupHeaderBand.Controls.Add(label3);
            groupHeaderBand.Controls.Add(label4);
            groupHeaderBand.Controls.Add(label5);
            groupHeaderBand.Controls.Add(label6);
            groupHeaderBand.Controls.Add(label7);
            groupHeaderBand.Controls.Add(label8);
            groupHeaderBand.Controls.Add(label9);
            groupHeaderBand.Controls.Add(label10);
            groupHeaderBand.Controls.Add(label11);
            groupHeaderBand.Controls.Add(label12);
            groupHeaderBand.Controls.Add(label13);
            groupHeaderBand.Controls.Add(label14);
            groupHeaderBand.Controls.Add(label15);
            groupHeaderBand.Controls.Add(label16);
            groupHeaderBand.Controls.Add(gline);
            // Each line starts at firstRow (40) and runs 40 down, matching the detail separators
            // at the same x values.
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(525, firstRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(570, firstRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(615, firstRow, 40));
            groupHeaderBand.Controls.Add(ReportCellFactory.CreateGridLine(675, firstRow, 40));
            return groupHeaderBand;
        }

        /// <summary>
        /// Two-donor counterpart of GetSingleHeaderBand. It builds the same 25-high "Marker
        /// details" title band with an empty detail band.
        /// </summary>
        public static DetailReportBand GetTableHeaderMulti()
        {
            var bandForHeader = new DetailReportBand { Name = "HeaderBand" };
            var labelHeader =ReportCellFactory.CreateLabel("Marker details", ReportTheme.SegoeUi12Bold, new SizeF(200, 25), new PointF(0, 0), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            GroupHeaderBand groupHeader = new GroupHeaderBand
            {
                Name = "GroupHeaderMonitoringSampleTable",
                HeightF = 25
            };
            groupHeader.Controls.Add(labelHeader);
            bandForHeader.Bands.Add(groupHeader);

            // The detail band holds no controls; it only completes the band structure next to the
            // group header.
            bandForHeader.Bands.Add(new DetailBand { Name = "MonitoringSampleTableHeader" });

            return bandForHeader;
        }

        #endregion

        #region private methods

        /// <summary>
        /// true uses the informative layout, which shows the percentage and the Used flag. false
        /// uses the uninformative layout, which shows VAF and leaves those two blank.
        /// </summary>
        private static XRTable GetTable(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, bool isInformative, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            if (isInformative)
                return GetTableForInformative(projectSO, sample, settings, selectedIndividual, tableSize, markers);

            return GetTableForUninformative(projectSO, sample, settings, selectedIndividual, tableSize, markers);
        }

        /// <summary>
        /// Returns one table with one row per marker in markers. The BeforePrint handler always
        /// passes a single marker. Cell widths total 725: 70, 70, 50, 35, 35, 5 × 50, 45, 45, 70,
        /// 55. They must match the header positions from GetHeaderBand(bool, int).
        /// </summary>
        private static XRTable GetTableForInformative(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var recDonSize = new SizeF(35, 20);
            var infoSize = new SizeF(45, 20);
            var rowHeight = 30f;
            var textFont = ReportTheme.SegoeUi9Regular;
            var fontSize = 9f;
            var boldStyle = FontStyle.Regular;
            var italicStyle = FontStyle.Bold;
            var alignment = TextAlignment.MiddleCenter;
            var table = new XRTable();
            var overallDecPoint = settings.SelectedNumberOfDecimalPoints;
            // The cells are added between BeginInit and EndInit so the table lays itself out once.
            // AdjustSize runs first, so the table takes the size of the rows added.
            table.BeginInit();
            table.LocationF = new PointF(0, 0);
            table.Borders = BorderSide.Bottom;
            // With an empty markers sequence, the table is returned with no rows.
            foreach (var m in markers)
            {
                var row = new XRTableRow
                {
                    HeightF = rowHeight
                };
                XRTableCell cell = ReportCellFactory.CreateTextCell(m.SNPID, donorSize.Width, textFont.Name, fontSize, boldStyle, TextAlignment.MiddleLeft, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell);
                // Percentage column: for SelectedIndividual.Recipient it shows ChimerismRecipient,
                // and for every other value it shows Chimerism. It uses italicStyle, which holds
                // FontStyle.Bold.
                XRTableCell cell1 = ReportCellFactory.CreateTextCell(GetChimerizmString(m, selectedIndividual, settings), donorSize.Width, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell1);
                // The VAF column stays blank in the informative layout, though it keeps its 50
                // width so later columns line up.
                XRTableCell cell2 = ReportCellFactory.CreateTextCell(string.Empty, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell2);
                // First throws InvalidOperationException when InformativityTable has no entry
                // whose MarkerID equals the marker's SNPID. Every listed marker therefore needs an
                // entry. The table is searched again for each stat cell.
                XRTableCell cell3 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).RecipientStat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell3);
                XRTableCell cell4 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor1Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell4);
                XRTableCell cell5 = ReportCellFactory.CreateTextCell(m.REF_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell5);
                XRTableCell cell6 = ReportCellFactory.CreateTextCell(m.ALT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell6);
                XRTableCell cell7 = ReportCellFactory.CreateTextCell(m.UNK_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell7);
                XRTableCell cell8 = ReportCellFactory.CreateTextCell(m.CONFL_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell8);
                XRTableCell cell9 = ReportCellFactory.CreateTextCell(m.TOT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell9);
                // The SMU, Noise and Coverage cells show the icon that SampleMarkerIconFactory
                // returns for this marker, in cells 45, 45 and 70 wide.
                XRTableCell cell10 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetSampleMixupIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell10);
                XRTableCell cell11 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetBackgroundNoiseIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell11);
                XRTableCell cell12 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetLowCoverageIcon(m), donorSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell12);
                // The 55 width matches the 55-wide Used title in the single-donor header.
                XRTableCell yesNo = ReportCellFactory.CreateTextCell(m.IsUsed ? "Yes" : "No", 55, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(yesNo);

                table.Rows.Add(row);
            }

            // AdjustSize sets the table's size, which the starter table passes on as the grid-line
            // height.
            table.AdjustSize();
            table.EndInit();
            return table;
        }
        /// <summary>
        /// Same column widths as the informative single-donor table up to Coverage. The percentage
        /// cell is blank, VAF is filled, and the last cell is a 50-wide blank instead of the
        /// 55-wide Yes/No.
        /// </summary>
        private static XRTable GetTableForUninformative(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var rowHeight = 30f;
            var textFont = ReportTheme.SegoeUi9Regular;
            var fontSize = 9f;
            var boldStyle = FontStyle.Regular;
            var italicStyle = FontStyle.Bold;
            var alignment = TextAlignment.MiddleCenter;
            var recDonSize = new SizeF(35, 20);
            var infoSize = new SizeF(45, 20);
            var table = new XRTable();
            var overallDecPoint = settings.SelectedNumberOfDecimalPoints;
            table.BeginInit();
            table.LocationF = new PointF(0, 0);
            table.Borders = BorderSide.Bottom;
            foreach (var m in markers)
            {
                var row = new XRTableRow
                {
                    HeightF = rowHeight
                };
                XRTableCell cell = ReportCellFactory.CreateTextCell(m.SNPID, donorSize.Width, textFont.Name, fontSize, boldStyle, TextAlignment.MiddleLeft, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell);
                // The percentage cell is kept blank but still takes 70 width, so VAF stays under
                // its header at x = 140.
                XRTableCell cell1 = ReportCellFactory.CreateTextCell(string.Empty, donorSize.Width, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell1);
                // VAF is formatted with the configured number of decimal points. For uninformative
                // markers it does not depend on selectedIndividual.
                XRTableCell cell2 = ReportCellFactory.CreateTextCell(GetVAFStr(m, selectedIndividual, settings), sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell2);
                XRTableCell cell3 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).RecipientStat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell3);
                XRTableCell cell4 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor1Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell4);
                XRTableCell cell6 = ReportCellFactory.CreateTextCell(m.REF_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell6);
                XRTableCell cell7 = ReportCellFactory.CreateTextCell(m.ALT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell7);
                XRTableCell cell8 = ReportCellFactory.CreateTextCell(m.UNK_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell8);
                XRTableCell cell9 = ReportCellFactory.CreateTextCell(m.CONFL_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell9);
                XRTableCell cell10 = ReportCellFactory.CreateTextCell(m.TOT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell10);
                XRTableCell cell11 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetSampleMixupIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell11);
                XRTableCell cell12 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetBackgroundNoiseIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell12);
                XRTableCell cell13 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetLowCoverageIcon(m), donorSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell13);
                // A blank cell in the Used position, so the row keeps the same number of cells as
                // the informative layout.
                XRTableCell cell14 = ReportCellFactory.CreateTextCell(string.Empty, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell14);

                table.Rows.Add(row);
            }

            table.AdjustSize();
            table.EndInit();
            return table;
        }
        /// <summary>
        /// Uninformative uses the uninformative two-donor layout, and every other value uses the informative
        /// one.
        /// </summary>
        private static XRTable GetTable(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, InformativeForSO informativeFor, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            if (informativeFor == InformativeForSO.Uninformative)
                return GetTableMulti(projectSO, sample, settings, selectedIndividual, tableSize, markers);

            return GetTableMulti(projectSO, sample, settings, selectedIndividual, tableSize, informativeFor, markers);
        }

        /// <summary>
        /// Two-donor informative row. Widths are 65, 65, 35, 35, 35, 35, 50, 50, 50, 55, 50, 45,
        /// 45, 60, 50, summing to 725. The informativeFor parameter does not change the cells built
        /// here.
        /// </summary>
        private static XRTable GetTableMulti(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, InformativeForSO informativeFor, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var recDonSize = new SizeF(35, 20);
            var infoSize = new SizeF(45, 20);
            var rowHeight = 30f;
            var textFont = ReportTheme.SegoeUi9Regular;
            var fontSize = 9f;
            var boldStyle = FontStyle.Regular;
            var italicStyle = FontStyle.Bold;
            var alignment = TextAlignment.MiddleCenter;
            var table = new XRTable();
            var overallDecPoint = settings.SelectedNumberOfDecimalPoints;
            table.BeginInit();
            table.LocationF = new PointF(0, 0);
            table.Borders = BorderSide.Bottom;
            foreach (var m in markers)
            {
                var row = new XRTableRow
                {
                    HeightF = rowHeight
                };
                // The marker id is 65 wide, narrower than the 70 in the single-donor layout, to
                // make room for the third genotype cell.
                XRTableCell cell = ReportCellFactory.CreateTextCell(m.SNPID, 65, textFont.Name, fontSize, boldStyle, TextAlignment.MiddleLeft, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell);
                // This prints Chimerism with the configured decimal points whatever
                // selectedIndividual is. In the single-donor path, by contrast, Recipient switches
                // the value to ChimerismRecipient.
                XRTableCell cell1 = ReportCellFactory.CreateTextCell(GetMarkerGenotypeStr(m, selectedIndividual, settings), 65, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell1);
                // A blank 35-wide cell in the VAF position, so the genotype cells start at x = 165
                // under the Rec title.
                XRTableCell cell2 = ReportCellFactory.CreateTextCell(string.Empty, 35, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell2);
                XRTableCell cell3 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).RecipientStat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell3);
                XRTableCell cell4 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor1Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell4);
                // The third genotype cell reads Donor2Stat from the same InformativityTable entry.
                // Like the others, it throws when no entry matches the SNPID.
                XRTableCell cell5 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor2Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell5);
                XRTableCell cell6 = ReportCellFactory.CreateTextCell(m.REF_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell6);
                XRTableCell cell7 = ReportCellFactory.CreateTextCell(m.ALT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell7);
                XRTableCell cell8 = ReportCellFactory.CreateTextCell(m.UNK_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell8);
                // CONFL is 55 wide here, matching its 55-wide header title and the 475 start of
                // Total (420 + 55).
                XRTableCell cell9 = ReportCellFactory.CreateTextCell(m.CONFL_HITS, 55, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell9);
                XRTableCell cell10 = ReportCellFactory.CreateTextCell(m.TOT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell10);
                XRTableCell cell11 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetSampleMixupIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell11);
                XRTableCell cell12 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetBackgroundNoiseIcon(m), infoSize.Width, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell12);
                // Coverage is 60 wide here, against 70 in the single-donor layout. This is why its
                // separator sits at 675 = 615 + 60.
                XRTableCell cell13 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetLowCoverageIcon(m), 60, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell13);
                // The Yes/No cell is 50 wide, which brings the row to 725.
                XRTableCell cell14 = ReportCellFactory.CreateTextCell(m.IsUsed ? "Yes" : "No", 50, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell14);

                table.Rows.Add(row);
            }

            table.AdjustSize();
            table.EndInit();
            return table;
        }
        /// <summary>
        /// Two-donor rows for the Uninformative group. These rows show VAF, and the percentage and Used
        /// columns are blank. The second and third cells are 60 and 40 wide, which still add up to
        /// the 100 that the informative layout uses for those two columns (65 + 35).
        /// </summary>
        private static XRTable GetTableMulti(ProjectSO projectSO, MonitoringSampleSO sample, ApplicationSettingsSO settings, SelectedIndividual selectedIndividual, float tableSize, IEnumerable<MonitoringSampleMarkerSO> markers)
        {
            var sampleSize = new SizeF(50, 20);
            var donorSize = new SizeF(70, 20);
            var recDonSize = new SizeF(35, 20);
            var rowHeight = 30f;
            var textFont = ReportTheme.SegoeUi9Regular;
            var fontSize = 9f;
            var boldStyle = FontStyle.Regular;
            var italicStyle = FontStyle.Bold;
            var alignment = TextAlignment.MiddleCenter;
            var table = new XRTable();
            var overallDecPoint = settings.SelectedNumberOfDecimalPoints;
            table.BeginInit();
            table.LocationF = new PointF(0, 0);
            table.Borders = BorderSide.Bottom;
            foreach (var m in markers)
            {
                var row = new XRTableRow
                {
                    HeightF = rowHeight
                };
                XRTableCell cell = ReportCellFactory.CreateTextCell(m.SNPID, 65, textFont.Name, fontSize, boldStyle, TextAlignment.MiddleLeft, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell);
                // Together, the 60-wide blank and the 40-wide VAF cell take the same 100 as the 65
                // + 35 pair. The genotype cells therefore still start at 165.
                XRTableCell cell1 = ReportCellFactory.CreateTextCell(string.Empty, 60, textFont.Name, fontSize, italicStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell1);
                XRTableCell cell2 = ReportCellFactory.CreateTextCell(GetVAFStr(m, selectedIndividual, settings), 40, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell2);
                XRTableCell cell3 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).RecipientStat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell3);
                XRTableCell cell4 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor1Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell4);
                XRTableCell cell5 = ReportCellFactory.CreateTextCell(sample.InformativityTable.First(i => i.MarkerID == m.SNPID).Donor2Stat,
                    recDonSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight,
                    BorderSides.Bottom, 0);
                row.Cells.Add(cell5);
                XRTableCell cell6 = ReportCellFactory.CreateTextCell(m.REF_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell6);
                XRTableCell cell7 = ReportCellFactory.CreateTextCell(m.ALT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell7);
                XRTableCell cell8 = ReportCellFactory.CreateTextCell(m.UNK_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell8);
                XRTableCell cell9 = ReportCellFactory.CreateTextCell(m.CONFL_HITS, 55, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell9);
                XRTableCell cell10 = ReportCellFactory.CreateTextCell(m.TOT_HITS, sampleSize.Width, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell10);
                XRTableCell cell11 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetSampleMixupIcon(m), 45, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell11);
                XRTableCell cell12 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetBackgroundNoiseIcon(m), 45, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell12);
                XRTableCell cell13 = ReportCellFactory.CreatePictureOrBlankCell(SampleMarkerIconFactory.GetLowCoverageIcon(m), 60, rowHeight, BorderSides.Bottom);
                row.Cells.Add(cell13);
                // A blank in the Used position, 50 wide, matching the informative two-donor row.
                XRTableCell cell14 = ReportCellFactory.CreateTextCell(string.Empty, 50, textFont.Name, fontSize, boldStyle, alignment, rowHeight, BorderSides.Bottom, 0);
                row.Cells.Add(cell14);

                table.Rows.Add(row);
            }

            table.AdjustSize();
            table.EndInit();
            return table;
        }
        /// <summary>
        /// Formats the marker's Chimerism with ToEvreraFloat at
        /// settings.SelectedNumberOfDecimalPoints. selectedIndividual is accepted but not read.
        /// </summary>
        private static string GetMarkerGenotypeStr(MonitoringSampleMarkerSO marker, SelectedIndividual selectedIndividual, ApplicationSettingsSO settings)
        {
            return marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }
        /// <summary>
        /// Formats VAF the same way. This is the only value the uninformative layouts show in their
        /// third column.
        /// </summary>
        private static string GetVAFStr(MonitoringSampleMarkerSO marker, SelectedIndividual selectedIndividual, ApplicationSettingsSO settings)
        {
            return marker.VAF.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
        }

        /// <summary>
        /// Picks ChimerismRecipient only for SelectedIndividual.Recipient, and falls back to
        /// Chimerism for every other value. Both are formatted with the configured number of
        /// decimal points.
        /// </summary>
        private static string GetChimerizmString(MonitoringSampleMarkerSO marker, SelectedIndividual selectedIndividual, ApplicationSettingsSO settings)
        {
            return selectedIndividual switch
            {
                SelectedIndividual.Recipient => marker.ChimerismRecipient.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints),
                _ => marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints)
            };
        }
        #endregion
    }
}
