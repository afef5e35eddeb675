/*
 * Holds four strings as plain read-write properties with no validation; unset values stay null.
 */
namespace ZALMERA.Model;

public class ReadException
{
    private string _markerID;
    private string _seq1;
    private string _seq2;
    private string _status;

    public string MarkerID { get => _markerID; set => _markerID = value; }
    public string Sequence1 { get => _seq1; set => _seq1 = value; }
    public string Sequence2 { get => _seq2; set => _seq2 = value; }
    /// <summary>
    /// Status is free text, not checked.
    /// </summary>
    public string Status { get => _status; set => _status = value; }
}
