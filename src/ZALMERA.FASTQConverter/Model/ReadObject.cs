/*
 * Holds the text of one read pair, meaning the header, bases, comment and quality of each read
 * plus two index quality strings, together with working fields. The constructor stores the given
 * text as-is and puts every working field at a fixed starting value. Every property has a public
 * setter, so any of them can be overwritten after construction.
 */
namespace ZALMERA.FASTQConverter.Model;

public class ReadObject
{
    public string Read1_header { get; set; }
    public string Read1_bases { get; set; }
    public string Read1_comment { get; set; }
    public string Read1_quality { get; set; }
    public string Read2_header { get; set; }
    public string Read2_bases { get; set; }
    public string Read2_comment { get; set; }
    public string Read2_quality { get; set; }
    public string Index1_quality { get; set; }
    public string Index2_quality { get; set; }
    /// <summary>
    /// Read_rsID_Max and the two Sequence properties start as empty strings rather than null.
    /// </summary>
    public string Read_rsID_Max { get; set; }
    public bool Read1_is_reverse { get; set; }
    public string Sequence1 { get; set; }
    public string Sequence2 { get; set; }
    public int Allowance { get; set; }
    public int Start_P1_R1 { get; set; }
    public int End_P1_R1 { get; set; }
    public int Start_P2_R1 { get; set; }
    public int End_P2_R1 { get; set; }
    public int Start_P1_R2 { get; set; }
    public int End_P1_R2 { get; set; }
    public int Start_P2_R2 { get; set; }
    public int End_P2_R2 { get; set; }

    /// <summary>
    /// The ten arguments are assigned without checks, so a null argument stays null in its
    /// property.
    /// </summary>
    public ReadObject(string read1_header, string read1_bases, string read1_comment, string read1_quality,
	    string read2_header, string read2_bases, string read2_comment, string read2_quality,
	    string index1_quality, string index2_quality)
    {
	Read1_header = read1_header;
	Read1_bases = read1_bases;
	Read1_comment = read1_comment;
	Read1_quality = read1_quality;

	Read2_header = read2_header;
	Read2_bases = read2_bases;
	Read2_comment = read2_comment;
	Read2_quality = read2_quality;

	Index1_quality = index1_quality;
	Index2_quality = index2_quality;

	Read_rsID_Max = "";
	Read1_is_reverse = false;

	Sequence1 = string.Empty;
	Sequence2 = string.Empty;

	// Allowance starts at 18, and all eight Start/End properties start at 200, so each start
	// equals its end until set.
	Allowance = 18;
	Start_P1_R1 = 200;
	End_P1_R1 = 200;
	Start_P2_R1 = 200;
	End_P2_R1 = 200;
	Start_P1_R2 = 200;
	End_P1_R2 = 200;
	Start_P2_R2 = 200;
	End_P2_R2 = 200;
    }
}
