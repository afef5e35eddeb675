namespace ZALMERA.Model;

/// <summary>
/// One fastq file found by <see cref="SampleInFastq.GetSamplesFromFASQFolder(List{string})"/>: its
/// path, its read/index tag (R1, R2, I1, I2) and the sample name its file name starts with.
/// </summary>
public class FastqFileInfoX
{
    private string pathToFile;
    private string readDirection;
    private string sampleName;

    public void SetPathToFile(string path) { pathToFile = path; }
    public string GetPathToFile() { return pathToFile; }

    public void SetReadDirection(string direction) { readDirection = direction; }
    public string GetReadDirection() { return readDirection; }

    public void SetSampleName(string name) { sampleName = name; }
    public string GetSampleName() { return sampleName; }
}
