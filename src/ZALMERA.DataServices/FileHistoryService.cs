using ZALMERA.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq; // Added for LINQ methods
using System.Threading.Tasks;

namespace ZALMERA.DataServices
{
    /// <summary>
    /// Service for handling file operations
    /// </summary>
    public class FileHistoryService : IFileHistoryService
    {
        readonly ApplicationDirectoryService _AppDir;
        readonly string _HistoryFilePath;

        public FileHistoryService(ApplicationDirectoryService applicationDirectoryService)
        {
            _AppDir = applicationDirectoryService;
            _HistoryFilePath = ApplicationDirectoryService.GetHistoryFilePath();
        }

        private RecentlyOpenedFileInfo CreateFileInfo(string fullFilePath)
        {
            RecentlyOpenedFileInfo newFile = null;
            try
            {
                // A null path is logged and turned into a null result instead of escaping to the
                // caller.
                if (fullFilePath == null)
                {
                    throw new ArgumentNullException(nameof(fullFilePath));
                }

                // UtcNow makes the new entry the newest, so the later descending sort puts it
                // first.
                DateTime dateModified = DateTime.UtcNow;
                string fileName = Path.GetFileNameWithoutExtension(fullFilePath);

                // The calling program should handle empty filenames.
                // Here we just OPEN whatever the file path is, even if its invalid (i.e. empty or fake path or network path to non existing file).
                // next retrieval of the historyfile only shows existing files.
                newFile = new RecentlyOpenedFileInfo
                {
                    Name = fileName,
                    Path = fullFilePath,
                    DateModified = dateModified
                };
            }
            catch (ArgumentNullException ex)
            {
                Logging.Exception(ex);
                newFile = null;
            }
            return newFile;
        }

        // Makes sure the RecentlyOpenedFiles List has only max 9 items in the List
        private void RemoveAllEmptyAndNonExistingFiles(List<RecentlyOpenedFileInfo> rfi)
        {
            bool maxReached;

            try
            {
                // Walks from the end, dropping the last entry while more than nine remain, so the
                // list sorted newest first loses its oldest entries; at most nine stay, leaving
                // room for one new entry (ten in all).
                for (int i = rfi.Count - 1; i > -1; i--)
                {
                    maxReached = rfi.Count > 9;

                    if (maxReached)
                    {
                        rfi.RemoveAt(rfi.Count - 1);
                    }
                    else
                    {
                        // Once the count is nine or less nothing more is removed, so shorter lists
                        // are left untouched.
                        break;      // when max number of items has NOT yet been reached, we can stop here
                    }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Logging.Exception(ex);
            }
        }

        private async Task WriteHistoryFileAsync(List<RecentlyOpenedFileInfo> rfi)
        {
            // Save history list
            string jsonHistory = JsonConvert.SerializeObject(rfi);
            // The list is serialized as a JSON array, the same shape GetFileHistory deserializes.
            await FileService.WriteAllText(jsonHistory, _HistoryFilePath);     // Note: will create the history file if it does not exist
        }

        private List<RecentlyOpenedFileInfo> RemoveDuplicateFilePaths(List<RecentlyOpenedFileInfo> filteredFiles, string filePath)
        {
            List<RecentlyOpenedFileInfo> nodups = null;
            List<RecentlyOpenedFileInfo> ordered = null;

            // Plain string Equals is ordinal and case-sensitive, so the same file written with
            // different casing or separators is kept as a separate entry.
            nodups = filteredFiles.Where(fn => fn.Path.Equals(filePath) == false)
                                  .ToList();

            // Missing files are dropped before trimming, so they never take one of the nine
            // places.
            ordered = nodups.Where(fn => FileService.CheckIfFileExist(fn.Path))
                            .OrderByDescending(fn => fn.DateModified)
                            .ToList();

            // make sure the list is not too long, leaving room for the file that is added next
            this.RemoveAllEmptyAndNonExistingFiles(ordered);
            return ordered;
        }

        private List<RecentlyOpenedFileInfo> RemoveDuplicatesAndNonExistingFiles(List<RecentlyOpenedFileInfo> items)
        {
            List<RecentlyOpenedFileInfo> ordered = null;
            List<RecentlyOpenedFileInfo> onlyexisting = null;

            // Only the stored order is untrusted here; entries are filtered by existence and
            // re-sorted by DateModified on every read.
            onlyexisting = items.Where(fn => FileService.CheckIfFileExist(fn.Path))
                     .ToList();

            ordered = onlyexisting.OrderByDescending(fn => fn.DateModified)
                            .ToList();
            return ordered;
        }

        /// <summary>
        /// Retrieves a list of the most recently accessed ZALMERA files.
        /// </summary>
        /// <returns>List of RecentlyOpenedFileInfo</returns>
        public async Task<List<RecentlyOpenedFileInfo>> GetFileHistory()
        {
            string jsonHistory = string.Empty;
            List<RecentlyOpenedFileInfo> history = null;
            List<RecentlyOpenedFileInfo> ordered = null;

            try
            {
                jsonHistory = await FileService.ReadAllText(_HistoryFilePath);

                // A missing or empty history file yields an empty list rather than null.
                if (string.IsNullOrEmpty(jsonHistory) == false)
                {
                    history = JsonConvert.DeserializeObject<List<RecentlyOpenedFileInfo>>(jsonHistory);
                    ordered = RemoveDuplicatesAndNonExistingFiles(history);
                }
                else
                {
                    ordered = new List<RecentlyOpenedFileInfo>();
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                // Any read or parse failure returns null, not an empty list; callers must check
                // for null.
                ordered = null;
            }
            return ordered;
        }

        /// <summary>
        /// Add a file to the history list use it as most current file when the app starts.
        /// The file will be added as first item of the list.
        /// </summary>
        /// <param name="newFilePath">ZALMERA file path to be added in the MRU list</param>
        public async Task<List<RecentlyOpenedFileInfo>> AddFileToHistory(string newFilePath)
        {
            List<RecentlyOpenedFileInfo> rfiList = null;
            List<RecentlyOpenedFileInfo> filteredFiles = null;
            RecentlyOpenedFileInfo rfi = null;
            List<RecentlyOpenedFileInfo> ordered;

            try
            {
                // Get currently opened file list
                rfiList = await GetFileHistory() ?? new List<RecentlyOpenedFileInfo>();

                // remove the path if it already exists in the list (otherwise we get duplicates)
                filteredFiles = this.RemoveDuplicateFilePaths(rfiList, newFilePath);  // will remove duplicate and non existing paths, sort descending by date and shorten the list.

                // create new record to add
                rfi = this.CreateFileInfo(newFilePath);

                // Add current file to recently opened file list
                filteredFiles.Add(rfi);

                // sort again to put the new file at the top of the list
                ordered = filteredFiles.OrderByDescending(fn => fn.DateModified).ToList();

                // write the new history file to file
                await this.WriteHistoryFileAsync(ordered);
            }
            catch (ArgumentNullException ex)
            {
                Logging.Exception(ex);
                ordered = null;
            }

            return ordered;
        }

    }
}
