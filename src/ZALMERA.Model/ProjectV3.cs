/*
 * Holds one project as three parts created in the constructor: project details, a screening part
 * with the recipient and up to two donors, and a monitoring part with timepoints and their
 * samples. Most methods pass straight through to one of these parts. Each add, edit or remove of
 * the recipient or a donor is followed by InitializeProjectIfValid, so the informativity table is
 * rebuilt whenever screening is valid after the change. A new timepoint must first initialize
 * itself against the screening data before monitoring accepts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZALMERA.Common;
using System.Collections.ObjectModel;
using ZALMERA.Model.ModelV3;

namespace ZALMERA.Model
{
    public sealed class ProjectV3 : CommonBase
    {

        private ProjectDetailsV3 projectDetails;

        private Screening screening;

        private Monitoring monitoring;

        public ProjectDetailsV3 ProjectDetails
        {
            get { return projectDetails; }
            set { projectDetails = value; }
        }

        public Screening Screening
        {
            get { return screening; }
            set { screening = value; }
        }

        public Monitoring Monitoring
        {
            get { return monitoring; }
            set { monitoring = value; }
        }

        /// <summary>
        /// Creates all three parts up front because the pass-through methods below call into them
        /// without null checks; assigning null through a setter later would make those calls throw.
        /// </summary>
        public ProjectV3()
        {
            ProjectDetails = new ProjectDetailsV3();
            Screening = new Screening();
            Monitoring = new Monitoring();
        }

        /// <summary>
        /// When screening is not valid, the informativity table is left as it was and false is
        /// returned; the add, edit and remove methods below ignore this result.
        /// </summary>
        public bool InitializeProjectIfValid()
        {
            if (Screening.CheckIfScreeningIsValid())
            {
                Screening.InitializeInformativityTable();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts over the timepoint collection directly rather than through Monitoring's selection
        /// helpers; an empty collection gives zero.
        /// </summary>
        public int GetSelectedTimepointsCount()
        {
            return Monitoring.MonitoringTimepoints.Count(tp => tp.IsSelected);
        }

        public bool HasSelectedMonitoringTimepoints()
        {
            return Monitoring.IsAnyTimepointSelected();
        }

        public List<Timepoint> GetSelectedTimepoints()
        {
            return Monitoring.GetSelectedTimepoints();
        }

        public void SetProjectId(string projectId)
        {
            ProjectDetails.ProjectId = projectId;
        }

        public string GetProjectId()
        {
            return ProjectDetails.ProjectId;
        }

        /// <summary>
        /// The sample-file-edited flag is passed to screening unchanged, and the validity check
        /// runs after the append so the table reflects the new recipient.
        /// </summary>
        public  void AddEditRecipient(Recipient recipient, bool recipientSampleFileEdited)
        {
            Screening.AppendRecipient(recipient, recipientSampleFileEdited);
            InitializeProjectIfValid();
        }

        public void RemoveRecipient()
        {
            Screening.RemoveRecipient();
            InitializeProjectIfValid();
        }

        /// <summary>
        /// Returns the same collection instance that monitoring holds, so changes made by the
        /// caller alter the project's timepoints.
        /// </summary>
        public ObservableCollection<Timepoint> GetAllTimepoints()
        {
            return Monitoring.MonitoringTimepoints;
        }

        public Timepoint FindTimepointBySampleID(Guid sampleID)
        {
            return Monitoring.GetTimepointBySampleID(sampleID);
        }

        public void AddEditDonor1(Donor donor1, bool donor1SampleFileEdited)
        {
            Screening.AppendDonor1(donor1, donor1SampleFileEdited);
            InitializeProjectIfValid();
        }

        public void AddEditDonor2(Donor donor2, bool donor2SampleFileEdited)
        {
            Screening.AppendDonor2(donor2, donor2SampleFileEdited);
            InitializeProjectIfValid();
        }

        public void RemoveDonor1()
        {
            Screening.RemoveDonor1();
            InitializeProjectIfValid();
        }

        public void SelectDefaultTimepoint(Timepoint timepoint)
        {
            Monitoring.SetTimepointSelected(timepoint);
        }

        public Timepoint GetLatestTimepoint()
        {
            return Monitoring.GetLatestTimepoint();
        }

        public Timepoint GetFirstTimepoint()
        {
            return Monitoring.GetEarliestTimepoint();
        }

        public void RemoveDonor2()
        {
            
            Screening.RemoveDonor2();
            InitializeProjectIfValid();
           
        }

        /// <summary>
        /// A timepoint whose initialization against the screening data fails is not added, and
        /// false is returned.
        /// </summary>
        public bool AddTimepoint(Timepoint timepoint)
        {
            if (timepoint.InitializeTimepoint(Screening))
            {
                Monitoring.AddTimepoint(timepoint);
                return true;
            }
            
            return false;
        }

        public void RemoveTimepoint(Timepoint timepoint)
        {
            Monitoring.RemoveTimepoint(timepoint);
        }

        public void AddSampleToTimepoint(Timepoint tp, MonitoringSampleV3 monitoringSampleV3)
        {
            Monitoring.AddSampleToTimepoint(tp, monitoringSampleV3);
        }

        public void RemoveSample(MonitoringSampleV3 toBeRemovedSample)
        {
            Monitoring.RemoveDeleted(toBeRemovedSample);
        }

        public void InitializeTimepointSelection()
        {
            Monitoring.SetNewMonitoringTimepointSelected();
        }

        public void UpdateTimepoint(Timepoint timepoint)
        {
            Monitoring.EditTimepoint(timepoint);
        }

        public void AddSampleAutomatically(SampleFileNameDetail sample)
        {
            Monitoring.AddSampleFromFileNameDetail(sample);
        }
        /// <summary>
        /// The timepoint is built from the file-name detail; if it fails to initialize against
        /// screening, nothing is added and the sample is silently dropped. Otherwise the timepoint
        /// is added before the sample, since the sample is placed into that timepoint.
        /// </summary>
        public void CreateNewTimepointAddSample(SampleFileNameDetail sample)
        {
            
            Timepoint newTimepoint = new Timepoint(sample);
            if (!newTimepoint.InitializeTimepoint(Screening))
            {
               return ;
            }

            Monitoring.AddTimepoint(newTimepoint);
            Monitoring.AddSampleToTimepoint(newTimepoint, sample.MonitoringSample);

        }

        public  bool HasTimepointWithNameAndDnaSource(string timePointName, string dNASourceID)
        {
            return Monitoring.IsTimepointNameWithCellTypeExists(timePointName, dNASourceID);
        }

        /// <summary>
        /// The default DateTime value serves as the not-set marker, which is what
        /// GetEarliestTransplantDate returns when donor 1 is missing or reading the date throws.
        /// </summary>
        public bool TransplantationDateHasBeenSet()
        {
            return GetEarliestTransplantDate() != new DateTime();

        }

        /// <summary>
        /// Delegates to the timepoint itself; no other project state is touched.
        /// </summary>
        public void LockUnlockTimepoint(Timepoint timepointToBeLocked)
        {
            timepointToBeLocked.LockUnlockTimepoint();
        }

        /// <summary>
        /// Screening is asked for the date only when donor 1 exists. Any exception from that call
        /// is swallowed and the default DateTime is returned, so callers cannot tell a failure from
        /// an unset date.
        /// </summary>
        public DateTime GetEarliestTransplantDate()
        {
            DateTime transplantDate = new DateTime();
            try
            {
                if (this.Screening.Donor1 != null)
                {
                    transplantDate = this.Screening.GetTransplantationDate();
                }
                else
                {
                    transplantDate = new DateTime();
                }
            }
            catch (Exception)
            {
                transplantDate = new DateTime();
            }
            return transplantDate;
        }

        public void SetApplicationVersion(Version ver)
        {
            // Does nothing when project details have been set to null through the setter.
            if (ProjectDetails != null)
            {
                ProjectDetails.IntializingApplicationVersion = ver;
            }
        }

        public List<string> GetTimepointNames()
        {
            return Monitoring.GetTimepointNamesList();
        }

        /// <summary>
        /// Returns all timepoints with the given name.
        /// </summary>
        public List<Timepoint> GetTimepointByName(string timepointName)
        {
            return Monitoring.GetTimepointsByName(timepointName);
        }

        public List<String> GetAvailableCellTypesPlusAll()
        {
            return Monitoring.GetTimepointNameCellTypes();
        }
        public int GetNumberOfSamples()
        {
            return Monitoring.GetNumberOfSamples();
        }
    }
}
