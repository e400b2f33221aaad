// The application setting that gives the WebServices4SLSM proxy its starting address, in the form
// of a generated settings class; the value is read from the program's configuration file and falls
// back to the stand-in web service on this machine.
namespace ObdaNor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/WebServices4SLSM.asmx")]
        public string DTSUpgrade_WebReference_WebServices4SLSM {
            get {
                return ((string)(this["DTSUpgrade_WebReference_WebServices4SLSM"]));
            }
        }
    }
}
