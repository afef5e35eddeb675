/*
 * Extends ApplicationConfiguration with two string settings naming a correction array file and a
 * default one, stored and returned as given.
 */
namespace ZALMERA.Model
{
    public class ApplicationConfigurationHLALoss : ApplicationConfiguration
    {
        string _CorrectionArrayFileName;
        string _DefaultCorrectionArrayFile;

        public string CorrectionArrayFileName { get => _CorrectionArrayFileName; set => _CorrectionArrayFileName = value; }
        public string DefaultCorrectionArrayFile { get => _DefaultCorrectionArrayFile; set => _DefaultCorrectionArrayFile = value; }
    }
}
