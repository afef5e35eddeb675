/*
 * Holds the details of one sample file: its path, project, time point and date, cell type, DNA
 * source, and a validity flag with an InvalidityReason. FileName and SampleName are recomputed
 * from FilePath on each read. InitSample copies the name, path and cell type ID onto a
 * MonitoringSampleChimPlus, so FilePath and CellTypeID should be set before calling it.
 */
using ZALMERA.Model.OtherModels;
using System.IO;

namespace ZALMERA.Model.ModelChimPlus
{
    public class SampleFileNameDetailChimPlus
    {
        string filePath;
        public string FilePath { get => filePath; set => filePath = value; }

        bool isValid;
        public bool IsValid { get => isValid; set => isValid = value; }

        string projectID;
        public string ProjectID { get => projectID; set => projectID = value; }

        string timePointName;
        public string TimePointName { get => timePointName; set => timePointName = value; }

        string cellTypeID;
        public string CellTypeID { get => cellTypeID; set => cellTypeID = value; }

        string dNASourceID;
        public string DNASourceID { get => dNASourceID; set => dNASourceID = value; }
        System.DateTime timepointDate;

        public System.DateTime TimepointDate { get => timepointDate; set => timepointDate = value; }
        InvalidityReason invalidityReason;

        public InvalidityReason InvalidityReason { get => invalidityReason; set => invalidityReason = value; }

        /// <summary>
        /// For example, "C:\data\S1.fastq" gives "S1.fastq".
        /// </summary>
        public string FileName
        {
            get
            {
                return Path.GetFileName(FilePath);
            }
        }

        /// <summary>
        /// For example, "S1.tar.gz" gives "S1.tar", because only the last extension is dropped.
        /// </summary>
        public string SampleName
        {
            get
            {
                return Path.GetFileNameWithoutExtension(FilePath);
            }
        }
        /// <summary>
        /// Starts non-null; InitSample replaces it with the caller's object.
        /// </summary>
        public MonitoringSampleChimPlus MonitoringSample = new MonitoringSampleChimPlus();
        public void InitSample(MonitoringSampleChimPlus monitoringSample)
        {
            // This keeps the caller's reference, so the assignments below change that object too.
            MonitoringSample = monitoringSample;
            MonitoringSample.Name = SampleName;
            // The new CellType carries only the ID.
            MonitoringSample.CellType = new CellType { ID = CellTypeID };
            MonitoringSample.Path = FilePath;
        }

    }
}
