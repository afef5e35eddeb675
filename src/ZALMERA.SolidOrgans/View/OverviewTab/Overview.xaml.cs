/*
 * Shows a project's monitoring timepoints in a data grid and narrows them by a name search and a
 * date range. When the control loads it takes its view model from DataContext and fills the grid
 * newest first. After that, each change in the search box or either date picker reruns FilterData,
 * which starts again from the full timepoint collection and chains three Filter overloads, each
 * reading the grid's ItemsSource left by the step before. The other handlers pass mouse-wheel
 * scrolling to the parent element, move focus away from clicked row details, switch the
 * row-details mode and clear the filters.
 */
using ZALMERA.DataServices;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.View.ProjectPage;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALMERA.SolidOrgans.View.OverviewTab
{
    public partial class Overview : UserControl
    {
        /// <summary>
        /// Null until the Loaded handler runs, so the filter methods depend on Loaded having fired
        /// first.
        /// </summary>
        private ProjectViewModel vm { get; set; }

        public Overview()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeViewModel();
            // Needs vm, so it must follow InitializeViewModel.
            PopulateFilters();
        }

        private void PopulateFilters()
        {
            try
            {
                dataGridMain.ItemsSource = vm.ProjectSO.Monitoring.MonitoringTimepoints.OrderByDescending(a => a.Date);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
        }

        private void InitializeViewModel()
        {
            try
            {
                // A DataContext of another type throws here and is rethrown, which aborts Loaded;
                // a null DataContext gives a null vm, and PopulateFilters then only logs the
                // error.
                vm = (ProjectViewModel)DataContext;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                throw new Exception("Error initializing view model: " + ex.Message);
            }
        }

        private void dataGridMain_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marks the event handled so the grid does not scroll itself, then raises a copy on
            // the visual parent so an enclosing scroll container moves instead.
            e.Handled = true;
            UIElement parent = VisualTreeHelper.GetParent(sender as DependencyObject) as UIElement;
            if (parent == null) return;
            //Pass mouse wheel event to parent
            parent.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent,
                Source = sender
            });
        }

        private void SelectedRow(object sender, MouseButtonEventArgs e)
        {
            // Acts only on clicks inside the row details area; clicks on the row cells are left to
            // the grid.
            if (e.Source is not DataGridDetailsPresenter) return;
            if (sender is not DataGridRow row) return;

            row.Focusable = true;
            row.Focus();
            if (Keyboard.FocusedElement is UIElement focusedElement)
            {
                // The row is focused first so that the next-element traversal starts from this
                // row.
                focusedElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void FilterData()
        {
            string searchText = SearchBox.Text;
            object fromDateValue = FromDatePicker.EditValue;
            object toDateValue = ToDatePicker.EditValue;
            try
            {
                // With every filter empty the grid gets the stored collection in its own order,
                // not the newest-first order set on load.
                if (searchText == string.Empty && fromDateValue == null && toDateValue == null)
                {
                    dataGridMain.ItemsSource = vm.ProjectSO.Monitoring.MonitoringTimepoints;
                    return;
                }

                ObservableCollection<TimepointSO> filtered = vm.ProjectSO.Monitoring.MonitoringTimepoints;
                dataGridMain.ItemsSource = Filter(filtered, searchText);

                // The cast holds because each Filter overload returns either the collection it was
                // given or a new ObservableCollection.
                ObservableCollection<TimepointSO> filteredBySearch = (ObservableCollection<TimepointSO>)dataGridMain.ItemsSource;
                // Passes the From value only; the two-argument overload keeps items dated at or
                // after it.
                dataGridMain.ItemsSource = Filter(filteredBySearch, fromDateValue);

                ObservableCollection<TimepointSO> filteredByDate = (ObservableCollection<TimepointSO>)dataGridMain.ItemsSource;
                // Passes both dates so the last overload can reject a reversed range before
                // applying the To bound.
                dataGridMain.ItemsSource = Filter(filteredByDate, fromDateValue, toDateValue);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
        }

        private void SearchBox_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterData();
        }

        private void FromDatePicker_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterData();
        }

        private void ToDatePicker_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterData();
        }

        private ObservableCollection<TimepointSO> Filter(ObservableCollection<TimepointSO> entries, string text)
        {
            // An empty search passes the collection through unchanged; otherwise matching is a
            // case-insensitive substring test on the name.
            if (text == string.Empty) return entries;
            ObservableCollection<TimepointSO> output = new();
            foreach (TimepointSO item in entries)
            {
                if (item != null && item.Name.ToString().ToLower().Contains(text.ToLower()))
                {
                    output.Add(item);
                }
            }

            return output;
        }

        private ObservableCollection<TimepointSO> Filter(ObservableCollection<TimepointSO> entries, object fromDate)
        {
            if (fromDate == null) return entries;
            // The picker value is turned into a string and parsed back, so parsing follows the
            // current culture's date format.
            DateTime fromDateResult = DateTime.Parse(fromDate.ToString());
            ObservableCollection<TimepointSO> output = new();
            foreach (TimepointSO item in entries)
            {
                if (item != null)
                {
                    DateTime dateAfter = item.Date;
                    // Inclusive: a timepoint at exactly the From value is kept.
                    bool isAfterDate = dateAfter.CompareTo(fromDateResult) >= 0;
                    if (isAfterDate)
                    {
                        output.Add(item);
                    }
                }
            }

            return output;
        }

        private ObservableCollection<TimepointSO> Filter(ObservableCollection<TimepointSO> entries, object fromDate, object toDate)
        {
            ObservableCollection<TimepointSO> output = new();
            // With no To date the input is returned as is; output is left unused on this path.
            if (toDate == null) return entries;
            DateTime dateBefore = DateTime.Parse(toDate.ToString());
            if (fromDate != null)
            {
                bool isRangeReversed = DateTime.Parse(toDate.ToString()).CompareTo(DateTime.Parse(fromDate.ToString())) < 0;
                // A To date earlier than the From date yields an empty grid, e.g. From 10 March
                // and To 5 March show nothing.
                if (isRangeReversed) return output;
            }

            foreach (TimepointSO item in entries)
            {
                if (item != null)
                {
                    DateTime dateAfter = item.Date;
                    // The To bound covers the whole picked day, so a timepoint later that day is
                    // kept.
                    bool isBeforeDate = dateAfter.CompareTo(dateBefore.Date.AddDays(1)) < 0;
                    // For example, a To value of 5 March 14:00 gives a bound of 6 March 00:00, so
                    // a timepoint at 5 March 23:00 passes and one at 6 March 00:00 does not.
                    if (isBeforeDate)
                    {
                        output.Add(item);
                    }
                }
            }

            return output;
        }

        private void cbRowDetailsVis_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox comboBox && comboBox.SelectedItem is ComboBoxItem selected && dataGridMain != null)
            {
                // The chosen item's text is matched against the application resources None, All
                // and SelectedRow; any other text leaves the mode unchanged.
                bool isNone = selected.Content.ToString() == Application.Current.Resources["None"];
                if (isNone)
                {
                    dataGridMain.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                }
                else if (selected.Content.ToString() == Application.Current.Resources["All"])
                {
                    dataGridMain.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
                }
                else if (selected.Content.ToString() == Application.Current.Resources["SelectedRow"])
                {
                    dataGridMain.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
            }
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing all three makes FilterData's all-empty check true, so the grid goes back to
            // the full collection once the filter runs again.
            SearchBox.Text = string.Empty;
            FromDatePicker.EditValue = null;
            ToDatePicker.EditValue = null;
        }
    }
}
