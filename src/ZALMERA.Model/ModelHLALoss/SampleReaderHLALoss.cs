using ZALMERA.Model.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALMERA.Model.ModelHLALoss;

/// <summary>
/// Class holding static methods to read and generate sample objects.
/// </summary>
public static class SampleReaderHLALoss
{
    /// <summary>
    /// This is shared by every read on both the screening and monitoring paths. It must be set
    /// through SetNumberOfMarkers before reading. While it stays at 0, the expected count goes to
    /// zero or below and no non-empty file can pass.
    /// </summary>
    static int _numberOfMarkers { get; set; }

    public static void SetNumberOfMarkers(int numberOfMarkers)
    {
        _numberOfMarkers = numberOfMarkers;
    }

    /// <summary>
    /// Generates a screening sample with the information obtained from the given <paramref name="pathToSample"/>.
    /// </summary>
    /// <param name="pathToSample"> The sample to be evaluated. </param>
    /// <returns> Screening object containing the information necessary to perform ZALMERA's analysis. </returns>
    public static ScreeningSampleHLALoss GetScreeningSampleHLALoss(string pathToSample)
    {
        return GetScreeningSample(pathToSample);
    }

    /// <summary>
    /// Generates a monitoring sample with the information obtained from the given <paramref name="pathToSample"/>.
    /// </summary>
    /// <param name="pathToSample"> The sample to be evaluated. </param>
    /// <returns> Monitoring object containing the information necessary to perform ZALMERA's analysis. </returns>
    public static MonitoringSampleHLALoss GetMonitoringSampleHLALoss(string pathToSample)
    {
        return GetMonitoringSample(pathToSample);
    }

    /// <summary>
    /// Generates a screening sample based on a Screening file data.
    /// </summary>
    /// <param name="pathToSample"> The sample to be evaluated. </param>
    /// <returns> A screening sample if the file is valid, null otherwise. </returns>
    static ScreeningSampleHLALoss? GetScreeningSample(string pathToSample)
    {
#pragma warning disable CA1031 // Do not catch general exception types
        ScreeningSampleHLALoss? sample;
        int numberOfMarkersRemoved;

        try
        {
            List<ScreeningSampleMarkerHLALoss> markers = File.ReadAllLines(pathToSample)
                          .Where(a => a.StartsWith("#") == false)
                          .Where(a => a.Length > 1)
                          .Select(LineToScreeningSampleMarker)
                          .ToList();

            numberOfMarkersRemoved = RemoveMarkersForScreening(markers);

            // Both conditions must hold. The row count must equal the expected count from
            // RemoveMarkersForScreening, and no line may have failed to parse. Any other outcome
            // becomes a null sample through the catch below.
            if ((markers.Count == numberOfMarkersRemoved) && (markers.Contains(null) == false))
            {
                sample = new ScreeningSampleHLALoss
                {
                    Markers = markers,
                    SampleName = Path.GetFileNameWithoutExtension(pathToSample),
                    Path = pathToSample,
                };
            }
            else
            {
                throw new FileLoadException();
            }
        }
        catch (Exception)
        {
            // A missing or unreadable file, a malformed line, and a wrong marker count all end
            // here as null.
            sample = null;
        }
#pragma warning restore CA1031 // Do not catch general exception types

        return sample;
    }

    /// <summary>
    /// Generates a monitoring sample based on a Monitoring file data.
    /// </summary>
    /// <param name="pathToSample"> The sample to be evaluated. </param>
    /// <returns> A monitoring sample if the file is valid, null otherwise. </returns>
    static MonitoringSampleHLALoss? GetMonitoringSample(string pathToSample)
    {
#pragma warning disable CA1031 // Do not catch general exception types
        MonitoringSampleHLALoss? sample;
        int numberOfMarkersRemoved;

        try
        {
            List<MonitoringSampleMarkerHLALoss> markers = File.ReadAllLines(pathToSample)
                          .Where(a => a.StartsWith("#") == false)
                          .Where(a => a.Length > 1)
                          .Select(LineToMonitoringSampleMarker)
                          .ToList();

            numberOfMarkersRemoved = RemoveMarkersForMonitoring(markers);

            // A count mismatch or a failed line yields null for the whole file.
            if ((markers.Count == numberOfMarkersRemoved) && (markers.Contains(null) == false))
            {
                sample = new MonitoringSampleHLALoss
                {
                    Markers = markers,
                    Name = Path.GetFileNameWithoutExtension(pathToSample),
                    Path = pathToSample,
                };
            }
            else
            {
                throw new FileLoadException();
            }
        }
        catch (Exception)
        {
            sample = null;
        }
#pragma warning restore CA1031 // Do not catch general exception types

        return sample;
    }

