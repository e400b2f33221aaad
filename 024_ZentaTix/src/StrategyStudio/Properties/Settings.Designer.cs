using System.Collections.Specialized;
using System.Configuration;

namespace StrategyStudio.Properties
{
    /// <summary>
    /// The Studio's user settings (recent files) and the web service address.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public StringCollection RecentOpenedFiles
        {
            get { return (StringCollection)this["RecentOpenedFiles"]; }
            set { this["RecentOpenedFiles"] = value; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8080/WebServices4SLSM.asmx")]
        public string StrategyStudio_WebServicesInterface_WebServices4SLSM
        {
            get { return (string)this["StrategyStudio_WebServicesInterface_WebServices4SLSM"]; }
        }
    }
}
