using System;

namespace ZALMERA.Model
{
    /// <summary>
    /// One item of the recently used files list; LastAccessTime gives the order of the list, and
    /// FullFilePath, not FileName, tells two files apart.
    /// </summary>
    public class FileHistoryEntry
    {
        /// <summary>
        /// The file name without full path
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The file name including the complete path: "d:\....\...\ahhhhhh.dat"
        /// </summary>
        public string FullFilePath { get; set; }

        /// <summary>
        /// The last time the file was accessed
        /// </summary>
        public DateTime LastAccessTime { get; set; }
    }
}
