using ZALMERA.Model;
using System.Collections.ObjectModel;

namespace ALLETRO.UI.WPF;

public interface ISampleImportService
{
    /// <summary>
    /// Null when the user cancels the file selection.
    /// </summary>
    ObservableCollection<SampleFileNameDetail>? GetFileNameDetails(ProjectV3 projectV3, string selectedDateFormat);
}
