/*
 * Exports a strategy package as a zip archive. Export, under a process-wide lock, creates a
 * working folder and writes the strategy Lua plus each dependent function's Lua, both fetched
 * through CachedG06. It then requests the frequency parameters (G41) and the chart-style XML (G37
 * for the property version, then G19). Finally it writes a config.xml naming the files it
 * produced, zips the folder and deletes it. Each request helper sends, calls GetResponse and turns
 * a missing or rejected reply into "", which Export treats as "skip this file". ExportPSVParam
 * carries the inputs, and StrategyFunctionInfo describes one dependent function.
 */
using System;
using System.Collections.Generic;
using log4net;
using System.IO;
using LuaFrameWork.SCSMessage;
using System.Xml;

namespace LuaFrameWork.Messages
{
    public class PSVExportImportHelper
    {
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static PSVExportImportHelper m_helper;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance afterward.
        /// </summary>
        public static PSVExportImportHelper GetInstance()
        {
            if (m_helper == null)
            {
                m_helper = new PSVExportImportHelper();
            }
            return m_helper;
        }

        /// <summary>
        /// Static, so only one export runs at a time across all instances.
        /// </summary>
        private static object m_lockObj = new object();

        /// <summary>
        /// Returns true once the zip step has run, whether or not it reported success. Any
        /// exception is logged and yields false, leaving behind whatever files were already
        /// written. Example: ExportFileFolder "D:\out", ExportFileName "demo.psv" and StrategyName
        /// "S" give working folder "D:\out\demo". That folder holds S_strategy.lua,
        /// demo_parameter.xml, demo_smstyle.xml and config.xml, and the archive is
        /// "D:\out\demo.zip".
        /// </summary>
        public bool Export(ExportPSVParam param)
        {
            lock (m_lockObj)
            {
                try
                {
                    string psvOwnerID = param.PsvOwnerID;
                    string strategyOwner = param.StrategyOwner;
                    string portfolioID = param.PortfolioID;
                    string portfolioCode = param.PortfolioCode;
                    string strategyID = param.StrategyID;
                    string strategyName = param.StrategyName;
                    string version = param.Version;
                    string publicType = param.PublicType;
                    // The working folder and the parameter and style file names use the export
                    // name without its extension.
                    string exportFileName = Path.GetFileNameWithoutExtension(param.ExportFileName);
                    string exportFileFolder = param.ExportFileFolder + "\\" + exportFileName;
                    string exportFileZipName = param.ExportFileName;
                    string strategyFile = exportFileFolder + "\\" + strategyName + "_strategy.lua";
                    string parameterFile = exportFileFolder + "\\" + exportFileName + "_parameter.xml";
                    string smFile = exportFileFolder + "\\" + exportFileName + "_smstyle.xml";
                    string configFile = exportFileFolder + "\\config.xml";
                    // A null list throws in the foreach below, and Export then returns false.
                    List<StrategyFunctionInfo> list = param.StrategyFunctionList;
                    if (!Directory.Exists(exportFileFolder))
                    {
                        Directory.CreateDirectory(exportFileFolder);
                    }

                    //导出Strategy Lua
                    string strategyLuaContent = CachedG06.GetInstance().GetLuaContent_Sync(strategyOwner, strategyID, version, LuaContentType.STRATEGY);
                    using (StreamWriter strategyLuaWriter = new StreamWriter(strategyFile))
                    {
                        strategyLuaWriter.Write(strategyLuaContent);
                    }

                    //导出function Lua
                    foreach (StrategyFunctionInfo info in list)
                    {
                        // One file is written per dependency, named
                        // FunctionName_FunctionVersion_function.lua. Two entries with the same
                        // name and version write the same file, so the later one overwrites the
                        // earlier.
                        string functionLuaContent = CachedG06.GetInstance().GetLuaContent_Sync(info.FunctionOwner, info.FunctionName, info.FunctionVersion, LuaContentType.STRATEGY);
                        using (StreamWriter functionLuaWrite = new StreamWriter(exportFileFolder + "\\" + info.FunctionName + "_" + info.FunctionVersion + "_function.lua"))
                        {
                            functionLuaWrite.Write(functionLuaContent);
                        }
                    }

                    //导出频率参数
                    string parameter = GetStrtegyParameter(portfolioID, strategyID, version);
                    // An empty result means no parameter file is written and no ParameterFile
                    // element is added to config.xml.
                    if (parameter != "")
                    {
                        using (StreamWriter parameterLuaWrite = new StreamWriter(parameterFile))
                        {
                            parameterLuaWrite.Write(parameter);
                        }
                    }

                    //导出指标附图样式
                    string smXml = DownloadSMXML(psvOwnerID, portfolioID, strategyID, version);
                    // The same rule applies to the style XML and its SMStyleFile element.
                    if (smXml != "")
                    {
                        using (StreamWriter smxmlWrite = new StreamWriter(smFile))
                        {
                            smxmlWrite.Write(smXml);
                        }
                    }

                    //配置文件
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement root = xmlDoc.CreateElement("PSVConfig");
                    XmlElement strategyIDNode = xmlDoc.CreateElement("StrategyID");
                    strategyIDNode.InnerText = strategyID;
                    root.AppendChild(strategyIDNode);
                    XmlElement strategyNameNode = xmlDoc.CreateElement("StrategyName");
                    strategyNameNode.InnerText = strategyName;
                    root.AppendChild(strategyNameNode);
                    XmlElement versionIDNode = xmlDoc.CreateElement("VersionID");
                    versionIDNode.InnerText = version;
                    root.AppendChild(versionIDNode);
                    XmlElement publicTypeNode = xmlDoc.CreateElement("PublicType");
                    publicTypeNode.InnerText = publicType;
                    root.AppendChild(publicTypeNode);
                    // The element name is spelled StategyFile; anything reading config.xml must
                    // look for that exact name.
                    XmlElement strategyFileNode = xmlDoc.CreateElement("StategyFile");
                    strategyFileNode.InnerText = Path.GetFileName(strategyFile);
                    root.AppendChild(strategyFileNode);

                    // FunctionFileList is written only when there is at least one dependency. Each
                    // Function element records the name, the version, the owner as FunctionUserID
                    // and the file name.
                    if (list.Count > 0)
                    {
                        //FunctionFileList
                        XmlElement functionFileListNode = xmlDoc.CreateElement("FunctionFileList");
                        root.AppendChild(functionFileListNode);
                        foreach (StrategyFunctionInfo info in list)
                        {
                            XmlElement functionNode = xmlDoc.CreateElement("Function");
                            XmlElement functionNameNode = xmlDoc.CreateElement("FunctionName");
                            functionNameNode.InnerText = info.FunctionName;
                            functionNode.AppendChild(functionNameNode);
                            XmlElement functionVersionNode = xmlDoc.CreateElement("FunctionVersion");
                            functionVersionNode.InnerText = info.FunctionVersion;
                            functionNode.AppendChild(functionVersionNode);
                            XmlElement functionOwnerNode = xmlDoc.CreateElement("FunctionUserID");
                            functionOwnerNode.InnerText = info.FunctionOwner;
                            functionNode.AppendChild(functionOwnerNode);
                            XmlElement functionFileNode = xmlDoc.CreateElement("FunctionFile");
                            // Must match the file name built when the function Lua was written, or
                            // config.xml points at a missing file.
                            functionFileNode.InnerText = info.FunctionName + "_" + info.FunctionVersion + "_function.lua";
                            functionNode.AppendChild(functionFileNode);
                            functionFileListNode.AppendChild(functionNode);
                        }
                    }

                    if (parameter != "")
                    {
                        //ParameterFile
                        XmlElement parameterFileNode = xmlDoc.CreateElement("ParameterFile");
                        parameterFileNode.InnerText = Path.GetFileName(parameterFile);
                        root.AppendChild(parameterFileNode);
                    }

                    if (smXml != "")
                    {
                        //SMStyleFile
                        XmlElement smStyleFileNode = xmlDoc.CreateElement("SMStyleFile");
                        smStyleFileNode.InnerText = Path.GetFileName(smFile);
                        root.AppendChild(smStyleFileNode);
                    }


                    
                    xmlDoc.AppendChild(root);
                    xmlDoc.Save(configFile);

                    // The archive path is the folder path plus ".zip", beside the folder. The
                    // folder is removed only when ZipFileDictory reports success, so a failed zip
                    // leaves it in place.
                    bool isZip = SystemFile.ZipHelper.GetInstance().ZipFileDictory(exportFileFolder, exportFileFolder + ".zip", "");
                    if (isZip)
                    {
                        Directory.Delete(exportFileFolder, true);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
        }

        #region  下载频率参数
        /// <summary>
        /// Adds the key "portfolio#strategy#version", e.g. "P1#S1#3", to CallBackClass.SSParameters
        /// with a null value if it is absent, under a lock on that dictionary, before G41 is sent.
        /// The request goes out as CallBackClass.OwnerID. Details are returned on ResponseType "1";
        /// otherwise the reject reason is logged and "" is returned.
        /// </summary>
        private string GetStrtegyParameter(string portfolioID, string strategyID, string svnVersion)
        {
            string ssTokenKey = portfolioID + "#" + strategyID + "#" + svnVersion;
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(ssTokenKey))
                {
                    CallBackClass.SSParameters.Add(ssTokenKey, null);
                }
            }

            G41 msg = new G41();
            msg.MessageType = "G41";

            msg.PortfolioID = portfolioID;

            msg.CodeID = strategyID;

            msg.VersionID = svnVersion;

            msg.UserID = CallBackClass.OwnerID;

            msg.SendMsg();

            msg = msg.GetResponse() as G41;

            if (msg == null)
            {
                return "";
            }

            if (msg.ResponseType != "1")
            {
                log.InfoFormat("取得策略参数失败! RejectReason:{0}", msg.RejectReason);
                return "";
            }
            else
            {
                log.InfoFormat("取得策略参数成功!");
                return msg.Details;
            }
        }
        #endregion

        #region  下载SVG指标样式
        /// <summary>
        /// The property version is needed first, so G37 runs before G19; a failed G37 sends G19
        /// with an empty PropertyVersionID. Returns the style XML on ResponseType "1", otherwise
        /// "". An empty RejectReason is logged as "no style set", and any other reason is logged
        /// with its mapped text.
        /// </summary>
        private string DownloadSMXML(string userID, string portfolioID, string strategyID, string versionID)
        {
            string propertyVersion = LoadGUIPropertyVersion(userID, portfolioID, strategyID, versionID);
            G19 sendMsg = new G19();
            {
                sendMsg.MessageType = "G19";
                sendMsg.PortfolioID = portfolioID;
                sendMsg.CodeID = strategyID;
                sendMsg.VersionID = versionID;
                sendMsg.UserID = userID;
                sendMsg.PropertyVersionID = propertyVersion;
            }
            sendMsg.SendMsg();

            //收到响应数据
            sendMsg = sendMsg.GetResponse() as G19;
            if (sendMsg == null)
            {
                return "";
            }
            else if (sendMsg.ResponseType != "1")
            {
                if(sendMsg.RejectReason == "")
                {
                    log.InfoFormat("该模板没有设置样式!");
                }
                else
                {
                    log.InfoFormat("取得模板样式失败! RejectReason:{0}, Detail:{1}", sendMsg.RejectReason, CommonClass.getMappingString(sendMsg.RejectReason));
                }
                return "";
            }
            else
            {
                log.InfoFormat("取得模板样式成功!");

                return sendMsg.Details;
            }
        }
        #endregion

        #region 读取策略本地Version号

        /// <summary>
        /// Returns the reply's CurSVNVersion trimmed, or "" when there is no reply or ResponseType
        /// is not "1".
        /// </summary>
        private string LoadGUIPropertyVersion(string userID, string portfolioID, string strategyID, string versionID)
        {
            G37 sendMsg = new G37();

            sendMsg.MessageType = "G37";

            sendMsg.PortfolioID = portfolioID;

            sendMsg.CodeID = strategyID;

            sendMsg.VersionID = versionID;

            sendMsg.UserID = userID;

            sendMsg.SendMsg();

            //收到响应数据
            sendMsg = sendMsg.GetResponse() as G37;
            if (sendMsg == null)
                return "";
            if (sendMsg.ResponseType != "1")
            {
                log.Debug("Send_G37 faild! \r\n");
                return "";
            }
            else
            {
                return sendMsg.CurSVNVersion.Trim();
            }
        }
        #endregion
        private int Import(string importFilePath)
        {

            return 0;
        }
    }

