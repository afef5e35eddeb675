/*
 * Lets the user choose sample files in a multi-select open dialog and turns each chosen path into
 * a SampleFileNameDetail through SampleFileNameParser, using the given project and date format.
 * GetFileNameDetails calls GetSampleFileNames, which returns null unless the dialog closes with
 * OK.
 */
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Collections.ObjectModel;

namespace ALLETRO.UI.WPF;
public class SampleImportService : ISampleImportService
{
    public ObservableCollection<SampleFileNameDetail>? GetFileNameDetails(ProjectV3 projectV3, string selectedDateFormat)
    {   
        ObservableCollection<SampleFileNameDetail> d = new();

        IEnumerable<string>? fileNames = GetSampleFileNames();

        // A dialog not confirmed with OK gives null, not an empty collection, so callers must
        // check for null.
        if (fileNames == null) return null;

        foreach (string fileName in fileNames)
        {
            // Details keep the order of the dialog's FileNames.
            d.Add(SampleFileNameParser.ToSampleDetails(fileName, projectV3, selectedDateFormat));
        }

        return d;
    }

    private IEnumerable<string>? GetSampleFileNames()
    {
        IEnumerable<string>? fileNames = null;

        var cofd = new CommonOpenFileDialog();
        cofd.Multiselect = true;

        var result = cofd.ShowDialog();

        if (result == CommonFileDialogResult.Ok)
        {
            fileNames = cofd.FileNames;
        }
        else
        {
            fileNames = null;
        }

        return fileNames;
    }

}
