/*
 * Part of the strategy navigation control: it hides tree nodes the user may not see, upgrades the
 * local system strategy library from the web service, recolours the tree, shows context menu items
 * by node type and tells NavigationControl when the selected node's type changes.
 * UpgradeSystemStrategy checks versions, downloads a zip into the temp folder, unpacks it and
 * checks that no target file is locked. It then copies the unpacked files over the local folders
 * and config, rebuilds the tree with UpdateStrategyNodes and clears the temp files in its finally
 * block. The permission walkers read the fields hideNodePath and fileNodeHide.
 * UpdateSelectedNodeMenu keeps currentNodeType between calls so it raises the notification only
 * when something changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.Properties;
using ScintillaNet;
using System.Drawing.Drawing2D;
using System.Web.Services;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Drawing;
using StrategyStudio.MainForms;
using DesignView.Util;
using ZentaTix.Admin.Windows.Module.UserDesign;
using SMUtility = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using CommWebservice = StrategyStudio.Common.WebServices ;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 策略导航界面
    /// </summary>
    public partial class StrategyEnvironment : UserControl
    {
        /// <summary>
        /// One logger for the class, named after its declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region  属性私有成员
        delegate void AddTreeNodeToControl(Node parentNode, Node node);
        #endregion

        #region 策略节点权限控制

        /// <summary>
        /// Walks the subtree depth first. A node is hidden if its FullPath is in hideNodePathList,
        /// or if it carries a StrategyNode whose lowercased NodeType is in fileNodeHide. A hidden
        /// node's children are not visited. Nodes without a Tag are never matched by type; the walk
        /// only descends through them. A node with an empty FullPath is never matched by path.
        /// </summary>
        private void UpdateStrategyPermission(Node node, List<string> hideNodePathList)
        {
            if (!string.IsNullOrEmpty(node.FullPath) && hideNodePathList.Contains(node.FullPath))
            {
                // An exception from setting Visible is swallowed, so the caller's loop still goes
                // on to the sibling nodes.
                try
                {
                    node.Visible = false;
                }
                catch { }
            }
            else
            {
                if (node.Tag != null)
                {
                    StrategyNode strategyNode = (StrategyNode)node.Tag;
                    // NodeType is lowercased before the lookup, so entries in fileNodeHide only
                    // match if they are lowercase.
                    if (fileNodeHide.Contains(strategyNode.NodeType.ToLower()))
                    {
                        try
                        {
                            node.Visible = false;
                        }
                        catch { }
                    }
                    else
                    {
                        foreach (Node chilNode in node.Nodes)
                        {
                            UpdateStrategyPermission(chilNode, hideNodePathList);
                        }
                    }
                }
                else
                {
                    foreach (Node chilNode in node.Nodes)
                    {
                        UpdateStrategyPermission(chilNode, hideNodePathList);
                    }

                }

            }
        }

        #endregion

        #region 系统策略升级操作

        /// <summary>
        /// 系统策略升级
        /// </summary>
        public void UpgradeSystemStrategy()
        {
            // needUpdate also decides whether the finally block deletes the temp zip and folder.
            bool needUpdate = false;
            string sysssPath = System.Windows.Forms.Application.StartupPath + Strings.sysssPath;
            string luaPath = Application.StartupPath + Strings.SystemModeLuaPath;
            string backTestPath = Application.StartupPath + Strings.BackTest;
            string sysStrategyPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            string localZipFilePath = Application.StartupPath + Strings.TempFilePath + "SystemStrategy.zip";
            // Example: if localZipFilePath is <temp>\SystemStrategy.zip, the archive is unpacked
            // into <temp>\ and unZipDir is <temp>\SystemStrategy, so the archive must hold a top
            // folder of that name for the later paths to exist.
            string unZipPath=Path.GetDirectoryName(localZipFilePath)+"\\";
            string unZipDir = unZipPath + Path.GetFileNameWithoutExtension(localZipFilePath);
            string updateErrInfo = string.Empty;
            #region 版本检查
            try
            {

                // If any local piece is missing, an update is forced without asking the server for
                // versions.
                if (!File.Exists(sysStrategyPath)) { needUpdate = true; }
                if (!Directory.Exists(sysssPath)) { needUpdate = true; }
                if (!Directory.Exists(luaPath)) { needUpdate = true; }
                if (!Directory.Exists(backTestPath)) { needUpdate = true; }
                if (!needUpdate)
                {
                    StrategyManager strategyManager = new StrategyManager();

                    // The XPath selects Strategys elements that carry a currentVersion attribute;
                    // only the first match is read.
                    XmlNodeList xmlNodeList = strategyManager.GetXmlNodes(sysStrategyPath, "InvestmentDatabase/Strategys[@currentVersion]");
                    if (xmlNodeList == null || xmlNodeList.Count < 1)
                    {
                        needUpdate = true;
                    }
                    else
                    {
                        string currentVersion = xmlNodeList[0].Attributes["currentVersion"].Value;
                        if (!CommonFunction.IsLegalVersion(currentVersion))
                        {
                            needUpdate = true;
                        }
                        else
                        {
                            // When the server's latest version id is not a legal version string,
                            // the decision is left to the server's own check against the local
                            // version. Otherwise the two strings are compared locally, and
                            // IsLastestVersion's result is used as needUpdate directly.
                            string newSystemGroupVersion = CommWebservice.Instance.MainInterface.SystemStrategyGetLastVersionID();
                            if (!CommonFunction.IsLegalVersion(newSystemGroupVersion))
                            {
                                needUpdate = CommWebservice.Instance.MainInterface.SystemStrategyCheckUpdate(currentVersion);
                            }
                            else
                            {
                                needUpdate = CommonFunction.IsLastestVersion(currentVersion, newSystemGroupVersion);
                            }

                        }
                    }
                }

                // needUpdate is false on this path, so the finally block leaves the temp files
                // alone.
                if (!needUpdate)
                {
                    MessageBox.Show("本地策略库已经是最新版本了，没有可升级的版本！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #endregion

                #region 下载

                MainForm.Instance.ShowBalloonTip(3000, "正在升级策略...");
                // The whole library arrives as one byte array in memory. A null or empty array
                // ends the upgrade with a balloon tip only.
                byte[] sysStrategyZip = CommWebservice.Instance.MainInterface.SystemStrategyDownload();
                if (sysStrategyZip == null || sysStrategyZip.Length == 0)
                {
                    MainForm.Instance.ShowBalloonTip(3000, "升级系统策略失败，服务器上没有要升级的系统策略库。");
                    return;
                }
                #endregion

                #region 解压

                // The previous zip and unpack folder are removed first so files from an earlier
                // run cannot mix with this download.
                if (File.Exists(localZipFilePath)) File.Delete(localZipFilePath);
                File.WriteAllBytes(localZipFilePath, sysStrategyZip);
                if (Directory.Exists(unZipDir))
                    CommonFunction.DeleteDirectoryWithReadOnlyFile(unZipDir);
                ZipHelper zipHelper = new ZipHelper();
                try
                {
                    // If unpacking fails, the error is shown and the method returns; the finally
                    // block still cleans up because needUpdate is true.
                    zipHelper.UnZip(localZipFilePath, unZipPath, string.Empty);
                }
                catch (Exception ex)
                {
                    updateErrInfo = "系统策略库升级失败了！" + ex.Message.ToString();
                    log.Error(updateErrInfo);
                    MessageBox.Show(updateErrInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // These are the four items the copy step expects inside the unpacked top folder.
                string unZipSysss = unZipDir + "\\sysss";
                string unZipLua = unZipDir + "\\system";
                string unZipXml = unZipDir + "\\SystemStrategy.xml";
                string unZipBack = unZipDir + "\\backtest";

                #endregion

                #region 覆盖
                // If the unpacked config or folder is absent, no local file is touched; the tree
                // is only rebuilt.
                if (!File.Exists(unZipXml))//防止文件被误删
                {
                    UpdateStrategyNodes();
                    return;
                }
                if (!Directory.Exists(unZipDir))//防止文件被误删
                {
                    UpdateStrategyNodes();
                    return;
                }

                // Each check runs only while the previous ones returned an empty string, so the
                // first locked file found stops the chain. Every check runs before any copy, so a
                // lock found here aborts the upgrade with nothing overwritten.
                updateErrInfo = SMUtility.Tools.CheckDirFileIsExclusive(luaPath);
                if (updateErrInfo == "")
                     updateErrInfo = SMUtility.Tools.CheckDirFileIsExclusive(sysssPath);
                if (updateErrInfo == "")
                    updateErrInfo = SMUtility.Tools.CheckDirFileIsExclusive(backTestPath);
                if (updateErrInfo == "")
                    updateErrInfo = SMUtility.Tools.CheckFileIsExclusive(sysStrategyPath);
                if (updateErrInfo != "")
                {
                    updateErrInfo = "系统策略库在使用，请关闭策略后，重新点击系统策略库升级！\n被独占的文件是：" + updateErrInfo ;
                    log.Error(updateErrInfo);
                    MessageBox.Show(updateErrInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The Lua, model and backtest folders are copied first, then the config file is
                // overwritten last. If any copy throws, the outer catch reports the failure and
                // calls InitSystem with the config path.
                CommonFunction.CopyDirectory(unZipSysss, sysssPath);
                CommonFunction.CopyDirectory(unZipLua, luaPath);
                CommonFunction.CopyDirectory(unZipBack, backTestPath);  //回测
                File.Copy(unZipXml, sysStrategyPath, true);
                UpdateStrategyNodes();
                MainForm.Instance.ShowBalloonTip("系统策略升级成功。");
                #endregion


            }
            catch (Exception ex)
            {
                // Network timeouts and locked files both end here; the message covers both because
                // the exception type is not checked.
                log.Error(ex);
                MessageBox.Show("升级系统策略库失败，可能是网络超时或者系统策略库文件被占用。\n请关闭所有程序再重新进入程序进行升级。", "升级失败", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                InitSystem(sysStrategyPath);
            }
            finally
            {
                // Cleanup failures are only logged, so they never hide the outcome of the upgrade.
                if (needUpdate)
                {
                    if (File.Exists(localZipFilePath))
                    {
                        try
                        {
                            File.Delete(localZipFilePath);
                        }
                        catch (Exception ex)
                        {
                            log.Error("删除升级策略临时文件出错！此错误不影响程序运行！" + ex.Message);
                        }
                    }
                    if (Directory.Exists(unZipDir))
                    {
                        try
                        {
                            CommonFunction.DeleteDirectoryWithReadOnlyFile(unZipDir);
                        }
                        catch (Exception ex)
                        {
                            log.Error("删除升级策略临时目录出错！此错误不影响程序运行！" + ex.Message);
                        }
                    }
                }
            }

        }

        #endregion

        #region 当前文件类型控制

        /// <summary>
        /// 更改样式
        /// </summary>
        /// <param name="defblackcolor">树背景颜色</param>
        /// <param name="treeSelectedNoFocusBackColor">节点选中焦点的背景颜色</param>
        /// <param name="treeSelectedBackColor">节点选中的背景颜色</param>
        /// <param name="treeGroupForeColor">节点字体颜色</param>
        /// <param name="treeGroupBackColor">节点背景颜色</param>
        /// <param name="treeLineColor">树的线条颜色</param>
        public void ChangeStyle(Color defblackcolor, Color treeSelectedNoFocusBackColor, Color treeSelectedBackColor, Color treeGroupForeColor, Color treeGroupBackColor, Color treeLineColor)
        {
            //如果是大智慧模式不更改样式
            if (GlobalVariables.LogInType == LogType.DZH) return;

            // ForeColor is always white here, whatever colours are passed in. In DZH login mode
            // the method returns before any of these lines run.
            NavigationTree.BackColor = defblackcolor;
            NavigationTree.ForeColor = Color.White;
            NavigationTree.SelectedNoFocusBackColor = treeSelectedNoFocusBackColor;
            NavigationTree.SelectedBackColor = treeSelectedBackColor;
            NavigationTree.GroupColoring = GroupColoring.ControlProperties;
            NavigationTree.GroupForeColor = treeGroupForeColor;
            NavigationTree.GroupHotForeColor = treeGroupForeColor;
            NavigationTree.GroupSelectedForeColor = treeGroupForeColor;
            NavigationTree.GroupBackColor = treeGroupBackColor;
            NavigationTree.GroupSelectedBackColor = treeGroupBackColor;
            NavigationTree.GroupSelectedNoFocusBackColor = treeGroupBackColor;
            NavigationTree.BoxDrawStyle = DrawStyle.Themed;
            NavigationTree.BoxInsideColor = Color.Transparent;
            NavigationTree.LineColor = treeLineColor;
            NavigationTree.BoxSignColor = treeLineColor;
        }
        /// <summary>
        /// 获得无权限的菜单节点集合
        /// </summary>
        /// <param name="node"></param>
        private void GetNoPermissionNodes(Node node, List<string> hideNodePathList)
        {
            // Matching uses the field hideNodePath, not the list parameter, and needs a
            // StrategyNode in Tag. For a match, an XPath with a name predicate is appended:
            // FullXmlNodePath "A/B" and node text "X" give "A/B[@name='X']". A matched node's
            // children are not visited.
            if ((!string.IsNullOrEmpty(node.FullPath)) && node.Tag != null && hideNodePath.Contains(node.FullPath))
            {
                StrategyNode nodeInfo = (StrategyNode)node.Tag;
                if (!hideNodePathList.Contains(nodeInfo.FullXmlNodePath))
                {
                    hideNodePathList.Add(nodeInfo.FullXmlNodePath + "[@name='" + node.Text + "']");
                }
            }
            else
            {
                foreach (Node chilNode in node.Nodes)
                {
                    GetNoPermissionNodes(chilNode, hideNodePathList);
                }
            }
        }

        /// <summary>
        /// The menu of a right-clicked node shows only the items that act on its type (HideTreeContentMenu hides the rest).
        /// </summary>
        private void navigationContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Every item is hidden first, so only the items switched on below show. If no node is
            // selected, the menu does not open.
            HideTreeContentMenu();
            StrategyNode sn;
            if (!TryGetSelected(out sn)) { e.Cancel = true; return; }
            // Example: a "category" node shows new strategy, add existing, rename and delete. Any
            // type not listed falls to the default branch and gets the file items: open, syntax
            // check, parse, close, rename and delete.
            switch (sn.NodeType.ToLower())
            {
                case "strategy":
                case "systemmodel":
                case "strategymeasure": createCategoryMenuItem.Visible = true; break;
                case "category": createStrategyMenuItem.Visible = openExistStrategyMenuItem.Visible = renameMenuItem.Visible = deleteMenuItem.Visible = true; break;
                case "usermodel": createCategoryMenuItem.Visible = createLuaMenuItem.Visible = addUserLuaFile.Visible = true; break;
                default: openMenuItem.Visible = checkSyntaxMenuItem.Visible = parseMenuItem.Visible = colseMenuItem.Visible = renameMenuItem.Visible = deleteMenuItem.Visible = true; break;
            }
            // The system library's upload, on the nodes its handler takes
            submitSystemStrategyMenuItem.Visible = sn.StrategyType.ToLower() == "systemstrategy";
        }

        private void NavigationTree_Click(object sender, EventArgs e)
        {
            // A click passes false, so NavigationControl is notified only if the node type or
            // strategy kind changed.
            UpdateSelectedNodeMenu(false);
        }
        private void UpdateSelectedNodeMenu(bool blInvalid)
        {
            // With no selection or an untagged node (such as a root), an empty type is sent once.
            // currentNodeType is then cleared, so repeated empty clicks raise nothing more.
            Node node = NavigationTree.SelectedNode;
            //根节点，未选中
            if (node == null || node.Tag == null)
            {
                if (!string.IsNullOrEmpty(currentNodeType))
                {
                    StrategyNodeTypeEventArgs e = new StrategyNodeTypeEventArgs(string.Empty, false, noPermissionTypeDic);
                    NavigationControl.OnSelectedNodeTypeChanged(e);
                    currentNodeType = string.Empty;
                }
                return;
            }
            StrategyNode nodeInfo = (StrategyNode)node.Tag;
            // IsNUll nodes are skipped unless they belong to the system library, so those still
            // update the menus.
            if (nodeInfo.IsNUll && nodeInfo.StrategyType.ToLower() != "systemstrategy") //节点类型为Folder,未选中
            {
                return;
            }
            //当前节点类型切换
            bool newSysStrategy = nodeInfo.StrategyType.ToLower() == "localstrategy" ? false : true;
            // Any StrategyType other than "localstrategy" counts as system. Example: a node of
            // type "lua" under "systemstrategy", after a local "lua" node, still raises the event
            // because the system flag differs.
            if (currentNodeType != nodeInfo.NodeType.ToLower() || this.isSystemStrategy != newSysStrategy || blInvalid)
            {
                StrategyNodeTypeEventArgs e = new StrategyNodeTypeEventArgs(nodeInfo.NodeType.ToLower(), newSysStrategy, noPermissionTypeDic);
                NavigationControl.OnSelectedNodeTypeChanged(e);
                currentNodeType = nodeInfo.NodeType.ToLower();
            }
        }

        private void NavigationTree_Enter(object sender, EventArgs e)
        {
            // Entering the tree passes true, which forces a notification even when the selected
            // type is unchanged.
            UpdateSelectedNodeMenu(true);
        }

        #endregion

        #region IDisposable 成员

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The handlers are removed with new delegate instances; this works because
                // delegates compare equal by target and method.
                NavigationControl.RunStrategy -= new NavigationControl.RunStrategyEventHandle(NavigationControl_RunStrategy);
                NavigationControl.ReloadStrategy -= new NavigationControl.ReloadStrategyEventHandel(NavigationControl_ReloadStrategy);
            }

            // The base class releases the control's own resources after the components and
            // handlers are released.
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyEnvironment));
            this.NavigationTree = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.navigationContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeToLocalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SVNShowLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openExistStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createLuaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createCategoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addUserLuaFile = new System.Windows.Forms.ToolStripMenuItem();
            this.checkSyntaxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reUseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeToSystemStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.submitStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.publishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeToSystemFunctionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.submitSystemStrategyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.svnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalRunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalEnvironmentRunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeToLocalFunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalDebugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.navigationContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // NavigationTree
            // 
            this.NavigationTree.AllowDrop = true;
            this.NavigationTree.AutoEdit = false;
            this.NavigationTree.BackColor = System.Drawing.Color.Black;
            this.NavigationTree.ContextMenuNode = this.navigationContextMenu;
            this.NavigationTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NavigationTree.FocusNode = null;
            this.NavigationTree.ForeColor = System.Drawing.Color.White;
            this.NavigationTree.HotBackColor = System.Drawing.Color.Empty;
            this.NavigationTree.HotForeColor = System.Drawing.Color.Empty;
            this.NavigationTree.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.Everywhere;
            this.NavigationTree.Location = new System.Drawing.Point(0, 0);
            this.NavigationTree.Name = "NavigationTree";
            this.NavigationTree.SelectedNode = null;
            this.NavigationTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.NavigationTree.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.Multiple;
            this.NavigationTree.Size = new System.Drawing.Size(150, 150);
            this.NavigationTree.TabIndex = 2;
            this.NavigationTree.Text = "treeControl1";
            this.NavigationTree.DoubleClick += new System.EventHandler(this.NavigationTree_DoubleClick);
            this.NavigationTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NavigationTree_MouseDown);
            this.NavigationTree.Enter += new System.EventHandler(this.NavigationTree_Enter);
            this.NavigationTree.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.NavigationTree_NodeDrag);
            this.NavigationTree.AfterLabelEdit += new Crownwood.DotNetMagic.Controls.LabelEditEventHandler(this.NavigationTree_AfterLabelEdit);
            this.NavigationTree.Click += new System.EventHandler(this.NavigationTree_Click);
            this.NavigationTree.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.NavigationTree_AfterSelect);
            // 
            // navigationContextMenu
            // 
            this.navigationContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeToLocalMenuItem,
            this.createStrategyMenuItem,
            this.openMenuItem,
            this.SVNShowLogMenuItem,
            this.openExistStrategyMenuItem,
            this.createLuaMenuItem,
            this.createCategoryMenuItem,
            this.addUserLuaFile,
            this.checkSyntaxMenuItem,
            this.reUseMenuItem,
            this.changeToSystemStrategyMenuItem,
            this.submitStrategyMenuItem,
            this.upgradeStrategyMenuItem,
            this.publishMenuItem,
            this.shareMenuItem,
            this.changeToSystemFunctionMenuItem,
            this.submitSystemStrategyMenuItem,
            this.svnMenuItem,
            this.LocalRunMenuItem,
            this.LocalEnvironmentRunMenuItem,
            this.changeToLocalFunMenuItem,
            this.LocalDebugMenuItem,
            this.colseMenuItem,
            this.renameMenuItem,
            this.deleteMenuItem});
            this.navigationContextMenu.Name = "navigationContextMenu";
            this.navigationContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.navigationContextMenu_Opening);
            this.navigationContextMenu.Size = new System.Drawing.Size(169, 554);
            // 
            // changeToLocalMenuItem
            // 
            this.changeToLocalMenuItem.Name = "changeToLocalMenuItem";
            this.changeToLocalMenuItem.Size = new System.Drawing.Size(168, 22);
            this.changeToLocalMenuItem.Text = "收藏策略";
            this.changeToLocalMenuItem.Visible = false;
            this.changeToLocalMenuItem.Click += new System.EventHandler(this.changeToLocalMenuItem_Click);
            // 
            // createStrategyMenuItem
            // 
            this.createStrategyMenuItem.Image = global::StrategyStudio.Properties.Resources.NewStrategy;
            this.createStrategyMenuItem.Name = "createStrategyMenuItem";
            this.createStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.createStrategyMenuItem.Text = "新建策略";
            this.createStrategyMenuItem.Visible = false;
            this.createStrategyMenuItem.Click += new System.EventHandler(this.createStrategyMenuItem_Click);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(168, 22);
            this.openMenuItem.Text = "打开";
            this.openMenuItem.Visible = false;
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // SVNShowLogMenuItem
            // 
            this.SVNShowLogMenuItem.Name = "SVNShowLogMenuItem";
            this.SVNShowLogMenuItem.Size = new System.Drawing.Size(168, 22);
            this.SVNShowLogMenuItem.Text = "源码履历";
            this.SVNShowLogMenuItem.Visible = false;
            this.SVNShowLogMenuItem.Click += new System.EventHandler(this.SVNShowLogMenuItem_Click);
            // 
            // openExistStrategyMenuItem
            // 
            this.openExistStrategyMenuItem.Name = "openExistStrategyMenuItem";
            this.openExistStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.openExistStrategyMenuItem.Text = "添加现有策略";
            this.openExistStrategyMenuItem.Visible = false;
            this.openExistStrategyMenuItem.Click += new System.EventHandler(this.openExistStrategyMenuItem_Click);
            // 
            // createLuaMenuItem
            // 
            this.createLuaMenuItem.Name = "createLuaMenuItem";
            this.createLuaMenuItem.Size = new System.Drawing.Size(168, 22);
            this.createLuaMenuItem.Text = "新建Lua文件";
            this.createLuaMenuItem.Visible = false;
            this.createLuaMenuItem.Click += new System.EventHandler(this.AddFileMenuItem_Click);
            // 
            // createCategoryMenuItem
            // 
            this.createCategoryMenuItem.Name = "createCategoryMenuItem";
            this.createCategoryMenuItem.Size = new System.Drawing.Size(168, 22);
            this.createCategoryMenuItem.Text = "新建类别";
            this.createCategoryMenuItem.Visible = false;
            this.createCategoryMenuItem.Click += new System.EventHandler(this.createCategoryMenuItem_Click);
            // 
            // addUserLuaFile
            // 
            this.addUserLuaFile.Name = "addUserLuaFile";
            this.addUserLuaFile.Size = new System.Drawing.Size(168, 22);
            this.addUserLuaFile.Text = "添加现有Lua文件";
            this.addUserLuaFile.Visible = false;
            this.addUserLuaFile.Click += new System.EventHandler(this.addUserLuaFile_Click);
            // 
            // checkSyntaxMenuItem
            // 
            this.checkSyntaxMenuItem.Name = "checkSyntaxMenuItem";
            this.checkSyntaxMenuItem.Size = new System.Drawing.Size(168, 22);
            this.checkSyntaxMenuItem.Text = "语法检查";
            this.checkSyntaxMenuItem.Visible = false;
            this.checkSyntaxMenuItem.Click += new System.EventHandler(this.checkSyntaxMenuItem_Click);
            // 
            // reUseMenuItem
            // 
            this.reUseMenuItem.Name = "reUseMenuItem";
            this.reUseMenuItem.Size = new System.Drawing.Size(168, 22);
            this.reUseMenuItem.Text = "重新应用";
            this.reUseMenuItem.Visible = false;
            this.reUseMenuItem.Click += new System.EventHandler(this.reUseMenuItem_Click);
            // 
            // changeToSystemStrategyMenuItem
            // 
            this.changeToSystemStrategyMenuItem.Name = "changeToSystemStrategyMenuItem";
            this.changeToSystemStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.changeToSystemStrategyMenuItem.Text = "转换成系统策略";
            this.changeToSystemStrategyMenuItem.Visible = false;
            this.changeToSystemStrategyMenuItem.Click += new System.EventHandler(this.changeToSystemStrategyMenuItem_Click);
            // 
            // submitStrategyMenuItem
            // 
            this.submitStrategyMenuItem.Image = global::StrategyStudio.Properties.Resources.SubmitStrategy;
            this.submitStrategyMenuItem.Name = "submitStrategyMenuItem";
            this.submitStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.submitStrategyMenuItem.Text = "策略提交";
            this.submitStrategyMenuItem.Visible = false;
            this.submitStrategyMenuItem.Click += new System.EventHandler(this.submitStrategyMenuItem_Click);
            // 
            // upgradeStrategyMenuItem
            // 
            this.upgradeStrategyMenuItem.Image = global::StrategyStudio.Properties.Resources.UpdateStrategy;
            this.upgradeStrategyMenuItem.Name = "upgradeStrategyMenuItem";
            this.upgradeStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.upgradeStrategyMenuItem.Text = "策略升级";
            this.upgradeStrategyMenuItem.Visible = false;
            this.upgradeStrategyMenuItem.Click += new System.EventHandler(this.upgradeStrategyMenuItem_Click);
            // 
            // publishMenuItem
            // 
            this.publishMenuItem.Name = "publishMenuItem";
            this.publishMenuItem.Size = new System.Drawing.Size(168, 22);
            this.publishMenuItem.Text = "发布";
            this.publishMenuItem.Visible = false;
            this.publishMenuItem.Click += new System.EventHandler(this.publishMenuItem_Click);
            // 
            // shareMenuItem
            // 
            this.shareMenuItem.Name = "shareMenuItem";
            this.shareMenuItem.Size = new System.Drawing.Size(168, 22);
            this.shareMenuItem.Text = "共享";
            this.shareMenuItem.Visible = false;
            this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
            // 
            // changeToSystemFunctionMenuItem
            // 
            this.changeToSystemFunctionMenuItem.Name = "changeToSystemFunctionMenuItem";
            this.changeToSystemFunctionMenuItem.Size = new System.Drawing.Size(168, 22);
            this.changeToSystemFunctionMenuItem.Text = "转换成系统函数";
            this.changeToSystemFunctionMenuItem.Visible = false;
            this.changeToSystemFunctionMenuItem.Click += new System.EventHandler(this.changeToSystemFunctionMenuItem_Click);
            // 
            // submitSystemStrategyMenuItem
            // 
            this.submitSystemStrategyMenuItem.Name = "submitSystemStrategyMenuItem";
            this.submitSystemStrategyMenuItem.Size = new System.Drawing.Size(168, 22);
            this.submitSystemStrategyMenuItem.Text = "提交系统策略";
            this.submitSystemStrategyMenuItem.Visible = false;
            this.submitSystemStrategyMenuItem.Click += new System.EventHandler(this.submitSystemStrategyMenuItem_Click);
            // 
            // svnMenuItem
            // 
            this.svnMenuItem.Image = global::StrategyStudio.Properties.Resources.synStrategy;
            this.svnMenuItem.Name = "svnMenuItem";
            this.svnMenuItem.Size = new System.Drawing.Size(168, 22);
            this.svnMenuItem.Text = "源码备份";
            this.svnMenuItem.Visible = false;
            this.svnMenuItem.Click += new System.EventHandler(this.svnMenuItem_Click);
            // 
            // LocalRunMenuItem
            // 
            this.LocalRunMenuItem.Name = "LocalRunMenuItem";
            this.LocalRunMenuItem.Size = new System.Drawing.Size(168, 22);
            this.LocalRunMenuItem.Text = "打开策略";
            this.LocalRunMenuItem.Visible = false;
            this.LocalRunMenuItem.Click += new System.EventHandler(this.LocalRunMenuItem_Click);
            // 
            // LocalEnvironmentRunMenuItem
            // 
            this.LocalEnvironmentRunMenuItem.Image = global::StrategyStudio.Properties.Resources.RunStrategy;
            this.LocalEnvironmentRunMenuItem.Name = "LocalEnvironmentRunMenuItem";
            this.LocalEnvironmentRunMenuItem.Size = new System.Drawing.Size(168, 22);
            this.LocalEnvironmentRunMenuItem.Text = "启动策略";
            this.LocalEnvironmentRunMenuItem.Visible = false;
            this.LocalEnvironmentRunMenuItem.Click += new System.EventHandler(this.LocalEnvironmentRunMenuItem_Click);
            // 
            // changeToLocalFunMenuItem
            // 
            this.changeToLocalFunMenuItem.Name = "changeToLocalFunMenuItem";
            this.changeToLocalFunMenuItem.Size = new System.Drawing.Size(168, 22);
            this.changeToLocalFunMenuItem.Text = "转换成本地函数";
            this.changeToLocalFunMenuItem.Visible = false;
            this.changeToLocalFunMenuItem.Click += new System.EventHandler(this.changeToLocalFunMenuItem_Click);
            // 
            // LocalDebugMenuItem
            // 
            this.LocalDebugMenuItem.Image = global::StrategyStudio.Properties.Resources.DebugRunStrategy;
            this.LocalDebugMenuItem.Name = "LocalDebugMenuItem";
            this.LocalDebugMenuItem.Size = new System.Drawing.Size(168, 22);
            this.LocalDebugMenuItem.Text = "联动调试";
            this.LocalDebugMenuItem.Visible = false;
            this.LocalDebugMenuItem.Click += new System.EventHandler(this.LocalDebugMenuItem_Click);
            // 
            // colseMenuItem
            // 
            this.colseMenuItem.Name = "colseMenuItem";
            this.colseMenuItem.Size = new System.Drawing.Size(168, 22);
            this.colseMenuItem.Text = "关闭";
            this.colseMenuItem.Visible = false;
            this.colseMenuItem.Click += new System.EventHandler(this.colseFileMenuItem_Click);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new System.Drawing.Size(168, 22);
            this.renameMenuItem.Text = "重命名";
            this.renameMenuItem.Visible = false;
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = global::StrategyStudio.Properties.Resources.DeleteStrategy;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(168, 22);
            this.deleteMenuItem.Text = "删除";
            this.deleteMenuItem.Visible = false;
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // parseMenuItem
            // 
            this.parseMenuItem.Name = "parseMenuItem";
            this.parseMenuItem.Size = new System.Drawing.Size(168, 22);
            this.parseMenuItem.Text = "解析";
            this.parseMenuItem.Visible = false;
            this.parseMenuItem.Click += new System.EventHandler(this.parseMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "File.ico");
            // 
            // StrategyEnvironment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NavigationTree);
            this.DoubleBuffered = true;
            this.Name = "StrategyEnvironment";
            this.navigationContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion




           
    }
}
