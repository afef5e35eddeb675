/*
 * Holds one person's identifying text, DNA source and screening sample, and each setter stores the
 * value and then calls RaisePropertyChanged with that property's name. The constructor gives every
 * new instance its own DNASource, while ScreeningSample is left unset.
 */
using System.Linq;
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelChimPlus
{
    public class PersonChimPlus : CommonBase
    {
        private string id;
        private string fullName;
        private string moreInfo;
        private DNASource dNASource;
        private ScreeningSampleChimPlus screeningSample;

        /// <summary>
        /// A raw ID of the person in question, donor or recepient.
        /// </summary>
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                // No comparison with the old value is made, so the call happens on every
                // assignment, even an unchanged one.
                this.RaisePropertyChanged(nameof(ID));
            }
        }

        public string FullName
        {
            get { return fullName; }
            set
            {
                fullName = value;
                this.RaisePropertyChanged(nameof(FullName));
            }
        }

        /// <summary>
        /// Can be used for the real life ID, eg. from the archive, etc
        /// </summary>
        public string MoreInfo
        {
            get { return moreInfo; }
            set 
            { 
                moreInfo = value;
                this.RaisePropertyChanged(nameof(MoreInfo));
            }
        }

        public DNASource DNASource
        {
            get 
            {
                return dNASource; 
            }
            set { dNASource = value;
                this.RaisePropertyChanged(nameof(DNASource));
            }
        }

        /// <summary>
        /// Nothing initializes this field, so it stays null until a sample is assigned.
        /// </summary>
        public ScreeningSampleChimPlus ScreeningSample
        {
            get { return screeningSample; }
            set { screeningSample = value;
                RaisePropertyChanged(nameof(ScreeningSample));
            }
        }

        

        public PersonChimPlus()
        {
            // Set through the property rather than the field, so constructing a person also calls
            // RaisePropertyChanged for DNASource.
            DNASource = new DNASource();
        }


        


    }
}
