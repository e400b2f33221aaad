/*
 * Handles the main form's XML loading and teardown, saving, title text, key routing and several
 * menu commands. LoadXml pushes text into the shared XML handler singleton, either from the
 * editor's file or from the editor's own text. It then rebuilds the tree view, the structure tree,
 * the editor and the design view from that handler, in that order. ReSetControls and
 * clearTabControl undo this by disposing tabs and clearing the same handler and panels. The
 * synchronization command fetches a remote strategy list, downloads the entries not present
 * locally, unpacks them into the project directory and registers them in the local strategy
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;

using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using DesignView;
using DesignView.CustomControls;
using DesignView.Dialogs;
using DesignView.Util;
using StrategyStudio.Dialogs;
using System.Text;
using System.Text.RegularExpressions;

using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using SMGui = UserDesign.SMGui;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : DotNetMagicForm
    {
        #region 常规功能
        //Load properties panels
        private void LoadXml(XmlEditorControl xmlEditorControl, bool loadFromFile)
        {
            // Progress moves through 0, 30, 40, 60 and 100 as each stage finishes, so a failure
            // leaves the bar at the last stage reached.
            stateLabel.Text = "Loading...";
            //显示进度条
            global::UserDesign.SMGui.Common.WorkSpacePart.ErrorNodeName = string.Empty;
            loadStateProcess.Visible = true;
            loadStateProcess.Value = 0;
            try
            {
                // The text-changed handler is detached so that the editor's own LoadXml below does
                // not fire change events while the document is being replaced.
                xmlEditorControl.RemoveTextChangedEvent();

                // Lets the form repaint the status label and progress bar before the possibly long
                // reload blocks the UI thread.
                Application.DoEvents();
                if(loadFromFile)
                {
                    try
                    {
                        // When reading the editor's file into the shared handler throws, the catch
                        // falls back to the handler's current text. It shows that text in the
                        // editor, brings its tab forward and marks the node the workspace recorded
                        // as faulty.
                        global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ReloadFromFile(xmlEditorControl.XmlFileName);
                    }
                    catch
                    {
                        //触发该结构说明本地xml已经损坏，那么就以当前控件的xml文本为准；

                        xmlEditorControl.CurrentXMLText = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentXMLTXT;
                        xmlEditorControl.LoadXml();
                        xmlEditorControl.TabPage.Selected = true;
                        xmlEditorControl.MarkErrorRange(global::UserDesign.SMGui.Common.WorkSpacePart.ErrorNodeName);
                    }
                    log.Info("Load file:" + xmlEditorControl.XmlFileName);
                }
                else 
                {
                    // With loadFromFile false the handler re-parses the text it already holds,
                    // which is the path used when applying edits typed into the editor.
                    global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ReLoadFromText();
                }
                loadStateProcess.Value = 30;

                // Both trees are reset before being refilled, because LoadTreeNode reads from the
                // freshly reloaded handler and must not append to the previous document's nodes.
                xmlTreeViewControl.ReSet();
                xmlTreeViewControl.LoadTreeNode();
                xmlStuctureTreeControl.ReSet();
                xmlStuctureTreeControl.LoadTreeNode();

                // The structure tree gets a reference to the editor so it can work with the editor
                // that owns the document now loaded.
                xmlStuctureTreeControl.xmlEditorControl = xmlEditorControl;

                loadStateProcess.Value = 40;

                xmlEditorControl.LoadXml();
                // The design view is optional and may already have been closed, so it is only
                // selected and reloaded when it exists and is not disposed.
                if (xmlEditorControl.sMMainFormControl != null && !xmlEditorControl.sMMainFormControl.IsDisposed)
                {
                    xmlEditorControl.sMMainFormControl.TabPage.Selected = true;
                }
                loadStateProcess.Value = 60;
                // currentXmlEditorControl is set only after the editor has loaded; both catch
                // blocks set it back to null, so a failed load never leaves a half-loaded editor
                // marked as current.
                currentXmlEditorControl = xmlEditorControl;
                if (xmlEditorControl.sMMainFormControl != null && !xmlEditorControl.sMMainFormControl.IsDisposed)
                {
                    xmlEditorControl.sMMainFormControl.Reload();
                }

                Application.DoEvents();
                loadStateProcess.Value = 100;
                // Key field values are filled in after the tree is complete. The text-changed
                // handler is reattached last so that user edits are tracked again.
                xmlTreeViewControl.SetXMLObjKeyFieldValue();
                xmlEditorControl.AddTextChangedEvent();
            }
            catch (XMLErrNodeFixedException err)
            {
                // A fixed-node exception is reported as information only; unlike the general case
                // below, the open tabs and panels are left as they are.
                currentXmlEditorControl = null;
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                // Any other failure tears down every non-home tab and clears the shared handler
                // through ReSetControls(true) before the error is shown.
                ReSetControls();
                currentXmlEditorControl = null;

                log.Debug("Load Xml Error!", err);
                string errorMessage = "应用XML失败!请检查Xml格式! 原因: " + err.Message;
                System.Windows.Forms.MessageBox.Show(errorMessage, "应用失败", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // A full collection runs on every path after a load, success or failure, to
                // release the previous document's trees and controls.
                GC.Collect();//垃圾回收
            }

            stateLabel.Text = "就绪";
        }

        /// <summary>
        /// Convenience overload that always closes the editing tabs.
        /// </summary>
        public void ReSetControls()
        {
            ReSetControls(true);
        }
        //参数的用途：是否直接要把编辑界面给关闭。
        public void ReSetControls(bool blClose)
        {
            // Tab pages are copied into an array first because clearTabControl removes pages from
            // tabControl.TabPages, and removing from a collection while it is being enumerated
            // would throw.
            TabPage[] tabPages = new TabPage[tabControl.TabPages.Count];
            for (int i = 0; i < tabPages.Length; i++)
            {
                tabPages[i] = tabControl.TabPages[i];
            }

            foreach (TabPage tabPage in tabPages)
            {
                // The home page tab is always kept. With blClose false no tab is closed at all,
                // and only the panels and the shared handler below are cleared.
                if (tabPage.Control is homepage)
                    continue;
                else
                    if (blClose)
                    {
                        clearTabControl(tabPage);
                    }
            }

            // Strips the full-width colon and the hyphen from the window title.
            Instance.Text = Instance.Text.Replace("：", "").Replace("-", "");
            xmlTreeViewControl.ReSet();
            xmlStuctureTreeControl.ReSet();
            propertyGridControl.ReSet();
            global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ClearXmlHandler();
            // Per-table editor instances are dropped together with the document they belonged to.
            tableEditorControlDic.Clear();
            setTitle(string.Empty);
            GC.Collect();
        }

        /// <summary>
        /// Disposes the page's child controls, then removes and disposes the page itself. Extra
        /// shared state is reset only when the page hosts the XML editor.
        /// </summary>
        public void clearTabControl(TabPage tabPage)
        {
            foreach (Control control in tabPage.Controls)
            {
                control.Dispose();
            }
            // Closing the XML editor tab clears the shared handler's text and path and the form's
            // current editor and file name. Without this, a later save or load would still see the
            // closed document.
            if (tabPage.Control is XmlEditorControl)
            {
                global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ClearXmlHandler();
                global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentXMLTXT = "";
                global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath = "";
                tableEditorControlDic.Clear();
                xmlTreeViewControl.ReSet();
                xmlStuctureTreeControl.ReSet();
                propertyGridControl.ReSet();
                Instance.currentXmlEditorControl = null;
                Instance.XmlFileName = string.Empty;
            }
            tabControl.TabPages.Remove(tabPage);
            // Control is detached before Dispose, so disposing the page does not act on a control
            // that has already been disposed in the loop above.
            tabPage.Control = null;
            tabPage.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Returns true when the shared handler already has a target path, or when the user picks
        /// one in the save dialog; that choice is also added to the recent files. Returns false
        /// only when the dialog is cancelled.
        /// </summary>
        public bool CheckFilePath()
        {
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath == string.Empty)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath = saveFileDialog.FileName;
                    setRecentOpenedFile(saveFileDialog.FileName);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void saveXmlAs(bool optimize)
        {
            // Cancelling the dialog does nothing: the path, the tabs and the recent-file list stay
            // unchanged.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = saveFileDialog.FileName;
                // The new path is stored first, so the shared handler already holds it when each
                // modified tab's OnSave runs.
                global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath = filename;
                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    // Every modified tab pushes its changes before the file is written, so the
                    // saved XML includes edits made in the table and design editors.
                    if ((tabPage.Control as BaseControl).IsModified)
                        (tabPage.Control as BaseControl).OnSave(tabPage.Control as BaseControl, null);
                }
                // The extension picks the branch. An .xml name writes the shared handler's
                // document, with the optimize flag passed through, and clears the editor's
                // modified flag; a .lua name only renames the selected Lua editor.
                if (filename.EndsWith(".xml"))
                {
                    xmlEditorControl.OnSave(null, null);
                    global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().SaveXml(filename, optimize);
                    xmlEditorControl.IsModified = false;
                    setTitle(filename);
                }
                else if (filename.EndsWith(".lua"))
                {
                    (tabControl.SelectedTab.Control as LuaEditorControl).LuaFileName = filename;
                }
                setRecentOpenedFile(filename);
            }
        }

        /// <summary>
        /// The title is a fixed string; the filename argument does not appear in it.
        /// </summary>
        private void setTitle(string filename)
        {
            Text = string.Format("{0}{1}", "DTS-Example策略交易平台", "");
        }

        private void SetLuaTitle(string filename, LuaEditorControl luaEditor)
        {
            // A null or empty name leaves both the tab title and TabText unchanged.
            if (filename != null && filename != string.Empty)
            {
                filename = Path.GetFileName(filename);
                string title = String.Format("{0}{1}", "策略Lua：", filename);
                // Tabs are matched against the editor's current TabText, so TabText must be
                // updated only after this loop; otherwise no tab would match. For example, a tab
                // titled with the old TabText gets the prefixed title, and then TabText becomes
                // that same title.
                foreach (TabPage tabPage in Instance.tabControl.TabPages)
                {
                    if (tabPage.Title == luaEditor.TabText)
                    {
                        tabPage.Title = title;
                    }
                }
                luaEditor.TabText = title;
            }
        }

        #endregion

        #region 界面属性


        /// <summary>
        /// 控制上下左右方向键响应
        /// </summary> 
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false for the four arrow keys stops the form from using them to move
            // focus, so they reach the focused control as ordinary key input.
            if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down)
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 窗体关闭事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result from saveAllChange cancels the close and keeps the form open. The
            // exit flag is set only when closing goes ahead.
            if (!saveAllChange())
            {
                e.Cancel = true;
                return;
            }
            DesignView.Program.isExistingFlag = true;
        }

        private void tsdbWatch_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Object temp = e.ClickedItem.Tag;
            // Only the item whose text is the reset-window label does anything; all other items in
            // this drop-down are ignored here.
            if (e.ClickedItem.Text.Equals("重置窗口"))
            {
                resetMenuItem_Click(sender, e);
            }
        }

        private void MainForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+Z and Ctrl+Y go to the undo and redo of the selected tab's control, which is
            // treated as a BaseControl; nothing happens when no tab is selected.
            if (e.KeyData == (Keys.Control | Keys.Z))
            {
                if (tabControl.SelectedTab != null)  (tabControl.SelectedTab.Control as BaseControl).OnUndo();
            }
            else if (e.KeyData == (Keys.Control | Keys.Y))
            {
                if (tabControl.SelectedTab != null) (tabControl.SelectedTab.Control as BaseControl).OnRedo();
            }
        }
    
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the shared file path means the next CheckFilePath call will ask for a file
            // again.
            global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath = string.Empty;

            NewAboutDialog dialog = new NewAboutDialog();
            dialog.ShowDialog(this);

        }

        private void publishMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first tab that hosts a strategy category detail view is published, because
            // the loop breaks after it. With no such tab the command does nothing.
            foreach (Crownwood.DotNetMagic.Controls.TabPage  tbPage in tabControl.TabPages)
            {
                if (tbPage.Control is StrategyCategoryDetail)
                {
                    this.ShowBalloonTip("用户开始发布策略。");
                    (tbPage.Control as StrategyCategoryDetail).PublishStrategy();
                    break;
                }
            }
        }

        private void shareMenuItem_Click(object sender, EventArgs e)
        {
            // Same search as publishing: only the first strategy category detail tab is shared,
            // and with none open nothing happens.
            foreach (Crownwood.DotNetMagic.Controls.TabPage tbPage in tabControl.TabPages)
            {
                if (tbPage.Control is StrategyCategoryDetail)
                {
                    this.ShowBalloonTip("用户开始共享策略。");
                    (tbPage.Control as StrategyCategoryDetail).ShareStrategy();
                    break;
                }
            }
        }

        private void synchronizationMenuItem_Click(object sender, EventArgs e)
        {
            ShowBalloonTip("开始与策略展示平台同步代码。");
            // Both the list address and the proxy switch come from the common config file under
            // the application folder. A missing address stops the command before any network call
            // is made.
            string commonConfigFile = Application.StartupPath + Strings.CommonConfigPath;
            string webURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/DownLoadStrategyListURL");
            if (string.IsNullOrEmpty(webURL))
            {
                MessageBox.Show("可下载策略列表地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // An address that IsInvalidateURL rejects is rewritten by GetInvalidateURL. The user
            // ID is then appended directly to the end of the address.
            if (!CommonFunction.IsInvalidateURL(webURL))
            {
                webURL = CommonFunction.GetInvalidateURL(webURL);
            }
            webURL += LogInfo.BRIVIFENUserID;
            WebClient fileWebClient = new WebClient();
            string useProxy = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/CommonWebPageUseProxy");
            // Only the exact value "1" turns the proxy on. If connectProxyServer fails, the whole
            // sync stops and shows the error it reported.
            if (useProxy=="1")
            {
                string dataServicesProxy = Application.StartupPath + Strings.proxyFile;
                DTSWebProxy proxy = new DTSWebProxy(dataServicesProxy);
                string errorInfo = string.Empty;
                if (!proxy.connectProxyServer(out errorInfo))
                {
                    MessageBox.Show(errorInfo, "访问代理出错", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }

                WebProxy webProxy = CommonFunction.GetWebProxy(dataServicesProxy);
                if (webProxy == null)
                {
                    log.Info("主WebServices没有设置代理。");
                }
                // The proxy built from the proxy file is assigned even when it is null; a null is
                // only logged.
                fileWebClient.Proxy = webProxy;
            }
            try
            {
                fileWebClient.Credentials = CredentialCache.DefaultCredentials;
                // The list page is decoded as ASCII and parsed by GetDownLoadStrategyGUIDList. An
                // empty page or an empty parsed list ends the sync with no message.
                Byte[] pageData = fileWebClient.DownloadData(new Uri(webURL));
                string sourceStrategy = Encoding.ASCII.GetString(pageData);
                if (string.IsNullOrEmpty(sourceStrategy)) return;
                List<PublishDownLoadStrategy> downLoadStrategyList = GetDownLoadStrategyGUIDList(sourceStrategy);
                if (downLoadStrategyList.Count < 1) return;

                //到这里取得从网页有有策略验证码，和策略类型。是downLoadStrategyList；
                //需要加载有策略Guid、类型。下载文件路径。本地策略配置文件列表和策略类型
                //算出downLoadStrategyList中有，但与本地策略目录中没有的（downLoadStrategyList.GUID-strategyNodeList.GUID)，将要下载的Gid放在downLoadStrategyList中
                string downLoadStrategyURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/DownLoadStrategyURL");
                // The download address is read and normalized in the same way as the list address,
                // but the user ID is added per strategy further down.
                if (string.IsNullOrEmpty(downLoadStrategyURL))
                {
                    MessageBox.Show("策略下载地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (!CommonFunction.IsInvalidateURL(downLoadStrategyURL))
                {
                    downLoadStrategyURL = CommonFunction.GetInvalidateURL(downLoadStrategyURL);
                }
                string localconfigfilename = Application.StartupPath + Strings.StrategyConfigPath;
                List<PublishDownLoadStrategy> downLoadStrategyAssetList = new List<PublishDownLoadStrategy>();
                List<string> localStrategyIDList = new List<string>();
                StrategyManager localStrategyManager = new StrategyManager();

                // Local strategies with an empty GUID are skipped. The remaining GUIDs form the
                // set that the remote list is compared against.
                List<StrategyNode> localStrategyNodeList = localStrategyManager.GetLocalStrategys(localconfigfilename);
                foreach (StrategyNode localStrategyNode in localStrategyNodeList)
                {
                    if (string.IsNullOrEmpty(localStrategyNode.StrategyGuid)) continue;
                    localStrategyIDList.Add(localStrategyNode.StrategyGuid);
                }
                foreach (PublishDownLoadStrategy downLoadStrategy in downLoadStrategyList)
                {
                    string downLoadStrategyGUID = downLoadStrategy.StrategyID;
                    // A remote entry is kept only when its ID is not among the local GUIDs, so
                    // strategies already on disk are never downloaded again.
                    if (!localStrategyIDList.Contains(downLoadStrategyGUID)) downLoadStrategyAssetList.Add(downLoadStrategy);
                }
                if (downLoadStrategyAssetList.Count < 1)
                {
                    MessageBox.Show("您本地的策略已经是最新的，无需要同步。", "无需同步", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }

                //确定要下载的策略所存放目录
                string configFile = Application.StartupPath + Strings.UserConfigPath;
                // The target folder comes from the registry. If it is empty, the user picks a
                // folder, which is written to both the user config file and the registry so later
                // runs skip this prompt.
                string projectDirectory = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "ProjectDirectory");
                if (string.IsNullOrEmpty(projectDirectory))
                {
                    FolderBrowserDialog folderBroser = new FolderBrowserDialog();
                    if (folderBroser.ShowDialog() == DialogResult.OK)
                    {
                       projectDirectory = folderBroser.SelectedPath;
                       GlobalVariables.Instance.SetParamValue(configFile + "|UserConfig/ProjectDirectory", folderBroser.SelectedPath);
                       CommonFunction.WirteProjectDirectoryPathToRegistryKey(folderBroser.SelectedPath);
                    }
                    else
                    {
                        MessageBox.Show("没有目录存放文件", "未选择存在目录", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                // Every local strategy type's name attribute fills a one-column table that feeds
                // the category picker. The chosen row decides the category that all strategies
                // downloaded in this run are registered under.
                XmlNodeList localStrategyTypeList = localStrategyManager.GetLocalStrategyTypes(localconfigfilename);
                DataTable localStrategyTypeTable = new DataTable();
                localStrategyTypeTable.Columns.Add("Name");
                foreach (XmlNode strategyType in localStrategyTypeList)
                {
                    DataRow typeRow = localStrategyTypeTable.NewRow();
                    typeRow["Name"] = strategyType.Attributes["name"].Value;
                    localStrategyTypeTable.Rows.Add(typeRow);
                }
                DTSEnvrionments branch = new DTSEnvrionments();
                branch.SelectedType = DTSEnvrionments.SelectType.LocalStrategyCategory;
                branch.Description = "请选择策略分类";
                branch.DisplayMember = branch.ValueMember = "name";
                branch.PrimaryKey = "name";
                branch.DataSource = localStrategyTypeTable;
                // Cancelling the picker or getting no selected row ends the sync before anything
                // is downloaded.
                if (branch.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DataRow row = branch.Environment;
                if (row == null)
                {
                    return;
                }

                // One unzip helper and one GDS reader are reused across the loop; the reader only
                // has its file name changed for each strategy after the first.
                ZipHelper unzipHelper = new ZipHelper();
                string strategyOrganizePath=string.Empty;
                GDSFile gdsfile = null;
                foreach (PublishDownLoadStrategy gdsGuid in downLoadStrategyAssetList)
                {
                    // Entries whose ID IsPlainFileName rejects are logged and skipped. The ID is
                    // used below to build temporary file and folder paths.
                    if (!IsPlainFileName(gdsGuid.StrategyID))
                    {
                        log.Info("从策略展示平台下载策略：" + gdsGuid.StrategyID + "时策略标识不正确。");
                        continue;
                    }
                    string tempFilePath = Application.StartupPath + Strings.TempFilePath;
                    // Per-strategy temporary paths: a folder named by the ID, a zip file with the
                    // same name, a .dat file for the raw download, and the platform config file
                    // inside the folder.
                    string gdsTempProjectDirectory = tempFilePath + gdsGuid.StrategyID;
                    string downLoadWebURL = downLoadStrategyURL + gdsGuid.StrategyID + "&userId=" + LogInfo.BRIVIFENUserID + "&from=" + gdsGuid.StrategyType;
                    string localDownloadUnZipFile = gdsTempProjectDirectory + ".zip";
                    string localTempConfigFile = Path.Combine(gdsTempProjectDirectory, Strings.platformConfig);
                    string localTempInfoFile = Path.Combine(tempFilePath, gdsGuid.StrategyID+".dat");

                    // Leftovers from an earlier run are removed so the temporary folder starts
                    // empty, as the unpacking step below requires.
                    if (File.Exists(localTempInfoFile)) File.Delete(localTempInfoFile);
                    if (Directory.Exists(gdsTempProjectDirectory)) CommonFunction.DeleteDirectoryWithReadOnlyFile(gdsTempProjectDirectory);

                    //在执行后面程序时必需为空目录
                    Directory.CreateDirectory(gdsTempProjectDirectory);
                    try
                    {
                        if (File.Exists(localDownloadUnZipFile))
                            File.Delete(localDownloadUnZipFile);
                        // The response is saved to the .dat file and read back whole. An empty
                        // response is logged and the strategy skipped.
                        fileWebClient.DownloadFile(downLoadWebURL, localTempInfoFile);

                        string strDownLoadZipInfo;
                        using (StreamReader sr = new StreamReader(localTempInfoFile))
                        {
                            strDownLoadZipInfo = sr.ReadToEnd();
                        }
                        if (string.IsNullOrEmpty(strDownLoadZipInfo))
                        {
                            log.Info("从策略展示平台下载策略：" + gdsGuid.StrategyID + "时下载的文件不正确。");
                            continue;
                        }

                        List<string> subZipInfoList = new List<string>();
                        // The response holds the config text and a Base64 zip, each followed by a
                        // length tag. For example, "CFG<filelength>12</filelength>ZIP64" splits
                        // into "CFG<filelength>12" and "ZIP64". The first is cut before its last
                        // opening tag to give "CFG", and the last piece is kept whole, so the list
                        // becomes ["CFG", "ZIP64"].
                        string[] strSub = Regex.Split(strDownLoadZipInfo, "</filelength>", RegexOptions.IgnoreCase);
                        for (int i = 0; i < strSub.Length; i++)
                        {
                            if (i != strSub.Length - 1)
                            {
                                int endPosion = strSub[i].LastIndexOf("<filelength>");
                                // A non-final piece that has no opening length tag is dropped
                                // rather than added.
                                if (endPosion < 0) continue;
                                string temsubZipInfo = strSub[i].Remove(endPosion);
                                if (!string.IsNullOrEmpty(temsubZipInfo))
                                    subZipInfoList.Add(temsubZipInfo);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strSub[i]))
                                    subZipInfoList.Add(strSub[i]);
                            }
                        }
                        // At least two parts are required: part 0 is treated as the config text
                        // and part 1 as the Base64 zip. Any later parts are ignored.
                        if (subZipInfoList.Count < 2)
                        {
                            log.Info("从策略展示平台下载策略：" + gdsGuid.StrategyID + "时下载的文件不正确。");
                            continue;
                        }
                        using (FileStream fs = new FileStream(localDownloadUnZipFile, FileMode.Create, FileAccess.Write))
                        {
                            // Part 1 is Base64-decoded into the zip file, and part 0 is written as
                            // ASCII into the platform config file inside the temporary folder.
                            Byte[] zipInfo = System.Convert.FromBase64String(subZipInfoList[1]);
                            fs.Write(zipInfo, 0, zipInfo.Length);
                        }

                        using (FileStream fileConfig = new FileStream(localTempConfigFile, FileMode.Create, FileAccess.Write))
                        {
                            Byte[] configInfo = System.Text.Encoding.ASCII.GetBytes(subZipInfoList[0]);
                            fileConfig.Write(configInfo, 0, configInfo.Length);
                        }

                        // The archive is unpacked into the temporary folder. Only its first
                        // subfolder is used as the strategy folder; an archive with no subfolder
                        // is skipped silently.
                        unzipHelper.UnZip(localDownloadUnZipFile, gdsTempProjectDirectory, string.Empty);

                        DirectoryInfo gdsDirectory = new DirectoryInfo(gdsTempProjectDirectory);
                        DirectoryInfo[] subDirecory = gdsDirectory.GetDirectories();
                        if (subDirecory.Length < 1) continue;

                        //取得压缩包中的目录和其中的环境配置文件的路径
                        string srcdirpath = subDirecory[0].FullName;
                        // The strategy lands in a folder of the same name under the project
                        // directory. An existing folder is overwritten only if the user answers
                        // Yes, which is not the default button; any other answer skips this
                        // strategy.
                        strategyOrganizePath = projectDirectory + "\\" + subDirecory[0].Name;
                        if (Directory.Exists(strategyOrganizePath) && System.Windows.Forms.MessageBox.Show("本地策略文件目录中已经存一个名为" + subDirecory[0].Name + "目录，是否覆盖现有文件。\n覆盖后文件将无法恢复。", "是否覆盖", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) != DialogResult.Yes) continue;
                        // The old folder is deleted before copying, so no files from a previous
                        // version remain next to the new ones.
                        if (Directory.Exists(strategyOrganizePath)) Directory.Delete(strategyOrganizePath, true);
                        string strategyConfigFilePath = Path.Combine(strategyOrganizePath, Strings.platformConfig);
                        CommonFunction.CopyDirectory(srcdirpath, strategyOrganizePath);
                        // The downloaded config file is copied into the new folder, and the .gds
                        // file named after the folder is expected inside it.
                        File.Copy(localTempConfigFile, strategyConfigFilePath);

                        string localGDSfilePath = strategyOrganizePath + "\\" + subDirecory[0].Name + ".gds";

                        //将下载的文件信息添加到本地的策略配置文件中
                        if (gdsfile == null)
                        {
                            gdsfile = new GDSFile(localGDSfilePath);
                        }
                        else
                        {
                            gdsfile.GDSFileName = localGDSfilePath;
                        }
                        // The strategy info read from the .gds file supplies the full path and
                        // GUID used below. Registration in the local config under the chosen
                        // category happens next; a failure there is reported but does not stop the
                        // remaining steps.
                        StrategyNode Strategy = gdsfile.GetStrategyInfoByGDSFile();
                        bool addResult = localStrategyManager.UpdateInvestmentStrategy(localconfigfilename, row["name"].ToString(), localGDSfilePath);
                        if(!addResult)
                        {
                            MessageBox.Show(subDirecory[0].Name + "转换成本地策略时，写本地策略管理文件遇到问题。", "转换失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }

                        if (File.Exists(strategyConfigFilePath))
                        {
                            // The platform type is read only when the config file was copied. For
                            // the digital strategy type, every .lua file in the folder is
                            // decrypted with the strategy's GUID as the key.
                            PlatformInfo platformInfo = CommonFunction.GetStrategyPlatformInfo(Strategy.FullPath, gdsGuid.StrategyID);
                            if (platformInfo.platformType == PlatformType.digital_strategy)
                            {
                                DirectoryInfo strategyOrganizeDir = new DirectoryInfo(strategyOrganizePath);
                                List<FileInfo> extensionFileName = CommonFunction.GetDirectoryExtensionFiles(strategyOrganizePath, ".lua");
                                foreach (FileInfo fileInfo in extensionFileName)
                                {
                                    try
                                    {
                                        // A file that fails to decrypt is left as it is, and the
                                        // other files are still processed.
                                        CommonFunction.AESBase64DecryptFile(fileInfo.FullName, Strategy.StrategyGuid);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        //到这里能下载的策略已下载好了。
                    }
                    catch (Exception eform)
                    {
                        // An error while handling one strategy is shown and logged, and the loop
                        // moves on to the next strategy.
                        MessageBox.Show(eform.Message);
                        log.Error(eform);
                    }
                    finally
                    {
                        try
                        {
                            // Cleanup of the zip, the .dat file and the temporary folder runs
                            // after every strategy, including skipped ones. A cleanup error is
                            // only logged, so it cannot stop the loop.
                            if (File.Exists(localDownloadUnZipFile))
                                File.Delete(localDownloadUnZipFile);
                            if (File.Exists(localTempInfoFile))
                                File.Delete(localTempInfoFile);
                            if (Directory.Exists(gdsTempProjectDirectory))
                                CommonFunction.DeleteDirectoryWithReadOnlyFile(gdsTempProjectDirectory);
                        }
                        catch (Exception e1)
                        {
                            log.Error(e1);
                        }
                    }
                }
                // After all downloads, the navigation tree reloads its strategy nodes and a
                // RefreshList event is raised for the chosen category. This step is reached even
                // when every strategy was skipped.
                navigationControl.StrategyEnvironment.UpdateStrategyNodes();
                StrategyOperateEventArgs eArgs = new StrategyOperateEventArgs(default(StrategyNode), StrategyOperateEnum.RefreshList, true, row["name"].ToString());
                NavigationControl.OnRunStrategy(eArgs);
            }
            catch (Exception er)
            {
                log.Error(er);
                MessageBox.Show("同步已发布策略出错，具体信息如下：\n" + er.Message, "同步已发布策略失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // The web client is disposed on every exit path that gets past the proxy check,
                // including the early returns inside the try.
                fileWebClient.Dispose();
            }
        }


        /// <summary>
        /// Parses the strategy list text by splitting on braces and commas, with no JSON parser.
        /// For example, {"id":"a1","type":"t"},{"id":"b2","type":"u"} splits into two entries, and
        /// the trailing empty piece is skipped. The first entry splits into "id":"a1" and
        /// "type":"t", which gives ID a1 and type t.
        /// </summary>
        private List<PublishDownLoadStrategy> GetDownLoadStrategyGUIDList(string sourceStrategy)
        {
            List<PublishDownLoadStrategy> downLoadStrategyList = new List<PublishDownLoadStrategy>();
            if (string.IsNullOrEmpty(sourceStrategy)) return downLoadStrategyList;
            sourceStrategy = sourceStrategy.Replace("},", "}");
            string[] strategys = sourceStrategy.Split('}');
            foreach (string strategy in strategys)
            {
                try
                {
                    string searchString = strategy.TrimStart('{');
                    if (string.IsNullOrEmpty(searchString)) continue;
                    // Fields are taken by position: the first comma-separated field gives the ID
                    // and the second gives the type, and the key names are never checked. Entries
                    // with fewer than two fields are skipped.
                    string[] splitContext = searchString.Split(',');
                    if (splitContext.Length < 2)
                    {
                        continue;
                    }
                    PublishDownLoadStrategy stratgeyInfo = new PublishDownLoadStrategy();
                    // The value is the text after the first colon with its quotes trimmed. An
                    // entry without a colon throws here and is skipped by the catch below.
                    stratgeyInfo.StrategyID = splitContext[0].Split(':')[1].Trim('"');
                    stratgeyInfo.StrategyType = splitContext[1].Split(':')[1].Trim('"');
                    downLoadStrategyList.Add(stratgeyInfo);
                }
                catch
                {
                    continue;
                }
            }

            return downLoadStrategyList;
        }

        private void onlineManangeMenuItem_Click(object sender, EventArgs e)
        {
            string commonConfigFile = Application.StartupPath + Strings.CommonConfigPath;
            // The page address comes from the common config file and is normalized like the sync
            // addresses. The user ID is appended to it before the page opens in the form's web
            // view.
            string webURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/PublishStateSelectURL");
            if (string.IsNullOrEmpty(webURL))
            {
                MessageBox.Show("已发布策略管理网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!CommonFunction.IsInvalidateURL(webURL))
            {
                webURL = CommonFunction.GetInvalidateURL(webURL);
            }
            webURL += LogInfo.BRIVIFENUserID;

            OpenWebURL(new Uri(webURL), "发布状态查询");
        }

        private void shareResourceMenuItem_Click(object sender, EventArgs e)
        {
            string commonConfigFile = Application.StartupPath + Strings.CommonConfigPath;
            // Built the same way as the publish-state page: config lookup, normalization when
            // IsInvalidateURL rejects the address, then the user ID appended.
            string webURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/ShareManagerURL");
            if (string.IsNullOrEmpty(webURL))
            {
                MessageBox.Show("策略共享管理网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!CommonFunction.IsInvalidateURL(webURL))
            {
                webURL = CommonFunction.GetInvalidateURL(webURL);
            }
            webURL += LogInfo.BRIVIFENUserID;

            OpenWebURL(new Uri(webURL), "共享管理");
        }

        private void globalSettingMenuItem_Click(object sender, EventArgs e)
        {
            GlobalSettingForm GlobalSettingForm = new GlobalSettingForm();
            GlobalSettingForm.ShowDialog();
        }

        private void AddBrokerEnvironmentMenuItem_Click(object sender, EventArgs e)
        {
            string commonConfigFile = Application.StartupPath + Strings.CommonConfigPath;
            // Unlike the other web pages, this address is used as read: it is not normalized and
            // no user ID is appended. The page opens in a modal window that is disposed when it
            // closes.
            string webURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/AddBrokerEnvironmentURL");
            if (string.IsNullOrEmpty(webURL))
            {
                MessageBox.Show("添加券商环境网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            FrmWebShow addbroker = new FrmWebShow(new Uri(webURL), "添加券商环境", "InitBRIVIFENAccount");
            addbroker.ShowDialog(this);
            addbroker.Dispose();
        }

        #endregion
    }
}
