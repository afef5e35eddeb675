/*
 * Holds the details known about one sample file, such as project, time point, cell type, DNA
 * source, date and validity, and derives file and sample names from FilePath. InitSample copies
 * the name, cell type ID and path into a MonitoringSampleHLALoss, so FilePath and CellTypeID
 * should be set before calling it.
 */
using System.IO;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelHLALoss
{
    public class SampleFileNameDetailHLALoss
    {
        string filePath;
        public string FilePath
        {
            get => filePath;
            set => filePath = value;
        }

        private bool isValid;
        public bool IsValid
        {
            get => isValid;
            set => isValid = value;
        }

        private string projectID;
        public string ProjectID
        {
            get => projectID;
            set => projectID = value;
        }

        private string timePointName;
        public string TimePointName
        {
            get => timePointName;
            set => timePointName = value;
        }

        private string cellTypeID;
        public string CellTypeID
        {
            get => cellTypeID;
            set => cellTypeID = value;
        }

        private string dNASourceID;
        public string DNASourceID
        {
            get => dNASourceID;
            set => dNASourceID = value;
        }

        private System.DateTime timepointDate;
        public System.DateTime TimepointDate
        {
            get => timepointDate;
            set => timepointDate = value;
        }

        private InvalidityReason invalidityReason;
        public InvalidityReason InvalidityReason
        {
            get => invalidityReason;
            set => invalidityReason = value;
        }

        public string FileName => Path.GetFileName(FilePath);

        /// <summary>
        /// Drops folder and extension, so a path like /runs/S01.fsa gives S01; a null FilePath
        /// gives null.
        /// </summary>
        public string SampleName => Path.GetFileNameWithoutExtension(FilePath);

        /// <summary>
        /// Starts as a fresh sample, so it is not null before InitSample replaces it.
        /// </summary>
        public MonitoringSampleHLALoss MonitoringSample = new MonitoringSampleHLALoss();

        /// <summary>
        /// Adopts the given sample and overwrites its name, cell type and path from this file's
        /// details.
        /// </summary>
        public void InitSample(MonitoringSampleHLALoss monitoringSample)
        {
            MonitoringSample = monitoringSample;
            MonitoringSample.Name = SampleName;
            // Replaces any existing cell type with a new one that carries only the ID.
            MonitoringSample.CellType = new CellType()
            {
                ID = this.CellTypeID
            };
            MonitoringSample.Path = this.FilePath;
        }
    }
}
