/*
 * Groups FastaLine entries under one ID; the list starts empty.
 */
using System.Collections.Generic;

namespace ZALMERA.Model;

public class FastaObject
{
    private string _id;
    public List<FastaLine> Fastalines = [];
    public string ID { get => _id; set => _id = value; }
}
