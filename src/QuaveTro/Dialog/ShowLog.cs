/*
 * Lists the commit history of one server file and, on double-click, shows how the chosen revision
 * differs from the row below it. The constructor builds the controls and fills the list once from
 * the handler's log table. The double-click handler then reads the revision text back out of the
 * list and asks the handler for a diff, which it shows in a read-only text box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace QuaveTro.Dialog
{
    /// <summary>
    /// 显示服务器上一个文件的提交履历；双击一条履历显示它与上一版本的差异
    /// </summary>
    public class ShowLog : Form
    {
        private readonly string serverFilePath;
        private readonly ListViewEx listView;
        private readonly TextBox textDiff;

        public ShowLog(string serverFilePath)
        {
            this.serverFilePath = serverFilePath;
            this.Text = serverFilePath;
            this.Width = 640;
            this.Height = 480;
            listView = new ListViewEx { Dock = DockStyle.Top, Height = 220, View = View.Details, FullRowSelect = true };
            listView.Columns.Add("Revision", 80);
            listView.Columns.Add("Date", 150);
            listView.Columns.Add("Message", 380);
            listView.DoubleClick += new EventHandler(listView_DoubleClick);
            textDiff = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            this.Controls.Add(textDiff);
            // The Fill text box is added before the Top list so that docking gives the list its
            // fixed height and the text box the space left below it.
            this.Controls.Add(listView);
            foreach (DataRow row in QuaveTroHandler.Instance.ShowLog(serverFilePath).Rows)
            {
                listView.Items.Add(new ListViewItem(new string[] { row["Revision"].ToString(), row["Date"].ToString(), row["Message"].ToString() }));
            }
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            string big = listView.Items[index].Text;
            // 履历从新到旧排列，下一条即上一版本
            string small = index + 1 < listView.Items.Count ? listView.Items[index + 1].Text : "0";
            // The oldest row has no earlier one, so "0" is passed as the lower revision. Newlines
            // are changed to CR LF because a multiline TextBox needs CR LF to break lines.
            textDiff.Text = QuaveTroHandler.Instance.Diff(serverFilePath, small, big).Replace("\n", Environment.NewLine);
        }
    }
}
