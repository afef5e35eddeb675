/*
 * Holds the shared look and wording of the reports: page margins, point sizes, font objects, and
 * fixed captions, labels, codes, range texts and legends. All members are static or const, so
 * nothing creates an instance and every caller reads the same values. The fonts are built once
 * from two family names and the size constants, so a change here reaches every report that uses
 * the member.
 */
using System.Drawing;
using System.Drawing.Printing;

internal class ReportTheme
{
    /// <summary>
    /// This family name is passed to System.Drawing.Font. If the family is not installed, GDI+
    /// substitutes another font instead of failing, so reports still render but with different text
    /// metrics.
    /// </summary>
    private const string AVENIR_NEXT_FONT = "AvenirNext LT Pro Regular";
    /// <summary>
    /// Every SegoeUi* font below uses this value.
    /// </summary>
    private const string SEGOE_UI_FONT = "Segoe UI";

    /// <summary>
    /// Sizes are in points, because every font below built from these constants passes
    /// GraphicsUnit.Point. For example, FontSizeHeading at 24 pt is 32 px at 96 DPI.
    /// </summary>
    internal const float FontSizeXSmall = 7;
    internal const float FontSizeSmall = 8;
    internal const float FontSizeMedium = 9;
    internal const float FontSizeLarge = 10;
    internal const float FontSizeXLarge = 12;
    internal const float FontSizeHeading = 24;

    internal const float IconSize = 16;

    #region Text Constants

    //Headers
    internal const string FastqConverterReportTitle = "FASTQ converter report";
    /// <summary>
    /// As consts, these titles are copied into each place that uses them when that code is
    /// compiled.
    /// </summary>
    internal const string TimepointReportTitle = "Timepoint report";
    internal const string ProjectReportTitle = "Project report";
    internal const string ScreeningReportTitle = "Screening report";
    internal const string MonitoringSampleReportTitle = "Monitoring sample report";

    //Date Format
    internal const string DateFormatHint = "(dd/mm/yyyy)";

    //Labels
    internal const string TimepointIdLabel = "Timepoint Id";
    internal const string DnaSourceLabel = "DNA source";
    internal const string DateLabel = "Date";
    internal const string TimepointInformationHeader = "Timepoint information";
    internal const string ProjectInformationHeader = "Project information";
    internal const string PatientNameLabel = "Patient name";
    internal const string RecipientNameLabel = "Recipient name";
    internal const string ProjectIdLabel = "Project Id";
    internal const string RecipientIdLabel = "Recipient Id";
    internal const string DonorIdLabel = "Donor Id";
    internal const string Donor1IdLabel = "Donor1 Id";
    internal const string Donor2IdLabel = "Donor2 Id";
    internal const string DiseaseInfoLabel = "Disease info";
    internal const string ModeLabel = "Mode";
    internal const string TypeLabel = "Type";
    internal const string TransplantationDateLabel = "Transplantation date";
    internal const string TimepointCommentLabel = "Timepoint comment";
    internal const string ScreeningInformationHeader = "Screening information";
    internal const string ScreeningDetailsHeader = "Screening details";
    /// <summary>
    /// Unlike most labels here, this text ends with its own colon, so no colon is appended when it
    /// is placed.
    /// </summary>
    internal const string UsedKitLabel = "Used kit:";
    internal const string ScreeningIdLabel = "Screening Id";
    internal const string InformativeMarkersLabel = "Informative markers";
    internal const string SampleInformativeMarkersLabel = "Sample Informative markers";
    internal const string SampleUninformativeMarkersLabel = "Sample Uninformative markers";
    internal const string AvailableInformativeMarkersLabel = "Available Informative markers";
    internal const string UninformativeMarkersLabel = "Uninformative markers";
    internal const string IdentityMarkersLabel = "Identity markers";
    internal const string RecipientRole = "Recipient";
    internal const string DonorRole = "Donor";
    internal const string Donor1Role = "Donor1";
    internal const string Donor2Role = "Donor2";
    /// <summary>
    /// RecLegendText, DonLegendText, Don1LegendText and Don2LegendText spell out these short names,
    /// so editing only one side makes the legend disagree with the abbreviations.
    /// </summary>
    internal const string RecipientShortName = "Rec";
    internal const string DonorShortName = "Don";
    internal const string Donor1ShortName = "Don1";
    internal const string Donor2ShortName = "Don2";
    internal const string TimepointSummaryHeader = "Timepoint summary";
    internal const string ProjectCommentLabel = "Project comment";

