/*
 * Hosts a WebBrowser that shows a given page and lets that page's script call back into host code.
 * Constructors chain so that the title, the URL and the script hook name are set in turn; setting
 * UriAddress binds MainForm.Instance as the scripting object, and the four-argument constructor
 * then replaces that binding. When the page finishes loading, DocumentCompleted may call one named
 * script function with the current user ID or the system ID. AddBrokerEnvironment registers the
 * environments that match an activated system ID, offers a password change for the first one, then
 * closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

using log4net;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using DesignView.Util;
using StrategyStudio.MainForms;
using System.Runtime.InteropServices;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Dialogs
{
    [ComVisible(true)]
    public partial class FrmWebShow : Form
    {

        private string windowTitle;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        ///  窗体的标题
        /// </summary>
        public String WindowTitle
        {
            get { return windowTitle; }
            set
            {
                // The title is stored only when it differs from the current Text, so a value equal
                // to Text leaves windowTitle unchanged.
                if (value != this.Text)
                    windowTitle = this.Text = value;
            }
        }
      
        /// <summary>
        /// 允许向脚本公开其自身的对象，以便可以从 WebBrowser 控件托管的脚本中访问该对象
        /// </summary>
        public object ObjectForScripting
        {
            set
            {
                this.webBrowser.ObjectForScripting = value;
            }
        }
        private object objectForScripting;

      
        private Uri uriAddress = null;
        /// <summary>
        /// web控件显示URL, 注:只能是HttpURL连接。
        /// </summary>
        public Uri UriAddress
        {
            get { return uriAddress; }
            set
            {
                uriAddress = value;
                // Assigning Url starts navigation at once, and DocumentCompleted fires after the
                // load.
                this.webBrowser.Url = uriAddress;
                // 绑定host实例，用于处理UI弹框的int
                this.webBrowser.ObjectForScripting = MainForm.Instance;
            }
        }

        public String DTSSystemID
        {
            get { return dTSSystemID; }
            set { dTSSystemID = value; }
        }
        private string dTSSystemID;

        public string invokeSctriptMethodName
        {
            get { return invokeScriptMethodName; }
            set { invokeScriptMethodName = value; }
        }
        private string invokeScriptMethodName;

        public FrmWebShow()
        {
            InitializeComponent();
        }

        public FrmWebShow(Uri webURL)
            : this()
        {
            this.UriAddress = webURL;
        }

        public FrmWebShow(string titleText)
            : this()
        {
            windowTitle = this.Text = titleText;
        }
        public FrmWebShow(Uri webURL, string titleText)
            : this(titleText)
        {
            this.UriAddress = webURL;
        }

        public FrmWebShow(Uri webURL, string titleText, string invokeScriptMethodName)
            : this(webURL, titleText)
        {
            this.invokeScriptMethodName = invokeScriptMethodName;
        }

        /// <summary>
        /// The chain first binds MainForm.Instance through UriAddress, and this body then overrides
        /// it; passing null binds the form itself, which is why the class is ComVisible.
        /// </summary>
        public FrmWebShow(Uri webURL, string titleText, string invokeScriptMethodName, object objectForScripting)
            : this(webURL, titleText, invokeScriptMethodName)
        {
            if (objectForScripting == null)
                this.ObjectForScripting = this;
            else
                this.ObjectForScripting = objectForScripting;
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // With no hook name set, page loads run no script. The match ignores case, so
            // "InitPage" and "initpage" both select the second case, and unknown names do nothing.
            if (!string.IsNullOrEmpty(invokeScriptMethodName)) // 插入脚本，调用本地函数。
            {
                string BRIVIFENUserID = LogInfo.BRIVIFENUserID;
                switch (invokeScriptMethodName.ToLower())
                {
                    case "initdzhaccount": //初始化帐号。
                        {
                            this.webBrowser.Document.InvokeScript("InitBRIVIFENAccount", new string[] { BRIVIFENUserID });
                            break;
                        }
                    case "initpage": //初始化页面。
                        {
                            this.webBrowser.Document.InvokeScript("InitPage", new string[] { "999", dTSSystemID });  //客户号，版本号。
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Being public on a ComVisible form, it can be called from page script through
        /// window.external when this form is the scripting object.
        /// </summary>
        public void AddBrokerEnvironment(string DTSSystemID)
        {
            try
            {
                log.Info("点卡激活成功。环境：" + DTSSystemID);

                string capitalAccountInfo = GlobalVariables.Instance.GetXmlNodeValue(Application.StartupPath + Strings.CommonConfigPath, "CommonConfig/CapitalAccountInfo");

                //调用远程方法。实现用户登录，获取第三方经纪商环境接口。
                DataTable availableBRIVIFENAccountTable = WebServices.Instance.MainInterface.GetByAvailableBRIVIFENAccount(LogInfo.BRIVIFENUserID);
                // Single quotes are doubled so the value cannot end the filter literal early: a'b
                // gives DTSSystemID='a''b'. A null ID becomes an empty string, so the filter reads
                // DTSSystemID=''.
                DataRow[] rows = availableBRIVIFENAccountTable.Select("DTSSystemID='" + (DTSSystemID ?? string.Empty).Replace("'", "''") + "'");
                log.InfoFormat(string.Format("本次共激活{0}个环境。",rows.Length));
                if (rows.Length>0) //为了统一调用。
                {
                    // The ID is stored and the result is set to OK only when at least one row
                    // matched, so a ShowDialog caller can read success from DialogResult and
                    // DTSSystemID.
                    this.dTSSystemID = DTSSystemID; 
                    this.DialogResult = DialogResult.OK;
                }
                foreach (DataRow row in rows)
                {
                    DTSEnvironmentInfo deinfo = CommonFunction.GetEnvironmentInfomation(row);
                    EnvironmentManager.Add(deinfo);
                    BackgroundGlobalVariables.GetGlobalVariables(deinfo);//用于存储期货账户等全局参数 
                    if (deinfo.IsNeedLogin) //如果需要登录
                    {
                        // LogEnvironment is a shared dictionary, so the check and the add run
                        // under one lock. An ID already present is skipped rather than added
                        // twice.
                        lock (GlobalVariables.LogEnvironment)
                        {
                            // The check uses the parameter and the add uses the field; both hold
                            // the same ID here because the field was set above whenever rows
                            // exist.
                            if (!GlobalVariables.LogEnvironment.ContainsKey(DTSSystemID))
                                GlobalVariables.LogEnvironment.Add(this.dTSSystemID, EnvironmentSite.FromDTSEnvrionmentInfo(deinfo));
                        }
                    }
                }

                availableBRIVIFENAccountTable.Dispose();

                if (rows.Length > 0)
                {
                    if (MessageBox.Show(capitalAccountInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    {
                        // Only the first matched row decides the password check, even when several
                        // environments were activated.
                        DTSEnvironmentInfo info = CommonFunction.GetEnvironmentInfomation(rows[0]); 
                        // A status of "0" marks the original password. The status is set to "1"
                        // before the modify dialog opens, so the prompt is not raised again for
                        // this user.
                        bool isOriginalPassword = CommonFunction.GetUserPasswordStatus(info.WebServicesURL, info.DTSUserID) == "0";
                        if (isOriginalPassword) //如果是原始密码，则进行详细修改密码操作。
                        {
                            bool resultFlat = CommonFunction.UpdateUserPasswordStatus(info.WebServicesURL, info.DTSUserID, "1");
                            log.Info("点卡激活环境:" + info.WebServicesURL + "成功，修改用户：" + info.DTSUserID + "的密码状态" + resultFlat);
                            FrmModifyPassword showWindows = new FrmModifyPassword();
                            showWindows.UserID = info.DTSUserID;
                            showWindows.WebServicesURL = info.WebServicesURL;
                            showWindows.ShowDialog(this);
                        }
                    }
                }

                log.Info("点卡激活成功。环境个数:" + rows.Length);
                // The form closes after every matched environment is handled and, when the first
                // one needed it, after the password dialog.
                this.Close();

            }
            catch (System.Exception ex)
            {
                // Any failure is only logged, so the form stays open and the caller is not told of
                // the error.
                log.Error(ex.Message);
            }

        }
  
       


    }
}
