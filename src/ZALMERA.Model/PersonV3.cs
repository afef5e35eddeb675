using ZALMERA.Common;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model
{
    /// <summary>
    /// A family member; every setter raises a change notification under the property's own name so
    /// bound views refresh.
    /// </summary>
    public class PersonV3 : CommonBase
    {
        string _id;
        /// <summary>
        /// Id of the mother and her child. For all other members of the family this ID is composed of mother id and a
        /// Sequence number.
        /// Eg. Person with familyId 100 and 2 other members (i.e. 2 children). So person IDs will be 100, 100-1, 100-2,
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("ID"); }
        }

        string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; RaisePropertyChanged("FullName"); }
        }

        string _moreInfo;
        public string MoreInfo
        {
            get { return _moreInfo; }
            set { _moreInfo = value; RaisePropertyChanged("MoreInfo"); }
        }

        /// <summary>
        /// Never null on a new instance because the constructor assigns it, but a caller may still
        /// set it to null.
        /// </summary>
        DNASource _dNASource;
        public DNASource DNASource
        {
            get { return _dNASource; }
            set { _dNASource = value; RaisePropertyChanged("DNASource"); }
        }


        /// <summary>
        /// Starts as null, unlike DNASource, so readers must check it before use.
        /// </summary>
        ScreeningSampleV3 _screeningSample;
        public ScreeningSampleV3 ScreeningSample
        {
            get { return _screeningSample; }
            set { _screeningSample = value; RaisePropertyChanged("ScreeningSample"); }
        }

        /// <summary>
        /// Going through the property setter means construction already raises one DNASource change
        /// notification.
        /// </summary>
        public PersonV3()
        {
            DNASource = new DNASource();
        }



    }
}
