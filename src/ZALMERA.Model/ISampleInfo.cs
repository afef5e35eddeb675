 namespace ZALMERA.Model;

/// <summary>
/// R1, R2, I1 and I2 hold the read and index file references of one sample.
/// </summary>
public interface ISampleInfo
{
    string SampleName { get; set; }
    string R1 { get; set; }
    string R2 { get; set; }
    string I1 { get; set; }
    string I2 { get; set; }
}
