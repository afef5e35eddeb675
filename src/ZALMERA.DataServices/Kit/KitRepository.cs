/*
 * Builds KitObject instances, either through FileService or from a folder of text files that share
 * a kit's base name. On the text route, GetKitFromText finds the required .bed and .fasta files
 * and the optional .exceptions and .allowances files. GetKitObjectFromStrings then loads them in
 * order: bed first, then fasta and allowances, which are checked against the kit's
 * NumberOfMarkers, with exceptions loaded in between. The Init methods read a file and turn read
 * or parse failures into (success, object, message) tuples, and the Parse methods split the lines
 * into model objects. A failure in a required file becomes an exception, while a failure in an
 * optional file only leaves that part of the kit unset.
 */
using ZALMERA.Model;
using ZALMERA.Model.V2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ZALMERA.DataServices.Kit
{
    public class KitRepository : IKitRepository
    {
        /// <summary>
        /// Hands the whole configuration to FileService.LoadKitObject and awaits it; which kit
        /// comes back is decided there, not here.
        /// </summary>
        public async Task<KitObject> GetKitById(ApplicationConfiguration appConfig)
        {
            return await FileService.LoadKitObject(appConfig);
        }

        public async Task<KitObject> GetKitById(ApplicationConfigurationHLALoss appConfig)
        {
            return await FileService.LoadKitObject(appConfig);
        }

        public async Task<KitObject> GetDefaultKit()
        {
            return await FileService.LoadKitObject();
        }

        public async Task<KitObject> GetDefaultKitConsole(string pathToKitObject)
        {
            return await FileService.LoadKitObject(pathToKitObject);
        }

        /// <summary>
        /// Loads every encrypted kit file in the folder, as GetDefaultKitConsole loads one. Files
        /// that do not load are left out.
        /// </summary>
        public Kits2 GetKits(string path)
        {
            Kits2 kits = new Kits2();

            foreach (string kitFilePath in Directory.GetFiles(path))
            {
                // Blocks on the async loader for each file, whatever its extension; a file for
                // which the loader returns null is skipped rather than added as an empty entry.
                KitObject kitObject = FileService.LoadKitObject(kitFilePath).GetAwaiter().GetResult();
                if (kitObject != null) kits.Kits.Add(kitObject);
            }

            return kits;
        }

        /// <summary>
        /// Loads one kit per ".bed" file in the folder, each through GetKitFromText with the file
        /// name as its kit ID.
        /// </summary>
        public Kits2 GetKitsFromText(string path)
        {
            Kits2 kits = new Kits2();

            foreach (string bedFilePath in Directory.GetFiles(path, "*.bed"))
            {
                // Nothing here catches errors, so one kit whose files fail to load throws out of
                // the loop and no list is returned. GetKitFromText rescans the whole folder for
                // every .bed file found.
                kits.Kits.Add(GetKitFromText(path, System.IO.Path.GetFileNameWithoutExtension(bedFilePath)));
            }

            return kits;
        }

        public KitObject GetKitFromText(string path, string KitId)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException(path);
            }

            // Matches on the name without extension, with a case-sensitive comparison. For KitId
            // "K1", the files K1.bed, K1.fasta and K1.allowances are kept, while K10.bed and
            // k1.bed are not.
            IEnumerable<string> kitFiles = Directory.GetFiles(path).Where(f => System.IO.Path.GetFileNameWithoutExtension(f) == KitId);

            // check if there is items in the list
            if (kitFiles.Count() == 0)
            {
                // Thrown when no file in the folder carries this kit's base name, even if the
                // folder holds other files.
                throw new Exception("Empty directory");
            }

            // Extension comparison is exact, so "K1.BED" is not treated as the bed file. A missing
            // bed file throws with the folder path as the message.
            string bedFilePath = kitFiles.SingleOrDefault(f => System.IO.Path.GetExtension(f) == ".bed");
            if (string.IsNullOrEmpty(bedFilePath))
            {
                throw new Exception(path);
            }

            string fastaFilePath = kitFiles.SingleOrDefault(f => System.IO.Path.GetExtension(f) == ".fasta");
            if (string.IsNullOrEmpty(fastaFilePath))
            {
                throw new Exception("No fasta file is present");
            }

            // These two are optional: SingleOrDefault leaves them null when absent, and their Init
            // methods report that as a non-success instead of throwing.
            string exceptionsFilePath = kitFiles.SingleOrDefault(f => System.IO.Path.GetExtension(f) == ".exceptions");
            string allowancesFilePath = kitFiles.SingleOrDefault(f => System.IO.Path.GetExtension(f) == ".allowances");

            return GetKitObjectFromStrings(KitId, bedFilePath, fastaFilePath, exceptionsFilePath, allowancesFilePath);
        }

        private KitObject GetKitObjectFromStrings(string kitID, string bedFilePath, string fastaFilePath, string exceptionsFilePath, string allowancesFilePath)
        {
            KitObject kitObject = new KitObject();

            (bool successResult, BedObject bedObject, string resultString) = InitBedFromFile(bedFilePath, kitID);
            // Bed and fasta are required, so their failure messages are rethrown and no kit is
            // returned.
            if (!successResult) throw new Exception(resultString);

            kitObject.bedObject = bedObject;

            (bool successResult2, FastaObject fastaObject, string resultString2) = InitFastaFromFile(fastaFilePath, kitID, kitObject.NumberOfMarkers);
            if (!successResult2) throw new Exception(resultString2);

            kitObject.fastaObject = fastaObject;

            (bool successResult3, MarkerReadExceptions markerExceptionObject, string resultString3) = InitExceptionsFromFile(exceptionsFilePath, kitID);
            // A failed or absent exceptions file is ignored, and the field keeps whatever default
            // KitObject gives it. The same holds for allowances below.
            if (successResult3) kitObject.markerExceptionObject = markerExceptionObject;

            (bool successResult4, MarkerAllowances markerAllowances, string resultString4) = InitAllowancesFromFile(allowancesFilePath, kitObject.NumberOfMarkers);
            if (successResult4) kitObject.markerAllowances = markerAllowances;

            return kitObject;
        }

        private (bool, MarkerAllowances, string) ParseAllowancesFileLines(string[] allowancesLines, int numberOfMarkers)
        {
            // Init
            (bool successResult, MarkerAllowances markerAllowances, string resultString) result 
                = (false, new MarkerAllowances(), "");

            // Check to see if it will read and not error
            if (allowancesLines.Length == 0)
            {
                // An allowances file must have exactly one line per marker. With 24 markers, a 23-
                // or 25-line file is rejected with the same message as an empty one.
                result = (false, null, "Allowance file is empty/have incompatible length");
            }
            else if (allowancesLines.Length != numberOfMarkers)
            {
                result = (false, null, "Allowance file is empty/have incompatible length");
            }
            else
            {
                try
                {
                    for (int i = 0; i < allowancesLines.Length; i++)
                    {
                        // Each line is "markerID:allowance"; "M7:2" gives ("M7", 2). Segments
                        // after the second colon are ignored, and a line without a colon throws on
                        // linesSplit[1].
                        string[] linesSplit = allowancesLines[i].Split(':');
                        string markerID = linesSplit[0];
                        string allowance = linesSplit[1];

                        if (string.IsNullOrEmpty(markerID)) throw new InvalidDataException($"Exception file error: {linesSplit}");
                        if (string.IsNullOrEmpty(allowance)) throw new InvalidDataException($"Exception file error: {linesSplit}");

                        // A non-integer allowance such as "M7:x" throws FormatException here,
                        // which the catch below turns into InvalidDataException.
                        int allowanceInt = int.Parse(allowance);

                        // Add to kit
                        result.markerAllowances.Markers.Add((markerID, allowanceInt));
                    }

                    // Create result
                    result = new(true, result.markerAllowances, "Allowances parse status: Success");
                }
                catch (Exception)
                {
                    // The original error is replaced by a fixed message. InitAllowancesFromFile
                    // catches this and reports "Marker allowance" as a non-success.
                    throw new InvalidDataException("Marker allowance");
                }
            }

            return result;
        }

        private (bool, MarkerReadExceptions, string) ParseExceptionFileContent(string[] exceptionFileLines)
        {
            // Init
            (bool successResult, MarkerReadExceptions markerReadExceptions, string resultString) init
                = (false, new (), "");

            // Check for file empty
            if (exceptionFileLines.Length == 0)
            {
                // File is empty
                init = new(false, init.markerReadExceptions, "No exception is present");
            }
            else
            {
                // try parse
                try
                {
                    for (int i = 0; i < exceptionFileLines.Length; i++)
                    {
                        string[] linesSplit = exceptionFileLines[i].Split(':');
                        // Each line needs five colon-separated fields: kit ID, marker ID, two
                        // sequences and a status. Fewer fields throw an IndexOutOfRangeException,
                        // which the catch turns into InvalidDataException.
                        string kitID = linesSplit[0], markerID = linesSplit[1], sequence1 = linesSplit[2], sequence2 = linesSplit[3], status = linesSplit[4];

                        if (string.IsNullOrEmpty(kitID)) throw new InvalidDataException($"Exception file error: {linesSplit}");
                        if (string.IsNullOrEmpty(markerID)) throw new InvalidDataException($"Exception file error: {linesSplit}");
                        if (string.IsNullOrEmpty(sequence1)) throw new InvalidDataException($"Exception file error: {linesSplit}");
                        if (string.IsNullOrEmpty(sequence2)) throw new InvalidDataException($"Exception file error: {linesSplit}");
                        if (string.IsNullOrEmpty(status)) throw new InvalidDataException($"Exception file error: {linesSplit}");

                        // Check if excpetion list is creeated
                        if (init.markerReadExceptions.TypeExceptions.Any(e => e.ID == kitID))
                        {
                            // Add To object
                            init.markerReadExceptions.TypeExceptions.Single(e => e.ID == kitID)
                                .ReadExceptions.Add(new ReadException()
                                {
                                    MarkerID = markerID,
                                    Sequence1 = sequence1,
                                    Sequence2 = sequence2,
                                    Status = status
                                });
                        }
                        else
                        {
                            init.markerReadExceptions.TypeExceptions.Add(new TypeExceptions()
                            {
                                ID = kitID,
                                ReadExceptions = new List<ReadException>
                                {
                                    new ReadException()
                                    {
                                        MarkerID = markerID,
                                        Sequence1 = sequence1,
                                        Sequence2 = sequence2,
                                        Status = status
                                    }
                                }

                            });
                        }
                    }

                    // Create result
                    init = new(true, init.markerReadExceptions, "Exceptions parse status: Success");
                }
                catch (Exception)
                {
                    // Any malformed line discards all lines parsed so far, and
                    // InitExceptionsFromFile turns this into a non-success with this message.
                    throw new InvalidDataException("Exception file error");
                }
            }
            
            return init;
        }

        private (bool, FastaObject, string) ParseFastaFileContent(string[] fastaFileLines, string kitID, int numberOfMarkers)
        {
            // Init
            (bool successResult, FastaObject fastaObject, string resultString) init
                = (false, new(), "");

            // Check for empty file
            if (fastaFileLines.Length == 0)
            {
                // File is empty
                init = new(false, null, "Fasta file is empty");
            }
            else
            {
                // try parse
                try
                {
                    int i = 0;
                    // Lines are consumed in pairs: a header, then its sequence line. Six lines
                    // give three FastaLines. An odd count makes fastaFileLines[i + 1] throw on the
                    // last header, and a blank line in between shifts every later pair.
                    while (i < fastaFileLines.Length)
                    {
                        FastaLine line = new();
                        string[] lineSplit = fastaFileLines[i].Split(':');

                        // Metadata
                        line.ID = lineSplit[0].Substring(1);
                        line.Ref = lineSplit[1];
                        line.Alt = lineSplit[2];
                        line.RelativPosition = lineSplit[3];
                        line.GlobalPosition = lineSplit[4];

                        // Fasta sequence
                        line.Fasta = fastaFileLines[i + 1];

                        init.fastaObject.Fastalines.Add(line);
                        i += 2;
                    }

                    init.fastaObject.ID = kitID;

                    // Check for length to be correct
                    if (init.fastaObject.Fastalines.Count != numberOfMarkers)
                    {
                        init = new(false, null, "Fasta length incompatible");
                    }
                    else
                    {
                        // Create result
                        init = (true, init.fastaObject, "Fasta parse status: Success");
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors are returned as a message, not thrown. GetKitObjectFromStrings
                    // turns that message into an exception.
                    init = new(false, null, ex.Message);
                }
            }
            
            return init;
        }

        private (bool, BedObject, string) ParseBedFileContent(string[] bedLines, string kitID)
        {
            // Init
            (bool successResult, BedObject bedObject, string resultString) init
                = (false, new(), "");

            // Check for empty bed file
            if (bedLines.Length == 0)
            {
                // Only a zero-line file is rejected here; a file holding just the header line
                // parses successfully with no markers.
                init = new(false, null, "´Bed file is empty");
            }
            else
            {
                try
                {
                    // Starting at index 1 skips the first line as a header, so a marker placed on
                    // the first line would be lost.
                    for (int i = 1; i < bedLines.Length; ++i)
                    {
                        MarkerLine line = new();

                        // Each marker line needs at least eight tab-separated columns, and extra
                        // columns are ignored. A shorter line throws on the index, and the whole
                        // file is reported as failed with that exception's message.
                        string[] lineSplit = bedLines[i].Split("\t");

                        line.CHR = lineSplit[0];
                        line.Start = lineSplit[1];
                        line.Stop = lineSplit[2];
                        line.SNP_name = lineSplit[3];
                        line.primer_1_lenght = lineSplit[4];
                        line.primer_2_lenght = lineSplit[5];
                        line.Forward_primer = lineSplit[6];
                        line.Reverse_primer = lineSplit[7];

                        init.bedObject.Markers.Add(line);
                    }

                    // Create result
                    init.bedObject.ID = kitID;
                    init = new(true, init.bedObject, "Bed parse status : Success");
                }
                catch (Exception ex)
                {
                    init = new(false, null, ex.Message);
                }
            }
                
            return init;
        }

        public (bool exceptionReadStatus, MarkerAllowances allowanceObject, string resultString) InitAllowancesFromFile(string allowancesFilePath, int numberOfMarkers)
        {
            // Init
            (bool exceptionReadStatus, MarkerAllowances allowanceObject, string resultString) init
                = (false, new(), "");
            string[] allowancesLines;
            bool status;

            // Public entry point for the allowances file: a null or empty path means "not
            // present". Read errors and the InvalidDataException from parsing are both caught and
            // returned as (false, null, message).
            try
            {
                // Check for empty;
                status = !string.IsNullOrEmpty(allowancesFilePath);

                if (!status)
                { 
                    init = new(false, null, "allowances file not present");
                }
                else
                {
                    allowancesLines = File.ReadAllLines(allowancesFilePath);
                    init = ParseAllowancesFileLines(allowancesLines, numberOfMarkers);
                }
            }
            catch (Exception err)
            {
                init = new(false, null, err.Message);
            }

            return init;
        }

        public (bool exceptionReadStatus, MarkerReadExceptions exceptionObject, string resultString) InitExceptionsFromFile(string exceptionsFilePath, string kitId)
        {   
            // Init
            (bool exceptionReadStatus, MarkerReadExceptions exceptionObject, string resultString) init 
                = (false, new (), "");
            string[] exceptionFileLines ;
            bool status;

            try
            {
                // Check for empty;
                status = !string.IsNullOrEmpty(exceptionsFilePath);
                // Same contract as InitAllowancesFromFile. kitId is not passed on: the parser
                // takes kit IDs from each line's first field.
                if (!status)
                {
                    init = new(false, null, "Exceptions file not present");
                }
                else
                {
                    exceptionFileLines = File.ReadAllLines(exceptionsFilePath);
                    init = ParseExceptionFileContent(exceptionFileLines);
                }
            }
            catch (Exception err)
            {
                init = new(false, null, err.Message);
            }

            return init;
        }

        private (bool, FastaObject, string) InitFastaFromFile(string fastaFilePath, string kitId, int numberOfMarkers)
        {
            string[] fastaFileLines;

            try
            {
                // The path is never null here when called from GetKitFromText, which throws
                // earlier if no fasta file exists. A missing or unreadable file becomes a
                // non-success tuple instead of an exception.
                fastaFileLines = File.ReadAllLines(fastaFilePath);

                return ParseFastaFileContent(fastaFileLines, kitId, numberOfMarkers);
            }
            catch (Exception ex)
            {
                return new(false, null, ex.Message);
            }
        }

        private (bool, BedObject, string) InitBedFromFile(string bedFilePath, string kitId)
        {
            string[] bedLines;

            try
            {
                // Read failures become (false, null, message); GetKitObjectFromStrings rethrows
                // that message as an exception, since the bed file is required.
                bedLines = File.ReadAllLines(bedFilePath);

                return ParseBedFileContent(bedLines, kitId);
            }
            catch (Exception ex)
            {
                return new(false, null, ex.Message);
            }
        }
    }
}
