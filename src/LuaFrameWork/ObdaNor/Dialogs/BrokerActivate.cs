/*
 * Hosts a card activation web page in a dialog. On load it reads a URL from CommonConfig.xml under
 * the startup path, points the embedded browser there and exposes the form to the page's script.
 * When the page finishes loading, the account given to the constructor is passed to the page's
 * InitBRIVIFENAccount function. The page reports success by calling AddBrokerEnvironment, which
 * stores the returned system id and closes the dialog with DialogResult.OK. An empty or missing
 * URL node closes the dialog at once, and load errors are only logged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using System.Xml;
using System.Runtime.InteropServices;

namespace ObdaNor.Dialogs
{
    /// <summary>
    /// 点卡激活
    /// </summary>
    [ComVisible(true)]
    public class BrokerActivate : LuaFrameWork.BaseParentForm
    {
        public string RalmedexSystemID//端系统彼此通信的唯一标示
        {
            get { return m_ralmedexSystemID; }
            set { m_ralmedexSystemID = value; }
        }

        private readonly ILog log = LogManager.GetLogger(
          MethodBase.GetCurrentMethod().DeclaringType);

        private string m_BRIVIFENAccount = "";

        private string m_ralmedexSystemID = "";

        private System.Windows.Forms.WebBrowser webBrowser;

        #region 构造
        public BrokerActivate(string brivifenAccount)
        {
            this.InitializeComponent();
            m_BRIVIFENAccount = brivifenAccount;
        }
        #endregion

        #region 加载事件
        private void BrokerActivate_Load(object sender, EventArgs e)
        {
            //加载配置文件里的地址

            try
            {
                string url = "";

                XmlDocument doc = new XmlDocument();
                doc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
                XmlNode node = doc.SelectSingleNode("CommonConfig/AddBrokerEnvironmentURL");
                if (node != null)
                {
                    url = node.InnerText;
                }

                if (url != "")
                {
                    this.webBrowser.Url = new System.Uri(url);
                    // ObjectForScripting needs a COM-visible class, hence the ComVisible
                    // attribute; page script reaches public methods such as AddBrokerEnvironment
                    // through window.external.
                    this.webBrowser.ObjectForScripting = this; //给控件设置脚本内容
                    // The handler is attached only when a URL is set, so the account is injected
                    // only once a configured page has loaded.
                    this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
                }
                else
                {
                    log.Info("CommonConfig.xml 中没有找到AddBrokerEnvironmentURL节点.");
                    this.Close(); //关闭界面
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region 激活后返回的系统id
        /// <summary>
        /// 系统id
        /// </summary>
        /// <param name="RALMEDEXSystemID"></param>
        public void AddBrokerEnvironment(string RALMEDEXSystemID)
        {
            this.RalmedexSystemID = RALMEDEXSystemID;
            // Setting DialogResult before Close lets a ShowDialog caller see OK and then read
            // RalmedexSystemID.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region 初始化账户
        void webBrowser_DocumentCompleted(object sender, EventArgs e)
        {
            //插入输入用户名的脚本                
            this.webBrowser.Document.InvokeScript("InitBRIVIFENAccount", new string[] { m_BRIVIFENAccount });
        }
        #endregion

        #region 窗体部分

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(854, 524);
            this.webBrowser.TabIndex = 0;
            // 
            // BrokerActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 524);
            this.Controls.Add(this.webBrowser);
            this.Name = "BrokerActivate";
            this.ShowIcon = false;
            this.Text = "点卡激活";
            this.Load += new System.EventHandler(this.BrokerActivate_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
