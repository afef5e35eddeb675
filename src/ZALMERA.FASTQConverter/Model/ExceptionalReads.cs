/*
 * Looks up read-pair exceptions for a marker inside a MarkerReadExceptions object, where
 * exceptions are grouped by a type ID. Each check method picks one group, "Type1" or "Type2", and
 * scans its ReadExceptions in order, returning the Status of the first entry that matches.
 * HasMarkerException only reports whether any group lists the marker at all.
 */
using System;
using System.Linq;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Model
{
    public static class ExceptionalReads
    {
        public static (bool, string) CheckExceptionsType2( MarkerReadExceptions markerExceptionObject, string _markerId, string _sequence1, string _sequence2)
        {
            TypeExceptions typeExceptionsObject;
            // SingleOrDefault throws if more than one group has ID "Type2"; with no such group,
            // the result is (false, "").
            typeExceptionsObject = markerExceptionObject.TypeExceptions.SingleOrDefault(t => t.ID == "Type2");
            if (typeExceptionsObject != null)
            {
                foreach (var exception in typeExceptionsObject.ReadExceptions)
                {
                    // This is a substring match: an exception with Sequence1 "AC" and Sequence2
                    // "GT" matches the reads "TACG" and "GGTA".
                    if (_markerId == exception.MarkerID && _sequence1.Contains(exception.Sequence1) && _sequence2.Contains(exception.Sequence2))
                    {
                        return (true, exception.Status);
                    }
                    // The swapped order must match exactly, so the reads "GT" and "AC" match that
                    // same exception but "GTT" and "AC" do not.
                    if (_markerId == exception.MarkerID && _sequence1 == exception.Sequence2 && _sequence2 == exception.Sequence1)
                    {
                        return (true, exception.Status);
                    }
                }
            }
            return (false, "");
        }
        public static string CheckExceptions(MarkerReadExceptions markerExceptionObject, string _markerId, string _sequence1, string _sequence2)
        {
            TypeExceptions typeExceptionsObject;
            // Type1 reads match only on whole-sequence equality, in either order. Without a match
            // the result is null, not the empty string.
            typeExceptionsObject = markerExceptionObject.TypeExceptions.SingleOrDefault(t => t.ID == "Type1");
            if (typeExceptionsObject != null)
            {
                foreach (var exception in typeExceptionsObject.ReadExceptions)
                {
                    if (_sequence1 == exception.Sequence2 && _sequence2 == exception.Sequence1 && _markerId == exception.MarkerID)
                    {
                        return exception.Status;
                    }
                    if (_sequence1 == exception.Sequence1 && _sequence2 == exception.Sequence2 && _markerId == exception.MarkerID)
                    {
                        return exception.Status;
                    }
                }
            }
            return null;
        }
        public static bool HasMarkerException(MarkerReadExceptions markerExceptionObject, string markerId)
        {
            bool hasMarkerException = false;
            foreach (TypeExceptions typeException in markerExceptionObject.TypeExceptions)
            {
                // The loop stops at the first group that names the marker.
                if (typeException.ReadExceptions.Any(ex => ex.MarkerID == markerId))
                {
                    hasMarkerException = true;
                    break;
                }
            }
            return hasMarkerException;
        }
    }
}
