/*
 * Turns report model values into display text: each bool extension gives a Dual or Multi wording
 * for true and a Single wording for false, and ConversionStatusText gives fixed phrases for three
 * statuses.
 */
using ZALMERA.Model;

internal static class DisplayExtensions
{
    public static string DonorModeText(this bool val)
    {
        return val ? "Dual donor" : "Single donor";
    }

    public static string TransplantTypeText(this bool val)
    {
        return val ? "Multi transplant" : "Single transplant";
    }
        
    public static string DualText(this bool val)
    {
        return val ? "Dual" : "Single";
    }

    public static string MultiText(this bool val)
    {
        return val ? "Multi" : "Single";
    }

    public static string ConversionStatusText(this ConversionStatus conversionStatus)
    {
        switch (conversionStatus)
        {
            case ConversionStatus.ToBeConverted:
                return "Ready for conversion";
            case ConversionStatus.Not_Valid:
                return "Not valid";
            case ConversionStatus.Corrupted_Files:
                return "Files are corrupted";
            // Any other status prints its enum member name through ToString, and a value with no
            // named member prints as its number.
            default:
                return conversionStatus.ToString();
        }
    }
}
