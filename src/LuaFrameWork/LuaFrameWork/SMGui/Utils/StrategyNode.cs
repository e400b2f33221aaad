using System;
using System.Collections.Generic;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// A local strategy as its GDS file describes it (GdsFile.GetStrategyInfoByGDSFile): names, files,
    /// platform, version history and the web services it may call.
    /// </summary>
    public struct StrategyNode
    {
        public string Name;
        public string FullPath;
        public string NodeType;
        public string StrategyName;
        public string StrategyType;
        public string StrategyPath;
        public string Category;
        public string StrategyGuid;
        public string Version;
        public string XmlFileName;
        public string LuaFileName;
        public string StrategyKind;
        public string Description;
        public string CreateTime;
        public string Author;
        public string Image;
        public string HtmlURL;
        public string IsEncode;
        public PlatformInfo PlatformInfo;
        public List<VersionHistory> HistoryVersion;
        private List<string> htmlList;
        private List<string> mFileList;
        private List<string> rFileList;
        private List<WebServiceInfo> webServerInfoList;

        public List<string> HtmlList
        {
            get { return htmlList ?? (htmlList = new List<string>()); }
            set { htmlList = value; }
        }

        public List<string> MFileList
        {
            get { return mFileList ?? (mFileList = new List<string>()); }
            set { mFileList = value; }
        }

        public List<string> RFileList
        {
            get { return rFileList ?? (rFileList = new List<string>()); }
            set { rFileList = value; }
        }

        public List<WebServiceInfo> WebServerInfoList
        {
            get { return webServerInfoList ?? (webServerInfoList = new List<WebServiceInfo>()); }
            set { webServerInfoList = value; }
        }

        /// <summary>
        /// True for a node read from no GDS file (no GUID, name, category or node type).
        /// </summary>
        public bool IsNUll
        {
            get { return string.IsNullOrEmpty(StrategyGuid) && string.IsNullOrEmpty(StrategyName) && string.IsNullOrEmpty(Category) && string.IsNullOrEmpty(NodeType); }
        }
    }

    /// <summary>
    /// White box: the Lua source is readable; black box: it is encrypted (blOverdue).
    /// </summary>
    public enum PlatformType
    {
        WhiteBox,
        BlackBox
    }

    public struct PlatformInfo
    {
        public bool blOverdue;
        public PlatformType platformType;
    }

    public struct VersionHistory
    {
        public DateTime CreateTime;
        public string Ver;
        public string Description;
        public string TestReport;
        public string ScreenShotPath;
    }

    /// <summary>
    /// A web service a strategy may call, with the DTS user it calls it as.
    /// </summary>
    public class WebServiceInfo
    {
        public string WebServiceUrl = string.Empty;
        public string DTSUserID = string.Empty;
    }
}
