/*
 * Keeps one transplant project's data together: its details, a screening part with the recipient
 * and up to two transplants, a monitoring part with timepoints and samples, and a log. Most
 * methods pass their work on to Screening or Monitoring. Each method that changes the recipient or
 * a transplant then calls InitializeProjectIfValid, so the informativity table is rebuilt whenever
 * the screening is valid after an edit. New timepoints are initialized against the current
 * Screening before Monitoring accepts them. Failures in the date lookups and in automatic sample
 * adding are caught here and turned into null, false or the default date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZALMERA.Common;
using ZALMERA.Model.LogModels;

namespace ZALMERA.Model
{
    public sealed class ProjectSO : CommonBase, ILoggableProject
    {
        private ProjectDetailsSO _ProjectDetails;
        public ProjectDetailsSO ProjectDetails
        {
            get
            {
                return _ProjectDetails;
            }

            set
            {
                _ProjectDetails = value;
            }
        }

        private ZALMERA.Model.ModelSolidOrgans.ScreeningSO _Screening;

        public ZALMERA.Model.ModelSolidOrgans.ScreeningSO Screening
        {
            get
            {
                return _Screening;
            }

            set
            {
                _Screening = value;

            }
        }

        private ZALMERA.Model.ModelSolidOrgans.MonitoringSO _Monitoring;

        public ZALMERA.Model.ModelSolidOrgans.MonitoringSO Monitoring
        {
            get
            {
                return _Monitoring;
            }

            set
            {
                _Monitoring = value;
            }
        }

        /// <summary>
        /// Backing store for the log. The private _Logging property and the public Logging property
        /// both read and write this same field.
        /// </summary>
        private Logging _Logging1;

        private Logging _Logging
        {
            get
            {
                return _Logging1;
            }

            set
            {
                _Logging1 = value;
            }
        }

        public Logging Logging
        {
            get
            {
                return _Logging;
            }

            set
            {
                _Logging = value;
            }
        }

             
        /// <summary>
        /// Creates all four parts, so the delegating methods below can use them at once unless a
        /// setter later assigns null.
        /// </summary>
        public ProjectSO()
        {
            this.ProjectDetails = new ProjectDetailsSO();
            this.Screening = new ZALMERA.Model.ModelSolidOrgans.ScreeningSO();
            this.Monitoring = new ZALMERA.Model.ModelSolidOrgans.MonitoringSO();
            this.Logging = new ZALMERA.Model.LogModels.Logging();
        }

        /// <summary>
        /// Rebuilds the informativity table only when Screening reports itself valid. Returns false
        /// and changes nothing otherwise; the edit methods below call it and ignore the result.
        /// </summary>
        public bool InitializeProjectIfValid()
        {
            if (this.Screening.CheckIfScreeningIsValid())
            {
                this.Screening.InitializeInformativityTable();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts in place over the observable collection by filtering on IsSelected, without going
        /// through Monitoring's own selection helpers.
        /// </summary>
        public int GetSelectedTimepointsCount()
        {
            return this.Monitoring.MonitoringTimepoints.Where(o => o.IsSelected).Count();
        }

        public bool HasSelectedMonitoringTimepoints()
        {
            return this.Monitoring.HasSelectedTimePoints();
        }

        public List<ZALMERA.Model.ModelSolidOrgans.TimepointSO> GetSelectedTimepoints()
        {
            return this.Monitoring.GetSelectedMonitoringTimepoints();
        }

        public void SetProjectId( string projectId)
        {
            this.ProjectDetails.ProjectId = projectId;
        }

        public string GetProjectId()
        {
            return this.ProjectDetails.ProjectId;
        }

        public void AddEditComment( string comment)
        {
            this.ProjectDetails.Comment = comment;
        }

        /// <summary>
        /// Saves the recipient into Screening first, then re-checks the project, so the
        /// informativity table reflects the new recipient when screening becomes or stays valid.
        /// </summary>
        public void AddEditRecipient(
            ZALMERA.Model.ModelSolidOrgans.RecipientSO recipient, bool recipientSampleFileEdited)
        {
            this.Screening.SaveSet(recipient, recipientSampleFileEdited);
            this.InitializeProjectIfValid();
        }

        /// <summary>
        /// Replaces the recipient with a new one through Screening and re-checks validity as after
        /// an edit.
        /// </summary>
        public void RemoveRecipient()
        {
            this.Screening.NewRecipient();
            this.InitializeProjectIfValid();
        }

        /// <summary>
        /// In a multi-transplant project that has a second transplant, the second transplant's date
        /// is the current one; otherwise the first transplant's date is used. Returns null when
        /// there is no first transplant or when any lookup throws.
        /// </summary>
        public DateTime? GetCurrentTransplantationDate()
        {
            try
            {
                // If MultiTransplant is set but Transplant2 is null, control falls through to the
                // first transplant's date.
                if (this.Screening.MultiTransplant && this.Screening.Transplant2 != null)
                {
                    return this.Screening.Get_TransplantationDate2();
                }
                if (this.Screening.Transplant1 == null)
                {
                    return null;
                }
                return this.Screening.Get_TransplantationDate();
            }
            catch (Exception)
            {

                // Any exception from the date getters becomes null, so callers treat it like "no
                // transplant".
                return null;
            }
        }

        public ObservableCollection<ZALMERA.Model.ModelSolidOrgans.TimepointSO> GetAllTimepoints()
        {
            return this.Monitoring.MonitoringTimepoints;
        }

        public ZALMERA.Model.ModelSolidOrgans.TimepointSO FindTimepointBySampleID(Guid sampleID)
        {
            return this.Monitoring.GetMonitoringSampleByID(sampleID);
        }

        public void AddEditTransplant1(
            ZALMERA.Model.ModelSolidOrgans.TransplantSO transplant1, bool transplant1SampleFileEdited)
        {
            this.Screening.SaveSetTransplant1(transplant1, transplant1SampleFileEdited);
            this.InitializeProjectIfValid();
        }

        public void AddEditTransplant2(
            ZALMERA.Model.ModelSolidOrgans.TransplantSO transplant2, bool transplant2SampleFileEdited)
        {
            this.Screening.SaveSetTransplant2(transplant2, transplant2SampleFileEdited);
            this.InitializeProjectIfValid();
        }

        /// <summary>
        /// Same order as the other edit methods: reset the part in Screening, then re-check
        /// validity.
        /// </summary>
        public void RemoveTransplant1()
        {
            this.Screening.NewTransplant1();
            this.InitializeProjectIfValid();
        }

        public void SelectDefaultTimepoint(ZALMERA.Model.ModelSolidOrgans.TimepointSO timepoint)
        {
            this.Monitoring.SelectMonitoringTimepoint(timepoint);
        }

        public ZALMERA.Model.ModelSolidOrgans.TimepointSO GetLatestTimepoint()
        {
            return this.Monitoring.GetLatestTimepointWithSamples();
        }

        public ZALMERA.Model.ModelSolidOrgans.TimepointSO GetFirstTimepoint()
        {
            return this.Monitoring.GetEarliestTimepointWithSamples();
        }

        public void RemoveTransplant2()
        {
            this.Screening.NewTransplant2();
            this.InitializeProjectIfValid();
        }


        /// <summary>
        /// The timepoint is added to Monitoring only if it initializes against the current
        /// Screening. On false, Monitoring is left unchanged.
        /// </summary>
        public bool AddTimepoint(ZALMERA.Model.ModelSolidOrgans.TimepointSO timepoint)
        {
            if (timepoint.InitializeTimepoint(this.Screening))
            {
                this.Monitoring.AddTimepoint(timepoint);
                return true;
            }
            return false;
        }


        public void RemoveTimepoint(ZALMERA.Model.ModelSolidOrgans.TimepointSO timepoint)
        {
            this.Monitoring.DeleteMonitoringTimepoint(timepoint);
        }

        public void AddSampleToTimepoint(
            ZALMERA.Model.ModelSolidOrgans.TimepointSO timepoint,
            ZALMERA.Model.ModelSolidOrgans.MonitoringSampleSO monitoringSampleV3)
        {
            this.Monitoring.AddSampleToTimepoint(timepoint, monitoringSampleV3);
        }

        public void RemoveSample(ZALMERA.Model.ModelSolidOrgans.MonitoringSampleSO toBeRemovedSample)
        {
            this.Monitoring.DeleteMonitoringSample(toBeRemovedSample);
        }
        /// <summary>
        /// Selects the latest timepoint that has samples, as Monitoring determines it.
        /// </summary>
        public void InitializeTimepointSelection()
        {
            this.Monitoring.SelectLatestTimepointWithSamples(); 
        }
        public void UpdateTimepoint( ZALMERA.Model.ModelSolidOrgans.TimepointSO timepoint)
        {
            this.Monitoring.EditMonitoringTimepoint(timepoint);
        }

        /// <summary>
        /// Reports success as a bool: any exception thrown by Monitoring.AddSample is swallowed and
        /// becomes false.
        /// </summary>
        public bool AddSampleAutomatically(
            ZALMERA.Model.ModelSolidOrgans.SampleFileNameDetailSO sample)
        {
            try
            {
                this.Monitoring.AddSample(sample);
                return true;
            }

            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a timepoint from the sample's file-name details, initializes it against
        /// Screening, adds it, then attaches the sample's MonitoringSample to it. Returns the new
        /// timepoint, or null if initialization fails or either Monitoring call throws.
        /// </summary>
        public ZALMERA.Model.ModelSolidOrgans.TimepointSO CreateNewTimepointAddSample(
            ZALMERA.Model.ModelSolidOrgans.SampleFileNameDetailSO sample)
        {
            ZALMERA.Model.ModelSolidOrgans.TimepointSO insertedNewTimepoint;
            insertedNewTimepoint =
                new ZALMERA.Model.ModelSolidOrgans.TimepointSO(sample);
            // Initialization must succeed first. On failure, null is returned before Monitoring is
            // touched.
            bool result = insertedNewTimepoint.InitializeTimepoint(this.Screening);
            if (!result)
            {
                return null;
            }
            try
            {
                // The timepoint is added before the sample, so AddSampleToTimepoint finds it in
                // Monitoring. If the sample step throws, the timepoint added here is not removed
                // in this method.
                this.Monitoring.AddTimepoint(insertedNewTimepoint);
                this.Monitoring.AddSampleToTimepoint(insertedNewTimepoint, sample.MonitoringSample);
                return insertedNewTimepoint;
            }

            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Passes straight through to Monitoring's bool result for the name and DNA source pair.
        /// </summary>
        public bool HasTimepointWithNameAndDnaSource(string timePointName, string dNASourceID)
        {
            return this.Monitoring.GetMonitoringTimepointsByNameAndDNASource(timePointName, dNASourceID);

        }

        /// <summary>
        /// Uses default(DateTime) (MinValue) as the "unset" marker. That is exactly what
        /// GetEarliestTransplantDate returns when there is no transplant or an error occurs.
        /// </summary>
        public bool TransplantationDateHasBeenSet()
        {
            if (GetEarliestTransplantDate() == new DateTime())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void LockUnlockTimepoint(ZALMERA.Model.ModelSolidOrgans.TimepointSO timepointToBeLocked)
        {
            timepointToBeLocked.LockUnlockTimepoint();
        }

        /// <summary>
        /// Returns the first transplant's date in both the single and the multi-transplant case,
        /// because the first transplant is the earlier one. Returns default(DateTime) when
        /// Transplant1 is null or any call throws.
        /// </summary>
        public DateTime GetEarliestTransplantDate()
        {
            try
            {
                TransplantationPropertiesEnum stateOfTransplantation;
                // Transplant1 is checked before MultiTransplant. A project flagged as
                // multi-transplant but without a first transplant therefore counts as
                // NoTransplant.
                if (this.Screening.Transplant1 == null)
                {
                    stateOfTransplantation = TransplantationPropertiesEnum.NoTransplant;
                }
                else if (this.Screening.MultiTransplant)
                {
                    stateOfTransplantation = TransplantationPropertiesEnum.SecondTransplantation;
                }
                else
                {
                    stateOfTransplantation = TransplantationPropertiesEnum.FirstTransplantation;
                }
                switch (stateOfTransplantation)
                {
                    case TransplantationPropertiesEnum.NoTransplant:
                        return new DateTime();
                   
                    // In the second-transplantation state the date still comes from
                    // Get_TransplantationDate, not Get_TransplantationDate2, which gives the
                    // earliest date.
                    case TransplantationPropertiesEnum.SecondTransplantation:
                        return this.Screening.Get_TransplantationDate();
                        
                    case TransplantationPropertiesEnum.FirstTransplantation:
                        // The state was set from Transplant1 being non-null, so this check
                        // normally passes. When it fails, the return on the next line in this case
                        // gives the default date.
                        if( this.Screening.Transplant1 != null)
                        return this.Screening.Get_TransplantationDate();
                   
                return new DateTime();

                }
                // Reached only if the state matches none of the three cases.
                return new DateTime();

            }
            catch (Exception)
            {

                // Swallows errors from the date getter, so TransplantationDateHasBeenSet reports
                // false.
                return new DateTime();
            }
        }


        /// <summary>
        /// Used when the project is first created: records the version as both the initializing and
        /// the last-saved version. Does nothing if ProjectDetails is null.
        /// </summary>
        public void SetApplicationVersion(Version ver)
        {
            if (this.ProjectDetails != null)
            {
                this.ProjectDetails.IntializingApplicationVersion2 = ver;
                this.ProjectDetails.LastSavedApplicationVersion = ver;
            }
        }

        /// <summary>
        /// Changes only the last-saved version, leaving the initializing version as first recorded.
        /// </summary>
        public void UpdateApplicationVersion(Version ver)
        {
            if (this.ProjectDetails != null)
            {
                this.ProjectDetails.LastSavedApplicationVersion = ver;
            }
        }

        public List<string> GetTimepointNames()
        {
            return this.Monitoring.GetMonitoringSampleCategories();
        }

        public List<ZALMERA.Model.ModelSolidOrgans.TimepointSO> GetTimepointByName( string timepointName)
        {
            return this.Monitoring.GetMonitoringTimepointsByName(timepointName);
        }

        public List<string> GetAvailableCategoriesPlusAll()
        {
            return this.Monitoring.GetMonitoringCategoryXAxis();
        }

        public int GetNumberOfSamples()
        {
            return this.Monitoring.GetNumberOfSamples();
        }

        /// <summary>
        /// Appends to the end of ProjectLogs, so the newest entry is last. GetLatestLogItem relies
        /// on that order.
        /// </summary>
        public void AddLog(LogModels.LogEntry log)
        {
            this.Logging.ProjectLogs.Add(log);
        }

        /// <summary>
        /// Returns null when ProjectLogs is empty, via LastOrDefault and the null-conditional
        /// access.
        /// </summary>
        public LogItem GetLatestLogItem()
        {
            return this.Logging.ProjectLogs.LastOrDefault()?.LogItem;

        }

        /// <summary>
        /// Empties the log list in place; the Logging object itself stays the same.
        /// </summary>
        public void ClearLogs()
        {
            this.Logging.ProjectLogs.Clear();
        }
    }
}
