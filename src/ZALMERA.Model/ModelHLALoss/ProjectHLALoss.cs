/*
 * Holds one project's details, screening data and monitoring data, and passes each call on to the
 * part that owns it. Screening holds the recipient and donor. After any change to either, the
 * project checks screening validity again and, if valid, rebuilds the informativity table.
 * Timepoints must initialize against the current screening before monitoring accepts them, and
 * samples are then attached to those timepoints. The transplant date comes from screening only
 * when a donor exists; otherwise it is the default DateTime.
 */
using System;
using System.Collections.ObjectModel;
using ZALMERA.Common;
using System.Collections.Generic;
using System.Linq;

namespace ZALMERA.Model.ModelHLALoss
{
    /// <summary>
    /// This class stores all the information entered by the user.
    /// All other model classes belonging to the project are stored in this class.
    /// </summary>
    public sealed class ProjectHLALoss : CommonBase
    {
        private ProjectDetailsV3 mProjectDetails;
        public ProjectDetailsV3 ProjectDetails
        {
            get { return mProjectDetails; }
            set { mProjectDetails = value; }
        }

        private ScreeningHLALoss mScreeningHLALoss;
        public ScreeningHLALoss Screening
        {
            get { return mScreeningHLALoss; }
            set { mScreeningHLALoss = value; }
        }

        private MonitoringHLALoss mMonitoringHLALoss;
        public MonitoringHLALoss Monitoring
        {
            get { return mMonitoringHLALoss; }
            set { mMonitoringHLALoss = value; }
        }

        /// <summary>
        /// Creates all three parts, so a new project never has a null ProjectDetails, Screening or
        /// Monitoring unless a setter later assigns null.
        /// </summary>
        public ProjectHLALoss()
        {
            ProjectDetails = new ProjectDetailsV3();
            Screening = new ScreeningHLALoss();
            Monitoring = new MonitoringHLALoss();
        }



        //==========================================================================================================================
        public bool InitializeProjectIfValid()
        {
            // The informativity table is rebuilt only when screening passes its validity check.
            // When the check fails, the existing table is left as it is and false is returned.
            if (Screening.CheckIfScreeningIsValid())
            {
                Screening.InitializeInformativityTable();
                return true;
            }
            return false;
        }

        public int GetSelectedTimepointsCount()
        {
            // Counts the IsSelected flags directly on the collection, while
            // HasSelectedMonitoringTimepoints asks Monitoring instead; an empty collection gives
            // 0.
            return Monitoring.MonitoringTimepoints.Where(x => x.IsSelected).Count();
        }

        public bool HasSelectedMonitoringTimepoints()
        {
            return Monitoring.IsAnyTimepointSelected();
        }

        public List<TimepointHLALoss> GetSelectedTimepoints()
        {
            return Monitoring.getSelectedTimepoints();
        }

        public void SetProjectId(string projectId)
        {
            ProjectDetails.ProjectId = projectId;
        }

        public string GetProjectId()
        {
            return ProjectDetails.ProjectId;
        }

        public void AddEditRecipient(RecipientHLALoss recipient,bool recipientSampleFileEdited)
        {
            // The revalidation after the add keeps the informativity table in step with the new
            // recipient, and its bool result is dropped.
            Screening.AddRecipient(recipient,recipientSampleFileEdited);
            InitializeProjectIfValid();
        }

        public void RemoveRecipient()
        {
            // Revalidates after the delete, so the informativity table is rebuilt only if
            // screening is still valid without the recipient.
            Screening.DeleteRecipient();
            InitializeProjectIfValid();
        }

        public ObservableCollection<TimepointHLALoss> GetAllTimepoints()
        {
            return Monitoring.MonitoringTimepoints;
        }

        public TimepointHLALoss FindTimepointBySampleID(Guid sampleID)
        {
            return Monitoring.GetTimepointBySampleId(sampleID);
        }

        public void AddEditDonor(DonorHLALoss donor,bool donor1SampleFileEdited)
        {
            // The same add-then-revalidate order as for recipients applies to the donor.
            Screening.AddDonor(donor, donor1SampleFileEdited);
            InitializeProjectIfValid();
        }

        public void RemoveDonor()
        {
            Screening.DeleteDonor();
            InitializeProjectIfValid();
        }

        public void SelectDefaultTimepoint(TimepointHLALoss timepoint)
        {
            Monitoring.SelectTimepoint(timepoint);
        }

        public TimepointHLALoss GetLatestTimepoint()
        {
            return Monitoring.getNewestTimepoint();
        }

