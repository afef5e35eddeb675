/*
 * Converts a nullable flag into export text: "Yes" only when it holds true, and "No" for both
 * false and null.
 */
namespace ZALMERA.SolidOrgans.Export
{
    public static class BoolToHasMixup
    {
        public static string ToHasMixup(this bool? hasMixup)
        {
            if (hasMixup is bool b && b == true)
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }

    }
}
