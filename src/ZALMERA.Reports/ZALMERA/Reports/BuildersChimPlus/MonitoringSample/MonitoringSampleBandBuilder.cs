/*
 * Builds the DevExpress report bands and tables for a monitoring-sample marker table, in a
 * single-donor and a dual-donor variant. Column widths live in a layout object whose X positions
 * are running sums of those widths, so header labels placed by CreateHeaderBand line up with table
 * cells that the row builders add in the same column order. A caller builds one header band, then
 * a title band and a table for each marker group, and joins each pair with CreateTableBand. Title
 * text counts used markers and lists system and user exclusions, and the status cell marks each
 * excluded row with S or U.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.MonitoringSample;

public static class MonitoringSampleBandBuilder
{
    /// <summary>
    /// Top of the first header row; AddHeaderLabel uses it by default.
    /// </summary>
    private const float HeaderLabelTop = 40f;
    /// <summary>
    /// Used as the top of the second header row (Rec/Don labels) and, divided by 6, as the dual
    /// title offset of 10.
    /// </summary>
    private const float TitleBandHeightF = 60f;
    /// <summary>
    /// Height of the column header band and the y position of its divider line.
    /// </summary>
    private const float HeaderHeightF = 80f;
    /// <summary>
    /// Height of every header label, title label and table cell.
    /// </summary>
    private const float HeaderHeight = 20f;

    /// <summary>
    /// Don2 is 0, so the genotype block is just Rec + Don1 = 70. The widths sum to 720.
    /// </summary>
    public static readonly MonitoringTableLayout SingleLayout = new()
    {
        MarkerId = 65f,
        Chimerism = 75f,
        Vaf = 50f,
        Rec = 35f,
        Don1 = 35f,
        Don2 = 0f,
        Ref = 50f,
        Alt = 50f,
        Unk = 50f,
        Confl = 50f,
        Total = 50f,
        Smu = 45f,
        Noise = 45f,
        Coverage = 60f,
        Status = 60f
    };

    /// <summary>
    /// The three genotype sub-columns are 30 each, giving a genotype block of 90. The widths sum to
    /// 730.
    /// </summary>
    public static readonly MonitoringTableLayout DualLayout = new()
    {
        MarkerId = 60f,
        Chimerism = 75f,
        Vaf = 50f,
        Rec = 30f,
        Don1 = 30f,
        Don2 = 30f,
        Ref = 60f,
        Alt = 50f,
        Unk = 50f,
        Confl = 50f,
        Total = 50f,
        Smu = 45f,
        Noise = 45f,
        Coverage = 55f,
        Status = 50f
    };

    /// <summary>
    /// Table cells carry only widths and are placed by the order they are added. The X chain below
    /// must therefore follow the same column order as CreateSingleRow and CreateDualRow, or the
    /// headers drift away from the cells.
    /// </summary>
    public class MonitoringTableLayout
    {
        private float _markerId = 0f;
        private float _chimerism = 0f;
        private float _vaf = 0f;
        private float _rec = 0f;
        private float _don1 = 0f;
        private float _don2 = 0f;
        private float _ref = 0f;
        private float _alt = 0f;
        private float _unk = 0f;
        private float _confl = 0f;
        private float _total = 0f;
        private float _smu = 0f;
        private float _noise = 0f;
        private float _coverage = 0f;
        private float _status = 0f;

        public float MarkerId
        {
            get => _markerId;
            set => _markerId = value;
        }

        public float Chimerism
        {
            get => _chimerism;
            set => _chimerism = value;
        }

        public float Vaf
        {
            get => _vaf;
            set => _vaf = value;
        }

        public float Rec
        {
            get => _rec;
            set => _rec = value;
        }

        public float Don1
        {
            get => _don1;
            set => _don1 = value;
        }

        public float Don2
        {
            get => _don2;
            set => _don2 = value;
        }

        public float Ref
        {
            get => _ref;
            set => _ref = value;
        }

        public float Alt
        {
            get => _alt;
            set => _alt = value;
        }

        public float Unk
        {
            get => _unk;
            set => _unk = value;
        }

        public float Confl
        {
            get => _confl;
            set => _confl = value;
        }

        public float Total
        {
            get => _total;
            set => _total = value;
        }

        public float Smu
        {
            get => _smu;
            set => _smu = value;
        }

        public float Noise
        {
            get => _noise;
            set => _noise = value;
        }

        public float Coverage
        {
            get => _coverage;
            set => _coverage = value;
        }

        public float Status
        {
            get => _status;
            set => _status = value;
        }


        /// <summary>
        /// Each X is recomputed on every read, so widening one column shifts every column to its
        /// right. For SingleLayout: ChimerismX = 65, VafX = 140, GenotypeX = 190, Don1X = 225,
        /// Don2X = 260, RefX = 260.
        /// </summary>
        public float MarkerIdX => 0f;
        public float ChimerismX => MarkerIdX + MarkerId;
        public float VafX => ChimerismX + Chimerism;
        public float GenotypeX => VafX + Vaf;
        /// <summary>
        /// Rec starts where the Genotype block starts, so the Rec/Don sub-labels sit under the
        /// spanning Genotype label.
        /// </summary>
        public float RecX => GenotypeX;
        public float Don1X => RecX + Rec;
        public float Don2X => Don1X + Don1;
        /// <summary>
        /// Includes Don2, so a layout with Don2 = 0 closes the gap and REF follows Don1 directly.
        /// </summary>
        public float GenotypeWidth => Rec + Don1 + Don2;
        public float RefX => GenotypeX + GenotypeWidth;
        public float AltX => RefX + Ref;
        public float UnkX => AltX + Alt;
        public float ConflX => UnkX + Unk;
        public float TotalX => ConflX + Confl;
        public float SmuX => TotalX + Total;
        public float NoiseX => SmuX + Smu;
        public float CoverageX => NoiseX + Noise;
        public float StatusX => CoverageX + Coverage;
        public float TotalWidth => StatusX + Status;
    }

    public static DetailReportBand CreateHeaderBand(MonitoringTableLayout layout, bool isDual)
    {
        // The returned band holds the header group band and an empty detail band. The layout
        // passed in should match isDual.
        var header = new DetailReportBand
        {
            Name = "HeaderBand"
        };

        // 80 high. Top-row labels occupy 40–60, and the Rec/Don row occupies 60–80.
        var titleBand = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = HeaderHeightF
        };

        // Marker Id is the only top-row label given left-bottom alignment. The others take the
        // default BottomCenter at HeaderLabelTop.
        AddHeaderLabel(titleBand, "Marker Id", ReportTheme.SegoeUi8Bold, layout.MarkerId, layout.MarkerIdX, HeaderLabelTop, TextAlignment.BottomLeft);
        AddHeaderLabel(titleBand, "% Chimerism", ReportTheme.SegoeUi8Bold, layout.Chimerism, layout.ChimerismX);
        AddHeaderLabel(titleBand, "VAF", ReportTheme.SegoeUi8Bold, layout.Vaf, layout.VafX);

        // A single label spanning all genotype sub-columns.
        AddHeaderLabel(titleBand, "Genotype", ReportTheme.SegoeUi8Bold, layout.GenotypeWidth, layout.GenotypeX);
        AddHeaderLabel(titleBand, "REF", ReportTheme.SegoeUi8Bold, layout.Ref, layout.RefX);
        AddHeaderLabel(titleBand, "ALT", ReportTheme.SegoeUi8Bold, layout.Alt, layout.AltX);
        AddHeaderLabel(titleBand, "UNK", ReportTheme.SegoeUi8Bold, layout.Unk, layout.UnkX);
        AddHeaderLabel(titleBand, "CONFL", ReportTheme.SegoeUi8Bold, layout.Confl, layout.ConflX);
        AddHeaderLabel(titleBand, "Total", ReportTheme.SegoeUi8Bold, layout.Total, layout.TotalX);

        AddHeaderLabel(titleBand, "SMU", ReportTheme.SegoeUi8Bold, layout.Smu, layout.SmuX);
        AddHeaderLabel(titleBand, "Noise", ReportTheme.SegoeUi8Bold, layout.Noise, layout.NoiseX);
        AddHeaderLabel(titleBand, "Coverage", ReportTheme.SegoeUi8Bold, layout.Coverage, layout.CoverageX);

        AddHeaderLabel(titleBand, "Status", ReportTheme.SegoeUi8Bold, layout.Status, layout.StatusX);

        // Second-row sub-label in a smaller font at top 60. Its bottom edge at 80 meets the band's
        // bottom.
        AddHeaderLabel(titleBand, "Rec", ReportTheme.SegoeUi7Regular, layout.Rec, layout.RecX, TitleBandHeightF);

        // Dual reports label two donor sub-columns. Single reports label one "Don" column at the
        // Don1 position.
        if (isDual)
        {
            AddHeaderLabel(titleBand, "Don1", ReportTheme.SegoeUi7Regular, layout.Don1, layout.Don1X, TitleBandHeightF);
            AddHeaderLabel(titleBand, "Don2", ReportTheme.SegoeUi7Regular, layout.Don2, layout.Don2X, TitleBandHeightF);
        }
        else
            AddHeaderLabel(titleBand, "Don", ReportTheme.SegoeUi7Regular, layout.Don1, layout.Don1X, TitleBandHeightF);

        // Divider from ReportCellFactory.CreateLine, built with HeaderHeightF and 720, which
        // equals SingleLayout.TotalWidth.
        titleBand.Controls.Add(ReportCellFactory.CreateLine(HeaderHeightF, 0f, 720f, 2f));
        header.Bands.Add(titleBand);

        header.Bands.Add(new DetailBand { Name = "MonitoringSampleTableHeader" });
        return header;
    }
    
    public static DetailReportBand CreateTableBand(string name, GroupHeaderBand titleBand, XRTable table)
    {
        // The title band comes first and the table's detail band second.
        var band = new DetailReportBand { Name = name };
        // The detail height is read from the table, so the table must already be sized.
        // CreateTable does this through AdjustTableBounds.
        var detailBand = new DetailBand
        {
            Name = "MonitoringSampleDetail",
            HeightF = table.HeightF
        };

        detailBand.Controls.Add(table);
        band.Bands.AddRange(new Band[] { titleBand, detailBand });
        return band;
    }

    public static GroupHeaderBand CreateSingleTitleBand(bool isInformative, int total, int used, int systemExcluded, int userExcluded)
    {
        string title;

        // The switch value is ignored and the guards decide in order. A non-informative group
        // always gets the plain count title, whatever the used count.
        switch (used)
        {
            case var _ when !isInformative:
                title = $"{"Uninformative"} ({total})";
                break;
            // When every marker is used, no exclusion breakdown is shown, for example "Informative
            // (12)".
            case var _ when used == total:
                title = $"{"Informative"} ({total})";
                break;
            default:
                // For example, total 10, used 7, systemExcluded 2, userExcluded 1 gives
                // "Informative: 7 out of 10 used (2 System-excluded, 1 User-excluded)".
                title = BuildUsedTitle("Informative", total, used, systemExcluded, userExcluded);
                break;
        }

        // The label sits 20 down, so the band is 40 high.
        return CreateTitleBand(title, 20f);
    }

    /// <summary>
    /// The same precedence as the single title applies here, but the label is the InformativeFor
    /// enum name, and the Uninformative group always gets the plain count title. The title sits 10
    /// down (60 / 6), whereas the single title uses 20.
    /// </summary>
    public static GroupHeaderBand CreateDualTitleBand(InformativeFor informativeFor, int total, int used, int systemExcluded, int userExcluded)
    {
        string title;

        switch (used)
        {
            case var _ when informativeFor is InformativeFor.Uninformative:
                title = $"{"Uninformative"} ({total})";
                break;
            case var _ when used == total:
                // The label text is the enum member name from ToString.
                title = $"{informativeFor} ({total})";
                break;
            default:
                title = BuildUsedTitle(informativeFor.ToString(), total, used, systemExcluded, userExcluded);
                break;
        }

        // The band is 10 + 20 = 30 high.
        return CreateTitleBand(title, TitleBandHeightF / 6);
    }

    public static XRTable CreateTable(IEnumerable<MonitoringSampleMarkerChimPlus> markers, Func<MonitoringSampleMarkerChimPlus, XRTableRow> createRow)
    {
        // BeginInit here is paired with EndInit in AdjustTableBounds, and each runs once per
        // table.
        var table = CreateTableInternal();
        // Rows follow the enumeration order of markers. An empty sequence yields a table with no
        // rows. createRow chooses the column set, which must match the layout used for the header.
        foreach (var marker in markers)
            table.Rows.Add(createRow(marker));

        return AdjustTableBounds(table);
    }

    /// <summary>
    /// Informative rows show chimerism and status and leave VAF blank. Uninformative rows show VAF
    /// and leave chimerism and status blank. Cells are added in the SingleLayout column order, with
    /// no Don2 cell.
    /// </summary>
    public static XRTableRow CreateSingleRow(MonitoringSampleMarkerChimPlus marker, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, bool isInformative)
    {
        var row = new XRTableRow();
        AddCell(row, marker.SNPID, SingleLayout.MarkerId, TextAlignment.BottomLeft);
        AddCell(row, isInformative ? GetDisplayChimerism(marker, selectedIndividual, settings) : string.Empty, SingleLayout.Chimerism, TextAlignment.MiddleCenter);
        AddCell(row, isInformative ? string.Empty : GetDisplayVaf(marker, settings), SingleLayout.Vaf, TextAlignment.MiddleCenter);
        AddCell(row, marker.RecipientStat, SingleLayout.Rec);
        AddCell(row, marker.Donor1Stat, SingleLayout.Don1);
        AddCell(row, marker.REF_HITS, SingleLayout.Ref);
        AddCell(row, marker.ALT_HITS, SingleLayout.Alt);
        AddCell(row, marker.UNK_HITS, SingleLayout.Unk);
        AddCell(row, marker.CONFL_HITS, SingleLayout.Confl);
        AddCell(row, marker.TOT_HITS, SingleLayout.Total);
        AddSampleMetricsCells(row, marker, SingleLayout);
        // Status appears only in informative groups.
        AddCell(row, isInformative ? GetUsage(marker) : string.Empty, SingleLayout.Status, TextAlignment.MiddleCenter);
        return row;
    }

    /// <summary>
    /// Unlike the single row, this adds a Don2 cell, always fills the status cell, and shows
    /// chimerism without regard to the selected individual.
    /// </summary>
    public static XRTableRow CreateDualRow(MonitoringSampleMarkerChimPlus marker, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, bool isInformative)
    {
        var row = new XRTableRow();
        AddCell(row, marker.SNPID, DualLayout.MarkerId, TextAlignment.BottomLeft);
        AddCell(row, isInformative ? GetDisplayDualChimerism(marker, settings) : string.Empty, DualLayout.Chimerism, TextAlignment.MiddleCenter);
        AddCell(row, isInformative ? string.Empty : GetDisplayVaf(marker, settings), DualLayout.Vaf, TextAlignment.MiddleCenter);
        AddCell(row, marker.RecipientStat, DualLayout.Rec);
        AddCell(row, marker.Donor1Stat, DualLayout.Don1);
        AddCell(row, marker.Donor2Stat, DualLayout.Don2);
        AddCell(row, marker.REF_HITS, DualLayout.Ref);
        AddCell(row, marker.ALT_HITS, DualLayout.Alt);
        AddCell(row, marker.UNK_HITS, DualLayout.Unk);
        AddCell(row, marker.CONFL_HITS, DualLayout.Confl);
        AddCell(row, marker.TOT_HITS, DualLayout.Total);
        AddSampleMetricsCells(row, marker, DualLayout);
        AddCell(row, GetUsage(marker), DualLayout.Status, TextAlignment.MiddleCenter);
        return row;
    }

    public static string BuildUsedTitle(string title, int total, int used, int systemExcluded, int userExcluded)
    {
        // A count is listed only when it is above 0, so zero or negative counts are left out. If
        // both are left out, the parenthetical is dropped entirely, for example "Informative: 9
        // out of 10 used".
        var exclusions = new List<string>();

        if (systemExcluded > 0)
            exclusions.Add($"{systemExcluded} {"System-excluded"}");

        if (userExcluded > 0)
            exclusions.Add($"{userExcluded} {"User-excluded"}");

        var details = exclusions.Any()
            ? $" ({string.Join(", ", exclusions)})"
            : string.Empty;

        return $"{title}: {used}{" out of "}{total} {"used"}{details}";
    }
    
    private static XRTable CreateTableInternal()
    {
        var table = new XRTable();
        table.BeginInit();
        table.LocationF = new DevExpress.Utils.PointFloat(0f, 0f);
        // Only the bottom border is set on the table. Each cell also adds its own bottom border in
        // AddCell.
        table.Borders = BorderSide.Bottom;
        return table;
    }

    private static XRTable AdjustTableBounds(XRTable table)
    {
        // Sizes the table from its rows before EndInit closes the BeginInit from
        // CreateTableInternal. CreateTableBand then reads the resulting HeightF.
        table.AdjustSize();
        table.EndInit();
        return table;
    }

    private static GroupHeaderBand CreateTitleBand(string titleText, float topOffset)
    {
        // The label is 600 wide and 20 high, placed at topOffset.
        var titleLabel = ReportCellFactory.CreateLabel(titleText, ReportTheme.SegoeUi9BoldAlt, new System.Drawing.SizeF(600f, HeaderHeight), new DevExpress.Utils.PointFloat(0f, topOffset), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // The band height is topOffset plus the label height, so the label ends exactly at the
        // band's bottom.
        var titleBand = new GroupHeaderBand
        {
            Name = "GroupHeaderMonitoringSample",
            HeightF = topOffset + titleLabel.HeightF
        };

        titleBand.Controls.Add(titleLabel);
        return titleBand;
    }

    /// <summary>
    /// Header labels are HeaderHeight (20) high at the given x. The defaults place them in the top
    /// row, bottom-centred.
    /// </summary>
    private static void AddHeaderLabel(GroupHeaderBand band, string text, Font font, float width, float x, float top = HeaderLabelTop, TextAlignment alignment = TextAlignment.BottomCenter)
    {
        var label = ReportCellFactory.CreateLabel(text, font, new System.Drawing.SizeF(width, HeaderHeight), new DevExpress.Utils.PointFloat(x, top), 0f, BorderSides.None, alignment);
        band.Controls.Add(label);
    }

    /// <summary>
    /// Null text becomes an empty cell. Every text cell is 20 high with a bottom border and uses
    /// the SegoeUi10Regular font name at size 9.
    /// </summary>
    private static void AddCell(XRTableRow row, string text, float width, TextAlignment alignment = TextAlignment.MiddleCenter)
    {
        var cell = ReportCellFactory.CreateTextCell(text ?? string.Empty, width, ReportTheme.SegoeUi10Regular.Name, 9f, FontStyle.Regular, alignment, HeaderHeight, BorderSides.Bottom, 0);
        row.Cells.Add(cell);
    }

    /// <summary>
    /// This overload is chosen for picture arguments and places an icon cell of the given width.
    /// </summary>
    private static void AddCell(XRTableRow row, XRPictureBox image, float width)
    {
        row.Cells.Add(ReportCellFactory.CreatePictureCell(image, width, BorderSides.Bottom));
    }

    /// <summary>
    /// Adds the SMU, Noise and Coverage icon columns in the same order as their headers and X
    /// chain.
    /// </summary>
    private static void AddSampleMetricsCells(XRTableRow row, MonitoringSampleMarkerChimPlus marker, MonitoringTableLayout layout)
    {
        AddCell(row, MarkerIconFactory.MonitoringSampleMixupIcon(marker), layout.Smu);
        AddCell(row, MarkerIconFactory.MonitoringBackgroundNoiseIcon(marker), layout.Noise);
        AddCell(row, MarkerIconFactory.MonitoringLowCoverageIcon(marker), layout.Coverage);
    }

    private static string GetDisplayChimerism(MonitoringSampleMarkerChimPlus marker, SelectedIndividual selectedIndividual, ApplicationSettingsChimPlus settings)
    {
        // System-excluded markers show a blank chimerism. Otherwise the recipient view shows
        // Chimerism and any other selection shows ChimerismDonor, both formatted to the configured
        // number of decimals.
        return (marker.IsSystemExcluded ? string.Empty :
               (selectedIndividual == SelectedIndividual.Recipient ?
               marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints) :
               marker.ChimerismDonor.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints)));
    }

    private static string GetDisplayDualChimerism(MonitoringSampleMarkerChimPlus marker, ApplicationSettingsChimPlus settings)
    {
        // Always shows Chimerism, blanked only for system exclusion.
        return marker.IsSystemExcluded
            ? string.Empty
            : marker.Chimerism.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    private static string GetDisplayVaf(MonitoringSampleMarkerChimPlus marker, ApplicationSettingsChimPlus settings)
    {
        // VAF is not blanked for excluded markers.
        return marker.VAF.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
    }

    private static string GetUsage(MonitoringSampleMarkerChimPlus marker)
    {
        // The switch value is ignored and the guards decide. System exclusion is checked first, so
        // a marker excluded by both the system and the user shows "S". A marker with neither
        // exclusion shows an empty status.
        switch (marker.IsUserExcluded)
        {
            case var _ when marker.IsSystemExcluded:
                return "S";
            case var _ when marker.IsUserExcluded:
                return "U";
            default:
                return string.Empty;
        }
    }
}