    /// <summary>
    /// Generates a screening marker based on a Screening file line data.
    /// </summary>
    /// <param name="line"> The file's line the method will be reading the data from. </param>
    /// <param name="markerIndex"> The line number of the file being read. </param>
    /// <returns> A screening marker if the string could be converted into marker, null otherwise. </returns>
    static ScreeningSampleMarkerHLALoss? LineToScreeningSampleMarker(string line, int markerIndex)
    {
        // Only letters, digits, hyphen, underscore and tab are allowed. A space, dot or carriage
        // return anywhere in the line rejects it.
        Regex regex = new Regex(@"^[A-Za-z0-9-_\t]+$");
        string[] values = line.Split('\t');
        // Two adjacent tabs, or a leading or trailing tab, yield an empty field and reject the
        // line.
        int emptyValues = values.Count(v => string.IsNullOrEmpty(v));

        if (regex.IsMatch(line) == false)
        {
            return null;
        }
        else if (emptyValues > 0)
        {
            return null;
        }
        else if (values.LongCount() != 6)
        {
            return null;
        }

        return new ScreeningSampleMarkerHLALoss
        {
            SNPID = values[0],
            TOT_HITS = values[1],
            REF_HITS = values[2],
            ALT_HITS = values[3],
            UNK_HITS = values[4],
            CONFL_HITS = values[5],
            IsIdentityMarker = MarkerIsIdentityMarker(values),
            MarkerIndex = markerIndex
        };
    }

    /// <summary>
    /// Generates a monitoring marker based on a Monitoring file line data.
    /// </summary>
    /// <param name="line"> The file's line the method will be reading the data from. </param>
    /// <param name="markerIndex"> The line number of the file being read. </param>
    /// <returns> A monitoring marker if the string could be converted into marker, null otherwise. </returns>
    static MonitoringSampleMarkerHLALoss? LineToMonitoringSampleMarker(string line, int markerIndex)
    {
        Regex regex = new Regex(@"^[A-Za-z0-9-_\t]+$");
        string[] values = line.Split('\t');
        int emptyValues = values.Count(v => string.IsNullOrEmpty(v));

        if (regex.IsMatch(line) == false)
        {
            return null;
        }
        else if (emptyValues > 0)
        {
            return null;
        }
        else if (values.LongCount() != 6)
        {
            return null;
        }

        return new MonitoringSampleMarkerHLALoss
        {
            SNPID = values[0],
            TOT_HITS = values[1],
            REF_HITS = values[2],
            ALT_HITS = values[3],
            UNK_HITS = values[4],
            CONFL_HITS = values[5],
            IsIdentityMarker = MarkerIsIdentityMarker(values),
            MarkerIndex = markerIndex,
        };
    }

    /// <summary>
    /// Verifies if the given <paramref name="values"/>> is marker present in ZALMERA's
    /// database of information disclosing an anonymous individual.
    /// </summary>
    /// <param name="values"> The list of a marker information. </param>
    /// <returns> True if the given <paramref name="values"/> is an Identity Marker, false otherwise. </returns>
    static bool MarkerIsIdentityMarker(string[] values)
    {
        List<string> identityMarkerNames = ConstantStrings.GetIdentityMarkerStrings();

        // The name is trimmed before lookup, but the regex has already ruled out spaces in it.
        return identityMarkerNames.Contains(values[0].Trim());
    }

    /// <summary>
    /// Removes all markers that are not suitable for ZALMERA's screening analysis.
    /// </summary>
    /// <param name="markers"> The given markers to be filtered. </param>
    /// <returns> The expected number of markers left after the removal. </returns>
    static int RemoveMarkersForScreening(List<ScreeningSampleMarkerHLALoss> markers)
    {
        int numberOfMarkersRemoved = 0;

        List<string> markersToRemove = new List<string>
        {
            "Marker24"
        };

        // The list is copied with ToList before removing so that removal does not change the
        // sequence being enumerated. A null entry from a rejected line throws on m.SNPID here, and
        // the catch in the caller turns that into a null sample.
        foreach (var screeningMarker in markers.Where(m => markersToRemove.Contains(m.SNPID)).ToList())
        {
            markers.Remove(screeningMarker);

            numberOfMarkersRemoved++;
        }
        // Gives the number of markers the list must now hold: the configured total minus those
        // removed. With 25 set and one "Marker24" row present, this returns 24 and the list must
        // hold 24 entries. With no "Marker24" row, the file must hold all 25.
        return _numberOfMarkers - numberOfMarkersRemoved;
    }

    /// <summary>
    /// Removes all markers that are not suitable for ZALMERA's monitoring analysis.
    /// </summary>
    /// <param name="markers"> The given markers to be filtered. </param>
    /// <returns> The expected number of markers left after the removal. </returns>
    static int RemoveMarkersForMonitoring(List<MonitoringSampleMarkerHLALoss> markers)
    {
        int numberOfMarkersRemoved = 0;

        List<string> markersToRemove = new List<string>
        {
            "Marker24"
        };

        foreach (var monitoringMarker in markers.Where(m => markersToRemove.Contains(m.SNPID)).ToList())
        {
            markers.Remove(monitoringMarker);

            numberOfMarkersRemoved++;
        }
        // Applies the same expected-count rule as the screening path. For example, a total of 25
        // minus one "Marker24" row gives 24.
        return _numberOfMarkers - numberOfMarkersRemoved;
    }
}
