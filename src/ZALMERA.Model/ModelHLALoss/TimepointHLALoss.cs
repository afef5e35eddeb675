/*
 * One monitoring timepoint in an HLA-loss analysis. It is built empty or from a parsed sample file
 * name, and is then tied to a screening by InitializeTimepoint. That call stores a cloned
 * screening profile, uses the donor's transplantation date as the reference date and builds the
 * informativity table. AddSample relies on that table, because each sample is calculated against
 * it and the correction array data before it is stored. Only IsOpenToEdit and IsSelected notify
 * views of changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALMERA.Model.OtherModels;
using ZALMERA.Common;

namespace ZALMERA.Model.ModelHLALoss
{
    public class TimepointHLALoss : CommonBase
    {
        bool isOpenToEdit;
        bool isSelected;
        List<MonitoringSampleHLALoss> monitoringSamples;
        Guid id;
        
        string name, comments;
        DateTime date;
        DNASource dnaSource;
        DateTime screeningDate;
        Guid screeningProfileID;
        CorrectionArray correctionArray;
        ScreeningHLALoss screeningProfile;

        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        public DNASource DNASource
        {
            get { return dnaSource; }
            set { dnaSource = value; }
        }
        public DateTime ScreeningDate
        {
            get { return screeningDate; }
            set { screeningDate = value; }
        }
        public double DaysAfterTranplantation => CalculateDaysAfterTransplantation();
        public Guid ScreeningProfileID
        {
            get { return screeningProfileID; }
            set { screeningProfileID = value; }
        }
        /// <summary>
        /// Takes the first 8 characters of the GUID's default hyphenated text, which is its first
        /// group of hex digits.
        /// </summary>
        public string ScreeningProfileDisplayID => ScreeningProfileID.ToString().Substring(0, 8);
        public CorrectionArray CorrectionArray
        {
            get { return correctionArray; }
            set { correctionArray = value; }
        }
        public bool IsOpenToEdit
        {
            get { return isOpenToEdit; }
            set
            {
                isOpenToEdit = value;
                RaisePropertyChanged("IsOpenToEdit");
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
        public ObservableCollection<InformativityHLALoss> InformativityTable;
        public ScreeningHLALoss ScreeningProfile
        {
            get { return screeningProfile; }
            set { screeningProfile = value; }
        }
        public List<MonitoringSampleHLALoss> MonitoringSamples
        {
            get { return monitoringSamples; }
            set { monitoringSamples = value; }
        }
        public int NumberOfSamples => MonitoringSamples.Count();

        public TimepointHLALoss()
        {
            InformativityTable = new ObservableCollection<InformativityHLALoss>();
            MonitoringSamples = new List<MonitoringSampleHLALoss>();
            this.CorrectionArray = new CorrectionArray();
        }

        /// <summary>
        /// A timepoint built from a sample file name gets a fresh GUID and starts open to edit. Its
        /// DNASource carries only the ID, and ScreeningDate keeps its default until
        /// InitializeTimepoint runs.
        /// </summary>
        public TimepointHLALoss(SampleFileNameDetailHLALoss sample) 
        { 
            InformativityTable = new ObservableCollection<InformativityHLALoss>();
            MonitoringSamples = new List<MonitoringSampleHLALoss>();
            this.CorrectionArray = new CorrectionArray();
            Name = sample.TimePointName;
            Date = sample.TimepointDate;
            DNASource = new DNASource() { ID = sample.DNASourceID };
            ID = Guid.NewGuid();
            IsOpenToEdit = true;
        }

        /// <summary>
        /// Both dates are cut to midnight before subtracting, so only whole calendar days count.
        /// For example, a Date at 18:00 nine days after a ScreeningDate at 09:00 gives 9, not
        /// 9.375.
        /// </summary>
        double CalculateDaysAfterTransplantation()
        {
            TimeSpan requestedTimespan = Date.Date - ScreeningDate.Date;
            return requestedTimespan.Days;
        }

        public bool InitializeTimepoint(ScreeningHLALoss screening)
        {
            // A timepoint dated before the donor's transplantation is rejected with false, and
            // nothing is changed. A timepoint on the same instant passes.
            if (DateTime.Compare(Date, screening.Donor.TransplantationDate) < 0) return false;

            // The stored profile is a clone whose informativity table is built on the clone. The
            // timepoint's own InformativityTable comes from a separate call on the screening that
            // was passed in.
            ScreeningProfile = (ScreeningHLALoss) screening.Clone();
            ScreeningProfile.InitializeInformativityTable();

            // Setting ScreeningDate to the transplantation date makes DaysAfterTranplantation
            // count days from transplantation.
            this.ScreeningDate = screening.Donor.TransplantationDate;
            this.InformativityTable = screening.InitializeInformativityTable();
            this.ScreeningProfileID = screening.ID;
            return true;
        }

        public void RemoveSample(MonitoringSampleHLALoss sampleToBeRemoved)
        {
            MonitoringSamples.Remove(sampleToBeRemoved);
        }

        public void AddSample(MonitoringSampleHLALoss sampleToBeAdded, bool useAutoSelect)
        {
            // The sample is calculated before it is added, using the informativity table and
            // correction data held at that moment. Before InitializeTimepoint runs, that table is
            // the empty one from the constructor.
            sampleToBeAdded.CalculateWithChimHomHetPAlgorithm(InformativityTable, CorrectionArray.CorrectionArrayData, useAutoSelect);
            MonitoringSamples.Add(sampleToBeAdded);
        }

        /// <summary>
        /// Each call flips the flag, and the setter raises the change notification.
        /// </summary>
        public void Select() => IsSelected = !IsSelected;

        public void LockUnlockTimepoint() => IsOpenToEdit = !IsOpenToEdit;

    }
}
