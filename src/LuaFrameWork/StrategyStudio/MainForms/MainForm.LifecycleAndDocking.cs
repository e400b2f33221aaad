/*
 * Runs the main window's startup and shutdown work and builds its docking panes. ReadRegistry
 * either moves settings from an old user config XML into a current-user registry key, or
 * reconciles the strategy config saved in the registry with the one beside the executable, and
 * fills in default values. OnHandleCreated publishes the form handle and, from a pool thread,
 * tells the processes listed in the SQLite VELRITORProcessInfo table. MainForm_FormClosing saves
 * changes, closes or cleans up each process in GlobalVariables.DTSProcessHandleList, posts the
 * form position to a web service and stops the debugger. InitControls builds the docking contents
 * that HideRightContent later hides, and the tab helpers place editors in the shared tabControl.
 */
namespace StrategyStudio.MainForms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Threading;
	using System.Windows.Forms;
	using System.IO;
	using System.Xml;
	using System.Diagnostics;
	using System.Resources;
	using System.Reflection;
	using System.Text;

	using Crownwood.DotNetMagic.Common;
	using Crownwood.DotNetMagic.Forms;
	using Crownwood.DotNetMagic.Docking;
	using Crownwood.DotNetMagic.Controls;
	using StrategyStudio.CustomControls.ControlEx;
	using StrategyStudio.Properties;
	using StrategyStudio.CustomControls;
	using StrategyStudio.BLL;
	using StrategyStudio.Common;
	using DesignView.CustomControls;
	using DesignView.Util;
	using DesignView.Events;
	using ZentaTix.Admin.Windows.Module.UserDesign;
	using SMUtility = global::ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
	using Microsoft.Win32;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using MyLuaDebugger;
	using StrategyStudio.Dialogs;
	using StrategyStudio.Model;
	using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

	using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
	using TabPage = Crownwood.DotNetMagic.Controls.TabPage;


	/// <summary>
	/// 投研平台的主界面实现类
	/// </summary>
	/// <remarks>
	/// 包括一个TabControl和一个工具栏ToolBar
	/// </remarks>
	public partial class MainForm : DotNetMagicForm
	{
		/// <summary>
		/// 从注册表度数信息
		/// </summary>
		private void ReadRegistry()
		{
			// Values are written through RegistryHelp by key path, so almetroKey is held only to
			// make sure the key exists and to be closed in the finally block.
			RegistryHelp registry = new RegistryHelp();
			RegistryKey almetroKey = null;
			try
			{
				almetroKey = registry.OpenSubKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath);
				if (almetroKey == null)
				{
					almetroKey = registry.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath);
				}
				// This path beside the executable is written to the registry at the end of the
				// method, so the next start can compare against it.
				string LocalStrategyConfig = Application.StartupPath + Strings.StrategyConfigPath;
				// A drive D: is Windows' own; elsewhere the default folder is under the user's home.
				string ProjectDirectory = Path.DirectorySeparatorChar == '\\' ? "D:\\DTSSS" : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DTSSS");
				// Defaults for a first run with no old config; an empty timeout is later replaced
				// by "30000". LocalDefaultService and SVNWebService are written only in the
				// migration branch below.
				string WebServicesTimeOut = "";
				string LocalDefaultService = "2";
				string UpgradePrompt = "1";
				string SVNWebService = "2";
				string oldUserConfigPath = Application.StartupPath + Strings.UserConfigPath;
				// Migration branch: when the old user config file exists, its values go to the
				// registry, the file is deleted and the method returns without the reconciliation
				// below. If a step fails, the error is logged and the method also returns, leaving
				// the file for the next start.
				if (File.Exists(oldUserConfigPath))
				{
					// The last argument of each GetXmlItemValue call is the value used when the
					// item is missing from the file.
					ProjectDirectory = SMUtility.Tools.GetXmlItemValue(oldUserConfigPath, "UserConfig", "ProjectDirectory", "D:\\DTSSS");
					WebServicesTimeOut = SMUtility.Tools.GetXmlItemValue(oldUserConfigPath, "UserConfig", "WebServicesTimeOut", "30000");
					LocalDefaultService = SMUtility.Tools.GetXmlItemValue(oldUserConfigPath, "UserConfig", "LocalDefaultService", "2");
					UpgradePrompt = SMUtility.Tools.GetXmlItemValue(oldUserConfigPath, "UserConfig", "UpgradePrompt", "1");
					SVNWebService = SMUtility.Tools.GetXmlItemValue(oldUserConfigPath, "UserConfig", "SVNWebService", "2");
					try
					{
						// GetNewProjDir is only given a non-empty directory.
						if (!string.IsNullOrEmpty(ProjectDirectory))
						{
							ProjectDirectory = SMUtility.Tools.GetNewProjDir(ProjectDirectory);
						}
						if (!string.IsNullOrEmpty(ProjectDirectory))
						{
							ProjectDirectory = SMUtility.Tools.GetNewProjDir(ProjectDirectory);
						}
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, Strings.LocalStrategyConfigPathRegistry, LocalStrategyConfig, RegistryValueKind.String);
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ProjectDirectory", ProjectDirectory, RegistryValueKind.String);
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "WebServicesTimeOut", WebServicesTimeOut, RegistryValueKind.String);
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "LocalDefaultService", LocalDefaultService, RegistryValueKind.String);
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "UpgradePrompt", UpgradePrompt, RegistryValueKind.String);
						registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "SVNWebService", SVNWebService, RegistryValueKind.String);
						// The parameter key is the old file path and the XML item path joined by
						// "|".
						GlobalVariables.Instance.SetParamValue(oldUserConfigPath + "|UserConfig/ProjectDirectory", ProjectDirectory);
						File.Delete(oldUserConfigPath);
						return;
					}
					catch (Exception ex)
					{
						log.Error("转移UserConfig.xml的值到注册表失败!" + ex.Message);
						return;
					}
				}
				// Reconciliation branch: the config path recorded on an earlier run is compared
				// with the current one.
				string registryLocalStrategyConfigPath = registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, Strings.LocalStrategyConfigPathRegistry);
				if (!string.IsNullOrEmpty(registryLocalStrategyConfigPath))
				{
					if (File.Exists(registryLocalStrategyConfigPath) && File.Exists(LocalStrategyConfig))
					{
						// This only acts when both files exist and the recorded path differs from
						// the current one, for example after the program has been started from
						// another folder.
						if (registryLocalStrategyConfigPath != LocalStrategyConfig)
						{
							XmlDocument xmlDoc = new XmlDocument();
							xmlDoc.Load(registryLocalStrategyConfigPath);
							// The same XmlDocument is reused; the second Load replaces its
							// content, so Number1 and Number2 are gDTSFile node counts for the old
							// and current files.
							XmlNodeList strategyNodeListPath = xmlDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/gDTSFile");
							int Number1 = strategyNodeListPath.Count;

							xmlDoc.Load(LocalStrategyConfig);
							strategyNodeListPath = xmlDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/gDTSFile");
							int Number2 = strategyNodeListPath.Count;
							// Example: old 5 and current 3 asks the user, and "Yes" copies the old
							// file over the current one; old 5 and current 0 copies without
							// asking; old 0 keeps the current file in every case.
							if (Number1 > 0 && Number2 > 0)
							{
								string message = "程序检测到系统曾经安装过投研平台！\n以前的配置文件LocalStrategy.xml中含有 " + Number1.ToString() + " 个策略列表\n";
								message += "当前的配置文件LocalStrategy.xml中含有 " + Number2.ToString() + " 个策略列表\n";
								message += "选择“是”使用以前的配置！\n";
								message += "选择“否”使用当前的配置！\n";
								if (MessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									File.Copy(registryLocalStrategyConfigPath, LocalStrategyConfig, true);
								}
							}
							if (Number1 > 0 && Number2 == 0)
							{
								File.Copy(registryLocalStrategyConfigPath, LocalStrategyConfig, true);
							}
						}
					}
					else if (!File.Exists(LocalStrategyConfig) && File.Exists(registryLocalStrategyConfigPath))
					{
						File.Copy(registryLocalStrategyConfigPath, LocalStrategyConfig, true);
					}
				}

				// The current path is written on every non-migration start, so the next comparison
				// is made against this location.
				registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, Strings.LocalStrategyConfigPathRegistry, LocalStrategyConfig, RegistryValueKind.String);

				// The migration branch has returned by now, so ProjectDirectory still holds the
				// platform default chosen above.
				if (string.IsNullOrEmpty(registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ProjectDirectory")))
				{
					ProjectDirectory = SMUtility.Tools.GetNewProjDir(ProjectDirectory);
					GlobalVariables.Instance.SetParamValue(oldUserConfigPath + "|UserConfig/ProjectDirectory", ProjectDirectory);
					registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ProjectDirectory", ProjectDirectory, RegistryValueKind.String);
				}
				if (!Directory.Exists(ProjectDirectory))
				{
					Directory.CreateDirectory(ProjectDirectory);
				}
				if (string.IsNullOrEmpty(registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, Strings.LocalStrategyConfigPathRegistry)))
				{
					registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, Strings.LocalStrategyConfigPathRegistry, LocalStrategyConfig, RegistryValueKind.String);
				}
				// A missing timeout gets the local value, or "30000" when that value is empty.
				if (string.IsNullOrEmpty(registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "WebServicesTimeOut")))
				{
					if (string.IsNullOrEmpty(WebServicesTimeOut))
					{
						WebServicesTimeOut = "30000";
					}
					registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "WebServicesTimeOut", WebServicesTimeOut, RegistryValueKind.String);
				}
				if (string.IsNullOrEmpty(registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "UpgradePrompt")))
				{
					registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "UpgradePrompt", UpgradePrompt, RegistryValueKind.String);
				}
			}
			catch (Exception ex)
			{
				// Any failure in either branch is only logged; startup goes on and the finally
				// block still closes the key.
				log.Error("操作注册表信息失败，具体信息如下：" + ex.Message);
			}
			finally
			{
				if (almetroKey != null)
				{
					almetroKey.Close();
				}
			}
		}

		/// <summary>
		/// TabControl创建句柄发生之前出法的事件
		/// </summary>
		/// <param name="tabControl"></param>
		private void dockingManager_TabControlCreated(TabControl tabControl)
		{
			// Every tab control that the docking manager creates gets tabs on top and the same
			// Office visual style.
			tabControl.PositionTop = true;
			tabControl.Style = VisualStyle.Office2003;
			tabControl.OfficeStyle = OfficeStyle.Office2007;
		}
		/// <summary>
		/// 主界面关闭的时候事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{

			// saveAllChange runs on every close. Its result cancels the close only for
			// LogType.DZH, when not online and not timed out. Example: in that mode a failed save
			// sets e.Cancel and the window stays open; in other modes the close goes on.
			bool saveResult = saveAllChange();

			if (GlobalVariables.LogInType == LogType.DZH && !isOnLine)//登录大智慧且不在线模式下
			{
				if (!blDZHTimeOut)
				{
					e.Cancel = !saveResult;
					if (e.Cancel)
					{
						return;
					}
				}
			}

			// The per-user layout file name is the upper-cased DZHUserID, "_" and the file name of
			// DTSLayOutConfig, under the startup path plus CommonPath; for example "ab12" and
			// "layout.xml" give "AB12_layout.xml".
			string localDtslayoutConfigPath = Application.StartupPath + Strings.CommonPath + LogInfo.DZHUserID.ToUpper() + "_" + Path.GetFileName(Strings.DTSLayOutConfig);
			if (GlobalVariables.DTSProcessHandleList.Count > 0)
			{
				// When blDZHTimeOut is set, no dialog is shown: saveLayout stays false and both
				// flags stay "1".
				bool saveLayout = false;
				string newLayout = "1";
				string closeSG = "1";
				if (!blDZHTimeOut)
				{
					// Cancelling ExistDialog aborts the whole close, before anything is hidden or
					// sent.
					ExistDialog exDialog = new ExistDialog();
					if (exDialog.ShowDialog() != DialogResult.OK)
					{
						e.Cancel = true;
						return;
					}
					if (exDialog.SettingChanged)
					{
						exDialog.SaveConfig();
					}
					saveLayout = exDialog.SaveLayout;
					// The flags go to each VELRITOR process as "1" or "0" strings in the
					// CloseSMByStrategyStudio command.
					newLayout = exDialog.SaveLayout ? newLayout : "0";
					closeSG = exDialog.StopAllStrategy ? closeSG : "0";
				}


				log.Info("投研平台开始关闭....");

				//关闭投研平台且确认保存layout了，则先删掉本地layout
				if (saveLayout)
				{
					// A failure to delete the local layout is logged at info level and does not
					// stop the close.
					try
					{
						if (File.Exists(localDtslayoutConfigPath))
						{
							File.Delete(localDtslayoutConfigPath);
							log.InfoFormat("保存新Layout,删除本地Layout文件{0}", localDtslayoutConfigPath);
						}
					}
					catch (Exception ex)
					{
						log.Info(ex);
					}

				}
				// The form is hidden before the per-process loop, which may wait on IPC or web
				// service calls.
				Visible = false;
				// The dictionary is locked while it is enumerated, so code that takes the same
				// lock cannot change it during the loop.
				lock (GlobalVariables.DTSProcessHandleList)
				{
					log.InfoFormat("共有{0}DTSSM进程需要关闭.", GlobalVariables.DTSProcessHandleList.Count);
					foreach (IntPtr intPtrControlBarHandle in GlobalVariables.DTSProcessHandleList.Keys)
					{
						int iProcessID = 0;
						// The dictionary maps a window handle to a company code; the code selects
						// the environment used for the IPC command or the web service call.
						DTSEnvironmentInfo tdei = EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(GlobalVariables.DTSProcessHandleList[intPtrControlBarHandle]);
						// GetWindowThreadProcessId leaves iProcessID at 0 when the handle no
						// longer belongs to a live window, and that selects the cleanup branch
						// below.
						CommonFunction.GetWindowThreadProcessId(intPtrControlBarHandle, ref iProcessID);//有进程
						if (iProcessID > 0)
						{

							StudioIPCExecutor.GetInstance().RequestSMCommand(tdei, false, false, "CloseSMByStrategyStudio", new string[] { newLayout, closeSG });
						}
						else
						{//进程不存在
							// For a process that is gone but has a company code, its server layout
							// is cleared by saving an empty layout under an ID of the form
							// code_host_port_sslport. Failures are logged and the loop moves on.
							if (!string.IsNullOrEmpty(GlobalVariables.DTSProcessHandleList[intPtrControlBarHandle]))
							{
								try
								{
									string openID =
										tdei.CompanyCode + "_" + tdei.HostIP + "_" + tdei.HostPort + "_" + tdei.SSLPORT;

									WebServices.Instance[tdei.WebServicesURL].SaveFormLayout(openID, tdei.DTSUserID, string.Empty);
								}
								catch (Exception ex)
								{
									log.Error("清除服务器" + tdei.WebServicesURL + "的LayOut失败,具体信息如下：\n" + ex.Message);
								}
							}
						}
					}
				}
			}
			else
			{
				// With no tracked processes, the local layout file is deleted without asking.
				log.Info("投研平台开始关闭....");
				log.Info("没有DTSSM进程需要关闭.");
				Visible = false;
				try
				{
					if (File.Exists(localDtslayoutConfigPath))
					{
						File.Delete(localDtslayoutConfigPath);
						log.InfoFormat("本地DTSSM进程个数为0,删除本地Layout文件{0}", localDtslayoutConfigPath);
					}
				}
				catch (Exception ex)
				{
					log.Info(ex);
				}
			}

			// The window position is posted only when at least one environment exists and
			// MinEnvironment has a web service URL.
			if (EnvironmentManager.Count > 0 && !string.IsNullOrEmpty(EnvironmentManager.MinEnvironment.WebServicesURL))//获取列表为0的话，可能在线采集器不支持新登录模式，就不设置layout吧
			{
				#region 保存投研平台的坐标
				DTSEnvironmentInfo dei = EnvironmentManager.MinEnvironment;
				// The XML carries the current bounds; for example a form at (100, 50) sized
				// 1024x768 gives <X>100</X><Y>50</Y><W>1024</W><H>768</H>.
				StringBuilder XMLLayout = new StringBuilder();
				try
				{
					//发送数据到WebServices
					XMLLayout.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Layout>");
					XMLLayout.Append("<Form name=\"StrategyStudio\">");
					XMLLayout.Append("<X>" + Location.X + "</X>");
					XMLLayout.Append("<Y>" + Location.Y + "</Y>");
					XMLLayout.Append("<W>" + Width + "</W>");
					XMLLayout.Append("<H>" + Height + "</H>");
					XMLLayout.Append("</Form></Layout>");
					// A false result is logged at info level and an exception at error level;
					// neither stops the close.
					bool blres = WebServices.Instance[dei.WebServicesURL].SaveFormLayout("StrategyStudio", dei.DTSUserID, XMLLayout.ToString());
					if (!blres)
					{
						log.Info("向webservices提交StrategyStudio启动位置失败。WebServices:" + dei.WebServicesURL + ",UserID" + dei.DTSUserID + ",坐标位置：" + XMLLayout.ToString());
					}
					else
					{
						log.Info("向webservices提交StrategyStudio启动位置成功。WebServices:" + dei.WebServicesURL + ",UserID" + dei.DTSUserID + ",坐标位置：" + XMLLayout.ToString());
					}

				}
				catch (Exception ex)
				{
					log.Error("向服务器提交StrategyStudio坐标失败。WebServices:" + dei.WebServicesURL + ",UserID" + dei.DTSUserID + ",坐标位置：" + XMLLayout.ToString() + "具体信息如下：\n" + ex.Message);
				}
				#endregion

			}
			// The steps from here on run on every close that was not cancelled above.
			solutionControl.WriteEnvironemntLastSelectedSolution();

			ShowBalloonTip("信息", "DTS-大智慧策略交易平台退出中...！");

			SaveMainFormPosion();
			CommonFunction.SentMessage2DZHMainForm(LogInfo.DZHHandle, "Close", this.Handle);

			// smThread is aborted only if it exists and is still running.
			if (null != smThread)
			{
				if (smThread.IsAlive)
				{
					smThread.Abort();
				}
			}
			// The exit flag is set and the tray icon hidden before KillProcessAfterExit is queued
			// on a pool thread; StopDebugger then runs on the UI thread.
			DesignView.Program.isExistingFlag = true;
			notifyIcon.Visible = false;
			ThreadPool.QueueUserWorkItem(new WaitCallback(KillProcessAfterExit));
			StopDebugger();
		}

		/// <summary>
		/// Timers are stopped, pending requests cancelled and the debugger stopped; a failure is
		/// logged, and app is set to null either way, so a second call does nothing.
		/// </summary>
		private void StopDebugger()
		{
			if (app != null)
			{
				try
				{
					app.StopAllTimer();
					app.CancelAllReq();
					if (app.Debugger != null)
					{
						app.Debugger.Stop();
					}
				}
				catch (Exception ex)
				{
					log.Error("退出投研平台时停止调试失败，具体信息如下：" + ex.Message);
				}
				app = null;
			}
		}

		/// <summary>
		/// The build time is read from the executable file's last-write timestamp, not from
		/// assembly metadata.
		/// </summary>
		private DateTime GetApplicationBuildTime()
		{
			return File.GetLastWriteTime(Application.ExecutablePath);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The handle is stored before the worker starts, because the VELRITOR processes are told
			// to refresh their copy of it.
			GlobalVariables.MainFormHandle = this.Handle;
			System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(SendUpdateHandleToVELRITOR));
		}

		/// <summary>
		/// Runs on a thread-pool thread. Rows whose ControlBarHandle does not parse, or is not a
		/// live VELRITOR window, are skipped.
		/// </summary>
		private void SendUpdateHandleToVELRITOR(object obj)
		{
			// Each row's ControlBarHandle is stored as integer text: "123456" becomes IntPtr
			// 123456, while text that does not parse skips the row. IsWindow and
			// IsVELRITORProcessIntPtr keep stale handles from being messaged.
			try
			{
				DataTable dt = SQLLiteHelper.GetInstance().ExecuteDataTable("select * from VELRITORProcessInfo");
				if (null == dt)
				{
					return;
				}
				int VELRITORControlBarHandle = 0;
				foreach (DataRow dr in dt.Rows)
				{
					if (int.TryParse(dr["ControlBarHandle"].ToString(), out VELRITORControlBarHandle))
					{
						IntPtr controlBarHandle = new IntPtr(VELRITORControlBarHandle);
						if (CommonFunction.IsWindow(controlBarHandle) &&
							CommonFunction.IsVELRITORProcessIntPtr(controlBarHandle))
						{
							CommonFunction.SendMessageToVELRITOR(controlBarHandle, DTSSMDWData.UpdateHandle);
							log.InfoFormat("向DTSSM进程ControlbarHandle:{0}发送更新投研平台句柄消息。", VELRITORControlBarHandle);
						}
					}
				}
				dt.Dispose();
			}
			catch (Exception ex)
			{
				log.ErrorFormat("向DTSSM进程发送更新投研平台句柄失败，具体信息如下：{0}", ex.Message);
			}

		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			// The external main window is told "Open" only when its handle is non-zero, using the
			// handle stored in OnHandleCreated.
			if (LogInfo.DZHHandle != IntPtr.Zero)
			{
				CommonFunction.SentMessage2DZHMainForm(LogInfo.DZHHandle, "Open", GlobalVariables.MainFormHandle);

			}

			pnlStrategy.Visible = false;

			ShowBalloonTip("DTS-大智慧策略交易平台已启动。");
			log.Info("DTS-大智慧策略交易平台已启动。");

			string sCurTime, sBuildTime;
			sCurTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
			sBuildTime = GetApplicationBuildTime().ToString("yyyy/MM/dd HH:mm:ss");

			// The startup log line records the assembly version, the file timestamp, the start
			// time and the process id.
			log.InfoFormat("DTS-大智慧策略交易平台 Version {0}({1}),Start at:{2},进程ID:{3}",
				   Assembly.GetExecutingAssembly().GetName().Version.ToString(),
				   sBuildTime,
				   sCurTime,
				   Process.GetCurrentProcess().Id.ToString());
			// timer1 is only started for logins other than LogType.DZH.
			if (GlobalVariables.LogInType != LogType.DZH)
			{
				timer1.Enabled = true;
			}
			// TopMost is cleared once the form is shown, so it stays on top only while it opens.
			TopMost = false;
		}

		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			// Only the maximized state is handled: the button hover look is reset and the padding
			// is set to the system resize-border thickness on each side; other states keep their
			// padding.
			if (WindowState == FormWindowState.Maximized)
			{
				btnMax_MouseLeave(btnMax, EventArgs.Empty);
				this.Padding = new Padding(SystemInformation.VerticalResizeBorderThickness, SystemInformation.HorizontalResizeBorderThickness,
					SystemInformation.VerticalResizeBorderThickness, SystemInformation.HorizontalResizeBorderThickness);
				this.ResumeLayout();
				this.Update();
				solutionControl.Refresh();
			}
		}

		#region WorkSpace ToolStrips Menu 相关的方法
		/// <summary>
		/// 给界面提供要展示的控件
		/// </summary>
		/// <param name="control">要展示的控件</param>
		public void AddContantToTabControl(BaseControl control)
		{
			// The control keeps a back-reference to its TabPage, which
			// LoadSplitterWndFramesMdiForm uses to select an open editor. Pages other than
			// homepage get an image and a close button, and each new page is added and selected.
			TabPage tabPageContent = new TabPage(control.TabText, control);
			control.TabPage = tabPageContent;
			if (!(tabPageContent.Control is homepage))
			{
				try
				{
					tabPageContent.Image = Resources.WorkSpace;
					tabPageContent.ShowCloseInPage = true;
				}
				catch (Exception ex)
				{
					log.Error("设置关闭属性失败:" + ex.Message.ToString());
				}
			}
			tabControl.TabPages.Add(tabPageContent);
			tabPageContent.Selected = true;
		}
		/// <summary>
		/// 设置当前的工具条
		/// </summary>
		/// <param name="control"></param>
		private void SetCurrentToolStrips(BaseControl control)
		{

			// Toolstrips with no items are skipped; the others are undocked, placed at (0,0) and
			// added to the top panel, while currentToolStrips keeps the whole returned list.
			currentToolStrips = control.GetToolStrips();
			if (currentToolStrips != null)
			{
				foreach (ToolStrip toolStrip in currentToolStrips)
				{
					if (toolStrip.Items.Count != 0)
					{
						toolStrip.Dock = DockStyle.None;
						toolStrip.Location = new Point(0, 0);
						toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
					}
				}
			}
		}
		#endregion

		#region 界面的Dock处理部分
		#region ControlInit
		/// <summary>
		/// 控件初始化
		/// </summary>
		private void InitControls()
		{

			// Each pane becomes a docking Content with a UniqueName, and its control's Tag points
			// back to that Content.
			navigationContent = this.dockingManager.Contents.Add(navigationControl, navigationControl.TabText);
			navigationContent.UniqueName = "navigationContent";
			navigationContent.DisplaySize = navigationContent.AutoHideSize = navigationContent.FloatingSize = new Size(250, 300);
			navigationControl.Tag = navigationContent;

			this.propertyGridContent = dockingManager.Contents.Add(propertyGridControl, propertyGridControl.TabText);
			propertyGridContent.UniqueName = "propertyGridContent";
			propertyGridContent.FloatingSize = new Size(200, 300);
			propertyGridContent.DisplaySize = new Size(200, 300);
			propertyGridControl.Tag = propertyGridContent;


			this.xmlStuctureTreeContent = dockingManager.Contents.Add(xmlStuctureTreeControl, xmlStuctureTreeControl.TabText);
			xmlStuctureTreeContent.UniqueName = "xmlStuctureTreeContent";
			xmlStuctureTreeContent.FloatingSize = new Size(200, 300);
			xmlStuctureTreeContent.DisplaySize = new Size(200, 300);
			xmlStuctureTreeControl.Tag = xmlStuctureTreeContent;


			this.xmlTreeViewContent = dockingManager.Contents.Add(xmlTreeViewControl, xmlTreeViewControl.TabText);
			xmlTreeViewContent.UniqueName = "xmlTreeViewContent";
			xmlTreeViewContent.FloatingSize = new Size(200, 300);
			xmlTreeViewContent.DisplaySize = new Size(200, 300);
			xmlTreeViewControl.Tag = xmlTreeViewContent;

			this.toolBoxContent = dockingManager.Contents.Add(toolBoxControl, toolBoxControl.TabText);
			toolBoxContent.UniqueName = "toolBoxContent";
			toolBoxContent.FloatingSize = new Size(200, 300);
			toolBoxContent.DisplaySize = new Size(200, 300);
			toolBoxControl.Tag = toolBoxContent;

			this.luaStuctureTreeContent = dockingManager.Contents.Add(this.luaStructureTreeControl, this.luaStructureTreeControl.TabText);
			this.luaStuctureTreeContent.UniqueName = "luaStuctureTreeContent";
			this.luaStuctureTreeContent.FloatingSize = new Size(200, 300);
			this.luaStuctureTreeContent.DisplaySize = new Size(200, 300);
			this.luaStructureTreeControl.Tag = luaStuctureTreeContent;

			this.astTreeViewContent = dockingManager.Contents.Add(this.astTreeViewControl, this.astTreeViewControl.TabText);
			this.astTreeViewContent.UniqueName = "astTreeViewContent";
			this.astTreeViewContent.FloatingSize = new Size(300, 1000);
			this.astTreeViewControl.Tag = astTreeViewContent;

			// The docking changes below are made between BeginUpdateControl and EndUpdateControl.
			CommonFunction.BeginUpdateControl(this);

			//添加到界面
			WindowContent addLeftContent = this.dockingManager.AddContentWithState(this.navigationContent, State.DockLeft);
			// Navigation and toolbox share one left window; the four tree panes share one right
			// window, and the property grid goes into that window's zone at index 1.
			this.dockingManager.AddContentToWindowContent(this.toolBoxContent, addLeftContent);

			WindowContent addRightContent = this.dockingManager.AddContentWithState(this.xmlStuctureTreeContent, State.DockRight);
			this.dockingManager.AddContentToWindowContent(this.xmlTreeViewContent, addRightContent);
			this.dockingManager.AddContentToWindowContent(this.luaStuctureTreeContent, addRightContent);
			this.dockingManager.AddContentToWindowContent(this.astTreeViewContent, addRightContent);

			this.dockingManager.AddContentToZone(this.propertyGridContent, addRightContent.ParentZone, 1);

			System.Windows.Forms.ToolStripMenuItem resetMenu = new System.Windows.Forms.ToolStripMenuItem();
			resetMenu.Text = "重置窗口";
			tsdbWatch.DropDownItems.Add(resetMenu);

			// Every pane except navigation is hidden right after it is docked, so only navigation
			// shows at start.
			this.dockingManager.HideContent(this.propertyGridContent);
			this.dockingManager.HideContent(this.xmlStuctureTreeContent);
			this.dockingManager.HideContent(this.xmlTreeViewContent);
			this.dockingManager.HideContent(this.toolBoxContent);
			this.dockingManager.HideContent(this.luaStuctureTreeContent);
			this.dockingManager.HideContent(this.astTreeViewContent);

			CommonFunction.EndUpdateControl(this);
		}
		#endregion

		#region 窗口显示和隐藏
		/// <summary>
		/// 隐藏右边的Content
		/// </summary>
		public void HideRightContent()
		{

			// Each pane is hidden only if it is not null; navigation and the toolbox are not
			// touched.
			if (this.propertyGridContent != null)
			{
				this.dockingManager.HideContent(this.propertyGridContent);
			}
			if (this.xmlStuctureTreeContent != null)
			{
				this.dockingManager.HideContent(this.xmlStuctureTreeContent);
			}
			if (this.luaStuctureTreeContent != null)
			{
				this.dockingManager.HideContent(this.luaStuctureTreeContent);
			}
			if (this.xmlTreeViewContent != null)
			{
				this.dockingManager.HideContent(this.xmlTreeViewContent);
			}
			if (this.astTreeViewContent != null)
			{
				this.dockingManager.HideContent(this.astTreeViewContent);
			}
		}
		#endregion

		#endregion

		#region 专业版界面相关
		/// <summary>
		/// 加载分割窗体
		/// </summary>
		/// <param name="node">要绑定Xml节点</param>
		/// <param name="xmlEditorControl">传递的xmlTree形界面</param>
		public void LoadSplitterWndFramesMdiForm(global::UserDesign.SMGui.Common.CustomTreeNode node, XmlEditorControl xmlEditorControl)
		{
			// Only nodes with a WorkSpaceOrFormID can open an editor; others get a balloon tip and
			// nothing else.
			if (((global::UserDesign.SMGui.Common.SplitterWndFrames)node.XmlObject).WorkSpaceOrFormID == null)
			{
				ShowBalloonTip("请打开 Workspace 或者 Form 的第一层SplitterWndFrames节点进行编辑");
				return;
			}

			String workSpaceOrFormID = ((global::UserDesign.SMGui.Common.SplitterWndFrames)node.XmlObject).WorkSpaceOrFormID;

			// splitterEditorControlDic is keyed by WorkSpaceOrFormID, so a second request for the
			// same ID selects the open tab instead of making a new editor.
			if (splitterEditorControlDic.ContainsKey(workSpaceOrFormID))
			{
				splitterEditorControlDic[workSpaceOrFormID].TabPage.Selected = true;
				return;
			}

			SplitterEditorControl splitterMdiForm = new SplitterEditorControl();
			splitterMdiForm.xmlEditorControl = xmlEditorControl;
			splitterMdiForm.BeLongedWorkSpaceID = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().GetWorkSpaceIDFromTreeNode(((global::UserDesign.SMGui.Common.SplitterWndFrames)node.XmlObject).ObjectTreeNode);
			splitterMdiForm.WorkSpaceOrFormID = ((global::UserDesign.SMGui.Common.SplitterWndFrames)node.XmlObject).WorkSpaceOrFormID;
			splitterMdiForm.SaveChange += new SaveChangeEventHandle(this.splitterMdiForm_ReloadSplitter);
			splitterMdiForm.Name = workSpaceOrFormID;
			splitterEditorControlDic[workSpaceOrFormID] = splitterMdiForm;
			AddContantToTabControl(splitterMdiForm);
			#region 异步加载分割窗体
			// LoadSplitter is posted with BeginInvoke, so it runs on the UI thread after this
			// method has added and selected the tab.
			splitterMdiForm.BeginInvoke(new LoadSplitterDelegate(splitterMdiForm.LoadSplitter), node);
			#endregion
		}

		/// <summary>
		/// Save requests from an SMMainFormControl are forwarded to OnSave of its xmlEditorControl,
		/// with the editor as sender.
		/// </summary>
		private void smMainFormControl_SaveChange(object sender, SaveEventArgs e)
		{
			(sender as SMMainFormControl).xmlEditorControl.OnSave((sender as SMMainFormControl).xmlEditorControl, null);
		}
		#endregion


		#region		界面应用XML
		/// <summary>
		/// 界面应用XML
		/// </summary>
		/// <param name="xmlEditorControl"></param>
		public void ReUseXml(XmlEditorControl xmlEditorControl)
		{
			#region 第一步：参数检查
			// A null editor throws; a failed Check shows a tip and returns before any shared state
			// changes.
			if (xmlEditorControl == null)
			{
				throw new Exception("对象没有引用实例");
			}
			#endregion

			#region 第二步：语法检查
			if (!xmlEditorControl.Check(false))
			{
				ShowBalloonTip("应用XML", "应用XML错误!");
				return;
			}
			#endregion

			#region 第三步：界面重新初始化
			// The XML handler's path and text are set before ReSetControls and LoadXml, which run
			// from that state.
			global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentFilePath = xmlEditorControl.XmlFileName;
			global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().CurrentXMLTXT = xmlEditorControl.GetXml();
			this.ReSetControls(false);
			#endregion

			#region 第四步:关闭打开的所有窗体
			LoadXml(xmlEditorControl, false);
			// Pages are visited from the last index down, so removing a page in clearTabControl
			// does not shift the pages not yet visited. Editors, the home page, category details
			// and web pages stay open.
			for (int i = MainForm.Instance.tabControl.TabPages.Count - 1; i >= 0; i--)
			{
				if (!(MainForm.Instance.tabControl.TabPages[i].Control is SMMainFormControl) &&
					!(MainForm.Instance.tabControl.TabPages[i].Control is XmlEditorControl) &&
					!(MainForm.Instance.tabControl.TabPages[i].Control is LuaEditorControl) &&
					!(MainForm.Instance.tabControl.TabPages[i].Control is homepage) &&
					!(this.tabControl.TabPages[i].Control is StrategyCategoryDetail) &&
					!(this.tabControl.TabPages[i].Control is WebShownControl)
					)
				{
					clearTabControl(MainForm.Instance.tabControl.TabPages[i]);
				}
			}
			#endregion
			// A full garbage collection runs after the closed pages are released.
			GC.Collect();
		}
		#endregion
	}
}
