namespace ZALMERA.FASTQConverter.Archived_Versions.V3_0;

/// <summary>
/// Known read sequences per marker that are given a fixed REF or ALT status instead of going
/// through normal classification.
/// </summary>
public static class ExceptionalReads
{
    /// <summary>
    /// In every entry Sequence1 and Sequence2 are identical. Because of that, the swapped-order
    /// check in CheckExceptions matches the same reads as the direct check. An entry with two
    /// different sequences would match in either read orientation. Matching is exact and
    /// case-sensitive, and the first entry found for a marker wins.
    /// </summary>
    public static List<ExceptionSequences> exceptionSequences = new List<ExceptionSequences>
    {
        new ExceptionSequences
        {
            MarkerID = "Marker8",
            Sequence1 =
                "AGCTGTCTTGGAAGTCTGTCTCAGGAGCACCCTGTCTTCTTAATTCTCCAAGCGGATGCTCCATCAA",
            Sequence2 =
                "AGCTGTCTTGGAAGTCTGTCTCAGGAGCACCCTGTCTTCTTAATTCTCCAAGCGGATGCTCCATCAA",
            status = "ALT",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker8",
            Sequence1 =
                "AGCTGTCTTGGAAGTCTGTCTCAGGAGCACCCTGTCTTAATTCTCCAAGCGGATGCTCCATCAA",
            Sequence2 =
                "AGCTGTCTTGGAAGTCTGTCTCAGGAGCACCCTGTCTTAATTCTCCAAGCGGATGCTCCATCAA",
            status = "REF",
            caseNumber = "CASE2",
        },

        //Marker12
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCTAGGGTGCAAGG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCTAGGGTGCAAGG",
            status = "ALT",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCTAGGGTGCAAGGAG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCTAGGGTGCAAGGAG",
            status = "REF",
            caseNumber = "CASE2",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCTAGGGTCAAAGG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCTAGGGTCAAAGG",
            status = "ALT",
            caseNumber = "CASE3",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCTAGGGTCAAAGGAG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCTAGGGTCAAAGGAG",
            status = "REF",
            caseNumber = "CASE4",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCAGGGTGCAAAGG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGGACTGATACCCGGCAGGGTGCAAAGG",
            status = "ALT",
            caseNumber = "CASE5",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker12",
            Sequence1 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCAGGGTGCAAAGGAG",
            Sequence2 =
                "ACAACACAAGCTCAATGTACTGTACCTTAAAGATGAATTTGCAGGTGATACCCGGCAGGGTGCAAAGGAG",
            status = "REF",
            caseNumber = "CASE6",
        },

