/*
 * Describes a person with an ID, a full name, free-text extra info, a DNA source and a screening
 * sample. Every setter stores the value first and then calls RaisePropertyChanged from CommonBase
 * with the property's name, so the notification follows the change.
 */
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelHLALoss
{
    public class PersonHLALoss : CommonBase
    {

        #region Fields

        private string id;
        private string fullName;
        private string moreInfo;
        private DNASource dNs;
        private ScreeningSampleHLALoss screeningSample;

        #endregion

        #region Properties

        /// <summary>
        /// The string passed to RaisePropertyChanged in each setter must match the property name
        /// exactly. If a property is renamed without updating its string, the notification carries
        /// a name that no property has.
        /// </summary>
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("ID");
            }
        }

        public string FullName
        {
            get { return fullName; }
            set
            {
                fullName = value;
                RaisePropertyChanged("FullName");
            }
        }

        public string MoreInfo
        {
            get { return moreInfo; }
            set
            {
                moreInfo = value;
                RaisePropertyChanged("MoreInfo");
            }
        }

        public DNASource DNASource
        {
            get { return this.dNs; }
            set
            {
                this.dNs = value;
                RaisePropertyChanged("DNASource");
            }
        }

        public ScreeningSampleHLALoss ScreeningSample
        {
            get { return this.screeningSample; }
            set
            {
                this.screeningSample = value;
                RaisePropertyChanged("ScreeningSample");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// DNASource is assigned through its setter, so one change notification is raised during
        /// construction. ScreeningSample is not set here and stays null until it is assigned.
        /// </summary>
        public PersonHLALoss()
        {
            this.DNASource = new DNASource();
        }

        #endregion
    }
}
