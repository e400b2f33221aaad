using System.Collections.Specialized;
using System.Configuration;

namespace StrategyStudio.Properties
{
    /// <summary>
    /// The Studio's user settings: the recently opened files.
    /// </summary>
    internal sealed partial class Settings
    {
        [UserScopedSetting]
        public StringCollection RecentOpenedFiles
        {
            get { return (StringCollection)this["RecentOpenedFiles"]; }
            set { this["RecentOpenedFiles"] = value; }
        }
    }
}
