/*
 * Declares file helpers: existence checks, directory creation, plain and encrypted text reads and
 * writes, setting a hidden attribute and async deletion, plus loading a KitObject and reporting a
 * sample's ConversionResultsType1 as JSON.
 */
using ZALMERA.Model;

namespace ZALMERA.DataServices
{
    public interface IFileService
    {
        bool CheckIfFileExist(string filePath);
        bool CheckIfDirectoryExist(string directoryPath);
        void CreateDirectory(string path);
        Task WriteEncrypt(string content, string filePath);
        Task WriteAllText(string content, string filePath);
        void SetHiddenAttribute(string filePath);
        Task<string> ReadDecrypt(string filePath);
        Task<string> ReadAllText(string filePath);
        Task<bool> DeleteAsync(string filePath);
        Task<KitObject> LoadKitObject();
        Task<bool> ReportAsJson(SampleInFastq sample, ConversionResultsType1 result);
    }
}