    /// <summary>
    /// The members from here on are declared public, but because ReportTheme is internal they are
    /// reachable only where the internal members are.
    /// </summary>
    public const string MonitoringOverviewTitle = "Monitoring overview";
    public const string SingleOrDualDonorNote = "*Single or dual donor screening profile";
    public const string SingleOrMultiTransplantNote = "*Single transplant or multi transplant screening profile";
    /// <summary>
    /// Unlike the constants around them, these two are mutable static fields. They are read at run
    /// time, so an assignment anywhere changes the title for every later report, and they cannot
    /// appear where a constant is required, such as a case label or an attribute argument.
    /// </summary>
    public static string ScreeningDetailsInformativeTitle = "Screening details (Informative markers)";
    public static string ScreeningDetailsUninformativeTitle = "Screening details (Uninformative markers)";
    public const string GenotypeHeader = "Genotype";
    public const string VafHeader = "VAF";
    /// <summary>
    /// UvDescription and BnDescription below spell out UvCode and BnCode.
    /// </summary>
    public const string UnCode = "UN";
    public const string UvCode = "UV";
    public const string BnCode = "BN";
    public const string CoverageHeader = "Coverage";
    public const string MarkerIdLabel = "Marker Id";

    public const string WarningsAndThresholdsHeader = "Warnings and thresholds";
    /// <summary>
    /// These two captions differ only in the capital B of By, so swapping one for the other changes
    /// the printed text.
    /// </summary>
    public const string ApprovedByLabel = "Approved By:";
    public const string ApprovedByCaseVariantLabel = "Approved by:";
    public const string WarningLabel = "Warning";
    public const string VafBetweenLabel = "VAF Between";

    public const string UvDescription = "UV(Unexpected VAF)";
    public const string BnDescription = "BN(Background noise)";
    public const string OrText = "or";

    /// <summary>
    /// These are display strings only: no code in this class turns them into numbers, so changing a
    /// range here alters just the printed text.
    /// </summary>
    public const string Range1To40Percent = "1-40 %";
    public const string Range1To30Percent = "1-30 %";
    public const string Range60To99Percent = "60-99 %";
    public const string Range70To99Percent = "70-99 %";
    public const string Range0Point1To1Percent = "0.1-1 %";
    public const string Range99To99Point9Percent = "99-99.9 %";
    public const string PeReadsLabel = "PE reads";
    public const string UnderCoverageText = "<100X";
    public const string ChimerismPercentLabel = "% Chimerism";
    public const string CfDnaPercentLabel = "% cfDNA";
    public const string AverageCfDnaLabel = "Average cfDNA in %";
    public const string AverageChimerismLabel = "Average chimerism in %";
    public const string AnalysisDateLabel = "Analysis date";
    public const string RefCode = "REF";
    public const string AltCode = "ALT";
    public const string UnkCode = "UNK";
    public const string ConflCode = "CONFL";
    public const string TotalHeader = "Total";
    public const string NoiseHeader = "Noise";
    public const string SmuCode = "SMU";
    public const string UsedHeader = "Used";
    public const string MarkersWord = "markers";
    public const string IncludedHeader = "Included";
    public const string StatusHeader = "Status";
    public const string SampleInformationHeader = "Sample information";
    public const string SampleNameLabel = "Sample name";
    public const string StandardDeviationLabel = "Standard deviation (SD)";
    public const string StandardDeviationPercentLabel = "Standard deviation (SD) in %";
    public const string CoefficientOfVariationLabel = "Coefficient of variation (CV) in %";
    public const string CellTypeLabel = "Cell type";
    public const string MarkerDetailsHeader = "Marker details";
    public const string NoSymbolText = "No symbol";

