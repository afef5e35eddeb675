// Stand-in for the Windows API Code Pack's CommonOpenFileDialog (not served here). The work is
// handed to WPF's own dialogs: OpenFolderDialog when IsFolderPicker is set, else OpenFileDialog.
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok = 1,
        Cancel = 2,
    }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            ExtensionList = extensionList;
        }

        internal string DisplayName { get; }

        internal string ExtensionList { get; }
    }

    public class CommonOpenFileDialog
    {
        private string[] fileNames = Array.Empty<string>();

        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public List<CommonFileDialogFilter> Filters { get; } = new();

        /// <summary>The first chosen file, or folder when IsFolderPicker is set.</summary>
        public string FileName => fileNames.FirstOrDefault();

        public IEnumerable<string> FileNames => fileNames;

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                var folderDialog = new OpenFolderDialog { Multiselect = Multiselect };
                if (folderDialog.ShowDialog() != true)
                {
                    return CommonFileDialogResult.Cancel;
                }
                fileNames = folderDialog.FolderNames;
                return CommonFileDialogResult.Ok;
            }

            var fileDialog = new OpenFileDialog
            {
                Multiselect = Multiselect,
                Filter = string.Join("|", Filters.Select(filter => filter.DisplayName + "|" + filter.ExtensionList)),
            };
            if (fileDialog.ShowDialog() != true)
            {
                return CommonFileDialogResult.Cancel;
            }
            fileNames = fileDialog.FileNames;
            return CommonFileDialogResult.Ok;
        }
    }
}
