/*
 * Models a sequencing sample as up to four fastq.gz paths (R1, R2, I1, I2) plus conversion and QC
 * state. The static methods take a folder or a list of paths and keep files whose names fit the
 * pattern. They group those files by sample name and build one instance per name, then set
 * SampleSize in a second pass. The constructor decides convertibility from R1 and R2. SetQCResults
 * later turns conversion counts into percentages.
 */
using ZALMERA.Common;
using System.Text.RegularExpressions;

namespace ZALMERA.Model;
public class SampleInFastq : CommonBase, ISampleInfo
{
    /// <summary>
    /// These backing fields exist so that each setter below can call RaisePropertyChanged with its
    /// property name after storing the value.
    /// </summary>
    private int _number_pe;
    private float _QC_passed;
    private float _QC_discarded;
    private ConversionStatus _ConversionStatus;
    private bool _sampleToBeConverted;

    public string SampleName { get; set; }
    public long SampleSize { get; set; }
    public string R1 { get; set; }
    public string R2 { get; set; }
    public string I1 { get; set; }
    public string I2 { get; set; }

    public string pathToDestination { get; set; }

    public int number_pe
    {
        get { return _number_pe; }
        set
        {
            _number_pe = value;
            RaisePropertyChanged("number_pe");
        }
    }

    public float QC_passed
    {
        get { return _QC_passed; }
        set
        {
            _QC_passed = value;
            RaisePropertyChanged("QC_passed");
        }
    }

    public float QC_discarded
    {
        get { return _QC_discarded; }
        set
        {
            _QC_discarded = value;
            RaisePropertyChanged("QC_discarded");
        }
    }

    public ConversionStatus ConversionStatus
    {
        get { return _ConversionStatus; }
        set
        {
            _ConversionStatus = value;
            RaisePropertyChanged("ConversionStatus");
        }
    }

    public bool SampleConvertability { get; set; }

    /// <summary>
    /// Indicates, wether sample is meant to be converted through "Sample Selection Button"
    /// </summary>
    public bool sampleToBeConverted
    {
        get { return _sampleToBeConverted; }
        set
        {
            _sampleToBeConverted = value;
            RaisePropertyChanged("sampleToBeConverted");
        }
    }

