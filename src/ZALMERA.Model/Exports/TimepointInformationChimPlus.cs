using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports;

/// <summary>
/// ChimPlus timepoint export, the fields of <see cref="TimepointInformationSO"/> with ChimPlus
/// samples.
/// </summary>
[XmlType(TypeName = "TimepointInfo")]
public class TimepointInformationChimPlus
{
    public string TimepointName { get; set; }
    public string TimepointDate { get; set; }
    public string TimepointMode { get; set; }
    public string DNASourceId { get; set; }
    public string TimepointId { get; set; }
    public string DaysAfterTransplantation { get; set; }
    public string DaysAfterTransplantation1 { get; set; }
    public string DaysAfterTransplantation2 { get; set; }
    public string TimepointComment { get; set; }
    public string ScreeningProfileId { get; set; }
    public string TransplantationDate { get; set; }
    public string TransplantationDate1 { get; set; }
    public string TransplantationDate2 { get; set; }
    public List<SampleInformationChimPlus> SampleInfos { get; set; }
}

/// <summary>
/// One sample row of <see cref="MonitoringOverviewChimPlus"/>, in the fields of
/// <see cref="MonitoringSummarySampleSO"/>.
/// </summary>
[XmlType(TypeName = "SampleOverview")]
public class SampleOverviewChimPlus : MonitoringSummarySampleSO
{
}
