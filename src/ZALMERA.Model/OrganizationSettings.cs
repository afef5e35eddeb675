namespace ZALMERA.Model;

/// <summary>
/// Represents the OrganizationSettings.
/// </summary>
public class OrganizationSettings
{
    /// <summary>
    /// All three values start null and the setters store any string, including null or empty,
    /// unchanged.
    /// </summary>
    private string m_InstituteName;

    private string m_DepartmentName;

    private string _moreInfo;

    /// <summary>
    /// Gets or sets the institute name.
    /// </summary>
    public string InstituteName
    {
        get
        {
            return m_InstituteName;
        }
        set
        {
            m_InstituteName = value;
        }
    }

    /// <summary>
    /// Gets or sets the department name.
    /// </summary>
    public string DepartmentName
    {
        get
        {
            return m_DepartmentName;
        }
        set
        {
            m_DepartmentName = value;
        }
    }

    /// <summary>
    /// Gets or sets the more info.
    /// </summary>
    public string MoreInfo
    {
        get
        {
            return _moreInfo;
        }
        set
        {
            _moreInfo = value;
        }
    }
}
