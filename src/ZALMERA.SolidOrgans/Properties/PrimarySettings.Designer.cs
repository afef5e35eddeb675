namespace ZALMERA.SolidOrgans.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class PrimarySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static PrimarySettings defaultInstance = ((PrimarySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PrimarySettings())));
        
        public static PrimarySettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-GB")]
        public string Culture {
            get {
                return ((string)(this["Culture"]));
            }
        }
    }
}
