/*
 * Runs a one-shot, self-contained upgrade of the system strategy library on a background thread,
 * reporting progress in this form. The worker reads a user whitelist from the web service, checks
 * the local folders and asks the user through a prompt panel. It then downloads and unzips the
 * package, checks that target files are not locked, optionally decrypts hidden strategies and
 * copies the folders over the installed ones. Last it re-imports Lua function signatures. Every UI
 * change from the worker is marshalled through txt_msg.BeginInvoke, and the worker waits on flags
 * that the prompt buttons set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ZentaTix.Admin.Windows.Module;
using StrategyStudio;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using DesignView.Util;


using System.Xml;
using System.Text.RegularExpressions;
using FunTextService;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.MainForms
{
	public class UpdateSysStrategyForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One logger shared by every instance of the form, named after the declaring type.
		/// </summary>
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private System.Windows.Forms.PictureBox picLogon;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Button btnCancle;
		private System.Windows.Forms.TextBox txt_msg;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btnupdate;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.Panel pnlUpdatePrompt;
        public System.Windows.Forms.CheckBox checkBoxPrompt;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
		/// <summary>
		/// Set by the retry button so that a rerun of StartInitSystem skips the upgrade prompt and
		/// the registry check.
		/// </summary>
		bool isretryupdate = false;
        /// <summary>
        /// The zip path and the extracted folder path are set by the worker and read later by
        /// Cancel and ExitUpdateInThread to delete the temporary files.
        /// </summary>
        string tempZipPath;
        string strategysName;

        /// <summary>
        /// Handshake with the prompt panel: the worker polls isSelect, and the Yes/No handlers set
        /// isUpdate and isSaveSelect first, then set isSelect last so the worker sees a complete
        /// choice.
        /// </summary>
        bool isSelect = false;
        bool isUpdate=false;
        bool isSaveSelect=false;
        /// <summary>
        /// The current worker thread; replaced on each retry and aborted by Cancel while it is
        /// still running.
        /// </summary>
        Thread updateThread;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components, such as timer1, are released only on an explicit Dispose and not
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateSysStrategyForm));
			this.picLogon = new System.Windows.Forms.PictureBox();
			this.pnlMain = new System.Windows.Forms.Panel();
            this.btnCancle = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnupdate = new System.Windows.Forms.Button();
            this.txt_msg = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlUpdatePrompt = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxPrompt = new System.Windows.Forms.CheckBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonNo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogon)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlUpdatePrompt.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogon
            // 
            this.picLogon.Dock = System.Windows.Forms.DockStyle.Top;
            this.picLogon.Image = global::StrategyStudio.Properties.Resources.DTSClient_Client_Login_BRIVIFEN;
            this.picLogon.Location = new System.Drawing.Point(0, 0);
            this.picLogon.Name = "picLogon";
            this.picLogon.Size = new System.Drawing.Size(411, 108);
            this.picLogon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogon.TabIndex = 0;
            this.picLogon.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancle);
            this.pnlMain.Controls.Add(this.btnupdate);
            this.pnlMain.Controls.Add(this.statusStrip1);
            this.pnlMain.Controls.Add(this.txt_msg);
            this.pnlMain.Location = new System.Drawing.Point(0, 108);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(411, 169);
            this.pnlMain.TabIndex = 2;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(326, 123);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(66, 23);
            this.btnCancle.TabIndex = 6;
            this.btnCancle.Text = "取消(&C)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Visible = false;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 147);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(411, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.AutoSize = false;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(390, 16);
            this.progressBar1.Visible = false;
            // 
            // btnupdate
            // 
            this.btnupdate.ForeColor = System.Drawing.Color.Blue;
            this.btnupdate.Location = new System.Drawing.Point(242, 123);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(66, 23);
            this.btnupdate.TabIndex = 9;
            this.btnupdate.Text = "重新升级";
            this.btnupdate.UseVisualStyleBackColor = true;
            this.btnupdate.Visible = false;
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // txt_msg
            // 
            this.txt_msg.AcceptsReturn = true;
            this.txt_msg.AcceptsTab = true;
            this.txt_msg.BackColor = System.Drawing.SystemColors.Control;
            this.txt_msg.Location = new System.Drawing.Point(0, 3);
            this.txt_msg.Multiline = true;
            this.txt_msg.Name = "txt_msg";
            this.txt_msg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_msg.Size = new System.Drawing.Size(411, 146);
            this.txt_msg.TabIndex = 8;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            // 
            // pnlUpdatePrompt
            // 
            this.pnlUpdatePrompt.Controls.Add(this.label3);
            this.pnlUpdatePrompt.Controls.Add(this.label2);
            this.pnlUpdatePrompt.Controls.Add(this.checkBoxPrompt);
            this.pnlUpdatePrompt.Controls.Add(this.buttonYes);
            this.pnlUpdatePrompt.Controls.Add(this.panel3);
            this.pnlUpdatePrompt.Controls.Add(this.buttonNo);
            this.pnlUpdatePrompt.Controls.Add(this.label1);
            this.pnlUpdatePrompt.Location = new System.Drawing.Point(0, 108);
            this.pnlUpdatePrompt.Name = "pnlUpdatePrompt";
            this.pnlUpdatePrompt.Size = new System.Drawing.Size(411, 146);
            this.pnlUpdatePrompt.TabIndex = 3;
            this.pnlUpdatePrompt.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(50, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(335, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "如想自动升级，请选择“记住我的选择”, 再点“升级”按钮!";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 8;
            // 
            // checkBoxPrompt
            // 
            this.checkBoxPrompt.AutoSize = true;
            this.checkBoxPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.checkBoxPrompt.Location = new System.Drawing.Point(54, 118);
            this.checkBoxPrompt.Name = "checkBoxPrompt";
            this.checkBoxPrompt.Size = new System.Drawing.Size(96, 16);
            this.checkBoxPrompt.TabIndex = 6;
            this.checkBoxPrompt.Text = "记住我的选择";
            this.checkBoxPrompt.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonYes.ForeColor = System.Drawing.Color.Blue;
            this.buttonYes.Location = new System.Drawing.Point(242, 118);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(66, 23);
            this.buttonYes.TabIndex = 5;
            this.buttonYes.Text = "升级";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(48, 88);
            this.panel3.TabIndex = 7;
            // 
            // buttonNo
            // 
            this.buttonNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNo.Location = new System.Drawing.Point(324, 118);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(66, 23);
            this.buttonNo.TabIndex = 4;
            this.buttonNo.Text = "以后再说";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(63, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(347, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "检测到系统策略库有新的版本可以进行升级，是否现在进行升级?";
            // 
            // UpdateSysStrategyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 277);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlUpdatePrompt);
            this.Controls.Add(this.picLogon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(427, 315);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(427, 315);
            this.Name = "UpdateSysStrategyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在升级系统策略库";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.UpdateSysStrategyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogon)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlUpdatePrompt.ResumeLayout(false);
            this.pnlUpdatePrompt.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        public UpdateSysStrategyForm()
        {
            InitializeComponent();
            // Replaces the icon loaded from the form's resources in InitializeComponent.
            this.Icon = Properties.Resources.BRIVIFEN_Icon_New;
        }  

        /// <summary>
        /// Body of the worker thread, started from Load and again from Retry. Each failure path
        /// either shows Cancel/Retry and returns, leaving the temporary files until Cancel or a
        /// later exit, or calls ExitUpdate, which deletes them and closes the form.
        /// </summary>
        private void StartInitSystem()
        {
            // Progress 0 also clears TopMost, in showprocessInThread.
            showprocess(0);
            bool needcancle = false;
            string msg = string.Empty;
            bool notexistdir = false;
            string strWebDataValue = string.Empty;


            string sysstrategypath = Application.StartupPath + Strings.sysssPath;
            string systemluapath = Application.StartupPath + Strings.SystemModeLuaPath;
            string backtestpath = Application.StartupPath + Strings.BackTest;
            string sysstrategyconfigpath = Application.StartupPath + Strings.SysStrategyConfigPath;
            string systemimagepath = Application.StartupPath + Strings.ImagePath;

			// A folder of custom Lua libraries, re-imported into the function library at the end
			// when it exists.
			string sysLibPath = Application.StartupPath + @"\lua\lualibs\";

            tempZipPath = Application.StartupPath + Strings.TempFilePath + "SystemStrategy.zip";
            // The package is unzipped beside itself. For a zip at X\SystemStrategy.zip, the unzip
            // target is X\ and the expected extracted folder is X\SystemStrategy.
            string updateZipDirWithoutZipExt = Path.GetDirectoryName(tempZipPath) + @"\";
            strategysName = updateZipDirWithoutZipExt + Path.GetFileNameWithoutExtension(tempZipPath) ;

            
            
            string systemStrategysConfigPath = Application.StartupPath + Strings.SysStrategyConfigPath;

            try
            {
                // The reply is a semicolon-separated list of user IDs. The current user may
                // decrypt system strategies only if their ID appears in it exactly. A null reply
                // leaves the global flag as it was.
                strWebDataValue = WebServices.Instance.MainInterface.GetWebSettings("2");
                List<string> lstUpdateSysWhiteList = new List<string>();
                if (strWebDataValue != null)
                {
                    lstUpdateSysWhiteList.AddRange(strWebDataValue.Split(';'));
                    DTSEnvironmentInfo currDTSEnvInfo = EnvironmentManager.GetEnvironmentInfomationWithWebServicesURL(WebServices.Instance.MainInterface.Url);
                    GlobalVariables.CanOperatorSystemStrategy = lstUpdateSysWhiteList.Contains(currDTSEnvInfo.DTSUserID);
                }
            }
            catch (System.Exception ex)
            {
                // A failed web call stops the run before any file work, showing both Retry and
                // Cancel.
                msg = "升级系统策略库失败!" + ex.Message + "!\n按 取消 进入系统！";
                log.Error(msg);
                showmsg(msg);
                showCancel(msg);
                return;
            }

            showprocess(5);
            msg = "正在检测系统目录...";
            showmsg(msg);  
            try
            {
                // A missing installed folder or config file does not abort the upgrade. It skips
                // the prompt so the library is rebuilt anyway, and it makes the finally block
                // clean up the temporary files.
                if (!File.Exists(systemStrategysConfigPath))
                {
                    needcancle = notexistdir = true;
                }

                if (!Directory.Exists(sysstrategypath))
                {
                    needcancle = notexistdir = true;
                }
                if (!Directory.Exists(systemluapath))
                {
                    needcancle = notexistdir = true;
                }
                if (!Directory.Exists(backtestpath))
                {
                    needcancle = notexistdir = true;
                }
                

                showprocess(10);
                msg = "正在查询是否有最新版本...";
				showmsg(msg);
                // The prompt is consulted only on a first run with all folders present.
                if (!needcancle && !isretryupdate)
                {
                    string strUpdateUpgradePromptValue = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt");
                    // Registry values: empty or "0" asks the user, "2" exits silently, and any
                    // other value, such as "1", upgrades without asking.
                    strUpdateUpgradePromptValue = strUpdateUpgradePromptValue == "" ? "0" : strUpdateUpgradePromptValue;
                    if (strUpdateUpgradePromptValue == "0")
                    {
                        // The panel is shown on the UI thread while this worker thread sleeps in
                        // 200 ms steps until a button sets isSelect. Without the wait, the run
                        // would go on before the user had chosen.
                        this.ShowUpdatePromptWindow(true);
                        while (isSelect == false)
                        {
                            Thread.Sleep(200);
                        }
                        if (isUpdate == false)
                        {
                            // With "remember my choice" checked, declining stores "2" so later
                            // starts skip the upgrade without asking.
                            if (isSaveSelect == true)
                            {
                                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt", "2");
                            }
                            ExitUpdate(msg);
                            return;
                        }
                        else
                        {//如果确认是更新操作，并勾选了“以后不再提示”
                            if ((isUpdate == true) && (isSaveSelect == true))
                            {
                                // Accepting with the box checked stores "1", so later starts
                                // upgrade automatically.
                                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "UpgradePrompt", "1");
                            }
                        }
                    }
                    else if (strUpdateUpgradePromptValue == "2")
                    {
                        ExitUpdate("");
                        return;
                    }
                }                

                showprocess(15);
                showmsg("正在升级策略...");
                showmsg("如果长时间没有响应，请按“取消”进入系统！");
                // Cancel is shown alone during the download, since the web call can block for a
                // long time.
                showOnlyCancel("");//显示“取消”
                try
                {
                    
                    // An empty or null package means the server has no system strategies, and the
                    // form closes without touching local files.
                    byte[] file = WebServices.Instance.MainInterface.SystemStrategyDownload();
                    //如果下载结果为空，表示表中没有系统策略
                    if (file == null || file.Length == 0)
                    {
                        this.showprocess(90);
                        msg = "升级系统策略失败，服务器上没有要升级的系统策略库。";
                        showmsg(msg);
                        this.ExitUpdate(msg);
                        return;
                    }

                    hideOnlyCancel("");//隐藏“取消”
                    showprocess(20);
                    showmsg("正在下载最新版本...");
                    // Any old zip is removed before writing. CreateDirectory makes the temp folder
                    // if it is missing and does nothing if it exists.
                    if (File.Exists(tempZipPath))
                    {
                        File.Delete(tempZipPath);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(tempZipPath));
                    File.WriteAllBytes(tempZipPath, file);

					// Old extracted content is removed, read-only files included, so files left
					// from a previous package cannot be copied again.
					if (Directory.Exists(strategysName))//如果存在次目录
                    {
						CommonFunction.DeleteDirectoryWithReadOnlyFile(strategysName);//强行删除掉
                    }

                   
                    ZipHelper objZip = new ZipHelper();   
                    
                    this.showprocess(60);
                    showmsg("正在解压缩...");
                    objZip.UnZip(tempZipPath, updateZipDirWithoutZipExt, string.Empty);
                }
                catch (System.Exception ex)
                {
                    // Download, write and unzip failures share this handler, which offers Retry
                    // and Cancel.
                    this.showprocess(90);
                    msg = "系统策略库升级失败了！" + ex.Message.ToString() + " 按取消 进入系统！";
                    this.showmsg(msg);
                    log.Error(ex);
                    this.showCancel(msg);
                    return;
                }

                // The package must contain sysss, system and backtest folders and
                // SystemStrategy.xml. These are copied over the installed sysstrategypath,
                // systemluapath, backtestpath and the config file.
                string updatesysstrategypath = strategysName + "\\sysss";
                string updatesystempath = strategysName + "\\system";
				string sysStrategyConfigPath = strategysName + "\\SystemStrategy.xml";
                string updateNewbacktestPath = strategysName + "\\backtest";

				// Without the package's config file, or without the extracted folder, the run
				// exits quietly instead of copying partial content.
				if (!File.Exists(sysStrategyConfigPath))
                {
                    showprocess(90);
                    ExitUpdate("");
                    return;
                }

				if (!Directory.Exists(strategysName))
                {
                    showprocess(90);
                    ExitUpdate("");
                    return;
                }

                showprocess(70);
                showmsg("正在检查文件是否被占用...");
                // Each check returns an empty string when nothing is locked, and otherwise the
                // locked item. The chain stops at the first non-empty result, so only one locked
                // item is reported.
                msg = Tools.CheckDirFileIsExclusive(systemluapath);
                if (msg == "")
                {
                    msg = Tools.CheckDirFileIsExclusive(sysstrategypath);
                }
                showprocess(75);
                if (msg == "")
                {
                    msg = Tools.CheckDirFileIsExclusive(backtestpath);
                }
                showprocess(80);
                if (msg == "")
                {
                    msg = Tools.CheckFileIsExclusive(sysstrategyconfigpath);
                }
                showprocess(83);
                if (msg == "")
                {
                    msg = Tools.CheckFileIsExclusive(systemimagepath);
                }
                showprocess(85);
                if (msg != "")
                {
                    showprocess(90);
                    // A locked target aborts before any copying, so the installed library is left
                    // unchanged and the user can close the locking program and press Retry.
                    msg = "系统策略：" + msg + "被独占！请关闭应用后，点击重新升级或者取消进入系统！";
                    showmsg(msg);
                    log.Error(msg);
                    showCancel(msg);
                    return;
                }                

                // Files are excluded by extension and folders by exact name when copying, so .db,
                // .log and .svn-base files and .svn, logs and temp folders in the package are not
                // installed.
                List<string> extExcluded_file = new List<string>();//解压后的文件夹下包含了后缀名为svn.base之类的文件需要过滤掉
                List<string> extExcluded_folder = new List<string>();//解压后的文件夹下包含了svn,log文件夹需要过滤掉
                extExcluded_file.Add(".db");
                extExcluded_file.Add(".log");
                extExcluded_file.Add(".svn-base");
                extExcluded_folder.Add(".svn");
                extExcluded_folder.Add("logs");
                extExcluded_folder.Add("temp");

                // Decryption runs only for whitelisted users. It rewrites files inside the
                // extracted package before they are copied.
                if (GlobalVariables.CanOperatorSystemStrategy)
                {
                    try
                    {//update the sys gds strategy
                        showprocess(88);
                        showmsg("正在解密文件...");

                        string fileinsysgdsfolder = string.Empty;
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(sysStrategyConfigPath);
                        // Hidden strategies listed under InvestmentDatabase/Strategys are
                        // collected into nodelist as paths relative to the package's sysss folder.
                        XmlNodeList mugdslist = xmldoc.SelectNodes("InvestmentDatabase/Strategys");
                        List<string> nodelist = new List<string>();
                        foreach (XmlNode node in mugdslist)
                        {
                            Tools.GetHideStrategyList(node, false, ref nodelist);
                        }

                        if (nodelist.Count > 0)
                        {
                            for (int i = 0; i < nodelist.Count; i++)
                            {
                                fileinsysgdsfolder = updatesysstrategypath + "\\" + nodelist[i];
                                // The result is expected as four colon-separated fields: key name,
                                // encrypted flag, Lua file and environment file. Both file names
                                // are relative to the strategy file's directory. A result with
                                // fewer fields throws an index error, which is handled by the
                                // catch below.
                                string luaenvname = Tools.GetPwdXmlLuaEnvFromGds(fileinsysgdsfolder);//取得模块解密的密钥名，加密标记
                                string pwdname = luaenvname.Split(':')[0];//取得密钥名
                                string isenv = luaenvname.Split(':')[1];//取得加密标记;1:加密;0;非加密
                                string luapath = Path.GetDirectoryName(fileinsysgdsfolder) + "\\" + luaenvname.Split(':')[2];//lua模块的路径
                                string envpath = Path.GetDirectoryName(fileinsysgdsfolder) + "\\" + luaenvname.Split(':')[3];//环境的路径

                                if (isenv == "1")
                                {//如果是加密
                                    // Both files are decrypted in place with the named key. Then
                                    // the strategy's Encode attribute is set to "0" so the copied
                                    // strategy is marked as plain.
                                    Tools.SaveTxtFileContentWithEncoding(CommonFunction.AESBase64Decrypt(Tools.GetTxtFileContent(luapath), pwdname), luapath);
                                    Tools.SaveTxtFileContentWithEncoding(CommonFunction.AESBase64Decrypt(Tools.GetTxtFileContent(envpath), pwdname), envpath);
                                    Tools.UpdateEncodeStrategy(fileinsysgdsfolder, "DtsProject/Strategy", "Encode", "0");
                                }
                            }
                        }                        
                    }
                    catch (System.Exception ex)
                    {
                        // A decryption failure is only reported, and copying continues with
                        // whatever files were already rewritten.
                        showmsg("解密出错!不影响你的使用!信息:" + ex.Message);
                    }
                }
                showprocess(90);
                showmsg("正在复制文件...");
                // Copy order is strategies, system Lua, backtest, then the config file, which is
                // overwritten last. A failure here goes to the outer catch and can leave the
                // earlier folders already updated.
                CommonFunction.CopyDirectory(updatesysstrategypath, sysstrategypath, extExcluded_file, extExcluded_folder);
                showprocess(95);
                CommonFunction.CopyDirectory(updatesystempath, systemluapath, extExcluded_file, extExcluded_folder);
                showprocess(96);
                CommonFunction.CopyDirectory(updateNewbacktestPath, backtestpath, extExcluded_file, extExcluded_folder);
                showprocess(97);
                showprocess(98);
                File.Copy(sysStrategyConfigPath, sysstrategyconfigpath, true);

                // The function library is rebuilt from the Lua files in the extracted package's
                // system folder, not from the installed copy, and only from files directly in that
                // folder.
                List<string> luaFileList = GetDirLuaFilesList(updatesystempath);
                FunTextService.FunctionTrasfor ft = new FunctionTrasfor();
                showmsg("正在升级系统函数智能感知库...");
                if (luaFileList.Count > 0)
                {
                    string temppath = string.Empty;
                    for (int i = 0; i < luaFileList.Count; i++)
                    {
                        temppath = luaFileList[i];

                        string tempLuaName=Path.GetFileName(temppath).ToLower();

                        // Two named files are skipped, along with any name containing "old" and
                        // any name with one word character repeated three or more times in a row.
                        // For example, "lapi_old.lua" and "x111.lua" are both skipped.
                        if (tempLuaName == "lapi_index_mongo.lua" || tempLuaName=="lapi_nogw.lua" || Regex.IsMatch(tempLuaName, @"(\w)*(old)+") || Regex.IsMatch(tempLuaName, @"(\w)\1{2,}"))
                        {
                            continue;
                        }
                        Category ct = ft.ExtractFromLua(temppath);
                        // An empty return counts as success and is the only case reported. Other
                        // results are ignored silently.
                        String ret = ft.SaveToDataBase(ct);
                        if (ret == "")
                        {
                            msg = Path.GetFileName(temppath) + "导入函数库成功！";
                            showmsg(msg);
                        }
                    }
                }
                //更新自定义lua
                if (Directory.Exists(sysLibPath))
                {
                    luaFileList = GetDirLuaFilesList(sysLibPath);
                    if (luaFileList.Count > 0)
                    {
                        string temppath = string.Empty;
                        for (int i = 0; i < luaFileList.Count; i++)
                        {
                            temppath = luaFileList[i];
                            string tempLuaName = Path.GetFileName(temppath).ToLower();
                            // Custom libraries use the same regex filters but not the two fixed
                            // name exclusions.
                            if (Regex.IsMatch(tempLuaName, @"(\w)*(old)+") || Regex.IsMatch(tempLuaName, @"(\w)\1{2,}"))
                            {
                                continue;
                            }
                            Category ct = ft.ExtractFromLua(temppath);
                            String ret = ft.SaveToDataBase(ct);
                            if (ret == "")
                            {
                                msg = Path.GetFileName(temppath) + "导入函数库成功！";
                                showmsg(msg);

                            }
                        }
                    }
                }
                showprocess(100);
                msg = "系统策略升级成功。";
                showmsg(msg);
                // A successful run closes the form through ExitUpdate, which also deletes the
                // temporary zip and folder.
                ExitUpdate(msg);
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                msg = "升级系统策略库失败!" + ex.Message + "!\n按 取消 进入系统！";
                // Any unexpected failure in the main sequence offers Retry and Cancel and leaves
                // the bar at 90.
                this.showCancel(msg);
                this.showprocess(90);
                showmsg(msg);
            }
            finally
            {
                // Temporary files are deleted here only when a target folder was missing. Other
                // endings rely on ExitUpdate or Cancel for cleanup.
                if (notexistdir)
                {
                    delUpdateTempFile(tempZipPath, strategysName);
                }
            }
        }

        /// <summary>
        /// 得到一个路径下的lua文件
        /// </summary>
        /// <param name="path">abc:\def\</param>
        /// <returns></returns>
        private List<string> GetDirLuaFilesList(string path)
        {
            // Only the files directly inside path are returned; subfolders are not searched. The
            // extension test ignores case, so "A.LUA" is included.
            DirectoryInfo dir1 = new DirectoryInfo(path);
            DirectoryInfo[] dirs = dir1.GetDirectories();
            FileInfo[] files = dir1.GetFiles();
            List<string> tempFileList = new List<string>();
            string tempPath = string.Empty;
            foreach (FileInfo file in files)
            {
                tempPath = file.FullName;
                string fileExtension = Path.GetExtension(tempPath).ToLower();
                if (fileExtension == ".lua")
                {
                    tempFileList.Add(tempPath);
                }
            }
            return tempFileList;
        }

        /// <summary>
        /// 删除策略升级时产生的临时文件,删除方法如果失败，则不给出提示！
        /// </summary>
        /// <param name="tempZipPath"></param>
        /// <param name="strategysName"></param>
        private void delUpdateTempFile(string tempZipPath, string strategysName)
        {
            // Each deletion has its own try, so a locked zip does not stop the extracted folder
            // from being removed. Failures are only logged.
            if (File.Exists(tempZipPath))
            {//临时的压缩文件包
                try
                {
                    File.Delete(tempZipPath);
                }
                catch (System.Exception ex)
                {
                    log.Error("删除升级策略临时文件出错！此错误不影响程序运行！" + ex.Message);
                }
            }

            if (Directory.Exists(strategysName))
            {//解压出来的临时文件夹
                try
                {
					CommonFunction.DeleteDirectoryWithReadOnlyFile(strategysName);
                }
                catch (System.Exception ex)
                {
                    log.Error("删除升级策略临时目录出错！此错误不影响程序运行！" + ex.Message);
                }
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // The worker is aborted only while it runs, for example while blocked on the download.
            // Temporary files are then deleted and the form closes with Cancel.
            if (updateThread.IsAlive)
            {
                log.Info("正在强制终止升级线程......");
                log.Info("下面的错误信息仅供程序设计人员参考之用,不是异常！");
                updateThread.Abort();

            }
            delUpdateTempFile(tempZipPath, strategysName);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 启动一个代理来显示升级时的提示信息
        /// </summary>
        /// <param name="msg"></param>
        private delegate void showmsginthreadDelegate(string msg);
        private void showmsg(string msg)
        {
            try
            {
                // Each line is stamped with the local short date and long time and ends in CRLF so
                // the log text box shows one entry per line.
                string tempTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                string tempMsg = tempTime + " " + msg + "\r\n";
                showmsginthreadDelegate ShowMsgIDelgate = new showmsginthreadDelegate(showmsginthread);
                // BeginInvoke queues the append on the UI thread without waiting, and queued calls
                // run in order. Exceptions, such as when the form is already closed, are swallowed
                // so the worker is not stopped by them.
                this.txt_msg.BeginInvoke(ShowMsgIDelgate, new object[] { tempMsg });
            }
            catch
            {
            }
        }

        private void showmsginthread(string msg)
        {
            // New text is appended, then the caret is moved to the end and scrolled so the latest
            // message stays visible.
            if (string.IsNullOrEmpty(txt_msg.Text.ToString()))
            {
                txt_msg.Text = msg;
            }
            else
            {
                txt_msg.Text += msg;
            }

            txt_msg.SelectionStart = this.txt_msg.Text.Length;
            txt_msg.ScrollToCaret();
            txt_msg.Focus();
        }

        /// <summary>
        /// 显示取消按钮
        /// 启动一个代理
        /// </summary>
        /// <param name="msg"></param>
        private delegate void ShowCancelInthreadDelegate(string msg);
        private void showCancel(string msg)
        {
            try
            {
                ShowCancelInthreadDelegate ShowCancelDelgate = new ShowCancelInthreadDelegate(ShowCancelInthread);
                this.txt_msg.BeginInvoke(ShowCancelDelgate, new object[] { msg });
            }
            catch
            {
            }
        }

        private void ShowCancelInthread(string msg)
        {
            // Shrinks the log box to make room for both the Retry and Cancel buttons.
            this.txt_msg.Height = 106;
            this.btnCancle.Visible = true;
            this.btnupdate.Visible = true;
        }

        /// <summary>
        /// 显示取消按钮
        /// 启动一个代理
        /// </summary>
        /// <param name="msg"></param>
        private delegate void ShowOnlyCancelInthreadDelegate(string msg);
        private void showOnlyCancel(string msg)
        {
            try
            {
                ShowOnlyCancelInthreadDelegate ShowOnlyCancelDelgate = new ShowOnlyCancelInthreadDelegate(ShowOnlyCancelInthread);
                this.txt_msg.BeginInvoke(ShowOnlyCancelDelgate, new object[] { msg });
            }
            catch
            {
            }
        }

        private void ShowOnlyCancelInthread(string msg)
        {
            // Cancel only, with the log box slightly taller than when both buttons are shown.
            this.txt_msg.Height = 118;
            this.btnCancle.Visible = true;
        }

        private delegate void HideOnlyCancelInthreadDelegate(string msg);
        private void hideOnlyCancel(string msg)
        {
            try
            {
                HideOnlyCancelInthreadDelegate HideOnlyCancelDelgate = new HideOnlyCancelInthreadDelegate(hideOnlyCancelInthread);
                this.txt_msg.BeginInvoke(HideOnlyCancelDelgate, new object[] { msg });
            }
            catch
            {
            }
        }

        private void hideOnlyCancelInthread(string msg)
        {
            // Restores the full-height log box and hides both buttons, for downloading and for a
            // new run.
            this.txt_msg.Height = 140;
            this.btnCancle.Visible = false;
            this.btnupdate.Visible = false;
        }
        /// <summary>
        /// 直接退出
        /// </summary>
        /// <param name="msg"></param>
        private delegate void ExitUpdateInThreadDelegate(string msg);
        private void ExitUpdate(string msg)
        {
            try
            {
                ExitUpdateInThreadDelegate ExitUpdateDelgate = new ExitUpdateInThreadDelegate(ExitUpdateInThread);
                this.txt_msg.BeginInvoke(ExitUpdateDelgate, new object[] { msg });
            }
            catch
            {
            }
        }

        private void ExitUpdateInThread(string msg)
        {
            // Runs on the UI thread. Every exit through here, a successful upgrade included, sets
            // DialogResult.Cancel.
            delUpdateTempFile(tempZipPath, strategysName);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="msg"></param>
        private delegate void showprocessInThreadDelegate(int msg);
        private void showprocess(int msg)
        {
            try
            {
                showprocessInThreadDelegate showprocessInThreadIDelegate = new showprocessInThreadDelegate(showprocessInThread);
                // Queued like the text updates, so bar changes and messages appear in the order
                // the worker sent them.
                this.txt_msg.BeginInvoke(showprocessInThreadIDelegate, new object[] { msg });
            }
            catch
            {
            }
        }

        private void showprocessInThread(int msg)
        {
            // The bar stays hidden until the first update of a run. Progress 0, sent at the start
            // of each run, turns off TopMost, which the form starts with.
            if (!progressBar1.Visible)
            {
                progressBar1.Visible = true;
            }
            if (msg == 0)
            {
                TopMost = false;
            }
            // The values used range from 0 to 100 and fit the bar's default range.
            progressBar1.Value = msg;
        }

        private void UpdateSysStrategyForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The upgrade runs off the UI thread so the form can repaint and handle the prompt
                // buttons. Because it is a background thread, it does not keep the process alive
                // after the form closes.
                updateThread = new Thread(new ThreadStart(StartInitSystem));
                updateThread.IsBackground = true;
                updateThread.Start();
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        private void btnupdate_Click(object sender, EventArgs e)
        {
            // Hides the buttons, marks the run as a retry so the prompt is skipped, and starts a
            // new worker that repeats the whole sequence from progress 0.
            hideOnlyCancel("");
            isretryupdate = true;
            updateThread = new Thread(new ThreadStart(StartInitSystem));
            updateThread.IsBackground = true;
            updateThread.Start();
        }

        private delegate void showUpdatePromptWindowInThreadDelegate(bool isshow);
        /// <summary>
        /// 显示或隐藏升级提示窗口
        /// </summary>
        /// <param name="isshow"></param>
        private void ShowUpdatePromptWindow(bool isshow)
        {
            // Unlike the other marshalling helpers, this call has no try/catch, so a failure to
            // queue it propagates to StartInitSystem's outer handler.
            showUpdatePromptWindowInThreadDelegate showUpdatePromptWindowInThreadIDelegate = new showUpdatePromptWindowInThreadDelegate(showUpdatePromptWindowInThread);
            this.txt_msg.BeginInvoke(showUpdatePromptWindowInThreadIDelegate, new object[] { isshow });
        }
        private void showUpdatePromptWindowInThread(bool isshow)
        {
            //是否更新
            this.pnlUpdatePrompt.Visible = isshow;
            // Brings the prompt above pnlMain, which occupies the same area of the form.
            this.pnlUpdatePrompt.BringToFront();
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            // These run on the UI thread. isSelect is set last because the waiting worker reads
            // isUpdate and isSaveSelect as soon as it sees isSelect.
            isUpdate = true;
            if (checkBoxPrompt.Checked == true)
            {
                isSaveSelect = true;
            }
            else
            {
                isSaveSelect = false;
            }
            isSelect = true;
            pnlUpdatePrompt.Hide();
            pnlMain.BringToFront();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            // Declining still sets isSelect, letting the worker exit and store "2" when the box is
            // checked.
            isUpdate = false;
            if (checkBoxPrompt.Checked == true)
            {
                isSaveSelect = true;
            }
            else
            {
                isSaveSelect = false;
            }
            isSelect = true;
            pnlUpdatePrompt.Hide();
            pnlMain.BringToFront();
        }
	}
}
