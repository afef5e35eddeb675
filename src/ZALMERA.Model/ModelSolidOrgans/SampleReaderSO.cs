/*
 * Reads a tab-separated sample report into a screening or monitoring sample object, and returns
 * null when the file cannot be read or fails validation. Each remaining line becomes a marker with
 * six text fields, or null if it has empty fields, unexpected characters or a different field
 * count. Rows whose SNPID is GAPDH are removed and counted. The remaining markers must number
 * exactly the stored marker count minus the removed rows. That count is a static value shared by
 * both read paths, so SetNumberOfMarkers should be called first; at its default of zero, only a
 * file with no marker lines passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public static class SampleReaderSO
    {
        /// <summary>
        /// Shared by every caller and both sample kinds; the last value set applies to all later
        /// reads.
        /// </summary>
        private static int _numberOfMarkers { get; set; }

        public static void SetNumberOfMarkers(int numberOfMarkers)
        {
            _numberOfMarkers = numberOfMarkers;
        }

        public static ScreeningSampleSO GetScreeningSampleSO(string pathToSample)
        {
            return ReadSpecificSampleFileScreening(pathToSample);
        }

        public static MonitoringSampleSO GetMonitoringSampleSO(string pathToSample)
        {
            return ReadSpecificSampleFileMonitoring(pathToSample);
        }

        private static ScreeningSampleSO ReadSpecificSampleFileScreening(string pathToReport)
        {
            try
            {
                List<ScreeningSampleMarkerSO> list;
                int numberOfMarkers;
                int removedSNPs;

                list = GetMarkersList(pathToReport);
                removedSNPs = RemoveGAPDHMarkerAndCount(list);
                // For example, with 25 markers set and one GAPDH row removed, exactly 24 other
                // markers are expected. A file with or without its GAPDH row therefore passes as
                // long as the other rows match.
                numberOfMarkers = _numberOfMarkers - removedSNPs;
                if (list.Count != numberOfMarkers)
                {
                    throw new FileLoadException();
                }

                // Rejected lines are kept as null entries, so they still count towards the length
                // compared above.
                if (list.Contains(null))
                {
                    throw new FileLoadException();
                }

                return new ScreeningSampleSO()
                {
                    Markers = list,
                    SampleName = Path.GetFileNameWithoutExtension(pathToReport),
                    Path = pathToReport,
                };
            }
            catch (Exception)
            {
                // Any failure, including a missing file or a failed check above, gives a null
                // result instead of an exception.
                return null;
            }
        }

        private static List<ScreeningSampleMarkerSO> GetMarkersList(string pathToReport)
        {
            // Skips lines starting with '#' and lines of zero or one character, then maps each
            // remaining line to a marker or null, keeping file order.
            return File.ReadAllLines(pathToReport).Where(e => !e.StartsWith("#")).Where(x => (x.Length > 1))
                .Select(x => BuildScreeningMarkerSO(x)).ToList();
        }

        private static int RemoveGAPDHMarkerAndCount(List<ScreeningSampleMarkerSO> list)
        {
            int count;
            List<string> filter;

            count = 0;
            filter = new List<string>() { "GAPDH" };
            // The matches are copied with ToList before removing, because removing from the list
            // while the Where query enumerates it would throw. A null entry makes e.SNPID throw
            // here, and the caller's catch turns that into a null sample.
            foreach (ScreeningSampleMarkerSO item in
                list.Where(e => filter.Contains(e.SNPID)).ToList())
            {
                list.Remove(item);
                count++;
            }

            return count;
        }

        /// <summary>
        /// Same steps and checks as the screening reader, differing only in the marker and result
        /// types and in setting Name rather than SampleName.
        /// </summary>
        private static MonitoringSampleSO ReadSpecificSampleFileMonitoring(string pathToReport)
        {
            try
            {
                List<MonitoringSampleMarkerSO> list;
                int numberOfMarkers;
                int removedSNPs;

                list = GetMonitoringMarkersList(pathToReport);
                removedSNPs = RemoveGAPDHMarkerAndCount(list);
                numberOfMarkers = _numberOfMarkers - removedSNPs;
                if (list.Count != numberOfMarkers)
                {
                    throw new FileLoadException();
                }

                if (list.Contains(null))
                {
                    throw new FileLoadException();
                }

                return new MonitoringSampleSO()
                {
                    Markers = list,
                    Name = Path.GetFileNameWithoutExtension(pathToReport),
                    Path = pathToReport,
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the same line filtering as GetMarkersList, but builds monitoring markers.
        /// </summary>
        private static List<MonitoringSampleMarkerSO> GetMonitoringMarkersList(string pathToReport)
        {
            return File.ReadAllLines(pathToReport).Where(e => !e.StartsWith("#")).Where(x => (x.Length > 1))
                .Select(x => BuildMonitoringMarkerSO(x)).ToList();
        }

        /// <summary>
        /// Same copy-then-remove logic as the screening overload, for monitoring markers.
        /// </summary>
        private static int RemoveGAPDHMarkerAndCount(List<MonitoringSampleMarkerSO> list)
        {
            int count;
            List<string> filter;

            count = 0;
            filter = new List<string>() { "GAPDH" };
            foreach (MonitoringSampleMarkerSO item in
                list.Where(e => filter.Contains(e.SNPID)).ToList())
            {
                list.Remove(item);
                count++;
            }

            return count;
        }

        private static ScreeningSampleMarkerSO BuildScreeningMarkerSO(string data)
        {
            int emptyCount;
            string[] splitter;

            // Any empty field rejects the line, for example two adjacent tabs or a trailing tab.
            emptyCount = data.Split('\t').Count(e => String.IsNullOrEmpty(e));
            splitter = data.Split('\t');
            switch (emptyCount)
            {
                case 0:
                    {
                        // The line "rs123\t10\t6\t4\t0\t0" splits into six fields and passes. A
                        // line containing a space or a decimal point fails the pattern, and five
                        // or seven fields fail the length check.
                        if (Regex.IsMatch(data, @"^[A-Za-z0-9-_\t]+$") && splitter.Length == 6)
                        {
                            return new ScreeningSampleMarkerSO()
                            {
                                SNPID = splitter[0],
                                TOT_HITS = splitter[1],
                                REF_HITS = splitter[2],
                                ALT_HITS = splitter[3],
                                UNK_HITS = splitter[4],
                                CONFL_HITS = splitter[5],
                            };
                        }
                        else
                        {
                            return null;
                        }
                    }

                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Applies the same parsing and rejection rules as BuildScreeningMarkerSO, producing a
        /// monitoring marker.
        /// </summary>
        private static MonitoringSampleMarkerSO BuildMonitoringMarkerSO(string data)
        {
            int emptyCount;
            string[] splitter;

            emptyCount = data.Split('\t').Count(e => String.IsNullOrEmpty(e));
            splitter = data.Split('\t');
            switch (emptyCount)
            {
                case 0:
                    {
                        if (Regex.IsMatch(data, @"^[A-Za-z0-9-_\t]+$") && splitter.Length == 6)
                        {
                            return new MonitoringSampleMarkerSO()
                            {
                                SNPID = splitter[0],
                                TOT_HITS = splitter[1],
                                REF_HITS = splitter[2],
                                ALT_HITS = splitter[3],
                                UNK_HITS = splitter[4],
                                CONFL_HITS = splitter[5],
                            };
                        }
                        else
                        {
                            return null;
                        }
                    }

                default:
                    {
                        return null;
                    }
            }
        }
    }
}
