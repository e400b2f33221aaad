/*
 * Keeps the local system strategy library in step with the server, builds the strategy navigation
 * tree and hides tree parts the current user may not use. StartInitSystem checks whether required
 * local files and folders exist and compares versions. It may ask the user, then downloads a zip,
 * extracts it, checks that no target file is locked and copies the result over the local library.
 * Every path of StartInitSystem ends in UpdateStrategyPermission. That method turns a permission
 * bitmask into IDs, reads server XML into the shared hideNodePath, hideNodeMenuDic and
 * fileNodeHide lists, and applies them to the tree; AddNewNode reuses hideNodePath for nodes added
 * later. The tree menu handlers write categories and Lua files into the strategy config files,
 * then rebuild the tree; another handler opens SVN history for a file.
 */
using System;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using DesignView.Util;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using log4net;
using ScintillaNet;
using LuaInterface;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.Dialogs;
using QuaveTro;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 策略管理器类。
    /// </summary>
    public partial class StrategyEnvironment : UserControl
    {
        /// <summary>
        /// 初始化系统策略。
        /// </summary>
        private void StartInitSystem()
        {
            // Drives the whole method: false means only load the existing library. It also gates
            // the temp-file cleanup in the finally block.
            bool isNeedUpdate = false;          //是否需要升级策略。
            // Set only when a required local file or folder is missing. In that case the upgrade
            // prompt is skipped and the upgrade is forced.
            bool isInitSystem = false;          //如果是升级了必须重新加载解决方案中的所有策略
            string funAccessIDs = string.Empty;
                        
            // The next three folders, together with the config file, form the local library that
            // an upgrade overwrites.
            string sSyssPath = Application.StartupPath + Strings.sysssPath;
            string sSysSystemPath = Application.StartupPath + Strings.SystemModeLuaPath;
            string sSysBackTestPath = Application.StartupPath + Strings.BackTest;
            string systemConfigPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            // The package is written into the temp folder. If that folder were X\, the zip is
            // X\SystemStrategy.zip, extraction goes into X\ and the expected tree is
            // X\SystemStrategy.
            string zipStrategyLibFile = Application.StartupPath + Strings.TempFilePath + "SystemStrategy.zip";
            string zipStrategyLibDir = Path.GetDirectoryName(zipStrategyLibFile) + "\\";
            string upgradeStrategyTempDir = zipStrategyLibDir + Path.GetFileNameWithoutExtension(zipStrategyLibFile);
            string exceptionMsg = string.Empty;
            // Same expression as systemConfigPath, so the lock check and the final copy target the
            // same file whose version is read below.
            string systemStrategyPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            // get user have sysstrategy permision or not
            try
            {
                // Setting "2" is read as a semicolon-separated list of user IDs; the current user
                // may publish system strategies only if their ID is one of the entries. If it
                // returns null, the flag is left unchanged.
                funAccessIDs = WebServices.Instance.MainInterface.GetWebSettings("2");
                List<string> ls = new List<string>();
                if (funAccessIDs != null)
                {
                    ls.AddRange(funAccessIDs.Split(';'));
                    GlobalVariables.CanOperatorSystemStrategy = ls.Contains(LogInfo.DZHUserID);
                }
            }
            catch (Exception getP)
            {
                // A failure here is only logged, so the library check below still runs.
                log.Error("获取用户权限信息失败！此错误仅影响到是否能发布系统策略！不影响程序运行！" + getP.Message.ToString());
            }
            try
            {
                // If any one of the config file, the sysss folder, the system model folder or the
                // backtest folder is missing, the library cannot be loaded as is, so both flags
                // are set.
                if (!File.Exists(systemConfigPath))
                {
                    isNeedUpdate = isInitSystem = true;
                }
                if (!Directory.Exists(sSyssPath))
                {
                    isNeedUpdate = isInitSystem = true;
                }
                if (!Directory.Exists(sSysSystemPath))
                {
                    isNeedUpdate = isInitSystem = true;
                }
                if (!Directory.Exists(sSysBackTestPath))
                {
                    isNeedUpdate = isInitSystem = true;
                }
                // Runs only when everything exists locally; it decides by version whether an
                // upgrade is needed.
                if (!isNeedUpdate)
                {
                    //得到本地的系统策略库版本号。
                    StrategyManager fm = new StrategyManager();
                    // The local version comes from the currentVersion attribute of the first
                    // matching Strategys node. A missing node or an illegal version forces an
                    // upgrade, but isInitSystem stays false, so the user is still asked.
                    XmlNodeList nodes = fm.GetXmlNodes(systemConfigPath, "InvestmentDatabase/Strategys[@currentVersion]");
                    if (nodes == null || nodes.Count < 1)
                    {
                        isNeedUpdate = true;
                    }
                    else
                    {
                        string localVesion = nodes[0].Attributes["currentVersion"].Value;
                        if (!CommonFunction.IsLegalVersion(localVesion))
                        {
                            isNeedUpdate = true;
                        }
                        else
                        {
                            // If the server's last version ID is itself not legal, the method
                            // falls back to letting the server judge the local version through
                            // SystemStrategyCheckUpdate.
                            string lastID = WebServices.Instance.MainInterface.SystemStrategyGetLastVersionID();
                            if (!CommonFunction.IsLegalVersion(lastID))
                            {
                                isNeedUpdate = WebServices.Instance.MainInterface.SystemStrategyCheckUpdate(localVesion);
                            }
                            else
                            {
                                // Otherwise the comparison of the local version with the server's
                                // last ID decides.
                                isNeedUpdate = CommonFunction.IsLastestVersion(localVesion, lastID);
                            }
                        }
                    }
                }
                // With no upgrade, the existing library is loaded into the tree; the finally block
                // still refreshes permissions.
                if (!isNeedUpdate)
                {
                    InitSystem(systemConfigPath);
                    return;
                }
                //升级策略提示，可以屏蔽提示
                //是需要升级策略的，先弹升级提示。
                if (!isInitSystem)
                {
                    // The UpgradePrompt registry value picks the behaviour. Empty becomes "0",
                    // which always asks; "2" always keeps the current library; any other value,
                    // for example "1", upgrades without asking.
                    string up = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt");
                    up = up == "" ? "0" : up;
                    //为0则表示任意情况提示，在窗口菜单中可以重新设置提示状态
                    if (up == "0")
                    {
                        UpgradePromptDialog dialog = new UpgradePromptDialog();
                        // The dialog's checkbox lets the user store the choice just made, so later
                        // starts skip the prompt.
                        DialogResult dr = dialog.ShowDialog();
                        // Only No keeps the current library. Yes, or any other result, falls
                        // through to the upgrade.
                        if (dr == DialogResult.No)
                        {
                            //用户直接关闭此窗体或者点击了不升级策略。继续加载现有的策略
                            if (dialog.checkBoxPrompt.Checked)
                            {
                                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt", "2");
                            }
                            InitSystem(systemConfigPath);
                            return;
                        }
                        else if (dr == DialogResult.Yes)
                        {
                            //不提示只升级  1
                            if (dialog.checkBoxPrompt.Checked)
                            {
                                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt", "1");
                            }
                        }
                    }
                    //2则表示任意情况都不升级
                    else if (up == "2")
                    {
                        InitSystem(systemConfigPath);
                        return;
                    }
                }

                StrategyStudio.MainForms.MainForm.Instance.ShowBalloonTip(3000, "正在升级策略...");
                //开始升级。
                //从服务器上得到升级包。并解压缩到相应的目录。
                byte[] data =WebServices.Instance.MainInterface.SystemStrategyDownload();
                // An empty or missing package keeps the current library and loads it as before.
                if (data == null || data.Length == 0)
                {
                    StrategyStudio.MainForms.MainForm.Instance.ShowBalloonTip(3000, "升级系统策略失败，服务器上没有要升级的系统策略库。");
                    InitSystem(systemConfigPath);
                    return;
                }
                // A zip left from an earlier run is removed so that WriteAllBytes starts from a
                // fresh file.
                if (File.Exists(zipStrategyLibFile))
                {
                    File.Delete(zipStrategyLibFile);
                }
                File.WriteAllBytes(zipStrategyLibFile, data);

                //解压升级包。
                if (Directory.Exists(upgradeStrategyTempDir))
                {
                    CommonFunction.DeleteDirectoryWithReadOnlyFile(upgradeStrategyTempDir);
                }
                ZipHelper ziph = new ZipHelper();

                try
                {
                    // Extracts next to the zip; the package is expected to contain a folder named
                    // after the zip. On failure the method returns after a message, and the
                    // finally block still cleans up.
                    ziph.UnZip(zipStrategyLibFile, zipStrategyLibDir, string.Empty);
                }
                catch (Exception ziphE)
                {
                    exceptionMsg = "系统策略库升级失败了！" + ziphE.Message.ToString();
                    log.Error(exceptionMsg);
                    MessageBox.Show(exceptionMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                System.Threading.Thread.Sleep(1000);
                //验证文件是否正确。
                string sysss = upgradeStrategyTempDir + "\\sysss";
                string system = upgradeStrategyTempDir + "\\system";
                string systemStrategy = upgradeStrategyTempDir + "\\SystemStrategy.xml";
                string backtest = upgradeStrategyTempDir + "\\backtest";
                // A package without SystemStrategy.xml is not applied, and the current library is
                // loaded instead.
                if (!File.Exists(systemStrategy))
                {
                    InitSystem(systemConfigPath);
                    return;
                }
                if (!Directory.Exists(upgradeStrategyTempDir))
                {
                    InitSystem(systemConfigPath);
                    return;
                }
                //检查有没有文件处于被独占的状态.
                exceptionMsg = Tools.CheckDirFileIsExclusive(sSysSystemPath);
                if (exceptionMsg == "")
                {
                    exceptionMsg = Tools.CheckDirFileIsExclusive(sSyssPath);
                }
                if (exceptionMsg == "")
                {
                    exceptionMsg = Tools.CheckDirFileIsExclusive(sSysBackTestPath);
                }
                if (exceptionMsg == "")
                {
                    exceptionMsg = Tools.CheckFileIsExclusive(systemStrategyPath);
                }
                // Copying over a file that is in use is not attempted; the user is told to close
                // strategies and retry.
                if (exceptionMsg != "")
                {
                    exceptionMsg = "系统策略库在使用，请关闭策略后，重新点击系统策略库升级！\n被独占的文件是：" +
                        exceptionMsg;
                    log.Error(exceptionMsg);
                    MessageBox.Show(exceptionMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                //覆盖本地原来的。
                CommonFunction.CopyDirectory(sysss, sSyssPath);
                CommonFunction.CopyDirectory(system, sSysSystemPath);
                CommonFunction.CopyDirectory(backtest, sSysBackTestPath);
                File.Copy(systemStrategy, systemStrategyPath, true);
                //更新系统策略库节点。                
                InitSystem(systemConfigPath);
                StrategyStudio.MainForms.MainForm.Instance.ShowBalloonTip("系统策略升级成功。");
            }
            catch (Exception exception)
            {
                // Any other failure, such as a network timeout or a file in use, is logged and
                // shown as a warning. Copies already made stay in place.
                log.Error(exception);
                MessageBox.Show("升级系统策略库失败，可能是网络超时或者系统策略库文件被占用。\n请关闭所有程序再重新进入程序进行升级。", "升级失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so permissions are
                // always refreshed once the library has been handled.
                UpdateStrategyPermission();
                //清空在执行文件中产生的临时文件
                if (isNeedUpdate)
                {
                    if (File.Exists(zipStrategyLibFile))
                    {
                        try
                        {
                            File.Delete(zipStrategyLibFile);
                        }
                        catch (Exception fileE)
                        {
                            log.Error("删除升级策略临时文件出错！此错误不影响程序运行！" + fileE.Message);
                        }

                    }
                    if (Directory.Exists(upgradeStrategyTempDir))
                    {
                        try
                        {
                            CommonFunction.DeleteDirectoryWithReadOnlyFile(upgradeStrategyTempDir);
                        }
                        catch (Exception dirE)
                        {
                            log.Error("删除升级策略临时目录出错！此错误不影响程序运行！" + dirE.Message);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 初始化系统策略，忽略异常。
        /// </summary>
        /// <param name="filePath"></param>
        private void InitSystem(string filePath)
        {
            // All errors are logged and swallowed, so a broken config leaves the tree without the
            // system library node instead of failing startup.
            try
            {
                StrategyManager fm = new StrategyManager();
                // Only the first Strategys node is used. Its type attribute is passed to
                // InitStrategy.
                XmlNodeList rNodes = fm.GetXmlNodes(filePath, "InvestmentDatabase/Strategys");
                if (rNodes == null || rNodes.Count < 1)
                {
                    return;
                }
                string strategyType = rNodes[0].Attributes["type"].Value;
                // A throwaway root is filled by InitStrategy, and only its first child is moved
                // into the tree. If InitStrategy adds nothing, indexing Nodes[0] throws and the
                // error is logged.
                Node SystemNode = new Node();
                string sSystemStratepPath = Application.StartupPath + Strings.sysssPath;
                InitStrategy(filePath, sSystemStratepPath, strategyType, SystemNode);
                // The system library is attached under the tree node whose key is
                // "InvestmentDatabase".
                Node invsatmentDatabaseNode = NavigationTree.GetNodeFromKey("InvestmentDatabase");
                AddNewNode(invsatmentDatabaseNode, SystemNode.Nodes[0]);
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }
        }

        /// <summary>
        /// 为指定的节点添加一个子节点。考虑到线程异步刷新。以及不影响展开等选项。
        /// </summary>
        /// <param name="parentNode">父节点。</param>
        /// <param name="node">新添加的节点。</param>
        private void AddNewNode(Node parentNode, Node node)
        {
            //如果对NavigationTree不是主线程。则执行委托。
            if (NavigationTree.InvokeRequired)
            {
                // Called from a non-UI thread, the method re-enters itself through Invoke, and the
                // add happens on the UI thread.
                AddTreeNodeToControl atn = AddNewNode;
                Invoke(atn, new object[] { parentNode, node });
            }
            //直接执行。
            else
            {
                parentNode.Nodes.Add(node);
            }
            // Hides the parts of the new node listed in hideNodePath, so that list must already be
            // filled by UpdateStrategyPermission for hiding to apply.
            UpdateStrategyPermission(node, hideNodePath);
        }
        #region treeMenuItemClick

        //创建节点分类
        private void createCategoryMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a selected node that carries a StrategyNode in its Tag.
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode strategyNode = (StrategyNode)NavigationTree.SelectedNode.Tag;
            DesignView.Dialogs.NewAddText formText = new DesignView.Dialogs.NewAddText();
            // The hide-category checkbox is offered only on system strategy nodes and only to
            // users who passed the check in StartInitSystem.
            if (strategyNode.StrategyType.ToLower() == "systemstrategy" && GlobalVariables.CanOperatorSystemStrategy)
            {
                formText.chk_hideCategory.Visible = true;
            }

            formText.ShowDialog(this);
            // An empty name means the dialog was cancelled or left blank, and nothing is written.
            string categoryName = formText.FieldNameStr.ToString();
            if (string.IsNullOrEmpty(categoryName))
            {
                return;
            }
            string path = string.Empty;
            StrategyManager csm = new StrategyManager();
            // The node type, lowercased, picks both the config file and the kind of entry. For a
            // type not listed here nothing is written, but the tree is still rebuilt.
            switch (strategyNode.NodeType.ToLower())
            {
                case "strategy":
                    // Under a strategy node, local strategies go into the user config. Any other
                    // strategy type goes into the system config, together with the hide flag.
                    if (strategyNode.StrategyType.ToLower() == "localstrategy")
                    {
                        path = Application.StartupPath + Strings.StrategyConfigPath;
                        csm.AddUserStrategyCategory(path, categoryName);
                    }
                    else
                    {
                        path = Application.StartupPath + Strings.SysStrategyConfigPath;
                        csm.AddSystemStrategyCategory(path, categoryName, formText.chk_hideCategory.Checked ? true : false);
                    }
                    break;
                case "usermodel":
                    path = Application.StartupPath + Strings.StrategyConfigPath;
                    // A user model category is created as a Lua file entry with an empty file name
                    // and path.
                    csm.AddUserModelLuaFile(path, categoryName, string.Empty, string.Empty);
                    break;
                case "systemmodel":
                    path = Application.StartupPath + Strings.SysStrategyConfigPath;
                    csm.AddSystemModelCategory(path, categoryName, string.Empty);
                    break;
                case "strategymeasure":
                    // The research config path comes from the user config path with
                    // "LocalStrategy" replaced by "StrategyResearch".
                    path = Application.StartupPath + Strings.StrategyConfigPath.Replace("LocalStrategy", "StrategyResearch");
                    csm.AddStrategyResearch(path, "StrategyMeasure", categoryName, string.Empty);
                    break;
            }
            // The whole tree is rebuilt from the config files, so the new category appears without
            // editing nodes by hand.
            UpdateStrategyNodes();
        }
        /// <summary>
        /// 为用户策略模块分类添加lua文件。
        /// </summary>
        /// <param name="sender">事件指针。</param>
        /// <param name="e">事件参数。</param>
        private void addUserLuaFile_Click(object sender, EventArgs e)
        {
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode strategyNode = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // Placeholder nodes marked IsNUll cannot take files.
            if (strategyNode.IsNUll)
            {
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Lua Files(*.lua)|*.lua";
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string inLuaFile = ofd.FileName;
            // Rechecks the extension, since the filter alone does not guarantee a .lua file name.
            if (Path.GetExtension(inLuaFile).ToLower() != ".lua")
            {
                MessageBox.Show("添加失败！只能添加Lua文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string destLuaFileName = Path.GetFileName(inLuaFile);
            // User model files are all copied into one folder, so two files with the same name
            // from different places map to the same destination.
            string userMudelLuaFilePath = Application.StartupPath + Strings.UserModelLuaPath;
            string destPath = userMudelLuaFilePath + destLuaFileName;
            string configFile = Application.StartupPath + Strings.StrategyConfigPath;
            StrategyManager fm = new StrategyManager();
            switch (strategyNode.NodeType.ToLower())
            {
                // This branch and the usermodelcategory branch run identical code.
                case "usermodel":
                    foreach (Node item in NavigationTree.SelectedNode.Nodes)
                    {
                        if (item.Tag == null)
                        {
                            continue;
                        }
                        StrategyNode tempNode = (StrategyNode)item.Tag;
                        if (tempNode.IsNUll)
                        {
                            continue;
                        }
                        // A child with the same file name counts as a duplicate. On confirm, only
                        // the file is overwritten, with no new config entry, then the tree is
                        // rebuilt.
                        if (Path.GetFileName(inLuaFile) == Path.GetFileName(tempNode.FullPath))
                        {
                            if (MessageBox.Show("用户模块目录中已经存在一个名为" + destLuaFileName + "的文件。\n是否覆盖已有文件?覆盖后原文件将无法恢复。", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                return;
                            }
                            // When the chosen file already is the destination, the copy is
                            // skipped, because copying a file onto itself would fail.
                            if (inLuaFile != destPath)
                            {
                                File.Copy(inLuaFile, destPath, true);
                            }
                            UpdateStrategyNodes();
                            return;
                        }
                    }
                    // The config entry is written under the selected node's text before the copy,
                    // so it stays even if the user then declines to overwrite an existing file.
                    fm.AddUserModelLuaFile(configFile, NavigationTree.SelectedNode.Text.ToString(), destLuaFileName, destLuaFileName);
                    if (inLuaFile != destPath)
                    {
                        // The destination may exist without being listed under this node, for
                        // example through another category, so the user is asked before it is
                        // overwritten.
                        if (File.Exists(destPath))
                        {
                            if (MessageBox.Show("文件" + destPath + "已经存在。\n是否覆盖已有文件?覆盖后原文件将无法恢复。", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                File.Copy(inLuaFile, destPath, true);
                            }
                        }
                        else
                        {
                            File.Copy(inLuaFile, destPath, true);
                        }
                    }
                    UpdateStrategyNodes();
                    break;
                case "usermodelcategory":
                    foreach (Node item in NavigationTree.SelectedNode.Nodes)
                    {
                        if (item.Tag == null)
                        {
                            continue;
                        }
                        StrategyNode tempNode = (StrategyNode)item.Tag;
                        if (tempNode.IsNUll)
                        {
                            continue;
                        }
                        if (Path.GetFileName(inLuaFile) == Path.GetFileName(tempNode.FullPath))
                        {
                            if (MessageBox.Show("用户模块目录中已经存在一个名为" + destLuaFileName + "的文件。\n是否覆盖已有文件?覆盖后原文件将无法恢复。", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                return;
                            }
                            if (inLuaFile != destPath)
                            {
                                File.Copy(inLuaFile, destPath, true);
                            }
                            UpdateStrategyNodes();
                            return;
                        }
                    }
                    fm.AddUserModelLuaFile(configFile, NavigationTree.SelectedNode.Text.ToString(), destLuaFileName, destLuaFileName);
                    if (inLuaFile != destPath)
                    {
                        if (File.Exists(destPath))
                        {
                            if (MessageBox.Show("文件" + destPath + "已经存在。\n是否覆盖已有文件?覆盖后原文件将无法恢复。", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                File.Copy(inLuaFile, destPath, true);
                            }
                        }
                        else
                        {
                            File.Copy(inLuaFile, destPath, true);
                        }
                    }
                    UpdateStrategyNodes();
                    break;
                case "systemmodelcategory":
                    string systemLuaFilePath = Application.StartupPath + Strings.SystemModeLuaPath;
                    string systemStrateyPath = Application.StartupPath + Strings.SysStrategyConfigPath;
                    // The system config entry is written first, under the node's Category. The
                    // file is copied only if that step reports success.
                    bool isOk = fm.AddSystemModelLuaFile(systemStrateyPath, strategyNode.Category, string.Empty,
                        destLuaFileName, destLuaFileName);
                    if (isOk)
                    {
                        string destPath1 = systemLuaFilePath + destLuaFileName;
                        if (File.Exists(destPath1))
                        {
                            // The default button here is No. If the user declines, the existing
                            // file is kept and control falls through to the duplicate check below.
                            if (MessageBox.Show("系统模块中已经存在文件" + destLuaFileName + "，是否覆盖此文件?\n覆盖后原文件将无法恢复。", "文件已存在",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                                == DialogResult.Yes)
                            {
                                File.Copy(inLuaFile, destPath1, true);

                                // If a child node already shows the file name, the tree is left as
                                // is; otherwise it is rebuilt to show the new entry.
                                foreach (Node item in NavigationTree.SelectedNode.Nodes)
                                {
                                    //文件已存在
                                    if (item.Text == destLuaFileName)
                                    {
                                        return;
                                    }
                                }
                                //文件不存在
                                UpdateStrategyNodes();
                                return;
                            }
                        }
                        else
                        {
                            // Reached only when the destination does not exist, so copying without
                            // overwrite does not collide.
                            File.Copy(inLuaFile, destPath1);
                        }
                        foreach (Node item in NavigationTree.SelectedNode.Nodes)
                        {
                            //文件已存在
                            if (item.Text == destLuaFileName)
                            {
                                return;
                            }
                        }
                        //文件不存在
                        UpdateStrategyNodes();
                        return;
                    }
                    // Shown only when the config entry could not be added; no file is copied in
                    // that case.
                    MessageBox.Show("向系统模块添加Lua文件失败。", "添加失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                    break;
            }
        }

        #endregion

        #region 策略文件版本操作：svn升级、查看更新记录、差异比较
        /// <summary>
        /// SVN升级策略。
        /// </summary>
        /// <param name="sender">事件指针。</param>
        /// <param name="e">事件参数。</param>
        private void svnMenuItem_Click(object sender, EventArgs e)
        {
            // All SVN update work is done by OperateLuaFile, which is chosen through the enum
            // value.
            OperateLuaFile(LuaFileOperateEnum.SVNUpdate);
        }

        /// <summary>
        /// 查看SVN的版本历史。
        /// </summary>
        /// <param name="sender">事件指针。</param>
        /// <param name="e">事件参数。</param>
        private void SVNShowLogMenuItem_Click(object sender, EventArgs e)
        {
            // The user ID forms part of the SVN path, so nothing is shown before login.
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，无法获取SVN版本历史。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                return;
            }
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode strategyNode = (StrategyNode)NavigationTree.SelectedNode.Tag;
            if (strategyNode.IsNUll)
            {
                return;
            }
            string SVNShowLogfile = string.Empty;
            // Only XML and Lua file nodes have a file to look up. Other node types leave the name
            // empty and return below.
            switch (strategyNode.NodeType.ToLower())
            {
                case "xmlfile":
                    SVNShowLogfile = strategyNode.XmlFileName;
                    break;
                case "luafile":
                    SVNShowLogfile = strategyNode.LuaFileName;
                    break;
            }
            if (string.IsNullOrEmpty(SVNShowLogfile) || string.IsNullOrEmpty(strategyNode.StrategyPath))
            {
                return;
            }
            // The repository path is the file path minus the library folder, prefixed with the
            // user ID and the strategy GUID. For example, a StrategyPath of C:\S\lib\a.xml and a
            // file C:\S\lib\sub\f.lua give uid\guid\sub\f.lua. The file path must start with that
            // folder.
            string currentStrategyLibraryPath = Path.GetDirectoryName(strategyNode.StrategyPath);
            string svnRelativePath = SVNShowLogfile.Substring(currentStrategyLibraryPath.Length);
            svnRelativePath = LogInfo.DZHUserID + "\\" + strategyNode.StrategyGuid + svnRelativePath;

            try
            {
                //设置webservice。
                string SVNWebServiceURL = string.Empty;


                // The registry value stores an environment ID, which GetEnvironmentInfomation
                // resolves to a web service URL and a user ID.
                SVNWebServiceURL = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
                DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomation(SVNWebServiceURL);
                // If nothing is stored, the ID is unknown, or it has no URL, the user picks an
                // environment. The choice is saved to the registry for next time.
                if (string.IsNullOrEmpty(SVNWebServiceURL) || info.IsNull || string.IsNullOrEmpty(info.WebServicesURL))
                {
                    SVNConfig sVNConfigureDialog = new SVNConfig();
                    sVNConfigureDialog.Description = "请选择要同步源码履历的SVN环境";
                    // If the dialog is cancelled or returns no ID, no log window is opened.
                    if (sVNConfigureDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sVNConfigureDialog.SVNConfigDTSSystemID))
                    {
                        SVNWebServiceURL = sVNConfigureDialog.SVNConfigDTSSystemID;
                        Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", SVNWebServiceURL);
                        info = EnvironmentManager.GetEnvironmentInfomation(SVNWebServiceURL);
                        if (!info.IsNull)
                        {
                            SVNWebServiceURL = info.WebServicesURL;
                        }
                        QuaveTroHandler.Instance.SetWebServiceUrl(SVNWebServiceURL, info.DTSUserID);
                        QuaveTro.Dialog.ShowLog sl = new QuaveTro.Dialog.ShowLog(svnRelativePath);
                        sl.Show();
                    }
                }
                else
                {
                    // A stored environment that resolves is used directly, without asking.
                    QuaveTroHandler.Instance.SetWebServiceUrl(info.WebServicesURL, info.DTSUserID);
                    QuaveTro.Dialog.ShowLog sl = new QuaveTro.Dialog.ShowLog(svnRelativePath);
                    sl.Show();
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show("获取服务器环境失败，具体信息如下：\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        /// <summary>
        /// 获取用户权限
        /// </summary>
        public static void GetPermission()
        {
            try
            {
                // With no environment loaded, the existing permission list is left unchanged.
                if (EnvironmentManager.Count == 0)
                {
                    return;
                }
                // The list is rebuilt from scratch on every call.
                GlobalVariables.PermissionIDList.Clear();
                object objPremission = EnvironmentManager.MinEnvironment.Permission;
                if (objPremission == null)
                {
                    objPremission = "";
                }
                string strPremission = objPremission.ToString().Trim();

                // 功能列表 exp: "GN":"123,44" 只取id
                Match mc = Regex.Match(strPremission, @"""GN"":""(?<gnID>[1-9]\d*)""");
                string gnIdMatch = "";
                if (mc.Success)
                {
                    gnIdMatch = mc.Groups["gnID"].Value;
                }
                // With no number found, permission ID 56 is granted by default.
                if (gnIdMatch.Trim() == "")
                {
                    GlobalVariables.PermissionIDList.Add(56);
                }
                if (!string.IsNullOrEmpty(gnIdMatch.Trim()))
                {
                    int functionAccess = 0;
                    // A value too large for int fails TryParse and adds no ID, which leaves the
                    // list empty.
                    if (int.TryParse(gnIdMatch, out functionAccess))
                    {
                        // The binary string is reversed so that index i holds bit i. For example,
                        // 6291456 is bits 21 and 22, with length 23, so IDs 54 and 55 are added
                        // but not 56.
                        char[] array = Convert.ToString(functionAccess, 2).ToCharArray();
                        Array.Reverse(array);
                        string tmpAccess = new string(array);

                        if (tmpAccess.Length >= 22 && tmpAccess[21] == '1')
                        {
                            GlobalVariables.PermissionIDList.Add(54);
                        }

                        if (tmpAccess.Length >= 23 && tmpAccess[22] == '1')
                        {
                            GlobalVariables.PermissionIDList.Add(55);
                        }

                        if (tmpAccess.Length >= 24 && tmpAccess[23] == '1')
                        {
                            GlobalVariables.PermissionIDList.Add(56);
                        }

                        // A value below 2^21 has none of the bits 21 to 23 and gets ID 56. A value
                        // whose set bits all lie above bit 23 adds nothing.
                        if (tmpAccess.Length < 22)
                        {
                            GlobalVariables.PermissionIDList.Add(56);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// 更新权限控制的节点
        /// </summary>
        public void UpdateStrategyPermission()
        {
            try
            {
                // An empty ID list returns before the shared lists are cleared and before
                // GlobalVariables is republished, so the previous hiding rules stay.
                GetPermission();
                if (GlobalVariables.PermissionIDList.Count == 0)
                {
                    return;
                }
                hideNodePath.Clear();
                hideNodeMenuDic.Clear();
                fileNodeHide.Clear();

                // Setting "6" is an XML document with FunctionIDAuthority/FunctionID[@ID] entries.
                // Their NoAuthority, StrategyCategory and FileNodeHide children list what is
                // hidden for that ID.
                string hasPermisionIDList = WebServices.Instance.MainInterface.GetWebSettings("6");
                if (string.IsNullOrEmpty(hasPermisionIDList))
                {
                    log.Error("表未配置功能权限");
                    return;
                }
                // Leading newlines are removed, because XmlDocument rejects a document whose XML
                // declaration does not come first.
                hasPermisionIDList = hasPermisionIDList.TrimStart('\n');
                try
                {
                    XmlDocument funcAuthorityDoc = new XmlDocument();
                    funcAuthorityDoc.LoadXml(hasPermisionIDList);
                    // False until the first permission ID that has an entry is handled. That entry
                    // fills the shared lists; each later entry can only narrow them.
                    bool isAccessXmlNode = false;
                    foreach (int permissionId in GlobalVariables.PermissionIDList)
                    {
                        XmlNode funcIdNode = funcAuthorityDoc.SelectSingleNode("FunctionIDAuthority/FunctionID[@ID='" + (int)permissionId + "']");
                        // IDs with no FunctionID entry are skipped and do not change the result.
                        if (funcIdNode == null || funcIdNode is XmlComment)
                        {
                            continue;
                        }
                        if (!isAccessXmlNode)
                        {
                            if (funcIdNode.HasChildNodes)
                            {
                                foreach (XmlNode childNode in funcIdNode.ChildNodes)
                                {
                                    if (!(childNode is XmlElement))
                                    {
                                        continue;
                                    }
                                    if (childNode.Name == "NoAuthority")
                                    {
                                        if (!string.IsNullOrEmpty(childNode.InnerText))
                                        {
                                            // Each NoAuthority text, trimmed, is a tree path to
                                            // hide.
                                            hideNodePath.Add(childNode.InnerText.Trim());
                                        }

                                    }
                                    else if (childNode.Name == "StrategyCategory")
                                    {
                                        // The first list seen for a category wins; later
                                        // duplicates of that category in the same entry are
                                        // ignored.
                                        if (hideNodeMenuDic.ContainsKey(childNode.Attributes["Category"].Value))
                                        {
                                            continue;
                                        }
                                        List<string> menuList = new List<string>();
                                        foreach (XmlNode node in childNode.ChildNodes)
                                        {
                                            if (!menuList.Contains(node.InnerText))
                                            {
                                                menuList.Add(node.InnerText);
                                            }
                                        }
                                        hideNodeMenuDic.Add(childNode.Attributes["Category"].Value, menuList);
                                    }
                                    else if (childNode.Name == "FileNodeHide")
                                    {
                                        // File node hide types are stored lowercased; later
                                        // lookups lowercase before comparing.
                                        if (!fileNodeHide.Contains(childNode.InnerText))
                                        {
                                            fileNodeHide.Add(childNode.InnerText.ToLower());
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a later ID, only rules already in the lists survive, so an item
                            // stays hidden only if every granted ID hides it. An entry with no
                            // children leaves the lists unchanged.
                            if (funcIdNode.HasChildNodes)
                            {
                                List<string> allMenu = new List<string>();
                                Dictionary<string, List<string>> hideMenuDic = new Dictionary<string, List<string>>();
                                List<string> allCheckHidTypeList = new List<string>();
                                foreach (XmlNode childNode in funcIdNode.ChildNodes)
                                {
                                    if (!(childNode is XmlElement))
                                    {
                                        continue;
                                    }
                                    if (childNode.Name == "NoAuthority")
                                    {
                                        if (!string.IsNullOrEmpty(childNode.InnerText)
                                            && hideNodePath.Contains(childNode.InnerText.Trim()))
                                        {
                                            if (!allMenu.Contains(childNode.InnerText.Trim()))
                                            {
                                                allMenu.Add(childNode.InnerText.Trim());
                                            }
                                        }
                                    }
                                    else if (childNode.Name == "StrategyCategory")
                                    {
                                        string category = childNode.Attributes["Category"].Value;
                                        // A category survives only if it was hidden before, and it
                                        // takes this entry's menu list. A repeat of the category
                                        // in the same entry keeps only the menus present in both
                                        // lists.
                                        if (hideNodeMenuDic.ContainsKey(category))
                                        {
                                            List<string> menuList1 = new List<string>();
                                            foreach (XmlNode node in childNode.ChildNodes)
                                            {
                                                if (!menuList1.Contains(node.InnerText))
                                                {
                                                    menuList1.Add(node.InnerText);
                                                }
                                            }
                                            if (!hideMenuDic.ContainsKey(category))
                                            {
                                                hideMenuDic.Add(category, menuList1);
                                            }
                                            else
                                            {
                                                List<string> gbMenus = new List<string>();
                                                foreach (string mName in hideMenuDic[category])
                                                {
                                                    if (!menuList1.Contains(mName))
                                                    {
                                                        gbMenus.Add(mName);
                                                    }
                                                }
                                                foreach (string gbMenu in gbMenus)
                                                {
                                                    hideMenuDic[category].Remove(gbMenu);
                                                }
                                            }
                                        }

                                    }
                                    else if (childNode.Name == "FileNodeHide")
                                    {
                                        if (fileNodeHide.Contains(childNode.InnerText.ToLower()))
                                        {
                                            if (!allCheckHidTypeList.Contains(childNode.InnerText.ToLower()))
                                            {
                                                allCheckHidTypeList.Add(childNode.InnerText.ToLower());
                                            }
                                        }
                                    }
                                }
                                // The narrowed sets replace the shared fields, so the next ID is
                                // compared against this result.
                                hideNodeMenuDic = hideMenuDic;
                                fileNodeHide = allCheckHidTypeList;
                                hideNodePath = allMenu;
                            }
                        }
                        isAccessXmlNode = true;
                    }
                }
                catch (System.Exception exc)
                {
                    // A malformed document is logged, and whatever the lists hold at that point is
                    // still applied.
                    log.Error(exc);
                }
                // Applies hideNodePath to every root of the tree. AddNewNode applies the same list
                // to nodes added later.
                foreach (Node item in NavigationTree.Nodes)
                {
                    UpdateStrategyPermission(item, hideNodePath);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // Republishes the rules for code outside this class: file hide types under
            // "FileNodeHide", each category under its own name, and tree paths under
            // "NoAuthority". This step is also reached after a caught exception.
            GlobalVariables.HideNodeMenuDic.Clear();
            GlobalVariables.HideNodeMenuDic.Add("FileNodeHide", fileNodeHide);
            foreach (KeyValuePair<string, List<string>> item in hideNodeMenuDic)
            {
                GlobalVariables.HideNodeMenuDic.Add(item.Key, item.Value);
            }
            GlobalVariables.HideNodeMenuDic.Add("NoAuthority", hideNodePath);
        }
    }


}
