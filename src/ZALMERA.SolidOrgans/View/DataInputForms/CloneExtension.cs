/*
 * Copies any sequence into a new List in order; reference-type items are shared with the source,
 * not duplicated.
 */
namespace ZALMERA.SolidOrgans.View.DataInputForms;

using System.Collections.Generic;

public static class CloneExtension
{
    public static List<T> ToClonedList<T>(this IEnumerable<T> toBeCLoned)
    {
        var clone = new List<T>();
        foreach (var item in toBeCLoned)
        {
            clone.Add(item);
        }
        return clone;
    }
}
