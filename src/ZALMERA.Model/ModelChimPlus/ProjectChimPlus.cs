/*
 * Holds one project's details, screening, monitoring and logging parts, and passes most calls on
 * to the screening or monitoring object. Every add, edit or remove of the recipient or a donor
 * calls InitializeProjectIfValid, so the informativity table is rebuilt whenever screening is
 * valid after the change. A timepoint must initialize against the current screening before it is
 * added to monitoring. Transplant dates are read from the screening donors, and a default DateTime
 * or null means no date is set.
 */
using ZALMERA.Common;
using ZALMERA.Model.LogModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model.ModelChimPlus
{
    /// <summary>
    /// Implements ILoggableProject through AddLog and GetLatestLogItem, which both work on
    /// Logging.ProjectLogs.
    /// </summary>
    public sealed class ProjectChimPlus : CommonBase, ILoggableProject
    {
        #region Members
        ProjectDetailsV3 _projectDetails;
        ScreeningChimPlus _screening;
        MonitoringChimPlus _monitoring;
        /// <summary>
        /// Backing field for Logging, reached only through the private _Logging wrapper property.
        /// </summary>
        Logging? logging;
        #endregion

        #region Properties  


        public ProjectDetailsV3 ProjectDetails
        {
            get { return _projectDetails; }
            set { _projectDetails = value; }
        }

        public ScreeningChimPlus Screening
        {
            get { return this._screening; }
            set { this._screening = value; }
        }

        public MonitoringChimPlus Monitoring
        {
            get { return this._monitoring; }
            set { this._monitoring = value; }
        }

        private Logging? _Logging
        {
            get { return this.logging; }
            set { this.logging = value; }
        }

        public Logging? Logging
        {
            get { return _Logging; }
            set { _Logging = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates every part, so the forwarding methods have objects to call on a new project; the
        /// public setters can replace any of them afterwards.
        /// </summary>
        public ProjectChimPlus()
        {
            ProjectDetails = new ProjectDetailsV3();
            this.Screening = new ScreeningChimPlus();
            this.Monitoring = new MonitoringChimPlus();
            Logging = new Logging();
        }

        #endregion

        #region IProjectChimPlus Members

        ///<summary>
        ///returns if Project has been initialized successfully
        ///</summary>
        public Boolean InitializeProjectIfValid()
        {
            // The table is built only when screening passes its check; otherwise the method
            // returns false and leaves the table as it is.
            if (this.Screening.CheckIfScreeningIsValid())
            {
                this.Screening.InitializeInformativityTable();
                return true;
            }
            return false;
        }

        public int GetSelectedTimepointsCount()
        {
            // Counts timepoints whose IsSelected flag is set; for example, five timepoints with
            // two selected give 2.
            return this.Monitoring.MonitoringTimepoints.Where(x => x.IsSelected).Count();
        }

        public Boolean HasSelectedMonitoringTimepoints()
        {
            return this.Monitoring.AreSelectedTimePoints();
        }

        public List<TimepointChimPlus> GetSelectedTimepoints()
        {
            return this.Monitoring.GetSelectedTimepoints();
        }

        public void SetProjectId(string projectId)
        {
            this.ProjectDetails.ProjectId = projectId;
        }

        public string GetProjectId()
        {
            return this.ProjectDetails.ProjectId;
        }

        public void AddEditRecipient(RecipientChimPlus recipient, Boolean recipientSampleFileEdited)
        {
            this.Screening.SetNewRecipient(recipient, recipientSampleFileEdited);
            // Runs the screening check again, so the informativity table follows the new
            // recipient; its result is discarded.
            InitializeProjectIfValid();
        }

        public void RemoveRecipient()
        {
            this.Screening.RemoveRecipient();
            InitializeProjectIfValid();
        }

        ///<summary>
        ///Returns a list of all timepoints in the system.
        ///</summary>
        public ObservableCollection<TimepointChimPlus> GetAllTimepoints()
        {
            // Returns Monitoring's own collection instance, so changes a caller makes to it change
            // the project's timepoints.
            return this.Monitoring.MonitoringTimepoints;
        }

        public TimepointChimPlus FindTimepointBySampleID(Guid sampleID)
        {
            return this.Monitoring.GetTimepointWithGuidInAnySample(sampleID);
        }

        public void AddEditDonor1(DonorChimPlus donor1, Boolean donor1SampleFileEdited)
        {
            this.Screening.SetNewDonor1(donor1, donor1SampleFileEdited);
            // Same re-check as for the recipient, done after the donor is stored.
            InitializeProjectIfValid();
        }

        public void AddEditDonor2(DonorChimPlus donor2, Boolean donor2SampleFileEdited)
        {
            this.Screening.SetNewDonor2(donor2, donor2SampleFileEdited);
            InitializeProjectIfValid();
        }

        public void RemoveDonor1()
        {
            this.Screening.RemoveDonor1();
            InitializeProjectIfValid();
        }

        public void SelectDefaultTimepoint(TimepointChimPlus timepoint)
        {
            this.Monitoring.SelectFirstTimePoint(timepoint);
        }

        public TimepointChimPlus GetLatestTimepoint()
        {
            return Monitoring.GetLatestTimepointWithSamples();
        }

        public TimepointChimPlus GetFirstTimepoint()
        {
            return Monitoring.GetFirstTimepoint();
        }

        public void RemoveDonor2()
        {
            this.Screening.RemoveDonor2();
            InitializeProjectIfValid();
        }

        public Boolean AddTimepoint(TimepointChimPlus timepoint)
        {
            // The timepoint is prepared against the current screening first; if that fails,
            // monitoring is not touched and false is returned.
            if (!timepoint.InitializeTimepoint(this.Screening))
            {
                return false;
            }

            this.Monitoring.AddMonitoringChimPlus(timepoint);
            return true;
        }

        public void RemoveTimepoint(TimepointChimPlus timepoint)
        {
            this.Monitoring.RemoveTimepoint(timepoint);
        }

        public void AddSampleToTimepoint(TimepointChimPlus tp, MonitoringSampleChimPlus monitoringSampleV3)
        {
            // Adds the sample as given, without initializing the timepoint or re-running the
            // screening check.
            this.Monitoring.AddSample(tp, monitoringSampleV3);
        }

        public void RemoveSample(MonitoringSampleChimPlus toBeRemovedSample)
        {
            this.Monitoring.RemoveSample(toBeRemovedSample);
        }

        public void InitializeTimepointSelection()
        {
            this.Monitoring.SelectLatestTimepointWithSamples();
        }

        public void UpdateTimepoint(TimepointChimPlus timepoint)
        {
            this.Monitoring.UpdateTimepoint(timepoint);
        }

        public void AddSampleAutomatically(SampleFileNameDetailChimPlus sample)
        {
            this.Monitoring.AddSampleFromFileNaming(sample);
        }

        public void CreateNewTimepointAddSample(SampleFileNameDetailChimPlus sample)
        {
            // The timepoint is built from the file-name details and must initialize against
            // screening; if it fails, the sample is dropped and nothing signals that.
            TimepointChimPlus tp = new TimepointChimPlus(sample);
            if (tp.InitializeTimepoint(Screening))
            {
                // The timepoint is added before its sample, so AddSample receives a timepoint that
                // is already in monitoring.
                this.Monitoring.AddMonitoringChimPlus(tp);
                this.Monitoring.AddSample(tp, sample.MonitoringSample);
            }
        }

        public Boolean HasTimepointWithNameAndDnaSource(string timePointName, string dNASourceID)
        {
            return this.Monitoring.IsSameDNASource(timePointName, dNASourceID);
        }

        public Boolean TransplantationDateHasBeenSet()
        {
            // GetEarliestTransplantDate returns default(DateTime) when no date can be read, so an
            // equal comparison means not set.
            return DateTime.Compare(GetEarliestTransplantDate(), new DateTime()) != 0;
        }

        public void LockUnlockTimepoint(TimepointChimPlus timepointToBeLocked)
        {
            // Delegates to the timepoint itself; the project's own state is not changed here.
            timepointToBeLocked.LockUnlockTimepoint();
        }


        /// <summary>
        /// returns the earliest transplantation date set.
        /// </summary>
        public DateTime GetEarliestTransplantDate()
        {
            // Starts at default(DateTime), the value TransplantationDateHasBeenSet treats as
            // unset.
            DateTime value = new DateTime();

            try
            {
                // Only Donor1's date is read; Donor2 is never looked at here.
                if (this.Screening.Donor1 != null)
                {
                    value = this.Screening.TransplantDate1();
                }
                else
                {
                    value = new DateTime();
                }
            }
            catch (Exception)
            {
                // Any exception from reading the date yields default(DateTime) instead of reaching
                // the caller.
                value = new DateTime();
            }

            return value;
        }


        /// <summary>
        /// returns the transplantation date set based on wether a DualDonor transplant or not
        /// </summary>
        public DateTime? GetCurrentTransplantationDate()
        {
            DateTime? value = new DateTime?();

            try
            {
                // For a dual-donor project with Donor2 present, Donor2's date is used; for
                // example, DualDonor true but Donor2 null with Donor1 set falls through to
                // TransplantDate1.
                if (this.Screening.DualDonor && null != Screening.Donor2)
                {
                    value = this.Screening.TransplantDate2();
                }
                else if (null != Screening.Donor1)
                {
                    value = this.Screening.TransplantDate1();
                }
                else
                {
                    // No donor at all gives null, unlike GetEarliestTransplantDate, which returns
                    // default(DateTime).
                    value = new DateTime?();
                }
            }
            catch (Exception)
            {
                // Exceptions also yield null, so callers cannot tell a failed read from a missing
                // donor.
                value = new DateTime?();
            }

            return value;
        }

        public void SetApplicationVersion(Version ver)
        {
            // Skips the write if ProjectDetails has been set to null.
            if (ProjectDetails != null)
            {
                ProjectDetails.IntializingApplicationVersion = ver;
            }
        }

        public List<string> GetTimepointNames()
        {
            return this.Monitoring.GetAllTimepointNames();
        }

        public List<TimepointChimPlus> GetTimepointByName(string timepointName)
        {
            // Only timepoints that carry this name and are not selected are returned, so the list
            // can be empty or hold several items.
            return this.Monitoring.GetUnselectedTPsWithName(timepointName);
        }

        public List<string> GetAvailableCellTypesPlusAll()
        {
            // The list comes straight from Monitoring.GetUniqueCellTypes; no entry is added here.
            return Monitoring.GetUniqueCellTypes();
        }

        public int GetNumberOfSamples()
        {
            // The count is worked out by Monitoring across its timepoints.
            return Monitoring.GetNumberOfSamples();
        }

        #endregion

        public void AddLog(LogEntry log)
        {
            // Relies on Logging being non-null, as the constructor leaves it; entries are added
            // through ProjectLogs.Add.
            Logging.ProjectLogs.Add(log);
        }

        public void AddEditComment(string comment) 
        {
            // Overwrites any earlier comment; there is no separate add path.
            ProjectDetails.Comment = comment;
        }

        /// <summary>
        /// Reads the last entry in ProjectLogs, which is the most recent one when entries are only
        /// added through AddLog.
        /// </summary>
        public LogItem GetLatestLogItem()
        {
            // With an empty log LastOrDefault yields null, so no item is returned.
            return Logging.ProjectLogs.LastOrDefault()?.LogItem;
        }
    }
}