    /// <summary>
    /// Each status sentence (within the recommended threshold, in the warning range, below the
    /// threshold, outside the threshold) heads a group of matching range texts that follows it.
    /// </summary>
    public const string ValueWithinRecommendedText = "Value is within the recommended threshold";

    /// <summary>
    /// Coverage limits come in a 10,000 X set and a 5,000 X set. Each has a symbol form and a
    /// worded form, and the 1,000 X range texts mark the lower edge of each set's warning band.
    /// </summary>
    public const string AtLeast10000XText = "≥ 10,000 X";
    public const string Above10000XText = "Above 10,000 X";
    public const string Above5000XText = "Above 5,000 X";
    public const string AtLeast5000XText = "≥ 5,000 X";
    /// <summary>
    /// The 1 and 2 cut points here match NoiseIcon, which compares SampleAVGNoisyReads with 1.0 and
    /// 2.0. A value of 1.0 gets the pass icon, 1.5 or exactly 2.0 gets the warning icon, and 2.01
    /// gets the error icon.
    /// </summary>
    public const string AtMost1PercentText = "≤ 1%";
    public const string Below1PercentText = "Below 1%";

    public const string ValueInWarningRangeText = "Value is in the warning range";

    public const string Range1000To10000XText = "≥ 1,000 X and < 10,000 X";
    public const string Range1000To10000XShortText = "1,000-10,000 X";
    public const string Range1000To5000XText = "≥ 1,000 X and < 5,000 X";
    public const string Range1000To5000XShortText = "1,000-5,000 X";
    public const string Range1To2PercentText = "> 1 and ≤ 2%";
    public const string Range1To2PercentShortText = "1-2%";

    public const string ValueBelowThresholdText = "Value is below recommended threshold";

    public const string ValueOutsideThresholdText = "Value is outside recommended threshold";
    public const string Below1000XShortText = "< 1,000 X";
    public const string Below1000XText = "Below 1,000 X";
    public const string Above2PercentShortText = "> 2%";
    public const string Above2PercentText = "Above 2%";
    public const string SmuLegendText = "SMU = Sample mix up";
    public const string CategoryHeader = "Category";
    public const string RecLegendText = "Rec = Recipient";
    public const string DonLegendText = "Don = Donor";
    public const string Don1LegendText = "Don1 = Donor1";
    public const string Don2LegendText = "Don2 = Donor2";
    /// <summary>
    /// Each prefix ends with a space so a value can be appended directly. For example, LogIdPrefix
    /// + 42 gives "Log Id: 42".
    /// </summary>
    public const string UserNamePrefix = "User name: ";
    public const string LogIdPrefix = "Log Id: ";
    public const string UserExcludedLegend = "U = User-excluded";
    public const string SystemExcludedLegend = "S = System-excluded";

    /// <summary>
    /// The three sample QC metrics, coverage average, noise average and possible sample mix-up,
    /// correspond in name to the CoverageIcon, NoiseIcon and MixupIcon methods of
    /// SampleIconProvider.
    /// </summary>
    public const string SampleQcHeader = "Sample QC";
    public const string MetricHeader = "Metric";
    public const string ValueHeader = "Value";
    public const string CoverageAverageLabel = "Coverage (average)";
    public const string NoiseAverageLabel = "Noise (average)";
    public const string PossibleSampleMixUpLabel = "Possible sample mix-up (SMU)";

