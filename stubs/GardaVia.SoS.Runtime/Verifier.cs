// Stand-in for the protection runtime's self-integrity check, which is not available here.
// It checks only that the assembly's file exists and reads in full; it is not a licence check.
using System.Reflection;

namespace GardaVia.SoS.Runtime
{
    public static class Verifier
    {
        public static string FindMyAddress(Assembly assembly)
        {
            return assembly.Location;
        }

        public static bool Verify(string path, string a, string b, string c)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return false;
                }
                var length = new FileInfo(path).Length;
                return File.ReadAllBytes(path).LongLength == length;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
