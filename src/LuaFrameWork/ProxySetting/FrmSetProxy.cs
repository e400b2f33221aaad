/*
 * Lets the user view and change a small proxy file whose SOHS/PROXY_HOST element holds PROXYTYPE,
 * PROXYIP, PROXYPORT, USERNAME and PASSWORD. On load, the form reads the file at m_configFile if
 * it exists, decrypts the credentials and fills the controls. Saving rebuilds the whole document
 * from the controls and closes the form with DialogResult.OK. Setting DTSSystemID before the form
 * loads points both load and save at the environment's own file. The test button passes the
 * entered values and the configured web service's host and port to a proxytestfrm dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.SystemFile;
using StrategyStudio.BLL;
using VELRITOR.Common;

namespace ProxySetting
{
    /// <summary>
    /// Edits the proxy settings in Data\CommonConfig\ProxySetting.xml (SOHS/PROXY_HOST), the file
    /// the Studio reads before it reaches the web service, or, for one environment of the Studio,
    /// that environment's Logs\&lt;CompanyCode&gt;_&lt;HostIP&gt;_&lt;HostPort&gt;_&lt;SSLPORT&gt;\ProxySetting.xml. The
    /// user name and password are kept AES-encrypted with the element name as the key, as the
    /// Studio decrypts them.
    /// </summary>
    public partial class FrmSetProxy : Form
    {
        private const string PROXY_HOST = "SOHS/PROXY_HOST";
        /// <summary>
        /// Default target. The DTSSystemID setter replaces it, so that setter must run before Load
        /// for the environment's file to be read.
        /// </summary>
        private string m_configFile = Application.StartupPath + @"\Data\CommonConfig\ProxySetting.xml";

        public FrmSetProxy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Studio's start for one environment, named in the title.
        /// </summary>
        public FrmSetProxy(string environmentName) : this()
        {
            // Appends to the caption that InitializeComponent sets, so the chained this() call has
            // to run first.
            Text = Text + " - " + environmentName;
        }

        /// <summary>
        /// The environment whose own proxy file is edited.
        /// </summary>
        public string DTSSystemID
        {
            set
            {
                DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomation(value);
                // Joins the environment's company code, host IP, host port and SSL port with
                // underscores. The folder need not exist yet, because btnSave_Click creates it.
                m_configFile = Application.StartupPath + @"\Logs\" + info.CompanyCode + "_" + info.HostIP + "_"
                    + info.HostPort + "_" + info.SSLPORT + @"\ProxySetting.xml";
            }
        }

        private void FrmSetProxy_Load(object sender, EventArgs e)
        {
            // The combo starts at -1, so this assignment fires SelectedIndexChanged and disables
            // the fields even when no file exists and the method returns early.
            cbbProxyType.SelectedIndex = 0;
            if (!File.Exists(m_configFile))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(m_configFile);
            int proxyType;
            // A missing or non-numeric PROXYTYPE leaves proxyType at 0. Any value other than 1
            // selects index 0; for example, a stored "2" shows no proxy.
            int.TryParse(GetNodeText(doc, "PROXYTYPE"), out proxyType);
            cbbProxyType.SelectedIndex = proxyType == 1 ? 1 : 0;
            txtProxyIP.Text = GetNodeText(doc, "PROXYIP");
            txtProxyPort.Text = GetNodeText(doc, "PROXYPORT");
            txtUserName.Text = Decrypt(GetNodeText(doc, "USERNAME"), "USERNAME");
            txtPassword.Text = Decrypt(GetNodeText(doc, "PASSWORD"), "PASSWORD");
        }

        private static string GetNodeText(XmlDocument doc, string name)
        {
            XmlNode node = doc.SelectSingleNode(PROXY_HOST + "/" + name);
            // A missing element reads as an empty string, which Decrypt then returns without
            // calling AESHelper.
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        private static string Decrypt(string text, string key)
        {
            // Empty input skips AES, so credentials saved blank come back blank. The element name
            // is the key, matching what Encrypt uses.
            return text.Length == 0 ? string.Empty : AESHelper.AESBase64Decrypt(text, key);
        }

        private static string Encrypt(string text, string key)
        {
            return text.Length == 0 ? string.Empty : AESHelper.AESBase64Encrypt(text, key);
        }

        private void cbbProxyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1, the HTTP entry, enables the address, port, credential boxes and the
            // test button.
            bool useProxy = cbbProxyType.SelectedIndex == 1;
            txtProxyIP.Enabled = useProxy;
            txtProxyPort.Enabled = useProxy;
            txtUserName.Enabled = useProxy;
            txtPassword.Enabled = useProxy;
            btnTest.Enabled = useProxy;
        }

        /// <summary>
        /// Tests the proxy with a CONNECT to the web service named in CommonConfig.xml.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            int proxyPort;
            // The port is validated only here. Saving stores whatever text is in the port box.
            if (!int.TryParse(txtProxyPort.Text.Trim(), out proxyPort))
            {
                MessageBox.Show("代理端口不正确。", Text);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + @"\Data\CommonConfig\CommonConfig.xml");
            // Only the host and port of the WebService URL in CommonConfig.xml are handed to the
            // test dialog.
            Uri webService = new Uri(doc.SelectSingleNode("CommonConfig/WebService").InnerText.Trim());
            using (proxytestfrm frm = new proxytestfrm(cbbProxyType.SelectedIndex, txtProxyIP.Text.Trim(), proxyPort,
                txtUserName.Text, txtPassword.Text, webService.Host, webService.Port, 5))
            {
                frm.ShowDialog(this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement host = doc.CreateElement("PROXY_HOST");
            // The document is built fresh, so elements of an existing file other than these five
            // are not kept.
            doc.AppendChild(doc.CreateElement("SOHS")).AppendChild(host);
            // Stores the combo index, 0 or 1, which FrmSetProxy_Load reads back and maps to the
            // same index.
            host.AppendChild(doc.CreateElement("PROXYTYPE")).InnerText = cbbProxyType.SelectedIndex.ToString();
            host.AppendChild(doc.CreateElement("PROXYIP")).InnerText = txtProxyIP.Text.Trim();
            host.AppendChild(doc.CreateElement("PROXYPORT")).InnerText = txtProxyPort.Text.Trim();
            host.AppendChild(doc.CreateElement("USERNAME")).InnerText = Encrypt(txtUserName.Text, "USERNAME");
            host.AppendChild(doc.CreateElement("PASSWORD")).InnerText = Encrypt(txtPassword.Text, "PASSWORD");
            // Creates the environment's Logs subfolder when it is missing and has no effect when
            // it exists.
            Directory.CreateDirectory(Path.GetDirectoryName(m_configFile));
            doc.Save(m_configFile);
            // Lets a caller of ShowDialog tell a save apart from btnCancel_Click, which only
            // closes and leaves the result as Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