        public TimepointHLALoss GetFirstTimepoint()
        {
            // This simply returns whatever Monitoring.getTimepointWasChanged gives.
            return Monitoring.getTimepointWasChanged();
        }

        public bool AddTimepoint(TimepointHLALoss timepoint)
        {
            // InitializeTimepoint runs against the current screening before monitoring sees the
            // timepoint. If it fails, nothing is added and false is returned.
            if (!timepoint.InitializeTimepoint(Screening))
                return false;
            Monitoring.AddNewTimepoint(timepoint);
            return true;
        }

        public void RemoveTimepoint(TimepointHLALoss timepoint)
        {
            Monitoring.RemoveTimepoint(timepoint);
        }

        public void AddSampleToTimepoint(TimepointHLALoss tp, MonitoringSampleHLALoss monitoringSample,bool useAutoSelect)
        {
            Monitoring.AddSample(tp, monitoringSample, useAutoSelect);
        }

        public void RemoveSample(MonitoringSampleHLALoss toBeRemovedSample)
        {
            Monitoring.RemoveSample(toBeRemovedSample);
        }

        public void InitializeTimepointSelection()
        {
            Monitoring.SelectLatestTimepointWithSamples();
        }

        public void UpdateTimepoint(TimepointHLALoss timepoint)
        {
            Monitoring.UpdateTimepoint(timepoint);
        }

        public void AddSampleAutomatically(SampleFileNameDetailHLALoss sample,bool useAutoSelect)
        {
            Monitoring.AddSample(sample, useAutoSelect);
        }

        public void CreateNewTimepointAddSample(SampleFileNameDetailHLALoss sample, CorrectionArray selectedCorrectionArray,bool useAutoSelect)
        {
            // The new timepoint is built from the sample, gets the chosen correction array, and is
            // initialized before it is added. When initialization fails, neither the timepoint nor
            // the sample is added, and the caller gets no signal because the method returns void.
            TimepointHLALoss tp = new TimepointHLALoss(sample);
            tp.CorrectionArray = selectedCorrectionArray;
            if (tp.InitializeTimepoint(Screening))
            {
                Monitoring.AddNewTimepoint(tp);
                Monitoring.AddSample(tp, sample.MonitoringSample,useAutoSelect);
            }
        }





        public bool HasTimepointWithNameAndDnaSource(string timePointName, string dNASourceID)
        {
            return Monitoring.TimepointHasDNASource(timePointName, dNASourceID);
        }

        public bool TransplantationDateHasBeenSet()
        {
            // Unset is detected by comparing with default(DateTime), 0001-01-01 00:00. For
            // example, with no donor GetEarliestTransplantDate returns that value, the comparison
            // is 0, and this returns false.
            return (GetEarliestTransplantDate().CompareTo(new DateTime()) != 0);
        }

        public void LockUnlockTimepoint(TimepointHLALoss timepointToBeLocked)
        {
            timepointToBeLocked.LockUnlockTimepoint();
        }

        public DateTime GetEarliestTransplantDate()
        {
            // The default DateTime is the "no date" marker, and TransplantationDateHasBeenSet
            // checks for exactly this value.
            DateTime transplantdate = new DateTime();
            try
            {
                if (Screening.Donor != null)
                {
                    // The screening date is read only when a donor is present.
                    transplantdate = Screening.GetTransplantationDateTime();
                }
                else
                {
                    transplantdate = new DateTime();
                }
            }
            catch (Exception)
            {
                // Any exception while reading the date also falls back to the marker value, so
                // callers never see the exception.
                transplantdate = new DateTime();
            }

            return transplantdate;
        }

        public void SetApplicationVersion(Version ver)
        {
            // If ProjectDetails has been set to null, the version is silently not stored.
            if (ProjectDetails == null)
                return;
            ProjectDetails.IntializingApplicationVersion = ver;
        }


        //==========================================================================================================================
        public List<string> GetTimepointNames()
        {
            // Timepoint names here are the DNA source values Monitoring reports.
            return Monitoring.getDNAsources();
        }

        public List<TimepointHLALoss> GetTimepointByName(string timepointName)
        {
            // The given name is matched as a DNA source, and a list comes back because several
            // timepoints can share one source.
            return Monitoring.getTimepointsByDNASource(timepointName);
        }

        public List<string> GetAvailableCellTypesPlusAll()
        {
            return Monitoring.getCellTypes();
        }

        public int GetNumberOfSamples()
        {
            // Monitoring does the count, and the count can cover samples across all timepoints.
            return Monitoring.GetNumberOfSamples();
        }
    }
}
