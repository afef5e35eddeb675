/*
 * Holds the fixed English texts for the about dialog, some as assignable static fields and the
 * rest as read-only properties.
 */
namespace ZALMERA.SolidOrgans.View.About.Resources
{
    public class AboutStrings
    {
        public static string About = "About";
        public static string Version = "version";
        public static string ManufacturerName => "Example Diagnostics Ltd";
        public static string ManufacturerAddress => "Example Street 1, 000 00 Exampletown, EXAMPLELAND";
        public static string ProductId = $"Product Id: ";
        public static string DateOfManufacture => "2026-10-01";

    }
}
