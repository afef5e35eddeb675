/*
 * Splits a list into consecutive sublists of a fixed size, keeping the original order.
 */
using System.Linq;
using System.Collections.Generic;

namespace ALLETRO.UI.WPF.Extensions
{
    public static class ListExtensions
    {
        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            // Integer division of each index picks its group: five items at size 2 give
            // [0,1],[2,3],[4]. An empty list gives an empty result, and a size of 0 throws.
            return source
                .Select((e, i) => new { Index = i, Value = e })
                .GroupBy(item => item.Index / chunkSize)
                .Select(group => group.Select(item => item.Value).ToList())
                .ToList();
        }
    }
}
