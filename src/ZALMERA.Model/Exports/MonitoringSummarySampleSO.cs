/*
 * Holds one sample's values for an XML export as plain text: XmlSerializer writes each public
 * read-write string property as a child element named after the property. No value is parsed or
 * formatted here, so whatever text a caller assigns is written as-is.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// The element and type name in the XML comes from this string, not from the class name, so
    /// renaming the class leaves output unchanged.
    /// </summary>
    [XmlType(TypeName = "Sample")]
    public class MonitoringSummarySampleSO
    {
        /// <summary>
        /// Every field starts null; XmlSerializer writes no element for a null string property, so
        /// unset values are simply absent.
        /// </summary>
        private string _name;
        private string _category;
        private string _cfDNARecipient;
        private string _standardDeviationRecipient;
        private string _coefficientOfVariationRecipient;
        private string _cfDNADonor;
        private string _standardDeviationDonor;
        private string _coefficientOfVariationDonor;
        private string _cfDNADonor1;
        private string _standardDeviationDonor1;
        private string _coefficientOfVariationDonor1;
        private string _cfDNADonor2;
        private string _standardDeviationDonor2;
        private string _coefficientOfVariationDonor2;

        public string Name { get => _name; set => _name = value; }
        public string Category { get => _category; set => _category = value; }
        /// <summary>
        /// Element names copy property names exactly, lowercase prefix included, so renaming a
        /// property changes the XML.
        /// </summary>
        public string cfDNARecipient { get => _cfDNARecipient; set => _cfDNARecipient = value; }
        public string StandardDeviationRecipient { get => _standardDeviationRecipient; set => _standardDeviationRecipient = value; }
        public string CoefficientOfVariationRecipient { get => _coefficientOfVariationRecipient; set => _coefficientOfVariationRecipient = value; }
        public string cfDNADonor { get => _cfDNADonor; set => _cfDNADonor = value; }
        public string StandardDeviationDonor { get => _standardDeviationDonor; set => _standardDeviationDonor = value; }
        public string CoefficientOfVariationDonor { get => _coefficientOfVariationDonor; set => _coefficientOfVariationDonor = value; }
        /// <summary>
        /// Donor, Donor1 and Donor2 repeat the same three-value group.
        /// </summary>
        public string cfDNADonor1 { get => _cfDNADonor1; set => _cfDNADonor1 = value; }
        public string StandardDeviationDonor1 { get => _standardDeviationDonor1; set => _standardDeviationDonor1 = value; }
        public string CoefficientOfVariationDonor1 { get => _coefficientOfVariationDonor1; set => _coefficientOfVariationDonor1 = value; }
        public string cfDNADonor2 { get => _cfDNADonor2; set => _cfDNADonor2 = value; }
        public string StandardDeviationDonor2 { get => _standardDeviationDonor2; set => _standardDeviationDonor2 = value; }
        public string CoefficientOfVariationDonor2 { get => _coefficientOfVariationDonor2; set => _coefficientOfVariationDonor2 = value; }
    }
}
