/*
 * Runs a dialog that adds or edits a server entry: the user enters a host, a port and whether to
 * use HTTPS, and OK validates the fields and starts a background thread running CheckServer. That
 * thread asks the web service at the built URL for its environments, picks the matching host name,
 * writes IP:port and protocol under a per-user registry key named after that host, then hands the
 * result to CheckServerCallBack. CheckServerCallBack and ShowErrorMessage both hop back to the UI
 * thread with BeginInvoke. On success the form closes with DialogResult.OK, and callers read
 * ServerName, IP, Port and Protocol afterwards. The worker reads operateType and the serverName
 * field while the UI thread owns connectServerThread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;
using StrategyStudio.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.Properties;
using StrategyStudio.WebServicesInterface;

namespace StrategyStudio.MainForms {
    public partial class FrmConfig : Form {
        /// <summary>
        /// Values are None=1, Add=2, Modify=3. CheckServer's switch handles Add and Modify only, so
        /// with None the values are written straight into the base registry path.
        /// </summary>
        public enum ConfigType {
            None = 1,
            Add,
            Modify
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One balloon is reused for every port-input warning; its title and icon are set once in
        /// the constructor.
        /// </summary>
        private EditBalloon m_eb = new EditBalloon();

        private string serverName;
        public string ip;
        public string port;
        private ConfigType operateType = ConfigType.None;
        private string environemntType;
        private string protocol;
        /// <summary>
        /// Holds the running connection check, or null when none is running; the cancel, error and
        /// success paths all abort it if it is alive and then clear it.
        /// </summary>
        private Thread connectServerThread;
        private delegate void ShowErrorMessageDelegate(string errorInfo);
        private delegate void CheckServerSuccessDelegate(Dictionary<string, string> serverInfo);

        /// <summary>
        /// 服务器名称
        /// </summary>
        public string ServerName {
            get { return serverName; }
            set { serverName = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IP {
            get { return ip; }
            // The setter also fills the text box, so values passed to the constructor appear in
            // the UI; OK reads the text box, not this field.
            set {
                ip = value;
                txtIP.Text = ip;
            }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port {
            get { return port; }
            set {
                port = value;
                txtPort.Text = port;
            }
        }
        /// <summary>
        /// 环境类别
        /// </summary>
        public string EnvironmentType {
            get { return environemntType; }
            set { environemntType = value; }
        }
        public string Protocol {
            get { return protocol; }
            set {
                protocol = value;
                chkProtocol.Checked = protocol.ToLower().Trim() == "https://";
            }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public ConfigType OperateType {
            get { return operateType; }
            set {
                // Only Add and Modify change the title; None keeps the title from the designer.
                if (value == ConfigType.Modify) {
                    this.Text = "修改服务器";
                } else if (value == ConfigType.Add) {
                    this.Text = "添加服务器";
                }
                operateType = value;
            }
        }

        public FrmConfig() {
            InitializeComponent();
            this.ShowIcon = true;
            this.Icon = Resources.BRIVIFEN_Icon_New;
            m_eb.Title = "提示";
            m_eb.TitleIcon = TooltipIcon.Warning;
        }

        public FrmConfig(ConfigType operateType)
            : this() {
            OperateType = operateType;
        }

        public FrmConfig(ConfigType operateType, string serverName, string ip, string port, string protocol)
            : this(operateType) {
            ServerName = serverName;
            IP = ip;
            Port = port;
            Protocol = protocol;
        }

        private void txtIP_KeyDown(object sender, KeyEventArgs e) {
        }

        private void txtIP_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter in the address box moves focus to the port box instead of being typed.
            if (e.KeyChar == '\r') {
                txtPort.Focus();
            }
        }
        private void txtIP_MouseDown(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Filters port keystrokes: Enter focuses OK, backspace passes, a non-digit is blocked with
        /// a balloon. A digit is tested by appending it to the trimmed text, e.g. "6553" + "6"
        /// gives 65536, which exceeds 65535 and is blocked.
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                btnOK.Focus();
                return;
            }
            if (e.KeyChar == '\b') {
                return;
            }
            if (!Char.IsNumber(e.KeyChar)) {
                m_eb.Text = "IP端口号只能输入数字。";
                m_eb.Parent = txtPort;
                m_eb.Show();
                e.Handled = true;
                return;
            }
            int port;
            int.TryParse(string.Concat(txtPort.Text.Trim(), e.KeyChar.ToString()), out port);
            if (port > 65535) {
                m_eb.Text = "IP端口号最大值为65535,您输入的数字已经超过最大值。";
                m_eb.Parent = txtPort;
                m_eb.Show();
                e.Handled = true;
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter moves focus on to the address box.
            if (e.KeyChar == '\r') {
                txtIP.Focus();
            }
        }

        private void btnCancle_Click(object sender, EventArgs e) {
            // Also reached from CheckServerCallBack after DialogResult is set to OK; closing here
            // keeps that result.
            if (connectServerThread != null && connectServerThread.IsAlive) {
                connectServerThread.Abort();
            }
            connectServerThread = null;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            string serverIP = txtIP.Text.Trim();
            string serverPort = txtPort.Text.Trim();
            string serverIPPort = serverIP + ":" + serverPort;
            string protocol = chkProtocol.Checked ? "https://" : "http://";
            if (string.IsNullOrEmpty(serverIP)) {
                MessageBox.Show("请输入服务器地址。", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                txtIP.Focus();
                return;
            }
            if (string.IsNullOrEmpty(serverPort)) {
                MessageBox.Show("请输入服务器端口。", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                txtPort.Focus();
                return;
            }
            // Disables the inputs and OK before the thread starts, so a second click cannot start
            // another worker; Cancel stays enabled to abort it.
            ShowWaitPicture(true);
            // Keys are compared ignoring case, so a lookup of "ipport" also finds "IPPort".
            Dictionary<string, string> serverInfo = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            serverInfo.Add("ip", serverIP);
            serverInfo.Add("port", serverPort);
            serverInfo.Add("IPPort", serverIPPort);
            serverInfo.Add("_protocol", protocol);
            serverInfo.Add("webServicesURL", protocol + serverIPPort + "/WebServices4SLSM.asmx");
            connectServerThread = new Thread(CheckServer);
            // A background thread does not keep the process alive if the application exits during
            // the check.
            connectServerThread.IsBackground = true;
            connectServerThread.Start(serverInfo);
        }

        private void ShowWaitPicture(bool isShow) {
            loadingCircle.Visible = isShow;
            loadingCircle.Active = isShow;
            txtIP.Enabled = txtPort.Enabled = chkProtocol.Enabled = btnOK.Enabled = !isShow;
        }
        private void ShowErrorMessage(string errorInfo) {
            // Posting to a form that is closing or closed would fail, so the message is dropped in
            // that case.
            if (this.IsDisposed || this.Disposing) {
                return;
            }
            // From the worker this only queues the call and returns, so the worker keeps running;
            // every caller in CheckServer returns right after it.
            if (this.InvokeRequired) {
                this.BeginInvoke(new ShowErrorMessageDelegate(ShowErrorMessage), errorInfo);
                return;
            }
            // On the UI thread the worker may still be alive, so it is stopped before the inputs
            // are re-enabled and the message is shown.
            if (connectServerThread != null && connectServerThread.IsAlive) {
                connectServerThread.Abort();
            }
            connectServerThread = null;
            ShowWaitPicture(false);
            MessageBox.Show(errorInfo, "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }
        private void CheckServerCallBack(Dictionary<string, string> serverInfo) {
            if (this.IsDisposed || this.Disposing) {
                return;
            }
            if (this.InvokeRequired) {
                this.BeginInvoke(new CheckServerSuccessDelegate(CheckServerCallBack), serverInfo);
                return;
            }
            // Results go into the fields directly, not through the property setters, so the text
            // boxes and check box are left as they are.
            if (serverInfo.ContainsKey("dtsHostName"))
                serverName = serverInfo["dtsHostName"];
            if (serverInfo.ContainsKey("ip"))
                ip = serverInfo["ip"];
            if (serverInfo.ContainsKey("port"))
                port = serverInfo["port"];
            if (serverInfo.ContainsKey("_protocol"))
                protocol = serverInfo["_protocol"];
            this.DialogResult = DialogResult.OK;
            if (connectServerThread != null && connectServerThread.IsAlive) {
                connectServerThread.Abort();
            }
            connectServerThread = null;
            this.btnCancle_Click(null, null);
        }
        /// <summary>
        /// Runs on the worker thread with the dictionary built by btnOK_Click; its UI effects all
        /// go through ShowErrorMessage or CheckServerCallBack.
        /// </summary>
        private void CheckServer(object obj) {
            try {
                Dictionary<string, string> serverInfo = obj as Dictionary<string, string>;
                if (obj == null)
                    return;
                string serverName = string.Empty;
                string webServicesURL = serverInfo.ContainsKey("webServicesURL") ? serverInfo["webServicesURL"] : string.Empty;
                string serverIPPort = serverInfo.ContainsKey("IPPort") ? serverInfo["IPPort"] : string.Empty;
                string serverProtocol = serverInfo.ContainsKey("_protocol") ? serverInfo["_protocol"] : string.Empty;
                if (string.IsNullOrEmpty(webServicesURL)) {
                    ShowErrorMessage("请输入服务器地址。");
                }
                WebServices4SLSM webService = null;
                try {
                    webService = WebServices.GetNewWebServices(webServicesURL);
                    DataTable dtNew = webService.DTSDZHSystemsGetALL();
                    foreach (DataRow dr in dtNew.Rows) {
                        string webservicesURL = dr["WebServicesURL"].ToString();
                        // A row matches when its WebServicesURL equals the built URL ignoring
                        // case, or when the table has exactly one row, in which case that row is
                        // taken whatever its URL.
                        if (string.Equals(webservicesURL, webServicesURL, StringComparison.CurrentCultureIgnoreCase) || dtNew.Rows.Count == 1) {
                            serverName = dr["DTSHostName"].ToString();
                            break;
                        }
                    }
                    if (dtNew != null)
                        dtNew.Dispose();
                    if (string.IsNullOrEmpty(serverName)) {
                        //未能找到服务器
                        log.Info("在服务器" + webServicesURL + "上未能找到webservices为：" + webServicesURL + "的环境。");
                        ShowErrorMessage("输入服务器地址无效。");
                        return;
                    }
                } catch (ThreadAbortException taex) {
                    // An abort from the UI thread is passed on to the outer handler, so it is
                    // logged as a user abort rather than shown as an unreachable server.
                    throw taex;
                } catch (Exception ex) {
                    log.Error("您输入的服务器无法访问" + ex.Message);
                    ShowErrorMessage("您输入的服务器无法访问。\n请检查服务器和端口是否正确。");
                    return;
                } finally {
                    // The web service proxy is disposed on every path out of the try, including
                    // the early returns.
                    if (webService != null) {
                        webService.Dispose();
                        webService = null;
                    }
                }
                RegistryHelp registryHelp = new RegistryHelp();
                // Keys live under HKEY_CURRENT_USER; each environment gets a subkey named after
                // the host name returned by the service.
                string registryPath = @"Software\" + DesignView.Util.Strings.almetroRegistry + @"\" + DesignView.Util.Strings.StrategyStudio;//注册表路径
                string registryPathOld;//若要更改registryPath。此字段保存原有路径
                RegistryKey registryKey = null;
                switch (operateType) {
                    case ConfigType.Add:
                        registryPath = registryPath + @"\" + serverName;
                        // Add refuses a host name that already has a key, so two entries never
                        // share one environment.
                        registryKey = registryHelp.OpenSubKey(RegistryHelp.RegistryDomain.CurrentUser, registryPath);
                        if (registryKey != null) {
                            registryKey.Close();
                            ShowErrorMessage("环境【" + serverName + "】已经存在。");
                            return;
                        } else {
                            registryHelp.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, registryPath);
                        }
                        break;
                    case ConfigType.Modify:
                        // Modify uses the field, the name the form was opened with, as the old key
                        // and the local, the name just returned, as the new one. The old key is
                        // deleted and the new one created only if the old key exists; with an
                        // unchanged name the same key is deleted and recreated.
                        if (!string.IsNullOrEmpty(this.serverName)) {
                            registryPathOld = registryPath + @"\" + this.serverName;
                            registryPath = registryPath + @"\" + serverName;
                            if (registryHelp.ExistSubKey(RegistryHelp.RegistryDomain.CurrentUser, registryPathOld)) {
                                registryHelp.DeleteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, registryPathOld);
                                registryHelp.CreateRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, registryPath);
                            }
                        }
                        break;
                }
                //环境的IP信息写入注册表
                registryHelp.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, registryPath, DesignView.Util.Strings.ServicesIP, serverIPPort, RegistryValueKind.ExpandString);
                // Both values are written after the switch for every operation type; IP:port is
                // stored as ExpandString above, the protocol with the helper's default kind.
                registryHelp.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, registryPath, DesignView.Util.Strings.Protocol, serverProtocol);
                // Stores the found host name so CheckServerCallBack can copy it into serverName.
                if (serverInfo.ContainsKey("dtsHostName")) {
                    serverInfo["dtsHostName"] = serverName;
                } else {
                    serverInfo.Add("dtsHostName", serverName);
                }
                CheckServerCallBack(serverInfo);
            } catch (ThreadAbortException) {
                log.Info("用户中止连接服务器线程。");
                return;
            } catch (Exception ex) {
                log.Error(ex);
                ShowErrorMessage(string.Format("操作失败，具体信息如下：\n{0}", ex.Message));
            }
        }
        private void cbbEnvironmentType_SelectedIndexChanged(object sender, EventArgs e) {
        }
    }
}
