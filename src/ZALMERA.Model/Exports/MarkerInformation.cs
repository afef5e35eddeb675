/*
 * Holds one marker's values as plain strings so that XmlSerializer can write them into an export
 * document. Each property is a read/write wrapper over a private field, with no validation or
 * conversion, so flags such as IsUsed and numeric-looking values such as Vaf keep whatever text
 * the caller supplies.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// XmlSerializer uses MarkerInfo instead of the class name as this type's XML name, so renaming
    /// the class leaves exported documents unchanged.
    /// </summary>
    [XmlType(TypeName = "MarkerInfo")]
    public class MarkerInformation
    {
        private string markerId;
        private string recipientStat;
        private string donorStat;
        private string donor1Stat;
        private string donor2Stat;
        private string chimerism;
        private string informativeFor;
        private string hasBackgroundNoise;
        private string hasLowCoverage;
        private string hasPossibleSmu;
        private string vaf;
        private string isUsed;

        public string MarkerId { get => markerId; set => markerId = value; }
        public string RecipientStat { get => recipientStat; set => recipientStat = value; }
        public string DonorStat { get => donorStat; set => donorStat = value; }
        public string Donor1Stat { get => donor1Stat; set => donor1Stat = value; }
        public string Donor2Stat { get => donor2Stat; set => donor2Stat = value; }
        public string Chimerism { get => chimerism; set => chimerism = value; }
        public string InformativeFor { get => informativeFor; set => informativeFor = value; }
        public string HasBackgroundNoise { get => hasBackgroundNoise; set => hasBackgroundNoise = value; }
        public string HasLowCoverage { get => hasLowCoverage; set => hasLowCoverage = value; }
        public string HasPossibleSmu { get => hasPossibleSmu; set => hasPossibleSmu = value; }
        public string Vaf { get => vaf; set => vaf = value; }
        public string IsUsed { get => isUsed; set => isUsed = value; }
    }
}
