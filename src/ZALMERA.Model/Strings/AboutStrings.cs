/*
 * Supplies two display strings through public static fields that the static constructor fills
 * before their first use.
 */
namespace ZALMERA.Model.Strings
{
    public class AboutStrings
    {
        public static string About;

        public static string Version;


        static AboutStrings()
        {
            About = "About";
            Version = "version";
        }
    }
}