    #endregion
    /// <summary>
    /// Static readonly stops the field from being replaced, but Margins itself is mutable, so
    /// setting one of its properties changes the margins for all later readers. Values count
    /// hundredths of an inch: Left and Right 60 are 0.6 in, Top 30 is 0.3 in, and Bottom 10 is 0.1
    /// in.
    /// </summary>
    internal static readonly Margins PageMargins = new Margins
    {
        Left = 60,
        Right = 60,
        Top = 30,
        Bottom = 10
    };

    /// <summary>
    /// Each font is a single Font object, created once by the static initializer and shared by
    /// every control it is assigned to, so disposing it or reassigning the field affects all later
    /// reports. The final 0 is the GDI character set argument.
    /// </summary>
    internal static System.Drawing.Font SegoeUi7Regular = new(SEGOE_UI_FONT, FontSizeXSmall, FontStyle.Regular,
        GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi7Bold =
        new(SEGOE_UI_FONT, FontSizeXSmall, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi8Regular = new(SEGOE_UI_FONT, FontSizeSmall, FontStyle.Regular,
        GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi8Bold = new(SEGOE_UI_FONT, FontSizeSmall, FontStyle.Bold,
        GraphicsUnit.Point, 0);

    /// <summary>
    /// This font has the same family, size, style and unit as SegoeUi8Bold but is a separate
    /// object: Font.Equals treats the two as equal, yet disposing or replacing one leaves the other
    /// untouched. SegoeUi9BoldAlt, SegoeUi9RegularAlt and AvenirNext10RegularAlt pair with their
    /// base fonts the same way.
    /// </summary>
    internal static System.Drawing.Font SegoeUi8BoldAlt =
        new(SEGOE_UI_FONT, FontSizeSmall, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi9Regular = new(SEGOE_UI_FONT, FontSizeMedium, FontStyle.Regular,
        GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi9Bold =
        new(SEGOE_UI_FONT, FontSizeMedium, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi9BoldAlt =
        new(SEGOE_UI_FONT, FontSizeMedium, FontStyle.Bold, GraphicsUnit.Point, 0);

    /// <summary>
    /// The Avenir fonts depend on AVENIR_NEXT_FONT being installed; otherwise they render with the
    /// substituted family.
    /// </summary>
    internal static System.Drawing.Font AvenirNext10Regular =
        new(AVENIR_NEXT_FONT, FontSizeLarge, FontStyle.Regular, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font AvenirNext10Bold =
        new(AVENIR_NEXT_FONT, FontSizeLarge, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font AvenirNext12Bold =
        new(AVENIR_NEXT_FONT, FontSizeXLarge, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi10Regular =
        new(SEGOE_UI_FONT, FontSizeLarge, FontStyle.Regular, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi10Bold =
        new(SEGOE_UI_FONT, FontSizeLarge, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi12Regular =
        new(SEGOE_UI_FONT, FontSizeXLarge, FontStyle.Regular, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi12Bold =
        new(SEGOE_UI_FONT, FontSizeXLarge, FontStyle.Bold, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi9RegularAlt =
        new(SEGOE_UI_FONT, FontSizeMedium, FontStyle.Regular, GraphicsUnit.Point, 0);

    internal static System.Drawing.Font SegoeUi24Bold =
        new(SEGOE_UI_FONT, FontSizeHeading, FontStyle.Bold, GraphicsUnit.Point, 0);
    /// <summary>
    /// The three-argument constructor defaults the unit to points, so 11.25 is in points like the
    /// other sizes: 15 px at 96 DPI (11.25 × 96 / 72).
    /// </summary>
    internal static System.Drawing.Font SegoeUi11Point25Bold = new(SEGOE_UI_FONT, 11.25f, FontStyle.Bold);
    internal static System.Drawing.Font AvenirNext12Regular = new(AVENIR_NEXT_FONT, FontSizeXLarge, FontStyle.Regular,
        GraphicsUnit.Point, 0);

    internal static System.Drawing.Font AvenirNext10RegularAlt =
        new(AVENIR_NEXT_FONT, FontSizeLarge, FontStyle.Regular, GraphicsUnit.Point, 0);
}
