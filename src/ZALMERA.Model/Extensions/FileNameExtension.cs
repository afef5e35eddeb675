using System;
using System.Buffers;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using ZALMERA.Common;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelChimPlus;

namespace ZALMERA.Model.Extensions
{
    public static class FileNameExtension
    {
    // get length of date format without Separators
    public static int GetDateFormatLengthWithoutSeparators(this string dateFormat)
    {
        // Only '-', '/' and '.' count as separators, so "dd/MM/yyyy" gives 8 and "251223" gives 6.
        return dateFormat.Length - dateFormat.Count(c => c == '-' || c == '/' || c == '.');
    }


    /// <summary>
    /// Determines whether a given file path is an acceptable file name based on multiple regex patterns.
    /// A file name is considered acceptable if:
    /// 1. The file name (without extension) does not contain special characters.
    /// 2. The file name matches at least one of the provided regex patterns.
    /// 
    /// The file name is extracted from the provided file path, which might contain directories.
    /// </summary>
    /// <param name="filePath">The full file path containing the file name to be evaluated.</param>
    /// <param name="filePattern1">The first regex pattern used to validate the file name.</param>
    /// <param name="filePattern2">The second regex pattern used to validate the file name.</param>
    /// <returns><c>true</c> if the file name is acceptable; otherwise, <c>false</c>.</returns>
    
    public static bool IsFileNameIsAcceptable(string filePath, Regex filePattern1, Regex filePattern2)
    {

        string fileName = Path.GetFileName(filePath);

        // Special characters are checked on the name without extension, so the dot before the
        // extension is never counted.
        if (CheckChars.HasSpecialChars(Path.GetFileNameWithoutExtension(fileName)))
        {
            return false;
        }

        // The full name, extension included, is matched against the patterns.
        if (filePattern1.IsMatch(fileName))
        {
            return true;
        }

        return filePattern2.IsMatch(fileName);
    }

    /// <summary>
    /// Same pattern check as IsFileNameIsAcceptable but without the special-character test.
    /// </summary>
    public static bool IsFileNameAcceptable(this string filePath, Regex filePattern1, Regex filePattern2)
        {

            string fileName = Path.GetFileName(filePath);

            if (filePattern1.IsMatch(fileName))
            {
                return true;

            }
            else
            {

                return filePattern2.IsMatch(fileName);
            }
        }

        public static bool FileNameHasSpecialCharacters(this string filePath)
        {

            string fileName = Path.GetFileName(filePath);
            return CheckChars.HasSpecialChars(Path.GetFileNameWithoutExtension(fileName));
        }

        public static string[] SplitFileName(this string filePath, Regex filePattern1)
        {
            string baseFileName = Path.GetFileNameWithoutExtension(filePath);

            string fileName = Path.GetFileName(filePath);

            // A name matching the first pattern splits on underscores; any other name splits on
            // hyphens.
            if (filePattern1.IsMatch(fileName))
            {

                return baseFileName.Split('_');
            }
            else
            {

                return baseFileName.Split('-');
            }

        }

        /// <summary>
        /// True only if every entry for the timepoint shares the DNA source ID and date and differs
        /// in cell type; no entries for the timepoint returns true.
        /// </summary>
        public static bool IsFileNameCompatible(string timePointName, string dnaSourceId, DateTime parsableDate, string cellTypeId, ObservableCollection<SampleFileNameDetailChimPlus> currentFileNameList)
        {

            bool result = true;

            var currentFileNameListByTimePoint = currentFileNameList.Where(s => timePointName == s.TimePointName);


            foreach(SampleFileNameDetailChimPlus sampleFileName in currentFileNameListByTimePoint)
            {
                if(dnaSourceId != sampleFileName.DNASourceID)
                {
                    result = false;
                    break;
                }

                // Dates compare by day alone, so differing times on the same day still count as
                // matching.
                if(parsableDate.Date != sampleFileName.TimepointDate.Date)
                {
                    result = false;
                    break;
                }

                if(cellTypeId == sampleFileName.CellTypeID)
                {
                    result = false;
                    break;
                }

            }

            return result;

        }
        
    }

}
