/*
 * Lets the user act on the strategy chosen in the navigation tree or passed in as a StrategyNode:
 * start it in the external VELRITOR process, edit, submit, upgrade, publish, share, drag its
 * module code into the Lua editor, and load system strategies in the background. Most public entry
 * points first read the selected tree node's Tag as a StrategyNode and then pass it to an overload
 * that does the checks, so the same logic serves the tree and other lists. StartSM gathers its
 * settings in a fixed order: the node, the DTS environment, the executable path, then the
 * command-line switches. It then asks MainForm to start or update the process, and in debug mode
 * it opens the Lua file and runs it. Shared state lives in GlobalVariables, LogInfo and the
 * MainForm singleton, and the selected environment is also written to the registry.
 */
using System;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using LuaFrameWork.LocalLuaVM;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using StrategyStudio.BLL;
using System.Web.Services.Protocols;
using ScintillaNet;
using StrategyStudio.Properties;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Strings = DesignView.Util.Strings;
using Crownwood.DotNetMagic.Controls;
using StrategyStudio.Common;
using StrategyStudio.Dialogs;
using StrategyStudio.MainForms;
using StrategyStudio.CustomControls;

namespace DesignView.CustomControls
{
    public partial class StrategyEnvironment : System.Windows.Forms.UserControl
    {
        #region 【公共】启动进程
        /// <summary>
        /// 【公共】
        /// 启动程序,模拟交易，实盘交易，查看状态
        /// </summary>
        /// <param name="clientModel">模拟交易 LocalHostSM or 实盘交易 RealTrading or 查看状态 Review</param>
        /// <param name="strategyRunMode">模拟交易启动模式</param>
        private void StartSM(ClientModel clientModel, StrategyRunMode strategyRunMode, StrategyNode sn, DTSEnvironmentInfo dtsEnvrionmentInfo)
        {
            // A null node means the caller gave no strategy, so the selection in the tree is used.
            // If that is also missing, or its Tag is a null node, the method stops with a prompt.
            if (sn.IsNUll)
            {
                if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
                {
                    MessageBox.Show("请选择要运行的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
                sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
                if (sn.IsNUll)
                {
                    MessageBox.Show("请选择要运行的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Only strategy nodes can be started; file and other nodes return without a message. A
            // null or empty NodeType is let through.
            if (!string.IsNullOrEmpty(sn.NodeType) && sn.NodeType.ToLower() != "strategys")
            {
                return;
            }

            // Stepped debugging opens the strategy's Lua source in the editor, so it is refused
            // for BlackBox (encrypted) platform strategies before anything is launched.
            if (clientModel == ClientModel.LocalHostSM && strategyRunMode == StrategyRunMode.DebugPureLuaLocal)
            {
                if (sn.PlatformInfo.platformType == PlatformType.BlackBox)
                {
                    MessageBox.Show("加密的策略不允许联动调试。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            PlatformInfo platformInfo = sn.PlatformInfo;
            // An overdue strategy stops here, before any environment dialog or process start.
            if (platformInfo.blOverdue)
            {
                MessageBox.Show("策略" + sn.StrategyName + "已经过期，如需要运行策略，请先购买。", "系统提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            string configPath = Application.StartupPath + Strings.CommonConfigPath;
            // Only LocalHostSM needs a DTS environment. A null environment counts as not
            // available, which forces the selection dialog.
            if (clientModel == ClientModel.LocalHostSM)
            {
                bool isAvailable = false;
                if (!dtsEnvrionmentInfo.IsNull)
                {
                    isAvailable = dtsEnvrionmentInfo.IsAvailable;
                }
                if (!isAvailable)
                {
                    // The dialog is bound to a two-column table with one row per environment in
                    // EnvironmentManager.EnvironmentList. The host name is shown and the system id
                    // is the value and key.
                    DataTable environmentDataSource = new DataTable();
                    environmentDataSource.Columns.Add("DTSHostName");
                    environmentDataSource.Columns.Add("DTSSystemID");
                    foreach (DTSEnvironmentInfo item in EnvironmentManager.EnvironmentList)
                    {
                        DataRow row = environmentDataSource.NewRow();
                        row["DTSHostName"] = item.DTSHostName;
                        row["DTSSystemID"] = item.DTSSystemID;
                        environmentDataSource.Rows.Add(row);
                    }
                    // With no environments at all, the dialog would have nothing to offer, so the
                    // start is aborted.
                    if (environmentDataSource.Rows.Count == 0)
                    {
                        MessageBox.Show("您还没有对应的DTS环境，请联系高级客户经理，拨打021-55550000。。", "没有DTS环境", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    DTSEnvrionments des = new DTSEnvrionments();
                    des.SelectedType = DTSEnvrionments.SelectType.DTSEnvironment;
                    des.Description = "请选择运行默认环境";
                    des.DisplayMember = "DTSHostName";
                    des.ValueMember = "DTSSystemID";
                    des.PrimaryKey = "DTSSystemID";
                    des.DataSource = environmentDataSource;
                    // The current local default environment is preselected, so the user can
                    // usually just confirm.
                    des.SelectedValue = GlobalVariables.localRunEnvrionment.DTSSystemID;
                    // Created here so that it holds the last pick after the loop. The loop always
                    // runs at least once, because this branch is entered only when isAvailable is
                    // false.
                    DTSEnvironmentInfo deiSelectEnviroment = new DTSEnvironmentInfo();
                    // The dialog is shown again until the user picks an available environment.
                    // Cancel ends the whole start.
                    while (!isAvailable)
                    {
                        if (des.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        // The full environment record is looked up by the DTSSystemID of the row
                        // chosen in the dialog.
                        deiSelectEnviroment = EnvironmentManager.GetEnvironmentInfomation(des.Environment["DTSSystemID"].ToString());
                        isAvailable = deiSelectEnviroment.IsAvailable;
                        if (!isAvailable)
                        {
                            MessageBox.Show("环境【" + deiSelectEnviroment.DTSHostName + "】已过期，请重新选择", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                    // An environment whose NeedLogin is "1" must already have an entry in
                    // GlobalVariables.LogEnvironment, keyed by its system id. Otherwise the start
                    // is aborted and the user is asked to log in first.
                    if (!string.IsNullOrEmpty(deiSelectEnviroment.NeedLogin) && deiSelectEnviroment.NeedLogin == "1"
                        && !GlobalVariables.LogEnvironment.ContainsKey(deiSelectEnviroment.DTSSystemID))
                    {
                        MessageBox.Show("您还没有登录【" + deiSelectEnviroment.DTSHostName + "】，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Saves the chosen system id as LocalDefaultService under the current user's
                    // registry key, so later sessions start with it. The write happens before the
                    // IsNull check below.
                    ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey(
                        "CurrentUser", Strings.AlmetroKeyPath, "LocalDefaultService", des.Environment["DTSSystemID"].ToString());
                    // The picked environment becomes the global local default and also the one
                    // whose parameters are passed to the process.
                    GlobalVariables.localRunEnvrionment = deiSelectEnviroment;
                    dtsEnvrionmentInfo = GlobalVariables.localRunEnvrionment;
                    if (GlobalVariables.localRunEnvrionment.IsNull)
                    {
                        MessageBox.Show("您还没有选择本机运行的默认DTS环境，请到菜单->全局设置中设置本机运行的默认环境。", "没有默认运行环境", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }
            // The simulator path comes from the common config first. If it is empty or the file is
            // missing, VELRITOR.exe in the startup folder is tried as a fallback.
            string exeFilePath = Application.StartupPath +
                                     GlobalVariables.Instance.GetXmlNodeValue(configPath,
                                                                              "CommonConfig/VELRITORExeFilePath");
            string dzhUserId = LogInfo.DZHUserID;
            if (string.IsNullOrEmpty(exeFilePath) || !File.Exists(exeFilePath))
            {
                // Falls back to VELRITOR.exe in the startup folder; if that file is also missing,
                // the user is told which path was checked and nothing starts.
                exeFilePath = Application.StartupPath + "\\VELRITOR.exe";
                if (!File.Exists(exeFilePath))
                {
                    MessageBox.Show(
                        "未找到SM可执行程序exe文件。\n请检查文件：\n" + exeFilePath + "是否存在。",
                        "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Stop
                        , MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Both enums are turned into their string codes with CommonFunction.GetEnumCode, for
            // the comma-separated -OpenSM value below.
            string clientModelCode = CommonFunction.GetEnumCode(clientModel);
            string strategyRunModeCode = CommonFunction.GetEnumCode(strategyRunMode);
            StringBuilder argsBuilder = new StringBuilder();
            // -h passes the main form's handle to the started process.
            argsBuilder.Append(string.Format(" -h {0} ", GlobalVariables.MainFormHandle));
            if (clientModel == ClientModel.LocalHostSM)
            {
                // Environment parameters are added only when a DTS environment was resolved above.
                argsBuilder.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvrionmentInfo, StartType.Client));
            }
            else if (clientModel == ClientModel.LocalHostSMNotConnectServer)
            {
                // The control bar logs in before it opens the strategy: to the environment of the Studio's web service
                // (its host list and web service), as VELRITOR takes them only from its switches.
                dtsEnvrionmentInfo = EnvironmentManager.GetEnvironmentInfomationWithWebServicesURL(StrategyStudio.Common.WebServices.Instance.MainInterface.Url);
                argsBuilder.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvrionmentInfo, StartType.Client));
            }
            else
            {
                // Other client models get no environment switches, only -StartType with the
                // numeric value of StartType.Client from GetHashCode.
                argsBuilder.Append(string.Format(" -StartType {0} ", StartType.Client.GetHashCode().ToString()));
            }

            //对于系统策略，如果是技术分析，则把策略名称设置成“技术分析”
            if (!string.IsNullOrEmpty(sn.StrategyType) && sn.StrategyType.ToLower() == "systemstrategy")
            {
                // A null Category is treated as empty. The category is split on '/', and only an
                // exact segment counts: "系统/技术分析/均线" matches, "技术分析指标" does not. The new name is
                // set on the node object itself.
                string category = sn.Category == null ? string.Empty : sn.Category;
                List<string> args = new List<string>();
                args.AddRange(category.Split('/'));
                if (args.Contains("技术分析"))
                {
                    sn.StrategyName = "技术分析";
                }
            }
            // -OpenSM packs 15 comma-separated fields in quotes: client model code, GUID, name,
            // version, XML file, Lua file, run mode code, seven empty fields, and the integer
            // platform type, e.g. "code,guid,name,1.0,a.xml,a.lua,mode,,,,,,,,2". The GUID is also
            // repeated as -StrategyGUID.
            argsBuilder.Append(
                string.Format(
                    " -OpenSM {0} -dzhh {1} -StrategyGUID {2}",
                    "\"" + clientModelCode + ","
                    + sn.StrategyGuid + ","
                    + sn.StrategyName + ","
                    + sn.Version + ","
                    + sn.XmlFileName + ","
                    + sn.LuaFileName + ","
                    + strategyRunModeCode + ","
                    + "," + "," + "," + "," + "," + "," + "," + ((int)sn.PlatformInfo.platformType)
                    + "\"",
                    LogInfo.DZHHandle,
                    sn.StrategyGuid));

            // The user id switch -dzhu is added only when the login was not made through DTS.
            if (GlobalVariables.LogInType != LogType.DTS)
            {
                argsBuilder.Append(string.Format(" -dzhu {0} ", LogInfo.DZHUserID));
            }

            // The same argument string is passed for both argument parameters. The company code is
            // the environment's the control bar logs in to, as its "open" names it.
            MainForm.StartOrUpdateVELRITOR(dtsEnvrionmentInfo.CompanyCode, exeFilePath, argsBuilder.ToString(), argsBuilder.ToString());

            // In debug mode, after the process has been started, the strategy's Lua file is opened
            // in the editor and its run handler is called. The script counts as a system script
            // for every StrategyType other than "localstrategy".
            if (strategyRunMode == StrategyRunMode.DebugPureLuaLocal)
            {
                bool isSystemLua = sn.StrategyType.ToLower() == "localstrategy" ? false : true;
                if (File.Exists(sn.LuaFileName.ToString()))
                {
                    MainForm.Instance.OpenNewLuaFile(sn.LuaFileName.ToString(), isSystemLua, sn.StrategyGuid);
                    // OpenNewLuaFile is expected to leave the new editor as the selected tab. If
                    // another control is selected, the already started SM window has to be closed
                    // by hand.
                    if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
                    {
                        LuaEditorControl lec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
                        lec.run_Click(null, null);
                    }
                    else
                    {
                        MessageBox.Show("启动调试时！不要切换窗口！\n请手工关闭SM窗口，重新调试！"
                            , "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // A missing Lua file only skips the editor step; the process started above is
                    // not stopped.
                    MessageBox.Show("找不到文件，无法启动调试!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region 【公共】编辑策略
        /// <summary>
        /// 【公共】编辑策略
        /// 根据选中的节点编辑“本地策略”，“系统策略”，xml和lua文件
        /// </summary>
        public void EditStrategy()
        {
            // Editing always works on the tree's current selection; a missing node or Tag shows a
            // prompt.
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                MessageBox.Show("请选择要编辑的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;

            if (sn.IsNUll)
            {
                return;
            }

            // A strategy node and an XML file node both open the .lua child of the strategy node,
            // the XML file through its parent. A Lua file node is already selected, so the
            // open-file handler can act on it directly.
            switch (sn.NodeType.ToLower())
            {
                case "strategys":
                    EditLuaNode(NavigationTree.SelectedNode);
                    break;
                case "xmlfile":
                    EditLuaNode(NavigationTree.SelectedNode.Parent);
                    break;
                case "luafile":
                    this.openMenuItem_Click(null,null);
                    break;
                default:
                    MessageBox.Show("请选择要编辑的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                     break;
            }
        }

        public void OpenStrategy(string gdtFileName)
        {
            // A throw-away Node is filled from the given file through GetStrategyListView. The
            // first child's Tag is taken as the strategy, so the file must produce at least one
            // child node.
            Node node = new Node();
            this.GetStrategyListView(gdtFileName, node, null, null);
            StrategyNode sn = (StrategyNode)node.Nodes[0].Tag;
            OpenLuaEventArgs args = new OpenLuaEventArgs(LuaFileOperateEnum.Open, sn);
            // Opening is handed to listeners of NavigationControl.OnOpenLuaFile with the Open
            // operation, not done here.
            NavigationControl.OnOpenLuaFile(args);
        }


        #endregion

        #region 【公共】提交策略
        /// <summary>
        /// 【公共】策略提交
        /// </summary>
        public void SubStrategy()
        {
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                MessageBox.Show("请选择要提交的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // A non-null Tag is cast to StrategyNode without a type check.
            SubStrategy((StrategyNode)NavigationTree.SelectedNode.Tag);
        }

        /// <summary>
        /// 提交导航树上或分类策略列表中选中的策略
        /// </summary>
        public void SubStrategy(StrategyNode sn)
        {
            if (sn.IsNUll)
            {
                return;
            }
            // Only local strategies can be submitted; other types return without a message, while
            // a non-strategy node of a local strategy gets a prompt.
            if (sn.StrategyType.ToLower() != "localstrategy")
            {
                return;
            }

            if (sn.NodeType.ToLower() != "strategys")
            {
                MessageBox.Show("请选择要提交的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Only the author can submit: Author must equal the logged-in LogInfo.DZHUserID
            // exactly.
            if (sn.Author != LogInfo.DZHUserID)
            {
                MessageBox.Show("此策略不是由您本人创建的，您不能进行提交。", "不能提交", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            
            SubmitStrategy ss = new SubmitStrategy();
            ss.StrategyNode = sn;
            // The submit dialog is shown modelessly with the node attached, so this method returns
            // at once.
            ss.Show();
        }
        #endregion

        #region 【公共】运行策略
        /// <summary>
        /// 【公共】运行策略
        /// </summary>
        public void RunStrategy()
        {
            // Starts with the client model that does not connect to a server and the plain
            // (non-debug) Lua run mode.
            StartSM(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
        }
        #endregion

        #region 【公共】升级策略
        /// <summary>
        /// 【公共】升级策略
        /// </summary>
        public void UpgradeStrategy()
        {
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                MessageBox.Show("请选择要升级的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Goes through the same checks as submitting, in the order null node, local type, node
            // type, author.
            UpgradeStrategy((StrategyNode)NavigationTree.SelectedNode.Tag);
        }

        /// <summary>
        /// 升级导航树上或分类策略列表中选中的策略
        /// </summary>
        public void UpgradeStrategy(StrategyNode sn)
        {
            if (sn.IsNUll)
            {
                return;
            }
            if (sn.StrategyType.ToLower() != "localstrategy")
            {
                return;
            }
            if (sn.NodeType.ToLower() != "strategys")
            {
                MessageBox.Show("请选择要升级的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (sn.Author != LogInfo.DZHUserID)
            {
                MessageBox.Show("此策略不是由您本人创建的，您不能进行升级。", "不能升级", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // The upgrade form gets the node through its constructor and is shown modelessly.
            UpgradeStrategy us = new UpgradeStrategy(sn);
            us.Show();
        }

        #endregion

        #region 【公共】发布策略
        /// <summary>
        /// 【公共】策略发布
        /// </summary>
        public void PublishStrategy()
        {
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                MessageBox.Show("请选择要发布的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // A null node and a non-local strategy share one prompt. A non-strategy node of a
            // local strategy then returns silently.
            if (sn.IsNUll || sn.StrategyType.ToLower() != "localstrategy")
            {
                MessageBox.Show("请选择要发布的本地策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (sn.NodeType.ToLower() != "strategys")
            {
                return;
            }
            // An empty user id means no login, so no author comparison would be meaningful.
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请登录后再发布策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Publishing also refuses strategies with no author, separately from the ownership
            // check below it.
            if (string.IsNullOrEmpty(sn.Author))
            {
                MessageBox.Show("策略" + sn.StrategyName + "作者为空，不允许发布没有作者的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (sn.Author != LogInfo.DZHUserID)
            {
                MessageBox.Show("策略" + sn.StrategyName + "不是您创建的，只能发布自己创建的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            string strConfigPath = System.Windows.Forms.Application.StartupPath + Strings.CommonConfigPath;
            // The target address is read from CommonConfig/PublishURL in the common config.
            // Sharing uses the same PublishStrategy class with ShareURL and a different title.
            string URL = GlobalVariables.Instance.GetXmlNodeValue(strConfigPath, "CommonConfig/PublishURL");

            PublishStrategy ss = new PublishStrategy(sn, URL);
            ss.Publisth("策略发布");
        }
        #endregion


        #region 【公共】共享策略
        /// <summary>
        /// 【公共】策略共享
        /// </summary>
        public void ShareStrategy()
        {
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                MessageBox.Show("请选择要发布的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // Uses the same checks as publishing, but the node-type check comes last, after the
            // login and author checks.
            if (sn.IsNUll || sn.StrategyType.ToLower() != "localstrategy")
            {
                MessageBox.Show("请选择要发布的本地策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请登录后再共享策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrEmpty(sn.Author))
            {
                MessageBox.Show("策略" + sn.StrategyName + "作者为空，不允许共享没有作者的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (sn.Author != LogInfo.DZHUserID)
            {
                MessageBox.Show("策略" + sn.StrategyName + "不是您创建的，只能共享自己创建的策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (sn.NodeType.ToLower() != "strategys")
            {
                return;
            }
            string strConfigPath = System.Windows.Forms.Application.StartupPath + Strings.CommonConfigPath;
            string URL = GlobalVariables.Instance.GetXmlNodeValue(strConfigPath, "CommonConfig/ShareURL");

            PublishStrategy ss = new PublishStrategy(sn, URL);
            ss.Publisth("策略共享");
        }
        #endregion

        /// <summary>
        /// 编辑lua文件
        /// </summary>
        /// <param name="node"></param>
        private void EditLuaNode(Node node)
        {
            // Only the first child whose text ends with ".lua" (case-sensitive) is opened. The
            // selection is moved to it because openMenuItem_Click acts on the selected node. With
            // no such child nothing happens.
            foreach (Node nodeLua in node.Nodes)
            {
                if (nodeLua.Text.EndsWith(".lua"))
                {
                    this.NavigationTree.ClearSelection();
                    nodeLua.Select();
                    openMenuItem_Click(null, null);
                    break;
                }
            }

        }

        #region 节点选择事件
        /// <summary>
        /// 打开文件，运行策略等操作
        /// </summary>
        /// <param name="e"></param>
        private void NavigationControl_RunStrategy(StrategyOperateEventArgs e)
        {
            switch (e.StrategyOperate)
            {
                case StrategyOperateEnum.Start:
                    {
                        // Start and DebugRun ignore nodes with an empty Category before the IsNUll
                        // check, and differ only in the run mode they pass on.
                        if (string.IsNullOrEmpty(e.StrategyNode.Category))
                        {
                            return;
                        }
                        if (e.StrategyNode.IsNUll)
                        {
                            return;
                        }
                        RunStrategy(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal, e.StrategyNode);
                        break;
                    }
                case StrategyOperateEnum.DebugRun:
                    {
                        if (string.IsNullOrEmpty(e.StrategyNode.Category))
                        {
                            return;
                        }
                        if (e.StrategyNode.IsNUll)
                        {
                            return;
                        }
                        RunStrategy(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.DebugPureLuaLocal, e.StrategyNode);
                        break;
                    }
                case StrategyOperateEnum.Edit:
                    {
                        // Tree nodes are looked up by the strategy GUID as their key; if the
                        // strategy is not in the tree, nothing is edited.
                        Node node = NavigationTree.GetNodeFromKey(e.StrategyNode.StrategyGuid);
                        if (node == null)
                        {
                            return;
                        }
                        EditLuaNode(node);
                        break;
                    }
                case StrategyOperateEnum.UpdateStrategy:
                    {
                        //升级策略结束后，更新节点的对象
                        Node node = NavigationTree.GetNodeFromKey(e.StrategyNode.StrategyGuid);
                        if (node != null)
                        {
                            // Replaces the node's Tag with the StrategyNode carried by the event,
                            // so later actions read the updated data.
                            node.Tag = e.StrategyNode;
                        }
                        break;
                    }
                case StrategyOperateEnum.Stop:
                    // Stop needs no work here.
                    break;
            }
        }

        /// <summary>
        /// 拖动策略文件到编辑器中
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="e"></param>
        private void NavigationTree_NodeDrag(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.StartDragEventArgs e)
        {
            if (tc.SelectedNode == null || tc.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode sn = (StrategyNode)tc.SelectedNode.Tag;
            if (sn.IsNUll)
            {
                return;
            }
            // Only user model, system model and high-frequency data Lua files can be dragged; any
            // other node type ends the drag at once.
            if (sn.NodeType.ToLower() != "usermodelluafile"
                && sn.NodeType.ToLower() != "systemmodelluafile"
                && sn.NodeType.ToLower() != "highfrequencydataluafile")
            {
                return;
            }
            string strFullPath = string.Empty;
            switch (sn.NodeType.ToLower())
            {
                case "usermodelluafile":
                    strFullPath = System.Windows.Forms.Application.StartupPath + Strings.UserModelLuaPath;
                    if (sn.FullPath.Contains("$"))
                    {
                        // For user model files, only the text between the first and second '$' is
                        // kept. For example, "g$util\ma" gives UserModelLuaPath + "util\ma", and
                        // then ".lua" is added because the path does not end with it in any letter
                        // case.
                        strFullPath += sn.FullPath.Split(new char[] { '$' })[1];
                    }
                    else
                    {
                        strFullPath += sn.FullPath;
                    }
                    if (!strFullPath.ToLower().EndsWith(".lua"))
                    {
                        strFullPath += ".lua";
                    }
                    break;
                case "highfrequencydataluafile":
                    strFullPath = sn.FullPath;
                    break;
                case "systemmodelluafile":
                    {
                        strFullPath = sn.FullPath;
                    }
                    break;
            }
            // If the open editor already contains require("name") as a whole word, the drag is
            // refused for all three node types, including high-frequency data files.
            if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
            {
                LuaEditorControl sls = (LuaEditorControl)(MainForm.Instance.tabControl.SelectedTab.Control);
                string tips = "require(\"" + Path.GetFileNameWithoutExtension(strFullPath) + "\")";
                List<Range> rangeTmp = sls.ScintillaControl.FindReplace.FindAll(tips, SearchFlags.WholeWord);
                if (rangeTmp.Count > 0)
                {
                    MessageBox.Show("策略中已经引用了 " + tips + " 无需重复引用！", "提示"
                         , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            if (sn.NodeType.ToLower() == "usermodelluafile" || sn.NodeType.ToLower() == "systemmodelluafile")
            {
                if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
                {
                    LuaEditorControl sfs = (LuaEditorControl)(MainForm.Instance.tabControl.SelectedTab.Control);
                    // The editor's text-changed handler is called before the drag starts. A model
                    // file is dropped as a require line, not as its contents.
                    sfs.scintillaNetControl1_TextChanged(null, null);
                    this.DoDragDrop("require(\"" + Path.GetFileNameWithoutExtension(strFullPath) + "\")", DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
            if (sn.NodeType.ToLower() == "highfrequencydataluafile")
            {
                // High-frequency data paths are resolved against the startup folder and read with
                // Encoding.Default. The whole file text is what gets dropped.
                string strDataFile = System.Windows.Forms.Application.StartupPath + "\\" + strFullPath;
                if (File.Exists(strDataFile))
                {
                    using (FileStream inFs = new FileStream(strDataFile, FileMode.Open, FileAccess.Read))
                    using (StreamReader sr = new StreamReader(inFs, Encoding.Default))
                    {
                        string strData = sr.ReadToEnd();
                        try
                        {
                            // The cast is inside the try, so if the selected tab is not a
                            // LuaEditorControl the exception is swallowed and nothing is dragged.
                            LuaEditorControl msTabs = (LuaEditorControl)(MainForm.Instance.tabControl.SelectedTab.Control);
                            msTabs.scintillaNetControl1_TextChanged(null, null);
                            this.DoDragDrop(strData, DragDropEffects.Copy | DragDropEffects.Move);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region 初始化系统策略
        /// <summary>
        /// Runs StartInitSystem on a background thread, so loading does not block the UI thread and
        /// does not keep the process alive on exit.
        /// </summary>
        public void InitSystemStrategy()
        {
            Thread newThread1 = new Thread(new ThreadStart(StartInitSystem));
            newThread1.IsBackground = true;
            newThread1.Start();
        }

        /// <summary>
        /// Runs InitSystem with the system strategy config path on the calling thread.
        /// AddSystemStrategysToTree below runs it on a background thread.
        /// </summary>
        public void AddSystemStrategysToTreeInThread()
        {
            string filepath = Application.StartupPath + Strings.SysStrategyConfigPath;
            InitSystem(filepath);
        }

        public void AddSystemStrategysToTree()
        {
            Thread newThread1 = new Thread(new ThreadStart(AddSystemStrategysToTreeInThread));
            newThread1.IsBackground = true;
            newThread1.Start();
        }

        #endregion
    }
}
