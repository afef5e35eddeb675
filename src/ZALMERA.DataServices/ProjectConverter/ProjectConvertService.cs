/*
 * Converts an older JSON project model into a ProjectV3. ConvertFromOldTONew stores the old
 * project in OldProject and starts a fresh NewProject. The private fill methods then read
 * OldProject and write into NewProject: first the recipient, then the first donor, then each
 * timepoint with its monitoring samples. Marker rows from the old reference lists are copied field
 * by field into screening or monitoring markers. Both properties are replaced on each call, so one
 * instance carries the state of one conversion at a time.
 */
using System;
using System.Collections.Generic;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using OtherModels = ZALMERA.Model.OtherModels;

namespace ZALMERA.DataServices.ProjectConverter
{
    public class ProjectConvertService
    {
        /// <summary>
        /// Holds the result being built; the fill methods write into it, so it must be set before
        /// they run.
        /// </summary>
        public ProjectV3 NewProject { get; set; }
        
        public ProjectJson OldProject { get; set; }



        /// <summary>
        /// Both properties are reset before the null check, so a null input returns null and leaves
        /// an empty ProjectV3 and ProjectJson behind. The project ID is copied first, then the
        /// recipient, donor and timepoints are added in that order.
        /// </summary>
        public ProjectV3 ConvertFromOldTONew(ProjectJson oldProject, string path)
        {            
            NewProject = new ProjectV3();
            OldProject = new ProjectJson();
            if (oldProject == null)
                return null;
            OldProject = oldProject;
            NewProject.ProjectDetails.ProjectId = oldProject.projectDetails.projectId;

            NewProject.AddEditRecipient(FillRecipient(), false);

            NewProject.AddEditDonor1(FillDonor(), false);

            FillTimepoints();
            return NewProject;
        }

        private Recipient FillRecipient()
        {
            Recipient rec = new Recipient();
            ScreeningSampleV3 screeningSample = new ScreeningSampleV3();
            List<ScreeningSampleMarkerV3> markers = new List<ScreeningSampleMarkerV3>();
            // Recipient screening markers come from patientRef; each entry becomes one
            // ScreeningSampleMarkerV3 in list order, and an empty list gives a sample with no
            // markers.
            bool hasMarkers = OldProject.patientRef.Count > 0;
            if (hasMarkers)
            {
                foreach(var r in OldProject.patientRef)
                {
                    screeningSample.Markers.Add(ToSampleMarker(r));
                }
            }
            rec.ScreeningSample = screeningSample;
            rec.DNASource = new OtherModels.DNASource()
            {
                ID = OldProject.projectDetails.DNASource
            };
            // The recipient ID doubles as its display name.
            rec.FullName = OldProject.projectDetails.RecipientID;
            rec.ID = OldProject.projectDetails.RecipientID;
            return rec;
        }

        private Donor FillDonor()
        {
            Donor donor = new Donor();
            ScreeningSampleV3 screeningSample = new ScreeningSampleV3();
            List<ScreeningSampleMarkerV3> markers = new List<ScreeningSampleMarkerV3>();

            bool hasMarkers = OldProject.donorRef.Count > 0;
            if (hasMarkers)
            {
                foreach (var r in OldProject.donorRef)
                {
                    screeningSample.Markers.Add(ToSampleMarker(r));
                }
            }
            donor.ScreeningSample = screeningSample;
            // Recipient and donor get the same DNA source ID from projectDetails.
            donor.DNASource = new OtherModels.DNASource() { ID = OldProject.projectDetails.DNASource };
            donor.FullName = OldProject.projectDetails.DonorID;
            donor.ID = OldProject.projectDetails.DonorID;
            donor.TransplantationType = new TransplantationType { ID = OldProject.projectDetails.tptype };
            // A missing transplant date falls back to the current local time; a non-null string
            // that DateTime.Parse cannot read throws FormatException.
            donor.TransplantationDate = OldProject.tpDate == null ? DateTime.Now : DateTime.Parse(OldProject.tpDate);
            return donor;
        }
        private void FillTimepoints()
        {
            foreach(var t in OldProject.timePoints)
            {
                Timepoint timepoint = new Timepoint();
                Screening screening = new Screening();
                screening = NewProject.Screening;
                timepoint.Name = t.timePointName;
                // The date string goes straight to DateTime.Parse, so a null or unreadable value
                // throws and leaves NewProject partly filled.
                timepoint.Date = DateTime.Parse(t.timePointDate);
                timepoint.DNASource = new OtherModels.DNASource() { ID = t.timePointTissue };
                // The timepoint is added to the project before its files, and each file is then
                // attached to this same timepoint object as a monitoring sample.
                NewProject.AddTimepoint(timepoint);
                foreach(var f in t.files)
                {
                    NewProject.AddSampleToTimepoint(timepoint, ToMonitoringSample(f));
                }
            }
        }

        private MonitoringSampleV3 ToMonitoringSample(TissueFile tissueFile)
        {
            MonitoringSampleV3 sample = new MonitoringSampleV3();
            // A tissue file with no marker list gives a monitoring sample with no markers.
            bool hasMarkers = tissueFile.File != null;
            if (hasMarkers)
            {
                foreach (var s in tissueFile.File)
                {
                    sample.Markers.Add(ToMonitoringSampleMarker(s));
                }
            }
            sample.CellType = new OtherModels.CellType { ID=tissueFile.cellType};
            // The file name serves as both the path and the name of the sample.
            sample.Path = tissueFile.sampleFileName;
            sample.Name = tissueFile.sampleFileName;
            return sample;
        }
        /// <summary>
        /// Copies the SNP ID and the five hit counts; ToMonitoringSampleMarker does the same for
        /// monitoring markers.
        /// </summary>
        public ScreeningSampleMarkerV3 ToSampleMarker(RefrenceFile r)
        {
            ScreeningSampleMarkerV3 sample = new ScreeningSampleMarkerV3()
            {
                SNPID = r.SNPID,
                TOT_HITS = r.TOT_HITS,
                REF_HITS = r.REF_HITS,
                ALT_HITS = r.ALT_HITS,
                UNK_HITS = r.UNK_HITS,
                CONFL_HITS = r.CONFL_HITS
            };
            return sample;
        }
        public MonitoringSampleMarkerV3 ToMonitoringSampleMarker(RefrenceFile r)
        {
            MonitoringSampleMarkerV3 sample = new MonitoringSampleMarkerV3()
            {
                SNPID = r.SNPID,
                TOT_HITS = r.TOT_HITS,
                REF_HITS = r.REF_HITS,
                ALT_HITS = r.ALT_HITS,
                UNK_HITS = r.UNK_HITS,
                CONFL_HITS = r.CONFL_HITS
            };
            return sample;
        }
    }
}
