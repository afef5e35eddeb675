/*
 * Holds one marker's screening result as a plain record: the SNPID, whether it is informative, its
 * combined status, the InformativeFor and InformativityType values, a marker index, and the marker
 * entries for the recipient and two donors. The constructor fills every value through its
 * property. The properties only read and write their backing fields, with no checks and no change
 * notifications, so any caller can overwrite any value after construction.
 */
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelChimPlus;

namespace ZALMERA.Model.ModelReShapers;

public class ScreeningDetailReShaperChimPlus
{
    private string snpId;
    private bool isInformative;
    private string combinedStatus;
    private InformativeFor informativeFor;
    private InformativityType informativityType;
    /// <summary>
    /// Stored as given. Nothing here checks it against a range or against the other markers.
    /// </summary>
    private int markerIndex;
    private ScreeningSampleMarkerChimPlus recipientMarker;
    private ScreeningSampleMarkerChimPlus donor1Marker;
    private ScreeningSampleMarkerChimPlus donor2Marker;

    public string SNPID
    {
        get => snpId;
        set => snpId = value;
    }

    public bool IsInformative
    {
        get => isInformative;
        set => isInformative = value;
    }

    public string CombinedStatus
    {
        get => combinedStatus;
        set => combinedStatus = value;
    }

    public InformativeFor InformativeFor
    {
        get => informativeFor;
        set => informativeFor = value;
    }

    public InformativityType InformativityType
    {
        get => informativityType;
        set => informativityType = value;
    }

    public int MarkerIndex
    {
        get => markerIndex;
        set => markerIndex = value;
    }

    public ScreeningSampleMarkerChimPlus RecipientMarker
    {
        get => recipientMarker;
        set => recipientMarker = value;
    }

    public ScreeningSampleMarkerChimPlus Donor1Marker
    {
        get => donor1Marker;
        set => donor1Marker = value;
    }

    public ScreeningSampleMarkerChimPlus Donor2Marker
    {
        get => donor2Marker;
        set => donor2Marker = value;
    }

    /// <summary>
    /// The parameter order differs from the property order. combinedStatus comes after
    /// informativityType, and markerIndex comes last, so positional callers must follow this
    /// signature. Null marker arguments are stored unchanged.
    /// </summary>
    public ScreeningDetailReShaperChimPlus(string sNPID, bool isInformative,
        InformativeFor informativeFor, InformativityType informativityType,
        string combinedStatus, ScreeningSampleMarkerChimPlus recipientMarker,
        ScreeningSampleMarkerChimPlus donor1Marker, ScreeningSampleMarkerChimPlus donor2Marker,
        int markerIndex)
    {
        SNPID = sNPID;
        IsInformative = isInformative;
        InformativeFor = informativeFor;
        InformativityType = informativityType;
        CombinedStatus = combinedStatus;
        RecipientMarker = recipientMarker;
        Donor1Marker = donor1Marker;
        Donor2Marker = donor2Marker;
        MarkerIndex = markerIndex;
    }
}
