// Stand-in for DevExpress's grid columns, bands and summary items (DevExpress WPF is not served
// here); the grid stand-in turns them into DataGrid columns and a summary footer.
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public enum FixedStyle
    {
        None,
        Left,
    }

    public class GridColumn
    {
        /// <summary>The property or data column of a row that the column shows.</summary>
        public string FieldName { get; set; }

        public object Header { get; set; }

        public TextEditSettings EditSettings { get; set; }

        public HorizontalAlignment HorizontalHeaderContentAlignment { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public bool IsSmart { get; set; }
    }

    public class GridControlBand
    {
        public string Name { get; set; }

        public object Header { get; set; }

        /// <summary>Bands fixed to the left are shown first and stay in view when scrolling.</summary>
        public FixedStyle Fixed { get; set; }

        public HorizontalAlignment HorizontalHeaderContentAlignment { get; set; }

        /// <summary>When set, the column headers take the place of the band header.</summary>
        public bool OverlayHeaderByChildren { get; set; }

        /// <summary>Width of the line drawn after the band's last column.</summary>
        public double BandSeparatorWidth { get; set; }

        public Collection<GridColumn> Columns { get; } = new();
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }

        public object Tag { get; set; }

        public string FieldName { get; set; }

        /// <summary>Composite format for the summary value; the value alone when not set.</summary>
        public string DisplayFormat { get; set; }
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
    }

    /// <summary>The grid's view; the stand-in always shows a table.</summary>
    public class TableView
    {
    }
}
