/*
 * Reads tab-separated sample files into screening or monitoring sample objects, returning null
 * when a file cannot be read or fails validation. Each reader skips lines starting with '#' or no
 * longer than one character, parses each remaining line into a six-field marker, and accepts the
 * file only if every line parsed and the marker count matches the expected count. That count is
 * shared static state, so SetNumberOfMarkers must be called first; at its default of zero, any
 * file with a marker line is rejected.
 */
using System.Text.RegularExpressions;

namespace ZALMERA.Model
{
    public static class SampleReaderV3
    {
        /// <summary>
        /// Expected marker count for every file read through this class; the last value passed to
        /// SetNumberOfMarkers applies to all later reads.
        /// </summary>
        private static int _numberOfMarkers;

        private static int numberOfMarkers
        {
            get { return _numberOfMarkers; }
            set { _numberOfMarkers = value; }
        } 

        public static void SetNumberOfMarkers(int numberOfMarkers)
        {
            _numberOfMarkers = numberOfMarkers;
        }

        public static ScreeningSampleV3 GetScreeningSampleV3(string pathToSample)
        {
            return readScreeningSampleV3(pathToSample);
        }

        public static MonitoringSampleV3 GetMonitoringSampleV3(string pathToSample)
        {
            return readMonitoringSampleV3(pathToSample);
        }

        /// <summary>
        /// Every exception, including the FileLoadException thrown below, becomes null, so callers
        /// cannot tell a missing file from a malformed one.
        /// </summary>
        private static ScreeningSampleV3? readScreeningSampleV3(string path)
        {
            try
            {
                var markerToScreen = File.ReadAllLines(path)
                    .Where(line => !line.StartsWith("#"))
                    .Where(line => line.Length > 1)
                    .Select(parseScreeningMarker)
                    .ToList();

                if (markerToScreen.Count != numberOfMarkers) throw new FileLoadException();
                // parseScreeningMarker returns null for a rejected line, so one bad line rejects
                // the whole file.
                if(markerToScreen.Contains(null)) throw new FileLoadException();

                return new ScreeningSampleV3
                {
                    Markers = markerToScreen,
                    SampleName = Path.GetFileNameWithoutExtension(path),
                    Path = path
                };
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Follows the same steps as readScreeningSampleV3 but builds monitoring markers and sets
        /// Name rather than SampleName.
        /// </summary>
        private static MonitoringSampleV3? readMonitoringSampleV3(string path)
        {
            try
            {
                var markerToScreen = File.ReadAllLines(path)
                    .Where(line => !line.StartsWith("#"))
                    .Where(line => line.Length > 1)
                    .Select(parseMonitoringMarker)
                    .ToList();

                if (markerToScreen.Count != numberOfMarkers) throw new FileLoadException();
                if (markerToScreen.Contains(null)) throw new FileLoadException();

                return new MonitoringSampleV3
                {
                    Markers = markerToScreen,
                    Name = Path.GetFileNameWithoutExtension(path),
                    Path = path
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static ScreeningSampleMarkerV3 parseScreeningMarker(string line)
        {
            // Counts empty fields, so a doubled, leading or trailing tab rejects the line; for
            // example "a\t\tb" splits into "a", "", "b", giving one.
            int tabCount = line.Split('\t').Count(string.IsNullOrEmpty);
            if (tabCount > 0) return null;

            // The whole line, tabs included, must consist only of characters from this class.
            var regex = new Regex(@"^[A-Za-z0-9-_\t]+$");

            var refmarker = line.Split('\t');
            if (!regex.IsMatch(line)) return null;

            // Exactly six fields are required; they map in order to the ID and five hit columns,
            // kept as unparsed strings.
            if (refmarker.LongCount() != 6) return null;

            var TID = new ScreeningSampleMarkerV3()
            {
                SNPID = refmarker[0],
                TOT_HITS = refmarker[1],
                REF_HITS = refmarker[2],
                ALT_HITS = refmarker[3],
                UNK_HITS = refmarker[4],
                CONFL_HITS = refmarker[5],

            };
            return TID;
        }

        /// <summary>
        /// Applies the same checks as parseScreeningMarker, producing a monitoring marker instead.
        /// </summary>
        private static MonitoringSampleMarkerV3 parseMonitoringMarker(string line)
        {
            int tabCount = line.Split('\t').Count(string.IsNullOrEmpty);
            if (tabCount > 0) return null;

            var regex = new Regex(@"^[A-Za-z0-9-_\t]+$");

            var refmarker = line.Split('\t');
            if (!regex.IsMatch(line)) return null;

            if (refmarker.LongCount() != 6) return null;

            var TID = new MonitoringSampleMarkerV3()
            {
                SNPID = refmarker[0],
                TOT_HITS = refmarker[1],
                REF_HITS = refmarker[2],
                ALT_HITS = refmarker[3],
                UNK_HITS = refmarker[4],
                CONFL_HITS = refmarker[5],

            };
            return TID;
        }
    }
}
