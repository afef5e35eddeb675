namespace ZALMERA.Model.Exports;

using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Model for MonitoringOverview XML.
/// </summary>
[XmlType(TypeName = "MonitoringOverview")]
public class MonitoringOverviewChimPlus
{
    /// <summary>
    /// Field order here does not set XML order; XmlSerializer writes public properties in their
    /// declared order, so moving a property reorders the elements in the output.
    /// </summary>
    private string timepointName;
    private string timepointDate;
    private string timepointMode;
    private string dnaSource;
    /// <summary>
    /// All three day counts are strings, so XmlSerializer writes them as given, with no number
    /// check or formatting applied.
    /// </summary>
    private string daysAfterTransplantation;
    private string daysAfterTransplantation1;
    private string daysAfterTransplantation2;
    /// <summary>
    /// A null list writes no SampleOverview elements, and an empty list writes an empty wrapper
    /// element, so readers see different markup for the two cases.
    /// </summary>
    private List<SampleOverviewChimPlus> sampleOverview;

    /// <summary>
    /// Gets or sets TimepointName.
    /// </summary>
    public string TimepointName
    {
        get => this.timepointName;
        set => this.timepointName = value;
    }

    /// <summary>
    /// Gets or sets TimepointDate.
    /// </summary>
    public string TimepointDate
    {
        get => this.timepointDate;
        set => this.timepointDate = value;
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
    public List<SampleOverviewChimPlus> SampleOverview
    {
        // The getter returns the stored list itself, not a copy, so callers that add to it change
        // this record.
        get => this.sampleOverview;
        set => this.sampleOverview = value;
    }
}
