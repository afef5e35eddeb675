namespace ZALMERA.Model
{
    /// <summary>
    /// Percentages are on a 0 to 100 scale, compared against VAFInPercentage. The ratio constant
    /// VAF_INVALID is compared against VAF.
    /// </summary>
    public class Thresholds
    {
        #region Low Coverage
        /// <summary>
        /// Used for marking a screening marker's low coverage with an error (Alt_Clean + Ref_Clean < SCREENING_LOW_COVERAGE_TOTAL_LIMIT)
        /// </summary>
        public const int SCREENING_LOW_COVERAGE_TOTAL_LIMIT = 100;
        #endregion
        
        #region Unexpected VAF
        /// <summary>
        /// Q1 on SCREENING v3.docx
        /// Used for marking a screening marker's vaf status with an warning (Unexpected VAF): if VAF is below this limit, or between the midpoint and the highest value
        /// </summary>
        public const double SCREENING_UNEXPECTED_VAF_Q1_LIMIT = 1;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an warning (Unexpected VAF): if VAF is below this limit, or between the midpoint and the highest value
        /// </summary>
        public const double SCREENING_UNEXPECTED_VAF_Q2_LIMIT = 40;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an warning (Unexpected VAF): if VAF is below this limit, or between the midpoint and the highest value
        /// </summary>
        public const double SCREENING_UNEXPECTED_VAF_Q3_LIMIT = 60;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an warning (Unexpected VAF): if VAF is below this limit, or between the midpoint and the highest value
        /// </summary>
        public const double SCREENING_UNEXPECTED_VAF_Q4_LIMIT = 99; 
        #endregion
        
        #region Background Noise
        /// <summary>
        /// Q1 on SCREENING v3.docx
        /// Used for marking a screening marker's vaf status with an error (Background Noise): if VAF is below this limit
        /// or between the highest value and a the midpoint
        /// </summary>
        public const double SCREENING_BACKGROUND_NOISE_Q1 = 0.1;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an error (Background Noise): if VAF is below this limit
        /// or between the highest value and a middle value
        /// </summary>
        public const double SCREENING_BACKGROUND_NOISE_Q2 = 1;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an error (Background Noise): if VAF is below this limit
        /// or between the highest value and a middle value
        /// </summary>
        public const double SCREENING_BACKGROUND_NOISE_Q3 = 99;

        /// <summary>
        /// Used for marking a screening marker's vaf status with an error (Background Noise): if VAF is below this limit
        /// or between the highest value and a middle value
        /// </summary>
        public const double SCREENING_BACKGROUND_NOISE_Q4 = 99.9; 
        #endregion

        /// <summary>
        /// Sentinel in VAF ratio units, returned when CLEAN_HITS is zero. Any real ratio is at
        /// least zero, so it cannot collide with one.
        /// </summary>
        public const double VAF_INVALID = -1;
        /// <summary>
        /// Status bands: VAF at or below T1 percent gives "+/+", at or above T2 gives "-/-", and
        /// strictly between gives "+/-". T1 must stay below T2, or the middle band becomes empty.
        /// </summary>
        public const double VAF_T1 = 2;
        public const double VAF_T2 = 98;

        /// <summary>
        /// Used for marking a sample monitoring marker's low coverage total with an error
        ///
        /// </summary>
        public const float LOW_COVERAGE_TOTAL_LIMIT_FOR_SAMPLE_MONITORING_WARNING = 10000;

        /// <summary>
        /// The sample monitoring constants from here on are not read by the screening classes
        /// above.
        /// </summary>
        public const float LOW_COVERAGE_TOTAL_LIMIT_FOR_SAMPLE_MONITORING_WARNING_SO = 5000;

        public const float LOW_COVERAGE_TOTAL_LIMIT_FOR_SAMPLE_MONITORING_WARNING_HLALOSS = 5000;

        public const float LOW_COVERAGE_TOTAL_LIMIT_FOR_SAMPLE_MONITORING_WARNING_CHIMPLUS = 10000;

        /// <summary>
        /// Used for marking a sample monitoring marker's low coverage total with an error
        ///
        /// </summary>
        public const float LOW_COVERAGE_TOTAL_LIMIT_FOR_SAMPLE_MONITORING_ERROR = 1000;

        /// <summary>
        /// Used for marking a sample monitoring marker's vaf active noise with a warning
        ///
        /// </summary>
        public const double LOW_COVERAGE_NOISE_LIMIT_FOR_SAMPLE_MONITORING_WARNING = 1;

        /// <summary>
        /// Used for marking a sample monitoring marker's vaf active noise with an error
        ///
        /// </summary>
        public const double LOW_COVERAGE_NOISE_LIMIT_FOR_SAMPLE_MONITORING_ERROR = 2;

        /// <summary>
        /// Used for marking a samplemixup marker's vaf in unexpected region with an error
        ///
        /// </summary>
        public const double SAMPLEMIXUP_Q1_LIMIT = 2;

        /// <summary>
        /// Used for marking a samplemixup marker's vaf in unexpected region with a warning
        ///
        /// </summary>
        public const double SAMPLEMIXUP_Q2_LIMIT = 35;

        /// <summary>
        /// Used for marking a samplemixup marker's vaf in unexpected region with a warning
        ///
        /// </summary>
        public const double SAMPLEMIXUP_Q3_LIMIT = 65;

        /// <summary>
        /// Used for marking a samplemixup marker's vaf in unexpected region with an error
        ///
        /// </summary>
        public const double SAMPLEMIXUP_Q4_LIMIT = 98;

        /// <summary>
        /// Used for marking a samplemixup marker's noise region with a warning
        ///
        /// </summary>
        public const double NOISE_Q1_LIMIT = 1;

        /// <summary>
        /// Used for marking a samplemixup marker's noise region with a warning
        ///
        /// </summary>
        public const double NOISE_Q2_LIMIT = 2;

        /// <summary>
        /// Used for marking a samplemixup marker's exclusive region with a warning
        /// </summary>
        public const int MARKER_SELECTION_LOWER_LIMIT = 20;

        /// <summary>
        /// Paired with MARKER_SELECTION_LOWER_LIMIT as a range from 20 to 80.
        /// </summary>
        public const int MARKER_SELECTION_UPPER_LIMIT = 80;

        /// <summary>
        /// These repeat the screening unexpected VAF limits 1, 40, 60 and 99, but as int rather
        /// than double.
        /// </summary>
        public const int MONITORING_UNEXPECTED_VAF_Q1_LIMIT = 1;
        public const int MONITORING_UNEXPECTED_VAF_Q2_LIMIT = 40;
        public const int MONITORING_UNEXPECTED_VAF_Q3_LIMIT = 60;
        public const int MONITORING_UNEXPECTED_VAF_Q4_LIMIT = 99;

        /// <summary>
        /// Count limit. Unlike most constants in this class, it is not a percentage.
        /// </summary>
        public const int MAXIMUM_NUMBER_OF_MARKERS_FOR_SAMPLE_MIXUP = 1;
    }
}
