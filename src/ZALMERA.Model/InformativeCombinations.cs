/*
 * Decides whether a marker status string is informative for a transplant type by exact,
 * case-sensitive lookup in that type's list. Both lists start with the same four entries, and any
 * type other than "Solid Organ" or "HSCT" yields false.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class InformativeCombinations
    {
        public static List<string> SolidOrganCombination = new()
        {
            "+/+%-/-",
            "-/-%+/+",
            "+/-%-/-",
            "+/-%+/+",
        };
        public static List<string> HSCTCombination = new() {
            "+/+%-/-",
            "-/-%+/+",
            "+/-%-/-",
            "+/-%+/+",
        };

        public static bool CheckInformativity(string tpType, string markerStatus)
        {
            switch (tpType)
            {
                case "Solid Organ":
                    return SolidOrganCombination.Contains(markerStatus);
                case "HSCT":
                    return HSCTCombination.Contains(markerStatus);
                default:
                    return false;
            }
        }
    }
}
