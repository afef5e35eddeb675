using System.IO.Compression;
using Xunit;
using ZALMERA.FASTQConverter;
using ZALMERA.FASTQConverter.ChimerismPlus;
using ZALMERA.FASTQConverter.HLALoss;
using ZALMERA.Model;

namespace ZALMERA.Tests.FastqConverter;

public class FastqConverterTests
{
    // 70-base amplicons: forward primer [0,20), insert [20,50), reverse primer site [50,70); the variant sits at 35.
    private const string Marker1 = "CGATTCAAATGACGGCAGCAGGCCGGGAGTCCCTGAGAGGCTTGTTCCGGAAATGTGCCATCTGCGTGCG";
    private const string Marker2 = "AACGCAGCGTAAGAGGAGGGCTAGCTGCGTCGAGATCGGGATCTCAAAACCATCGAAGTCTCCTTTACTT";
    private const string Marker3 = "ATGCGTTCGCTCTATTGACTACGACGCGCTCATTCCCTTGTCGGAGAGTTATGGAACAAGGACGCTGTCT";
    private const string Gapdh = "CTCTCAAGGCCCTGCGAGATATTATCCGGTGTCGGTTAGCATCGACTTTTCACCAGATTCACCGTTAAAATGCAGAAGGAATTCGTCTTAAAGTTTACGT";
    // Marker1 alt deletes "GA" (AGA -> A), Marker2 alt inserts "CCC" (T -> TCCC).
    private static readonly string Marker1Alt = Marker1[..35] + "A" + Marker1[38..];
    private static readonly string Marker2Alt = Marker2[..35] + "TCCC" + Marker2[36..];
    // Marker3 alt is a single-base substitution (C -> T), so ref and alt have the same length.
    private static readonly string Marker3Alt = Marker3[..35] + "T" + Marker3[36..];

    private static string ReverseComplement(string sequence)
    {
        return new string(sequence.Reverse().Select(b => "ACGT"["TGCA".IndexOf(b)]).ToArray());
    }

    private static KitObject Kit(bool withGapdh)
    {
        var kit = new KitObject();
        void Add(string id, string fasta, string reference, string alternative, string position)
        {
            kit.fastaObject.Fastalines.Add(new FastaLine { ID = id, Ref = reference, Alt = alternative, RelativPosition = position, Fasta = fasta });
            kit.bedObject.Markers.Add(new MarkerLine { SNP_name = id, Forward_primer = fasta[..20], Reverse_primer = ReverseComplement(fasta[^20..]) });
            kit.markerAllowances.Markers.Add((id, 18));
        }
        Add("Marker1", Marker1, "AGA", "A", "35");
        Add("Marker2", Marker2, "T", "TCCC", "35");
        Add("Marker3", Marker3, "C", "T", "35");
        if (withGapdh)
        {
            Add("GAPDH", Gapdh, "-", "-", "-");
        }
        return kit;
    }

    private static (string R1, string R2, char IndexQuality) Pair(string fragment, char indexQuality = 'I')
    {
        return (fragment, ReverseComplement(fragment), indexQuality);
    }

    // Writes the pairs as gzipped R1/R2/I1/I2 FASTQ files and converts them; read qualities are 'I' (Phred 40).
    private static async Task<ConversionResultsType1> Convert(IPipelineRepository repository, params (string R1, string R2, char IndexQuality)[] pairs)
    {
        var directory = Directory.CreateTempSubdirectory().FullName;
        string Write(string tag, Func<(string R1, string R2, char IndexQuality), string> bases, Func<(string R1, string R2, char IndexQuality), char> quality)
        {
            var path = Path.Combine(directory, $"S1_S1_L001_{tag}_001.fastq.gz");
            using var writer = new StreamWriter(new GZipStream(File.Create(path), CompressionLevel.Fastest));
            for (int i = 0; i < pairs.Length; i++)
            {
                writer.Write($"@read{i}\n{bases(pairs[i])}\n+\n{new string(quality(pairs[i]), bases(pairs[i]).Length)}\n");
            }
            return path;
        }
        try
        {
            var sample = new SampleInFastq("S1", 0,
                Write("R1", p => p.R1, p => 'I'), Write("R2", p => p.R2, p => 'I'),
                Write("I1", p => "ACGTACGT", p => p.IndexQuality), Write("I2", p => "TTGGCCAA", p => p.IndexQuality));
            return await repository.StartConversion<ConversionResultsType1>(sample);
        }
        finally
        {
            Directory.Delete(directory, true);
        }
    }

