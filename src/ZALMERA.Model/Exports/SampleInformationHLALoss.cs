/*
 * Holds one sample's chimerism summary for XML export, with every value kept as a string.
 * XmlSerializer writes each public property as a child element and nests the marker details under
 * MarkerInfos.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports;

/// <summary>
/// Gives the serialized type the name SampleInfo in place of the class name, so renaming the class
/// alone leaves the XML unchanged.
/// </summary>
[XmlType(TypeName = "SampleInfo")]
public class SampleInformationHLALoss
{
    /// <summary>
    /// XmlSerializer ignores these private backing fields and reads and writes only the public
    /// properties.
    /// </summary>
    private string sampleName;
    private string sampleDate;
    private string celltypeId;
    private string avgChimerismForRecipient;
    private string sDChimerismForRecipient;
    private string cVChimerismForRecipient;
    private string avgChimerismForDonor;
    private string sDChimerismForDonor;
    private string cVChimerismForDonor;
    private string hasPossibleMixup;
    private string averageNoisyReads;
    private string averageTotalReads;
    private MarkersInfoHLALoss markerInfos;

    public string SampleName { get => sampleName; set => sampleName = value; }

    public string SampleDate { get => sampleDate; set => sampleDate = value; }

    public string CelltypeId { get => celltypeId; set => celltypeId = value; }

    /// <summary>
    /// The recipient and donor figures are strings, so serialization writes whatever text was
    /// stored and applies no number formatting.
    /// </summary>
    public string AVGChimerismForRecipient { get => avgChimerismForRecipient; set => avgChimerismForRecipient = value; }

    public string SDChimerismForRecipient { get => sDChimerismForRecipient; set => sDChimerismForRecipient = value; }

    public string CVChimerismForRecipient { get => cVChimerismForRecipient; set => cVChimerismForRecipient = value; }

    public string AVGChimerismForDonor { get => avgChimerismForDonor; set => avgChimerismForDonor = value; }

    public string SDChimerismForDonor { get => sDChimerismForDonor; set => sDChimerismForDonor = value; }

    public string CVChimerismForDonor { get => cVChimerismForDonor; set => cVChimerismForDonor = value; }

    /// <summary>
    /// This is text rather than bool, so any string that is set appears in the XML as written.
    /// </summary>
    public string HasPossibleMixup { get => hasPossibleMixup; set => hasPossibleMixup = value; }

    public string AverageNoisyReads { get => averageNoisyReads; set => averageNoisyReads = value; }

    public string AverageTotalReads { get => averageTotalReads; set => averageTotalReads = value; }
    /// <summary>
    /// When this is null, XmlSerializer leaves the element out.
    /// </summary>
    public MarkersInfoHLALoss MarkerInfos { get => markerInfos; set => markerInfos = value; }
}
