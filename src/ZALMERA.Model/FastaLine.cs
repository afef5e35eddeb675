/*
 * Holds six string values as read-write properties over private fields, with no checks; each stays
 * null until set.
 */
namespace ZALMERA.Model;

public class FastaLine
{
    private string _id;
    private string _ref;
    private string _alt;
    private string _relPos;
    private string _globalPos;
    private string _fasta;

    public string ID { get => _id; set => _id = value; }
    public string Ref { get => _ref; set => _ref = value; }
    public string Alt { get => _alt; set => _alt = value; }
    /// <summary>
    /// Positions stay text; nothing here parses them as numbers.
    /// </summary>
    public string RelativPosition { get => _relPos; set => _relPos = value; }
    public string GlobalPosition { get => _globalPos; set => _globalPos = value; }
    public string Fasta { get => _fasta; set => _fasta = value; }
}
