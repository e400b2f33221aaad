namespace ObdaNor.Properties
{
    using System.Configuration;

    /// <summary>
    /// The launcher's settings: the web service the SOAP proxy starts with, on this machine unless
    /// DTSUpgrade.exe.config says otherwise (MainForm then picks the live one from CommonConfig.xml).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8080/WebServices4SLSM.asmx")]
        public string DTSUpgrade_WebReference_WebServices4SLSM
        {
            get { return (string)this["DTSUpgrade_WebReference_WebServices4SLSM"]; }
        }
    }
}
