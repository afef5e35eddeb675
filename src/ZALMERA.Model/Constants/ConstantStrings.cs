using System.Collections.Generic;


namespace ZALMERA.Model.Constants;

public class ConstantStrings
{
    public const string DateFormat1 = "dd/MM/yyyy";
    public const string TimeFormat = "HH:mm:ss";

    /// <summary>
    /// Each call builds a new list, so a caller that changes it does not affect other callers or
    /// the constants.
    /// </summary>
    public static List<string> GetIdentityMarkerStrings() => new List<string>()
    {
        IdentityMarkerStrings.ChimMarker3,
        IdentityMarkerStrings.ChimMarker19,
        IdentityMarkerStrings.ChimV2Marker1,
        IdentityMarkerStrings.ChimV2Marker7
    };

    /// <summary>
    /// These values are the marker names themselves, so changing one breaks any lookup that matches
    /// markers by name.
    /// </summary>
    public class IdentityMarkerStrings
    {
        // MARKERS containing identity informativity for chimerism
        public const string ChimMarker3 = "ChimMarker3";
        public const string ChimMarker19 = "ChimMarker19";
        public const string ChimV2Marker1 = "ChimV2Marker1";
        public const string ChimV2Marker7 = "ChimV2Marker7";
    }
}
