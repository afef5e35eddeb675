/*
 * Describes one sample file: its path, project, time point, cell type, DNA source and date, plus a
 * validity flag with a reason. FileName and SampleName are computed from FilePath on each read, so
 * FilePath must be set before InitSample copies the name, path and cell type ID onto a
 * MonitoringSampleV3.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model
{
    public class SampleFileNameDetail
    {
        #region Attribute

        private string _filePath;
        private bool _isValid;
        private string _projectID;
        private string _timePointName;
        private string _cellTypeID;
        private string _dnaSourceID;
        private DateTime _timepointDate;
        private InvalidityReason _invalidityReason;
        
        /// <summary>
        /// InitSample replaces this starting instance with the object passed in.
        /// </summary>
        public MonitoringSampleV3 MonitoringSample = new MonitoringSampleV3();

        #endregion

        #region Property

        public string FilePath
        {
            get => _filePath;
            set => _filePath = value;
        }

        public bool IsValid
        {
            get => _isValid;
            set => _isValid = value;
        }

        public string ProjectID
        {
            get => _projectID;
            set => _projectID = value;
        }

        public string TimePointName
        {
            get => _timePointName;
            set => _timePointName = value;
        }

        public string CellTypeID
        {
            get => _cellTypeID;
            set => _cellTypeID = value;
        }

        public string DNASourceID
        {
            get => _dnaSourceID;
            set => _dnaSourceID = value;
        }

        public DateTime TimepointDate
        {
            get => _timepointDate;
            set => _timepointDate = value;
        }

        public InvalidityReason InvalidityReason
        {
            get => _invalidityReason;
            set => _invalidityReason = value;
        }

        /// <summary>
        /// This is the part after the last directory separator, so C:\data\s1.csv gives s1.csv; a
        /// null FilePath gives null.
        /// </summary>
        public string FileName => Path.GetFileName(FilePath);

        /// <summary>
        /// This also drops the extension, so C:\data\s1.csv gives s1.
        /// </summary>
        public string SampleName => Path.GetFileNameWithoutExtension(FilePath);

        #endregion

        #region Method

        public void InitSample(MonitoringSampleV3 monitoringSample)
        {
            MonitoringSample = monitoringSample;
            MonitoringSample.Name = SampleName;
            // This creates a new CellType carrying only _cellTypeID, so its other members keep
            // their defaults.
            MonitoringSample.CellType = new CellType { ID = _cellTypeID };
            MonitoringSample.Path = FilePath;
        }

        #endregion
    }
}
