using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;
using ZALMERA.Model.Extensions;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class TimepointSO : CommonBase
    {
        #region properties 

        private Guid _id;
        /// <summary>
        /// Unique ID.
        /// This property is not visible to the user.
        /// No Validation pattern needed.
        /// </summary>
        public Guid ID
        { get { return _id; } set { _id = value; } }

        private string _name;
        /// <summary>
        /// A specific name of a Timepoint,set by the user.
        /// Validation for this property is based on 
        /// the pattern.
        /// </summary>
        public string Name
        { get { return _name; } set { _name = value; } }

        private string _comments;
        /// <summary>
        /// A property to store some Comments
        /// about the Timepoint, for future reference
        /// Optional
        /// </summary>
        public string Comments
        { get { return _comments; } set { _comments = value; } }

        private DateTime _date;
        /// <summary>
        /// The date the sample was taken/collected.
        /// </summary>
        public DateTime Date
        { get { return _date; } set { _date = value; } }

        private bool _multiTransplantTimepoint;
        /// <summary>
        /// Indicates whether this is a standard timepoint
        /// related to the first Transplant or a multiTransplant
        /// timepoint that refers to the second transplant
        /// </summary>
        public bool MultiTransplantTimepoint
        { get { return _multiTransplantTimepoint; } set { _multiTransplantTimepoint = value; } }

        private DNASource _sourceOfDNA;
        /// <summary>
        /// The source of DNA used in monitoring that timepoint
        /// For example, this sample could have been taken from
        /// the Peripheral Blood etc... Selection of the source
        /// will be performed vby the user from the environment
        /// settings
        /// </summary>
        public DNASource DNASource
        {
            get { return _sourceOfDNA; }
            set { _sourceOfDNA = value; }
        }

        private DateTime _donorScreeningDate;
        /// <summary>
        /// The reference date used to calculate the
        /// days after transplantation.
        /// </summary>
        public DateTime ScreeningDate
        {
            get { return _donorScreeningDate; }
            set { _donorScreeningDate = value; }
        }

        private Guid _screeningProfileID;

        /// <summary>
        /// This informs about the ScreeningProfileID,
        /// is is going to be used when the
        /// timepoint is created based on the Donor Profile
        /// </summary>
        public Guid ScreeningProfileID
        {
            get { return _screeningProfileID; }
            set { _screeningProfileID = value; }
        }


        /// <summary>
        /// This property gives the days after transplantation or 
        /// after screening.
        /// </summary>
        public double DaysAfterTranplantation
        {
            get
            {
                return _daysAfter_tpOrScreening();
            }
        }

        private double _daysAfter_tpOrScreening()
        {
            //calculate the days between the transplant and timepoint.

            TimeSpan delta = Date.Date - ScreeningDate.Date;

            return delta.Days;
        }

        /// <summary>
        /// ObservableCollection containing the Informativity 
        /// used to monitor this timepoint.
        /// </summary>
        public ObservableCollection<InformativitySO> InformativityTable;

        private bool _isOpenToEdit;
        /// <summary>
        /// Visibility control for the UI.
        /// Used to disable the user from adding Samples to the
        /// Timepoint.
        /// </summary>
        public bool IsOpenToEdit
        {
            get { return _isOpenToEdit; }
            set
            {
                _isOpenToEdit = value;
                RaisePropertyChanged("IsOpenToEdit");
            }
        }

        private bool _isSelected;
        /// <summary>
        /// Selection state of the Timepoint in the UI.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }


        private List<MonitoringSampleSO> _monitoringSamples;
        /// <summary>
        /// Defines the samples this particular timepoint is composed of.
        /// This property defines material monitored by the informativities
        /// </summary>
        public List<MonitoringSampleSO> MonitoringSamples
        {
            get { return _monitoringSamples; }
            set { _monitoringSamples = value; }
        }

        private ScreeningSO _screeningSO;
        /// <summary>
        /// The profile of the recipient.
        /// </summary>
        public ScreeningSO ScreeningProfile
        {
            get { return _screeningSO; }
            set { _screeningSO = value; }
        }

        public string ScreeningProfileDisplayID
        {
            get
            {
                return ScreeningProfileID.ToString().Substring(0, 8);
            }
        }

        /// <summary>
        /// This property informs about the number of
        /// samples collected in this timepoint
        /// </summary>
        public int NumberOfSamples
        {
            get { return MonitoringSamples.Count(); }            
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, for creation of Timepoints by the user
        /// </summary>
        public TimepointSO()
        {
            InformativityTable = new ObservableCollection<InformativitySO>();
            MonitoringSamples = new List<MonitoringSampleSO>();
        }

        /// <summary>
        /// Constructor, for creation of Timepoints by the user
        /// </summary>
        public TimepointSO(SampleFileNameDetailSO sample)
        {
            InformativityTable = new ObservableCollection<InformativitySO>();
            MonitoringSamples = new List<MonitoringSampleSO>();
            Name = sample.TimePointName;
            Date = sample.TimepointDate;
            DNASource = new DNASource() { ID = sample.DNASourceID };
            ID = Guid.NewGuid();
            IsOpenToEdit = true;
        }


        #endregion

        #region Utility Methods

        /// <summary>
        /// This method initializes a Timepoint object to be used in the 
        /// analysis. It performs the gathereing of the HLA Informativity along with the
        /// Donor/Recipient profiles, as well as sets up the second transplant 
        /// requirements.
        /// </summary>
        /// <returns></returns>
        public bool InitializeTimepoint(ScreeningSO screening)
        {
            DateTime transplantDate;

            if (screening.MultiTransplant && screening.Transplant2 != null)
            {
                transplantDate = screening.Get_TransplantationDate2();
            }
            else
            {
                transplantDate = screening.Get_TransplantationDate();
            }

            if (this.Date.CompareDateTimesByDateOnly(transplantDate))
                return false;

            ScreeningProfile = (ScreeningSO)screening.Clone();

            ScreeningProfile.InitializeInformativityTable();

            //this is the date used to perform Days after transplantation
            ScreeningDate = screening.Transplant1.TransplantationDate;

            MultiTransplantTimepoint = screening.MultiTransplant;

            this.InformativityTable = screening.InitializeInformativityTable();
            
            this.ScreeningProfileID = screening.ID;
            
            return true;
        }
        /// <summary>
        /// Removes Sample from the Timepoint
        /// </summary>
        /// <param name="sampleToBeRemoved"></param>
        public void RemoveSample(MonitoringSampleSO sampleToBeRemoved)
        {
            MonitoringSamples.Remove(sampleToBeRemoved);
        }

        /// <summary>
        /// Adds Sample to the Timepoint. Note that sample of the same 
        /// material should not be added.
        /// </summary>
        /// <param name="sampleToBeAdded"></param>
        public void AddSample(MonitoringSampleSO sampleToBeAdded)
        {
            //this information is necessary for batch information,
            //to speed up the analysis
            sampleToBeAdded.SetInformativity(InformativityTable ,MultiTransplantTimepoint);
            MonitoringSamples.Add(sampleToBeAdded);
        }

        public void Select()
        {
            IsSelected = !IsSelected;
        }

        public void LockUnlockTimepoint()
        {
            IsOpenToEdit = !IsOpenToEdit;
        }

        #endregion
    }
}
