/*
 * Top of a nesting: TypeExceptions, each holding ReadException entries.
 */
using System.Collections.Generic;

namespace ZALMERA.Model;

public class MarkerReadExceptions
{
    public List<TypeExceptions> TypeExceptions = [];
}
