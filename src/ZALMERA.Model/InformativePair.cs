/*
 * Holds the two status strings that describe one pair of individuals.
 */
namespace ZALMERA.Model
{
    public class InformativePair
    {
        public string Individual1Status { get; set; }
        public string Individual2Status { get; set; }
    }
}
