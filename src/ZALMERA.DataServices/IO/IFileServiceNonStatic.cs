/*
 * Declares instance-based existence checks and directory creation; unlike IFileService,
 * CreateDirectory here returns the DirectoryInfo.
 */
using System.IO;

namespace ZALMERA.DataServices.IO
{
    public interface IFileServiceNonStatic
    {
        bool CheckIfFileExist(string filePath);
        bool CheckIfDirectoryExist(string directoryPath);
        DirectoryInfo CreateDirectory(string path);
    }
}
