/*
 * Holds, in a read-only static field, the resource base name used to load configuration.
 */
namespace ZALMERA.SolidOrgans.Resources
{
    public static class GlobalSettings {
        public static readonly string ResourceFileName;
        static GlobalSettings(){ResourceFileName=@"ZALMERA.SolidOrgans.Resources.SolidOrgansConfig";}}
}
