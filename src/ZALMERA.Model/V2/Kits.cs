/*
 * Both classes are plain holders, each with an ID and a list. The constructors start each list
 * empty, so callers can add items without null checks.
 */
using System.Collections.Generic;

namespace ZALMERA.Model.V2
{
    public class Kits2
    {
        public string KitID { get; set; }
        public List<KitObject> Kits { get; set; }

        public Kits2() {
            Kits = new List<KitObject>();
        }
    }

    public class MarkerAllowances
    {
        public string AllowanceId { get; set; }
        public List<(string, int)> Markers { get; set; }

        public MarkerAllowances() {
            Markers = new List<(string, int)>();
        }
    }
}
