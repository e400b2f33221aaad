/*
 * Hosts a web page in a browser that fills the control, and pushes login and environment data into
 * that page by calling a named JavaScript function, with every string argument AES-encrypted.
 * Setting UriAddress hops onto the UI thread, starts navigation to the home address and hands the
 * browser the scripting object. When a document finishes loading, and also on GoHomePage and
 * ReLogin, the value of invokeScriptMethodName picks which page function to call and with what
 * data. The data comes from dTSSystemID, the logged-in user, and GlobalVariables.LogInType.
 * Navigated gives the scripting object only to pages on the home host and keeps the main form's
 * back and forward items in step with the browser history.
 */
using System;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using AESHelper = LuaFrameWork.SystemFile.AESHelper;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using StrategyStudio.MainForms;
using DesignView.Util;
using StrategyStudio.Common;
using Newtonsoft.Json;
using StrategyStudio.BLL;
using StrategyStudio.CustomControls.ControlEx;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Makes the type visible to COM, as the browser's scripting bridge works through COM.
    /// </summary>
    [ComVisible(true)]
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class WebShownControl : BaseControl
    {
        /// <summary>
        /// One logger for the whole class; it records each navigation set by SetURL or GoHomePage.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Home address. IsHomeHost compares page hosts against it, so while it is null no page
        /// counts as home and no init function is called.
        /// </summary>
        private Uri uriAddress;
        /// <summary>
        /// Object that home-host pages can reach from script. It is set once in the constructor
        /// and, with the shorter constructors, is MainForm.Instance.
        /// </summary>
        private object objectForScripting;
        /// <summary>
        /// Lets SetURL post itself back to the UI thread through BeginInvoke.
        /// </summary>
        private delegate void SetURLDelegate(Uri uriAddress);

        private IContainer components;
        private WebBrowserEx webBrowser;
        /// <summary>
        /// These four menu items are created hidden and are never added to Controls. Navigated
        /// updates the main form's items of the same names, not these.
        /// </summary>
        private ToolStripMenuItem tsmiHome;
        private ToolStripMenuItem tsmiGoBack;
        private ToolStripMenuItem tsmiGoNext;
        private ToolStripMenuItem tsmiStop;

        /// <summary>
        /// URL地址
        /// </summary>
        public Uri UriAddress
        {
            get { return uriAddress; }
            set
            {
                // The field is stored before SetURL runs because SetURL navigates to the field,
                // not to its argument. A marshalled call therefore uses whatever value the field
                // holds when it finally runs.
                uriAddress = value;
                SetURL(value);
            }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        private string categoryName;

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        /// <summary>
        /// 当前环境ID
        /// </summary>
        private string dTSSystemID;

        /// <summary>
        /// Environment id. If it is empty, GoHomePage and DocumentCompleted skip the initinfo,
        /// initpage and initsolutioninfo calls; ReLogin does not check it.
        /// </summary>
        public string DTSSystemID
        {
            get { return dTSSystemID; }
            set { dTSSystemID = value; }
        }

        /// <summary>
        /// 当前加载方法名
        /// </summary>
        private string invokeScriptMethodName;

        /// <summary>
        /// Name of the page init function to dispatch on. It is compared after ToLower, so
        /// "InitInfo" and "initinfo" both select the initinfo branch; an empty value turns off
        /// every automatic script call.
        /// </summary>
        public string invokeSctriptMethodName
        {
            get { return invokeScriptMethodName; }
            set { invokeScriptMethodName = value; }
        }

        private bool isL2c;
        /// <summary>
        /// Only written into the navigation log line; no branch reads it.
        /// </summary>
        public bool IsL2C
        {
            get { return isL2c; }
            set { isL2c = value; }
        }
        /// <summary>
        /// With an empty method name, pages load but no init function is ever called.
        /// </summary>
        public WebShownControl()
            : this(string.Empty)
        {

        }


        public WebShownControl(string invokeScriptMethodName)
            : this(invokeScriptMethodName, MainForm.Instance)
        {
        }
        /// <param name="invokeScriptMethodName">"initInfo"</param>
        /// <param name="objectForScripting">MainForm</param>
        public WebShownControl(string invokeScriptMethodName, object objectForScripting)
        {
            InitializeComponent();
            // The base control's toolbar is hidden; navigation goes through the public methods and
            // the main form's menu.
            MainToolStrip.Visible = false;
            this.invokeScriptMethodName = invokeScriptMethodName;
            this.objectForScripting = objectForScripting;
        }
        private void SetURL(Uri address)
        {
            // Called off the UI thread, it posts itself asynchronously and returns at once, so the
            // URL may not be set yet when the setter returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetURLDelegate(SetURL), new object[] { address });
                return;
            }

            webBrowser.Url = uriAddress;
            // The scripting object is set here, but Navigated replaces it after each navigation
            // according to the page host.
            webBrowser.ObjectForScripting = objectForScripting;
            log.InfoFormat(string.Format("当前URL地址为{0}环境ID{1},是否为L2C{2}",uriAddress,dTSSystemID,isL2c));
        }

        /// <summary>
        /// Goes back to the home address and then runs the same dispatch as DocumentCompleted
        /// straight away. The script call acts on whatever document the browser holds at that
        /// moment, not on the page that is about to load.
        /// </summary>
        public void GoHomePage()
        {
            webBrowser.Url = uriAddress;
            webBrowser.ObjectForScripting = objectForScripting;
            log.InfoFormat(string.Format("当前URL地址为{0}环境ID{1},是否为L2C{2}", uriAddress, dTSSystemID, isL2c));
            if (string.IsNullOrEmpty(invokeScriptMethodName))
            {
                return;
            }
            // Only pages on the home host receive the encrypted values; any other host ends the
            // call here.
            if (!IsHomeHost(webBrowser.Url))
            {
                return;
            }
            if (invokeScriptMethodName.ToLower() == "initinfo")//初始化连接当前信息
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                // The DZH user id is sent as the module name in the DTS calls.
                string moduleName = LogInfo.DZHUserID;
                // Only DZH and DTS logins lead to a call; any other login type sends nothing.
                switch (GlobalVariables.LogInType)
                {
                    case LogType.DZH:
                        DTSEnvironmentInfo dZHEnvironmentInfo = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
                        // For DZH logins the whole environment record goes across as indented
                        // JSON, encrypted as a single string, followed by the encrypted validation
                        // password.
                        string strDZHEnvironmentInfo = JsonConvert.SerializeObject(dZHEnvironmentInfo, Formatting.Indented);//转化成json格式传链接
                        webBrowser.Document.InvokeScript("InitInfoJson", new object[] { AESHelper.Encrypt(strDZHEnvironmentInfo), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                    case LogType.DTS: //DTS
                        webBrowser.Document.InvokeScript("InitInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(moduleName), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                }
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initdzhaccount")//初始化账户
            {
                #region
                webBrowser.Document.InvokeScript("InitDZHAccount", new string[] { AESHelper.Encrypt(LogInfo.DZHUserID) });
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initpage")//初始化连接【只有连接类】
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                // A fixed literal is encrypted and passed first, with the environment id second.
                webBrowser.Document.InvokeScript("InitPage", new string[] { AESHelper.Encrypt("999"), AESHelper.Encrypt(dTSSystemID) });
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initsolutioninfo")//初始化方案库连接
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                switch (GlobalVariables.LogInType)
                {
                    case LogType.DTS:
                        // DTS logins call two functions in this order: the solution-library init,
                        // then the same InitInfoDTSExAES call the initinfo branch makes.
                        webBrowser.Document.InvokeScript("InitSolutionInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(LogInfo.DZHUserID), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        webBrowser.Document.InvokeScript("InitInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(LogInfo.DZHUserID), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                    case LogType.DZH:
                        DTSEnvironmentInfo d = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
                        string strDZHEnvironmentInfo = JsonConvert.SerializeObject(d, Formatting.Indented);//转化成json格式传链接
                        webBrowser.Document.InvokeScript("InitSolutionInfoJson", new object[] { AESHelper.Encrypt(strDZHEnvironmentInfo), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                }

                #endregion
            }

        }
        public void GoBack()
        {
            // These three forward directly to the browser's own history and loading controls.
            webBrowser.GoBack();
        }

        public void GoForward()
        {
            webBrowser.GoForward();
        }

        public void Stop()
        {
            webBrowser.Stop();
        }


        /// <summary>
        /// Runs after each finished document load. It repeats the GoHomePage dispatch, so each load
        /// of a home-host page calls the init function again.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (string.IsNullOrEmpty(invokeScriptMethodName))
            {
                return;
            }
            // This host check keeps the encrypted credentials away from pages on other hosts.
            if (!IsHomeHost(webBrowser.Url))
            {
                return;
            }
            string moduleName = LogInfo.DZHUserID;
            if (invokeScriptMethodName.ToLower() == "initinfo")
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                switch (GlobalVariables.LogInType)
                {
                    case LogType.DZH:
                        DTSEnvironmentInfo dZHEnvironmentInfo = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
                        string strDZHEnvironmentInfo = JsonConvert.SerializeObject(dZHEnvironmentInfo, Formatting.Indented);//转化成json格式传链接
                        webBrowser.Document.InvokeScript("InitInfoJson", new object[] { AESHelper.Encrypt(strDZHEnvironmentInfo), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                    case LogType.DTS:
                        webBrowser.Document.InvokeScript("InitInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(moduleName), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                }
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initdzhaccount")
            {
                #region
                webBrowser.Document.InvokeScript("InitDZHAccount", new string[] { AESHelper.Encrypt(LogInfo.DZHUserID) });
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initpage")
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                webBrowser.Document.InvokeScript("InitPage", new string[] { AESHelper.Encrypt("999"), AESHelper.Encrypt(dTSSystemID) });
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initsolutioninfo")//初始化方案库连接,登陆时需要连接到方案库
            {
                #region
                if (string.IsNullOrEmpty(dTSSystemID))
                {
                    return;
                }
                switch (GlobalVariables.LogInType)
                {
                    case LogType.DTS:
                        webBrowser.Document.InvokeScript("InitSolutionInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(LogInfo.DZHUserID), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        webBrowser.Document.InvokeScript("InitInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(moduleName), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                    case LogType.DZH:
                        DTSEnvironmentInfo d = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
                        string strDZHEnvironmentInfo = JsonConvert.SerializeObject(d, Formatting.Indented);//转化成json格式传链接
                        webBrowser.Document.InvokeScript("InitSolutionInfoJson", new object[] { AESHelper.Encrypt(strDZHEnvironmentInfo), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                }
                #endregion
            }
        }
        /// <summary>
        /// 重新登录。。供智慧选股连接重连使用。
        /// </summary>
        public void ReLogin()
        {
            if (string.IsNullOrEmpty(invokeScriptMethodName))
            {
                return;
            }
            if (!IsHomeHost(webBrowser.Url))
            {
                return;
            }
            string moduleName = LogInfo.DZHUserID;
            if (invokeScriptMethodName.ToLower() == "initinfo")
            {
                #region
                switch (GlobalVariables.LogInType)
                {
                    case LogType.DZH:
                        DTSEnvironmentInfo dZHEnvironmentInfo = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
                        string strDZHEnvironmentInfo = JsonConvert.SerializeObject(dZHEnvironmentInfo, Formatting.Indented);//转化成json格式传链接
                        webBrowser.Document.InvokeScript("InitInfoJson", new object[] { AESHelper.Encrypt(strDZHEnvironmentInfo), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                    case LogType.DTS:
                        webBrowser.Document.InvokeScript("InitInfoDTSExAES", new string[] { AESHelper.Encrypt(dTSSystemID), AESHelper.Encrypt(moduleName), AESHelper.Encrypt(Strings.WebValidatePassword) });
                        break;
                }
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initdzhaccount")
            {
                #region
                webBrowser.Document.InvokeScript("InitDZHAccount", new string[] { AESHelper.Encrypt(LogInfo.DZHUserID) });
                #endregion
            }
            else if (invokeScriptMethodName.ToLower() == "initpage")
            {
                #region
                webBrowser.Document.InvokeScript("InitPage", new string[] { AESHelper.Encrypt("999"), AESHelper.Encrypt(dTSSystemID) });
                #endregion
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshURL()
        {
            webBrowser.Refresh();
        }

        /// <summary>
        /// Calls a page function with no arguments.
        /// </summary>
        public void InvokeScript(string scriptName)
        {
            InvokeScript(scriptName, null);
        }

        public void InvokeScript(string scriptName, object[] objParams)
        {
            // Needs a loaded document, because the browser's Document is null before any page
            // loads.
            webBrowser.Document.InvokeScript(scriptName, objParams);
        }



        /// <summary>
        /// 更新工具栏状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Pages on other hosts lose access to the scripting object, and returning to the home
            // host gives it back. Example: with a home host of "abc", a page on "ABC" with a
            // different path counts as home.
            webBrowser.ObjectForScripting = IsHomeHost(webBrowser.Url) ? objectForScripting : null;
            // Enables the main form's back and forward items from the browser history after every
            // navigation.
            MainForm.Instance.tsmiGoBack.Enabled = webBrowser.CanGoBack;
            MainForm.Instance.tsmiGoNext.Enabled = webBrowser.CanGoForward;
        }

        /// <summary>
        /// Compares hosts only, ignoring case. Scheme, port and path play no part, and a null on
        /// either side gives false.
        /// </summary>
        private bool IsHomeHost(Uri address)
        {
            return uriAddress != null && address != null
                && string.Equals(uriAddress.Host, address.Host, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 设置网页浏览使用代理参数
        /// </summary>
        /// <param name="strProxy">代理服务器名称</param>
        /// <param name="strProxyUsername">验证用户名</param>
        /// <param name="strProxyPassword">验证密码</param>
        public void SetProxyParam(string strProxy, string strProxyUsername, string strProxyPassword)
        {
            // Proxy settings are passed straight to WebBrowserEx, which applies them.
            webBrowser.SetProxyParam(strProxy, strProxyUsername, strProxyPassword);
        }

        /// <summary>
        /// 启用代理
        /// </summary>
        public void ActivationProxy()
        {
        }

        /// <summary>
        /// 禁用代理
        /// </summary>
        public void CancelProxy()
        {
            // Turns the proxy off in the browser wrapper.
            webBrowser.CancelProxy();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The browser is disposed only if its window handle was created; base.Dispose runs
            // last so the child controls are released first.
            if (webBrowser.IsHandleCreated && !webBrowser.IsDisposed)
            {
                webBrowser.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the docked browser with script errors suppressed, wires the DocumentCompleted and
        /// Navigated handlers that drive the init calls, and creates the four hidden menu items.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new WebBrowserEx();
            this.tsmiHome = new ToolStripMenuItem();
            this.tsmiGoBack = new ToolStripMenuItem();
            this.tsmiGoNext = new ToolStripMenuItem();
            this.tsmiStop = new ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new Size(150, 150);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            // 
            // tsmiHome
            // 
            this.tsmiHome.Image = StrategyStudio.Properties.Resources.home;
            this.tsmiHome.Name = "tsmiHome";
            this.tsmiHome.ShortcutKeys = Keys.Alt | Keys.M;
            this.tsmiHome.Size = new Size(32, 19);
            this.tsmiHome.ToolTipText = "首页 (Alt+M)";
            this.tsmiHome.Visible = false;
            // 
            // tsmiGoBack
            // 
            this.tsmiGoBack.Image = StrategyStudio.Properties.Resources.GoBack;
            this.tsmiGoBack.Name = "tsmiGoBack";
            this.tsmiGoBack.ShortcutKeys = Keys.Alt | Keys.Left;
            this.tsmiGoBack.Size = new Size(32, 19);
            this.tsmiGoBack.ToolTipText = "后退 (Alt+Left)";
            this.tsmiGoBack.Visible = false;
            // 
            // tsmiGoNext
            // 
            this.tsmiGoNext.Image = StrategyStudio.Properties.Resources.GoNext;
            this.tsmiGoNext.Name = "tsmiGoNext";
            this.tsmiGoNext.ShortcutKeys = Keys.Alt | Keys.Right;
            this.tsmiGoNext.Size = new Size(32, 19);
            this.tsmiGoNext.ToolTipText = "前进 (Alt+Right)";
            this.tsmiGoNext.Visible = false;
            // 
            // tsmiStop
            // 
            this.tsmiStop.Image = StrategyStudio.Properties.Resources.stop;
            this.tsmiStop.Name = "tsmiStop";
            this.tsmiStop.ShortcutKeys = Keys.Alt | Keys.S;
            this.tsmiStop.Size = new Size(32, 19);
            this.tsmiStop.ToolTipText = "停止 (Alt+S )";
            this.tsmiStop.Visible = false;
            // 
            // WebShownControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.Name = "WebShownControl";
            this.ResumeLayout(false);
        }
    }
}
