/*
 * Runs a client update check and file swap in a fixed, top-most WinForms dialog, doing the work on
 * a background thread that Load starts. The worker reads the local version and asks each source in
 * HttpFtpList for its ClientConfig.xml version. When an update is due, it compares MD5 hashes from
 * a downloaded FileEncrypt.key against local files and downloads the changed ones into TmpZip. It
 * then swaps them into the startup folder, keeping backups, and runs DLAction.bat. Progress and
 * closing reach the UI thread only through BeginInvoke. updateSuccessList records every swapped
 * file and serves as the lock shared by the worker and the Cancel button, so RollBackFile can
 * restore backups from either thread.
 */
namespace ObdaNor
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    using ObdaNor.Properties;
    using LuaFrameWork;
    using log4net;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public class InformationDialog : BaseParentForm
    {
        /// <summary>
        /// Logger keyed to the declaring type of the current method, which is this class; both the
        /// worker thread and the UI thread write to it.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components;
        private Button button1;
        /// <summary>
        /// Paths relative to the startup folder of files whose hash differs from the server's, plus
        /// the always-appended DLAction.bat. GetUpdateFiles fills it and BatchReplaceFiles walks it
        /// in order.
        /// </summary>
        private List<string> m_updateFileList = new List<string>();
        /// <summary>
        /// Staging folder where downloaded zips are unpacked. BatchReplaceFiles also keeps each
        /// replaced file's old copy here as "&lt;relative path&gt;_backup", and RollBackFile moves
        /// that copy back.
        /// </summary>
        private string m_localTempPath = (Application.StartupPath + @"\TmpZip");
        /// <summary>
        /// Version read at the start of UpdateVersion_old; the Cancel button writes it back so a
        /// cancelled run leaves the recorded version as it was read.
        /// </summary>
        private string m_localVersion = string.Empty;
        /// <summary>
        /// Set by the Cancel button on the UI thread and polled by the worker at the top of each
        /// source, check, download and replace step; once it is true those loops return false.
        /// </summary>
        private bool m_cancelFlag = false;
        /// <summary>
        /// Version text from the source queried last; it becomes the local version only after every
        /// file has been swapped in.
        /// </summary>
        private string m_serverVersion = string.Empty;
        /// <summary>
        /// These three delegates are created lazily by RollBackFile and reused there to drive the
        /// progress bar through BeginInvoke.
        /// </summary>
        private UpdateProgressBarDelegate m_UpdateProgressBarMaximumDelegate;
        private UpdateProgressBarDelegate m_UpdateProgressBarValueDelegate;
        private VoidDelegate m_DecreteProgressBarValue;
        /// <summary>
        /// Each file BatchReplaceFiles has put in place, with whether it overwrote an existing
        /// file. The list object is also the lock that stops a file swap and RollBackFile from
        /// running at once, and RollBackFile empties it.
        /// </summary>
        private List<UpgradeFileInfo> updateSuccessList = new List<UpgradeFileInfo>();
        /// <summary>
        /// Download sources; the foreach in UpdateVersion_old casts each element to
        /// DownloadInfoBean, so an element of another type throws and ends the run through the
        /// outer catch.
        /// </summary>
        private ArrayList httpFtpList = new ArrayList();
        private ListBox listBoxMsg;
        private Panel panelBackIMG;
        private Panel panelLog;
        private Panel panel1;
        private ProgressBar progressBar1;
        /// <summary>
        /// Marked as background, so it does not keep the process alive once the last foreground
        /// thread ends.
        /// </summary>
        private Thread threadProcess;

        public InformationDialog()
        {
            this.InitializeComponent();
            this.SuspendLayout();
            // The icon set here is provisional; SetBackGroundImg replaces it when the form loads.
            CommonClass.SetFormIcon(this);
            this.ResumeLayout(false);
            this.Text = CommonClass.LogoTitle;
        }

        /// <summary>
        /// Asks the user to confirm, then raises the cancel flag and sleeps 100 ms so the worker
        /// can reach a cancel check. RollBackFile then waits on the updateSuccessList lock, so a
        /// swap in progress finishes before any backup is moved back. Finally the version read at
        /// start is restored, a close is posted and SilentDownload.WriteLog is called.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "退出版本检查", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.m_cancelFlag = true;
                Thread.Sleep(100);
                this.log.Info("取消更新");
                this.RollBackFile();
                // Undoes LogoTools.SetLocalVersion(m_serverVersion) if the worker had already got
                // that far; otherwise it rewrites the same value.
                LogoTools.SetLocalVersion(this.m_localVersion);
                this.ExistUpgrade(false);
                SilentDownload.WriteLog();
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

       /// <summary>
       /// 初始化控件
       /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InformationDialog));
            this.listBoxMsg = new ListBox();
            this.button1 = new Button();
            this.progressBar1 = new ProgressBar();
            this.panelLog = new Panel();
            this.panel1 = new Panel();
            this.panelBackIMG = new Panel();
            this.panelLog.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.listBoxMsg.AccessibleDescription = null;
            this.listBoxMsg.AccessibleName = null;
            resources.ApplyResources(this.listBoxMsg, "listBoxMsg");
            this.listBoxMsg.BackgroundImage = null;
            this.listBoxMsg.Font = null;
            this.listBoxMsg.FormattingEnabled = true;
            this.listBoxMsg.Name = "listBoxMsg";
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.progressBar1.AccessibleDescription = null;
            this.progressBar1.AccessibleName = null;
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BackgroundImage = null;
            this.progressBar1.Font = null;
            this.progressBar1.Name = "progressBar1";
            this.panelLog.AccessibleDescription = null;
            this.panelLog.AccessibleName = null;
            resources.ApplyResources(this.panelLog, "panelLog");
            this.panelLog.BackgroundImage = null;
            this.panelLog.Controls.Add(this.listBoxMsg);
            this.panelLog.Controls.Add(this.progressBar1);
            this.panelLog.Controls.Add(this.button1);
            this.panelLog.Font = null;
            this.panelLog.Name = "panelLog";
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.panelBackIMG);
            this.panel1.Controls.Add(this.panelLog);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.panelBackIMG.AccessibleDescription = null;
            this.panelBackIMG.AccessibleName = null;
            resources.ApplyResources(this.panelBackIMG, "panelBackIMG");
            this.panelBackIMG.BackgroundImage = null;
            this.panelBackIMG.Font = null;
            this.panelBackIMG.Name = "panelBackIMG";
            base.AccessibleDescription = null;
            base.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            base.ControlBox = false;
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "InformationDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.Load += new EventHandler(this.InformationDialog_Load);
            this.panelLog.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sizes the form and sets the icon before starting the worker, which runs
        /// UpdateVersion_old, not UpdateVersion. The worker reaches controls only through
        /// BeginInvoke, which is why each posting helper first checks that the handle exists.
        /// </summary>
        private void InformationDialog_Load(object sender, EventArgs e)
        {
            this.SetBackGroundImg();
            this.threadProcess = new Thread(new ThreadStart(this.UpdateVersion_old)) {
                IsBackground = true
            };
            this.threadProcess.Start();
        }

        /// <summary>
        /// Second update flow built on SilentDownload's static state, writing a timestamped entry
        /// into updateLogDir at each decision. It runs: pick a source, read both versions, get the
        /// encrypted file list, write DownloadRecord.xml, download, then UpdateAndReplace. Any
        /// branch that does not return early ends at the shared close-and-log steps at the bottom.
        /// </summary>
        public void UpdateVersion()
        {
            // Message code "2" sets the bar maximum to 10, and each later "1" moves it one step.
            // The whole run posts eight such steps, and RefreshMessage caps the value at the
            // maximum anyway.
            this.RefreshMessageCallBack("10", "2");
            SilentDownload.updateLogDir["准备开始下载最新版本文件"] = DateTime.Now;
            // Removes a backDir left by an earlier run, with all its contents, before starting.
            if (Directory.Exists(Application.StartupPath + @"\backDir"))
            {
                Directory.Delete(Application.StartupPath + @"\backDir", true);
            }
            if (SilentDownload.downloadInfoBeanList.Count != 0)
            {
                // The chosen source is passed by ref to every later helper, so each call works
                // with whatever bean the previous helper left.
                DownloadInfoBean downloadBean = SilentDownload.GetRandomDownloadInfoBean(SilentDownload.downloadInfoBeanList.Count);
                string ServiceVersion = SilentDownload.GetServiceVersion(Path.Combine(Application.StartupPath, "TmpZip"), "ClientConfig.xml.zip", "ClientConfig.xml", ref downloadBean);
                string LocalVersion = SilentDownload.GetVersionFromXml(Application.StartupPath, "ClientConfig.xml", "SOHS/Version");
                SilentDownload.updateLogDir[string.Format("本地版本：{0}", LocalVersion)] = DateTime.Now;
                // An empty string from either read counts as a failure; only a log entry is
                // written before closing.
                if ((ServiceVersion != string.Empty) && (LocalVersion != string.Empty))
                {
                    this.RefreshMessageCallBack(string.Format("服务器版本：{0}", ServiceVersion), "0");
                    this.RefreshMessageCallBack(string.Format("本地版本：{0}", LocalVersion), "0");
                    this.RefreshMessageCallBack("", "1");
                    // Both versions are split on dots, so "1.2.3" becomes {"1","2","3"}; which
                    // parts decide the result is up to IsNeedUpdate.
                    bool InNeedUpdate = SilentDownload.IsNeedUpdate(LocalVersion.Split(new char[] { '.' }), ServiceVersion.Split(new char[] { '.' }));
                    if (InNeedUpdate)
                    {
                        this.RefreshMessageCallBack("正在获取更新列表...", "0");
                        DataTable serverEncryptFileListDataTable = SilentDownload.GetServerEncryptFile(Path.Combine(Application.StartupPath, "TmpZip"), "FileEncrypt.key.zip", "FileEncrypt.key", ref downloadBean);
                        if (serverEncryptFileListDataTable != null)
                        {
                            this.RefreshMessageCallBack("", "1");
                            List<FileEncrypt> needUpdateFileEncryptList = SilentDownload.GetNeedUpdateFileList(serverEncryptFileListDataTable);
                            this.RefreshMessageCallBack("", "1");
                            // An empty change list means every listed file already matches the
                            // server, so nothing is downloaded.
                            if (needUpdateFileEncryptList.Count != 0)
                            {
                                // Written before any download, with the list and server version.
                                // UpdateAndReplace reads it back and does nothing when this file
                                // is missing.
                                SilentDownload.CreateDownLoadRecordXML(Path.Combine(Application.StartupPath, "TmpZip") + @"//DownloadRecord.xml", needUpdateFileEncryptList, ServiceVersion);
                                this.RefreshMessageCallBack("", "1");
                                this.RefreshMessageCallBack("开始下载最新文件...", "0");
                                try
                                {
                                    // The flag is reused to mean that every file was downloaded.
                                    // An exception instead closes the dialog, writes the log and
                                    // returns at once.
                                    InNeedUpdate = SilentDownload.DownLoadNeedUpdateFile(Path.Combine(Application.StartupPath, "TmpZip"), ref downloadBean, needUpdateFileEncryptList, 0);
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex);
                                    this.ExistUpgrade(true);
                                    SilentDownload.WriteLog();
                                    return;
                                }
                                if (InNeedUpdate)
                                {
                                    SilentDownload.updateState = UpdateState.Downloaded;
                                    this.RefreshMessageCallBack("完成下载升级文件", "0");
                                    SilentDownload.updateLogDir["完成下载升级文件"] = DateTime.Now;
                                    // Runs on the same thread, so the close at the bottom is
                                    // posted only after backup, replace, bat and version steps
                                    // finish.
                                    this.UpdateAndReplace();
                                }
                                else
                                {
                                    SilentDownload.updateLogDir["下载文件失败"] = DateTime.Now;
                                    SilentDownload.updateLogDir["start exist"] = DateTime.Now;                                  
                                    this.ExistUpgrade(true);
                                    SilentDownload.updateLogDir["end exist"] = DateTime.Now;
                                }
                            }
                            else
                            {
                                SilentDownload.updateLogDir["要更新的文件已经是最新版本"] = DateTime.Now;
                            }
                        }
                        else
                        {
                            log.InfoFormat("download Encryptfile faild !");
                            this.ExistUpgrade(true);
                            SilentDownload.WriteLog();
                            return;
                        }
                    }
                    else
                    {
                        SilentDownload.updateLogDir["已经是最新版本"] = DateTime.Now;
                    }
                }
                else
                {
                    SilentDownload.updateLogDir["获取本地和服务器版本失败"] = DateTime.Now;
                }
            }
            else
            {
                SilentDownload.updateLogDir["没有找到可升级的服务器"] = DateTime.Now;
            }
            // Reached by every outcome that has not returned already, including the no-update and
            // version-read-failure branches.
            this.ExistUpgrade(true);
            SilentDownload.WriteLog();
        }

        private void CheckWebSericeState()
        {
        }

        /// <summary>
        /// 更新替换文件
        /// </summary>
        private void UpdateAndReplace()
        {
            // Without the record file nothing is checked, backed up or replaced, and the caller
            // simply goes on to close.
            if (File.Exists(Path.Combine(Path.Combine(Application.StartupPath, "TmpZip"), "DownloadRecord.xml")))
            {
                this.RefreshMessageCallBack("开始检查下载记录文件...", "0");
                SilentDownload.updateLogDir["开始检查下载记录文件DownloadRecord.xml"] = DateTime.Now;
                XmlDocument downLoadRecordXmlDoc = SilentDownload.GetXmlDocument(Path.Combine(Application.StartupPath, "TmpZip"), "DownloadRecord.xml");
                // This one node list drives the check, backup, replace and restore calls, so all
                // four stages work on the same files.
                XmlNodeList xmlNodelist = downLoadRecordXmlDoc.SelectNodes("DownloadFiles/DownloadFile");
                this.RefreshMessageCallBack("", "1");
                // Writes the log collected so far before the longer check and replace steps.
                SilentDownload.WriteLog();
                bool CheckDownLoadFileSucess = SilentDownload.CheckDownloadRecord(Path.Combine(Application.StartupPath, "TmpZip"), "DownloadRecord.xml", xmlNodelist);
                if (CheckDownLoadFileSucess)
                {
                    this.RefreshMessageCallBack("检查下载记录文件成功，准备升级", "0");
                    this.RefreshMessageCallBack("", "1");
                    SilentDownload.updateLogDir["检查下载记录文件成功，准备升级"] = DateTime.Now;
                    this.RefreshMessageCallBack("开始备份文件...", "0");
                    // Stages run strictly in order and each only after the previous one succeeded;
                    // updateState moves from Downloaded to Backuped to Replaced as they pass.
                    if (SilentDownload.BackUpFile(xmlNodelist))
                    {
                        SilentDownload.updateState = UpdateState.Backuped;
                        this.RefreshMessageCallBack("备份文件成功", "0");
                        this.RefreshMessageCallBack("", "1");
                        SilentDownload.updateLogDir["备份文件成功"] = DateTime.Now;
                        this.RefreshMessageCallBack("开始更新文件...", "0");
                        // A replace failure restores from the backups taken just before; a failed
                        // restore on this branch is only logged, without a message box.
                        if (SilentDownload.ReplaceFile(xmlNodelist))
                        {
                            SilentDownload.updateState = UpdateState.Replaced;
                            this.RefreshMessageCallBack("更新文件成功", "0");
                            this.RefreshMessageCallBack("", "1");
                            SilentDownload.updateLogDir["更新替换文件成功"] = DateTime.Now;
                            // The bat run and the version update come after the files are in
                            // place. If either fails, the replaced files are restored, and a
                            // failed restore is shown to the user in a message box.
                            bool execBat = SilentDownload.ExecuteBatFile();
                            if (execBat)
                            {
                                SilentDownload.updateLogDir["Bat文件执行成功"] = DateTime.Now;
                                bool isUpdate = SilentDownload.UpdateLocalVersion();
                                if (isUpdate)
                                {
                                    this.RefreshMessageCallBack("成功升级为最新版本", "0");
                                    Thread.Sleep(600);
                                    SilentDownload.updateLogDir["成功升级为最新版本"] = DateTime.Now;
                                }
                                else
                                {
                                    SilentDownload.updateLogDir["更新本地版本号失败"] = DateTime.Now;
                                    if (!SilentDownload.RestoreFile(xmlNodelist))
                                    {
                                        SilentDownload.updateLogDir["还原文件失败"] = DateTime.Now;
                                        MessageBox.Show("还原文件失败，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                            else
                            {
                                SilentDownload.updateLogDir["Bat文件执行失败"] = DateTime.Now;
                                if (!SilentDownload.RestoreFile(xmlNodelist))
                                {
                                    SilentDownload.updateLogDir["还原文件失败"] = DateTime.Now;
                                    MessageBox.Show("还原文件失败，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        else
                        {
                            SilentDownload.updateLogDir["更新替换文件失败，开始还原文件"] = DateTime.Now;
                            if (!SilentDownload.RestoreFile(xmlNodelist))
                            {
                                SilentDownload.updateLogDir["还原文件失败，请联系管理员"] = DateTime.Now;
                            }
                        }
                    }
                    else
                    {
                        SilentDownload.updateLogDir["备份文件失败"] = DateTime.Now;
                        // No file has been replaced yet at this point, so there is nothing to
                        // restore and the method just returns.
                        return;
                    }
                }
                else
                {
                    // A failed record check closes the dialog before anything is backed up or
                    // replaced.
                    SilentDownload.updateLogDir["检查下载记录文件DownloadRecord.xml未通过"] = DateTime.Now;
                    this.ExistUpgrade(true);
                }
            }
        }

      
        /// <summary>
        /// Picks a background image and icon for the variant in CommonClass.CurrentVersion, then
        /// lets ResourceManager apply a "Login" image and icon. Finally it sizes the form to fit
        /// the image above the log panel. After the switch and the resource-manager call the panel
        /// must hold an image, since its Size is read unconditionally.
        /// </summary>
        private void SetBackGroundImg()
        {
            base.SuspendLayout();
            switch (CommonClass.CurrentVersion)
            {
                case QuaveTro.DH_Admin:
                case QuaveTro.DH_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_DH;
                    // Each case sizes the panel's client area to the chosen image so the picture
                    // fills it exactly.
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_DH;
                    break;

                case QuaveTro.XC_Admin:
                case QuaveTro.XC_Client:
                    {
                        // The two XC variants choose between two images by
                        // CommonClass.IsIndexVersion but share one icon.
                        bool isIndex = CommonClass.IsIndexVersion();
                        if (isIndex)
                        {
                            this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_XC_Index;
                        }
                        else
                        {
                            this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_XC_Futures;
                        }
                        this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                        base.Icon = Resources.DTSClient_ICON_XC;
                        break;
                    }
                case QuaveTro.Common_Admin:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_COMMON_ADMIN;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_Admin_ICON_Common;
                    break;
                case QuaveTro.SX_Admin:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_SX_Admin;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_Admin_ICON_Common_SX;
                    break;
                case QuaveTro.SX_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_SX_Client;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_Client_ICON_Common_SX;
                    break;

                case QuaveTro.Common_Client:
                case QuaveTro.GSP_Admin:
                case QuaveTro.GSP_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_COMMON_CLIENT;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_Client_ICON_Common_1;
                    break;
                case QuaveTro.Braroza_Admin:
                case QuaveTro.Braroza_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_BRAROZA;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.OBDANOR_ICON_BRAROZA;
                    break;

                case QuaveTro.BS_Admin:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_BS;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_ADMIN_BS;
                    break;

                case QuaveTro.BS_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_BS;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_CLIENT_BS;
                    break;
                case QuaveTro.PA_Admin:
                case QuaveTro.PA_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_PA;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_PA;
                    break;

                case QuaveTro.MZ_Admin:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_MZ_Admin;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_MZ;
                    break;
                case QuaveTro.MZ_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_MZ_Client;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_MZ;
                    break;
                case QuaveTro.BRIVIFEN_Admin:
                case QuaveTro.BRIVIFEN_Client:
                    this.panelBackIMG.BackgroundImage = Resources.OBDANOR_BACK_BRIVIFEN;
                    this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
                    base.Icon = Resources.DTSClient_ICON_BRIVIFEN;
                    break;
            }
            // The resource-manager call may replace the image chosen above, so the panel is sized
            // again from whatever image it now holds.
            ResourceManager.Instance.SetControlBackgroundImage(this.panelBackIMG, "Login");
            this.panelBackIMG.ClientSize = this.panelBackIMG.BackgroundImage.Size;
            ResourceManager.Instance.SetFormIcon(this);
            // The form height adds the log panel to the image height; for example, a 400×300 image
            // with a 120-pixel log panel gives a 400×420 client area.
            base.ClientSize = new Size(this.panelBackIMG.BackgroundImage.Size.Width, this.panelBackIMG.BackgroundImage.Size.Height + this.panelLog.Height);
            this.Text = CommonClass.LogoTitle;
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Main worker run on the background thread. It validates the local version and sources,
        /// then checks them one by one. For the first source whose version passes the format checks
        /// it decides whether to update, downloads, swaps and runs DLAction.bat, then stops. Any
        /// exception is logged and, like the normal paths, ends in a posted close.
        /// </summary>
        private void UpdateVersion_old()
        {
            try
            {
                this.m_localVersion = LogoTools.GetLocalVersion();
                this.log.InfoFormat("本地版本:{0}", this.m_localVersion);
                // Deletes a leftover update_tempfile from the staging folder before the run.
                if (File.Exists(this.m_localTempPath + @"\update_tempfile"))
                {
                    File.Delete(this.m_localTempPath + @"\update_tempfile");
                }
                // An empty local version means it could not be read; the user is told and the
                // dialog closes without contacting a source.
                if (this.m_localVersion == "")
                {
                    this.log.Info("不能获得本地的版本信息");
                    MessageBox.Show(this, "不能获得本地的版本信息!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.ExistUpgrade(true);
                }
                else if (this.httpFtpList.Count < 1)
                {
                    this.log.Info("不能获得FTP的配置信息");
                    this.ExistUpgrade(true);
                }
                else
                {
                    this.RefreshMessageCallBack(string.Format("本地版本号:{0}", this.m_localVersion), "0");
                    string[] local = this.m_localVersion.Split(new char[] { '.' });
                    bool needupdate = false;
                    // Sources are tried in list order. One that fails the format checks only posts
                    // a message and the next is tried; the first that passes decides the run
                    // through return or break.
                    foreach (DownloadInfoBean bean in this.httpFtpList)
                    {
                        if (this.m_cancelFlag)
                        {
                            return;
                        }
                        this.log.InfoFormat("upgrade url :{0}", bean.NewVersionPath);
                        this.m_serverVersion = this.GetVersionFromServer("ClientConfig.xml", bean);
                        this.RefreshMessageCallBack(string.Format("最新版本号:{0}", this.m_serverVersion), "0");
                        string[] server = this.m_serverVersion.Split(new char[] { '.' });
                        // Both versions need exactly five dot-separated parts. An empty server
                        // version from a failed download splits into one part and lands on the
                        // configuration message.
                        if ((local.Length != 5) || (server.Length != 5))
                        {
                            this.RefreshMessageCallBack("当前版本更新配置不正确,请联系管理员!", "0");
                        }
                        else if ((local[3] != server[3]) || (local[4] != server[4]))
                        {
                            this.RefreshMessageCallBack("当前修正版本号不匹配,请联系管理员!", "0");
                        }
                        else
                        {
                            needupdate = this.isNeesUpdate(local, server);
                            this.log.InfoFormat("needupdate :{0}", needupdate);
                            if (!needupdate)
                            {
                                // Already current: the close is posted and the method returns
                                // here, so the close after the try block is not reached.
                                this.ExistUpgrade(true);
                                return;
                            }
                            // From here the flag means that every listed file was downloaded and
                            // unpacked.
                            needupdate = this.GetUpdateFiles(bean);
                            if (needupdate)
                            {
                                if (this.BatchReplaceFiles())
                                {
                                    // The new version is recorded only after every file was
                                    // swapped; a failed swap has already been rolled back by
                                    // BatchReplaceFiles.
                                    LogoTools.SetLocalVersion(this.m_serverVersion);
                                    // DLAction.bat is the last entry of the update list, so
                                    // BatchReplaceFiles has just moved it into the startup folder.
                                    // It runs hidden, is waited for and is then deleted; an error
                                    // here is only reported, and the version stays updated.
                                    if (File.Exists(Application.StartupPath + @"\DLAction.bat"))
                                    {
                                        try
                                        {
                                            Process p = new Process();
                                            p.StartInfo.UseShellExecute = false;
                                            p.StartInfo.FileName = Application.StartupPath + @"\DLAction.bat";
                                            p.StartInfo.CreateNoWindow = true;
                                            p.Start();
                                            p.WaitForExit();
                                            p.Close();
                                            File.Delete(Application.StartupPath + @"\DLAction.bat");
                                        }
                                        catch (Exception ex)
                                        {
                                            this.RefreshMessageCallBack(string.Format("bat文件执行错误!Error:{0}", ex.Message), "0");
                                        }
                                    }
                                    this.RefreshMessageCallBack("更新完成!", "0");
                                }
                            }
                            else if (!this.m_cancelFlag)
                            {
                                this.RefreshMessageCallBack("下载更新文件失败,请检查网络状况!", "0");
                            }
                            // Keeps the final messages on screen for 5 seconds before the close is
                            // posted.
                            System.Threading.Thread.Sleep(5000);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
            }
            // Every path that has not already returned, including the exception path, posts the
            // close.
            this.ExistUpgrade(true);
        }

        /// <summary>
        /// Swaps each staged file into the startup folder in list order and records each success. A
        /// missing staged file or any exception stops the loop and rolls back everything recorded
        /// so far; a cancel returns false without rolling back here, since the Cancel handler does
        /// that.
        /// </summary>
        private bool BatchReplaceFiles()
        {
            bool isSuccess = true;
            foreach (string filepath in this.m_updateFileList)
            {
                try
                {
                    // The lock is taken per file, so the Cancel handler's rollback can slip in
                    // between two files but never runs during one.
                    lock (this.updateSuccessList)
                    {
                    if (this.m_cancelFlag)
                    {
                        return false;
                    }
                    // A listed file absent from staging is a failure, because every entry,
                    // including DLAction.bat, is expected to have been downloaded.
                    if (File.Exists(Application.StartupPath + @"\TmpZip" + @"\" + filepath))
                    {
                        string dirname;
                        // Creates the target folder for files in subfolders, and the matching
                        // folder under TmpZip for the backup copy.
                        if (!Directory.Exists(Path.GetDirectoryName(Application.StartupPath + @"\" + filepath)))
                        {
                            dirname = Path.GetDirectoryName(Application.StartupPath + @"\" + filepath);

                            Directory.CreateDirectory(dirname);
                        }
                        if (!Directory.Exists(Path.GetDirectoryName(this.m_localTempPath + @"\" + filepath + "_backup")))
                        {
                            dirname = Path.GetDirectoryName(this.m_localTempPath + @"\" + filepath + "_backup");

                            Directory.CreateDirectory(dirname);
                        }

                        UpgradeFileInfo info = new UpgradeFileInfo();
                        if (File.Exists(Application.StartupPath + @"\" + filepath))
                        {
                            try
                            {
                                // File.Replace puts the staged file over the existing one and
                                // keeps the old content at the backup path, which RollBackFile
                                // later moves back; metadata errors are not ignored.
                                File.Replace(Application.StartupPath + @"\TmpZip" + @"\" + filepath, Application.StartupPath + @"\" + filepath, this.m_localTempPath + @"\" + filepath + "_backup", false);
                            }
                            catch (Exception ex)
                            {
                                this.log.Error(ex);
                                this.log.InfoFormat("file replace {0} failed !", (Application.StartupPath + @"\" + filepath));
                                // Rethrown so the outer catch marks the batch failed and triggers
                                // rollback.
                                throw ex;
                            }
                            this.log.InfoFormat("file replace {0} success !", (Application.StartupPath + @"\" + filepath));
                            info.m_IsExisting = true;
                        }
                        else
                        {
                            try
                            {
                                // New files are moved with no backup; rollback simply deletes
                                // them.
                                File.Move(Application.StartupPath + @"\TmpZip" + @"\" + filepath, (Application.StartupPath + @"\" + filepath));
                            }
                            catch (Exception ex)
                            {
                                this.log.Error(ex);
                                this.log.InfoFormat("new file move {0} failed!", (Application.StartupPath + @"\" + filepath));
                                throw ex;
                            }
                            this.log.InfoFormat("new file move {0} success, needn't rollback !", (Application.StartupPath + @"\" + filepath));
                            info.m_IsExisting = false;
                        }
                        info.m_FileName = filepath;
                        // Added only after the move or replace succeeded, so rollback touches only
                        // files that were actually swapped.
                        this.updateSuccessList.Add(info);
                        // Pauses 300 ms after each file while still holding the lock.
                        System.Threading.Thread.Sleep(300);
                    }
                    else
                    {
                        this.log.InfoFormat("file replace error ! file :{0} not found !", filepath);
                        isSuccess = false;
                        break;
                    }
                    }
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    this.log.Error(ex);
                    break;
                }
            }
            if (!isSuccess)
            {
                this.RollBackFile();
            }
            return isSuccess;
        }

        private void UpdateProgressBarMaximum(int count)
        {
            // Runs on the UI thread through BeginInvoke from RollBackFile.
            this.progressBar1.Maximum = count;
        }

        private void UpdateProgressBarValue(int nvalue)
        {
            // ProgressBar throws when Value lies outside Minimum..Maximum, which is why
            // RollBackFile posts the new Maximum before the Value.
            this.progressBar1.Value = nvalue;
        }

        private void DecreteProgressBarValue()
        {
            // Stops at Minimum, so extra decrements are ignored.
            if (this.progressBar1.Value > this.progressBar1.Minimum)
            {
                this.progressBar1.Value--;
            }
        }

        /// <summary>
        /// Restores every file in updateSuccessList and counts the bar down. It runs on the worker
        /// when a batch fails and on the UI thread when the user cancels; the shared lock
        /// serialises it with file swaps.
        /// </summary>
        private void RollBackFile()
        {
            if (this.m_UpdateProgressBarMaximumDelegate == null)
            {
                this.m_UpdateProgressBarMaximumDelegate = new UpdateProgressBarDelegate(this.UpdateProgressBarMaximum);
            }
            if (this.m_UpdateProgressBarValueDelegate == null)
            {
                this.m_UpdateProgressBarValueDelegate = new UpdateProgressBarDelegate(this.UpdateProgressBarValue);
            }
            if (this.m_DecreteProgressBarValue == null)
            {
                this.m_DecreteProgressBarValue = new VoidDelegate(this.DecreteProgressBarValue);
            }
            lock (this.updateSuccessList)
            {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Posted in this order so the Value lands inside the new range: with 3 recorded
                // files the maximum and value both become 3, then each file steps the bar down to
                // 0.
                base.BeginInvoke(this.m_UpdateProgressBarMaximumDelegate, new object[] { this.updateSuccessList.Count });
                base.BeginInvoke(this.m_UpdateProgressBarValueDelegate, new object[] { this.updateSuccessList.Count });
            }
            foreach (UpgradeFileInfo info in this.updateSuccessList)
            {
                // When the caller is the UI thread, this lets it handle the queued progress
                // updates and repaint during the loop.
                Application.DoEvents();
                string filepath = info.m_FileName;
                try
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        base.BeginInvoke(this.m_DecreteProgressBarValue);
                    }
                    if (info.m_IsExisting)
                    {

                        // Restores only when a backup exists. The current file is deleted first
                        // because File.Move does not overwrite an existing target.
                        if (File.Exists(this.m_localTempPath + @"\" + filepath + "_backup"))
                        {
                            if (File.Exists(Application.StartupPath + @"\" + filepath))
                            {
                                File.Delete(Application.StartupPath + @"\" + filepath);
                            }
                            File.Move(this.m_localTempPath + @"\" + filepath + "_backup", Application.StartupPath + @"\" + filepath);
                            this.log.InfoFormat("Rollback existing file :{0} success !", filepath);
                        }
                    }
                    else
                    {
                        // A file that was new to the folder is removed, so the folder goes back to
                        // its prior contents.
                        if (File.Exists(Application.StartupPath + @"\" + filepath))
                        {
                            File.Delete(Application.StartupPath + @"\" + filepath);
                            this.log.InfoFormat("Rollback and delete new copied file :{0} success !", filepath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.log.Error(ex);
                    this.log.InfoFormat("Rollback file :{0} faild !", filepath);

                }
            }
            // Emptied afterwards, so a second call, for example a cancel after a failed batch,
            // finds nothing left to restore.
            this.updateSuccessList.Clear();
            }
        }

        /// <summary>
        /// Posts to the UI thread without waiting. Messages are dropped when the handle is not yet
        /// created or the form is disposed, for example after the close has run.
        /// </summary>
        private void RefreshMessageCallBack(string message, string type)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                base.BeginInvoke(new RefreshDownloadMsgHander(this.RefreshMessage), new object[] { message, type });
            }
        }

        /// <summary>
        /// The type string selects the action: "0" logs the text and adds it to the list box, "1"
        /// steps the bar up to at most its maximum, "2" sets the maximum from the text, and "3"
        /// resets the value to 0.
        /// </summary>
        private void RefreshMessage(string message, string type)
        {
            if (type == "0")
            {
                this.log.Info(message);
                this.listBoxMsg.Items.Add(message);
            }
            else if (type == "1")
            {
                if (this.progressBar1.Value < this.progressBar1.Maximum)
                {
                    this.progressBar1.Value++;
                }
            }
            else if (type == "2")
            {
                if (message != "")
                {
                    // A non-empty "2" message must be numeric; int.Parse throws on anything else,
                    // and here that would happen on the UI thread.
                    this.progressBar1.Maximum = int.Parse(message);
                }
            }
            else if (type == "3")
            {
                this.progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// Downloads the zipped file from the source into the staging folder, unpacks it there and
        /// reads the version from the unpacked file. It returns an empty string when the download
        /// or unpacking fails.
        /// </summary>
        private string GetVersionFromServer(string filePath, DownloadInfoBean bean)
        {
            string zipFileName = LogoTools.GetFileZipName(filePath);
            bool isDown = LogoTools.DownLoadFile(this.m_localTempPath, zipFileName, bean);
            this.log.InfoFormat("down load file :{0} result:{1}!", filePath, isDown ? "success" : "failed");
            if (isDown)
            {
                if (!LogoTools.UnZipFiles(this.m_localTempPath + @"\" + zipFileName, this.m_localTempPath, null, true))
                {
                    return string.Empty;
                }
                return LogoTools.GetServerVersion(this.m_localTempPath + @"\" + filePath);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds m_updateFileList by comparing each server row's hash with the local file's MD5,
        /// then downloads and unpacks every listed file into TmpZip. It returns true only if all
        /// downloads and unpacks succeed; a cancel, a missing list or any single failure returns
        /// false.
        /// </summary>
        private bool GetUpdateFiles(DownloadInfoBean bean)
        {
            this.log.Info("begin GetUpdateFiles");
            DataTable list = this.GetServerEncryptFile(bean);
            if (list == null)
            {
                this.log.Info("ServerEncryptFile failed");
                return false;
            }
            string str = "";
            string str2 = "";
            this.m_updateFileList.Clear();
            this.RefreshMessageCallBack("", "3");
            this.RefreshMessageCallBack("正在检查文件...", "0");
            // The bar maximum is the row count, and each row below adds one step, including
            // skipped rows.
            this.RefreshMessageCallBack(list.Rows.Count.ToString(), "2");
            this.log.InfoFormat("文件总数:{0}", list.Rows.Count);
            foreach (DataRow dr in list.Rows)
            {
                if (this.m_cancelFlag)
                {
                    return false;
                }
                // Rows whose path would resolve outside the startup folder are skipped and never
                // downloaded or written.
                if (!this.IsInsideStartupPath(dr["fileName"].ToString()))
                {
                    this.log.InfoFormat("忽略无效的文件路径:{0}", dr["fileName"].ToString());
                    this.RefreshMessageCallBack("", "1");
                    continue;
                }
                str = dr["encryptStr"].ToString();
                str2 = this.GetFileMd5Code(dr["fileName"].ToString());
                // Compared ordinally and case-sensitively against GetFileMd5Code's uppercase hex.
                // A missing local file hashes to "" and therefore counts as changed unless the
                // server value is also empty; duplicate names are added once.
                if ((str2 != str) && !this.m_updateFileList.Contains(dr["fileName"].ToString()))
                {
                    this.m_updateFileList.Add(dr["fileName"].ToString());
                    this.log.Info("添加文件更新列表:" + dr["fileName"].ToString());
                }
                this.RefreshMessageCallBack("", "1");
            }
            int successcount = 0, failedcount = 0;
            this.RefreshMessageCallBack("", "3");
            // The maximum is the changed count before DLAction.bat is added, so the download
            // loop's one extra step is absorbed by the cap in RefreshMessage.
            this.RefreshMessageCallBack(this.m_updateFileList.Count.ToString(), "2");
            // Always appended, so the list is never empty and BatchReplaceFiles always expects
            // DLAction.bat to be staged.
            this.m_updateFileList.Add("DLAction.bat");
            this.log.Info("添加文件更新列表:DLAction.bat");
            bool allDownloaded = true;
            string zipFileName = "", dirpath = "", filePath = "";
            // Clears the whole staging folder, including the unpacked ClientConfig.xml and
            // FileEncrypt.key, before downloading. A failed delete is only logged and downloading
            // goes ahead.
            if (Directory.Exists(this.m_localTempPath))
            {
                try
                {
                    Directory.Delete(this.m_localTempPath, true);
                }
                catch (Exception ex)
                {
                    this.log.Error(ex);
                }
            }
            foreach (string updateFile in this.m_updateFileList)
            {
                if (this.m_cancelFlag)
                {
                    return false;
                }
                this.RefreshMessageCallBack(string.Format("正在下载文件:{0}...", updateFile), "0");
                this.RefreshMessageCallBack("", "1");
                zipFileName = LogoTools.GetFileZipName(updateFile);
                bool result = LogoTools.DownLoadFile(this.m_localTempPath, zipFileName, bean);
                if (result)
                {
                    this.log.Info(string.Format("文件:{0}下载成功!", updateFile));
                    // Each zip is unpacked beside its relative path: "sub\a.dll" goes into
                    // TmpZip\sub and a root file into TmpZip. This is where BatchReplaceFiles
                    // looks for TmpZip\<relative path>.
                    dirpath = Path.GetDirectoryName(updateFile);
                    filePath = this.m_localTempPath;
                    if (dirpath != "")
                    {
                        filePath = this.m_localTempPath + @"\" + dirpath;
                    }
                    if (!LogoTools.UnZipFiles(this.m_localTempPath + @"\" + zipFileName, filePath, null, true))
                    {
                        this.log.Info(string.Format("文件:{0}解压失败!", updateFile));
                        allDownloaded = false;
                        break;
                    }
                    else
                    {
                        this.log.Info(string.Format("文件:{0}解压成功!", updateFile));
                        successcount++;
                        allDownloaded = true;
                    }
                }
                else
                {
                    this.log.Info(string.Format("文件:{0}下载失败!", updateFile));
                    allDownloaded = false;
                    break;
                }
            }
            // True only when the loop ran to the end, because every failure sets the flag false
            // and breaks out.
            if (allDownloaded)
            {
                this.log.Info(string.Format("下载,解压文件成功{0}个,失败{1}个", successcount, failedcount));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves both paths and requires the file's full path to start with the folder path
        /// including its trailing separator. For example, "..\other.dll" resolves to the parent
        /// folder and is rejected, and a sibling folder "App2" does not match "App\". Any
        /// resolution error counts as outside.
        /// </summary>
        private bool IsInsideStartupPath(string relativePath)
        {
            try
            {
                // Both paths go through GetFullPath with a backslash in them, which Mono (MONO_IOMAP) turns
                // into slashes in both alike.
                string basePath = Path.GetFullPath(Application.StartupPath + @"\");
                string fullPath = Path.GetFullPath(Application.StartupPath + @"\" + relativePath);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Downloads and unpacks FileEncrypt.key, then reads it as a DataSet with its inline schema
        /// and returns the first table. GetUpdateFiles expects "fileName" and "encryptStr" columns;
        /// any failure, or a file with no tables, gives null.
        /// </summary>
        private DataTable GetServerEncryptFile(DownloadInfoBean bean)
        {
            try
            {
                string zipFileName = LogoTools.GetFileZipName("FileEncrypt.key");
                bool result = LogoTools.DownLoadFile(this.m_localTempPath, zipFileName, bean);
                this.log.InfoFormat("down load file :{0} result:{1}!", "FileEncrypt.key", result ? "success" : "failed");
                if (!result)
                {
                    return null;
                }
                if (!LogoTools.UnZipFiles(this.m_localTempPath + @"\" + zipFileName, this.m_localTempPath, null, true))
                {
                    return null;
                }
                DataSet set = new DataSet();
                set.ReadXml(this.m_localTempPath + @"\FileEncrypt.key", XmlReadMode.ReadSchema);
                if (set.Tables.Count > 0)
                {
                    return set.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Compares only the first three parts as integers, returning true at the first part where
        /// the server is larger and false where it is smaller. For example, local {1,2,3} against
        /// server {1,2,4} gives true at the third part. A part that fails TryParse counts as 0.
        /// Callers must pass at least three parts, which the five-part check before the call
        /// ensures.
        /// </summary>
        private bool isNeesUpdate(string[] localVersion, string[] serverVersion)
        {
            int localvalue = 0, servervalue = 0;
            for (int i = 0; i < 3; i++)
            {
                int.TryParse(localVersion[i], out localvalue);
                int.TryParse(serverVersion[i], out servervalue);
                if (servervalue > localvalue)
                {
                    return true;
                }
                if (servervalue < localvalue)
                {
                    return false;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns 1 when newVersion is lower or empty, -1 when it is higher or oldVersion is
        /// empty, and 0 when equal. For example, "1.10" against "1.9" gives -1 because 10 &gt; 9.
        /// Non-numeric parts fall back to oldSplit.CompareTo(newSplit), whose sign follows the same
        /// rule.
        /// </summary>
        private int campareVersion(string newVersion, string oldVersion)
        {
            if ((newVersion == null) || (newVersion.Trim().Length < 1))
            {
                return 1;
            }
            if ((oldVersion == null) || (oldVersion.Trim().Length < 1))
            {
                return -1;
            }
            if (newVersion == oldVersion)
            {
                return 0;
            }
            string[] newSplits = newVersion.Split(new char[] { '.' });
            string[] oldSplits = oldVersion.Split(new char[] { '.' });
            // Walks the parts of newVersion only: "1.2.3" against "1.2" runs past oldSplits, and
            // the outer catch returns -1, while "1.2" against "1.2.3" ends as 0.
            for (int i = 0; i < newSplits.Length; i++)
            {
                try
                {
                    string newSplit = newSplits[i];
                    string oldSplit = oldSplits[i];
                    int newNum = 0;
                    int oldNum = 0;
                    try
                    {
                        newNum = int.Parse(newSplit);
                        oldNum = int.Parse(oldSplit);
                        if (newNum == oldNum)
                        {
                            continue;
                        }
                        if (newNum < oldNum)
                        {
                            return 1;
                        }
                        if (newNum > oldNum)
                        {
                            return -1;
                        }
                    }
                    catch
                    {
                        if (newSplit == oldSplit)
                        {
                            continue;
                        }
                        return oldSplit.CompareTo(newSplit);
                    }
                }
                catch
                {
                    return -1;
                }
            }
            return 0;
        }
    

        /// <summary>
        /// Hashes the file under the startup folder and returns 32 uppercase hex digits.
        /// BitConverter gives "AB-CD-…", and the dashes are stripped to "ABCD…".
        /// </summary>
        private string GetFileMd5Code(string filename)
        {
            // A missing file, or the entry written exactly as \ObdaNor.exe, returns "" without
            // hashing, so it differs from any non-empty server hash.
            if (!File.Exists(Application.StartupPath + @"\" + filename) || filename == "\\ObdaNor.exe")
            {
                return "";
            }
            try
            {
                using (FileStream file = new FileStream(Application.StartupPath + @"\" + filename, FileMode.Open, FileAccess.Read))
                {
                    MD5 md5 = MD5.Create();
                    byte[] retVal = md5.ComputeHash(file);
                    file.Close();
                    return BitConverter.ToString(retVal).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                // A read failure also yields "", which the caller treats as a changed file.
                this.log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Closes the form by posting Close to the UI thread, so it can be called from the worker.
        /// Nothing is posted when the handle is not yet created or the form is disposed.
        /// </summary>
        private void ExistUpgrade(bool isClearTempFile)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                base.BeginInvoke(new VoidHandler(this.Close));
            }
        }

        /// <summary>
        /// 清理temp文件
        /// </summary>
        private void ClearTempFile()
        {
            // Deletes only the top-level files of the staging folder, keeps update_tempfile and
            // subfolders, and ignores files that cannot be deleted.
            if (!Directory.Exists(this.m_localTempPath))
            {
                return;
            }
            string[] filelist = Directory.GetFiles(this.m_localTempPath);
            foreach (string filename in filelist)
            {
                if (!filename.Equals(this.m_localTempPath + @"\update_tempfile"))
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Filled by the caller with DownloadInfoBean items before the form loads;
        /// UpdateVersion_old closes the dialog when the list is empty.
        /// </summary>
        public ArrayList HttpFtpList
        {
            get
            {
                return this.httpFtpList;
            }
            set
            {
                this.httpFtpList = value;
            }
        }

        /// <summary>
        /// Signature used by RefreshMessageCallBack to post RefreshMessage to the UI thread.
        /// </summary>
        private delegate void RefreshDownloadMsgHander(string message, string type);

        private delegate void UpdateProgressBarDelegate(int count);

        private delegate void VoidDelegate();

        /// <summary>
        /// Used by ExistUpgrade to post Close through BeginInvoke.
        /// </summary>
        private delegate void VoidHandler();
    }
}
