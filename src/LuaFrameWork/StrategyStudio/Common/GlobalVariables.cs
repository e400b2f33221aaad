/*
 * Process-wide state for the strategy studio: a lazily created singleton, many static collections
 * and flags, and an XML value cache keyed "filePath|nodePath". GetXmlNodeValue reads the first
 * matching node through XmlHandler_TemplateProjcet and caches its text. SetParamValue overwrites
 * the cached value and writes it back into the XML file, and ClearGlobalDicBuffer drops one entry
 * so the next read goes to disk. File reads and writes run under the same lock that guards
 * singleton creation, while the static collections get no locking here.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LuaTemplate;
using StrategyStudio.Model;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Common
{
    public sealed class GlobalVariables
    {
        /// <summary>
        /// The private constructor leaves Instance as the only way to get an object, so every
        /// caller shares one cache.
        /// </summary>
        private GlobalVariables()
        {

        }
        /// <summary>
        /// Guards singleton creation and the XML read and write paths below; the one lock object
        /// serialises both.
        /// </summary>
        private static readonly object obj = new object();
        private static GlobalVariables instance = null;

        public static int ProcessStartingTickCount;
        public static DateTime ProcessStartingServerTime;

        public static IntPtr MainFormHandle;

        /// <summary>
        /// Double-checked creation: the unlocked test skips locking once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from creating two
        /// instances.
        /// </summary>
        public static GlobalVariables Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (obj)
                    {
                        if (instance == null)
                        {
                            instance = new GlobalVariables();
                        }
                    }
                }
                return instance;
            }
        }
        #region 高级脚本用到的变量
        /// <summary>
        /// 币种范围。为空表示不限制。
        /// </summary>
        public static List<int> PermissionIDList = new List<int>();
        //系统策略控件句柄集合
        public static List<DTSStrategyHandle> SMHandleList = new List<DTSStrategyHandle>();
        public static Dictionary<IntPtr, string> DTSProcessHandle = new Dictionary<IntPtr, string>();
        public static Dictionary<IntPtr, string> DTSProcessHandleList = new Dictionary<IntPtr, string>();
        //退出登录后
        public static Dictionary<string, EnvironmentSite> LogEnvironment = new Dictionary<string, EnvironmentSite>();
        //退出登录后查找同一个环境 
        public static Dictionary<string, string> LogEnvrionmentStartProcess = new Dictionary<string, string>();
        public static bool CanOperatorSystemStrategy = false;

       //本地执行等同于远程执行的环境
        public static DTSEnvironmentInfo localRunEnvrionment = new DTSEnvironmentInfo();
        public static LogType LogInType = LogType.DZH;
       //策略列表
        public static List<string> RunStrategyList = new List<string>();
       //实时报表
        public static readonly Object ReportClock = new object();
        public static Dictionary<string, bool> SystemIDSubAdminDic = new Dictionary<string, bool>();

        public static StartParams StartParams = new StartParams();
        public static Dictionary<string, List<string>> HideNodeMenuDic = new Dictionary<string, List<string>>();

        #endregion

        /// <summary>
        /// The key must have the form "filePath|nodePath", the same form GetXmlNodeValue builds;
        /// the part after the bar is used as an XPath query.
        /// </summary>
        public void SetParamValue(string key, string value)
        {
            // The cache is updated before and outside the lock, so later reads return the new
            // value even when the file step below writes nothing.
            if (globalDic.ContainsKey(key))
            {
                globalDic[key] = value;
            }
            else
            {
                globalDic.Add(key, value);
            }

            lock (obj)
            {
                // A missing file ends the call with only the cache changed.
                if (!File.Exists(key.Split('|')[0]))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(key.Split('|')[0]);
                XmlNode node = xmlDoc.SelectSingleNode(key.Split('|')[1]);
                // With no matching node the file is not saved; when there is a match, only the
                // first match is changed.
                if (node != null)
                {
                    node.InnerText = value;
                    xmlDoc.Save(key.Split('|')[0]);
                }
            }
        }

         /// <summary>
        /// 获取node节点的值
        /// 文件A的路径.格式：filePath
        /// 文件A下的节点.格式：nodePath
        /// 文本内容：
        ///<Login3/PortfolioTable/Account>--账户
        /// </summary>
        public string GetXmlNodeValue(string filePath, string nodePath)
        {
            // Example: "a.xml" and "CommonConfig/Homepage" give the key
            // "a.xml|CommonConfig/Homepage".
            string xmlPath = filePath + "|" + nodePath;
            lock (obj)
            {
                {
                    // A cached value, including an empty one, is returned without touching the
                    // file.
                    if (globalDic.ContainsKey(xmlPath))
                        return globalDic[xmlPath];
                    try
                    {
                        XmlHandler_TemplateProjcet xmlHandler = XmlHandler_TemplateProjcet.GetInstance();
                        XmlNodeList xmlNodeList = xmlHandler.GetXmlNodes(filePath, nodePath);
                        // Only the first node's text is returned and cached; no match or any
                        // exception gives string.Empty, which is not cached, so the next call
                        // reads the file again.
                        if (xmlNodeList != null && xmlNodeList.Count > 0)
                        {
                            globalDic.Add(xmlPath, xmlNodeList[0].InnerText);
                            return xmlNodeList[0].InnerText;
                        }
                        else
                            return string.Empty;
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 获取node节点的值
        /// 文件A的路径.格式：filePath
        /// 文件A下的节点.格式：nodePath
        /// 文本内容：
        ///<Login3/PortfolioTable/AllocationStrategy>--输入数据源策略方案配置文件
        /// </summary>
        public void ClearGlobalDicBuffer(string filePath, string nodePath)
        {
            string xmlPath = filePath + "|" + nodePath;
            // Removing a key that is not cached does nothing; this runs without the lock.
            globalDic.Remove(xmlPath);
        }

        /// <summary>
        /// 缓存可执行策略配置文件的全路径值。不同机构的策略和账户
        /// </summary>
        private Dictionary<string, string> globalDic = new Dictionary<string, string>();

        /// <summary>
        /// Clears and nulls the cache and three of the static collections; after it runs, code
        /// reading LogEnvironment, LogEnvrionmentStartProcess or SMHandleList finds null.
        /// </summary>
        ~GlobalVariables()
        {
            if (this.globalDic != null)
            {
                globalDic.Clear();
            }
            globalDic = null;

            if (LogEnvironment != null)
            {
                LogEnvironment.Clear();
            }
            LogEnvironment = null;
            if (LogEnvrionmentStartProcess != null)
            {
                LogEnvrionmentStartProcess.Clear();
            }
            LogEnvrionmentStartProcess = null;
            if (SMHandleList != null)
            {
                SMHandleList.Clear();
            }
            SMHandleList = null;
        }
    }
}
