// Stand-in for DevExpress's GridControl (DevExpress WPF is not served here), built on WPF's
// DataGrid. Its rows come from ItemsSource (a list, or a DataTable); its columns from the bands'
// columns, left-fixed bands first and frozen, each cell bound to the column's FieldName. Under
// the table a footer shows the total summaries, whose values the CustomSummary handler sets.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(object), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d).ScheduleRefresh()));

        private readonly DataGrid dataGrid = new() { AutoGenerateColumns = false, IsReadOnly = true, CanUserAddRows = false };
        private readonly WrapPanel summaryFooter = new();
        private bool refreshPending;

        public GridControl()
        {
            Bands.CollectionChanged += (sender, e) => ScheduleRefresh();
            TotalSummary.CollectionChanged += (sender, e) => ScheduleRefresh();
            DockPanel.SetDock(summaryFooter, Dock.Bottom);
            Content = new DockPanel { Children = { summaryFooter, dataGrid } };
        }

        public event CustomSummaryEventHandler CustomSummary;

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ObservableCollection<GridControlBand> Bands { get; } = new();

        public GridSummaryItemCollection TotalSummary { get; } = new();

        public TableView View { get; set; }

        /// <summary>
        /// Bands and summaries are changed one by one; the table is rebuilt once, after the
        /// current batch of changes.
        /// </summary>
        private void ScheduleRefresh()
        {
            if (refreshPending)
            {
                return;
            }
            refreshPending = true;
            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(Refresh));
        }

        private void Refresh()
        {
            refreshPending = false;
            dataGrid.ItemsSource = ItemsSource is IListSource listSource ? listSource.GetList() : ItemsSource as IEnumerable;

            var fixedBands = Bands.Where(band => band.Fixed == FixedStyle.Left).ToList();
            dataGrid.Columns.Clear();
            foreach (var band in fixedBands.Concat(Bands.Except(fixedBands)))
            {
                foreach (var column in band.Columns)
                {
                    dataGrid.Columns.Add(CreateColumn(band, column));
                }
            }
            dataGrid.FrozenColumnCount = fixedBands.Sum(band => band.Columns.Count);

            RefreshSummaries();
        }

        private static DataGridTextColumn CreateColumn(GridControlBand band, GridColumn column)
        {
            var header = new StackPanel();
            var bandHeader = Convert.ToString(band.Header);
            if (!band.OverlayHeaderByChildren && !string.IsNullOrEmpty(bandHeader))
            {
                header.Children.Add(new TextBlock { Text = bandHeader, HorizontalAlignment = band.HorizontalHeaderContentAlignment, FontWeight = FontWeights.Bold });
            }
            header.Children.Add(new TextBlock { Text = Convert.ToString(column.Header), HorizontalAlignment = column.HorizontalHeaderContentAlignment });

            var gridColumn = new DataGridTextColumn
            {
                Header = header,
                Binding = new Binding(column.FieldName) { Mode = BindingMode.OneWay },
                HeaderStyle = new Style(typeof(DataGridColumnHeader))
                {
                    Setters = { new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch) },
                },
            };
            if (column.EditSettings?.HorizontalContentAlignment == EditSettingsHorizontalAlignment.Center)
            {
                gridColumn.ElementStyle = new Style(typeof(TextBlock))
                {
                    Setters = { new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center) },
                };
            }
            if (band.BandSeparatorWidth > 0 && band.Columns.LastOrDefault() == column)
            {
                gridColumn.CellStyle = new Style(typeof(DataGridCell))
                {
                    Setters =
                    {
                        new Setter(BorderThicknessProperty, new Thickness(0, 0, band.BandSeparatorWidth, 0)),
                        new Setter(BorderBrushProperty, Brushes.LightGray),
                    },
                };
            }
            return gridColumn;
        }

        /// <summary>
        /// Each summary item goes to the CustomSummary handler, once to start and once to
        /// finalize; the total it sets is shown under its column's header, formatted by the
        /// item's DisplayFormat. Items left without a total show nothing.
        /// </summary>
        private void RefreshSummaries()
        {
            summaryFooter.Children.Clear();
            var columns = Bands.SelectMany(band => band.Columns).ToList();
            foreach (var summaries in TotalSummary.GroupBy(item => item.FieldName))
            {
                var column = columns.FirstOrDefault(candidate => candidate.FieldName == summaries.Key);
                var panel = new StackPanel { Margin = new Thickness(0, 4, 16, 4) };
                panel.Children.Add(new TextBlock { Text = Convert.ToString(column?.Header ?? summaries.Key), FontWeight = FontWeights.Bold });
                foreach (var item in summaries)
                {
                    var args = new CustomSummaryEventArgs(item) { SummaryProcess = CustomSummaryProcess.Start };
                    CustomSummary?.Invoke(this, args);
                    args.SummaryProcess = CustomSummaryProcess.Finalize;
                    CustomSummary?.Invoke(this, args);
                    if (args.TotalValue != null)
                    {
                        panel.Children.Add(new TextBlock { Text = string.Format(item.DisplayFormat ?? "{0}", args.TotalValue) });
                    }
                }
                summaryFooter.Children.Add(panel);
            }
        }
    }
}
