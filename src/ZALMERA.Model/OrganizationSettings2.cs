namespace ZALMERA.Model;

/// <summary>
/// Represents the OrganizationSettings2.
/// </summary>
public class OrganizationSettings2 : OrganizationSettings
{
    private string _address;

    /// <summary>
    /// Gets or sets the address.
    /// </summary>
    public string Address
    {
        get
        {
            return _address;
        }
        set
        {
            _address = value;
        }
    }
}
