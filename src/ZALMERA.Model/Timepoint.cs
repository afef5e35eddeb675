using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALMERA.Common;
using ZALMERA.Model.OtherModels;
namespace ZALMERA.Model;

public class Timepoint : CommonBase
{
    public ObservableCollection<Informativity> InformativityTable; // Holds informativity status for each HLA at each SNP location
    Guid _id;
    public Guid ID { get { return _id; } set { _id = value; } }
    string _name;
    public string Name { get { return _name; } set { _name = value; } }
    string _comment;
    public string Comments { get { return _comment; } set { _comment = value; } }
    DateTime _date;
    public DateTime Date { get { return _date; } set { _date = value; } }
    bool _dualDonorTimepoint;
    public bool DualDonorTimepoint { get { return _dualDonorTimepoint; } set { _dualDonorTimepoint = value; } }
    DNASource _dnaSource;
    public DNASource DNASource { get { return _dnaSource; } set { _dnaSource = value; } }
    DateTime _screeningDate;
    public DateTime ScreeningDate { get { return _screeningDate; } set { _screeningDate = value; } }
    public double DaysAfterTranplantation { get { return GetDaysAfterTransplantation(); } }
    Guid _screeningProfileID;
    public Guid ScreeningProfileID { get { return _screeningProfileID; } set { _screeningProfileID = value; } }

    public string ScreeningProfileDisplayID
    {
        get
        {
            // Takes the first eight hex characters of the GUID as a short display form.
            return ScreeningProfileID.ToString().Substring(0, 8);
        }
    }

    // IsOpenToEdit property - indicates whether the timepoint can be edited or measurements new samples added
    bool _isOpenToEdit;
    public bool IsOpenToEdit
    {
        get { return _isOpenToEdit; }
        set
        {
            _isOpenToEdit = value;
            RaisePropertyChanged("IsOpenToEdit");
        }
    }

    // IsSelected property - indicates whether a timepoint has been selected for viewing results
    bool _isSelected;
    public bool IsSelected
    {
        get { return _isSelected; }
        set
        {
            _isSelected = value;
            RaisePropertyChanged("IsSelected");
        }
    }

    Screening _screening; // Screening for which the timepoint sample files have been created
    public Screening ScreeningProfile
    {
        get { return _screening; }
        set { _screening = value; }
    }

    List<MonitoringSampleV3> _monitoringSamplesV3; // A list of samples of monitoring DNA samples - one for each sample file
    public List<MonitoringSampleV3> MonitoringSamples
    {
        get { return _monitoringSamplesV3; }
        set { _monitoringSamplesV3 = value; }
    }

    public int NumberOfSamples
    {
        get { return MonitoringSamples.Count(); }
    }

    public Timepoint()
    {
        InformativityTable = new ObservableCollection<Informativity>();
        MonitoringSamples = new List<MonitoringSampleV3>();
    }

    public Timepoint(SampleFileNameDetail sample)
    {
        InformativityTable = new ObservableCollection<Informativity>();
        MonitoringSamples = new List<MonitoringSampleV3>();
        Name = sample.TimePointName;
        Date = sample.TimepointDate;
        DNASource = new DNASource() { ID = sample.DNASourceID };
        ID = System.Guid.NewGuid();
        IsOpenToEdit = true;
    }

    /// <summary>
    /// A function to calculate the number of days after the transplantation that a monitoring samples has been taken
    /// </summary>
    private double GetDaysAfterTransplantation()
    {
        // Only calendar dates are compared, so the time of day is ignored; a sample on 10 March
        // 23:00 after a transplant on 9 March 01:00 gives 1 day.
        TimeSpan span = Date.Date - ScreeningDate.Date;
        return span.Days;
    }

    public bool InitializeTimepoint(Screening screening)
    {
        // A timepoint dated before the first donor's transplantation is rejected and left
        // uninitialised, so the day count from the transplant date is never negative.
        if (DateTime.Compare(Date, screening.Donor1.TransplantationDate) < 0)
        {
            return false;
        }
        // The timepoint keeps its own clone of the screening, so later edits to the timepoint's
        // copy do not reach the source screening.
        ScreeningProfile = (Screening)screening.Clone();
        ScreeningProfile.InitializeInformativityTable(); // required for Timepoint Informativity table
        ScreeningDate = screening.Donor1.TransplantationDate;
        DualDonorTimepoint = screening.DualDonor;
        // The informativity table is built from the passed screening, not the clone; samples added
        // later are scored against this table.
        InformativityTable = screening.InitializeInformativityTable();
        ScreeningProfileID = screening.ID;
        return true;
    }

    public void RemoveSample(MonitoringSampleV3 sampleToBeRemoved)
    {
        MonitoringSamples.Remove(sampleToBeRemoved);

    }

    public void AddSample(MonitoringSampleV3 sampleToBeAdded)
    {
        // Results are processed before the sample is stored, so this needs InitializeTimepoint to
        // have run first; otherwise the table is empty and single donor is assumed.
        sampleToBeAdded.ComputeData(InformativityTable, DualDonorTimepoint);
        MonitoringSamples.Add(sampleToBeAdded);
    }

    public void Select()
    {
        IsSelected = !IsSelected;
    }

    /// <summary>
    /// A function to toggle the IsOpenToEdit flag, i.e., lock or unlock a timepoint for editing
    /// </summary>
    public void LockUnlockTimepoint()
    {
        IsOpenToEdit = !IsOpenToEdit;
    }
}