    public SampleInFastq(string _SampleName, long _SampleSize, string _R1, string _R2, string _I1, string _I2)
    {
        SampleName = _SampleName;
        SampleSize = _SampleSize;
        R1 = _R1;
        R2 = _R2;
        I1 = _I1;
        I2 = _I2;
        // A sample is convertible only when both R1 and R2 are non-empty; I1 and I2 do not affect
        // this, so a sample with only R1 is invalid.
        if (R1 == "")
        {
            SampleConvertability = false;
        }
        else
        {
            if (R2 != "")
            {
                SampleConvertability = true;
            }
            else
            {
                SampleConvertability = false;
            }
        }
        // Selection starts out equal to convertibility, so invalid samples begin unselected; a
        // convertible sample keeps the default ConversionStatus.
        sampleToBeConverted = SampleConvertability;
        if (!SampleConvertability)
        {
            ConversionStatus = ConversionStatus.Not_Valid;
        }
    }
    /// <summary>
    /// List fastq files, pull together samples containing complete set of fastq files and resulting
    /// In <see cref="SampleInFastq"/>.
    /// </summary>
    public static List<SampleInFastq> GetSamplesFromFASQFolder(string pathToSource)
    {
        List<string> fastqFiles = new List<string>();
        // Only files directly in the folder are listed, and only names ending in "fastq.gz" are
        // kept before parsing.
        foreach (var file in Directory.GetFiles(pathToSource))
        {
            if (file.EndsWith("fastq.gz"))
            {
                fastqFiles.Add(file);
            }
        }
        return GetSamplesFromFASQFolder(fastqFiles);
    }
    /// <summary>
    /// Parse fastq fileds, extract information on sample name and accordanding to ilumina naming convention information on R1,R2 I1 I2. 
    /// Then assemble 
    /// </summary>
    public static List<SampleInFastq> GetSamplesFromFASQFolder(List<string> fastqFiles)
    {
        var fastqFilesInfo = new List<FastqFileInfoX>();
        // For "Sample1_S1_L001_R1_001.fastq.gz", group 1 is "Sample1", group 3 "S1", group 5
        // "L001", group 7 "R1" and group 9 "001".
        string pattern = @"^(.*)(_)([S\d]+)(_)([L\ddd]+)(_)([R|I\d]+)(_)([S\ddd]+)(.)([a-z]{5})(.)([a-z]{2})$";
        // A null list yields null rather than an empty list.
        if (fastqFiles == null)
        {
            return null;
        }
        foreach (var file in fastqFiles)
        {
            // The match is tested on the full path, but sample name and direction below are taken
            // from the file name alone.
            if (Regex.IsMatch(file, pattern))
            {

                var fastqFileInfoX = new FastqFileInfoX();
                fastqFileInfoX.SetPathToFile(file);
                fastqFileInfoX.SetReadDirection(Regex.Match(Path.GetFileName(file), pattern).Groups[7].Value);
                fastqFileInfoX.SetSampleName(Regex.Match(Path.GetFileName(file), pattern).Groups[1].Value);
                fastqFilesInfo.Add(fastqFileInfoX);
            }
        }

        // Distinct sample names are collected in first-seen order, which sets the order of the
        // returned list.
        var sampleNames = new List<string>();
        foreach (var item in fastqFilesInfo)
        {
            if (!sampleNames.Contains(item.GetSampleName()))
            {
                sampleNames.Add(item.GetSampleName());
            }
        }

        var samplesInFastq = new List<SampleInFastq>();
        foreach (var s in sampleNames)
        {
            var samplesInFastqX = fastqFilesInfo.Where(f => f.GetSampleName() == s);
            string SampleName = s;
            string R1 = "";
            string R2 = "";
            string I1 = "";
            string I2 = "";
            long SampleSize = 0;
            foreach (FastqFileInfoX sample in samplesInFastqX)
            {
                string direction = sample.GetReadDirection();
                // If two files share a name and direction, the later one in the list wins; a
                // direction other than R1, R2, I1 or I2 is ignored.
                if (direction == "R1")
                {
                    R1 = sample.GetPathToFile();
                }
                if (direction == "R2")
                {
                    R2 = sample.GetPathToFile();
                }
                if (direction == "I1")
                {
                    I1 = sample.GetPathToFile();
                }
                if (direction == "I2")
                {
                    I2 = sample.GetPathToFile();
                }
            }
            // Size is passed as zero here and filled in by the loop below once all instances
            // exist.
            var r = new SampleInFastq(SampleName, SampleSize, R1, R2, I1, I2);
            samplesInFastq.Add(r);
        }
        // Each non-empty path is opened with FileInfo, so a file that vanished since listing fails
        // here.
        foreach (var sample in samplesInFastq)
        {
            long sampleSizeR1 = 0;
            long sampleSizeI1 = 0;
            long sampleSizeR2 = 0;
            long sampleSizeI2 = 0;

            if (sample.R2 != "")
            {
                sampleSizeR2 = new FileInfo(sample.R2).Length;
            }
            if (sample.I1 != "")
            {
                sampleSizeI1 = new FileInfo(sample.I1).Length;
            }
            if (sample.I2 != "")
            {
                sampleSizeI2 = new FileInfo(sample.I2).Length;
            }
            if (sample.R1 != "")
            {
                sampleSizeR1 = new FileInfo(sample.R1).Length;
            }
            // The sample size is the total byte length of its present files, for example 100 + 120
            // + 0 + 0 = 220 with only R1 and R2.
            sample.SampleSize = sampleSizeR1 + sampleSizeI1 + sampleSizeR2 + sampleSizeI2;
        }

        return samplesInFastq;
    }

    /// <summary>
    /// Any exception while reading the result, such as a null argument, is swallowed, and values
    /// already assigned stay set.
    /// </summary>
    public void SetQCResults(ConversionResultsType1? conversionResult)
    {
        try
        {
            number_pe = conversionResult.number_pe;
            // QC_passed becomes a percentage of number_pe: 900 passed out of 1000 gives 90.
            QC_passed = (conversionResult.QC_passed * 100 / conversionResult.number_pe);
            // QC_discarded is the complement of QC_passed, so 90 passed gives 10.
            QC_discarded = 100.0f - QC_passed;
        }
        catch
        { }
    }
}
