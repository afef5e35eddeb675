/*
 * Holds application settings as a mutable bag of values: twenty-four string fields and one
 * integer, each exposed through a get/set property that reads or writes its backing field
 * directly. No value is validated, trimmed, derived or persisted here, so a reader gets back
 * exactly what was last assigned. Callers must fill in the values before use.
 */
namespace ZALMERA.Model{
    /// <summary>
    /// With no constructor, a new instance starts with every string property null and
    /// NumberOfMarkers at 0 until something assigns them.
    /// </summary>
    public class ApplicationConfiguration{

        /// <summary>
        /// The backing fields are private by default, so the properties below are the only way code
        /// outside this class can reach them.
        /// </summary>
        string applicationName; 
        string backupFolderName; 
        string configFolderName; 
        string dataFolderName; 
        string logFolderName; 
        string kitsFolderName; 
        string configFileName; 
        string logFileName; 
        string historyFileName; 
        string kitFileName; 
        string pipelineName; 
        int numberOfMarkers; 
        string usedKit; 
        /// <summary>
        /// appName and applicationName are separate fields, so AppName and ApplicationName can hold
        /// different values, and setting one leaves the other unchanged.
        /// </summary>
        string appName; 
        /// <summary>
        /// usedKitForReport is kept apart from usedKit, so the two properties change independently
        /// of each other.
        /// </summary>
        string usedKitForReport; 
        string productId; 
        string applicationVersion; 
        string defaultExtension; 
        string fastqConverterVersion; 
        string archivedConfigFileName; 
        string guideURL; 
        string licenseURL; 
        string defaultConfigurationFile; 
        string applicationEditionId; 
        string applicationEditionName; 
        
        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public  string BackupFolderName 
        { 
            get{ return backupFolderName; }
            set{ backupFolderName = value; }
        }
        
        public  string ConfigFolderName 
        { 
            get{ return configFolderName; }
            set{ configFolderName = value; }
        }
        public  string DataFolderName 
        { 
            get{ return dataFolderName; }
            set{ dataFolderName = value; }
        }
        public  string LogFolderName 
        { 
            get{ return logFolderName; }
            set{ logFolderName = value; }
        }
        public string KitsFolderName
        {
            get { return kitsFolderName; }
            set { kitsFolderName = value; }
        }
        /// <summary>
        /// The folder and file name properties are stored as given, and nothing here joins a file
        /// name to its folder or checks that either exists.
        /// </summary>
        public string ConfigFileName 
        { 
            get{ return configFileName; }
            set{ configFileName = value; }
        }
        public string  LogFileName 
        { 
            get{ return logFileName; }
            set{ logFileName = value; }
        }
        public string HistoryFileName 
        { 
            get{ return historyFileName; }
            set{ historyFileName = value; }
        }
        public string KitFileName 
        { 
            get{ return kitFileName; }
            set{ kitFileName = value; }
        }
        public string PipelineName 
        { 
            get{ return pipelineName; }
            set{ pipelineName = value; }
        }
        /// <summary>
        /// Any int is accepted, including zero or a negative count, since the setter stores the
        /// value without a range check.
        /// </summary>
        public int NumberOfMarkers 
        { 
            get{ return numberOfMarkers; }
            set{ numberOfMarkers = value; }
        }
        public string UsedKit 
        { 
            get{ return usedKit; }
            set{ usedKit = value; }
        }
        public string ApplicationName 
        { 
            get{ return applicationName; }
            set{ applicationName = value; }
        }
        public string UsedKitForReport 
        { 
            get { return usedKitForReport; }
            set{usedKitForReport = value;}
        }
        public string ProductId 
        { 
            get{ return productId; }
            set{ productId = value;}
        }
        
        public string ApplicationVersion 
        { 
            get{ return applicationVersion; }
            set{ applicationVersion = value; }
        }
        public string DefaultExtension 
        { 
            get{ return defaultExtension; }
            set{ defaultExtension = value; }
        }
        
        public string FASTQConverterVersion 
        { 
            get{ return fastqConverterVersion; }
            set{ fastqConverterVersion = value; }
        }
        
        /// <summary>
        /// ArchivedConfigFileName, ConfigFileName and DefaultConfigurationFile are three
        /// independent strings, and assigning one never updates the others.
        /// </summary>
        public string ArchivedConfigFileName 
        { 
            get{ return archivedConfigFileName; }
            set{ archivedConfigFileName = value; }
        }
        /// <summary>
        /// GuideURL and LicenseURL are held as plain strings with no format check, so an empty or
        /// malformed value is stored as is.
        /// </summary>
        public string GuideURL 
        { 
            get{ return guideURL; }
            set{ guideURL = value; }
        }
        public string LicenseURL 
        { 
            get{ return licenseURL; }
            set{ licenseURL = value; }
        }
        public string DefaultConfigurationFile 
        { 
            get{ return defaultConfigurationFile; }
            set{ defaultConfigurationFile = value; }
        }
        /// <summary>
        /// The edition id and edition name are stored separately and are not kept in step, so a
        /// caller must set both together to keep them consistent.
        /// </summary>
        public string ApplicationEditionId 
        { 
            get{ return applicationEditionId; }
            set{ applicationEditionId = value; }
        }    
        public string ApplicationEditionName 
        { 
            get{ return applicationEditionName; }
            set{ applicationEditionName = value; }
        }
    }
}