        //Marker15
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCCAGGTATATTTTAGTTTTGCTGCTGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCCAGGTATATTTTAGTTTTGCTGCTGTTCAAACGGCTCAT",
            status = "REF",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGCTGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGCTGTTCAAACGGCTCAT",
            status = "ALT",
            caseNumber = "CASE2",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGGTTCAAACGGCTCAT",
            status = "ALT",
            caseNumber = "CASE3",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCAGGTATATTTTAGTTTTGCTGCTGGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCAGGTATATTTTAGTTTTGCTGCTGGTTCAAACGGCTCAT",
            status = "REF",
            caseNumber = "CASE4",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGCGGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTGGTATATTTTAGTTTTGCTGCGGTTCAAACGGCTCAT",
            status = "ALT",
            caseNumber = "CASE3",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker15",
            Sequence1 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCCAGGTATATTTTAGTTTTGCTGCGGTTCAAACGGCTCAT",
            Sequence2 =
                "AGATTCTGGAAGCAGAGTCTTCAGAATTCCAGGTATATTTTAGTTTTGCTGCGGTTCAAACGGCTCAT",
            status = "REF",
            caseNumber = "CASE4",
        },

        //Marker16
        new ExceptionSequences
        {
            MarkerID = "Marker16",
            Sequence1 =
                "TGCTGGGTTCAAACACAAAAGTCCTGCTATGTGTCCTGTGCACCATTATTACCTGCTTTAGTCGTTTTCATTCC",
            Sequence2 =
                "TGCTGGGTTCAAACACAAAAGTCCTGCTATGTGTCCTGTGCACCATTATTACCTGCTTTAGTCGTTTTCATTCC",
            status = "ALT",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker16",
            Sequence1 =
                "TGCTGGGTTCAAACACAAAAGTCCTGCTATGTGTCCTGTGCACCATATTTACCTGCTTTAGTCGTTTTCATTCC",
            Sequence2 =
                "TGCTGGGTTCAAACACAAAAGTCCTGCTATGTGTCCTGTGCACCATATTTACCTGCTTTAGTCGTTTTCATTCC",
            status = "ALT",
            caseNumber = "CASE2",
        },

        //Marker17
        new ExceptionSequences
        {
            MarkerID = "Marker17",
            Sequence1 =
                "TTGACGTTTACACAAAGAGGTCATCATCTGATATTTGAGAAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            Sequence2 =
                "TTGACGTTTACACAAAGAGGTCATCATCTGATATTTGAGAAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            status = "REF",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker17",
            Sequence1 =
                "TTGACGTTTACACAAAGAGGTCATCATCATCTGATATTGAGAAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            Sequence2 =
                "TTGACGTTTACACAAAGAGGTCATCATCATCTGATATTGAGAAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            status = "REF",
            caseNumber = "CASE2",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker17",
            Sequence1 =
                "TTGACGTTTACACAAAGAGGTCATCATCTGATATTTGAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            Sequence2 =
                "TTGACGTTTACACAAAGAGGTCATCATCTGATATTTGAGGACTCTGGAGTCGGACCAAAGGCCTATTG",
            status = "ALT",
            caseNumber = "CASE3",
        },

        //Marker19
        new ExceptionSequences
        {
            MarkerID = "Marker19",
            Sequence1 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACATGTGCACGCCGCACACACAGCCCCACGTGAC",
            Sequence2 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACATGTGCACGCCGCACACACAGCCCCACGTGAC",
            status = "ALT",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker19",
            Sequence1 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACACACACAGCCCCACGTGAC",
            Sequence2 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACACACACAGCCCCACGTGAC",
            status = "REF",
            caseNumber = "CASE2",
        },
    };

    /// <summary>
    /// Shorter Marker19 sequences that are matched by containment, not by equality. The CASE2
    /// sequence is a prefix of the CASE1 sequence. Any read that contains CASE1 therefore also
    /// contains CASE2, so CASE1 must stay first for ALT to be reported.
    /// </summary>
    public static List<ExceptionSequences> exceptionSequencesMarker19 = new List<ExceptionSequences>
    {
        new ExceptionSequences
        {
            MarkerID = "Marker19",
            Sequence1 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACGCCGC",
            Sequence2 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACGCCGC",
            status = "ALT",
            caseNumber = "CASE1",
        },
        new ExceptionSequences
        {
            MarkerID = "Marker19",
            Sequence1 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACGC",
            Sequence2 =
                "CCCAACCATTCTCCTCGTCAGCATCACATGTGCACACACATGTGCACGC",
            status = "REF",
            caseNumber = "CASE2",
        },
    };

    /// <summary>
    /// Looks only in exceptionSequencesMarker19, so any other marker id returns (false, ""). The
    /// first branch needs each read to contain its sequence anywhere. The second branch needs exact
    /// equality in swapped order.
    /// </summary>
    public static (bool, string) CheckExceptionalReadContains(string _markerId, string _sequence1, string _sequence2)
    {
        foreach (var pair in exceptionSequencesMarker19)
        {
            // Entries for other markers are skipped, so an unknown marker id falls through to the
            // not-found result.
            if (_markerId != pair.MarkerID)
                continue;
            else if (_sequence1.Contains(pair.Sequence1) && _sequence2.Contains(pair.Sequence2))
                return (true, pair.status);
            else if (_sequence1 == pair.Sequence2 && _sequence2 == pair.Sequence1)
                return (true, pair.status);
        }

        // An empty status goes with false and is not a real status.
        return (false, "");
    }


    /// <summary>
    /// Returns the status of the first entry for the marker whose sequences equal the reads
    /// exactly, in either order. Returns null when nothing matches, including when the marker has
    /// no entries.
    /// </summary>
    public static string? CheckExceptions(string _markerId, string _sequence1, string _sequence2)
    {
        foreach (var pair in exceptionSequences)
        {
            if (_markerId != pair.MarkerID)
                continue;
            else if (_sequence1 == pair.Sequence1 && _sequence2 == pair.Sequence2)
                return pair.status;
            else if (_sequence1 == pair.Sequence2 && _sequence2 == pair.Sequence1)
                return pair.status;
        }

        // Null means the pair is not exceptional and should be handled normally.
        return null;
    }
}
