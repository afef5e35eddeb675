/*
 * Groups constant limits for HLA loss checks into three sets of four thresholds, rising from Q1 to
 * Q4, for screening, monitoring and sample-mixup VAF values.
 */
namespace ZALMERA.Model;

public class ThresholdsHLALoss
{
    public const double HLA_SCREENING_UNEXPECTED_VAF_Q1_LIMIT = 1.0;
    public const double HLA_SCREENING_UNEXPECTED_VAF_Q2_LIMIT = 30.0;
    public const double HLA_SCREENING_UNEXPECTED_VAF_Q3_LIMIT = 70.0;
    public const double HLA_SCREENING_UNEXPECTED_VAF_Q4_LIMIT = 99.0;
    /// <summary>
    /// Monitoring limits are int, unlike the double screening limits, yet they hold the same values
    /// as the sample-mixup set: 2, 30, 70 and 98.
    /// </summary>
    public const int HLA_MONITORING_UNEXPECTED_VAF_Q1_LIMIT = 2;
    public const int HLA_MONITORING_UNEXPECTED_VAF_Q2_LIMIT = 30;
    public const int HLA_MONITORING_UNEXPECTED_VAF_Q3_LIMIT = 70;
    public const int HLA_MONITORING_UNEXPECTED_VAF_Q4_LIMIT = 98;
    public const double HLA_SAMPLEMIXUP_Q1_LIMIT = 2;
    public const double HLA_SAMPLEMIXUP_Q2_LIMIT = 30;
    public const double HLA_SAMPLEMIXUP_Q3_LIMIT = 70;
    public const double HLA_SAMPLEMIXUP_Q4_LIMIT = 98;
}
