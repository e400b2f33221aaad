/*
 * Starts SM processes from saved window layouts, uploads backtest reports, and passes text to
 * running SM windows. A layout comes from a per-user XML file under the startup folder or from an
 * environment's web service; for the web service, ProcessUnLogInStratParams turns Layout/Form
 * nodes into -OpenSM, -OpenDM, -OpenTM and -OpenLuaEditor arguments, each escaped by
 * EscapeQuotedArgument. Both paths end in StartOrUpdateVELRITOR, which only puts the launch
 * settings into the shared smQueue under its SyncRoot lock. UploadBackReport zips a report folder,
 * uploads it to each environment that knows the strategy and stores a copy beside the strategy's
 * gds file. The two messaging methods send strings through WM_COPYDATA.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using StrategyStudio.Common;
using System.IO;
using System.Xml;
using DesignView.Util;
using StrategyStudio.BLL;
using System.Diagnostics.CodeAnalysis;
using StrategyStudio.LuaMaker;
using System.Runtime.InteropServices;
using System.Data;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Generic;
using VELRITORInfo = ObdaNor.BRIVIFENGui.VELRITORInfo;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using AESHelper = LuaFrameWork.SystemFile.AESHelper;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// 主窗口
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class MainForm : DotNetMagicForm
    {
        #region SM启动处理
        /// <summary>
        /// Rebuilds SM launch arguments from the locally saved layout file and queues one
        /// StartOrUpdateVELRITOR request per SM form in it; obj is not read. Nothing happens when
        /// the layout file is absent.
        /// </summary>
        private void StartLocalSMLayout(object obj)
        {

            // The layout file name joins the upper-cased user ID with the file name part of
            // Strings.DTSLayOutConfig, so each user keeps a separate saved layout; a user ID of
            // "ab" gives "AB_" followed by that file name.
            String filename = Application.StartupPath + Strings.CommonPath + LogInfo.BRIVIFENUserID.ToUpper()
                + "_" + Path.GetFileName(Strings.DTSLayOutConfig);
            String configFile = Application.StartupPath + Strings.CommonConfigPath;
            // The configured executable path is stored relative to the startup folder and is only
            // checked once the layout file is known to exist.
            String path = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(configFile, "CommonConfig/VELRITORExeFilePath");
            if (File.Exists(filename))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(filename);
                    // SelectNodes on the document itself matches only a root element named Layout,
                    // so the outer loop runs at most once.
                    XmlNodeList root = xmlDoc.SelectNodes("Layout");
                    // Falls back to VELRITOR.exe in the startup folder when the configured path is
                    // empty or missing.
                    if (String.IsNullOrEmpty(path) || !File.Exists(path))
                    {
                        path = Application.StartupPath + "\\VELRITOR.exe";
                    }
                    // The executable check happens before any form is read, so a missing SM
                    // executable queues nothing at all and the user gets a single error box.
                    if (!File.Exists(path))
                    {
                        MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + path + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        log.Error("未找到SM可执行程序exe文件。\n请检查文件：\n" + path + "是否存在。");
                        return;
                    }

                    foreach (XmlNode formnode in root)
                    {

                        //判断有无Form节点
                        {
                            // Only forms whose name attribute is exactly SM are restarted here;
                            // other form kinds in the same layout are ignored.
                            XmlNodeList smNodeList = formnode.SelectNodes("Form[@name='SM']");
                            XmlNode cnode = null;
                            string companyCode = "";
                            foreach (XmlNode node in smNodeList)
                            {
                                cnode = node.SelectSingleNode("CompanyCode");
                                // A missing CompanyCode node gives an empty code, which selects
                                // the client-start branch below instead of an environment lookup.
                                companyCode = cnode == null ? string.Empty : cnode.InnerText;
                                StringBuilder param = new StringBuilder();
                            
                                {
                                    // The stored Parameters text is a format string that is filled
                                    // with the main-form handle and BRIVIFENHandle before it is
                                    // decrypted.
                                    string temp = string.Format(GetXmlNodeInnerText(node, "Tab/Parameters"), GlobalVariables.MainFormHandle.ToString(),
                                                                LogInfo.BRIVIFENHandle);
                                    temp = AESHelper.Decrypt(temp);
                                    param.Append(temp);
                                }
                                if (companyCode != string.Empty)
                                {
                                    DTSEnvironmentInfo dr = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
                                    // A form whose environment is not available is skipped, and
                                    // the loop goes on with the next SM form.
                                    if (dr.IsAvailable == false)
                                    {
                                        continue;
                                    }
                                    // Environment forms get the web start parameters for that
                                    // environment followed by its login type.
                                    param.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dr, StartType.Web));
                                    param.Append(string.Format(" -LoginType {0} ", dr.LoginType));
                                }
                                else
                                {
                                    // Forms without a company code are marked as client starts.
                                    param.Append(string.Format(" -StartType {0} ", StartType.Client.GetHashCode().ToString()));
                                }
                                // The main-form handle and BRIVIFENHandle are passed again as -h
                                // and -dzhh, after the decrypted saved parameters.
                                param.Append(string.Format(" -h {0} -dzhh {1} ", GlobalVariables.MainFormHandle.ToString(), LogInfo.BRIVIFENHandle));
                                // The user ID is passed as -dzhu only when the login type is not
                                // DTS.
                                if (GlobalVariables.LogInType != LogType.DTS)
                                {
                                    param.Append(string.Format("-dzhu {0} ", LogInfo.BRIVIFENUserID));
                                }
                                param.Append(string.Format("-IsLayout {0} ", "1"));
                                // The company code passed here becomes the first part of the queue
                                // key that StartOrUpdateVELRITOR builds, together with any -u user
                                // name found in param.
                                StartOrUpdateVELRITOR(companyCode,path, param.ToString(),
                                                    "启动上次异常结束SM进程，启动参数如下：\n" + param);

                            }

                        }                        
                    }
                }
                catch (Exception eStart)
                {
                    // Any exception, including a failed decryption, a malformed layout file or a
                    // failing environment lookup, ends the loop, so the SM forms after the failing
                    // one are not queued.
                    MessageBox.Show("启动上次保存Layout的SM程序失败，具体信息如下：\n" + eStart.Message, "启动Layout失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    log.Error("启动上次保存Layout的SM程序失败，具体信息如下：\n" + eStart.Message);
                }
            }
        }

        /// <summary>
        /// Restores the SM layout saved on the server for one environment; obj must be a
        /// DTSEnvironmentInfo, and an environment whose IsNull is set is ignored.
        /// </summary>
        private void StartSMProcess(object obj)
        {
            DTSEnvironmentInfo drCompany = (DTSEnvironmentInfo)obj;
            if (drCompany.IsNull)
            {
                return;
            }
            String configFile = Application.StartupPath + Strings.CommonConfigPath;
            String path = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(configFile, "CommonConfig/VELRITORExeFilePath");

            #region 恢复上次保存的账户布局

            try
            {
                // The environment's web service is registered before use, so that the indexer
                // lookups below can find it by URL.
                WebServices.Instance.AddServicesInstance(drCompany.WebServicesURL);
                // An empty TestOrProduction becomes -1 and falls to the default case; a
                // non-numeric value makes int.Parse throw, which the catch below only logs.
                int proOrTest = string.IsNullOrEmpty(drCompany.TestOrProduction) ? -1 : int.Parse(drCompany.TestOrProduction);
                string drCompanyURL = drCompany.WebServicesURL;
                string drCompanyDTSUserID = drCompany.DTSUserID;
                string drCompanyCompanyCode = drCompany.CompanyCode;
                string drCompanyIP = drCompany.DTSHostIPPort;
                // Only the first host entry before a ';' is used, and it must have at least three
                // ':'-separated parts, otherwise indexing ips throws and the error is logged.
                string ip = drCompanyIP.Split(new[] { ';' })[0];
                string[] ips = ip.Split(new[] { ':' });
                // For company code C01 and first host entry "hostA:p1:p2" the key is
                // "C01_hostA_p1_p2", which together with the DTS user ID picks the saved layout on
                // the server.
                string envKey = drCompanyCompanyCode + "_" + ips[0] + "_" + ips[1] + "_" + ips[2];
                string resultTable = string.Empty;
                // Production (1) and test (2) take identical steps; any other value restores
                // nothing.
                switch (proOrTest)
                {
                    case 1://生产
                        {
                            
                            // A URL with no registered service ends the method quietly, with no
                            // message and no log entry.
                            if (WebServices.Instance[drCompanyURL] == null)
                            {
                                return;
                            }
                            // The service returns the layout as XML text; an empty result means
                            // nothing was saved and no process is queued.
                            resultTable = WebServices.Instance[drCompanyURL].GetFormLayout(envKey, drCompanyDTSUserID);
                            if (!string.IsNullOrEmpty(resultTable))
                            {
                                string prefix = AppendEnvrionmentStartParam(drCompany);
                                string param = ProcessUnLogInStratParams(drCompanyDTSUserID, resultTable);
                                // An empty argument string means the layout holds no SM, DM, TM or
                                // Lua forms, so no process is queued.
                                if (!string.IsNullOrEmpty(param))
                                {
                                    // The final argument is the environment prefix, then the
                                    // -Open... groups, then -IsLayout 1.
                                    param = prefix + param + " -IsLayout 1";
                                    StartOrUpdateVELRITOR(drCompany.CompanyCode,path, param,
                                                            "启动券商免登录环境ID为的保存Layout的SM进程，启动参数如下：\n" + param);
                                }
                            }
                        }
                        break;
                    // Same steps as the production case, against the same service URL.
                    case 2://测试
                        {
                            if (WebServices.Instance[drCompanyURL] == null)
                            {
                                return;
                            }
                            resultTable = WebServices.Instance[drCompanyURL].GetFormLayout(envKey, drCompanyDTSUserID);
                            if (!string.IsNullOrEmpty(resultTable))
                            {
                                string prefix = AppendEnvrionmentStartParam(drCompany);
                                string param = ProcessUnLogInStratParams(drCompanyDTSUserID, resultTable);
                                if (!string.IsNullOrEmpty(param))
                                {
                                    param = prefix + param + " -IsLayout 1";
                                    StartOrUpdateVELRITOR(drCompany.CompanyCode,path, param,
                                                            "启动券商免登录环境ID为的保存Layout的SM进程，启动参数如下：\n" + param);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the user sees nothing.
                log.Error(ex.Message);
            }
            #endregion
        }



        /// <summary>
        /// Builds the shared start-argument prefix for a web environment: the -h and -dzhh handles,
        /// -dzhu for non-DTS logins, the environment parameters and the login type, each group with
        /// the spacing shown so the pieces can be concatenated directly.
        /// </summary>
        private string AppendEnvrionmentStartParam(DTSEnvironmentInfo dr)
        {           
            StringBuilder param = new StringBuilder();
            param.Append(string.Format(" -h {0} -dzhh {1} ", GlobalVariables.MainFormHandle.ToString(), LogInfo.BRIVIFENHandle));
            if (GlobalVariables.LogInType != LogType.DTS)
            {
                param.Append(string.Format("-dzhu {0} ", LogInfo.BRIVIFENUserID));
            }
            param.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dr, StartType.Web));
            param.Append(string.Format(" -loginType {0} ", dr.LoginType));
            return param.ToString();
        }

        /// <summary>
        /// Converts a saved layout XML string into command-line groups, one quoted group per form
        /// kind present, in the order SM, DM, TM and Lua. Entries inside a group are separated by
        /// ';' and their fields by ','; a kind with no forms adds nothing, and a layout with no
        /// forms gives an empty string. Malformed XML makes Load throw to the caller.
        /// </summary>
        private string ProcessUnLogInStratParams(string userID, string startSMParam)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading the layout text cannot make the parser fetch external
            // resources such as a DTD.
            xmlDoc.XmlResolver = null;
            using (StringReader stringReader = new StringReader(startSMParam))
            {
                xmlDoc.Load(stringReader);
            }
            StringBuilder returnStr = new StringBuilder();
            XmlNodeList smNodeList = xmlDoc.SelectNodes("Layout/Form[@name='SM']");

            if (smNodeList.Count > 0)
            {
                returnStr.Append(" -OpenSM \"");
            }
            // The start index is taken after the opening quote, so only the group's contents are
            // escaped and the quote itself stays unescaped.
            int smStart = returnStr.Length;
            // Each SM entry has 13 fields: ClientMode, PID, PortfolioCode, SID, StrategyName, VID,
            // the user ID, StrategyGUID, StrategyUserVersion, X, Y, W and H; missing sub-nodes
            // give empty fields, and a missing ClientMode gives "3".
            foreach (XmlNode smnode in smNodeList)
            {
                string clientMode = GetXmlNodeInnerText(smnode, "ClientMode");                
                returnStr.Append(clientMode);//ClientMode
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/PID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/PortfolioCode"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/SID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/StrategyName"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/VID"));
                returnStr.Append(",");
                // The user ID comes from the caller, not from the layout, so all entries in the
                // group carry the same user.
                returnStr.AppendFormat("{0},", userID);
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/StrategyGUID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Tab/StrategyUserVersion"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "X"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "Y"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "W"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(smnode, "H"));
                // For client modes 3 and 11 seven more fields are appended, six empty and a final
                // "1", so such an entry has 20 fields; other modes keep 13.
                if (clientMode == "3" || clientMode == "11")//3 不按组合账户投资 11 单标的不需要组合账户名称
                {
                    returnStr.Append(",,,,,,,1");
                }
                returnStr.Append(";");
            }
            if (smNodeList.Count > 0)
            {
                // Removing the trailing ';' before escaping keeps it out of the quoted value;
                // escaping first would not change it, but the order keeps the closing quote right
                // after the last field.
                returnStr = returnStr.Remove(returnStr.Length - 1, 1);
                EscapeQuotedArgument(returnStr, smStart);
                returnStr.Append("\" ");
            }
            // DM entries have 12 fields: ClientMode, PID, PortfolioCode, SID, StrategyName, VID,
            // the user ID, an empty field, X, Y, W and H.
            XmlNodeList dmNodeList = xmlDoc.SelectNodes("Layout/Form[@name='DM']");
            if (dmNodeList.Count > 0)
            {
                returnStr.Append(" -OpenDM \"");
            }
            int dmStart = returnStr.Length;
            foreach (XmlNode dmnode in dmNodeList)
            {

                string clientMode = GetXmlNodeInnerText(dmnode, "ClientMode");
                returnStr.Append(clientMode);//ClientMode
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Tab/PID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Tab/PortfolioCode"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Tab/SID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Tab/StrategyName"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Tab/VID"));
                returnStr.Append(",");
                returnStr.AppendFormat("{0},", userID);
                // AppendFormat has already added a comma after the user ID, so this comma leaves
                // the eighth field empty.
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "X"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "Y"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "W"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(dmnode, "H"));
                returnStr.Append(";");
            }
            if (dmNodeList.Count > 0)
            {
                returnStr = returnStr.Remove(returnStr.Length - 1, 1);
                EscapeQuotedArgument(returnStr, dmStart);
                returnStr.Append("\" ");
            }
            // TM entries use the DM field layout and add the user ID once more as a thirteenth
            // field.
            XmlNodeList tmNodeList = xmlDoc.SelectNodes("Layout/Form[@name='TM']");
            if(tmNodeList.Count > 0)
            {
                returnStr.Append(" -OpenTM \"");
            }
            int tmStart = returnStr.Length;
            foreach (XmlNode tmnode in tmNodeList)
            {
                string clientMode = tmnode.SelectSingleNode("ClientMode").InnerText;
                returnStr.Append(clientMode);//ClientMode
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Tab/PID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Tab/PortfolioCode"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Tab/SID"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Tab/StrategyName"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Tab/VID"));
                returnStr.Append(",");
                returnStr.AppendFormat("{0},", userID);
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "X"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "Y"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "W"));
                returnStr.Append(",");
                returnStr.Append(GetXmlNodeInnerText(tmnode, "H"));
                returnStr.Append(",");
                returnStr.Append(userID);
                returnStr.Append(";");
            }

            if (tmNodeList.Count > 0)
            {
                returnStr = returnStr.Remove(returnStr.Length - 1, 1);
                EscapeQuotedArgument(returnStr, tmStart);
                returnStr.Append("\" ");
            }

            #region Lua编辑器需要打开的账户的SM和策略页
            // Lua editor forms yield one entry per Tab node, not per form, so a form with three
            // tabs gives three entries sharing that form's X, Y, W and H.
            XmlNodeList luaNodeList = xmlDoc.SelectNodes("Layout/Form[@name='Lua']");
            if (luaNodeList.Count > 0)
            {
                returnStr.Append(" -OpenLuaEditor \"");
            }
            int luaStart = returnStr.Length;
            
            foreach (XmlNode luanode in luaNodeList)
            {
                XmlNodeList luaTabNodeList = luanode.SelectNodes("Tab");
                foreach (XmlNode luaTabNode in luaTabNodeList)
                {
                    // Every Lua entry starts with the fixed client mode 4, in the place where the
                    // other groups put ClientMode.
                    returnStr.Append("4");
                    returnStr.Append(",");
                    if (luaTabNode == null)
                    {
                        returnStr.Append(GetXmlNodeInnerText(luanode, "X"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "Y"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "W"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "H"));
                    }
                    else
                    {
                        //判断SID节点是否存在，如果不存在则获取FN节点值，用于兼容较早的版本
                        if (luaTabNode.SelectSingleNode("SID") != null)//SID
                        {
                            returnStr.Append(GetXmlNodeInnerText(luaTabNode, "SID"));
                        }
                        else if (luanode.SelectSingleNode("Tab/FN") != null)//兼容较老的版本
                        {
                            returnStr.Append(GetXmlNodeInnerText(luaTabNode, "FN"));
                        }
                        returnStr.Append(",");
                        // The third field is always empty for Lua entries.
                        returnStr.Append("");
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luaTabNode, "VID"));
                        returnStr.Append(",");
                        // The fifth field is the fixed single-target type 1.
                        returnStr.Append("1");//单标的类型
                        returnStr.Append(",");
                        returnStr.Append(userID);
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "X"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "Y"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "W"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luanode, "H"));
                        returnStr.Append(",");
                        returnStr.Append(GetXmlNodeInnerText(luaTabNode, "PID"));
                    }
                    // The user ID is already the sixth field, so a tab entry ends with PID as its
                    // eleventh field, where the Lua editor's start reads the portfolio.
                    returnStr.Append(";");
                }
            }
            if (luaNodeList.Count > 0)
            {
                returnStr = returnStr.Remove(returnStr.Length - 1, 1);
                EscapeQuotedArgument(returnStr, luaStart);
                returnStr.Append("\" ");
            }
            
            #endregion
            // With one DM form only, the result reads like ` -OpenDM
            // "3,P1,C1,S1,N1,V1,u1,,0,0,800,600" `, each group beginning with a space and ending
            // with a quote and a space.
            return returnStr.ToString();
        }

        /// <summary>
        /// Rewrites everything from start to the end of builder so that it reads back as one
        /// literal argument inside double quotes under the usual Windows command-line rules:
        /// backslashes are doubled only when a quote follows them, and each quote gets one escaping
        /// backslash.
        /// </summary>
        private static void EscapeQuotedArgument(StringBuilder builder, int start)
        {
            string content = builder.ToString(start, builder.Length - start);
            // The tail is copied out first and the builder cut back to start, so the escaped text
            // replaces the original in place.
            builder.Length = start;
            int backslashes = 0;
            foreach (char c in content)
            {
                // Backslashes are only counted here, because how many to write depends on the next
                // character.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Before a quote the run is doubled and one more is added: in text a\"b the
                    // run of one backslash becomes three, giving a\\\"b, so the parser yields the
                    // backslash and the quote literally.
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Before any other character the run is written unchanged, since backslashes
                    // not followed by a quote are taken literally.
                    builder.Append('\\', backslashes);
                }
                builder.Append(c);
                backslashes = 0;
            }
            // A run at the very end is doubled because the closing quote is appended right after
            // it; C:\dir\ becomes C:\dir\\ so that its last backslash does not escape the closing
            // quote.
            builder.Append('\\', backslashes * 2);
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath subNodeName under node; when
        /// nothing matches, ClientMode defaults to "3" and every other name to an empty string.
        /// </summary>
        private string GetXmlNodeInnerText(XmlNode node, string subNodeName)
        {
            if (node.SelectSingleNode(subNodeName) == null)
            {
                if (subNodeName == "ClientMode")//Tab节点中的客户类型必须有
                {
                    return "3";//组合账户默认不受限
                }
                else
                {
                    return "";
                }
            }
            // The XPath query runs twice, once for the null check and once for the text; the inner
            // text includes the text of all descendants.
            return node.SelectSingleNode(subNodeName).InnerText;
        }
        #endregion

        #region 读取上传以及加载回测报告
        /// <summary>
        /// Zips a backtest report folder, uploads it to the environments holding the strategy,
        /// copies it into the strategy's TestReport folder and updates the gds file. Params must be
        /// a Dictionary&lt;string, string&gt; carrying the seven keys read below; problems are
        /// logged, never shown to the user.
        /// </summary>
        private void UploadBackReport(object Params)
        {
            log.Error("开始写回测报告。");
            Dictionary<string, string> p = Params as Dictionary<string, string>;
            // A dictionary with fewer than four entries is rejected.
            if (p == null || p.Count < 4)
            {
                log.Error("上传回测报告时，SM预览程序传递的参数不正确。");
                return;
            }
            string strategyGUID = p["strategyGUID"];
            string strategyVersion = p["strategyVersion"];
            string reportPath = p["reportPath"];
            string strategyPath = p["strategyPath"];
            string dtsUserID = p["dtsUserID"];
            string clientMode = p["clientMode"];
            string companyCode = p["companyCode"];
            log.InfoFormat("report path :{0}", reportPath);
            //如果报告的目录不存在，则退出程序。
            if (string.IsNullOrEmpty(reportPath) || (!Directory.Exists(reportPath)))
            {
                log.Error("回测报告路径为空，或者路径不存在。");
                return;
            }
            // Only the part before the first ';' is used, and the gds file is taken to share its
            // folder's name: "D:\S\Alpha;rest" becomes "D:\S\Alpha\Alpha.gds".
            strategyPath = strategyPath.Split(new[] { ';' })[0];
            strategyPath = strategyPath + "\\" + Path.GetFileName(strategyPath) + ".gds";              //策略gds文件完整路径
            log.Info("策略gds文件路径：" + strategyPath);
            // Temporary folder and zip are named by strategy GUID and version, so for GUID G and
            // version 3 they are ...\G_3 and ...\G_3.zip.
            string tempDirectory = Application.StartupPath + Strings.TempFilePath + strategyGUID + "_" + strategyVersion;
            string tempFileName = tempDirectory + ".zip";      //待上传的压缩包路径

            // The outer finally removes the temporary folder and zip on every exit from this try,
            // including the early returns inside it; the checks above return before any temporary
            // file exists.
            try
            {

                try
                {
                    #region 压缩X目录

                    // Leftovers from an earlier run with the same GUID and version are deleted
                    // first, so the zip holds only this report's files.
                    if (Directory.Exists(tempDirectory))
                    {
                        CommonFunction.DeleteDirectoryWithReadOnlyFile(tempDirectory);//删除压缩文件夹
                    }
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);//删除已存在文件。
                    }
                    Directory.CreateDirectory(tempDirectory);
                    // The report is copied before zipping, so the original folder is never changed
                    // or locked by the zip step.
                    CommonFunction.CopyDirectory(reportPath, tempDirectory);//将文件夹拷贝到临时目录
                    ZipHelper ziper = new ZipHelper();
                    bool retZip = ziper.ZipFileDictory(tempDirectory, tempFileName, string.Empty);
                    if (!retZip)
                    {
                        log.Error("压缩目录回测报告" + reportPath + "失败：策略GUID:" + strategyGUID + ",策略版本号：" + strategyVersion + "。\n");
                        return;
                    }

                    //检查压缩包中是否有文件。
                    byte[] files;
                    // The whole zip is read into memory because the upload calls take the file
                    // contents as a byte array.
                    using (FileStream fs = File.OpenRead(tempFileName))
                    {
                        files = new byte[fs.Length];
                        fs.Read(files, 0, files.Length);
                        fs.Seek(0, SeekOrigin.Begin);
                    }
                    if (files == null)
                    {
                        log.Error("回测报告" + reportPath + "为空目录：策略GUID:" + strategyGUID + ",策略版本号：" + strategyVersion + "。\n");
                        return;
                    }
                    #endregion

                    #region 插入服务器中，并更新MT_MENU中策略的回测路径

                    StrategyNode dr = new StrategyNode();
                    // ipKey collects service URLs to upload to; each URL is added only once, so no
                    // environment receives the report twice from the loop below.
                    List<string> ipKey = new List<string>(); //加入库中的连接，防止重复发送
                    // The GDSFile is built from the path derived from the report parameters; its
                    // file name is set again before the gds update below.
                    GDSFile gdsfile = new GDSFile(strategyPath);
                    string drInUrl = string.Empty;                 

                    DTSEnvironmentInfo dr2;
                    bool result;
                    StrategyManager strategyMgr;

                    // Client mode 11 (single-target backtest) uploads first to the environment
                    // named by companyCode, using the GUID and version passed in, then looks the
                    // strategy up by GUID to find its gds path.
                    if (clientMode == "11")//单标的回测
                    {
                        dr2 = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
                        if (dr2.IsNull)
                        {
                            log.Info("未能找到要将后台回测报告提交到companyCode为:" + companyCode + "的环境。");
                            return;
                        }
                        #region 给服务器提交报告
                        
                        try
                        {
                            // Remembering this URL makes the later upload loop skip it, so the
                            // single-target environment gets exactly one upload.
                            drInUrl = dr2.WebServicesURL;
                            ipKey.Add(dr2.WebServicesURL);
                            log.Info("开始向环境" + dr2.WebServicesURL + "提交后台回测报告。");
                            // A failed or throwing upload here is only logged; the method still
                            // continues to the other environments.
                            result = WebServices.Instance[dr2.WebServicesURL].BackTestUpload(strategyGUID, strategyVersion, files, Path.GetFileName(tempFileName));
                            if (result)
                            {
                                log.Info("向服务器" + dr2.WebServicesURL + "提交后台回测报告" + tempFileName + "成功。");
                            }
                            else
                            {
                                log.Error("向服务器" + dr2.WebServicesURL + "提交后台回测报告" + tempFileName + "失败。");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("向服务器" + dr2.WebServicesURL + "提交后台回测报告" + tempFileName + "失败。具体信息如下：" + ex.Message);
                        }
                        #endregion

                        #region 获取策略gds全路径
                        strategyMgr = new StrategyManager();
                        // When no strategy matches the GUID the method stops here, after the first
                        // upload, with no local copy and no gds update.
                        dr = strategyMgr.GetStrategyInfoByStrategyGuid(strategyGUID, true);
                        if (dr.IsNUll)
                        {
                            return;
                        }
                        // strategyPath now points at the strategy's own gds file, which decides
                        // where the TestReport copy is written.
                        strategyPath = dr.FullPath;
                        #endregion
                    }
                    else//策略回测，gds文件与回测目录为同一环境
                    {
                        // In strategy backtest mode the strategy node comes from the gds file in
                        // the report's environment.
                        dr = gdsfile.GetStrategyInfoByGDSFile();
                    }

                    #region 给其他服务器提交报告
                    DataTable serviceTable;
                    // Every known environment is asked whether it has a strategy with this GUID;
                    // one that answers with at least one row is added to ipKey, and any exception
                    // for one environment, including a missing service entry, is logged and the
                    // loop goes on.
                    foreach (DTSEnvironmentInfo item in EnvironmentManager.EnvironmentList)
                    {
                        try
                        {
                            serviceTable = WebServices.Instance[item.WebServicesURL].StrategyGetByStrategyGUID(strategyGUID);
                            if (serviceTable == null || serviceTable.Rows.Count < 1)
                            {
                                continue;
                            }
                            if (!ipKey.Contains(item.WebServicesURL))
                            {
                                ipKey.Add(item.WebServicesURL);
                            }
                            if (serviceTable != null)
                            {
                                serviceTable.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }
                    #endregion
                    #endregion

                    #region 给最初的服务器提交报告（策略回测gds文件没有找到情况下）

                    // The count includes the single-target environment added earlier, even though
                    // the loop skips it.
                    log.Info("共有：" + ipKey.Count + "个环境可以提交。");
                    foreach (string ip in ipKey)
                    {
                        // Only the single-target environment already uploaded to is skipped; in
                        // strategy mode drInUrl stays empty and no URL is skipped.
                        if (drInUrl == ip) //已向该服务器提交
                        {
                            continue;
                        }
                        try
                        {
                            log.Info("开始向环境" + ip + "提交回测报告。");
                            // These uploads use the GUID and version from the strategy node, not
                            // the values passed in Params.
                            result = WebServices.Instance[ip].BackTestUpload(dr.StrategyGuid, dr.Version,
                                                                     files, Path.GetFileName(tempFileName));
                            if (result)
                            {
                                log.Info("向服务器" + ip + "提交回测报告" + tempFileName + "成功。");
                            }
                            else
                            {
                                log.Error("向服务器" + ip + "提交回测报告" + tempFileName + "失败。");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("向服务器" + ip + "提交回测报告" + tempFileName + "失败。具体信息如下：" + ex.Message);
                        }
                    }
                    #endregion 

                    #region 将压缩文件拷贝到 回测报告目录下的TestReport目录下。

                    // Without a gds path the report is uploaded but not kept locally.
                    if (string.IsNullOrEmpty(strategyPath))
                    {
                        return;
                    }

                    string strategyFolder = Path.GetDirectoryName(strategyPath);
                    if (!Directory.Exists(strategyFolder))
                    {
                        return;
                    }

                    string reportDir = strategyFolder + "\\" + Strings.TestReport;                 //回测报告目录
                    // The local copy goes to <strategy
                    // folder>\<Strings.TestReport>\<GUID>_<version>, the zip's name without its
                    // extension.
                    string testReportPath = reportDir + "\\" + Path.GetFileNameWithoutExtension(tempFileName); //回测报告总目录
                    // Creating the folder, deleting the old copy and copying the new one all
                    // happen under ReportClock, so concurrent uploads for the same strategy cannot
                    // interleave these steps.
                    lock (GlobalVariables.ReportClock)
                    {
                        if (!Directory.Exists(reportDir))
                        {
                            Directory.CreateDirectory(reportDir);
                        }

                        if (Directory.Exists(testReportPath))
                        {
                            CommonFunction.DeleteDirectoryWithReadOnlyFile(testReportPath);//删除当前回测报告目录
                        }
                        // The unzipped files are copied, replacing any earlier report for the same
                        // GUID and version.
                        CommonFunction.CopyDirectory(tempDirectory, testReportPath); //拷贝压缩前的文件
                    }

                    // Setting the file name again makes the update write to the gds file that
                    // strategyPath now names, which in single-target mode differs from the one
                    // used to build gdsfile.
                    gdsfile.GDSFileName = strategyPath;
                    {
                        // The gds file records the report folder for the node's version; a false
                        // result is only logged.
                        bool isUpdated = gdsfile.UpdateStrategyTestReport(dr.Version, testReportPath);//跟新gds中的测试报告路径
                        if (isUpdated)
                        {
                            log.Info("保存策略" + dr.StrategyGuid + "回测报告成功,路径：" + testReportPath);
                        }
                        else
                        {
                            log.Info("保存策略" + dr.StrategyGuid + "回测报告失败。");
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    log.Error("提交回测报告失败，具体信息如下：\n" + ex.Message);
                }
            }
            finally
            {
                // Cleanup failures are logged and swallowed so they cannot hide the outcome of the
                // upload.
                try
                {
                    if (Directory.Exists(tempDirectory))
                    {
                        CommonFunction.DeleteDirectoryWithReadOnlyFile(tempDirectory);//删除压缩文件夹
                    }
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);//删除已存在文件。
                    }
                }
                catch (Exception ex)
                {
                    log.Error("删除临时文件失败，具体信息如下：" + ex.Message);
                }
            }
        }

       #endregion

        #region 向DTSSM发送消息
        /// <summary>
        /// 遍历Data\VelritorEnvironment下的临时保存环境信息的文件
        /// 继而找到所有正在运行的DTSSM窗口
        /// 向每个窗口发送获取策略配置文件目录的请求
        /// </summary>
       
        public void SendMessageToVELRITOR()
        {
            // Collects SM window handles from every XML file in Data\VelritorEnvironment and sends
            // each one a WM_COPYDATA request carrying this form's handle; the folder is created
            // when missing, and with no files nothing is sent.
            List<IntPtr> processHandle = new List<IntPtr>();
            XmlDocument doc = new XmlDocument();
            if (!Directory.Exists(Application.StartupPath + "\\Data\\VelritorEnvironment\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\Data\\VelritorEnvironment\\");
            }
            string[] all = Directory.GetFiles(Application.StartupPath + "\\Data\\VelritorEnvironment\\");
            bool loadSuccess;
            foreach (string filePath in all)
            {
                loadSuccess = false;
                if (File.Exists(filePath))
                {
                    try
                    {
                        // One XmlDocument is reused for every file, and a file that fails to load
                        // is logged and gives no handles.
                        doc.Load(filePath);
                        loadSuccess = true;
                    }
                    catch(Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                if (loadSuccess)
                {
                    XmlElement root = doc.DocumentElement;
                    if (root != null)
                    {
                        // Each child element of the root stands for one running SM and must carry
                        // its ControlBarHandle as a decimal Int32; an entry that fails to parse is
                        // logged and skipped.
                        foreach (XmlNode item in root.ChildNodes)//每个item对应一个已经启动的Dtssm可执行程序
                        {
                            try
                            {
                                XmlElement ele = item as XmlElement;
                                string par = ele.GetAttribute("ControlBarHandle");
                                IntPtr handle = new IntPtr(Int32.Parse(par));
                                processHandle.Add(handle);
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }

                        }
                    }

                }
                foreach (IntPtr item in processHandle)
                {
                    // The receiver gets this form's handle before the request text, so it can tell
                    // which window asked.
                    string argument = GlobalVariables.MainFormHandle.ToString()
                                      + ",get current VELRITOR info";

                    // StringToHGlobalUni allocates UTF-16 text in unmanaged memory, which the
                    // target process reads through the message.
                    IntPtr ptrSendData = Marshal.StringToHGlobalUni(argument);
                    MethodFormCppDll.COPYDATASTRUCT cd;
                    // dwData 1000 marks this as the request for current SM information;
                    // UpdateVELRITORArgument uses 1003.
                    cd.dwData = (IntPtr)1000;
                    // cbData counts two bytes per character and leaves out the terminating null: a
                    // handle of 1234 gives a 30-character string and 60 bytes.
                    cd.cbData = ((argument.Length) * 2);
                    cd.lpData = ptrSendData;
                    UIntPtr result;
                    // The call waits at most 5000 ms per window and its result is not read, so an
                    // unresponsive SM delays the loop but does not stop it.
                    MethodFormCppDll.SendMessageTimeout(item, 74u, // WM_COPYDATA
                                                                 0, ref cd, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out result);   // 调用SendMessage发送消息
                    // The buffer is freed only after the send returns, because the receiver reads
                    // it while handling WM_COPYDATA.
                    Marshal.FreeHGlobal(ptrSendData);

                }

            }
        }

        /// <summary>
        /// 在DTSSM预览界面变化时，发送消息过去，让DTSSM更新当前连接DTSSM界面的字符串。
        /// </summary>
        /// <param name="cacheEnvironmentDic">已经启动的DTSSM的环境信息词典</param>
        /// <param name="environment">需要变更环境的环境代码</param>
        /// <param name="argument">变更的字符串参数</param>
        /// <param name="logInfo">日志信息</param>
        public void UpdateVELRITORArgument(Dictionary<String, VELRITORInfo> cacheEnvironmentDic, string environment,
                                        string argument, string logInfo)
        {
            // Sends an updated argument string to the SM registered under environment in
            // cacheEnvironmentDic; an unknown key or a zero handle means nothing is sent.
            log.InfoFormat(logInfo);
            IntPtr handle = IntPtr.Zero;
            if (cacheEnvironmentDic.ContainsKey(environment))
            {
                handle = cacheEnvironmentDic[environment].MainControlBarHandle;
            }
            if (handle == IntPtr.Zero)
            {
                return;
            }
            IntPtr ptrSendData = Marshal.StringToHGlobalUni(argument);
            MethodFormCppDll.COPYDATASTRUCT cd;
            // dwData 1003 marks the text as an argument update rather than an information request.
            cd.dwData = (IntPtr)1003;
            // As in the request above, the byte count is two per UTF-16 character without the
            // terminating null.
            cd.cbData = ((argument.Length) * 2);
            cd.lpData = ptrSendData;
            log.InfoFormat("companyCode:{0},handle:{1}", environment, handle);
            UIntPtr result;
            // The send waits up to 5000 ms; the buffer is freed only after it returns.
            MethodFormCppDll.SendMessageTimeout(handle, 74u, // WM_COPYDATA
                                                         0, ref cd, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out result);   // 调用SendMessage发送消息
            Marshal.FreeHGlobal(ptrSendData);
        }

        /// <summary>
        /// Builds the queue key and settings for an SM launch or update and enqueues them on
        /// smQueue; no process is started here. A null companyCode is treated as empty.
        /// </summary>
        public static void StartOrUpdateVELRITOR(string companyCode, string filePath, string argument, string logInfo)
        {
            if (string.IsNullOrEmpty(companyCode))
            {
                companyCode = "";
            }
            // The user name is the text after the first "-u " found without regard to case, and it
            // must be followed by a space, otherwise Substring throws.
            int index = argument.ToLower().IndexOf("-u ");
            string userName = "";
            if (index >= 0)
            {
                string toIndex = argument.ToLower().Substring(index + 3);
                int toEndIndex = toIndex.IndexOf(' ');
                // The search runs on a lower-cased copy but the name is cut from the original, so
                // its case is kept: "... -U Trader1 -h 5" gives Trader1.
                userName = argument.Substring(index + 3, toEndIndex);
            }
            // The key joins company code and user name, so company C01 with user Trader1 gives
            // "C01_Trader1"; with no -u the key ends in "_".
            string environmentKey = companyCode + "_" + userName;
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("environmentKey", environmentKey);
            paramDic.Add("dtsUserID", userName);
            paramDic.Add("companyCode", companyCode);
            paramDic.Add("filePath", filePath);
            paramDic.Add("argument", argument);
            paramDic.Add("logInfo", logInfo);
            // The queue is locked on its SyncRoot because callers may enqueue from different
            // threads.
            lock (smQueue.SyncRoot)
            {
                smQueue.Enqueue(paramDic);
            }
        }

        #endregion
    }
}
