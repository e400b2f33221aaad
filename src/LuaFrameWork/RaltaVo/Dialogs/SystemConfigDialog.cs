/*
 * Lists server names from the name attribute of each SOHS/REMOTE_HOST/HOST element in
 * ClientConfig.xml in the startup folder, and opens IpConnect for the chosen one. The list is read
 * once on load and is not reloaded after editing. IpConnect is given only the name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Connection settings: lists the servers of ClientConfig.xml (SOHS/REMOTE_HOST/HOST) and edits
    /// the chosen one's addresses in IpConnect.
    /// </summary>
    public class SystemConfigDialog : BaseDialog
    {
        private readonly ListBox listBoxServer = new ListBox();
        private readonly Button buttonEdit = new Button();
        private readonly Button buttonClose = new Button();

        public SystemConfigDialog()
        {
            Text = "连接设置";
            ClientSize = new Size(360, 260);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            listBoxServer.SetBounds(10, 10, 250, 240);
            // A double click does the same as the Edit button.
            listBoxServer.DoubleClick += buttonEdit_Click;
            buttonEdit.Text = "编辑";
            buttonEdit.SetBounds(270, 10, 80, 28);
            buttonEdit.Click += buttonEdit_Click;
            buttonClose.Text = "关闭";
            // Closing, by the button or by Esc through CancelButton, returns OK.
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.SetBounds(270, 222, 80, 28);
            Controls.AddRange(new Control[] { listBoxServer, buttonEdit, buttonClose });
            CancelButton = buttonClose;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file makes Load throw, and nothing here catches it.
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            // The path starts at the root element SOHS. A host element with no name attribute adds
            // an empty string, since GetAttribute returns "" for a missing attribute.
            foreach (XmlElement host in doc.SelectNodes("SOHS/REMOTE_HOST/HOST"))
            {
                listBoxServer.Items.Add(host.GetAttribute("name"));
            }
            if (listBoxServer.Items.Count > 0)
            {
                // The first server is preselected, so Edit works at once.
                listBoxServer.SelectedIndex = 0;
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // An empty list, or no selection, does nothing.
            if (listBoxServer.SelectedItem == null)
            {
                return;
            }
            using (IpConnect dialog = new IpConnect())
            {
                dialog.ConnectName = listBoxServer.SelectedItem.ToString();
                dialog.ShowDialog(this);
            }
        }
    }
}
