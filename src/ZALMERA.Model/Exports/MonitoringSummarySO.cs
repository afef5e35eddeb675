namespace ZALMERA.Model.Exports;

using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Model for MonitoringSummary XML.
/// </summary>
[XmlType(TypeName = "MonitoringSummary")]
public class MonitoringSummarySO
{
    /// <summary>
    /// The XmlType name, not the class name, sets the XML type name, so renaming the class keeps
    /// the output unchanged.
    /// </summary>
    private string timepointId;
    private string timepointMode;
    private string dnaSource;
    /// <summary>
    /// Date is a string, so the text is written exactly as set, with no date parsing or culture
    /// applied.
    /// </summary>
    private string date;
    private string daysAfterTransplantation;
    private string daysAfterTransplantation1;
    private string daysAfterTransplantation2;
    /// <summary>
    /// Each list item is written using the XML name of MonitoringSummarySampleSO, and a null list
    /// leaves the wrapper element out altogether.
    /// </summary>
    private List<MonitoringSummarySampleSO> sampleOverview;

    /// <summary>
    /// Gets or sets TimepointId.
    /// </summary>
    public string TimepointId
    {
        get => this.timepointId;
        set => this.timepointId = value;
    }

    /// <summary>
    /// Gets or sets TimepointMode.
    /// </summary>
    public string TimepointMode
    {
        get => this.timepointMode;
        set => this.timepointMode = value;
    }

    /// <summary>
    /// Gets or sets DNASource.
    /// </summary>
    public string DNASource
    {
        get => this.dnaSource;
        set => this.dnaSource = value;
    }

    /// <summary>
    /// Gets or sets Date.
    /// </summary>
    public string Date
    {
        get => this.date;
        set => this.date = value;
    }

    /// <summary>
    /// Gets or sets DaysAfterTransplantation.
    /// </summary>
    public string DaysAfterTransplantation
    {
        get => this.daysAfterTransplantation;
        set => this.daysAfterTransplantation = value;
    }

    /// <summary>
    /// Gets or sets DaysAfterTransplantation1.
    /// </summary>
    public string DaysAfterTransplantation1
    {
        get => this.daysAfterTransplantation1;
        set => this.daysAfterTransplantation1 = value;
    }

    /// <summary>
    /// Gets or sets DaysAfterTransplantation2.
    /// </summary>
    public string DaysAfterTransplantation2
    {
        get => this.daysAfterTransplantation2;
        set => this.daysAfterTransplantation2 = value;
    }

    /// <summary>
    /// Gets or sets SampleOverview.
    /// </summary>
    public List<MonitoringSummarySampleSO> SampleOverview
    {
        // The list is shared by reference, not copied, so changes made after assignment still
        // appear when the record is serialized.
        get => this.sampleOverview;
        set => this.sampleOverview = value;
    }
}
