/*
 * A WPF user control that lists a project's log entries in a grid and narrows them by action text
 * and a date range. The constructor stores the project and a date format in dependency properties,
 * and the Loaded handler fills the grid in ascending log-date order. Each edit of the search box
 * or either date picker runs FilterTableOnSearch. That method chains the text, from-date and
 * to-date filters, and each stage reads the previous result back from dataGridMain.ItemsSource.
 * Clearing the inputs raises those same change events, so the grid is rebuilt without a separate
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALMERA.Model.LogModels;

namespace ZALMERA.Traceability.Views
{
    public partial class LogView : UserControl
    {
        /// <summary>
        /// Registered without metadata, so it holds null until the constructor assigns it.
        /// </summary>
        public static readonly DependencyProperty LoggableProjectProperty =
            DependencyProperty.Register("LoggableProject", typeof(ILoggableProject), typeof(LogView));

        /// <summary>
        /// Defaults to an empty string when no format is supplied.
        /// </summary>
        public static readonly DependencyProperty SelectedDateFormatProperty =
            DependencyProperty.Register("SelectedDateFormat", typeof(string), typeof(LogView), new PropertyMetadata(string.Empty));

        public ILoggableProject LoggableProject
        {
            get { return (ILoggableProject)GetValue(LoggableProjectProperty); }
            set { SetValue(LoggableProjectProperty, value); }
        }

        public string SelectedDateFormat
        {
            get { return (string)GetValue(SelectedDateFormatProperty); }
            set { SetValue(SelectedDateFormatProperty, value); }
        }

        /// <summary>
        /// Both properties are set here, before Loaded fires, so UserControl_Loaded can read
        /// LoggableProject.
        /// </summary>
        public LogView(ILoggableProject loggableProject, string selectedDateFormat)
        {
            InitializeComponent();

            LoggableProject = loggableProject;
            SelectedDateFormat = selectedDateFormat;
        }

        // Initial state of the view
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (LoggableProject != null)
            {
                // ToList makes a separate sorted list, so ProjectLogs itself keeps its stored
                // order.
                dataGridMain.ItemsSource = LoggableProject.Logging.ProjectLogs.OrderBy(x => x.LogItem.LogDate).ToList();
            }
        }

        // Clear inputs on the traceability view + show full log data
        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            SearchBox.Text = string.Empty;
            FromDatePicker.EditValue = null;
            ToDatePicker.EditValue = null;
        }

        private void SearchBox_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterTableOnSearch();
        }

        private void FromDatePicker_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterTableOnSearch();
        }

        private void ToDatePicker_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            FilterTableOnSearch();
        }

        private void FilterTableOnSearch()
        {
            try
            {
                // Get text & date values using the search bar + pickers
                var searchText = SearchBox.Text;
                var fromDateValue = FromDatePicker.EditValue;
                var toDateValue = ToDatePicker.EditValue;

                if (LoggableProject == null)
                    return;

                // With every input empty, ProjectLogs is shown as stored, without the date
                // ordering applied on load.
                if (searchText == string.Empty && fromDateValue == null && toDateValue == null)
                    dataGridMain.ItemsSource = LoggableProject.Logging.ProjectLogs;
                else
                {
                    dataGridMain.ItemsSource = FilterTableOnText(LoggableProject.Logging.ProjectLogs, searchText);
                    // This cast holds because FilterTableOnText always returns a List<LogEntry>.
                    var filteredByText = (List<LogEntry>)dataGridMain.ItemsSource;
                    dataGridMain.ItemsSource = FilterTableOnFromDate(filteredByText, fromDateValue);
                    var filteredByFromDate = (List<LogEntry>)dataGridMain.ItemsSource;
                    // The from-date is passed again so the end bound can be checked against it.
                    dataGridMain.ItemsSource = FilterTableOnToDate(filteredByFromDate, fromDateValue, toDateValue);
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a picker value DateTime.Parse cannot read, is only logged
                // to the console. The grid then keeps whatever ItemsSource was assigned last,
                // which may be only partly filtered.
                Console.WriteLine("Unable to filter: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps entries whose Action text contains searchText, ignoring case. Empty text returns
        /// the input list itself, and null entries are dropped only when text is given.
        /// </summary>
        private static List<LogEntry> FilterTableOnText(List<LogEntry> logEntriesToFilter, string searchText)
        {
            List<LogEntry> filteredLogEntries;

            if (searchText == string.Empty)
                filteredLogEntries = logEntriesToFilter;
            else
            {
                filteredLogEntries = new List<LogEntry>();

                foreach (LogEntry logEntry in logEntriesToFilter)
                    if (logEntry != null && searchText != string.Empty)
                        if (logEntry.LogItem.Action.ToString().ToLower().Contains(searchText.ToLower()))
                            filteredLogEntries.Add(logEntry);
            }

            return filteredLogEntries;
        }

        /// <summary>
        /// Keeps entries whose LogDate is at or after the parsed from-date, so the lower bound is
        /// inclusive. The picker value is round-tripped through ToString and DateTime.Parse.
        /// </summary>
        private static List<LogEntry> FilterTableOnFromDate(List<LogEntry> logEntriesToFilter, object fromDateValue)
        {
            List<LogEntry> filteredLogEntries;

            if (fromDateValue == null)
                filteredLogEntries = logEntriesToFilter;
            else
            {
                var fromDate = DateTime.Parse(fromDateValue.ToString());
                filteredLogEntries = new List<LogEntry>();

                foreach (LogEntry logEntry in logEntriesToFilter)
                    if (logEntry != null && fromDateValue != null)
                    {
                        DateTime dateValue = logEntry.LogItem.LogDate;
                        if (dateValue.CompareTo(fromDate) >= 0)
                            filteredLogEntries.Add(logEntry);
                    }
            }

            return filteredLogEntries;
        }

        /// <summary>
        /// If the to-date is earlier than the from-date, no entry passes and an empty list is
        /// returned. For example, picking a to-day one day before the from-day empties the grid.
        /// </summary>
        private static List<LogEntry> FilterTableOnToDate(List<LogEntry> logEntriesToFilter, object fromDateValue, object toDateValue)
        {
            List<LogEntry> filteredLogEntries;

            if (toDateValue == null)
                filteredLogEntries = logEntriesToFilter;
            else
            {
                var toDate = DateTime.Parse(toDateValue.ToString());
                filteredLogEntries = new List<LogEntry>();

                if (fromDateValue == null || toDate.CompareTo(DateTime.Parse(fromDateValue.ToString())) >= 0)
                    foreach (LogEntry logEntry in logEntriesToFilter)
                        if (logEntry != null)
                        {
                            // For a to-date of 14:00 on day D, the bound is midnight starting D+1.
                            // An entry at 23:59 on D is kept, and one at midnight of D+1 is
                            // excluded.
                            DateTime dateValue = logEntry.LogItem.LogDate;
                            // The end bound covers the whole picked day, so entries recorded
                            // later that same day are kept.
                            if (dateValue.CompareTo(toDate.Date.AddDays(1)) < 0)
                                filteredLogEntries.Add(logEntry);
                        }
            }

            return filteredLogEntries;
        }
    }
}
