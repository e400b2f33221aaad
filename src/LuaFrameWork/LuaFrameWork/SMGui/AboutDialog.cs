/*
 * Shows a read-only dialog with a release note and a version string, both read from XML files in
 * the application's startup folder. Loading the form logs and fills the text box and version
 * label. Closing it logs and, when the owner is a MainForm, calls MainFormCanBeUse(true) on it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;

/// <summary>
/// 关于对话框
/// </summary>
namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// 显示当前最新软件信息
    /// </summary>
    public partial class AboutDialog : BaseParentForm
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public AboutDialog()
        {
            InitializeComponent();
        }

        private void AboutDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            LoadReadMe();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void LoadReadMe()
        {
            // Without Readme.xml the method returns at once, so the version label also keeps its
            // designer text, even if ClientConfig.xml exists.
            if (!System.IO.File.Exists(Application.StartupPath + @"\Readme.xml"))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + @"\Readme.xml");
            XmlNodeList list = doc.SelectNodes("doc/StrategyMonitor");
            if (list != null && list.Count > 0)
            {
                // Only the first doc/StrategyMonitor element counts, and its releaseNote attribute
                // supplies the whole text.
                textBox1.Text = list[0].Attributes["releaseNote"].Value;
            }
            XmlDocument doc1 = new XmlDocument();
            doc1.XmlResolver = null;
            doc1.Load(Application.StartupPath + @"\ClientConfig.xml");
            XmlNodeList list1 = doc1.SelectNodes("SOHS/Version");
            if (list1 != null && list1.Count > 0)
            {
                // Takes the inner text of the first SOHS/Version element and adds a "Version: "
                // prefix. With no match, the label keeps its designer text.
                labelVersion.Text = "Version: " + list1[0].InnerText;
            }
        }

        private void AboutDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("form close");
            if (Owner != null && Owner is MainForm)
            {
                (Owner as MainForm).MainFormCanBeUse(true);
            }
        }
    }
}