    /// <summary>
    /// Being a struct, it is copied each time it is passed, but the function list inside is shared
    /// by reference. Export joins ExportFileFolder and the extensionless ExportFileName with a
    /// backslash.
    /// </summary>
    public struct ExportPSVParam
    {
        //PSV拥有者
        private string m_psvOwnerID;
        public string PsvOwnerID
        {
            get { return m_psvOwnerID; }
            set { m_psvOwnerID = value; }
        }
        //策略拥有者
        private string m_strategyOwner;
        public string StrategyOwner
        {
            get { return m_strategyOwner; }
            set { m_strategyOwner = value; }
        }

        //模拟帐户ID
        private string m_portfolioID;
        public string PortfolioID
        {
            get { return m_portfolioID; }
            set { m_portfolioID = value; }
        }

        //模拟账户代码
        private string m_portfolioCode;
        public string PortfolioCode
        {
            get { return m_portfolioCode; }
            set { m_portfolioCode = value; }
        }

        //策略ID
        private string m_strategyID;
        public string StrategyID
        {
            get { return m_strategyID; }
            set { m_strategyID = value; }
        }

        //策略名称
        private string m_strategyName;
        public string StrategyName
        {
            get { return m_strategyName; }
            set { m_strategyName = value; }
        }

        //公开类型
        private string m_publicType;
        public string PublicType
        {
            get { return m_publicType; }
            set { m_publicType = value; }
        }

