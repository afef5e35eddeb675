/*
 * A subject with ID, full name, extra info, DNA source and screening sample. Each setter stores
 * the value and then calls the inherited RaisePropertyChanged with the property's name. It raises
 * this even when the value has not changed. The constructor creates a DNASource, while
 * ScreeningSample starts null.
 */
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class Subject : CommonBase
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                RaisePropertyChanged("ID");
            }
        }

        private string _FullName;
        public string FullName
        {
            get { return _FullName; }
            set
            {
                _FullName = value;
                RaisePropertyChanged("FullName");
            }
        }

        private string _MoreInfo;
        public string MoreInfo
        {
            get { return _MoreInfo; }
            set
            {
                _MoreInfo = value;
                RaisePropertyChanged("MoreInfo");
            }
        }

        public Subject()
            : base()
        {
            // The object is assigned through the property, so a change notification is raised
            // during construction.
            this.DNASource = new DNASource();
        }

        private DNASource _DNASource;
        public DNASource DNASource
        {
            get { return _DNASource; }
            set
            {
                _DNASource = value;
                this.RaisePropertyChanged("DNASource");
            }
        }

        /// <summary>
        /// This has no default, so callers must check it for null.
        /// </summary>
        private ScreeningSampleSO _ScreeningSample;
        public ScreeningSampleSO ScreeningSample
        {
            get { return _ScreeningSample; }
            set
            {
                _ScreeningSample = value;
                this.RaisePropertyChanged("ScreeningSample");
            }
        }
    }
}
