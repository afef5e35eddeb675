using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports;

/// <summary>
/// The XmlType attribute makes this class serialize as "TimepointInfo" rather than its class name,
/// so renaming the class leaves the exported XML unchanged.
/// </summary>
[XmlType(TypeName = "TimepointInfo")]
public class TimepointInformationSO
{
    /// <summary>
    /// Every value here is kept as a string, dates and day counts included, so the export writes
    /// them as given and nothing is parsed on serialization.
    /// </summary>
    public string TimepointName { get; set; }
    public string TimepointDate { get; set; }
    public string TimepointMode { get; set; }
    public string DNASourceId { get; set; }
    public string TimepointId { get; set; }
    public string DaysAfterTransplantation { get; set; }
    public string  DaysAfterTransplantation1 { get; set; }
    public string  DaysAfterTransplantation2 { get; set; }
    public string TimepointComment { get; set; }
    public string ScreeningProfileId { get; set; }
    public string TransplantationDate { get; set; }
    public string TransplantationDate1 { get; set; }
    public string TransplantationDate2 { get; set; }


    /// <summary>
    /// Each sample of the timepoint goes into this list, which the serializer writes as nested
    /// elements.
    /// </summary>
    public List<SampleInformationSO> SampleInfos { get; set; }
}
