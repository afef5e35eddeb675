/*
 * Parses a text correction array file into a CorrectionArray, one line at a time. Lines starting
 * with '#' carry metadata (ID, date, file name). Every other line must be a marker ID and a ratio,
 * which is stored in CorrectionArrayData. A blank, malformed or unparsable line stops the read
 * with an exception; it is never skipped. After every line is read, IsValidCorrectionArray
 * requires an ID, a file name and exactly 35 markers. The second overload adds two checks: a
 * #FILENAME: value must equal the file's own name, and each marker ID must already exist in a
 * given default array.
 */
namespace ZALMERA.Model.ModelHLALoss
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;

    public static class CorrectionArrayReader
    {
        /// <summary>
        /// Reads the file with no reference array, so any marker ID of the right form is accepted,
        /// and returns the result only if it passes IsValidCorrectionArray.
        /// </summary>
        public static CorrectionArray ReadCorrectionArrayFromFile(string correctionArrayFileName)
        {
            var correctionArray = new CorrectionArray();
            // The whole file is read at once, and a missing or unreadable file raises the usual IO
            // exception to the caller.
            var lines = File.ReadAllLines(correctionArrayFileName);
            var i = 0;
            while (i < lines.Length)
            {
                var line = lines[i];
                var regex = new Regex(@"^\s+$");

                // A blank line is an error anywhere, so a file ending in an extra empty line is
                // rejected rather than trimmed.
                if (string.IsNullOrEmpty(line))
                {
                    throw new Exception("Empty line in correction array file");
                }

                if (regex.IsMatch(line))
                {
                    throw new Exception("Empty line in correction array file");
                }

                if (line.StartsWith("#"))
                {
                    if (IsValidMetadataLine(line))
                    {
                        // Split is on a single space, so key and value must be separated by
                        // exactly one space; two spaces or a tab give a count other than 2 and the
                        // line is rejected.
                        var array = line.Split(" ");
                        if (array.Length != 2)
                        {
                            throw new Exception("Invalid metadata in correction array file");
                        }

                        var key = array[0].Trim();

                        // Keys other than these three pass without being stored, and a repeated
                        // key overwrites the earlier value.
                        switch (key)
                        {
                            case "#ID:":
                                correctionArray.Id = array[1].Trim();
                                break;
                            case "#DATE:":
                                correctionArray.DateOfCreation = ValidateDateInput(array[1].Trim());
                                break;
                            case "#FILENAME:":
                                correctionArray.FileName = array[1].Trim();
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Invalid metadata in correction array file");
                    }
                }
                else
                {
                    if (IsValidMarkerDataLine(line))
                    {
                        var array = line.Split(" ");
                        if (array.Length != 2)
                        {
                            throw new Exception("Invalid marker data in correction array file");
                        }

                        // The invariant culture makes the dot the decimal separator;
                        // IsValidMarkerDataLine has already limited the text to forms like "0.5"
                        // or "1.2345".
                        var value = float.Parse(array[1].Trim(), CultureInfo.InvariantCulture);
                        var key = array[0].Trim();
                        // The indexer overwrites, so a marker listed twice keeps its last value
                        // and counts once toward the 35 required.
                        correctionArray.CorrectionArrayData[key] = value;
                    }
                    else
                    {
                        throw new Exception("Invalid marker data in correction array file");
                    }
                }

                i++;
            }

            // Id and FileName must be non-null, but DateOfCreation is not checked, so a file with
            // no #DATE: line can still pass.
            if (!IsValidCorrectionArray(correctionArray))
            {
                throw new Exception("Invalid correction array data");
            }

            return correctionArray;
        }

        /// <summary>
        /// Parses like the first overload, with the default array used only as the set of allowed
        /// marker IDs. Its values are not copied in, so the file itself must still list all 35
        /// markers.
        /// </summary>
        public static CorrectionArray ReadCorrectionArrayFromFile(string correctionArrayFileName, CorrectionArray defaultCorrectionArray)
        {
            var correctionArray = new CorrectionArray();
            var lines = File.ReadAllLines(correctionArrayFileName);
            // Both backslash and '/' are treated as path separators, so only the file name is
            // compared. Example: "C:\\data\\corr1.txt" gives "corr1.txt".
            var fileNameSplit = correctionArrayFileName.Split('\\', '/');
            var fileName = fileNameSplit[fileNameSplit.Length - 1];
            var i = 0;

            while (i < lines.Length)
            {
                var line = lines[i];
                var regex = new Regex(@"^\s+$");

                if (string.IsNullOrEmpty(line))
                {
                    throw new Exception("Empty line in correction array file");
                }

                if (regex.IsMatch(line))
                {
                    throw new Exception("Empty line in correction array file");
                }

                if (line.StartsWith("#"))
                {
                    if (IsValidMetadataLine(line))
                    {
                        var lineArray = line.Split(" ");
                        if (lineArray.Length != 2)
                        {
                            throw new Exception("Invalid metadata in correction array file");
                        }

                        var key = lineArray[0].Trim();
                        switch (key)
                        {
                            case "#DATE:":
                                correctionArray.DateOfCreation = ValidateDateInput(lineArray[1].Trim());
                                break;
                            case "#ID:":
                                correctionArray.Id = lineArray[1].Trim();
                                break;
                            case "#FILENAME:":
                                // Runs only when a #FILENAME: line is present, and the comparison
                                // is exact, so "Corr1.txt" does not match "corr1.txt".
                                if (lineArray[1].Trim() != fileName)
                                {
                                    throw new Exception("Filename in correction array file does not match the filename of the file");
                                }

                                correctionArray.FileName = lineArray[1].Trim();
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Invalid metadata in correction array file");
                    }
                }
                else
                {
                    if (IsValidMarkerDataLine(line))
                    {
                        var array = line.Split(" ");
                        if (array.Length != 2)
                        {
                            throw new Exception("Invalid marker data in correction array file");
                        }

                        var value = float.Parse(array[1].Trim(), CultureInfo.InvariantCulture);
                        var key = array[0].Trim();

                        // Markers absent from the default array abort the whole read instead of
                        // being ignored.
                        if (!defaultCorrectionArray.CorrectionArrayData.ContainsKey(key))
                        {
                            throw new Exception("Marker ID not found in default correction array");
                        }

                        correctionArray.CorrectionArrayData[key] = value;
                    }
                    else
                    {
                        throw new Exception("Invalid marker data in correction array file");
                    }
                }

                i++;
            }

            if (!IsValidCorrectionArray(correctionArray))
            {
                throw new Exception("Invalid correction array data");
            }

            return correctionArray;
        }

        /// <summary>
        /// Accepts any text DateTime.TryParse reads under the invariant culture. Metadata values
        /// cannot contain a space, so a date followed by a space and a time never reaches here.
        /// </summary>
        private static DateTime ValidateDateInput(string date)
        {
            if (DateTime.TryParse(date, CultureInfo.InvariantCulture, out DateTime result))
            {
                return result;
            }

            throw new Exception("Invalid date of creation");
        }

        private static bool IsValidCorrectionArray(CorrectionArray correctionArray)
        {
            if (correctionArray.Id is null)
            {
                return false;
            }

            if (correctionArray.FileName is null)
            {
                return false;
            }

            if (correctionArray.CorrectionArrayData is null)
            {
                return false;
            }

            // Exactly 35 distinct marker IDs are required, so 34 and 36 both fail.
            if (correctionArray.CorrectionArrayData.Count != 35)
            {
                return false;
            }

            return true;
        }

        private static bool IsValidMetadataLine(string line)
        {
            // Allows letters, digits, '.', '#', ':', '-', '_', '/', space and tab; a line with any
            // other character, such as a comma, is rejected before splitting.
            var regex = new Regex(@"^[A-Za-z0-9.#:\-_ //\t]+$");
            if (!regex.IsMatch(line))
            {
                return false;
            }

            return true;
        }

        private static bool IsValidMarkerDataLine(string line)
        {
            // Marker ID: an uppercase letter, at least one letter or digit, then one or two
            // digits, so "A12" is the shortest form and "a12" fails.
            var markerIdRegex = new Regex(@"^[A-Z]{1}[A-Za-z0-9]+[0-9]{1,2}$");
            // Ratio: a 0 or 1, a dot, then one to four digits, e.g. "0.85" or "1.0"; "1" and ".5"
            // fail.
            var ratioRegex = new Regex(@"^[0-1]{1}\.[0-9]{1,4}$");

            var regex = new Regex(@"^[A-Za-z0-9. \t]+$");
            if (!regex.IsMatch(line))
            {
                return false;
            }

            var array = line.Split(" ");

            // Only a minimum of two parts is checked here. The callers demand exactly two, so "A12
            // 0.5 x" passes this method but is rejected there.
            if (array.Length < 2)
            {
                return false;
            }

            if (!markerIdRegex.IsMatch(array[0]))
            {
                return false;
            }

            if (!ratioRegex.IsMatch(array[1]))
            {
                return false;
            }

            return true;
        }
    }
}
