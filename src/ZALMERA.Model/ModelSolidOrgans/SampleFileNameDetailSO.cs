/*
 * Holds a sample file's path together with project, time point, category and DNA source values,
 * plus a validity flag and a reason for invalidity. The file and sample names are derived from the
 * path on every read rather than stored. InitSample copies the name, category ID and path onto a
 * given monitoring sample, so FilePath and CategoryID should be set before calling it.
 */
namespace ZALMERA.Model.ModelSolidOrgans
{
    using System;
    using System.IO;

    public class SampleFileNameDetailSO
    {
        private string _FilePath;
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        private bool _IsValid;
        public bool IsValid
        {
            get { return _IsValid; }
            set { _IsValid = value; }
        }

        private string _ProjectID;
        public string ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        private string _TimePointName;
        public string TimePointName
        {
            get { return _TimePointName; }
            set { _TimePointName = value; }
        }

        private string _CategoryID;
        public string CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _DNASourceID;
        public string DNASourceID
        {
            get { return _DNASourceID; }
            set { _DNASourceID = value; }
        }

        private DateTime _TimepointDate;
        public DateTime TimepointDate
        {
            get { return _TimepointDate; }
            set { _TimepointDate = value; }
        }

        private InvalidityReason _InvalidityReason;
        public InvalidityReason InvalidityReason
        {
            get { return _InvalidityReason; }
            set { _InvalidityReason = value; }
        }

        /// <summary>
        /// Starts as a default instance and is replaced by the object passed to InitSample.
        /// </summary>
        public MonitoringSampleSO MonitoringSample = new MonitoringSampleSO();

        public string FileName { get { return Path.GetFileName(this.FilePath); } }

        /// <summary>
        /// For the path "C:\runs\A12.txt", FileName gives "A12.txt" and this gives "A12".
        /// </summary>
        public string SampleName { get { return Path.GetFileNameWithoutExtension(this.FilePath); } }

        /// <summary>
        /// Keeps a reference to the caller's object and overwrites its fields in place. A null
        /// argument throws when Name is set.
        /// </summary>
        public void InitSample(MonitoringSampleSO monitoringSample)
        {
            this.MonitoringSample = monitoringSample;
            this.MonitoringSample.Name = this.SampleName;
            // Replaces any existing category with a new one that carries only the ID.
            this.MonitoringSample.Category = new Category() { ID = this.CategoryID };
            this.MonitoringSample.Path = this.FilePath;
        }
    }
}
