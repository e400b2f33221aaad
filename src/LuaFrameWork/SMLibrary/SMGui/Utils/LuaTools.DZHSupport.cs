/*
 * Gives Lua strategy scripts a set of helper methods on a LuaTools instance, each tied to the
 * instance's guid and reaching the per-workspace system data handler and main form through
 * BaseForm. Display parameters in a Lua table become XML nodes. Strategy lists are read from XML
 * files under Data\Navigator and shown in a selection dialog, and the chosen entry is copied into
 * a fresh global Lua table. Script text comes from a local file or from a server zip unpacked
 * under Temp. Data subscriptions go through the DZHDataManager singleton, and a map from request
 * string to ID lets repeated push requests share one request ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork;
using LuaFrameWork.Server;
using log4net;
using LuaInterface;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
 
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Utils;
using StrategyMonitor.SMGui.Utils;
using System.Collections;
using System.Runtime.InteropServices;
using DFIXWizard_CLI;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        /// <summary>
        /// 加载显示窗口字符串转换为Xml
        /// </summary>
        /// <param name="doc">XML文档</param>
        /// <param name="nodeDTSMsgData">根节点</param>
        /// <param name="lt">参数</param>
        private void SubCreateXML4DZH(XmlDocument doc, XmlNode nodeDTSMsgData, LuaTable lt)
        {
            // strValue holds the current value as text. nodePosition stays null until a location
            // or size key is met.
            string strValue = string.Empty;
            XmlNode nodePosition = null;
            // Any exception is logged and stops the loop, for instance a location or size value
            // with fewer than two comma-separated parts. Nodes appended before the failing key
            // stay in the document.
            try
            {
                // Child nodes are appended in the order the Lua table enumerates its keys, so
                // their order under the root follows that enumeration, not a fixed layout.
                foreach (string strKey in lt.Keys)
                {
                    // Every value is turned into text first, even for keys that are ignored and
                    // for the action key, whose value is never used.
                    strValue = lt[strKey].ToString();

                    // Keys are matched case-insensitively and unknown keys are skipped. The size
                    // and location entries share one Position node, made by whichever comes first.
                    if (strKey.ToLower() == "title")
                    {
                        XmlElement eleTitle = doc.CreateElement("Title");
                        XmlNode nodeTitle = nodeDTSMsgData.AppendChild(eleTitle);
                        nodeTitle.InnerText = strValue;
                    }
                    else if (strKey.ToLower() == "issuelist")
                    {
                        XmlElement eleIssue = doc.CreateElement("IssueList");
                        XmlNode nodeIssue = nodeDTSMsgData.AppendChild(eleIssue);

                        // Codes are separated by semicolons and empty pieces are dropped. "A;;B;"
                        // yields two IssueCode children, A and B, and an empty value leaves an
                        // empty IssueList element.
                        string[] issuelist = strValue.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                        XmlElement eleIssuecode = null;
                        foreach (string issue in issuelist)
                        {
                            eleIssuecode = doc.CreateElement("IssueCode");
                            eleIssuecode.InnerText = issue;
                            nodeIssue.AppendChild(eleIssuecode);
                        }

                       

                    }

                    else if (strKey.ToLower() == "action")
                    {
                        // Whatever value the action key has, this branch writes an empty
                        // WorkSpaceID element and an Action element whose text is always Show.
                        XmlElement elesrrSpaceid = doc.CreateElement("WorkSpaceID");
                        elesrrSpaceid.InnerText = "";
                        nodeDTSMsgData.AppendChild(elesrrSpaceid);
                        nodeDTSMsgData.AppendChild(elesrrSpaceid);
                        XmlElement eleActon = doc.CreateElement("Action");
                        eleActon.InnerText = "Show";
                        nodeDTSMsgData.AppendChild(eleActon);
                    }
                    else if (strKey.ToLower() == "viewtype")
                    {
                        // The view type text is copied unchanged into its own element.
                        XmlElement eleViewtype = doc.CreateElement("ViewType");
                        XmlNode nodeviewtype = nodeDTSMsgData.AppendChild(eleViewtype);
                        nodeviewtype.InnerText = strValue;

                    }
                    else if (strKey.ToLower() == "location")
                    {
                        if (nodePosition == null)
                            nodePosition = nodeDTSMsgData.AppendChild(doc.CreateElement("Position"));
                        // Location is "x,y". For example, "100,200" gives x=100 and y=200 under the
                        // Position node.
                        string[] keyArray = strValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                        XmlElement elePositionX = doc.CreateElement("x");
                        elePositionX.InnerText = keyArray[0];
                        nodePosition.AppendChild(elePositionX);

                        XmlElement elePositionY = doc.CreateElement("y");
                        elePositionY.InnerText = keyArray[1];
                        nodePosition.AppendChild(elePositionY);
                    }
                    else if (strKey.ToLower() == "size")
                    {
                        // Size is "w,h". For example, "300,400" adds w=300 and h=400 under the
                        // Position node shared with location, not a node of its own.
                        if (nodePosition == null)
                            nodePosition = nodeDTSMsgData.AppendChild(doc.CreateElement("Position"));
                        string[] keyArray = strValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                        XmlElement eleW = doc.CreateElement("w");
                        eleW.InnerText = keyArray[0];
                        nodePosition.AppendChild(eleW);

                        XmlElement eleH = doc.CreateElement("h");
                        eleH.InnerText = keyArray[1];
                        nodePosition.AppendChild(eleH);
                    }
                   
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        #region 供DZH使用
        /// <summary>
        /// 选择数据对象 
        /// </summary>
        /// <returns></returns>
        public string DZHSelectObjs()
        {
            // Returns the DFIXWizard_CLI_Helper result as is.
            return DFIXWizard_CLI_Helper.SelectObjs();
        }

        /// <summary>
        /// 注册订阅通讯平台实时数据
        /// </summary>
        /// <param name="callBackFunctionName"></param>
        public void RegistDZHDataCallBack(string callBackFunctionName)
        {
            // Registration happens only while the stored main-form handle still names a live
            // window. Otherwise the call does nothing and reports nothing.
            if (MethodFormCppDll.IsWindow(CallBackClass.DZHMainFormHandle))
            {
                // The workspace guid, the Lua callback name and this instance are handed to the
                // LinkDTS2DZH singleton.
                LinkDTS2DZH.GetInstance().InitDZHOrderChannel(guid, callBackFunctionName, this);
            }
        }

        /// <summary>
        /// 调用策略里定义的函数
        /// </summary>
        /// <param name="luaFunctionName"></param>
        /// <returns></returns>
        public String CallLogicFunction(String luaFunctionName)
        {
            // The function runs in the main form's PureCLILuaVM for this workspace, not in the lua
            // state that this class uses for its tables.
            PureCLILuaVM vm = BaseForm.GetSystemDataHandler(guid).MainFormInstance.ThePureCLILuaVM;
            object[] obj4Lua = null;
            // A null argument array is passed, so no arguments are supplied from this side.
            object[] ary4Lua = vm.ExecuteFunction(luaFunctionName, obj4Lua);
            // Only the first return value is used. A null result or no return values gives an
            // empty string.
            if(ary4Lua != null && ary4Lua.Length >0)
                return ary4Lua[0].ToString();
            return String.Empty;
        }
        /// <summary>
        /// 获取系统的策略列表
        /// </summary>
        /// <returns></returns>
        public LuaTable GetSystemStrategy()
        {
            // In BackgroundRunVM mode the list comes from VMStrategyList.xml, which GetStrategyXml
            // first asks the main form to refresh. In other modes it comes from
            // SystemStrategy.xml.
            string strListxml = "";
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
            {
                strListxml = GetStrategyXml("VMStrategyList");
            }
            else
            {
                strListxml = GetStrategyXml("SystemStrategy");
            }
            // Each call assigns a new empty table to the global SystemStrategy and returns that
            // same table, so a previous selection is not carried over.
            lua.NewTable("SystemStrategy");
            LuaTable ltret = lua.GetTable("SystemStrategy");
            // An empty or missing list file skips the dialog and returns the empty table.
            if (strListxml != "")
            {
                //show dialog to user,user order one strategy
                LuaFrameWork.SMGui.CustomerControls.LocalStrategyDialog systemStrategyDialog = new LuaFrameWork.SMGui.CustomerControls.LocalStrategyDialog(guid);
                systemStrategyDialog.LocalStrategyXml = strListxml;
                systemStrategyDialog.StrategyType = "STRATEGYTYPE";
                DialogResult ret = DialogResult.None;
                // The dialog is owned by the main form when the handler exists and the form is not
                // disposed. Otherwise it is shown without an owner.
                if (BaseForm.GetSystemDataHandler(guid) != null && !BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsDisposed)
                {
                    ret = systemStrategyDialog.ShowDialog(BaseForm.GetSystemDataHandler(guid).MainFormInstance);
                }
                else
                {
                    ret = systemStrategyDialog.ShowDialog();
                }
                // Cancel leaves the table empty. So does OK when no node is selected or the node's
                // Tag is not a string dictionary.
                if (ret == DialogResult.OK)
                {
                    if (systemStrategyDialog.treeViewLocalStrategy.SelectedNode != null && systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag != null && 
                        systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag is Dictionary<string,string>)
                    {
                        Dictionary<String,String> diclocalStrategy = systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag as Dictionary<string,string>;
                        // Each pair of the selected node's Tag dictionary becomes a string field
                        // of the returned table.
                        foreach (KeyValuePair<string, string> kp in diclocalStrategy)
                        {
                            ltret[kp.Key] = kp.Value;
                        }
                        
                        
                    }
                }
            }
            return ltret;
        }
        /// <summary>
        /// 获取本地的策略列表
        /// </summary>
        /// <returns></returns>
        public LuaTable GetLocalStrategy()
        {
            // Follows the same flow as GetSystemStrategy, but outside VM mode it reads
            // LocalStrategy.xml, fills the global LocalStrategy table and sets the dialog type to
            // LOCALSTRATEGY.
            string strListxml = "";
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
            {
                strListxml = GetStrategyXml("VMStrategyList");
            }
            else
            {
                strListxml = GetStrategyXml("LocalStrategy");
            }
            // The global LocalStrategy table is replaced on every call, just as SystemStrategy is.
            lua.NewTable("LocalStrategy");
            LuaTable ltret = lua.GetTable("LocalStrategy");
            if (strListxml != "")
            {
                //show dialog to user,user order one strategy
                LuaFrameWork.SMGui.CustomerControls.LocalStrategyDialog systemStrategyDialog = new LuaFrameWork.SMGui.CustomerControls.LocalStrategyDialog(guid);
                systemStrategyDialog.LocalStrategyXml = strListxml;
                systemStrategyDialog.StrategyType = "LOCALSTRATEGY";
                DialogResult ret = DialogResult.None;
                if (BaseForm.GetSystemDataHandler(guid) != null && !BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsDisposed)
                {
                    ret = systemStrategyDialog.ShowDialog(BaseForm.GetSystemDataHandler(guid).MainFormInstance);
                }
                else
                {
                    ret = systemStrategyDialog.ShowDialog();
                }
                if (ret == DialogResult.OK)
                {
                    if (systemStrategyDialog.treeViewLocalStrategy.SelectedNode != null && systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag != null &&
                        systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag is Dictionary<string, string>)
                    {
                        Dictionary<String, String> diclocalStrategy = systemStrategyDialog.treeViewLocalStrategy.SelectedNode.Tag as Dictionary<string, string>;
                        foreach (KeyValuePair<string, string> kp in diclocalStrategy)
                        {
                            ltret[kp.Key] = kp.Value;
                        }
                        
                        
                    }
                }
            }    
            return ltret;
        }
        
        /// <summary>
        /// Returns a strategy script's text for a table such as those filled by the strategy
        /// dialogs. The source depends on the workspace's client mode.
        /// </summary>
        public string GetLuaFileContent(LuaTable lt)
        {
            string txt = "";
            // Without a LUA field there is nothing to read, so an empty string is returned in
            // every mode.
            if (lt == null || lt["LUA"] == null)
            {
                log.InfoFormat("get luafilecontent lua field is null !");
                return "";
            }
            string strLuaPath = lt["LUA"].ToString();
            // The three local modes read the file at the LUA path directly, using the system
            // default ANSI code page. A missing file gives an empty string.
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSM || BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSMNotConnectServer)
            {
                //read lua file content
                
                if (File.Exists(strLuaPath))
                {
                    using (StreamReader sr = new StreamReader(strLuaPath, Encoding.Default))
                    {
                        txt = sr.ReadToEnd();
                    }
                }
               
            }
            else if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM)
            {
                // VM mode ignores the LUA path and downloads the script by GUID, version and user.
                // Any other mode returns an empty string.
                txt = GetWebContent(lt);
            }
            return txt;
        }

        /// <summary>
        /// Needs the GUID, LastVersion and UserID fields. GetStrategyContent produces a temporary
        /// file, which is read and then deleted.
        /// </summary>
        private String GetWebContent(LuaTable lt)
        {
            if (lt["GUID"] == null || lt["LastVersion"] == null || lt["UserID"] == null)
            {
                log.InfoFormat("get luafilecontent guid,lastversion,userid field is null !");
                return "";
            }
            // The server ID is the text before the first underscore of VELRITORConfigDirectory, so
            // "12_abc" gives "12".
            string[] global = CallBackClass.VELRITORConfigDirectory.Split('_');
            if (global.Length > 0)
            {
                //file name
                string strtempFile = Application.StartupPath + "\\Temp\\" + lt["GUID"].ToString() + "_" + lt["LastVersion"].ToString() + ".lua";
                string strStrategyId = lt["GUID"].ToString();
                string strVersionNo = lt["LastVersion"].ToString();
                string strServerID = global[0];
                string strDTSUserID = lt["UserID"].ToString();
                string strDZHUserID = CallBackClass.DZHUserID;
                // The client ID is the enum name of CallBackClass.ClientMode as text.
                string strClientID = CallBackClass.ClientMode.ToString();
                // A stale copy is deleted first. A file that exists after the download can then
                // only be the fresh result, and a failed download yields an empty string, not old
                // text.
                if (File.Exists(strtempFile)) File.Delete(strtempFile);
                GetStrategyContent(strServerID, strStrategyId, strVersionNo, strDZHUserID, strDTSUserID, strClientID);
                string txt = "";
                if (File.Exists(strtempFile))
                {
                    using (StreamReader sr = new StreamReader(strtempFile, Encoding.Default))
                    {
                        txt = sr.ReadToEnd();
                    }
                    // The temporary script is removed once it has been read, so the text exists
                    // only in the returned string.
                    File.Delete(strtempFile);
                }
                // Only the length of the script text is written to the log.
                log.InfoFormat("file:{0}, content length :{1}", strtempFile, txt.Length);
                return txt;
            }
            return "";
        }
        /// <summary>
        /// 从服务器上获取策略Lua文件内容
        /// </summary>
        /// <param name="DtssystemID">DTS服务器ID</param>
        /// <param name="StrategyGUID">策略GUID</param>
        /// <param name="StrategyVersion">策略版本号</param>
        /// <param name="DZHUseID">大智慧UserID</param>
        /// <param name="DTSUseID">DTSUserID</param>
        /// <param name="ClientID">客户端ID</param>
        private void GetStrategyContent(string DtssystemID, string StrategyGUID, string StrategyVersion, string DZHUseID, string DTSUseID, string ClientID)
        {
            // Downloads a strategy package, unpacks it and copies its Lua script to
            // Temp\<GUID>_<version>.lua. Errors are only logged, and the caller checks for the
            // file.
            string strTempPart = "\\Temp\\";
            string strTempFolder = Application.StartupPath + strTempPart;
            string strzipFileLoc = string.Empty;
            string strUnZipFileLoc = string.Empty;
            if (!Directory.Exists(strTempFolder)) Directory.CreateDirectory(strTempFolder);
            // From here on strTempFolder holds the output file path, not the folder.
            strTempFolder += StrategyGUID + "_" + StrategyVersion + ".lua";
            // The local strategy info is looked up before the download. Its LuaFileName is kept as
            // the fallback source when the package has no usable Lua file.
            StrategyNode snInfo = DTSTools.GetStrategyInfoByStrategyGuid(StrategyGUID, true, false);
            try
            {
                string strLuaFile = snInfo.LuaFileName;//用于备用
                // A web service client for the configured URL is registered on first use, so the
                // indexer lookups below find it.
                if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
                    WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
                // The version history row supplies the zip file name. No row means that version is
                // not on the server, and no output file is written.
                DataTable dtVersionDate = WebServices4SM.Instance[CallBackClass.WebServiceURL].VersionHistoryGetByStrategyGUID(StrategyGUID, StrategyVersion);
                if (dtVersionDate.Rows.Count < 1)
                {
                    log.Info("服务器上不存在策略,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                    return;
                }
                String zipFile = dtVersionDate.Rows[0]["StrategyZIPFileName"].ToString();
                // The zip name without its extension is used as the name of the unpack subfolder,
                // for example s1.zip unpacks into Temp\s1.
                String zipFile2 = Path.GetFileNameWithoutExtension(zipFile);
                // The user argument joins the two user IDs with a semicolon, for example "u1;u2".
                byte[] zipFileData = WebServices4SM.Instance[CallBackClass.WebServiceURL].GetDTSStrategyZipFileBySV(zipFile, DZHUseID + ";" + DTSUseID, StrategyGUID, StrategyVersion);
                if (zipFileData == null || zipFileData.Length == 0)
                {
                    log.Info("服务器上不存在策略,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                    return;
                }
                strzipFileLoc = Application.StartupPath + strTempPart + zipFile;
                string strUnZipFolder = Application.StartupPath + strTempPart;
                // The zip is written under Temp with its server file name, replacing any earlier
                // file of that name.
                if (File.Exists(strzipFileLoc)) File.Delete(strzipFileLoc);
                File.WriteAllBytes(strzipFileLoc, zipFileData);
                //解压zip包
                ZipHelper zipHelper = new ZipHelper();
                zipHelper.UnZip(strzipFileLoc, strUnZipFolder, zipFile2);
                strUnZipFileLoc = strUnZipFolder + zipFile2;
                //获取策略gds文件内容，生成临时文件
                List<FileInfo> fList = DTSTools.GetDirectoryExtensionFiles(strUnZipFileLoc, ".gds");
                if (fList.Count == 0)
                {
                    log.Info("没有找到策略的gds文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                    return;
                }
                if (fList.Count > 1)
                {
                    log.Info("找到多个策略的gds文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                    return;
                }
                // The package's gds file is read as a strategy description. Its info replaces the
                // local lookup for the checks and decryption below.
                GDSFile gfTemp = new GDSFile(fList[0].FullName);
                snInfo = gfTemp.GetStrategyInfoByGDSFile();
                // If the gds file names no existing Lua file, the local script is copied instead.
                // If that file is missing too, File.Copy throws and the error is logged.
                if (snInfo.IsNUll || string.IsNullOrEmpty(snInfo.LuaFileName) || !File.Exists(snInfo.LuaFileName))
                {
                    log.Info("没有找到策略的Lua文件，无法获取策略Lua文件内容,策略ID" + StrategyGUID + "版本号" + StrategyVersion);
                    File.Copy(strLuaFile, strTempFolder, true);
                }
                else
                {
                    File.Copy(snInfo.LuaFileName, strTempFolder, true);
                }
                // For BlackBox platform strategies the copied output file is passed to
                // AESBase64DecryptFile together with the strategy GUID.
                if (snInfo.PlatformInfo.platformType == PlatformType.BlackBox)
                {
                    CommonFunction.AESBase64DecryptFile(strTempFolder, snInfo.StrategyGuid);

                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            finally
            {
                // The downloaded zip and the unpack folder are removed whether or not the steps
                // succeeded. The output script is left for the caller.
                if (!string.IsNullOrEmpty(strzipFileLoc) && File.Exists(strzipFileLoc)) File.Delete(strzipFileLoc);
                if (!string.IsNullOrEmpty(strUnZipFileLoc) && Directory.Exists(strUnZipFileLoc)) CommonFunction.DeleteDirectoryWithReadOnlyFile(strUnZipFileLoc);
            }
        }
        /// <summary>
        /// 根据策略ID和版本号获取PSV相关信息
        /// </summary>
        /// <param name="lt">id,version</param>
        /// <returns></returns>
        public LuaTable GetPSVInfoByStrategyInfo(LuaTable lt)
        {
            // Always returns the global PSVInfo table, which is replaced on each call. Missing
            // GUID or LastVersion fields, or no matching rows, leave it empty.
            lua.NewTable("PSVInfo");
            LuaTable ltret = lua.GetTable("PSVInfo");
            if (lt == null || lt["GUID"] == null || lt["LastVersion"] == null)
            {
                log.InfoFormat("GetPSVInfoByStrategyInfo guid is null !");
                return ltret;
            }
            DataTable dt = BaseForm.GetSystemDataHandler(guid).MainFormInstance.GetPSVInfoByStrategyInfo(lt["GUID"].ToString(), lt["LastVersion"].ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                log.InfoFormat("GetPSVInfoByStrategyInfo GUID:{0} data is empty !", lt["GUID"].ToString());
                return ltret;
            }
            // Only the first row is used. Columns ending in _DTSServer map to shorter field names,
            // and every value is trimmed of surrounding spaces.
            ltret["PortfolioID"] = dt.Rows[0]["PortfolioID_DTSServer"].ToString().Trim();
            ltret["StrategyID"] = dt.Rows[0]["StrategyID_DTSServer"].ToString().Trim();
            ltret["VersionID"] = dt.Rows[0]["VersionID_DTSServer"].ToString().Trim();
            ltret["PublishType"] = dt.Rows[0]["PublishType_DTSServer"].ToString().Trim();
            ltret["DTSUserID"] = dt.Rows[0]["DTSUserID"].ToString().Trim();
            ltret["StrategyGUID"] = dt.Rows[0]["StrategyGUID"].ToString().Trim();
            ltret["StrategyVersion"] = dt.Rows[0]["StrategyVersion"].ToString().Trim();
            return ltret;
        }
        /// <summary>
        /// 根据GUID,XML返回GUID基本信息
        /// </summary>
        /// <param name="lt"></param>
        /// <returns></returns>
        public LuaTable GetGdsfileInfo(LuaTable lt)
        {
            // Always returns the global GDSInfo table, which is replaced on each call. It stays
            // empty unless a matching .gds file is found.
            lua.NewTable("GDSInfo");
            LuaTable ltret = lua.GetTable("GDSInfo");
            if (lt == null || lt["GUID"] == null|| lt["XML"] == null)
            {
                log.InfoFormat("GetGdsfileInfo guid is null !");
                return ltret;
            }
            
            // Searches every .gds file in the folder that holds the XML path, not the XML file
            // itself.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(lt["XML"].ToString()), "*.gds");
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the loader from fetching external DTDs or entities referenced
            // by the files.
            doc.XmlResolver = null;
            // The first file whose DtsProject/Strategy/GUID text equals the requested GUID fills
            // the table and ends the search. No match leaves the table empty.
            foreach (string strTemp in files)
            {
                doc.Load(strTemp);
                XmlNode node = doc.SelectSingleNode("DtsProject/Strategy");
                if (node != null && GetXmlNodeInnerText(node, "GUID") == lt["GUID"].ToString())
                {
                    ltret["GUID"] = lt["GUID"];
                    ltret["Name"] = GetXmlNodeInnerText(node, "Name");
                    ltret["Author"] = GetXmlNodeInnerText(node, "Author");
                    ltret["CurrentVersion"] = GetXmlNodeInnerText(node, "CurrentVersion");
                    ltret["StrategyKind"] = GetXmlNodeInnerText(node, "StrategyKind");
                    ltret["Description"] = GetXmlNodeInnerText(node, "Description");
                    break;
                }
            }
            
            return ltret;
        }
        /// <summary>
        /// A missing child gives an empty string, not null, so the info fields above are always
        /// strings.
        /// </summary>
        private string GetXmlNodeInnerText(XmlNode node,string subNodeName)
        {
            if (node.SelectSingleNode(subNodeName) == null) return "";
            return node.SelectSingleNode(subNodeName).InnerText;
        }
        /// <summary>
        /// SaveReportInfo uses a result of 1 to take the report identity from the strategy table
        /// itself.
        /// </summary>
        public int GetCurrentRunMode()
        {
            if (BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunL2C || 
                BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.LocalHostSM ||
                BaseForm.GetSystemDataHandler(guid).ClientMode == ClientMode.BackgroundRunVM) return 1;
            return 0;
        }
        /// <summary>
        /// Scans every entry and compares each key as text, so a key is found only if its string
        /// form equals the field name exactly.
        /// </summary>
        private bool LuaTableIsExistField(LuaTable lttmp,string field)
        {
            foreach (System.Collections.DictionaryEntry de in lttmp)
            {
                if (de.Key.ToString() == field) return true;
            }
            return false;
        }
        /// <summary>
        /// 推送报表信息到策略开发客户端
        /// </summary>
        /// <param name="ltStrategy"></param>
        /// <param name="reportDirectory"></param>
        public void SaveReportInfo(LuaTable ltStrategy,string reportDirectory)
        {
            // Builds a Report message as XML text and sends it to the strategy studio window.
            StringBuilder sbFileLocation = new StringBuilder();
            string strStrategyGuid = string.Empty;
            string strStrategyVersion = string.Empty;
            string strDTSUserID = string.Empty;
            // In run mode 1 with GUID, LastVersion and UserID all present, the identity comes from
            // the table and LocalStrategyPath stays empty.
            if (GetCurrentRunMode() == 1 && LuaTableIsExistField(ltStrategy, "GUID") && LuaTableIsExistField(ltStrategy, "LastVersion") && LuaTableIsExistField(ltStrategy, "UserID"))
            {
                strStrategyGuid = ltStrategy["GUID"].ToString();
                strStrategyVersion = ltStrategy["LastVersion"].ToString();
                strDTSUserID = ltStrategy["UserID"].ToString();
            }
            else
            {
            // Otherwise each nested table whose XML file exists adds that file's folder, and the
            // identity comes from the workspace handler and OwnerID.
            foreach (System.Collections.DictionaryEntry de in ltStrategy)
                {
                    if (de.Value is LuaTable)
                    {
                        // A separator is added before each nested table once the text is
                        // non-empty, even if that table adds nothing. A first table with folder D1
                        // followed by one without an XML field gives "D1;".
                        if (sbFileLocation.Length>0) sbFileLocation.Append(";");
                        if (de.Value is LuaTable && LuaTableIsExistField(de.Value as LuaTable, "XML") && File.Exists((de.Value as LuaTable)["XML"].ToString())) sbFileLocation.Append(Path.GetDirectoryName((de.Value as LuaTable)["XML"].ToString()));
                    }
                }
                strStrategyGuid = BaseForm.GetSystemDataHandler(guid).StrategyGUID;
                strStrategyVersion = BaseForm.GetSystemDataHandler(guid).StrategyUserVersion;
                strDTSUserID = CallBackClass.OwnerID;
            }

            StringBuilder sb = new StringBuilder();
            // Code page 936 is declared as GB2312 and 932 as Shift-JIS, so the declaration names
            // the system default code page. Other code pages get no encoding attribute.
            if (Encoding.Default.CodePage == 936)
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            }
            else if (Encoding.Default.CodePage == 932)
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            }
            else
            {
                sb.Append("<?xml version=\"1.0\"?>");
            }
            sb.Append("<DTSMessageData DataType=\"Report\">");
            sb.AppendFormat("<CompalyCode>{0}</CompalyCode>", CallBackClass.CompalyCode);
            sb.AppendFormat("<StrategyGUID>{0}</StrategyGUID>", strStrategyGuid);
            sb.AppendFormat("<StrategyUserVersion>{0}</StrategyUserVersion>", strStrategyVersion);
            sb.AppendFormat("<DTSUserID>{0}</DTSUserID>", strDTSUserID);
            sb.AppendFormat("<ReportDirectoryPath>{0}</ReportDirectoryPath>", reportDirectory);
            sb.AppendFormat("<LocalStrategyPath>{0}</LocalStrategyPath>", sbFileLocation.ToString());
            // The client mode is sent as its integer value, not its name.
            sb.AppendFormat("<ClientMode>{0}</ClientMode>", (int)BaseForm.GetSystemDataHandler(guid).ClientMode);
            sb.Append("</DTSMessageData>");
            // The finished text goes to the window stored in StrategyStudioMainFormHandle through
            // SendMessageToOtherProcess.
            MethodFormCppDll.SendMessageToOtherProcess(CallBackClass.StrategyStudioMainFormHandle, sb.ToString());
        }
        /// <summary>
        /// 获取策略列表
        /// </summary>
        /// <param name="strategyType">策略类型</param>
        /// <returns></returns>
        private string GetStrategyXml(string strategyType)
        {

            // Lists are read from Data\Navigator\<type>.xml under the application folder, for
            // example Data\Navigator\LocalStrategy.xml.
            string strFile = Application.StartupPath + "\\Data\\Navigator\\" + strategyType + ".xml";
            // Only the VM list is refreshed before reading. The main form is given the file path,
            // the server ID (the text before the first underscore of VELRITORConfigDirectory) and
            // OwnerID.
            if (strategyType.ToUpper() == "VMSTRATEGYLIST") {
                //更新策略列表
                string[] global = CallBackClass.VELRITORConfigDirectory.Split('_');
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.GetVMStrategyList(strFile, global[0], CallBackClass.OwnerID);
            }
            string txt = "";
            if (File.Exists(strFile))
            {
                // This reader uses StreamReader's default UTF-8 decoding with byte-order-mark
                // detection, unlike the script readers above, which use the ANSI default.
                using (StreamReader sr = new StreamReader(strFile))
                {
                    txt = sr.ReadToEnd();
                }
            }
            // The whole list text is logged. A missing file gives an empty string, which makes the
            // callers skip their dialog.
            log.InfoFormat("file:{0}, content :{1}", strFile, txt);
            return txt;

        }
        #endregion
        #region ProgressBar
        public void ShowProgressBar()
        {
            // The dispatcher's data-arrival flag is cleared before a bar with no prompt and a zero
            // timeout is shown.
            BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.IsDataComing = false;
            BaseForm.GetSystemDataHandler(guid).MainFormInstance.ShowBar(string.Empty, 0);
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="prompt"></param>
        /// <param name="timeout"></param>
        public void ShowProgressBar4Event(string eventID, string prompt, int timeout)
        {
            // Only this event's flag in IsDataComingDic is cleared, and the flags of other events
            // are left as they are.
            BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.IsDataComingDic[eventID] = false;
            BaseForm.GetSystemDataHandler(guid).MainFormInstance.ShowBar(prompt, timeout);
        }
        /// <summary>
        /// 用线程的方式来显示进度条
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="timeout"></param>
        public void ShowProgressBarText(string prompt, int timeout)
        {
            ProgressBarHandler pHandler = null;
            // Handlers are keyed by prompt text. A second call with the same prompt replaces the
            // entry, so CloseProgressBarText then reaches only the newest bar.
            lock (m_ProgressBarHandlerDic)
            {
                m_ProgressBarHandlerDic[prompt] = new ProgressBarHandler(guid);
                pHandler = m_ProgressBarHandlerDic[prompt];
            }
            // The bar is started after the lock is released, so other callers are not held while
            // it starts.
            pHandler.ThreadShowBar(prompt, timeout);
        }
        /// <summary>
        /// 脚本关闭进度条
        /// </summary>
        /// <param name="prompt"></param>
        public void CloseProgressBarText(string prompt)
        {
            ProgressBarHandler pHandler = null;
            lock (m_ProgressBarHandlerDic)
            {
                // An unknown prompt returns silently. A closed handler stays in the map until the
                // same prompt is shown again.
                if (!m_ProgressBarHandlerDic.ContainsKey(prompt))
                    return;
                pHandler = m_ProgressBarHandlerDic[prompt];
            }
            pHandler.CloseProgressBarForm();
        }
        #endregion
        #region 底层数据订阅或者注销
        /// <summary>
        /// 订阅底层数据
        /// </summary>
        /// <param name="requestString">request string</param>
        /// <param name="callBackFunction">callback function name</param>
        /// <returns>request id</returns>
        public int RegisterData(String requestString, String callBackFunction)
        {
            // -1 is returned when the callback is empty and no stored push ID is found for the
            // string.
            int iRequestID = -1;
            // A non-empty callback subscribes. An empty callback ends a shared push subscription
            // registered earlier under the same request string.
            if (callBackFunction != String.Empty)
            {
                DZHDataHandler tDZHDataHandler = new DZHDataHandler(this, callBackFunction);
                lock (DZHDataManager.GetInstance().DZHDataListenerDic)
                {
                    //当请求主推数据的情况下，requestString相同的不再重新注册，而是继续监听原始请求的主推数据回调结果
                    if (requestString.IndexOf("type=dyna") >= 0 && requestString.IndexOf("response_times=-1") >= 0)
                    {
                        //如果已经有了对应的请求串做监听，则字典里存在，可以复用请求ID。没有则需要重新注册并加入监听器。
                        if (m_requestStringDic.ContainsKey(requestString) && m_requestStringDic[requestString] > 0)
                        {
                            iRequestID = m_requestStringDic[requestString];
                            tDZHDataHandler.RequestID = iRequestID;
                        }
                        else
                        {
                            iRequestID = DZHDataManager.GetInstance().AsyncReqData(requestString, lua);
                            tDZHDataHandler.RequestID = iRequestID;
                            m_requestStringDic[requestString] = iRequestID;
                        }
                    }
                    else
                    {
                        iRequestID = DZHDataManager.GetInstance().AsyncReqData(requestString, lua);
                        tDZHDataHandler.RequestID = iRequestID;
                    }
                    // A new listener is added under the ID on every call, even when the ID was
                    // reused, so several callbacks can listen to one push request.
                    DZHDataManager.GetInstance().AddListener(iRequestID, tDZHDataHandler);
                }
            }
            else
            {
                // This branch runs outside the listener lock. It returns the stored ID and cancels
                // and forgets it only when the ID is positive.
                if (m_requestStringDic.ContainsKey(requestString))
                {
                    iRequestID = m_requestStringDic[requestString];
                    //当请求主推结果的时候，不注冲数据。iRequestID为大于0的正整数
                    if (iRequestID > 0)
                    {
                        DZHDataManager.GetInstance().CancelReq(iRequestID);
                        m_requestStringDic.Remove(requestString);
                    }
                }
            }
            return iRequestID;
        }
        /// <summary>
        /// 注销底层数据
        /// </summary>
        /// <param name="requestID"></param>
        public void UnRegisterData(int requestID)
        {
            // After cancelling, every map entry pointing at this ID is dropped, so a later
            // identical push string registers afresh.
            DZHDataManager.GetInstance().CancelReq(requestID);
            //主推数据停止后删除请求字符串与请求ID映射
            List<string> removelist = new List<string>();
            // Keys are collected first because removing entries from a Dictionary while
            // enumerating it throws.
            foreach (KeyValuePair<string, int> kp in m_requestStringDic)
            {
                if (kp.Value == requestID)
                {
                    string key = kp.Key;
                    removelist.Add(key);
                }
            }
            foreach (string key in removelist)
            {
                m_requestStringDic.Remove(key);
            }
        }
        /// <summary>
        /// 专门用于通知行情的注册
        /// </summary>
        /// <param name="requestString"></param>
        /// <returns></returns>
        public int StartPrice(string requestString)
        {
            // Subscribes with the fixed Lua callback name _OnPrice, sharing push IDs just as
            // RegisterData does.
            return RegisterData(requestString, "_OnPrice");
        }
        /// <summary>
        /// 专门用于通知行情的反注册
        /// </summary>
        /// <param name="requestID"></param>
        public void StopPrice(int requestID)
        {
            // Uses the same path as UnRegisterData, which also clears any shared push mapping for
            // the ID.
            UnRegisterData(requestID);
        }

        public string GetData(string requestString)
        {
            string errInfo = string.Empty;
            // Only the errInfo text reported by the synchronous request is returned to the script.
            DZHDataManager.GetInstance().SyncReqData(requestString, out errInfo);
            return errInfo;
        }
        #endregion
        #region 发送处理到指定UI控件

        /// <summary>
        /// 发送数据到指定UI控件
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool SendToUIControl(String targetScope, String eventID, Object obj)
        {
            // setTargetControls fills targetControlsDic for the scope. A failure or an empty list
            // makes the method return false without sending anything.
            if (!setTargetControls(targetScope, 0))
                return false;
            if (targetControlsDic[targetScope].Count <= 0)
                return false;
            // Only the first control of the scope receives data, and it is kept in the
            // targetControl field.
            targetControl = targetControlsDic[targetScope][0];
            // The control must implement both IEventListener and IDisplayGUIData, otherwise the
            // method returns false.
            if(!(targetControl is StrategyMonitor.Server.IEventListener))
                return false;
            if(!(targetControl is IDisplayGUIData))
                return false;
            IDisplayGUIData dUIData = targetControl as IDisplayGUIData;
            if (obj is string)
            {
                // A string is handled as command text by DTSTools.ProcCmdString, and that call's
                // result is returned.
                return DTSTools.ProcCmdString(dUIData, obj.ToString());
            }
            //Using class LuaValue
            else if (obj is LuaCLI.LuaValue)
            {
                // A LuaValue that holds no table returns false. Otherwise each message built from
                // the table is sent in turn.
                LuaCLI.LuaTable luatableLuaValue = (obj as LuaCLI.LuaValue).tableValue;
                if (luatableLuaValue == null)
                    return false;
                Dictionary<int, StrategyMonitor.Server.SSMessageContainer> dict = DTSTools.GetMsgFromLuaTable(eventID, obj as LuaCLI.LuaValue);
                foreach (StrategyMonitor.Server.SSMessageContainer sMsgContainer in dict.Values)
                {
                    dUIData.SendDataToDisplay(sMsgContainer);
                }
            }
            else if (obj is DataTable)
            {
                // copy each data row into a message container
                lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
                {
                    DataTable dt = obj as DataTable;
                    foreach (DataRow dr in dt.Rows)
                    {
                        StrategyMonitor.Server.SSMessageContainer sMsgContainer = new StrategyMonitor.Server.SSMessageContainer();
                        sMsgContainer.EventID = eventID;
                        foreach (DataColumn dc in dt.Columns)
                        {
                            sMsgContainer.FieldInfoDic[dc.ColumnName] = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                            sMsgContainer.FieldInfoDic[dc.ColumnName].FieldName = dc.ColumnName;
                            // String columns are typed Type_String and every other column
                            // Type_Double. An int column is therefore marked double, while the
                            // stored value stays the raw cell object.
                            sMsgContainer.FieldInfoDic[dc.ColumnName].FieldType = (int)(dc.DataType ==typeof(String) ? StrategyMonitor.Server.SSMessageContainer.FieldType.Type_String : StrategyMonitor.Server.SSMessageContainer.FieldType.Type_Double);
                            sMsgContainer.FieldInfoDic[dc.ColumnName].FieldValue = dr[dc.ColumnName];
                        }
                        dUIData.SendDataToDisplay(sMsgContainer);
                    }
                }
            }
            else
            {
                //通用兼容性处理
                StrategyMonitor.Server.SSMessageContainer sMsgContainer = new StrategyMonitor.Server.SSMessageContainer();
                sMsgContainer.RequestID = 0;
                sMsgContainer.EventID = eventID;
                StrategyMonitor.Server.SSMessageContainer.FieldInfo info = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                info.FieldName = eventID;
                info.FieldType = (int)StrategyMonitor.Server.SSMessageContainer.FieldType.Type_String;
                if (obj == null) obj = "";
                info.FieldValue = obj.ToString();
                sMsgContainer.FieldInfoDic[info.FieldName] = info;
                dUIData.SendDataToDisplay(sMsgContainer);
            }
            // True means the data was handed to the control; the results of SendDataToDisplay are
            // not checked.
            return true;
        }
        #endregion
        #region 释放内存
        public void SwapMemory()
        {
            IntPtr pHandle = LuaTools.GetCurrentProcess();
            // Passing -1 for both sizes asks Windows to trim the process working set, removing as
            // many pages as it can.
            LuaTools.SetProcessWorkingSetSize(pHandle, -1, -1);
            log.Debug("Call SwapMemory()");
        }
        #endregion
        #region 导入到.net的剪切区
        public void CopyToClipboard(string txt)
        {
            // Clipboard.SetText needs an STA thread and throws on a null or empty string.
            System.Windows.Forms.Clipboard.SetText(txt);
        }
        #endregion
    }
}
