/*
 * Lists local strategies on one tab and the user's strategies on the server on another, and moves
 * the checked ones between them: committing local strategy folders up, or downloading server
 * copies into the project directory. On load, a background thread fills both lists. The sync
 * button starts a second background thread for whichever tab is selected and stores it in a field,
 * so that closing the form can warn and abort it. Worker threads add, clear and restyle controls
 * through the helper methods at the end, which re-post themselves with BeginInvoke when called off
 * the UI thread and do nothing once the form is disposed. Each listed item keeps its data in Tag:
 * a local Panel's Tag is its CheckBox, whose Tag is a StrategyNode, while a server CheckBox's Tag
 * is a boxed SVNStrategyInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using QuaveTro;
using ZentaTix.Admin.Windows.Module.UserDesign;
using Tools = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using DesignView.Util;
using DesignView.CustomControls;

namespace StrategyStudio.Dialogs
{
    public partial class SVNSynchronization : Form
    {
        /// <summary>
        /// Logger for this class; in this file it only records the message of a failed commit of
        /// one strategy.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// System ID of the DTS web service environment. When it is null or empty, the server list
        /// is not built and the sync button refuses to start. It is passed with the user ID to
        /// SetWebServiceUrl before every server call.
        /// </summary>
        private string sVNWebServiceDTSSystemID;
        /// <summary>
        /// Paired with the system ID in each SetWebServiceUrl call; no check is made on this value
        /// itself.
        /// </summary>
        private string sVNWebServiceDTSUserID;
        /// <summary>
        /// Set to true while a submit or download loop runs, and back to false on both the normal
        /// and the exception path.
        /// </summary>
        private bool isSynchronization;
        /// <summary>
        /// Copy of the info box text, taken on the UI thread when sync is clicked on the local tab;
        /// SubmitStrategy passes it to every commit of that run.
        /// </summary>
        private string submitInfo;
        /// <summary>
        /// Worker thread of the current submit or download, checked by FormClosing. The listing
        /// thread started in InitData lives only in a local variable there.
        /// </summary>
        private System.Threading.Thread thread;
        /// <summary>
        /// Path of one strategy file. When empty, the dialog works over every strategy in the
        /// startup config; otherwise both tabs are limited to this one strategy.
        /// </summary>
        private string gDSFilePath;
        
        public string SVNWebServiceDTSSystemID
        {
            get { return sVNWebServiceDTSSystemID; }
            set { sVNWebServiceDTSSystemID = value; }
        }

        public string SVNWebServiceDTSUserID
        {
            get { return sVNWebServiceDTSUserID; }
            set { sVNWebServiceDTSUserID = value; }
        }
        /// <summary>
        /// Read as the path of a single strategy file: GDSFile parses it, and its directory
        /// supplies the file list. Set it before the form loads, because the listing thread reads
        /// it.
        /// </summary>
        public string GDSFolderPath
        {
            get { return gDSFilePath; }
            set { gDSFilePath = value; }
        }

        /// <summary>
        /// Only builds the designer controls; callers set the three properties before showing the
        /// form.
        /// </summary>
        public SVNSynchronization()
        {
            InitializeComponent();
        }

        private void SVNSynchronization_Load(object sender, EventArgs e)
        {
            // The registry value is an environment item code, resolved to an environment whose
            // DTSHostName is shown at the top right.
            string itemCode = Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "SVNWebService");
            SVNServerName.Text = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(itemCode).DTSHostName;
            // Places the server label 50 pixels in from the form's right edge; for example, a form
            // width of 868 and a label width of 65 give Left 753.
            SVNServerName.Left = this.Width - (SVNServerName.Width + 50);

            // Without a logged-in user ID, both lists stay empty and only this message appears;
            // btnSyn_Click rejects clicks on the same condition.
            if (string.IsNullOrEmpty(StrategyStudio.Common.LogInfo.DZHUserID))
            {
                SetInfoValue("您还没有登录大智慧客户端，不能进行SVN代码同步。");
                return;
            }
            // Listing reads files and calls the web service, so it runs off the UI thread and the
            // dialog stays responsive.
            InitData();
        }

        private void InitData()
        {
            // Marked as a background thread so it does not keep the process alive after the form
            // closes.
            System.Threading.Thread thread = new System.Threading.Thread(GetStrategys);
            thread.IsBackground = true;
            thread.Start();
        }
        private void GetStrategys()
        {
            // Clears the status line first, then builds the local list before the server list.
            SetInfoValue(string.Empty);
            GetLocalStrategy();
            GetServerStrategys();
        }
        /// <summary>
        /// Lists every strategy in the startup strategy config: files under a Category element
        /// first, then files directly under Strategy. Each one gets a top-docked Panel holding a
        /// CheckBox tagged with the parsed StrategyNode, plus one Label per file found in the
        /// strategy's folder.
        /// </summary>
        private void GetAllLocalStrategy()
        {
            if (string.IsNullOrEmpty(StrategyStudio.Common.LogInfo.DZHUserID))
            {
                SetInfoValue("您还没有登录，请先登录然后再向SVN提交代码！");
                return;
            }
            ClearControlControls(pnlEnvironmentLocal);
            string gDSpath = Application.StartupPath + Strings.StrategyConfigPath;
            StrategyManager manager = new StrategyManager();
            // Two XPath queries over the same config file, one for each place a strategy file path
            // can be recorded.
            XmlNodeList categoryNodes = manager.GetXmlNodes(gDSpath, "InvestmentDatabase/Strategys/Strategy/Category/gDTSFile");
            XmlNodeList strategyNodes = manager.GetXmlNodes(gDSpath, "InvestmentDatabase/Strategys/Strategy/gDTSFile");

            // A single GDSFile is reused: the first entry constructs it and later entries repoint
            // it by setting GDSFileName.
            GDSFile gDSFile = null;
            foreach (XmlNode category in categoryNodes)
            {
                // Category entries with empty text or a missing file are skipped entirely. Entries
                // in the second loop have no such check, so each one gets a panel regardless.
                if (!string.IsNullOrEmpty(category.InnerText) && System.IO.File.Exists(category.InnerText))
                {
                    Panel categoryPanel = new Panel();
                    categoryPanel.Location = CommonFunction.GetControlLocation(pnlEnvironmentLocal, categoryPanel, 10, 10);
                    categoryPanel.Text = category.InnerText;
                    categoryPanel.AutoSize = true;
                    categoryPanel.Dock = DockStyle.Top;
                    AddControlToParent(pnlEnvironmentLocal, categoryPanel);

                    if (gDSFile == null)
                    {
                        gDSFile = new GDSFile(category.InnerText);
                    }
                    else
                    {
                        gDSFile.GDSFileName = category.InnerText;
                    }
                    StrategyNode strategyInfoNode = gDSFile.GetStrategyInfoByGDSFile();
                    CheckBox chbCategoryXmlName = new CheckBox();
                    chbCategoryXmlName.AutoSize = true;
                    chbCategoryXmlName.Text = strategyInfoNode.StrategyName;
                    chbCategoryXmlName.Tag = strategyInfoNode;
                    chbCategoryXmlName.Location = CommonFunction.GetControlLocation(categoryPanel, chbCategoryXmlName, 10, 10);

                    // The panel's Tag points at its CheckBox; the select-all handler,
                    // GetCheckedStrategy, SubmitStrategy and SetControlApp all reach the box this
                    // way.
                    categoryPanel.Tag = chbCategoryXmlName;
                    AddControlToParent(categoryPanel, chbCategoryXmlName);


                    string folder = Path.GetDirectoryName(category.InnerText);
                    if (Directory.Exists(folder))
                    {
                        DirectoryInfo dir = new DirectoryInfo(folder);

                        // The file labels are only for display; submission later commits the whole
                        // directory of the strategy file.
                        FileInfo[] files = CommonFunction.GetDirectoryFiles(dir);
                        if (files.Length < 1)
                        {
                            // An empty folder leaves the panel with just its checkbox and moves on
                            // to the next category entry.
                            continue;
                        }
                        foreach (FileInfo file in files)
                        {
                            Label cfile = new Label();
                            cfile.Text = file.FullName;
                            cfile.Location = CommonFunction.GetControlLocation(categoryPanel, cfile, 10, 25);
                            cfile.AutoSize = true;

                            AddControlToParent(categoryPanel, cfile);
                        }
                    }
                }
            }

            // Same layout as the category loop, one panel per strategy entry, with the GDSFile
            // instance still shared.
            foreach (XmlNode strategy in strategyNodes)
            {
                Panel strategyPanel = new Panel();
                strategyPanel.Location = CommonFunction.GetControlLocation(pnlEnvironmentLocal, strategyPanel, 10, 10);
                strategyPanel.AutoSize = true;
                strategyPanel.Dock = DockStyle.Top;
                AddControlToParent(pnlEnvironmentLocal, strategyPanel);

                if (gDSFile == null)
                {
                    gDSFile = new GDSFile(strategy.InnerText);
                }
                else
                {
                    gDSFile.GDSFileName = strategy.InnerText;
                }
                StrategyNode strategyInfoNode = gDSFile.GetStrategyInfoByGDSFile();
                CheckBox chbStrategyXmlName = new CheckBox();
                chbStrategyXmlName.AutoSize = true;
                chbStrategyXmlName.Text = strategyInfoNode.StrategyName;
                chbStrategyXmlName.Tag = strategyInfoNode;
                chbStrategyXmlName.Location = CommonFunction.GetControlLocation(pnlEnvironmentLocal, chbStrategyXmlName, 10, 10);
                strategyPanel.Tag = chbStrategyXmlName;
                AddControlToParent(strategyPanel, chbStrategyXmlName);

                string folder = Path.GetDirectoryName(strategy.InnerText);
                if (Directory.Exists(folder))
                {
                    DirectoryInfo dir = new DirectoryInfo(folder);

                    FileInfo[] files = CommonFunction.GetDirectoryFiles(dir);
                    if (files.Length < 1)
                    {
                        // An empty folder leaves this panel with only its checkbox.
                        continue;
                    }
                    foreach (FileInfo file in files)
                    {
                        Label cfile = new Label();
                        cfile.Text = file.FullName;
                        cfile.Location = CommonFunction.GetControlLocation(strategyPanel, cfile, 10, 25);
                        cfile.AutoSize = true;

                        AddControlToParent(strategyPanel, cfile);
                    }
                }
            }
        }
        /// <summary>
        /// Single-strategy version of the local listing: one panel for gDSFilePath, with a checkbox
        /// and labels for the files in its folder.
        /// </summary>
        private void GetStrategy()
        {
            ClearControlControls(pnlEnvironmentLocal);
            Panel strategyPanel = new Panel();
            strategyPanel.Location = CommonFunction.GetControlLocation(pnlEnvironmentLocal, strategyPanel, 10, 10);
            strategyPanel.Text = this.gDSFilePath;
            strategyPanel.AutoSize = true;
            strategyPanel.Dock = DockStyle.Top;
            AddControlToParent(pnlEnvironmentLocal, strategyPanel);

            // Parses the file directly; its existence is not checked first.
            GDSFile gdsFile = new GDSFile(this.gDSFilePath);
            StrategyNode strategyInfoNode = gdsFile.GetStrategyInfoByGDSFile();
            CheckBox chbStrategyXmlName = new CheckBox();
            chbStrategyXmlName.AutoSize = true;
            chbStrategyXmlName.Text = strategyInfoNode.StrategyName;
            chbStrategyXmlName.Tag = strategyInfoNode;
            chbStrategyXmlName.Location = CommonFunction.GetControlLocation(strategyPanel, chbStrategyXmlName, 10, 10);

            strategyPanel.Tag = chbStrategyXmlName;
            AddControlToParent(strategyPanel, chbStrategyXmlName);

            string folder = Path.GetDirectoryName(gDSFilePath);
            // If the folder is missing, the panel keeps just its checkbox.
            if (!Directory.Exists(folder))
            {
                return;
            }

            DirectoryInfo dir = new DirectoryInfo(folder);

            FileInfo[] files = CommonFunction.GetDirectoryFiles(dir);
            if (files.Length < 1)
            {
                return;
            }
            foreach (FileInfo file in files)
            {
                Label cfile = new Label();
                cfile.Text = file.FullName;
                cfile.Location = CommonFunction.GetControlLocation(strategyPanel, cfile, 10, 25);
                cfile.AutoSize = true;

                AddControlToParent(strategyPanel, cfile);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing goes through SVNSynchronization_FormClosing, which may cancel it while a
            // transfer runs.
            this.Close();
        }

        private void SVNSynchronization_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks for confirmation only while the stored submit or download thread is alive.
            // Answering No cancels the close; Yes aborts the thread, which can stop it in the
            // middle of a commit or file copy.
            if (this.thread != null && this.thread.IsAlive)
            {
                if (MessageBox.Show("是否要退出SVN代码同步窗口？\n警告：程序正在同步代码，如果此时关闭窗口可能会引起本地策略同步失败，甚至损坏或者丢失本地及服务器文件。",
                    "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                this.thread.Abort();
            }
        }
        //本地
        private void GetLocalStrategy()
        {
            // Chooses between listing every configured strategy and listing only the one in
            // gDSFilePath.
            if (string.IsNullOrEmpty(this.gDSFilePath))
            {
                GetAllLocalStrategy();
                return;
            }
            GetStrategy();
        }
        //服务器
        private void GetServerStrategys()
        {
            // When the user ID or system ID is missing, the server list is left as it is, not even
            // cleared.
            if (string.IsNullOrEmpty(StrategyStudio.Common.LogInfo.DZHUserID))
            {
                return;
            }
            if (string.IsNullOrEmpty(this.sVNWebServiceDTSSystemID))
            {
                return;
            }
            ClearControlControls(pnlEnvironmentServer);
            #region 获取服务器上的策略列表
            try
            {
                // The service URL has to be set before List or GetGDSStrategyList is called.
                QuaveTroHandler.Instance.SetWebServiceUrl(this.sVNWebServiceDTSSystemID, this.sVNWebServiceDTSUserID);
                if (!string.IsNullOrEmpty(this.gDSFilePath))
                {
                    GDSFile gDSFile = new GDSFile(this.gDSFilePath);
                    StrategyNode strategyInfoNode = gDSFile.GetStrategyInfoByGDSFile();
                    // A strategy without a GUID has no remote folder, so nothing is listed for it.
                    if (string.IsNullOrEmpty(strategyInfoNode.StrategyGuid))
                    {
                        return;
                    }
                    // The remote folder is the user ID, a backslash, then the GUID; for example,
                    // user "u1" and GUID "g1" give "u1\g1".
                    string remoteFolder = LogInfo.DZHUserID + "\\" + strategyInfoNode.StrategyGuid;
                    DataTable table = QuaveTroHandler.Instance.List(remoteFolder);
                    // Any row counts as the strategy existing on the server; a null or empty table
                    // lists nothing.
                    if (table != null && table.Rows.Count > 0)
                    {
                        CheckBox chbStrategyXmlName = new CheckBox();
                        chbStrategyXmlName.AutoSize = true;
                        chbStrategyXmlName.Text = strategyInfoNode.StrategyName;

                        SVNStrategyInfo tag = new SVNStrategyInfo();
                        // In single mode the tag is built from the local node, so GDSFileName
                        // holds the local full path.
                        tag.GDSFileName = strategyInfoNode.FullPath;
                        tag.StrategyGUID = strategyInfoNode.StrategyGuid;
                        tag.StrategyName = strategyInfoNode.StrategyName;
                        chbStrategyXmlName.Tag = tag;
                        chbStrategyXmlName.Location = CommonFunction.GetControlLocation(pnlEnvironmentServer, chbStrategyXmlName, 10, 10);

                        chbStrategyXmlName.Dock = DockStyle.Top;
                        AddControlToParent(pnlEnvironmentServer, chbStrategyXmlName);
                        table.Dispose();
                    }
                    // Single mode stops here and never fetches the user's full list.
                    return;
                }
                string userID = LogInfo.DZHUserID;

                // Full list: each released strategy becomes one checkbox. Name and GUID are read
                // through a cast to GDTSStrategy, while the file name comes from the
                // ReleaseStrategy itself.
                QuaveTro.DTSWebServices4SLSM.ReleaseStrategy[] releaseStrategys = QuaveTroHandler.Instance.GetGDSStrategyList(userID);
                foreach (QuaveTro.DTSWebServices4SLSM.ReleaseStrategy releaseStrategy in releaseStrategys)
                {
                    CheckBox chbStrategyXmlName = new CheckBox();
                    chbStrategyXmlName.AutoSize = true;
                    chbStrategyXmlName.Text = ((QuaveTro.DTSWebServices4SLSM.GDTSStrategy)releaseStrategy).StrategyName;
                    SVNStrategyInfo tag = new SVNStrategyInfo();
                    tag.GDSFileName = releaseStrategy.GDSFileName;
                    tag.StrategyGUID = ((QuaveTro.DTSWebServices4SLSM.GDTSStrategy)releaseStrategy).StrategyGUID;
                    tag.StrategyName = ((QuaveTro.DTSWebServices4SLSM.GDTSStrategy)releaseStrategy).StrategyName;
                    chbStrategyXmlName.Tag = tag;
                    chbStrategyXmlName.Dock = DockStyle.Top;
                    chbStrategyXmlName.Location = CommonFunction.GetControlLocation(pnlEnvironmentServer, chbStrategyXmlName, 10, 10);

                    AddControlToParent(pnlEnvironmentServer, chbStrategyXmlName);
                }
            }
            catch (Exception exp)
            {
                // Any listing failure is shown on the status line; checkboxes already added stay
                // in place.
                SetInfoValue("从服务器获取策略信息失败，具体信息如下：" + exp.Message);
            }
            #endregion
        }

        /// <summary>
        /// Sets every enabled local checkbox to match the select-all box. Items already submitted
        /// in this session are disabled, so they keep their unchecked state and are not submitted
        /// again.
        /// </summary>
        private void chbAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control area in pnlEnvironmentLocal.Controls)
            {
                if (area is Panel)
                {
                    CheckBox category = area.Tag as CheckBox;
                    if (category != null && category.Enabled)
                    {
                        category.Checked = this.chbAllLocal.Checked;
                    }
                }
                else if (area is CheckBox)
                {
                    if (area.Enabled)
                    {
                        (area as CheckBox).Checked = this.chbAllLocal.Checked;
                    }
                }
            }
            // The caption switches between select all and select none, following the current
            // state.
            if (this.chbAllLocal.Checked)
            {
                this.chbAllLocal.Text = "全不选";
            }
            else
            {
                this.chbAllLocal.Text = "全选";
            }
        }
        
        private void btnSyn_Click(object sender, EventArgs e)
        {
            // Login and environment are checked on the UI thread before any worker starts, so the
            // worker can assume both are present.
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请先登录然后再从SVN同步代码！", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrEmpty(this.sVNWebServiceDTSSystemID))
            {
                MessageBox.Show("没有合适的DTS环境进行代码同步。", "无DTS环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // The selected tab decides the direction: the local tab commits, the server tab
            // downloads.
            if (this.tabControl1.SelectedTab == this.tabLocal)
            {
                // Taken here, on the UI thread, so the worker never reads the text box itself.
                this.submitInfo = this.rtbInfo.Text;
                this.thread = new System.Threading.Thread(SubmitStrategy);
                thread.IsBackground = true;
                thread.Start();
            }
            else if (this.tabControl1.SelectedTab == this.tabServer)
            {
                // A folder chosen here is saved to both the user config file and the registry.
                // GetStrategyFromServer reads the registry again and asks once more if the value
                // is still empty.
                string userConfigPath = Application.StartupPath + Strings.UserConfigPath;
                string localProjectFolder = Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "ProjectDirectory");
                if (string.IsNullOrEmpty(localProjectFolder))
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.Description = "请选择您要下载的目录";
                    if (fbd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    GlobalVariables.Instance.SetParamValue(userConfigPath + "|" + "UserConfig/ProjectDirectory", fbd.SelectedPath);
                    CommonFunction.WirteProjectDirectoryPathToRegistryKey(fbd.SelectedPath);
                }

                this.thread = new System.Threading.Thread(GetStrategyFromServer);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Stored boxed in each server CheckBox's Tag and read back with an unboxing cast, so Tag
        /// must hold exactly this type or null. In this file only the name, GUID and GDS file name
        /// are assigned.
        /// </summary>
        private struct SVNStrategyInfo
        {
            public string StrategyName { get; set; }
            public string StrategyGUID { get; set; }
            public string GDSFileName { get; set; }
            public string XmlFileName { get; set; }
            public string LuaFileName { get; set; }
            public string[] FunctionModel { get; set; }
        }

        /// <summary>
        /// Commits each checked local strategy folder to the server, runs on the worker thread, and
        /// reports progress and a final tally on the status line.
        /// </summary>
        private void SubmitStrategy()
        {
            // Counted up front so progress messages can show the position and the total, as in
            // item 2 of 3.
            int count = GetCheckedStrategy();
            if (count == 0)
            {
                SetInfoValue("请选择您要提交的策略。");
                return;
            }
            SetInfoValue("共有" + count.ToString() + "个策略需要提交,正在连接服务器.");
            // Sync and select-all stay disabled until the loop ends or fails, and are re-enabled
            // on both paths.
            SetControlEnable(btnSyn, false);
            SetControlEnable(chbAllLocal, false);

            this.isSynchronization = true;

            try
            {
                QuaveTroHandler.Instance.SetWebServiceUrl(this.sVNWebServiceDTSSystemID, this.sVNWebServiceDTSUserID);
                int currentIndex = 0;
                int actualCount = 0;
                StrategyManager manager = new StrategyManager();
                foreach (Control c in this.pnlEnvironmentLocal.Controls)
                {
                    // Every child of the local list is expected to be a Panel whose Tag is its
                    // CheckBox, as the listing methods build it.
                    Panel panel = (Panel)c;
                    CheckBox checkbox = panel.Tag as CheckBox;
                    if (checkbox.Checked)
                    {
                        // The index advances before the IsNUll check, so a skipped node still
                        // takes a position number.
                        currentIndex++;
                        SetInfoValue("共有" + count.ToString() + "个策略需要提交,正在提交第" + currentIndex.ToString() + "个策略。");
                        StrategyNode node = (StrategyNode)checkbox.Tag;
                        string localFolder = Path.GetDirectoryName(node.FullPath);
                        try
                        {
                            // A node with IsNUll is skipped without adding to actualCount, so it
                            // shows up as a failure in the final summary.
                            if (node.IsNUll)
                                continue;
                            SetInfoValue("共有" + count.ToString() + "个策略需要提交,正在提交第" + currentIndex.ToString() + "个策略,正在压缩策略" + node.StrategyName);

                            // Each Lua file required by the strategy's script is copied into the
                            // strategy folder when no file of that name is there yet. Existing
                            // files with the same name are left untouched. The strategy file is
                            // then updated with the list of required files.
                            string[] requiredLocalModelFiles = Tools.GetAllRequireLuaFile(node.LuaFileName);
                            foreach (string lua in requiredLocalModelFiles)
                            {
                                string newLua = localFolder + "\\" + Path.GetFileName(lua);
                                if (!File.Exists(newLua))
                                {
                                    File.Copy(lua, newLua, true);
                                }
                            }
                            manager.UpdateStrategyRequiredModels(node.FullPath, requiredLocalModelFiles);

                            // Commits the whole strategy folder under the user ID and GUID, with
                            // the captured message.
                            QuaveTroHandler.Instance.CommitGDSStrategy(localFolder, LogInfo.DZHUserID, node.StrategyGuid, this.submitInfo);

                            // Marks the panel as done: unchecked, disabled and greyed.
                            SetControlApp(panel, true);
                            SetInfoValue("共有" + count.ToString() + "个策略需要提交,正在提交第" + currentIndex.ToString() + "个策略,提交策略" + node.StrategyName + "成功。");
                            // A committed strategy whose GUID is not yet on the server tab is
                            // added there, so it can be downloaded without reloading the dialog.
                            bool exits = false;
                            // The server list holds only CheckBoxes, each tagged with an
                            // SVNStrategyInfo.
                            foreach (CheckBox ck in pnlEnvironmentServer.Controls)
                            {
                                if (ck.Tag != null)
                                {
                                    SVNStrategyInfo info = (SVNStrategyInfo)ck.Tag;
                                    if (info.StrategyGUID == node.StrategyGuid)
                                    {
                                        exits = true;
                                        break;
                                    }
                                }
                            }
                            if (!exits)
                            {
                                CheckBox chbStrategyXmlName = new CheckBox();
                                chbStrategyXmlName.AutoSize = true;
                                chbStrategyXmlName.Text = node.StrategyName;

                                SVNStrategyInfo tag = new SVNStrategyInfo();
                                tag.GDSFileName = node.FullPath;
                                tag.StrategyGUID = node.StrategyGuid;
                                tag.StrategyName = node.StrategyName;
                                chbStrategyXmlName.Tag = tag;
                                chbStrategyXmlName.Dock = DockStyle.Top;
                                chbStrategyXmlName.Location = CommonFunction.GetControlLocation(pnlEnvironmentServer, chbStrategyXmlName, 10, 10);

                                AddControlToParent(pnlEnvironmentServer, chbStrategyXmlName);
                            }
                            actualCount++;
                        }
                        catch (Exception exp)
                        {
                            // A failure affects only this strategy: its text turns red, the
                            // message is logged, and the loop continues with the next panel.
                            SetInfoValue("共有" + count.ToString() + "个策略需要提交,正在提交第" + currentIndex.ToString() + "个策略,提交策略" + node.StrategyName + "发生异常，具体信息如下：" + exp.Message);
                            SetControlApp(panel, false);
                            log.Info(exp.Message);
                        }
                    }
                }
                // The failure count is the checked total minus actual commits; for example, 3
                // checked with one exception gives 2 committed and 1 failed.
                SetInfoValue("提交策略成功，本次共需提交" + count.ToString() + "个策略，实际提交" + actualCount.ToString() + "个策略。其中有" + (count - actualCount).ToString() + "个策略提交失败。");
                this.isSynchronization = false;
                SetControlEnable(btnSyn, true);
                SetControlEnable(chbAllLocal, true);
            }
            catch (Exception exp)
            {
                // Reached for errors outside the per-strategy try, such as setting the service
                // URL. No per-item styling is applied here.
                this.isSynchronization = false;
                SetInfoValue("向SVN提交策略失败，具体信息如下：\n" + exp.Message);
                SetControlEnable(btnSyn, true);
                SetControlEnable(chbAllLocal, true);
            }
        }

        /// <summary>
        /// Downloads each checked server strategy into a temporary folder, then copies its files
        /// into the project directory, asking before it overwrites a local file whose content
        /// differs. Runs on the worker thread.
        /// </summary>
        private void GetStrategyFromServer()
        {
            int count = GetCheckedCheckBox();
            if (count == 0)
            {
                SetInfoValue("请选择您要下载的策略。");
                return;
            }
            SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在连接服务器.");
            this.isSynchronization = true;

            SetControlEnable(btnSyn, false);
            SetControlEnable(chkAllServer, false);
            try
            {
                #region 从服务器获取选中的策略并生成GDSFile
                QuaveTroHandler.Instance.SetWebServiceUrl(this.sVNWebServiceDTSSystemID, this.sVNWebServiceDTSUserID);
                //策略下载到的临时目录
                int currentIndex = 0;
                int actualCount = 0;
                // Root of the temporary download folders, created if absent; each strategy gets
                // its own subfolder below it.
                String localTempFolder = Application.StartupPath + Strings.SubmitStategyTempPath;
                if (!Directory.Exists(localTempFolder))
                {
                    Directory.CreateDirectory(localTempFolder);
                }

                // result and isRemind persist across every file and every strategy of this run.
                // The initial Cancel forces the first prompt.
                DialogResult result = DialogResult.Cancel;
                bool isRemind = false;
                string userConfigPath = Application.StartupPath + Strings.UserConfigPath;
                // Reads the project directory again; when it is empty the user picks one, and it
                // is saved to config and registry as in btnSyn_Click.
                string localProjectFolder = Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "ProjectDirectory");
                if (string.IsNullOrEmpty(localProjectFolder))
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.Description = "请选择您本地策略存放目录";
                    if (fbd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    GlobalVariables.Instance.SetParamValue(userConfigPath + "|" + "UserConfig/ProjectDirectory", fbd.SelectedPath);
                    CommonFunction.WirteProjectDirectoryPathToRegistryKey(fbd.SelectedPath);
                    localProjectFolder = fbd.SelectedPath;
                }

                // Shared GDSFile, created for the first downloaded strategy and repointed by
                // GDSFileName for later ones.
                GDSFile gDSFile = null;
                foreach (Control c in this.pnlEnvironmentServer.Controls)
                {
                    CheckBox ck = c as CheckBox;
                    if (ck.Checked)
                    {
                        // A checked box with a null Tag is counted by GetCheckedCheckBox but never
                        // processed, so it ends up on the failure side of the summary.
                        if (ck.Tag != null)
                        {
                            currentIndex++;
                            SVNStrategyInfo tag = (SVNStrategyInfo)ck.Tag;
                            // Base name of the server file name; for example, "D:\x\Alpha.gds"
                            // gives "Alpha", and the local file becomes
                            // "<project>\Alpha\Alpha.gds".
                            string localGDSFilePath = Path.GetFileNameWithoutExtension(tag.GDSFileName);
                            string localGDSFile = localProjectFolder + "\\" + localGDSFilePath + "\\" + Path.GetFileName(tag.GDSFileName);
                            SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。正在获取策略" + tag.StrategyName + "的信息。");

                            // The temp root and the base name are concatenated with no separator
                            // added.
                            string tempFolder = localTempFolder + localGDSFilePath;
                            try
                            {
                                // A leftover folder from an earlier run is removed, read-only
                                // files included, so only freshly downloaded files are compared.
                                if (Directory.Exists(tempFolder))
                                {
                                    CommonFunction.DeleteDirectoryWithReadOnlyFile(tempFolder);
                                }
                                Directory.CreateDirectory(tempFolder);

                                SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。正在下载策略" + tag.StrategyName + "。");
                                #region 将服务器上的文件复制到本地的临时目录
                                // Fetches the strategy's files by user ID and GUID into the clean
                                // temp folder.
                                QuaveTroHandler.Instance.GetGDSStrategyFile(tempFolder, LogInfo.DZHUserID, tag.StrategyGUID);
                                #endregion
                                SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。正在更新策略" + tag.StrategyName + "的本地文件。");
                                #region
                                DirectoryInfo tempDic = new DirectoryInfo(tempFolder);
                                FileInfo[] tempFile = CommonFunction.GetDirectoryFiles(tempDic);
                                string projectFolder = localProjectFolder + "\\" + localGDSFilePath;
                                foreach (FileInfo exectuFile in tempFile)
                                {
                                    // Keeps the path below the temp folder; for example, temp
                                    // "T\Alpha" and file "T\Alpha\lib\a.lua" give
                                    // "<project>\Alpha\lib\a.lua".
                                    string localFile = projectFolder + exectuFile.FullName.Substring(tempFolder.Length);
                                    if (!Directory.Exists(Path.GetDirectoryName(localFile)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                                    }
                                    // A file with no local counterpart is copied without asking.
                                    if (!File.Exists(localFile))
                                    {
                                        File.Copy(exectuFile.FullName, localFile, true);
                                    }
                                    else
                                    {
                                        // Existing files are compared by MD5 of their content;
                                        // equal hashes leave the local file untouched.
                                        string serverFileMD5 = CommonFunction.GetFileMD5Hash(exectuFile.FullName);
                                        string localFileMd5 = CommonFunction.GetFileMD5Hash(localFile);
                                        SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。正在对比文件" + exectuFile.Name + "。");
                                        if (serverFileMD5 != localFileMd5)//本地文件和服务器文件不相同
                                        {
                                            // Prompts while nothing is remembered or the last
                                            // answer was Cancel. Once Yes or No is given with
                                            // remember checked, later differing files reuse that
                                            // answer silently, in later strategies too.
                                            if (result == DialogResult.Cancel || !isRemind)
                                            {
                                                FrmInfoMesssageBox frm = new FrmInfoMesssageBox();
                                                frm.FormText = "提示";
                                                frm.Information = exectuFile.Name + "本地现有文件和服务器文件内容不相同，是否覆盖本地文件？\n覆盖本地文件后文件将无法恢复。";
                                                result = frm.ShowDialog();
                                                isRemind = frm.IsRemind;
                                            }

                                            // No skips this file; if remembered, it also stops
                                            // processing files for this strategy.
                                            if (result == DialogResult.No)
                                            {
                                                if (isRemind)//以上所有文件都去掉对比
                                                {
                                                    break;//不覆盖本地文件
                                                }
                                                continue;//当前文件差异不覆盖本地文件，其他文件进行操作
                                            }
                                            // Yes overwrites the local file with the server copy.
                                            if (result == DialogResult.Yes)
                                            {
                                                SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。正在覆盖本地文件" + exectuFile.Name + "。");
                                                File.Copy(exectuFile.FullName, localFile, true);
                                                continue;
                                            }
                                            // Cancel without remember skips only this file; with
                                            // remember it stops this strategy's files.
                                            if (result == DialogResult.Cancel)
                                            {
                                                if (isRemind)//以上所有文件都去掉对比
                                                {
                                                    break;//不覆盖本地文件
                                                }
                                                continue;//当前文件差异不覆盖本地文件，其他文件进行操作
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // With a remembered No or Cancel, this break leaves the strategy
                                // loop. Remaining checked strategies are not downloaded, and this
                                // one is not refreshed or counted. The finally block still removes
                                // its temp folder.
                                if (result == DialogResult.No)
                                {
                                    if (isRemind)//以上所有文件都去掉对比
                                    {
                                        break;//用户指定对此策略不覆盖后的操作 不做后续操作
                                    }
                                }
                                if (result == DialogResult.Cancel)
                                {
                                    if (isRemind)
                                    {
                                        break;//用户指定对此策略不覆盖后的操作 不做后续操作
                                    }
                                }

                                #region 刷新策略列表
                                // The local strategy file is reread and looked up by GUID; only a
                                // known strategy triggers a RefreshList notification to the
                                // navigation control.
                                if (gDSFile == null)
                                {
                                    gDSFile = new GDSFile(localGDSFile);
                                }
                                else
                                {
                                    gDSFile.GDSFileName = localGDSFile;
                                }
                                StrategyNode strategyInfoNode = gDSFile.GetStrategyInfoByGDSFile(localGDSFile);
                                StrategyManager manager = new StrategyManager();
                                strategyInfoNode = manager.GetStrategyInfoByStrategyGuid(strategyInfoNode.StrategyGuid, false);
                                if (!strategyInfoNode.IsNUll)
                                {
                                    StrategyOperateEventArgs arg = new StrategyOperateEventArgs(strategyInfoNode, StrategyOperateEnum.RefreshList);
                                    NavigationControl.OnRunStrategy(arg);
                                }
                                // Counted as a success even when some differing files were kept at
                                // their local version.
                                actualCount++;
                                SetControlApp(c, true);
                                #endregion

                            }
                            catch (Exception exp)
                            {
                                SetInfoValue("共有" + count.ToString() + "个策略需要下载,正在下载第" + currentIndex.ToString() + "个策略。下载策略" + tag.StrategyName + "失败，具体信息如下：" + exp.Message);
                                // The failed checkbox turns red and the loop moves on to the next
                                // checked strategy.
                                SetControlApp(c, false);
                            }
                            finally
                            {
                                //删除临时目录
                                if (Directory.Exists(tempFolder))
                                {
                                    // Runs on success, failure and break alike, so no temp folder
                                    // is left behind for this strategy.
                                    CommonFunction.DeleteDirectoryWithReadOnlyFile(tempFolder);
                                }
                            }
                        }
                    }
                }
                #endregion
                // Same tally as submit: checked total, actual downloads, and their difference as
                // failures.
                SetInfoValue("下载策略成功，本次共需下载" + count.ToString() + "个策略，实际成功下载" + actualCount.ToString() + "个策略。其中有" + (count - actualCount).ToString() + "个策略下载失败。");

                this.isSynchronization = false;
                SetControlEnable(btnSyn, true);
                SetControlEnable(chkAllServer, true);
            }
            catch (Exception exp)
            {
                // Errors outside the per-strategy try, such as setting the service URL, end the
                // run here and re-enable the controls.
                this.isSynchronization = false;
                SetInfoValue("从SVN下载策略失败，具体信息如下：\n" + exp.Message);
                SetControlEnable(btnSyn, true);
                SetControlEnable(chkAllServer, true);
            }
        }

        /// <summary>
        /// Counts checked local items by reading each Panel's tagged CheckBox; the foreach casts
        /// every child to Panel.
        /// </summary>
        private int GetCheckedStrategy()
        {
            int i = 0;
            foreach (Panel c in pnlEnvironmentLocal.Controls)
            {
                CheckBox checkbox = c.Tag as CheckBox;
                if (checkbox.Checked)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Counts checked server checkboxes, including any with a null Tag.
        /// </summary>
        private int GetCheckedCheckBox()
        {
            int count = 0;
            foreach (Control c in this.pnlEnvironmentServer.Controls)
            {
                CheckBox ck = c as CheckBox;
                if (ck.Checked)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Delegate type used when SetInfoValue re-posts itself to the UI thread.
        /// </summary>
        private delegate void SetInfo(string text);
        /// <summary>
        /// Writes the status line. Off the UI thread it queues itself with BeginInvoke and returns
        /// without waiting; once the form is disposed, the text is dropped.
        /// </summary>
        private void SetInfoValue(string text)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.lblInfo.InvokeRequired)
            {
                this.BeginInvoke(new SetInfo(this.SetInfoValue), text);
            }
            else
            {
                this.lblInfo.Text = text;
            }
        }

        private delegate void SetControlAppearance(Control ctr, bool complated);
        /// <summary>
        /// Styles one transferred item: on success it is unchecked, disabled and greyed; on failure
        /// its text turns red. A Panel is styled through the CheckBox in its Tag, while a server
        /// CheckBox is styled directly.
        /// </summary>
        private void SetControlApp(Control ctl, bool complated)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Called from worker threads, so it re-posts to the UI thread and returns; the styling
            // runs later on the UI thread.
            if (ctl.InvokeRequired)
            {
                this.BeginInvoke(new SetControlAppearance(this.SetControlApp), ctl, complated);
                return;
            }
            if (ctl is Panel)
            {
                CheckBox chk = ctl.Tag as CheckBox;
                if (chk != null)
                {
                    if (complated)
                    {
                        chk.Checked = false;
                        ctl.BackColor = Color.LightGray;
                        chk.Enabled = false;
                    }
                    else
                    {
                        chk.ForeColor = Color.Red;
                    }
                }
            }
            if (ctl is CheckBox)
            {
                if (complated)
                {
                    (ctl as CheckBox).Checked = false;
                    ctl.BackColor = Color.LightGray;
                    ctl.Enabled = false;
                }
                else
                {
                    ctl.ForeColor = Color.Red;
                }
            }
        }

        private delegate void SetCtrlEnable(Control ctl, bool enable);
        /// <summary>
        /// Enables or disables one control, marshalling to the UI thread when needed; once the form
        /// is disposed the call is ignored.
        /// </summary>
        private void SetControlEnable(Control ctrl, bool enable)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ctrl.InvokeRequired)
            {
                this.BeginInvoke(new SetCtrlEnable(this.SetControlEnable), ctrl, enable);
                return;
            }
            ctrl.Enabled = enable;
        }

        private delegate void ClearControl(Control parent);
        /// <summary>
        /// Removes all children of the given list. Called at the start of each rebuild, and queued
        /// in order before the adds that follow it.
        /// </summary>
        private void ClearControlControls(Control parent)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (parent.InvokeRequired)
            {
                this.BeginInvoke(new ClearControl(this.ClearControlControls), parent);
                return;
            }
            parent.Controls.Clear();
        }

        private delegate void AddControl(Control parent, Control child);
        /// <summary>
        /// Adds a child control from any thread. The child is created on the calling thread; only
        /// the Add is marshalled to the UI thread.
        /// </summary>
        private void AddControlToParent(Control parent, Control child)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (parent.InvokeRequired)
            {
                this.BeginInvoke(new AddControl(this.AddControlToParent), parent, child);
                return;
            }
            parent.Controls.Add(child);
        }

        /// <summary>
        /// Server-side twin of chbAll_CheckedChanged: it skips disabled items, which are the ones
        /// already downloaded, and toggles its own caption.
        /// </summary>
        private void chkAllServer_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control area in pnlEnvironmentServer.Controls)
            {
                if (area is Panel)
                {
                    CheckBox category = area.Tag as CheckBox;
                    if (category != null && category.Enabled)
                    {
                        category.Checked = this.chkAllServer.Checked;
                    }
                }
                else if (area is CheckBox)
                {
                    if (area.Enabled)
                    {
                        (area as CheckBox).Checked = this.chkAllServer.Checked;
                    }
                }
            }
            if (this.chkAllServer.Checked)
            {
                this.chkAllServer.Text = "全不选";
            }
            else
            {
                this.chkAllServer.Text = "全选";
            }
        }
    }
}
