using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// Marker information
    /// </summary>
    [XmlType(TypeName = "MarkerInfo") ]
    public class MarkerInformationHLALoss 
    {
        /// <summary>
        /// XmlSerializer writes each public read/write property as an element named after the
        /// property, and the type appears as MarkerInfo, so renaming a property changes the
        /// exported XML.
        /// </summary>
        private string _MarkerId;
        private string _recipientStat;
        private string _donorStatusStr;
        private string _chimerism;
        private string _chimerInformativeFor;
        private string _backgroundNoise;
        private string _lowCoverage;
        private string _smu;
        private string _vaf;
        private string _used;

        /// <summary>
        /// Unique marker identifier within the sample
        /// </summary>
        public string MarkerId 
        {
            get { return _MarkerId; } 
            set { _MarkerId = value; } 
        }

        /// <summary>
        /// Recipeint status (homo/hetero)
        /// </summary>
        public string RecipientStat 
        { 
            get { return _recipientStat; }
            set { _recipientStat = value;}
        }

        /// <summary>
        /// Donor status (homo/Hetro+alleles)
        /// </summary>
        public string DonorStat 
        {
            // The property name DonorStat differs from the field name; the element is named
            // DonorStat.
            get { return _donorStatusStr;}
            set { _donorStatusStr = value; }
        }

        /// <summary>
        /// Chimerism (DonorPositive/DonorNegative/Inconsistent)
        /// </summary>
        public string Chimerism 
        { 
            get { return _chimerism; } 
            set { _chimerism= value; }
        }

        /// <summary>
        /// If this marker is informative
        /// </summary>
        public string InformativeFor 
        {
            get { return _chimerInformativeFor; }
            set { _chimerInformativeFor = value; }
        }

        /// <summary>
        /// If this marker have high background noise
        /// </summary>
        public string HasBackgroundNoise 
        {
           // This is a plain string rather than a bool, so the text stored here is written as is.
           get { return _backgroundNoise; }
            set { _backgroundNoise = value; ; }
        }

        /// <summary>
        /// If markers is low covered
        /// </summary>
        public string HasLowCoverage 
        {
            get { return _lowCoverage;}
            set { _lowCoverage = value; }
        }

        /// <summary>
        /// List alleles that is possible SMU
        /// </summary>
        public string HasPossibleSmu 
        {
            get { return _smu; }
            set { _smu = value; }
        }

        /// <summary>
        /// List of VAF for each alleles, for homozygot donor
        /// </summary>
        public string Vaf 
        {
            get { return _vaf; }
                 set { _vaf = value; }
        }

        /// <summary>
        /// If chimerism is calculated using this marker marker
        /// </summary>
        public string IsUsed 
        {
            // This is also a string, so the caller chooses how the used or not used state is
            // written.
            get { return _used; }
            set { _used = value; }
        }
    }
}
