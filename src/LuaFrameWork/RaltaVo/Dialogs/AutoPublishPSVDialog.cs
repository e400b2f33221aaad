/*
 * Builds a grid of the owner's PSV rows that can move to a newer strategy version, and writes back
 * the ones the user keeps checked. OnLoad calls LoadPSV. LoadPSV queries the owner's PSV rows and
 * then, for each row, the strategy's version list. It keeps only rows that have a higher-numbered
 * version and adds NewVersion and a Publish flag, which starts true. The table is stored in m_psv
 * and bound to the grid. The publish button reads that same table, sends one update per checked
 * row, counts the failures and calls LoadPSV again to rebuild the list.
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
    /// 重新发布绑定策略: lists the portfolio-strategy-versions bound to the user's strategies that
    /// run an older version than the strategy's newest published one, and moves the checked ones
    /// to that version.
    /// </summary>
    public class AutoPublishPSVDialog : BaseDialog
    {
        private readonly DataGridView dataGridViewPSV = new DataGridView();
        private readonly Button buttonPublish = new Button();
        private readonly Button buttonClose = new Button();
        /// <summary>
        /// This is the table bound to the grid. It stays null until a query succeeds, and while it
        /// is null the publish button does nothing.
        /// </summary>
        private DataTable m_psv;

        public AutoPublishPSVDialog()
        {
            Text = "重新发布绑定策略";
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterScreen;
            dataGridViewPSV.SetBounds(10, 10, 620, 300);
            dataGridViewPSV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewPSV.AllowUserToAddRows = false;
            dataGridViewPSV.RowHeadersVisible = false;
            buttonPublish.Text = "发布";
            buttonPublish.SetBounds(460, 322, 80, 28);
            buttonPublish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPublish.Click += buttonPublish_Click;
            buttonClose.Text = "关闭";
            buttonClose.SetBounds(550, 322, 80, 28);
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { dataGridViewPSV, buttonPublish, buttonClose });
        }

        private static string Escape(string value)
        {
            // Doubles single quotes so that values formatted into quoted SQL literals don't end
            // the literal early. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>The number a version starts with ("1203_1" gives 1203), -1 if none.</summary>
        private static int VersionNumber(string version)
        {
            int number;
            // Only the text before the first underscore is parsed, so versions with the same
            // prefix compare equal. A non-numeric prefix gives -1, which any numeric version
            // beats.
            return int.TryParse(version.Split('_')[0].Trim(), out number) ? number : -1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadPSV();
        }

        private void LoadPSV()
        {
            DataTable psv = new DTSUserPortfolioStrategyTable().QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                string.Format(DTSUserPortfolioStrategyTable.QUERY_STRATEGYSVNVERSIONLIST, Escape(CallBackClass.OwnerID)), "_SalesUserPSVInfo");
            // If the query fails, the grid keeps its previous binding and m_psv is left unchanged.
            if (psv == null)
            {
                return;
            }
            psv.Columns.Add("NewVersion");
            psv.Columns.Add("Publish", typeof(bool));
            CommonAccess access = new CommonAccess();
            // Walks the rows backwards because rows are removed by index. Walking forwards would
            // skip the row that follows each removal.
            for (int i = psv.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = psv.Rows[i];
                DataTable versions = access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                    string.Format(CommonAccess.QUERY_STRATEGYVERSIONLIST, Escape(row["StrategyID"].ToString().Trim())), "_StrategyVersionList");
                // Starts from the current version and replaces it only with a strictly higher
                // number. For example, current 1203_1 against a list of 1203_2 and 1198 stays
                // 1203_1, so the row is dropped.
                string newest = row["SVNVersion"].ToString().Trim();
                if (versions != null)
                {
                    foreach (DataRow version in versions.Rows)
                    {
                        string candidate = version["VersionID"].ToString().Trim();
                        if (VersionNumber(candidate) > VersionNumber(newest))
                        {
                            newest = candidate;
                        }
                    }
                }
                if (newest == row["SVNVersion"].ToString().Trim())
                {
                    // Rows already on their newest version are not offered.
                    psv.Rows.RemoveAt(i);
                    continue;
                }
                row["NewVersion"] = newest;
                row["Publish"] = true;
            }
            // Marks the filled-in NewVersion and Publish values as the table's unchanged state
            // before binding.
            psv.AcceptChanges();
            m_psv = psv;
            dataGridViewPSV.DataSource = m_psv;
        }

        private void buttonPublish_Click(object sender, EventArgs e)
        {
            if (m_psv == null)
            {
                return;
            }
            // Commits a check box that is still in edit mode, so the user's last click reaches
            // m_psv before the loop reads it.
            dataGridViewPSV.EndEdit();
            DTSUserPortfolioStrategyTable access = new DTSUserPortfolioStrategyTable();
            int failed = 0;
            foreach (DataRow row in m_psv.Rows)
            {
                // The type test skips DBNull values as well as false ones.
                if (row["Publish"] is bool && (bool)row["Publish"])
                {
                    // The arguments fill the format's placeholders in this order: the new version,
                    // then the row's user, portfolio, strategy and current SVNVersion.
                    string sql = string.Format(DTSUserPortfolioStrategyTable.UPDATE_SVNVersion, Escape(row["NewVersion"].ToString()),
                        Escape(row["UserID"].ToString().Trim()), Escape(row["PortfolioID"].ToString().Trim()),
                        Escape(row["StrategyID"].ToString().Trim()), Escape(row["SVNVersion"].ToString().Trim()));
                    // A false return counts as a failure, and the loop goes on with the remaining
                    // rows.
                    if (!access.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1"))
                    {
                        failed++;
                    }
                }
            }
            if (failed > 0)
            {
                MessageBox.Show(this, string.Format("{0}个策略发布失败！", failed), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Requeries and rebuilds the table, so the grid shows the database after the updates
            // rather than the rows as the user edited them.
            LoadPSV();
        }
    }
}
