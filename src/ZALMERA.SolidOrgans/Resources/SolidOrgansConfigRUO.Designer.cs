#pragma warning disable 1591

namespace ZALMERA.SolidOrgans.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder automatically generated this class
    // with the ResGen tool or with Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SolidOrgansConfigRUO {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SolidOrgansConfigRUO() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALMERA.SolidOrgans.Resources.SolidOrgansConfigRUO", typeof(SolidOrgansConfigRUO).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationEditionId {
            get {
                return ResourceManager.GetString("ApplicationEditionId", resourceCulture);
            }
        }
        
        internal static string ApplicationEditionName {
            get {
                return ResourceManager.GetString("ApplicationEditionName", resourceCulture);
            }
        }
        
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string ApplicationVersion {
            get {
                return ResourceManager.GetString("ApplicationVersion", resourceCulture);
            }
        }
        
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        internal static string ArchivedConfigFileName {
            get {
                return ResourceManager.GetString("ArchivedConfigFileName", resourceCulture);
            }
        }
        
        internal static string Auth0ClientId {
            get {
                return ResourceManager.GetString("Auth0ClientId", resourceCulture);
            }
        }
        
        internal static string Auth0Domain {
            get {
                return ResourceManager.GetString("Auth0Domain", resourceCulture);
            }
        }
        
        internal static string Auth0Enabled {
            get {
                return ResourceManager.GetString("Auth0Enabled", resourceCulture);
            }
        }
        
        internal static string Auth0LoopbackPort {
            get {
                return ResourceManager.GetString("Auth0LoopbackPort", resourceCulture);
            }
        }
        
        internal static string BackupFolderName {
            get {
                return ResourceManager.GetString("BackupFolderName", resourceCulture);
            }
        }
        
        internal static string ConfigFileName {
            get {
                return ResourceManager.GetString("ConfigFileName", resourceCulture);
            }
        }
        
        internal static string ConfigFolderName {
            get {
                return ResourceManager.GetString("ConfigFolderName", resourceCulture);
            }
        }
        
        internal static string ConvertMultiThread {
            get {
                return ResourceManager.GetString("ConvertMultiThread", resourceCulture);
            }
        }
        
        internal static string DataFolderName {
            get {
                return ResourceManager.GetString("DataFolderName", resourceCulture);
            }
        }
        
        internal static string DefaultConfigurationFile {
            get {
                return ResourceManager.GetString("DefaultConfigurationFile", resourceCulture);
            }
        }
        
        internal static string DefaultExtension {
            get {
                return ResourceManager.GetString("DefaultExtension", resourceCulture);
            }
        }
        
        internal static string FASTQConverterVersion {
            get {
                return ResourceManager.GetString("FASTQConverterVersion", resourceCulture);
            }
        }
        
        internal static string GuideURL {
            get {
                return ResourceManager.GetString("GuideURL", resourceCulture);
            }
        }
        
        internal static string HistoryFileName {
            get {
                return ResourceManager.GetString("HistoryFileName", resourceCulture);
            }
        }
        
        internal static string HybridAuthRuntimeLoginTimeoutSeconds {
            get {
                return ResourceManager.GetString("HybridAuthRuntimeLoginTimeoutSeconds", resourceCulture);
            }
        }
        
        internal static string HybridAuthRuntimeSessionHeartbeatSeconds {
            get {
                return ResourceManager.GetString("HybridAuthRuntimeSessionHeartbeatSeconds", resourceCulture);
            }
        }
        
        internal static string HybridAuthRuntimeSessionIdleMinutes {
            get {
                return ResourceManager.GetString("HybridAuthRuntimeSessionIdleMinutes", resourceCulture);
            }
        }
        
        internal static string KitFileName {
            get {
                return ResourceManager.GetString("KitFileName", resourceCulture);
            }
        }
        
        internal static string KitsFolderName {
            get {
                return ResourceManager.GetString("KitsFolderName", resourceCulture);
            }
        }
        
        internal static string LicenseURL {
            get {
                return ResourceManager.GetString("LicenseURL", resourceCulture);
            }
        }
        
        internal static string LogFileName {
            get {
                return ResourceManager.GetString("LogFileName", resourceCulture);
            }
        }
        
        internal static string LogFolderName {
            get {
                return ResourceManager.GetString("LogFolderName", resourceCulture);
            }
        }
        
        internal static string NumberOfMarkers {
            get {
                return ResourceManager.GetString("NumberOfMarkers", resourceCulture);
            }
        }
        
        internal static string PipelineName {
            get {
                return ResourceManager.GetString("PipelineName", resourceCulture);
            }
        }
        
        internal static string ProductId {
            get {
                return ResourceManager.GetString("ProductId", resourceCulture);
            }
        }
        
        internal static string UsedKit {
            get {
                return ResourceManager.GetString("UsedKit", resourceCulture);
            }
        }
        
        internal static string UsedKitForReport {
            get {
                return ResourceManager.GetString("UsedKitForReport", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
