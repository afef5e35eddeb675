/*
 * Groups ReadException entries under one ID; the public list starts empty.
 */
using System.Collections.Generic;

namespace ZALMERA.Model;

public class TypeExceptions
{
    private string _id;
    public List<ReadException> ReadExceptions = [];
    public string ID { get => _id; set => _id = value; }
}
