/*
 * Returns the edition id taken from the application configuration's ApplicationEditionId.
 */
namespace ZALMERA.SolidOrgans;

public static class EditionDeterminer
{
    public static string DetermineEdition()
    {
        var applicationEditionId = ConfigurationProvider.GetApplicationConfguration().ApplicationEditionId;
        return applicationEditionId;
    }
}
