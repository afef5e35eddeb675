/*
 * Reads tab-separated sample files into screening or monitoring sample objects, returning null
 * whenever a file cannot be read or fails validation. Each public getter delegates to a private
 * loader. The loader drops lines starting with '#' and lines of length one or less, and parses
 * each remaining line with a per-line marker parser. It then requires that no line failed and that
 * the marker count equals a shared static count. That count must be set through SetNumberOfMarkers
 * before loading.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALMERA.Model.ModelChimPlus
{
    public static class SampleReaderChimPlus
    {
        /// <summary>
        /// Shared by both loaders and all callers. Until it is set it stays 0, so only a file with
        /// no data lines would pass the count check.
        /// </summary>
        private static int _numberOfMarkers { get; set; }

        public static void SetNumberOfMarkers(int numberOfMarkers) => _numberOfMarkers = numberOfMarkers;

        public static ScreeningSampleChimPlus GetScreeningSampleChimPlus(string pathToSample) => _getScreeningSample(pathToSample);
        public static MonitoringSampleChimPlus GetMonitoringSampleChimPlus(string pathToSample) => _getMonitoringSample(pathToSample);

        private static ScreeningSampleChimPlus _getScreeningSample(string pathToSample)
        {
            try
            {
                // MarkerIndex is the position among the kept lines, not the raw file line, because
                // filtering runs before Select. For example, a '#' header followed by three data
                // lines yields indexes 0, 1 and 2.
                var lines = File.ReadAllLines(pathToSample)
                    .Where(line => !line.StartsWith("#"))
                    .Where(line => line.Length > 1)
                    .Select((line, index) => _getScreeningMarker(line, index));

                var markers = lines.ToList();
                // A null entry means some line failed parsing. A failed line and a wrong count
                // both become an exception, so the catch below reports every failure the same way.
                if (markers.Contains(null) || markers.Count != _numberOfMarkers)
                {
                    throw new FileLoadException();
                }

                ScreeningSampleChimPlus sample = new()
                {
                    Markers = markers,
                    SampleName = Path.GetFileNameWithoutExtension(pathToSample),
                    Path = pathToSample
                };
                return sample;
            }
            catch (Exception e)
            {
                // Any exception, including a missing file or an I/O error, becomes null instead of
                // propagating, so callers must check for null.
                return null;
            }
        }

        private static MonitoringSampleChimPlus _getMonitoringSample(string pathToSample)
        {
            try
            {
                var lines = File.ReadAllLines(pathToSample)
                    .Where(line => !line.StartsWith("#"))
                    .Where(line => line.Length > 1)
                    .Select((line, index) => _getMonitoringMarker(line, index));

                var markers = lines.ToList();
                if (markers.Contains(null) || markers.Count != _numberOfMarkers)
                {
                    throw new FileLoadException();
                }

                MonitoringSampleChimPlus sample = new()
                {
                    Markers = markers,
                    Name = Path.GetFileNameWithoutExtension(pathToSample),
                    Path = pathToSample
                };
                return sample;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        private static ScreeningSampleMarkerChimPlus? _getScreeningMarker(string line, int index)
        {
            int emptyMarkers = 0;
            string[] stringMarkers = null;

            Regex regex = new(@"^[A-Za-z0-9-_\t]+$");
            // Empty fields come from consecutive, leading or trailing tabs. For example,
            // "rs1\t5\t\t2\t0\t0" splits into six parts, one of them empty, so the line is
            // rejected.
            emptyMarkers = line.Split('\t').Count(val => string.IsNullOrEmpty(val));
            stringMarkers = line.Split('\t');
            // Any character outside the pattern, such as a space or a dot, also makes the line
            // invalid.
            if (!regex.IsMatch(line) || emptyMarkers > 0)
            {
                return null;
            }

            // Exactly six fields are required. They are stored in order as the SNP id and five hit
            // counts, all kept as strings with no numeric parsing.
            if (stringMarkers.LongCount() != 6)
            {
                return null;
            }

            ScreeningSampleMarkerChimPlus marker = new()
            {
                SNPID = stringMarkers[0],
                TOT_HITS = stringMarkers[1],
                REF_HITS = stringMarkers[2],
                ALT_HITS = stringMarkers[3],
                UNK_HITS = stringMarkers[4],
                CONFL_HITS = stringMarkers[5],
                MarkerIndex = index,
            };
            return marker;
        }

        /// <summary>
        /// Applies the same character, empty-field and six-field rules as the screening parser.
        /// </summary>
        private static MonitoringSampleMarkerChimPlus? _getMonitoringMarker(string line, int index)
        {
            int emptyMarkers = 0;
            string[] stringMarkers = null;

            Regex regex = new(@"^[A-Za-z0-9-_\t]+$");
            emptyMarkers = line.Split('\t').Count(val => string.IsNullOrEmpty(val));
            stringMarkers = line.Split('\t');
            if (!regex.IsMatch(line) || emptyMarkers > 0)
            {
                return null;
            }

            if (stringMarkers.LongCount() != 6)
            {
                return null;
            }

            MonitoringSampleMarkerChimPlus marker = new()
            {
                SNPID = stringMarkers[0],
                TOT_HITS = stringMarkers[1],
                REF_HITS = stringMarkers[2],
                ALT_HITS = stringMarkers[3],
                UNK_HITS = stringMarkers[4],
                CONFL_HITS = stringMarkers[5],
                MarkerIndex = index,
            };
            return marker;
        }
    }
}
