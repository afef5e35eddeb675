namespace ZALMERA.Model;

/// <summary>
///  Die Klasse stellt allgemeinen Projektinformationen zur Verfügung mit 
///  ApplicationName, ApplicationVersion, ReportName, ReportDate, InstituteName, DepartmentName, Address, ProjectId, Comments, ProjectMode, UsedKit.
/// </summary>
public class GeneralProjectInfoBase
{
    /// <summary>
    /// Der Applikationsname. 
    /// </summary>
    public string ApplicationName
    {
        // XmlSerializer writes elements in declaration order, so reordering these properties
        // changes the element order in the exported XML.
        get;
        set;
    }

    /// <summary>
    ///  Die Applikationsversion.
    /// </summary>
    public string ApplicationVersion
    {
        get;
        set;
    }

    /// <summary>
    ///  Der Reportname.
    /// </summary>
    public string ReportName
    {
        get;
        set;
    }

    /// <summary>
    /// Das Reportdatum.
    /// </summary>             
    public string ReportDate
    {
        // Kept as a string, so the date is written exactly as supplied, with no formatting or
        // parsing by the serializer.
        get;
        set;
    }

    /// <summary>
    /// Der Institutname.
    /// </summary>
    public string InstituteName
    {
        get;
        set;
    }

    /// <summary>
    ///  Der Abteilungsname.
    /// </summary>
    public string DepartmentName
    {
        get;
        set;
    }

    /// <summary>
    /// Die Adresse.
    /// </summary>
    public string Address
    {
        get;
        set;
    }

    /// <summary>
    /// Die Projekt-Id.
    /// </summary>
    public string ProjectId
    {
        get;
        set;
    }

    /// <summary>
    /// Der Kommentar.
    /// </summary>
    public string Comments
    {
        // Like the other properties, a null value leaves this element out of the XML rather than
        // writing an empty element.
        get;
        set;
    }

    /// <summary>
    /// Der Projekt-Modus.
    /// </summary>
    public string ProjectMode
    {
        get;
        set;
    }

    /// <summary>
    /// Der Kit-Name.
    /// </summary>
    public string UsedKit
    {
        get;
        set;
    }
}
