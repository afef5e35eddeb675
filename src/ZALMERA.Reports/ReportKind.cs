/// <summary>
/// Names three report variants; Standard is 0, so an unset value means Standard.
/// </summary>
internal enum ReportKind
{
    Standard = 0,
    Summary = 1,
    Detailed = 2,
}
