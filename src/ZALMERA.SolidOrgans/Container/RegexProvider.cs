/*
 * Holds a single process-wide IRegexStrings that callers read through Instance. Initialize must
 * run first, because reading before then throws InvalidOperationException.
 */
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.Container;

public static class RegexProvider
{
    private static IRegexStrings instance;

    public static IRegexStrings Instance
    {
        get
        {
            if (instance != null)
            {
                return instance;
            }

            throw new InvalidOperationException("RegexProvider is not initialized.");
        }
    }

    /// <summary>
    /// A null argument is rejected, and a later call replaces the stored instance.
    /// </summary>
    public static void Initialize(IRegexStrings regexStrings)
    {
        ArgumentNullException.ThrowIfNull(regexStrings);

        instance = regexStrings;
    }
}