        //版本号
        private string m_version;
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        //导出文件夹
        private string m_exportFileFolder;
        public string ExportFileFolder
        {
            get { return m_exportFileFolder; }
            set { m_exportFileFolder = value; }
        }

        //导出文件名
        private string m_exportFileName;
        public string ExportFileName
        {
            get { return m_exportFileName; }
            set { m_exportFileName = value; }
        }

        //依赖函数列表
        private List<StrategyFunctionInfo> m_strategyFunctionList;
        public List<StrategyFunctionInfo> StrategyFunctionList
        {
            get { return m_strategyFunctionList; }
            set { m_strategyFunctionList = value; }
        }      
    }

    /// <summary>
    /// Export reads FunctionOwner, FunctionName and FunctionVersion. The constructor sets all five
    /// fields, while a default-constructed value leaves them null.
    /// </summary>
    public struct StrategyFunctionInfo
    {
        //策略id
        private string m_strategyID;
        public string StrategyID
        {
            get { return m_strategyID; }
            set { m_strategyID = value; }
        }
        //策略版本号
        private string m_strategyVerion;
        public string StrategyVerion
        {
            get { return m_strategyVerion; }
            set { m_strategyVerion = value; }
        }

        //函数名称
        private string m_functionName;
        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }

        //函数版本号
        private string m_functionVersion;
        public string FunctionVersion
        {
            get { return m_functionVersion; }
            set { m_functionVersion = value; }
        }

        //函数拥有者
        private string m_functionOwner;
        public string FunctionOwner
        {
            get { return m_functionOwner; }
            set { m_functionOwner = value; }
        }

        public StrategyFunctionInfo(string strategyID, string strategyVersion, string functionName, string functionVersion, string functionOwner)
        {
            m_strategyID = strategyID;
            m_strategyVerion = strategyVersion;
            m_functionName = functionName;
            m_functionVersion = functionVersion;
            m_functionOwner = functionOwner;
        }
    }
}
