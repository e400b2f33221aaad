/*
 * Lets the user pick a server environment saved under the current user's registry, asks that
 * server's web service for its environment list, and then either starts an external login process
 * or shows the in-process FrmLogin dialog. btnOK_Click starts a background thread running
 * LogSelectedEnvironment; UI work from that thread goes through ShowWaitPicture, ShowErrorMessage,
 * LogUnNeedLoginEnvironment and GetHandle, which move it onto the UI thread. WM_COPYDATA messages
 * parsed in DefWndProc carry open, login_faild, login_success and controlbarclose events that
 * update the environment field, global login state and the VELRITORLoginProcessHandler map of
 * company codes to window handles. Successful logins close the form with DialogResult.OK; closing
 * it any other way kills the login processes recorded in that map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;

using System.Drawing;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.BLL;
using System.Threading;

using System.Runtime.InteropServices;
using QuameZo;
using System.Diagnostics;
using System.Data;
using StrategyStudio.WebServicesInterface;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.MainForms
{
    public partial class FrmPingCommand : Form
    {
        /// <summary>
        /// 通讯设置页面使用
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// One logger for the whole class, named after the declaring type; both the worker thread
        /// and the UI thread write to it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Worker thread for the current login attempt. btnOK_Click replaces it and
        /// ShowErrorMessage aborts it; only one attempt is meant to be live at a time.
        /// </summary>
        private Thread LogServerThread;

        public FrmPingCommand()
        {
            // The designer controls must exist first, because GetServierInfo binds cbbServices
            // right after.
            InitializeComponent();
            this.Icon = StrategyStudio.Properties.Resources.DZH_Icon_New;
            GetServierInfo();

            // The balloon is only set up here; its title and warning icon are fixed for every
            // message it later shows.
            m_eb.Title = "提示";
            m_eb.TitleIcon = TooltipIcon.Warning;
        }

        /// <summary>
        /// 获取注册表里保存的服务器信息
        /// </summary>
        private void GetServierInfo()
        {
            // Every column is a string. Port stays DBNull when the stored address has no colon,
            // and IP and Port both stay DBNull when it is empty.
            DataTable dtServices = new DataTable();
            dtServices.Columns.Add("Name");
            dtServices.Columns.Add("IP");
            dtServices.Columns.Add("Port");
            dtServices.Columns.Add("IPPort");
            dtServices.Columns.Add("Protocol");

            RegistryHelp reghelp = new RegistryHelp();

            // The parent key is the vendor folder and the child key holds one subkey per saved
            // server, so both levels are opened, or created when missing, before enumerating.
            string RegByLinkPackedData_Servers = "Software\\" + DesignView.Util.Strings.almetroRegistry;
            string RegByLinkPackedData = RegByLinkPackedData_Servers + "\\" + DesignView.Util.Strings.StrategyStudio;

            RegistryKey subKey = null;
            string lastLoginEnvironment = null;

            try
            {
                subKey = reghelp.OpenSubKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData_Servers);
                if (subKey == null)
                {
                    subKey = reghelp.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData_Servers);
                }

                // subKey is reassigned here, so only the StrategyStudio key is the one closed in
                // the finally block.
                subKey = reghelp.OpenSubKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData);
                if (subKey == null)
                {
                    subKey = reghelp.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData);
                }

                // Each subkey name becomes the display name of one server; a fresh key has no
                // subkeys and yields an empty list.
                string[] servers = subKey.GetSubKeyNames();
                foreach (string serverName in servers)
                {
                    // A failure while reading one server is logged and only that server is
                    // skipped; the rest of the list still loads.
                    try
                    {
                        DataRow dr = dtServices.NewRow();
                        dr["Name"] = serverName;
                        string ServersPath = RegByLinkPackedData + "\\" + serverName;

                        string ipPort = reghelp.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, ServersPath, DesignView.Util.Strings.ServicesIP);
                        dr["IPPort"] = ipPort;

                        if (!string.IsNullOrEmpty(ipPort))
                        {
                            // Splits "host:8080" into IP "host" and Port "8080"; any further
                            // colon-separated parts are dropped.
                            string[] temp = ipPort.Split(new char[] { ':' });
                            if (temp.Length > 0)
                            {
                                dr["IP"] = temp[0];
                            }
                            if (temp.Length > 1)
                            {
                                dr["Port"] = temp[1];
                            }
                        }

                        string protocol = reghelp.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, ServersPath, DesignView.Util.Strings.Protocol);
                        if (!protocol.ToLower().Trim().Equals("https://"))
                        {
                            protocol = "http://";
                        }
                        dr["Protocol"] = protocol;

                        dtServices.Rows.Add(dr);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                // The name saved by UpdateLastLoginEnvironment, used below to reselect the
                // previous choice.
                lastLoginEnvironment = reghelp.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData, DesignView.Util.Strings.LastLoginEnvironment);
            }
            catch (Exception ex)
            {
                // A registry failure is logged only; the combo box is still bound to whatever rows
                // were read before it.
                log.Error("读取注册表信息失败，具体信息如下：" + ex.Message);
            }
            finally
            {
                if (subKey != null)
                {
                    subKey.Close();
                }
            }

            // The user sees the server name while SelectedValue yields the "ip:port" text that
            // btnOK_Click checks.
            cbbServices.DisplayMember = "Name";
            cbbServices.ValueMember = "IPPort";
            cbbServices.DataSource = dtServices;
            // Setting Text on a DropDownList selects the item whose display name matches; when
            // nothing matches or the value is null, the data binding's default selection stays.
            cbbServices.Text = lastLoginEnvironment;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets FrmPingCommand_FormClosing see a non-OK
            // result and kill recorded login processes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void autoLogTimer_Tick(object sender, EventArgs e)
        {
            // Reuses the OK button logic; btnOK_Click never reads its sender or arguments, so
            // nulls are accepted.
            btnOK_Click(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty registry list means there is nothing to log into, so the user is told to
            // add an environment first.
            if (cbbServices.Items.Count == 0)
            {
                MessageBox.Show("请选择登录的环境，如果环境列表为空，请添加登录环境。", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            // SelectedValue is the IPPort column; a row with an empty stored address also stops
            // here.
            string environmentIPPort = this.cbbServices.SelectedValue == null ? string.Empty : this.cbbServices.SelectedValue.ToString();
            // The display name, not the address, is passed to the worker, which looks the row up
            // again by name.
            string environmentName = this.cbbServices.Text;

            if (string.IsNullOrEmpty(environmentIPPort))
            {
                MessageBox.Show("请选择服务器地址。", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            // The spinner goes up and OK and Config are disabled before the thread starts, so a
            // second click cannot start a parallel attempt through the buttons.
            ShowWaitPicture(true);
            // Any earlier attempt still running is aborted before its field is overwritten.
            if (this.LogServerThread != null && this.LogServerThread.IsAlive)
            {
                this.LogServerThread.Abort();
            }
            this.LogServerThread = null;
            this.LogServerThread = new Thread(new ParameterizedThreadStart(LogSelectedEnvironment));
            // A background thread does not keep the process alive after the form and application
            // exit.
            this.LogServerThread.IsBackground = true;
            this.LogServerThread.Start(environmentName);
        }

        /// <summary>
        /// Runs on the worker thread: resolves the chosen server's web service URL, fetches its
        /// environments, picks the matching one and hands off to either the external login process
        /// or the dialog login.
        /// </summary>
        private void LogSelectedEnvironment(object obj)
        {
            string environmentName = obj.ToString();
            try
            {
                DataTable dt = cbbServices.DataSource as DataTable;
                // Single quotes are doubled for the DataTable filter syntax, so a name like O'Neil
                // becomes 'O''Neil' and cannot end the literal early.
                DataRow[] drs = dt.Select("Name='" + environmentName.Replace("'", "''") + "'");
                if (drs == null || drs.Length < 1)
                {
                    ShowErrorMessage("请选择服务器。");
                    return;
                }
                string protocol = drs[0]["Protocol"].ToString();
                string ip = drs[0]["IP"].ToString();
                string ipPort = drs[0]["IPPort"].ToString();
                string webserviceURL = protocol + ipPort + "/WebServices4SLSM.asmx";

                WebServices4SLSM sys = null;
                try
                {
                    sys = Common.WebServices.GetNewWebServices(webserviceURL);
                    DataTable dtEnvironment = sys.DTSDZHSystemsGetALL();

                    DTSEnvironmentInfo currentEnvironment = new DTSEnvironmentInfo();
                    foreach (DataRow dr in dtEnvironment.Rows)
                    {
                        string _currentWebserviceURL = dr["WebServicesURL"].ToString();
                        // A row matches when its WebServicesURL equals the URL built above,
                        // ignoring case; when the server returns exactly one row, that row is used
                        // without comparing.
                        if (string.Equals(_currentWebserviceURL, webserviceURL, StringComparison.CurrentCultureIgnoreCase) || dtEnvironment.Rows.Count == 1)
                        {
                            currentEnvironment = CommonFunction.GetEnvironmentInfomation(dr);
                            // The stored URL is replaced by the locally built one so later
                            // comparisons in the next attempt use the same text.
                            currentEnvironment.WebServicesURL = webserviceURL;


                            //客户端后台下发的散户地址不一定是对外的域名，因此要替换IP
                            IPAddress address;
                            // Only a host name, not a numeric address, triggers the rewrite below;
                            // a parsable IP leaves the server-supplied addresses unchanged.
                            if (!IPAddress.TryParse(ip, out address))
                            {
                                currentEnvironment.HostIP = ip;

                                // Everything before the first colon is replaced, e.g. "inner:9000"
                                // becomes "host:9000" when ip is "host".
                                string strTemp = currentEnvironment.DTSHostIPPort;
                                currentEnvironment.DTSHostIPPort = strTemp.Replace(strTemp.Substring(0, strTemp.IndexOf(':')),
                                    ip);

                                string dtsWeb = currentEnvironment.GDTSWebURL.ToLower();
                                currentEnvironment.GDTSWebURL = dtsWeb.Replace(dtsWeb.Substring(dtsWeb.IndexOf("http://") + "http://".Length, dtsWeb.IndexOf(":", "http://".Length) - "/http://".Length + 1),
                                    ip);

                                string l2c = currentEnvironment.L2CURL.ToLower();
                                currentEnvironment.L2CURL = l2c.Replace(l2c.Substring(l2c.IndexOf("http://") + "http://".Length, l2c.IndexOf(":", "http://".Length) - "/http://".Length + 1),
                                    ip);

                                string srcUrl = currentEnvironment.SolutionURL.ToLower();
                                currentEnvironment.SolutionURL = srcUrl.Replace(srcUrl.Substring(srcUrl.IndexOf("http://") + "http://".Length, srcUrl.IndexOf(":", "http://".Length) - "/http://".Length + 1),
                                    ip);

                                log.InfoFormat("域名免认证登录，域名{0}", ip);
                            }

                            // The registry entry chosen by the user is renamed to the host name
                            // the server reports, keeping the same address and protocol.
                            UpdateRegistryEnvironmentInfo(environmentName, currentEnvironment.DTSHostName, ipPort, protocol);
                            break;
                        }
                    }

                    if (dtEnvironment != null)
                    {
                        dtEnvironment.Dispose();
                    }


                    // When no row matched, currentEnvironment is still the freshly constructed
                    // object, which IsNull is checked against to report that the environment was
                    // not found.
                    if (currentEnvironment.IsNull)//为空，表示未能在数据库中找客户端选择的DTS环境
                    {
                        log.Info("未能找到环境【" + environmentName + "】的相关信息\n:数据库中未能找到webservices地址为" + webserviceURL + "的环境。");
                        ShowErrorMessage("未能找到环境【" + environmentName + "】的相关信息。");
                        return;
                    }

                    // A repeat attempt for the same company, system ID and URL first tries to
                    // bring the already recorded login window forward; only when that fails is a
                    // new login process started.
                    if (!environment.IsNull && environment.CompanyCode==currentEnvironment.CompanyCode && environment.DTSSystemID == currentEnvironment.DTSSystemID && environment.WebServicesURL == currentEnvironment.WebServicesURL)
                    {
                        if (!ActiveLoginForm(environment.CompanyCode))
                        {
                            LoginVELRITOR(currentEnvironment);
                            this.environment = currentEnvironment;
                        }
                    }
                    else if (currentEnvironment.IsNeedLogin)//新环境，未缓存，打开客户端登录界面
                    {
                        LoginVELRITOR(currentEnvironment);
                        environment = currentEnvironment;
                    }
                    else
                    {
                        LogUnNeedLoginEnvironment(webserviceURL, currentEnvironment);
                    }

                    // Hidden only on the paths that reach here; error paths rely on
                    // ShowErrorMessage, which hides the spinner itself.
                    ShowWaitPicture(false);
                }
                catch (Exception ex)
                {
                    log.Error("无法连接服务器【" + environmentName + "】：" + ex.Message);
                    ShowErrorMessage("无法连接服务器【" + environmentName + "】。");
                }
                finally
                {
                    // The web service proxy is released whether the fetch succeeded or failed.
                    if (sys != null)
                    {
                        sys.Dispose();
                        sys = null;
                    }
                }
            }
            catch (System.Threading.AbandonedMutexException)
            {
                // This path only hides the spinner; no message box is shown.
                log.Info("用户取消登录。");
                ShowWaitPicture(false);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                ShowErrorMessage("登录失败，具体信息如下：\n" + ex.Message);
                // Resetting the field means the next attempt cannot match the repeat-login check
                // above.
                this.environment = new DTSEnvironmentInfo();
            }
        }
      
        /// <summary>
        /// 显示或隐藏等待动画
        /// </summary>
        private void ShowWaitPicture(bool isShow)
        {
            // The worker thread may finish after the form is gone, so calls on a disposed form do
            // nothing.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the worker
                // thread never waits for the UI.
                this.BeginInvoke(new ShowWaitPictureDelegate(ShowWaitPicture), isShow);
                return;
            }

            this.loadingCircle.Visible = isShow;
            this.loadingCircle.Active = isShow;
            // OK and Config are disabled exactly while the spinner is shown; Cancel stays enabled
            // throughout.
            this.btnConfig.Enabled = this.btnOK.Enabled = !isShow;
        }

        private delegate void ShowWaitPictureDelegate(bool isShow);

        private void ShowErrorMessage(string errorInfo)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }

            // Called from the worker thread on failures; the message box must be shown from the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowErrorMessageDelegate(ShowErrorMessage), errorInfo);
                return;
            }

            // By the time this runs on the UI thread the worker may already have ended, in which
            // case IsAlive is false and nothing is aborted.
            if (this.LogServerThread != null && this.LogServerThread.IsAlive)
            {
                this.LogServerThread.Abort();
            }
            this.LogServerThread = null;
            ShowWaitPicture(false);
            // DefaultDesktopOnly shows the box on the active desktop rather than owned by this
            // form.
            MessageBox.Show(errorInfo, "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        private delegate void ShowErrorMessageDelegate(string errorInfo);

        /// <summary>
        /// Company code to the window handle reported by an "open" event; guarded by lock because
        /// the worker thread reads and clears it while DefWndProc on the UI thread adds and removes
        /// entries.
        /// </summary>
        System.Collections.Generic.Dictionary<string, IntPtr> VELRITORLoginProcessHandler = new System.Collections.Generic.Dictionary<string, IntPtr>();

        /// <summary>
        /// Runs on the worker thread: builds a command line from the environment and starts the
        /// executable configured in the common config file.
        /// </summary>
        private void LoginVELRITOR(DTSEnvironmentInfo dtsEnvrionmentInfo)
        {
            if (dtsEnvrionmentInfo.IsNull)
            {
                MessageBox.Show("您没有权限登录此DTS环境。", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            // Login processes from earlier attempts are killed and the map cleared before a new
            // one starts.
            KillLoginProcess();


            StringBuilder sBuilderPara = new StringBuilder();
            // GetHandle blocks on the UI thread to obtain this form's window handle; the client
            // mode is fixed at 7.
            sBuilderPara.Append(string.Format("-h {0} -ClientMode {1} -DTSSystemID {2} ", GetHandle(), "7", dtsEnvrionmentInfo.DTSSystemID));
            // The same {0} fills both arguments, so one fresh GUID is passed as both StrategyGUID
            // and StrategyVersion.
            sBuilderPara.Append(string.Format("-StrategyGUID {0} -StrategyVersion {0} ", Guid.NewGuid().ToString("N")));
            sBuilderPara.Append(string.Format("-LoginType {0} ", dtsEnvrionmentInfo.LoginType));
            List<string> unNeedArgNames = new List<string>();
            // The argument named "u" is excluded from the environment parameters appended next.
            unNeedArgNames.Add("u");
            sBuilderPara.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvrionmentInfo, StartType.Client, unNeedArgNames));

            string configPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            // The executable path is relative: the config value is appended directly to the
            // startup folder.
            string path = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(configPath, "CommonConfig/VELRITORExeFilePath");

            CommonFunction.StartProcess(path, sBuilderPara.ToString());
            log.Info("免认证启动SM进行登录，启动参数如下：" + sBuilderPara.ToString());
        }

        /// <summary>
        /// Returns IntPtr.Zero on a disposed form; from another thread it uses the blocking Invoke
        /// because the caller needs the handle value back.
        /// </summary>
        private IntPtr GetHandle()
        {
            if (this.IsDisposed || this.Disposing)
            {
                return IntPtr.Zero;
            }
            if (this.InvokeRequired)
            {
                return (IntPtr)this.Invoke(new GetHandleDelegate(GetHandle));
            }
            return this.Handle;
        }

        private delegate IntPtr GetHandleDelegate();

        /// <summary>
        /// 根据DTSEnvironmentInfo，准备启动DTS。
        /// </summary>
        /// <param name="webservicesURL"></param>
        /// <param name="currentEnvironment"></param>
        private void LogUnNeedLoginEnvironment(string webServicesURL, DTSEnvironmentInfo currentEnvironment)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                // The modal dialog needs the UI thread, so a worker-thread call is queued there
                // and the worker returns immediately.
                this.BeginInvoke(new LogUnNeedLoginEnvironmentDelegate(LogUnNeedLoginEnvironment), webServicesURL, currentEnvironment);
                return;
            }

            KillLoginProcess();

            FrmLogin frmLogon = new FrmLogin(webServicesURL);
            frmLogon.StartPosition = FormStartPosition.CenterParent;
            // Owning the dialog with this form centres it on this form and keeps it modal to it.
            if (frmLogon.ShowDialog(this) == DialogResult.OK)
            {
                environment = currentEnvironment;
                environment.DTSUserID = frmLogon.UserID;

                // The environment's URL becomes the main web service before the environment is
                // registered globally.
                StrategyStudio.Common.WebServices.Instance.SetMainWebServices(environment.WebServicesURL);

                EnvironmentManager.Add(environment);
                // An environment is added to LogEnvironment only once per DTSSystemID; a repeat
                // login keeps the first entry.
                lock (GlobalVariables.LogEnvironment)
                {
                    if (!GlobalVariables.LogEnvironment.ContainsKey(environment.DTSSystemID))
                    {
                        GlobalVariables.LogEnvironment.Add(environment.DTSSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(environment));
                    }
                }

                LogInfo.DTSUserID = environment.DTSUserID;
                LogInfo.DZHUserID = environment.DTSUserID;

                UpdateLastLoginEnvironment(environment.DTSHostName);

                LogInfo.Password = frmLogon.Password;
                LogInfo.LoginUserType = (UserType)UserType.DTS;

                //设置StartSM启动参数信息
                GlobalVariables.StartParams.LogonID = environment.DTSSystemID;

                // DialogResult OK makes FrmPingCommand_FormClosing return early, so no recorded
                // process is killed.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // A cancelled dialog clears the environment, so the next attempt is not treated as
                // a repeat.
                environment = new DTSEnvironmentInfo();
            }
            // Runs on both outcomes, after a successful login has already closed this form.
            frmLogon.Dispose();
            ShowWaitPicture(false);
        }

        private delegate void LogUnNeedLoginEnvironmentDelegate(string webservicesURL, DTSEnvironmentInfo currentEnvironment);


        /// <param name="oldSubKeyName">真正要修改的键名</param>
        /// <param name="newSubKeyname">服务器返回的环境名</param>
        private void UpdateRegistryEnvironmentInfo(string oldSubKeyName, string newSubKeyname, string IPPort, string _protocol)
        {
            // An empty server-reported name would point at the parent key, so nothing is written.
            if (string.IsNullOrEmpty(newSubKeyname))
            {
                log.Info("环境[" + oldSubKeyName + "]的新名字为空，无法修改注册表。");
                return;
            }
            RegistryHelp reghelp = new RegistryHelp();
            // Both arguments are turned into full paths under the same StrategyStudio key that
            // GetServierInfo reads.
            oldSubKeyName = "Software\\" + DesignView.Util.Strings.almetroRegistry + "\\" + DesignView.Util.Strings.StrategyStudio + "\\" + oldSubKeyName;
            newSubKeyname = "Software\\" + DesignView.Util.Strings.almetroRegistry + "\\" + DesignView.Util.Strings.StrategyStudio + "\\" + newSubKeyname;

            try
            {
                // The rename is delete then create, so other values under the old key are not
                // carried over; when both names are equal the key is recreated empty and only the
                // two values below are written back.
                if (reghelp.ExistSubKey(RegistryHelp.RegistryDomain.CurrentUser, oldSubKeyName))
                {
                    reghelp.DeleteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, oldSubKeyName);
                    reghelp.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, newSubKeyname);
                }
                // IPPort is stored as an expandable string while the protocol uses the helper's
                // default kind.
                reghelp.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, newSubKeyname, DesignView.Util.Strings.ServicesIP, IPPort, Microsoft.Win32.RegistryValueKind.ExpandString);
                reghelp.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, newSubKeyname, DesignView.Util.Strings.Protocol, _protocol);
            }
            catch (Exception ex)
            {
                log.Error("写注册表信息失败，具体信息如下：" + ex.Message);
            }
        }

        /// <summary>
        /// 修改注册表环境登录名到指定位置
        /// </summary>
        private bool UpdateLastLoginEnvironment(string environmentName)
        {
            // Same key path GetServierInfo reads LastLoginEnvironment from, so the saved name
            // preselects the server next time.
            string RegByLinkPackedData_Servers = "Software\\" + DesignView.Util.Strings.almetroRegistry;
            string RegByLinkPackedData = RegByLinkPackedData_Servers + "\\" + DesignView.Util.Strings.StrategyStudio;

            RegistryHelp reghelp = new RegistryHelp();

            try
            {
                reghelp.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, RegByLinkPackedData, DesignView.Util.Strings.LastLoginEnvironment, environmentName);

                // The result is not checked by either caller; failures are only logged.
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        private void txtUserName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtIP_MouseDown(object sender, MouseEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // Moves the caret to the end of the text whenever the box is clicked.
            txt.SelectionStart = txt.Text.Length;
        }

        private void txtIP_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks navigation keys and Delete as handled, so the caret cannot be moved or text
            // deleted with them.
            switch (e.KeyData)
            {
              case Keys.End:
              case Keys.Home:
              case Keys.Left:
              case Keys.Up:
              case Keys.Right:
              case Keys.Down:
              case Keys.Delete:
                e.Handled = true;
                break;
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {

            // The config dialog receives the current table and the selected name; on OK the combo
            // is rebound to the table it returns, keeping the Name and IPPort member settings.
            DataTable _dt = cbbServices.DataSource as DataTable;
            FrmCommunicateConfig FCC = new FrmCommunicateConfig(_dt, cbbServices.Text);
            if (FCC.ShowDialog() == DialogResult.OK)
            {
                cbbServices.DataSource = FCC.DataSource;
            }
        }

        private void cbbServices_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles WM_COPYDATA itself and never passes it to the base; every other message goes to
        /// the default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_COPYDATA:
                    try
                    {
                        string _info = string.Empty;
                        string _ex = string.Empty;
                        try
                        {
                            StrategyStudio.LuaMaker.MethodFormCppDll.COPYDATASTRUCT cdata = new StrategyStudio.LuaMaker.MethodFormCppDll.COPYDATASTRUCT();

                            cdata = (StrategyStudio.LuaMaker.MethodFormCppDll.COPYDATASTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam,
                                typeof(StrategyStudio.LuaMaker.MethodFormCppDll.COPYDATASTRUCT));
                            // Without data there is nothing to parse, _info stays empty and the
                            // XML load below throws into the outer catch.
                            if (cdata.cbData > 0)
                            {
                                string target = Marshal.PtrToStringUni(cdata.lpData).Substring(0, (cdata.cbData) / 2);

                                // The buffer is read as an ANSI, null-terminated string.
                                _info = Marshal.PtrToStringAnsi(cdata.lpData);

                                if (_info.Contains("</DTSMessageData>"))
                                {
                                    // 17 is the length of "</DTSMessageData>", so anything after
                                    // the closing tag is cut off before the XML is loaded.
                                    _info = _info.Substring(0, _info.IndexOf("</DTSMessageData>") + 17);
                                }
                            }
                            // Messages whose dwData is 1001 are dropped without parsing.
                            long id = cdata.dwData.ToInt64();
                            if (id == 1001)
                            {
                                return;
                            }
                        }
                        catch (Exception ex2)
                        {
                            log.Error(ex2);
                            return;
                        }

                        StringReader reader = new StringReader(_info);
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.Load(reader);

                        #region 
                        // A missing root element throws here and lands in the outer catch; a root
                        // without a DataType attribute is ignored.
                        if (doc.SelectSingleNode("DTSMessageData").Attributes["DataType"] != null)
                        {

                            XmlNode path = doc.SelectSingleNode("DTSMessageData/DTSMainHandle");
                            String dtsMianHandle = path == null ? string.Empty : path.InnerText.Trim();

                            path = doc.SelectSingleNode("DTSMessageData/SMFormHandle");
                            String smFormHandle = path == null ? string.Empty : path.InnerText.Trim();

                            path = doc.SelectSingleNode("DTSMessageData/Event");
                            String eventName = path == null ? string.Empty : path.InnerText.Trim();

                            path = doc.SelectSingleNode("DTSMessageData/StrategyVersion");
                            string strategyVersion = path != null ? path.InnerText : string.Empty;

                            path = doc.SelectSingleNode("DTSMessageData/StrategyGUID");
                            string strategyIdAndVersion = path == null ? string.Empty : path.InnerText;

                            path = doc.SelectSingleNode("DTSMessageData/CompanyCode");
                            String companyCode = path == null ? string.Empty : path.InnerText;

                            path = doc.SelectSingleNode("DTSMessageData/DTSUserID");
                            String dtsUserID = path == null ? string.Empty : path.InnerText;

                            path = doc.SelectSingleNode("DTSMessageData/StartType");
                            string strStartType = path == null ? string.Empty : path.InnerText;

                            if (eventName == null)
                            {
                                return;
                            }

                            string strategyKey = strategyIdAndVersion;//解决一个策略多个窗体标识问题

                            // The key combines the strategy GUID with the form handle so several
                            // forms of one strategy stay distinct.
                            strategyKey = strategyIdAndVersion + smFormHandle;

                            if (!string.IsNullOrEmpty(strStartType))
                            {
                                // An unknown StartType text makes Enum.Parse throw, which ends
                                // handling of this message in the outer catch.
                                StartType startType = (StartType)Enum.Parse(typeof(StartType), strStartType, true);
                            }

                            IntPtr mainHandle = IntPtr.Zero;
                            if (!string.IsNullOrEmpty(dtsMianHandle))
                            {
                                // Handles arrive as decimal text; non-numeric text throws into the
                                // outer catch.
                                mainHandle = new IntPtr(Convert.ToInt32(dtsMianHandle));
                            }

                            IntPtr formHandle = IntPtr.Zero;
                            if (!string.IsNullOrEmpty(smFormHandle))
                            {
                                formHandle = new IntPtr(Convert.ToInt32(smFormHandle));
                            }

                            // Only the first comma-separated token, lowercased, chooses the
                            // action; unknown events fall through and are ignored.
                            string[] eventArr = eventName.Split(new char[] { ',' });
                            switch (eventArr[0].ToLower())
                            {
                                case "open":
                                    {
                                        if (!string.IsNullOrEmpty(dtsMianHandle))
                                        {
                                            XmlNode DTSPath = doc.SelectSingleNode("DTSMessageData/ClientMode");
                                            string _clientMode = DTSPath != null ? DTSPath.InnerText : string.Empty;

                                            //处理登录窗体关闭
                                            lock (GlobalVariables.DTSProcessHandle)
                                            {
                                                // Both maps keep the first company code registered
                                                // for a main handle; only DTSProcessHandle is locked
                                                // here.
                                                if (!GlobalVariables.DTSProcessHandle.ContainsKey(mainHandle))
                                                {
                                                    GlobalVariables.DTSProcessHandle.Add(mainHandle, companyCode);
                                                }
                                            }
                                            if (!GlobalVariables.DTSProcessHandleList.ContainsKey(mainHandle))
                                            {
                                                GlobalVariables.DTSProcessHandleList.Add(mainHandle, companyCode);
                                            }
                                        }

                                        //处理DTSSM启动时间过长，关闭DTSSM
                                        lock (VELRITORLoginProcessHandler)
                                        {
                                            // The first form handle reported for a company code
                                            // wins; later "open" events for the same code are
                                            // ignored, and this entry is what KillLoginProcess and
                                            // ActiveLoginForm use.
                                            if (!VELRITORLoginProcessHandler.ContainsKey(companyCode))
                                            {
                                                VELRITORLoginProcessHandler.Add(companyCode, formHandle);
                                            }
                                        }
                                    }
                                    break;
                                case "login_faild":
                                    {
                                        log.Info("login_faild:" + string.Format("环境{0},{1},{2}", environment.DTSHostName, environment.DTSSystemID, environment.WebServicesURL));
                                        // Clearing the environment makes the next attempt skip the
                                        // repeat-login branch.
                                        this.environment = new DTSEnvironmentInfo();
                                    }
                                    break;
                                case "login_success":
                                    {
                                        string dtsSystemID = environment.DTSSystemID;

                                        // If the main web service cannot be set, the form stays
                                        // open and nothing below is recorded.
                                        if (!StrategyStudio.Common.WebServices.Instance.SetMainWebServices(environment.WebServicesURL))
                                        {
                                            MessageBox.Show("无法连接服务器" + environment.DTSHostName, "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                                            return;
                                        }

                                        // The user ID comes from the message, not from the
                                        // environment fetched earlier.
                                        environment.DTSUserID = dtsUserID;
                                        EnvironmentManager.Add(environment);
                                        lock (GlobalVariables.LogEnvironment)
                                        {
                                            if (!GlobalVariables.LogEnvironment.ContainsKey(dtsSystemID))
                                            {
                                                GlobalVariables.LogEnvironment.Add(dtsSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(environment));
                                            }
                                        }

                                        LogInfo.DTSUserID = dtsUserID;
                                        LogInfo.DZHUserID = dtsUserID;
                                        LogInfo.DTSHandle = formHandle;

                                        UpdateLastLoginEnvironment(environment.DTSHostName);

                                        XmlNode _path = doc.SelectSingleNode("DTSMessageData/UserType");
                                        string userType = _path == null ? string.Empty : _path.InnerText.Trim();
                                        // UserType is parsed ignoring case; an unknown value
                                        // throws into the outer catch before the form is closed.
                                        if (!string.IsNullOrEmpty(userType))
                                        {
                                            LogInfo.LoginUserType = (UserType)Enum.Parse(typeof(UserType), userType, true);
                                        }

                                        _path = doc.SelectSingleNode("DTSMessageData/LoginPassword");
                                        string encryptPassword = _path == null ? string.Empty : _path.InnerText;
                                        // The password arrives encrypted in the message and is
                                        // stored decrypted in LogInfo.
                                        LogInfo.Password = LuaFrameWork.SystemFile.AESHelper.Decrypt(encryptPassword);

                                        //设置StartSM启动参数信息
                                        GlobalVariables.StartParams.LogonID = environment.DTSSystemID;
                                        GlobalVariables.StartParams.DTSHandle = formHandle;

                                        this.DialogResult = DialogResult.OK;
                                        this.Close();
                                        break;
                                    }
                                case "controlbarclose"://在专家写入缓存时控制权交给SM的包裹程序，首先关闭专家平台，信号到达该程序时已经写缓存结束。
                                    {
                                        // Without a main handle, the break also skips removing the
                                        // company's entry from VELRITORLoginProcessHandler below.
                                        if (string.IsNullOrEmpty(dtsMianHandle))
                                        {
                                            break;
                                        }
                                        lock (GlobalVariables.DTSProcessHandle)
                                        {
                                            if (GlobalVariables.DTSProcessHandle.ContainsKey(mainHandle))
                                            {
                                                GlobalVariables.DTSProcessHandle.Remove(mainHandle);
                                            }
                                        }
                                    }
                                    log.Info("controlbarclose消息:" + mainHandle.ToString());
                                    // Removing the entry means KillLoginProcess and the close
                                    // handler no longer target that window's process.
                                    lock (VELRITORLoginProcessHandler)
                                    {
                                        if (VELRITORLoginProcessHandler.ContainsKey(companyCode))
                                        {
                                            VELRITORLoginProcessHandler.Remove(companyCode);
                                        }
                                    }
                                    break;
                            }
                        }
                        #endregion
                        reader.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Any parse or handling failure is logged and shown to the user; the
                        // message is still consumed.
                        log.Error(ex);
                        MessageBox.Show(ex.Message, "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    return;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Kills the process owning every recorded login window, then empties the map, under the
        /// same lock DefWndProc uses.
        /// </summary>
        private void KillLoginProcess()
        {
            lock (VELRITORLoginProcessHandler)
            {
                foreach (IntPtr hander in VELRITORLoginProcessHandler.Values)
                {
                    int loginProcessID = 0;
                    // A zero process ID means no process currently owns that handle, and that
                    // entry is skipped.
                    CommonFunction.GetWindowThreadProcessId(hander, ref loginProcessID);
                    if (loginProcessID > 0)
                    {
                        System.Diagnostics.Process loginProcess = System.Diagnostics.Process.GetProcessById(loginProcessID);
                        if (loginProcess != null)
                        {
                            loginProcess.Kill();
                            loginProcess.Dispose();
                        }
                    }
                }

                VELRITORLoginProcessHandler.Clear();
            }
        }

        /// <summary>
        /// Returns true only when the company code is recorded and its window still belongs to a
        /// live process, after bringing that window to the front.
        /// </summary>
        private bool ActiveLoginForm(string companyCode)
        {
            bool result = false;

            lock (VELRITORLoginProcessHandler)
            {
                if (VELRITORLoginProcessHandler.ContainsKey(companyCode))
                {
                    int loginProcessID = 0;
                    CommonFunction.GetWindowThreadProcessId(VELRITORLoginProcessHandler[companyCode], ref loginProcessID);
                    if (loginProcessID > 0)
                    {
                        CommonFunction.BringFormTop(VELRITORLoginProcessHandler[companyCode]);
                        result = true;
                    }
                }
            }

            return result;
        }

        private void FrmPingCommand_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A successful login leaves the launched processes running.
            if (this.DialogResult == DialogResult.OK)
            {
                return;
            }

            // Any other close, including Cancel and the title bar button, kills every recorded
            // login process; the map itself is not cleared here.
            lock (VELRITORLoginProcessHandler)
            {
                foreach (IntPtr hander in VELRITORLoginProcessHandler.Values)
                {
                    int loginProcessID = 0;
                    CommonFunction.GetWindowThreadProcessId(hander, ref loginProcessID);
                    if (loginProcessID > 0)
                    {
                        System.Diagnostics.Process loginProcess = System.Diagnostics.Process.GetProcessById(loginProcessID);
                        if (loginProcess != null)
                        {
                            loginProcess.Kill();
                            loginProcess.Dispose();
                        }
                    }
                }
            }
        }
    }//end of class

}
