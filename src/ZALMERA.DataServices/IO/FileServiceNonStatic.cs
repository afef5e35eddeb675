/*
 * Implements IFileServiceNonStatic by passing each call straight to the static File and Directory
 * methods in System.IO, giving these checks an instance form.
 */
using ZALMERA.Model;
using System.IO;

namespace ZALMERA.DataServices.IO
{
    public class FileServiceNonStatic : IFileServiceNonStatic
    {
        public bool CheckIfFileExist(string filePath)
        {
            return File.Exists(filePath);
        }

        public bool CheckIfDirectoryExist(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }
    }
}
