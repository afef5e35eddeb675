/*
 * Provides one shared static list of four fixed status pairs, each giving the first and second
 * individual's status string.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class InformativePairs
    {
        /// <summary>
        /// Order within a pair counts: the "+/+" and "-/-" combination appears twice, once in each
        /// order.
        /// </summary>
        public static List<InformativePair> infrmativePairs =

                [
                    new() { Individual1Status = "+/+", Individual2Status = "-/-" },
                    new() { Individual1Status = "-/-", Individual2Status = "+/+" },
                    new() { Individual1Status = "+/-", Individual2Status = "-/-" },
                    new() { Individual1Status = "+/-", Individual2Status = "+/+" }
                ];
    }
}
