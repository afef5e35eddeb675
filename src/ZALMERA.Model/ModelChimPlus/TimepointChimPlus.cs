/*
 * Models one chimerism monitoring timepoint: a dated list of monitoring samples tied to a cloned
 * screening profile and an informativity table. A timepoint is created either empty or from a
 * parsed sample-file detail, which also assigns a fresh ID and opens it for editing.
 * InitializeTimepoint copies transplantation dates, the dual-donor flag and the informativity
 * table from a screening. AddSample then links each sample to that table and flag, so samples
 * added before initialization are linked to the empty table the constructor made. Only
 * IsOpenToEdit and IsSelected raise change notifications.
 */
using ZALMERA.Common;
using System.Collections.ObjectModel;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.OtherModels;
using System.Collections.Generic;
using System.Linq;
using System;

namespace ZALMERA.Model.ModelChimPlus
{
    public class TimepointChimPlus : CommonBase
    {

        public Guid ID { get; set; }

        private bool isOpenToEdit;

        public bool IsOpenToEdit
        {
            get { return isOpenToEdit; }
            set 
            { 
                isOpenToEdit = value;
                RaisePropertyChanged(nameof(IsOpenToEdit));
            }
        }

        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set 
            { isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
        private List<MonitoringSampleChimPlus> monitoringSamples;
        public List<MonitoringSampleChimPlus> MonitoringSamples
        {
            get { return monitoringSamples; }
            set 
            { 
               monitoringSamples = value;
            }
        }

        /// <summary>
        /// Counts through LINQ on each read, so MonitoringSamples must not be null; both
        /// constructors set it to an empty list.
        /// </summary>
        public int NumberOfSamples
        {
            get { return MonitoringSamples.Count(); }
        }

        private Guid id;
        public Guid ScreeningProfileID
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Takes the first 8 characters of the default GUID text, which are the hex digits before
        /// the first hyphen.
        /// </summary>
        public string ScreeningProfileDisplayID
        {
            get { return ScreeningProfileID.ToString().Substring(0,8); }
        }

        
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }
        private string comments;
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set 
            { 
                date = value;
            }
        }
        private bool dualDonorTimepoint;
        public bool DualDonorTimepoint
        {
            get { return dualDonorTimepoint; }
            set
            { 
                dualDonorTimepoint = value;
            }
        }

        private DNASource dNASource;

        public DNASource DNASource
        {
            get { return dNASource; }
            set
            {
                dNASource = value;
            }
        }

        private DateTime screeningDate;

        public DateTime ScreeningDate
        {
            get { return screeningDate; }
            set
            { 
                screeningDate = value;
            }
        }

        /// <summary>
        /// Holds default(DateTime) when the timepoint is single-donor, so DaysAfterTransplantation2
        /// is then counted from that default date.
        /// </summary>
        private DateTime screeningDateDonor2;

        public DateTime ScreeningDateDonor2
        {
            get { return screeningDateDonor2; }
            set 
            {
                screeningDateDonor2 = value; 
            }
        }

        public double DaysAfterTransplantation1
        {
            get { return CalculateDaysAfterTransplantation1(); }
        }

        public double DaysAfterTransplantation2
        {
            get { return CalculateDaysAfterTransplantation2(); }
        }

        /// <summary>
        /// Both dates are cut to midnight before subtracting, so times of day are ignored: 10 March
        /// 14:00 minus 1 March 09:00 gives 9. A timepoint dated before the transplantation gives a
        /// negative value.
        /// </summary>
        private double CalculateDaysAfterTransplantation1()
        {
            TimeSpan daysAfter = Date.Date - ScreeningDate.Date;
            return daysAfter.Days;
        }

        private double CalculateDaysAfterTransplantation2()
        {
            TimeSpan daysAfter = Date.Date - ScreeningDateDonor2.Date;
            return daysAfter.Days;
        }

        private ScreeningChimPlus screeningProfile;

        public ScreeningChimPlus ScreeningProfile
        {
            get { return screeningProfile; }
            set 
            {
                screeningProfile = value;
            }
        }


