/*
 * Shows one log entry in a dialog whose bindings read a view model built from the entry and date
 * format; the close button shuts the window.
 */
using ZALMERA.Model.LogModels;
using ALLETRO.UI.WPF;
using DevExpress.Utils;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.Traceability.Views
{
    public partial class LogDetailsWindow : ZalmeraDialogWindow
    {
        private LogDetailsViewModel vm { get; set; }

        public LogDetailsWindow(LogItem logItem, string selectedDateFormat)
        {
            vm = new LogDetailsViewModel(logItem, selectedDateFormat);
            this.DataContext = vm;

            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes whichever window hosts this control.
            Window.GetWindow(this).Close();
        }
    }
}
