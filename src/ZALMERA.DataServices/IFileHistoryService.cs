/*
 * Declares reading the recently opened file list and adding a path to it; both calls return the
 * list asynchronously.
 */
using ZALMERA.Model;

namespace ZALMERA.DataServices
{
    public interface IFileHistoryService
    {
        Task<List<RecentlyOpenedFileInfo>> GetFileHistory();
        Task<List<RecentlyOpenedFileInfo>> AddFileToHistory(string newFilePath);
    }
}
