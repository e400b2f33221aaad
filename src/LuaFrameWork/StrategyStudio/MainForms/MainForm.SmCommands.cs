/*
 * Entry points for web-triggered actions that start, back-test, edit, stop and download strategies
 * run by VELRITOR processes. Most start by requiring a non-empty LogInfo.DZHUserID and looking up
 * the broker environment, refusing expired ones. The start paths resolve the VELRITOR executable,
 * build a command line with a quoted -OpenSM value, and pass it to StartOrUpdateVELRITOR under the
 * environment's company code. When a strategy is not stored locally, the private DownLoadGDSFile
 * fetches, unzips, copies and registers it, asking the user for a folder and category. Stopping
 * and fund-account certification send a UTF-16 string by WM_COPYDATA to the handles of running
 * processes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Crownwood.DotNetMagic.Forms;
using DesignView;
using DesignView.CustomControls;
using DesignView.Util;
using ZentaTix.Admin.Windows;
using ZentaTix.Admin.Windows.Module.UserDesign;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using log4net;
using Microsoft.Win32;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.LuaMaker;
using StrategyStudio.Model;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using StrategyRunMode = LuaFrameWork.LocalLuaVM.StrategyRunMode;
using ZipHelper = StrategyStudio.Common.ZipHelper;

namespace StrategyStudio.MainForms {
    public partial class MainForm : DotNetMagicForm {
        /// <summary>  
        /// 窗口认证-资金账号
        /// </summary>  
        /// <param name="dtsSystemID"></param>  
        public void CertificateInvestor(String dtsSystemID) {
            // An expired environment ends here with an information box and no exception, unlike
            // the web start methods, which throw.
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if  (!environment.IsAvailable) {
                log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                MessageBox.Show("环境" + environment.DTSHostName + "已经过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // An empty list means no VELRITOR main window is found for this environment, so a
            // login is started instead and the method returns; this call does not send the
            // certification after that login.
            List<IntPtr> ptrList = CommonFunction.GetEnvironmentVELRITORMainControlBars(environment);
            if (ptrList.Count == 0) {
                log.Info("未能找到环境" + environment + "的DTSSM进程，请重新登录。");
                LoginVELRITOR(dtsSystemID);
                return;
            }
            //发送资金认证
            String handleValue = GlobalVariables.MainFormHandle.ToString();

            // The payload is this application's main window handle as decimal text, tagged with
            // dwData 9. cbData counts UTF-16 bytes without the terminating null: a handle of
            // "1312" is 4 chars, so cbData is 8.
            MethodFormCppDll.COPYDATASTRUCT cdb;
            cdb.dwData = (IntPtr)9;
            cdb.cbData = handleValue.Length * 2;
            cdb.lpData = Marshal.StringToHGlobalUni(handleValue);


            // Every window found gets the same structure; SendMessage waits until that window has
            // handled the message before the next one is sent.
            foreach (IntPtr ptrItem in ptrList) {
                MethodFormCppDll.SendMessage(ptrItem, WM_COPYDATA, 0, ref cdb);
                log.Info("发送资金账号认证信息：" + ptrItem);
            }
        }
        /// <summary>  
        /// 测试SM
        /// </summary>  
        public void TestSM() {
            // Starts a local test with an empty first argument, in the client mode that does not
            // connect to a server, running pure Lua locally.
            navigationControl.StrategyEnvironment.StartTest(String.Empty, ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
        }

        /// <summary>  
        /// 回测SM
        /// </summary>  
        /// <param name="dTSSystemID">环境ID</param>  
        /// <param name="clientMode">Client模式</param>  
        /// <param name="portfolioID">投资组合ID</param>  
        /// <param name="strategyID">策略ID</param>  
        /// <param name="versionID">版本ID</param>  
        /// <param name="strategyGUID">策略GUID</param>  
        /// <param name="strategyName">策略名称</param>  
        /// <param name="lastVersion">策略版本号</param>
        /// <param name="testedStrategyGUID">回测策略策略GUID</param>
        /// <param name="testedStrategyName">回测策略策略名称</param>
        /// <param name="testedStrategyVersion">回测策略版本</param>
        public void BackTestSM(string dTSSystemID, string clientMode, string portfolioID, string strategyID, string versionID, string strategyGUID, string strategyName, string lastVersion, string testedStrategyGUID, string testedStrategyName, string testedStrategyVersion) {
            // An empty user ID counts as not logged in; the user is told and the method returns
            // without throwing.
            if (String.IsNullOrEmpty(LogInfo.DZHUserID)) {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The checks run in this order: a null environment throws, a production environment is
            // refused with a warning and a return, and an expired one is logged and throws.
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
            if (environment.IsNull) {
                throw new Exception("无法获取环境信息。");
            }
            if (environment.IsProduct) {
                MessageBox.Show("当前为生产环境不能使用此功能！", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!environment.IsAvailable) {
                log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environment.DTSHostName + "已经过期!");
            }

            // This is the path of the common config file, not the executable. The configured
            // relative exe path is read from it and prefixed with the startup directory. An empty
            // value leaves only the startup directory, which File.Exists rejects, so VELRITOR.exe
            // beside the application is tried next.
            String VELRITORExeFilePath = Application.StartupPath + Strings.CommonConfigPath;
            String velriTorExeFilePath = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(VELRITORExeFilePath, "CommonConfig/VELRITORExeFilePath");
            if (String.IsNullOrEmpty(velriTorExeFilePath) || !File.Exists(velriTorExeFilePath)) {
                velriTorExeFilePath = Application.StartupPath + "\\VELRITOR.exe";
                if (!File.Exists(velriTorExeFilePath)) {
                    MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + velriTorExeFilePath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Builds the quoted -OpenSM value: comma-separated fields up to lastVersion, then
            // eight empty fields, a 0, and a last field of pipe-separated key=value pairs for the
            // tested strategy. The surrounding double quotes keep the whole value one command-line
            // argument.
            StringBuilder backTestCMDParams = new StringBuilder(32);
            backTestCMDParams.Append("\"");
            backTestCMDParams.Append(clientMode);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(portfolioID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(portfolioID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(strategyID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(strategyName);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(versionID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(environment.DTSUserID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(strategyGUID);
            backTestCMDParams.Append(",");
            backTestCMDParams.Append(lastVersion);
            backTestCMDParams.Append(",,,,,,,,,0,");
            backTestCMDParams.Append("StrategyName=");
            backTestCMDParams.Append(testedStrategyName);
            backTestCMDParams.Append("|");
            backTestCMDParams.Append("GUID=");
            backTestCMDParams.Append(testedStrategyGUID);
            backTestCMDParams.Append("|");
            backTestCMDParams.Append("UserID=");
            
            backTestCMDParams.Append(environment.DTSUserID);
            backTestCMDParams.Append("|");
            backTestCMDParams.Append("LastVersion=");
            backTestCMDParams.Append(testedStrategyVersion);
            backTestCMDParams.Append("\"");



            // -h passes this form's window handle to the process. The environment parameters use
            // the Web start type, and -StrategyGUID carries the main strategy, not the tested one.
            StringBuilder cmdParams = new StringBuilder();
            cmdParams.Append(string.Format("-h {0} ", Handle));
            cmdParams.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(environment, StartType.Web));
            cmdParams.Append(string.Format("-OpenSM {0} -dzhh {1} -StrategyGUID {2} ", backTestCMDParams.ToString(), LogInfo.DZHHandle, strategyGUID));
            cmdParams.Append(string.Format("-dzhu {0}", LogInfo.DZHUserID));

            // The company code keys the start; the log text repeats the full command line.
            StartOrUpdateVELRITOR(environment.CompanyCode, velriTorExeFilePath, cmdParams.ToString(), "Web启动SM后台回测，启动参数如下：" + cmdParams.ToString());
        }
        /// <summary>  
        /// 启动SM
        /// </summary>  
        public void StartSM(String DTSUserID, String HostIP, String HostIPList, String HostPort, String SSLPort, String SCSGUIEDIT, String SCSMONITOR, String SCSSSL,
                                           String HostName, String CompanyCode, String StrategyGuid, String StrategyName, String Version, String webServicesURL, String dtsName, String dtsSystemID,
                                           String PID, String SID,String VID)
        {
            if (String.IsNullOrEmpty(LogInfo.DZHUserID)) {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Here availability is tested before IsNull, the reverse of the order in BackTestSM.
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (!environment.IsAvailable) {
                log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environment.DTSHostName + "已经过期!");
            }
            if (environment.IsNull) {
                throw new Exception("没有找到运行的环境");
            }

            // Any exception in this block is logged at debug level and rethrown to the web caller.
            try {
                String VELRITORExeFilePath = Application.StartupPath + Strings.CommonConfigPath;
                String dZHPhysAcctid = LogInfo.DZHUserID;
                StrategyManager objBLL = new StrategyManager();
                // Looks the strategy up locally by GUID. When it is missing, the private
                // DownLoadGDSFile fetches it and may show several dialogs; an empty node or a
                // false write flag means the user cancelled or the write failed, and the method
                // stops.
                StrategyNode strategyNode = objBLL.GetStrategyInfoByStrategyGuid(StrategyGuid, false);
                bool blWriteFile;
                if (strategyNode.IsNUll) {
                    blWriteFile = false;
                    try {
                        strategyNode = DownLoadGDSFile(StrategyGuid, StrategyName, Version, webServicesURL, dZHPhysAcctid, dtsSystemID, dtsName, ref blWriteFile);
                        if (strategyNode.IsNUll || !blWriteFile) {
                            MessageBox.Show("用户取消下载或者从服务器上下载文件失败。", "下载策略失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            log.Info("用户取消下载或者从服务器上下载文件失败。");
                            return;
                        }
                    }
                    catch(FileNotFoundException) {
                        log.Info("服务器上不存在此策略");
                        MessageBox.Show("服务器上不存在此策略! \n请选择本机操作-下载策略，下载后再执行", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                string localExecutePath = strategyNode.FullPath;
                // These set the form's shared XmlFileName and LuaFileName, which the -OpenSM value
                // below reads back.
                XmlFileName = strategyNode.XmlFileName;
                LuaFileName = strategyNode.LuaFileName;

                // Same executable lookup as in BackTestSM: the configured path first, then
                // VELRITOR.exe in the startup directory.
                string velriTorExeFilePath = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(VELRITORExeFilePath, "CommonConfig/VELRITORExeFilePath");
                if (String.IsNullOrEmpty(velriTorExeFilePath) || !File.Exists(velriTorExeFilePath)) {
                    velriTorExeFilePath = Application.StartupPath + "\\VELRITOR.exe";
                    if (!File.Exists(velriTorExeFilePath)) {
                        MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + velriTorExeFilePath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                // Both values are enum codes from GetEnumCode and become the first and seventh
                // -OpenSM fields.
                string clientMode = StrategyStudio.Common.CommonFunction.GetEnumCode(ClientModel.LocalStrategyStudio);
                string runMode = StrategyStudio.Common.CommonFunction.GetEnumCode(StrategyRunMode.PureLuaLocal);

                StringBuilder cmdParams;
                PlatformInfo platformInfo = strategyNode.PlatformInfo;
                // An expired strategy throws before any command is built; the catch below logs it
                // and rethrows it.
                if (platformInfo.blOverdue) {
                    throw new Exception("策略" + strategyNode.StrategyName + "已经过期，请购买策略。不允许运行过期的策略。");
                }

                cmdParams = new StringBuilder();
                cmdParams.Append(string.Format(" -h {0} ", Handle));
                cmdParams.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(environment, StartType.Web));
                // The -dzhu user argument is added only when the login type is not DTS.
                if (GlobalVariables.LogInType != LogType.DTS) {
                    cmdParams.Append(string.Format(" -dzhu {0}", LogInfo.DZHUserID));
                }
                // The -OpenSM value is clientMode, GUID, name, version, XML file, Lua file,
                // runMode, PID, SID and VID. Then come four empty fields and the platform type as
                // an integer, all inside one pair of double quotes.
                cmdParams.Append(string.Format(" -OpenSM {0} -dzhh {1} -StrategyGUID {2}",
                    "\"" + clientMode + "," + StrategyGuid + "," + StrategyName + "," + Version + "," + XmlFileName + "," + LuaFileName + "," + runMode + "," + PID + "," + SID + "," + VID + ",,,,,"
                            + (int)strategyNode.PlatformInfo.platformType + "\"",
                            LogInfo.DZHHandle, StrategyGuid));
                StartOrUpdateVELRITOR(environment.CompanyCode, velriTorExeFilePath, cmdParams.ToString(), "Web启动SM本地运行，启动参数如下：" + cmdParams.ToString());
            }
            catch (Exception e) {
                log.Debug("网页启动策略出错，具体信息如下：" + e.Message);
                throw e;
            }
        }
        /// <summary>  
        /// web下载策略
        /// </summary>  
        public void DownLoadGDSFile(String StrategyGuid, String StrategyName, String Version, String webServicesURL, String dtsSystemID, String dtsName) {
            // Web-triggered download. It requires a login and an environment that is available. An
            // existing local copy is overwritten only when the user confirms.
            log.Info("网页调用下载功能。");
            if (String.IsNullOrEmpty(LogInfo.DZHUserID)) {
                log.Info("网页调用下载功能,但用户未登录。");
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (!environment.IsAvailable) {
                log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environment.DTSHostName + "已经过期!");
            }
            String VELRITORExeFilePath = Application.StartupPath + Strings.CommonConfigPath;
            String dZHPhysAcctid = LogInfo.DZHUserID;
            StrategyManager objBLL = new StrategyManager();

            StrategyNode strategyNode = objBLL.GetStrategyInfoByStrategyGuid(StrategyGuid, false);
            if (!strategyNode.IsNUll) {
                // The default button is No, so pressing Enter keeps the local copy and returns
                // without downloading.
                if (MessageBox.Show("本地已经存在策略" + StrategyName + ",是否覆盖本地文件？\n覆盖后文件将无法恢复。", "是否覆盖本地文件", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    return;
                }
            }
            log.Info("从网页上开始下载策略，策略StrategyGUID:" + StrategyGuid + ",策略名称：" + StrategyName + "，版本号为：" + Version + ",webServices地址：" + webServicesURL);
            bool blWriteFile = false;
            try {
                // A download counts as done only if the node is not empty and the write flag was
                // set true by the private overload.
                strategyNode = DownLoadGDSFile(StrategyGuid, StrategyName, Version, webServicesURL, dZHPhysAcctid, dtsSystemID, dtsName, ref blWriteFile);
                if (strategyNode.IsNUll || !blWriteFile) {
                    MessageBox.Show("用户取消下载或者从服务器上下载文件失败。", "下载策略失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    log.Info("用户取消下载或者从服务器上下载文件失败");
                    return;
                }
            }
            catch (FileNotFoundException e) {
                // A strategy missing on the server is logged and shown with its GUID, name,
                // version and service URL. Other exceptions are not caught here and reach the
                // caller.
                log.Info("从网页上下载策略失败，策略StrategyGUID:" + StrategyGuid + ",策略名称：" + StrategyName + "，版本号为：" + Version
                            + ",webServices地址：" + webServicesURL + ",具体信息如下：" + e.Message);
                MessageBox.Show("从网页上下载策略失败，策略StrategyGUID:" + StrategyGuid + ",策略名称：" + StrategyName + "，版本号为：" + Version
                            + ",webServices地址：" + webServicesURL + ",具体信息如下：" + e.Message, "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns an empty StrategyNode for every path that stops early: no version row, a file
        /// name rejected by IsPlainFileName, the user declining an overwrite or the category, no
        /// .gds file, or a failed GDS conversion. blWirteFile is set only at the end, from
        /// UpdateInvestmentStrategy. Missing zip bytes throw FileNotFoundException, and a cancelled
        /// folder choice throws.
        /// </summary>
        private StrategyNode DownLoadGDSFile(String StrategyGuid, String StrategyName, String Version, String webServicesURL, String DZHUserID, String dtsSystemID, String dtsName, ref bool blWirteFile) {
            StrategyNode sNode = new StrategyNode();
            try {
                // The version history comes from the webServicesURL argument, while the zip itself
                // is fetched from the environment's own WebServicesURL further down.
                System.Data.DataTable dtVersion = WebServices.Instance[webServicesURL].VersionHistoryGetByStrategyGUID(StrategyGuid, Version);
                if (dtVersion.Rows.Count < 1) {
                    dtVersion.Dispose();
                    return sNode;
                }
                // Only the first version row is used; its zip file name is taken from the
                // StrategyZIPFileName column.
                String StrategyZIPFileName = dtVersion.Rows[0]["StrategyZIPFileName"].ToString();
                dtVersion.Dispose();
                // The server's file name is joined into temp paths that are later deleted
                // recursively, so it must be a single plain file name with no directory parts.
                if (!IsPlainFileName(StrategyZIPFileName)) {
                    log.Info("服务器返回的策略文件名不合法：" + StrategyZIPFileName);
                    return sNode;
                }
                // The name without extension becomes the unzip folder, so it is checked
                // separately. For "..zip" the full name passes, since trimming dots leaves "zip",
                // but the stem is "." and trims to empty, so it is rejected.
                String StrategyName_NoEXT = Path.GetFileNameWithoutExtension(StrategyZIPFileName);
                if (!IsPlainFileName(StrategyName_NoEXT)) {
                    log.Info("服务器返回的策略文件名不合法：" + StrategyZIPFileName);
                    return sNode;
                }
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);

                // The account argument is DTSUserID and DZHAccount joined by a semicolon. A null
                // or empty answer becomes FileNotFoundException, which the public callers report
                // as a strategy missing on the server.
                Byte[] bytesGDSFile = WebServices.Instance[environment.WebServicesURL].GetDTSStrategyZipFileBySV(StrategyZIPFileName, environment.DTSUserID + ";" + environment.DZHAccount, StrategyGuid, Version);

                if (bytesGDSFile == null || bytesGDSFile.Length == 0) {
                    log.Info("服务器上不存在此策略。");
                    throw new FileNotFoundException();
                }
                String submitStategyTempPath = Application.StartupPath + Strings.SubmitStategyTempPath;
                String localbytesFilePath = Application.StartupPath + Strings.SubmitStategyTempPath + StrategyZIPFileName;
                if (!Directory.Exists(submitStategyTempPath)) {
                    Directory.CreateDirectory(submitStategyTempPath);
                }
                //清除本地临时文件
                if (File.Exists(localbytesFilePath)) {
                    File.Delete(localbytesFilePath);
                }
                if (Directory.Exists(submitStategyTempPath + "\\" + StrategyName_NoEXT)) {
                    Directory.Delete(submitStategyTempPath + "\\" + StrategyName_NoEXT, true);
                }
                File.WriteAllBytes(localbytesFilePath, bytesGDSFile);
                ZipHelper zipHelper = new ZipHelper();
                zipHelper.UnZip(localbytesFilePath, submitStategyTempPath, StrategyName_NoEXT);

                String strConfigPath = Application.StartupPath + Strings.UserConfigPath;
                // The project directory is read from the current user's registry. When it is
                // empty, a folder dialog asks for one and saves the choice to the user config and
                // the registry. Cancelling throws, and that exception reaches the public caller.
                String localDirectory = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "ProjectDirectory");

                if (string.IsNullOrEmpty(localDirectory)) {
                    FolderBrowserDialog dirDlg = new FolderBrowserDialog();
                    if (dirDlg.ShowDialog() == DialogResult.OK) {
                        localDirectory = dirDlg.SelectedPath;
                        GlobalVariables.Instance.SetParamValue(strConfigPath + '|' + "UserConfig/ProjectDirectory", dirDlg.SelectedPath);
                        CommonFunction.WirteProjectDirectoryPathToRegistryKey(dirDlg.SelectedPath);
                    }
                    else {
                        throw new Exception("没有目录存放文件");
                    }
                }

                StrategyManager objBLL = new StrategyManager();
                if (!string.IsNullOrEmpty(localDirectory)) {
                    String localPath = localDirectory + "\\" + StrategyName_NoEXT; //.gds文件的本地路径
                    // An existing target folder is overwritten only on Yes; No returns the empty
                    // node, which callers report as a cancel or a failed download.
                    if (Directory.Exists(localPath)) {
                        if (MessageBox.Show("本地目录" + localPath + "已存在！\n是否覆盖本地文件？覆盖后文件将无法恢复！", "是否覆盖本地文件", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                            return sNode;
                        }
                    }
                    String strategyConfigPath = Application.StartupPath + Strings.StrategyConfigPath;
                    // The local strategy categories come from the "name" attribute of each node in
                    // the strategy config, loaded into a one-column table for the selection
                    // dialog.
                    XmlNodeList nodeList = objBLL.GetLocalStrategyTypes(strategyConfigPath);
                    //让选择下载到文件夹的位置
                    DataTable dtCategorys = new DataTable();
                    dtCategorys.Columns.Add("Name");
                    foreach (XmlNode node in nodeList) {
                        DataRow dataRowCategory = dtCategorys.NewRow();
                        dataRowCategory["Name"] = node.Attributes["name"].Value;
                        dtCategorys.Rows.Add(dataRowCategory);
                    }
                    Dialogs.DTSEnvrionments dlg = new Dialogs.DTSEnvrionments();
                    dlg.SelectedType = Dialogs.DTSEnvrionments.SelectType.LocalStrategyCategory;
                    dlg.Description = "请选择策略分类";
                    dlg.DisplayMember = dlg.ValueMember = "name";
                    dlg.PrimaryKey = "name";
                    dlg.DataSource = dtCategorys;

                    // Cancelling, or closing with no row selected, returns the empty node before
                    // anything is copied into the project directory.
                    if (dlg.ShowDialog() != DialogResult.OK) {
                        return sNode;
                    }
                    DataRow selectCategory = dlg.Environment;
                    if (selectCategory == null) {
                        return sNode;
                    }
                    try {
                        // Lua files in the unzipped folder are converted to ANSI. A failure here
                        // is only logged, and the download goes on with the files as they are.
                        Tools.ConvertAllDirLuaFilesTOAnsi(submitStategyTempPath + "\\" + StrategyName_NoEXT);
                    }
                    catch (Exception e) {
                        log.Error("转换Lua文件格式错误:" + e.Message.ToString());
                    }
                    log.Info("正在从目录 " + submitStategyTempPath + StrategyName_NoEXT + " 向目录 " + localDirectory + "\\" + StrategyName_NoEXT + "拷文件");
                    // The unzipped folder is copied into the project directory, and then the temp
                    // zip and temp folder are removed.
                    CommonFunction.CopyDirectory(submitStategyTempPath + StrategyName_NoEXT, localDirectory + "\\" + StrategyName_NoEXT);

                    File.Delete(localbytesFilePath);
                    Directory.Delete(submitStategyTempPath + StrategyName_NoEXT, true);

                    localDirectory = localDirectory + "\\" + StrategyName_NoEXT;

                    // Only top-level files are searched, and the extension test ignores case. If
                    // several .gds files are listed, the last one in GetFiles order is used.
                    DirectoryInfo directoryInfo = new DirectoryInfo(localDirectory);
                    FileInfo[] fileInfos = directoryInfo.GetFiles();
                    String gdsFilePath = String.Empty;
                    foreach (FileInfo fi in fileInfos) {
                        if (fi.Extension.ToLower() == ".gds") {
                            gdsFilePath = fi.FullName;
                        }
                    }
                    if (string.IsNullOrEmpty(gdsFilePath)) {
                        return sNode;
                    }

                    // The zip was already deleted above; File.Delete does not throw for a file
                    // that is absent, so this second call has no effect.
                    File.Delete(localbytesFilePath);
                    //转换gds文件中图层不合法字符
                    String convertResult = Tools.ConvertGdsNoSpecChar(gdsFilePath);
                    if (convertResult == "") {
                        log.Debug("下载策略的GDS文件" + gdsFilePath + "中含有非法目录或文件名。");
                        return sNode;
                    }
                    log.Debug("转换前的GDS文件名为：" + gdsFilePath + ";转换后的GDS文件名为：" + convertResult);
                    gdsFilePath = convertResult;

                    //更改本地策略缓存
                    bool blresult = objBLL.UpdateInvestmentStrategy(strategyConfigPath, selectCategory["name"].ToString(), gdsFilePath);

                    // The GDS file's strategy GUID is set to the requested GUID. The author is set
                    // to the logged-in user only for DZH logins.
                    GDSFile gdsfile = new GDSFile(gdsFilePath);
                    gdsfile.UpdateGDSFileStrategyGuid(StrategyGuid);
                    if (GlobalVariables.LogInType == LogType.DZH) {
                        gdsfile.UpdateGDSFileAuthor(LogInfo.DZHUserID);
                    }

                    blWirteFile = blresult;
                    // The navigation tree is refreshed, then a RefreshList event is raised with
                    // the node read back from the GDS file and tagged with its category.
                    navigationControl.StrategyEnvironment.UpdateStrategyNodes();
                    sNode = gdsfile.GetStrategyInfoByGDSFile();
                    sNode.Category = selectCategory["name"].ToString();
                    var args = new StrategyOperateEventArgs(sNode, StrategyOperateEnum.RefreshList);
                    NavigationControl.OnRunStrategy(args);
                    log.Info("从网页上下载策略成功，策略StrategyGUID:" + StrategyGuid + ",策略名称：" + StrategyName + "，版本号为：" + Version
                            + ",webServices地址：" + environment.WebServicesURL);
                    return sNode;
                }
                return sNode;
            }
            catch (FileNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                log.Info(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Rejects null or empty names, names containing any invalid file-name character (which
        /// includes both slashes and the colon), and names made only of dots and spaces. For
        /// example "a/b.zip" and "..." fail, while "s1.zip" passes.
        /// </summary>
        private static bool IsPlainFileName(String fileName) {
            if (String.IsNullOrEmpty(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
                return false;
            }
            return fileName.Trim('.', ' ').Length > 0;
        }
        /// <summary>  
        /// 编辑SM
        /// </summary>  
        /// <param name="StrategyGuid"></param>  
        /// <param name="StrategyName"></param>  
        /// <param name="Version"></param>  
        /// <param name="webServicesURL"></param>  
        /// <param name="DZHUserID"></param>  
        /// <param name="dtsName"></param>  
        /// <param name="dtsSystemID"></param>  
        public void EditSM(String StrategyGuid, String StrategyName, String Version, String webServicesURL, String DZHUserID, String dtsName, String dtsSystemID,
            String PID, String SID, String VID)
        {
            if (String.IsNullOrEmpty(LogInfo.DZHUserID)) {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Editing needs both a login and the DZH login type; any other login type throws.
            if (GlobalVariables.LogInType != LogType.DZH) {
                throw new Exception("只有通过大智慧客户端登录后才可以编辑策略。");
            }
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (!environment.IsAvailable) {
                log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environment.DTSHostName + "已经过期!");
            }

            StrategyManager objBLL = new StrategyManager();
            // Same download-if-missing flow as StartSM, except the user ID passed on is the
            // DZHUserID argument, not LogInfo's.
            StrategyNode strategyNode = objBLL.GetStrategyInfoByStrategyGuid(StrategyGuid, false);
            if (strategyNode.IsNUll) {
                try {
                    bool blResult = false;
                    strategyNode = DownLoadGDSFile(StrategyGuid, StrategyName, Version, webServicesURL, DZHUserID, dtsSystemID, dtsName, ref blResult);
                    if (strategyNode.IsNUll || !blResult) {
                        MessageBox.Show("用户取消下载或者从服务器上下载文件失败。", "下载策略失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        log.Info("用户取消下载或者从服务器上下载文件失败");
                        return;
                    }
                }
                catch (FileNotFoundException) {
                    log.Info("服务器上不存在此策略");
                    MessageBox.Show("服务器上不存在此策略。", "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            string localExecutePath = strategyNode.FullPath;
                        
            try {
                
                // Sets the form's LuaFileName and opens that file in the Lua editor under the
                // strategy GUID. Errors are logged and not rethrown.
                LuaFileName = strategyNode.LuaFileName;

                OpenNewLuaFile(LuaFileName, false, StrategyGuid);
            }
            catch (Exception e) {
                log.Error("网页调用本地编辑出错，具体信息如下：" + e.Message);
            }
        }
        /// <summary>  
        /// 停止某一公司编码，策略GUID，动态GUID的 SM
        /// </summary>  
        public void StopSM(String companyCode, String StrategyGuid, String StrategyName, String Version) {
            String clientMode = StrategyStudio.Common.CommonFunction.GetEnumCode(ClientModel.LocalStrategyStudio);
            log.Info("Web Stop RunVM!");
            // Local runs are stopped with dwData 6, background runs with dwData 9; both use the
            // private overload below.
            StopSM(companyCode, StrategyGuid, clientMode, 6, "Stop RunVM!",Version);
        }
        /// <summary>  
        /// 停止某一公司编码，策略GUID，动态GUID的 SM
        /// </summary>  
        public void StopSMBackGround(String companyCode, String strategyGuid, String Version) {
            String clientMode = CommonFunction.GetEnumCode(ClientModel.BackgroundRunVM);
            log.Info("Web Stop BackgroundRunVM!");
            StopSM(companyCode, strategyGuid, clientMode, 9, "Stop BackgroundRunVM!", Version);
        }

        private void StopSM(String companyCode, String strategyGuid, String clientMode, int dwData, String messageInfo, String strategyVersion) {
            List<DTSStrategyHandle> strategyHandleList = new List<DTSStrategyHandle>();
            
            //本机运行服务不需要发送资金账号
            if (clientMode == "11") {
                // Client mode "11" looks handles up with StartType.None and every other mode with
                // StartType.Web, following the comment that a local run service needs no fund
                // account.
                strategyHandleList = CommonFunction.GetEnvironmentStrategyHandleList(companyCode, strategyGuid, clientMode, strategyVersion, StartType.None);
            }
            else {
                strategyHandleList = CommonFunction.GetEnvironmentStrategyHandleList(companyCode, strategyGuid, clientMode, strategyVersion, StartType.Web);
            }
            // When no handles match, nothing is allocated or sent.
            if (strategyHandleList.Count == 0) {
                return;
            }
            // The text is copied as UTF-16, and cbData counts its chars times two without the
            // null: "Stop RunVM!" is 11 chars, so 22 bytes.
            IntPtr unmanagedPointer = Marshal.StringToHGlobalUni(messageInfo);
            MethodFormCppDll.COPYDATASTRUCT cdb;
            cdb.dwData = (IntPtr)dwData;
            //防止\0出现 否则会被认为是空串
            cdb.cbData = messageInfo.Length * 2;
            cdb.lpData = unmanagedPointer;
            MethodFormCppDll.SendMessageTimeoutFlags SendMessageTimeoutText = MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL;
            UIntPtr intRet;
            foreach (DTSStrategyHandle strategyHandle in strategyHandleList) {
                if (!strategyHandle.IsNull) {
                    // SendMessageTimeout waits up to 5000 ms for each window, so a hung process
                    // delays the loop by at most five seconds per handle. The result is not
                    // checked.
                    MethodFormCppDll.SendMessageTimeout(strategyHandle.SMHandle, WM_COPYDATA, 0, ref cdb, SendMessageTimeoutText, 5000, out intRet);
                    log.Info(messageInfo + "CompanyCode:" + companyCode + ",Handle:" + strategyHandle.SMHandle + ",GUID:" + strategyGuid);
                }
            }
            // The buffer is freed only after the loop, because every send reads from it.
            Marshal.FreeHGlobal(unmanagedPointer);
        }

        public bool DeleteBackGroudStrategy(string dtsSystemID,  string strategyGuid) {

            return true;
        }

        /// <summary>  
        /// 网页后台服务器运行策略升级
        /// </summary>  
        /// <param name="DTSUserID"></param>  
        /// <param name="HOSTIP"></param>  
        /// <param name="hostIPList"></param>  
        /// <param name="hostPort"></param>  
        /// <param name="sSLPort"></param>  
        /// <param name="sCSGUIEDIT"></param>  
        /// <param name="sCSMONITOR"></param>  
        /// <param name="sCSSSL"></param>  
        /// <param name="hostName"></param>  
        /// <param name="companyCode"></param>  
        /// <param name="openSM"></param>  
        /// <param name="PSV"></param>  
        public void BackGroundRunStrategy(String DTSUserID, String HOSTIP, String hostIPList, String hostPort, String sSLPort, String sCSGUIEDIT, String sCSMONITOR, String sCSSSL,
                                           String hostName, String companyCode, String openSM,String PSV) {

            if (String.IsNullOrEmpty(LogInfo.DZHUserID)) {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            try {

                // The environment is looked up by company code here, not by system ID. A missing
                // environment throws before availability is checked.
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
                if (environment.IsNull) {
                    throw new Exception("没有找到运行的环境");
                }
                if (!environment.IsAvailable) {
                    log.Info("环境" + environment.DTSHostName + ":" + environment.WebServicesURL + "已经过期!");
                    throw new Exception("环境" + environment.DTSHostName + "已经过期!");
                }

                // The client mode is stored as the enum's hash code, an int, unlike the string
                // codes from GetEnumCode used by the other start paths.
                int clientMode = CommonFunction.GetEnumHashcode(ClientModel.ServerStrategyStudio);
                OpenSM clientParams = new OpenSM();
                clientParams.ClientModel = clientMode;

                // The openSM fields are taken by position, and any that are missing leave their
                // property unset. For "P1,PC1,S1", PortfolioID is P1, PortfolioCode PC1 and
                // StrategyID S1, and the rest keep their defaults.
                String[] paramsArray = openSM.Split(new char[] { ',' });
                if (paramsArray.Length > 0) {
                    clientParams.PortfolioID = paramsArray[0];
                }
                if (paramsArray.Length > 1) {
                    clientParams.PortfolioCode = paramsArray[1];
                }
                if (paramsArray.Length > 2) {
                    clientParams.StrategyID = paramsArray[2];
                }
                if (paramsArray.Length > 3) {
                    clientParams.StrategyName = paramsArray[3];
                }
                if (paramsArray.Length > 4) {
                    clientParams.VersionID = paramsArray[4];
                }
                if (paramsArray.Length > 5) {
                    clientParams.DTSUserID = paramsArray[5];
                }
                if (paramsArray.Length > 6) {
                    clientParams.StrategyGUID = paramsArray[6];
                }
                // The strategy version is copied from VersionID, and the start type is the Web
                // code.
                clientParams.StrategyVersion = clientParams.VersionID;
                clientParams.StartType = CommonFunction.GetEnumCode(StartType.Web);

                // The start parameters are filled from the environment, and then StrategyGUID is
                // set from PSV after construction, so PSV is the GUID they carry into
                // BackGroundRunStrategyCore.
                VELRITORStartParams startParams = new VELRITORStartParams(clientParams);
                startParams.GetEnvironmentInfo(environment);
                startParams.StrategyGUID = PSV;
                BackGroundRunStrategyCore(startParams, "Web启动SM后台运行策略，启动参数如下");
            }
            catch (Exception e) {
                log.Debug("后台运行策略升级出错，具体信息如下：" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// The version is a string literal returned as is; nothing is looked up or computed.
        /// </summary>
        public String GetStrategyStudioVersion() {
            return "0111";
        }

    }
}
