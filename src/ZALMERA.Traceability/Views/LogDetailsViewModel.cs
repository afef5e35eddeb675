/*
 * Carries one log entry and a date format string, both passed to the constructor, as the binding
 * source for the log details window.
 */
using ZALMERA.Model.LogModels;
using DevExpress.Mvvm;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.Traceability.Views
{
    public class LogDetailsViewModel
    {
        /// <summary>
        /// Stored as passed, with no null check.
        /// </summary>
        public string selectedDateFormat { get; set; }

        public LogItem LogItem { get; set; }

        public LogDetailsViewModel(LogItem logItem, string selectedDateFormat)
        {
            this.selectedDateFormat = selectedDateFormat;
            LogItem = logItem;
        }
    }
}