    [Fact]
    public async Task AcceptCountsRefAndAltReadsPerMarkerAfterQualityCheck()
    {
        var results = await Convert(new PipelineRepository(new FASTQConverter.Accept.Accept(Kit(true))),
            Pair(Marker1), Pair(Marker1), Pair(Marker1Alt), Pair(Marker2), Pair(Marker2Alt), Pair(Marker2Alt),
            Pair(Marker1, indexQuality: '#'));

        Assert.Equal((7, 6, 1), (results.number_pe, results.QC_passed, results.QC_discarded));
        Assert.Equal((6, 6, 6), (results.PE_matched_on_amplicon, results.PE_same_length, results.primer_P1R1_P2R1_P1R2_P2R2_found));
        Assert.Equal((3, 3), (results.PE_ref, results.PE_alt));
        Assert.Equal([3, 2, 1, 0, 0], results.haplotypes["Marker1"]);
        Assert.Equal([3, 1, 2, 0, 0], results.haplotypes["Marker2"]);
        Assert.Equal([0, 0, 0, 0, 0], results.haplotypes["GAPDH"]);
    }

    [Theory]
    [InlineData("Accept")]
    [InlineData("Chimerism_15")]
    [InlineData("Chimerism_16")]
    [InlineData("ChimerismPlus_10")]
    [InlineData("HLALoss_1")]
    public async Task OtherPipelinesCallTheSameAlleles(string pipeline)
    {
        var kit = Kit(false);
        IPipelineRepository repository = pipeline switch
        {
            "Accept" => new PipelineRepository(new FASTQConverter.Accept.Accept(kit)),
            "Chimerism_15" => new FASTQConverter.Chimerism_15.Chimerism_15(kit),
            "Chimerism_16" => new PipelineRepository(new Chimerism_16(kit)),
            "ChimerismPlus_10" => new PipelineRepository(new ChimerismPlus_10(kit)),
            _ => new PipelineRepository(new HLALoss_1(kit)),
        };

        var results = await Convert(repository, Pair(Marker1), Pair(Marker1Alt), Pair(Marker2Alt), Pair(Marker3), Pair(Marker3Alt));

        Assert.Equal([2, 1, 1, 0, 0], results.haplotypes["Marker1"]);
        Assert.Equal([1, 0, 1, 0, 0], results.haplotypes["Marker2"]);
        Assert.Equal([2, 1, 1, 0, 0], results.haplotypes["Marker3"]);
    }

    [Fact]
    public async Task OnlyAcceptCountsAShortGapdhPairWithOnePrimerPerRead()
    {
        var pair = (Gapdh[..25], ReverseComplement(Gapdh[^25..]), 'I');

        var accept = await Convert(new PipelineRepository(new FASTQConverter.Accept.Accept(Kit(true))), pair);
        var chimerism = await Convert(new PipelineRepository(new Chimerism_16(Kit(true))), pair);

        Assert.Equal([1, 1, 0, 0, 0], accept.haplotypes["GAPDH"]);
        Assert.Equal(1, accept.primer_P1R1_P2R2_found);
        Assert.Equal([0, 0, 0, 0, 0], chimerism.haplotypes["GAPDH"]);
        Assert.Equal(1, chimerism.PE_not_matched_on_amplicon);
    }
}