        public ObservableCollection<InformativityChimPlus> InformativityTable;
        /// <summary>
        /// Returns false, changing nothing, when CompareDateTimesByDateOnly reports true for the
        /// timepoint date against the chosen transplantation date. Donor 2's date is chosen only if
        /// the screening is dual-donor and Donor2 exists.
        /// </summary>
        public bool InitializeTimepoint(ScreeningChimPlus screening)
        {
            DateTime transplantationDate;

            if (screening.DualDonor && screening.Donor2 is not null)
                transplantationDate = screening.TransplantDate2();
            else
                transplantationDate = screening.TransplantDate1();

            if (Date.CompareDateTimesByDateOnly(transplantationDate))
                return false;

            // The stored profile is a clone with its own informativity table, so later edits to
            // the passed screening do not reach it through this property.
            ScreeningProfile = (ScreeningChimPlus)screening.Clone();
            ScreeningProfile.InitializeInformativityTable();
            // Read straight from Donor1, so Donor1 must not be null here even though the earlier
            // check may have used Donor2.
            ScreeningDate = screening.Donor1.TransplantationDate;

            if (screening.DualDonor && screening.Donor2 is not null)
                ScreeningDateDonor2 = screening.Donor2.TransplantationDate;
            else
                ScreeningDateDonor2 = new DateTime();

            DualDonorTimepoint = screening.DualDonor;
            // Built from the passed screening, not from the clone. The collection is replaced, and
            // samples already in MonitoringSamples are not relinked here.
            InformativityTable = screening.InitializeInformativityTable();
            ScreeningProfileID = screening.ID;
            return true;
        }

        public TimepointChimPlus()
        {
            InformativityTable = new ObservableCollection<InformativityChimPlus>();
            MonitoringSamples = new List<MonitoringSampleChimPlus>();
        }

        /// <summary>
        /// Leaves DualDonorTimepoint false and the screening fields unset until InitializeTimepoint
        /// is called.
        /// </summary>
        public TimepointChimPlus(SampleFileNameDetailChimPlus sample)
        {
            InformativityTable = new ObservableCollection<InformativityChimPlus>();
            MonitoringSamples = new List<MonitoringSampleChimPlus>();
            Name = sample.TimePointName;
            Date = sample.TimepointDate;
            DNASource = new DNASource
            {
                ID = sample.DNASourceID
            };
            ID = Guid.NewGuid();
            IsOpenToEdit = true;
        }

        /// <summary>
        /// List.Remove removes only the first matching entry and does nothing if the sample is
        /// absent. Its result is discarded.
        /// </summary>
        public void RemoveSample(MonitoringSampleChimPlus sampleToBeRemoved)
        {
                MonitoringSamples.Remove(sampleToBeRemoved);
        }

        /// <summary>
        /// The link is made before the sample joins the list, using the current table and flag.
        /// Adding the same sample twice leaves two entries.
        /// </summary>
        public void AddSample(MonitoringSampleChimPlus sampleToBeAdded)
        {
            sampleToBeAdded.RelinkInformativeily(InformativityTable, DualDonorTimepoint);
            MonitoringSamples.Add(sampleToBeAdded);
        }

        public void Select()
        {
          IsSelected  = !IsSelected;
        }

        public void LockUnlockTimepoint()
        {  
            IsOpenToEdit = !IsOpenToEdit;
        }

      
        /// <summary>
        /// True only for Donor2 on a single-donor timepoint; every other combination gives false.
        /// </summary>
        public bool IsDonor2SelectedAndTimepointSingleDonor(SelectedIndividual selectedIndividual)
        {
            if (selectedIndividual == SelectedIndividual.Donor2 && DualDonorTimepoint == false)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Guarded cases come before the plain ones, so order matters. On a single-donor timepoint
        /// Donor and Donor1 both map to Donor. On a dual-donor timepoint both map to Donor1. Donor2
        /// and any other value are returned unchanged.
        /// </summary>
        public SelectedIndividual GetCorrectSelectedIndividual(SelectedIndividual selectedIndividual)
        {
            switch (selectedIndividual)
            {
                case SelectedIndividual.Donor when !DualDonorTimepoint:
                    return SelectedIndividual.Donor;
                case SelectedIndividual.Donor:
                    return SelectedIndividual.Donor1;
                case SelectedIndividual.Donor2:
                    return SelectedIndividual.Donor2;
                case SelectedIndividual.Donor1 when !DualDonorTimepoint:
                    return SelectedIndividual.Donor;
                case SelectedIndividual.Donor1:
                    return SelectedIndividual.Donor1;
                default:
                    return selectedIndividual;
            }
        }
    }
}
