/*
 * Lets the user choose another version of one strategy for one portfolio and writes it as the
 * owner's PSV version. The caller must set PortfolioID, StrategyID and VersionID before showing
 * the dialog. OnLoad uses them to fill the label and the list, and the OK handler uses them in the
 * update. Versions are not compared by number, so every listed version except the current one is
 * offered, older ones included.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Upgrades the version a user's portfolio runs of a strategy: lists the strategy's published
    /// versions and records the chosen one as the current version of the user's PSV row.
    /// </summary>
    public class ChangePSVVersionDialog : BaseDialog
    {
        private readonly ListBox listBoxVersion = new ListBox();
        private readonly Label labelCurrent = new Label();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public ChangePSVVersionDialog()
        {
            Text = "策略版本升级";
            ClientSize = new Size(320, 280);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            labelCurrent.SetBounds(10, 10, 300, 20);
            listBoxVersion.SetBounds(10, 35, 300, 195);
            buttonOK.Text = "升级";
            buttonOK.SetBounds(140, 242, 80, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(230, 242, 80, 28);
            Controls.AddRange(new Control[] { labelCurrent, listBoxVersion, buttonOK, buttonCancel });
            // Esc cancels. OK has no DialogResult of its own, so it closes the dialog only from
            // its handler, after the update call.
            CancelButton = buttonCancel;
        }

        public string PortfolioID { get; set; }

        public string StrategyID { get; set; }

        /// <summary>
        /// The version the portfolio runs now.
        /// </summary>
        public string VersionID { get; set; }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            labelCurrent.Text = "当前版本：" + VersionID;
            DataTable versions = new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                string.Format(CommonAccess.QUERY_STRATEGYVERSIONLIST, Escape(StrategyID)), "_StrategyVersionList");
            if (versions == null)
            {
                return;
            }
            foreach (DataRow row in versions.Rows)
            {
                string version = row["VersionID"].ToString().Trim();
                // Only the version whose trimmed text equals VersionID is left out of the list.
                if (version != VersionID)
                {
                    listBoxVersion.Items.Add(version);
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click is ignored and the dialog stays open.
            if (listBoxVersion.SelectedItem == null)
            {
                return;
            }
            // The arguments are the chosen version, the owner, the portfolio, the strategy and the
            // version being replaced, in the same order as in the auto-publish dialog.
            string sql = string.Format(DTSUserPortfolioStrategyTable.UPDATE_SVNVersion, Escape(listBoxVersion.SelectedItem.ToString()),
                Escape(CallBackClass.OwnerID), Escape(PortfolioID), Escape(StrategyID), Escape(VersionID));
            new CommonAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
