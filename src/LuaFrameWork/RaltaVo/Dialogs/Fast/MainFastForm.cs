/*
 * Lets an operator pick a template user and manage that user's portfolio, strategy and version
 * bindings: copy a public strategy to other users, upgrade a binding through a wizard, or unbind
 * it. Load fills the user grid with the users the current owner can read, and changing the
 * selected user re-queries the binding grid. Upgrade and unbind both send a control request and
 * then poll CallBackClass.SsStatusDic every 100 ms. The poll stops when an entry for the
 * portfolio/strategy/version key appears or when CommonData.GetOverTimeSecond() has elapsed. A
 * strategy whose status is 1 cannot be upgraded. Unbinding one asks the operator first, and if
 * they agree it stops the strategy before removal. Removal sends a G39 message, deletes rows from
 * several tables and notifies SSManager on a background thread.
 */
using DataAccess.Data;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using StrategyMonitor.SMGui;

namespace RaltaVo.Dialogs.Fast
{
    public partial class MainFastForm : BaseDialog
    {
        /// <summary>
        /// Logger keyed to the form's declaring type. It records form load and close, each
        /// StrategyControl call, and errors from removal.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Used only by BindingUserList to load the template-user grid.
        /// </summary>
        private UserTableAccess dbAccess = new UserTableAccess();
        /// <summary>
        /// This table and m_dtLayoutTemp get their columns in InitLayoutItemTable during Load.
        /// </summary>
        private DataTable m_dtLayoutItem = new DataTable();
        private DataTable m_dtLayoutTemp = new DataTable();
        private DataTable m_dtLayoutStyle = new DataTable();
        /// <summary>
        /// Reads DTSStrategyListTable rows. The copy flow uses them to check PublicType, and the
        /// upgrade flow uses them to find the strategy owner.
        /// </summary>
        private DTSStrategyListTableAccess m_DTSStrategyListTableAccess = new DTSStrategyListTableAccess();


        /// <summary>
        /// Only builds the controls; database queries wait until the Load event.
        /// </summary>
        public MainFastForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value comes back as null, which string.Format renders as an
        /// empty literal. LIKE wildcards such as % and _ are passed through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void ImpoertFast_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewUserList.SelectedCells.Count == 0)
            {
                MessageBox.Show("请选择用户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string currentUserID = this.dataGridViewUserList.SelectedCells[0].Value.ToString().Trim();
            new ImportFast { CurrentUserID = currentUserID }.ShowDialog();
        }

        private void UpdateFast_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewUserList.SelectedCells.Count == 0)
            {
                MessageBox.Show("请选择用户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// The user list is bound first. Binding it selects row 0, which in turn loads that user's
        /// bindings into the PSV grid.
        /// </summary>
        private void MainFastForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            BindingUserList();
            InitLayoutItemTable();
        }

        /// <summary>
        /// Adds the column schemas once per Load. Calling this a second time on the same tables
        /// would throw, because DataTable column names must be unique.
        /// </summary>
        private void InitLayoutItemTable()
        {
            this.m_dtLayoutItem.Columns.Add("LayoutName");
            this.m_dtLayoutItem.Columns.Add("PortfolioID");
            this.m_dtLayoutItem.Columns.Add("PortfolioCode");
            this.m_dtLayoutItem.Columns.Add("StrategyID");
            this.m_dtLayoutItem.Columns.Add("StrategyName");
            this.m_dtLayoutItem.Columns.Add("SVNVersion");
            this.m_dtLayoutTemp.Columns.Add("LayoutID");
            this.m_dtLayoutTemp.Columns.Add("PortfolioID");
            this.m_dtLayoutTemp.Columns.Add("StrategyID");
            this.m_dtLayoutTemp.Columns.Add("SVNVersion");

        }


        /// <summary>
        /// Returns the users for whom the current OwnerID has an access row with ReadRight '1'.
        /// Result columns feed the grid through DataPropertyName, and Password and UserType are
        /// kept in hidden columns. After binding, row 0 is selected and the change handler is
        /// called directly, so the PSV grid is filled without waiting for a cell-change event.
        /// </summary>
        private void BindingUserList()
        {
            DataTable dtUser = this.dbAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, string.Format("select u.UserID,u.UserName,u.Password,u.UserType from UserTable u inner join UserAccessTable a on u.UserID = a.AccessUserID where a.UserID = '{0}' and a.ReadRight='1'  order by a.UserID ASC", EscapeSql(CallBackClass.OwnerID)), "_UserTable", null);
            this.dataGridViewUserList.DataSource = dtUser;
            // With no readable users, nothing is selected and the PSV grid keeps whatever it
            // showed before.
            if (this.dataGridViewUserList.Rows.Count > 0)
            {
                this.dataGridViewUserList.Rows[0].Selected = true;
                dataGridViewUserList_CurrentCellChanged(null, null);
            }
        }

        /// <summary>
        /// Shared by real cell changes, by BindingUserList and by header clicks, which is why it
        /// ignores its arguments. The first selected cell is read as the user ID, so this depends
        /// on UserID staying the first column of the user grid.
        /// </summary>
        private void dataGridViewUserList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewUserList.SelectedCells.Count == 0)
            {
                return;
            }
            string userID = this.dataGridViewUserList.SelectedCells[0].Value.ToString().Trim();
            BindCurrentUserPSV(userID);
        }

        /// <summary>
        /// Creates a new access object on every call and binds the table's DefaultView. Grid
        /// sorting and the cell edits made after an upgrade therefore act on that view.
        /// </summary>
        private void BindCurrentUserPSV(string userID)
        {
            ShortcutStrategyAccess access = new ShortcutStrategyAccess();
            DataTable dtPSVLayout = access.CommonQueryTableSyncDBData(CallBackClass.ClientSession, access.GetUserLayoutPSVStr(userID));
            this.dataGridViewPSV.DataSource = dtPSVLayout.DefaultView;
        }

        private void dataGridViewLayout_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private string GetPageName(string portfolioID, string strategyID, string versionID)
        {
            DataRow[] rows = this.m_dtLayoutTemp.Select(string.Format("PortfolioID='{0}' AND StrategyID='{1}'", portfolioID, strategyID));
            if (rows.Length == 0)
            {
                return "";
            }
            DataRow[] rows2 = this.m_dtLayoutStyle.Select(string.Format("LayoutID='{0}'", rows[0]["LayoutID"]));
            if (rows2.Length == 0)
            {
                return "";
            }
            return rows2[0]["LayoutName"].ToString();
        }


        /// <summary>
        /// Opens a modal layout-maintenance dialog for each selected user row. The user grid
        /// disallows multiselect, so in practice one dialog opens, keyed by the UserID in cell 0.
        /// </summary>
        private void SetLayoutName_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewUserList.SelectedCells.Count == 0)
            {
                MessageBox.Show("请选择用户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dr in this.dataGridViewUserList.SelectedRows)
            {
                new UpdateLayoutName { CurrentUserID = dr.Cells[0].Value.ToString().Trim() }.ShowDialog();         
            }
        }

        private void buttonBatch_Click(object sender, EventArgs e)
        {
            CopyStrategyInfoForm dlg = new CopyStrategyInfoForm();
            dlg.Show();
        }

        /// <summary>
        /// A stored SVNVersion has the form "version_type". Only the part before the underscore is
        /// displayed, and the suffix is turned into publish-type text for ColumnpublicType. That
        /// column has no DataPropertyName, so this handler is its only source. Example: a stored
        /// value of "1234_2" displays as 1234 and sets the publish type to the backtest-release
        /// text. A value with no underscore or with more than one is shown as stored, and its
        /// publish-type cell is left alone.
        /// </summary>
        private void dataGridViewPSV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == this.dataGridViewPSV.Columns["SVNVersion"].Index)
            {
                string[] s = e.Value.ToString().Split('_');
                if (s.Length == 2)
                {
                    e.Value = s[0];
                    // Suffixes 1 to 4 map to release, backtest release, cancel release and cancel
                    // backtest release. Any other suffix clears the publish-type cell.
                    switch (s[1].Trim())
                    {
                        case "1":
                            this.dataGridViewPSV.Rows[e.RowIndex].Cells["ColumnpublicType"].Value = "正式发布";
                            break;

                        case "2":
                            this.dataGridViewPSV.Rows[e.RowIndex].Cells["ColumnpublicType"].Value = "回测发布";
                            break;

                        case "3":
                            this.dataGridViewPSV.Rows[e.RowIndex].Cells["ColumnpublicType"].Value = "取消正式发布";
                            break;

                        case "4":
                            this.dataGridViewPSV.Rows[e.RowIndex].Cells["ColumnpublicType"].Value = "取消回测发布";
                            break;
                        default:
                            this.dataGridViewPSV.Rows[e.RowIndex].Cells["ColumnpublicType"].Value = "";
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Copies the selected bindings from the template user to other users. First the strategy
        /// of the first selected PSV row is looked up. When that lookup finds a row whose
        /// PublicType is not "1", the copy is refused. When it finds no row at all, the check is
        /// skipped and the copy continues. Target users come from SelectUserDialog, and
        /// CopyStrategyInfoForm performs the copy.
        /// </summary>
        private void  buttonOK_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPSV.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string userid = this.dataGridViewUserList.SelectedCells[0].Value.ToString().Trim();
            string StrategyID = this.dataGridViewPSV.SelectedRows[0].Cells["StrategyID"].Value.ToString().Trim();
            string sql = string.Format(" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", EscapeSql(StrategyID));
            DataTable dtStarategeTable = this.m_DTSStrategyListTableAccess.QueryTableSyncDBData_ByClient(CallBackClass.ClientSession, sql);
            if (dtStarategeTable.Rows.Count > 0) 
            {
                if (dtStarategeTable.Rows[0]["PublicType"].ToString().Trim() != "1")
                {
                    MessageBox.Show("只有公有策略才可以复制!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            }
           
            SelectUserDialog dlg = new SelectUserDialog();
            dlg.TemplateUser = userid;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // RightTable holds the target users chosen in the dialog. An empty view stops the
                // copy before CopyStrategyInfoForm opens.
                DataView users = dlg.RightTable.DefaultView;
                if (users.Count == 0)
                {
                    MessageBox.Show("请选择用户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                CopyStrategyInfoForm dlg2 = new CopyStrategyInfoForm();
                string currentUserID = this.dataGridViewUserList.SelectedCells[0].Value.ToString().Trim();
                dlg2.UserIDTemplate = currentUserID;
                dlg2.DVUsers = users;
                // Passes every selected PSV row to the copy form, although only the first row's
                // strategy had its PublicType checked above.
                dlg2.DrsPSV = this.dataGridViewPSV.SelectedRows;
                dlg2.ShowDialog();
            }
        }

        /// <summary>
        /// Handles each selected binding row in turn. It sends a status request, waits for a
        /// status, and skips the row on timeout or when the status is 1 (started). Otherwise it
        /// runs FastTransactionWinzard in Edit mode from step 1 and writes the wizard's results
        /// back into the row.
        /// </summary>
        private void buttonStrategyUpgrade_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPSV.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择要升级的策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dr in this.dataGridViewPSV.SelectedRows)
            {

                FastTransactionWinzard dlg = new FastTransactionWinzard();
                // The user comes from the user grid's first selected row and is the same on every
                // iteration.
                string userid = this.dataGridViewUserList.SelectedRows[0].Cells[0].Value.ToString();
                dlg.CurrentUserID = userid;
                dlg.PortfolioID = dr.Cells["PortfolioID"].Value.ToString().Trim();
                dlg.PortfolioName = dr.Cells["PortfolioCode"].Value.ToString().Trim();
                dlg.StrategyID = dr.Cells["StrategyID"].Value.ToString().Trim();
                dlg.StrategyName = dr.Cells["StrategyName"].Value.ToString().Trim();
                // Cell.Value still holds the full "version_type" string, because CellFormatting
                // changes only the displayed value. The wizard and the status key therefore both
                // receive the suffix.
                dlg.StrategyVersion = dr.Cells["SVNVersion"].Value.ToString().Trim();
                dlg.Step = 1;
                dlg.ActionType = StrategyManagerActionType.Edit;
                string sql = string.Format(" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", EscapeSql(dlg.StrategyID));
                DataTable dtStarategeTable = this.m_DTSStrategyListTableAccess.QueryTableSyncDBData_ByClient(CallBackClass.ClientSession, sql);
                // StrategyOwnerID stays unset when the strategy has no DTSStrategyListTable row.
                if (dtStarategeTable.Rows.Count > 0)
                    dlg.StrategyOwnerID = dtStarategeTable.Rows[0]["UserID"].ToString();
                // A control call with operate type -1 comes before the poll below. The poll waits
                // for a status entry under this exact portfolio/strategy/version key.
                StrategyControl(-1, dlg.PortfolioID, dlg.StrategyID, dlg.StrategyVersion);

                CallBackClass.PSV temp = new CallBackClass.PSV();
                temp.portfolioID = dlg.PortfolioID;
                temp.strategyID = dlg.StrategyID;
                temp.versionID = dlg.StrategyVersion;
                int status = 0;
                DateTime st = DateTime.Now;
                bool isOververTime = false;
                // Checks every 100 ms. Example: if GetOverTimeSecond returns 10, the dictionary is
                // checked about 100 times before the timeout message appears.
                while (true)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(temp))
                    {
                        // The status is read under the dictionary lock. If the read throws, the
                        // error is logged, the status is reset to 0 and polling continues.
                        try
                        {
                            lock (CallBackClass.SsStatusDic)
                            {
                                status = CallBackClass.SsStatusDic[temp].SsStatus;
                            }

                            break;
                        }
                        catch (Exception ee)
                        {
                            SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ee);
                            status = 0;
                        }

                    }

                    Thread.Sleep(100);
                    TimeSpan ts = DateTime.Now - st;
                    if (ts.TotalSeconds >= CommonData.GetOverTimeSecond())
                    {
                        isOververTime = true;
                        MessageBox.Show(string.Format("交易方案:{0},策略:{1},版本号:{2}查询策略启动状态超时!", dlg.PortfolioName, dlg.StrategyName, dlg.StrategyVersion), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                }
                // On timeout this row is skipped and the remaining selected rows are still
                // handled.
                if (isOververTime)
                {
                    continue;
                }
                
                // Only status 1 blocks the upgrade. Statuses 0, 2, 3 or any other value let the
                // wizard open.
                if (status == 1)
                {
                    MessageBox.Show(string.Format("交易方案:{0},策略:{1},版本号:{2}已启动，不允许升级!", dlg.PortfolioName, dlg.StrategyName, dlg.StrategyVersion), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    continue;
                }
                
                // The wizard may change the portfolio, strategy or version, so its final values
                // are written back into the grid row.
                dlg.ShowDialog();
                dr.Cells["PortfolioID"].Value = dlg.PortfolioID;
                dr.Cells["PortfolioCode"].Value = dlg.PortfolioName;
                dr.Cells["StrategyID"].Value = dlg.StrategyID;
                dr.Cells["StrategyName"].Value = dlg.StrategyName;
                dr.Cells["SVNVersion"].Value = dlg.StrategyVersion;
            }
            // Repaints the grid so CellFormatting re-splits the versions written back by the
            // wizard.
            this.dataGridViewPSV.Refresh();
        }
        /// <summary>
        /// Forwards the request to the ControlSSInstance singleton with trimmed IDs and the current
        /// OwnerID, not the user chosen in the grid. Exceptions are caught and logged at Debug
        /// level only, so callers carry on as if the request had been sent.
        /// </summary>
        public void StrategyControl(int operateType, string portfolioID, string strategyID, string versionID)
        {
            try
            {
                ControlSSInstance.GetInstance().ControlSSMethod(operateType, portfolioID.Trim(), strategyID.Trim(), versionID.Trim(), CallBackClass.OwnerID.Trim());
                log.Debug(string.Format("StrategyControl ! PortfolioID = {0} ,StrategyID = {1}, SVNVersionID = {2} ,operateType = {3} \r\n", portfolioID, strategyID, versionID, operateType));
            }
            catch (Exception ex)
            {
                string tempLog = "\r\nOperatorType:" + operateType + "PortfolioID:" + portfolioID.Trim() + "StrategyID:" + strategyID.Trim() + "VersionID:" + versionID.Trim();
                log.Debug("StrategyControl出现错误，日志将提供详细内容:" + ex.Message + "/r/n 参数：" + tempLog);
            }
        }

        /// <summary>
        /// Builds an untrimmed key and reads the status under the dictionary lock. A key that is
        /// missing leaves status 0, which maps to the unknown text.
        /// </summary>
        public string GetControlSSStatus(string portfolioID, string strategyID, string versionID)
        {
            CallBackClass.PSV psvParam = new CallBackClass.PSV();
            psvParam.portfolioID = portfolioID;
            psvParam.strategyID = strategyID;
            psvParam.versionID = versionID;
            int status = 0;
            lock (CallBackClass.SsStatusDic)
            {
                if (CallBackClass.SsStatusDic.ContainsKey(psvParam))
                {
                    status = CallBackClass.SsStatusDic[psvParam].SsStatus;
                }
            }
            string ssStatus = this.GetStrategyStatus(status);
            return ssStatus;
        }

        /// <summary>
        /// Maps 1 to started and 2 to stopped, and both 0 and 3 to unknown. Any other code, e.g. 5,
        /// gives an empty string.
        /// </summary>
        private string GetStrategyStatus(int status)
        {
            string ssStatus = string.Empty;
            switch (status)
            {
                case 1:
                    ssStatus = "启动";
                    break;

                case 2:
                    ssStatus = "停止";
                    break;

                case 0:
                case 3:
                    ssStatus = "<未知>";
                    break;
            }
            return ssStatus;
        }

        /// <summary>
        /// Only logs the close; no cleanup is done here.
        /// </summary>
        private void MainFastForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        /// <summary>
        /// Unbinds each selected binding row after confirmation. The sequence is: send a ControlSS
        /// status request, poll for a status, and if the status is 1 stop the strategy once the
        /// operator agrees. Finally RemovePortfolioStrategy is called. A timeout or a refusal skips
        /// just that row.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPSV.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择要解除绑定的策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dr in this.dataGridViewPSV.SelectedRows)
            {
                // Every row uses the user from the first selected row of the user grid.
                string userID = this.dataGridViewUserList.SelectedRows[0].Cells[0].Value.ToString().Trim();      //0
                string portfolioID = dr.Cells["PortfolioID"].Value.ToString().Trim();
                string strategyID = dr.Cells["StrategyID"].Value.ToString().Trim();
                // This is the raw "version_type" value. SendDeletePSV2SSManager later splits it
                // into version and release type.
                string versionID = dr.Cells["SVNVersion"].Value.ToString().Trim();
                string portfolioName = dr.Cells["PortfolioCode"].Value.ToString().Trim();
                string strategyName = dr.Cells["StrategyName"].Value.ToString().Trim();
                // Answering No returns from the whole handler, so the rows after this one are not
                // processed either.
                if (MessageBox.Show(string.Format("你是否要解除当前交易方案名:'{0}',交易策略名:'{1}'的绑定?", portfolioName, strategyName), CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Operate type 0 is sent with the grid user's ID, while StrategyControl always
                // sends OwnerID.
                CallBackClass.ControlSS(0, portfolioID, strategyID, versionID, userID);

                CallBackClass.PSV temp = new CallBackClass.PSV();
                temp.portfolioID = portfolioID;
                temp.strategyID = strategyID;
                temp.versionID = versionID;
                int status = 0;
                DateTime st = DateTime.Now;
                bool isOververTime = false;
                while (true)
                {
                    if (CallBackClass.SsStatusDic.ContainsKey(temp))
                    {
                        try
                        {
                            lock (CallBackClass.SsStatusDic)
                            {
                                status = CallBackClass.SsStatusDic[temp].SsStatus;
                            }

                            break;
                        }
                        catch (Exception ee)
                        {
                            SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ee);
                            status = 0;
                        }

                    }

                    Thread.Sleep(100);
                    TimeSpan ts = DateTime.Now - st;
                    if (ts.TotalSeconds >= CommonData.GetOverTimeSecond())
                    {
                        MessageBox.Show(string.Format("交易方案:{0},策略:{1},版本号:{2}查询策略启动状态超时!", portfolioName, strategyName, versionID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        isOververTime = true;
                        break;
                    }

                    // Unlike the upgrade poll, this one resends the request after every 100 ms
                    // wait until a status appears or the timeout is reached.
                    CallBackClass.ControlSS(0, portfolioID, strategyID, versionID, userID);
                }
                if (isOververTime)
                {
                    continue;
                }

                //查询是否已启动
                if (status == 1)
                {
                    // Only Yes continues. No and Cancel both skip this row and move on to the
                    // next.
                    if (MessageBox.Show(string.Format("交易方案:{0},策略:{1},版本号:{2}为启动状态，你要停止该策略并解除绑定吗?", portfolioName, strategyName, versionID),
                                        CommonClass.DtsMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        continue;
                    }
                    // Operate type 2 is sent, and removal follows at once without another status
                    // poll.
                    StrategyControl(2, portfolioID, strategyID, versionID);
                }
                
                // Also reached for any status other than 1, such as stopped or unknown.
                RemovePortfolioStrategy(userID, portfolioID, strategyID, versionID);
            }
        }

        /// <summary>
        /// Sends a G39 request and stops quietly on a null response, or shows the reject reason
        /// when ResponseType is not "1". It then refreshes CommonData.PortfolioStrategyDT for the
        /// user and deletes the schedule rows. If that delete fails the method stops there, even
        /// though G39 already succeeded. Otherwise it clears the cached parameters and deletes the
        /// layout, instance, permission and portfolio rows. It also notifies SSManager, removes a
        /// module item through the web service and rebinds the grid. Any exception is logged and
        /// shown to the operator.
        /// </summary>
        private void RemovePortfolioStrategy(string userID, string portfolioID, string strategyID, string versionID)
        {
            try
            {
                LuaFrameWork.SCSMessage.G39 scsMsg = new LuaFrameWork.SCSMessage.G39();
                scsMsg.MessageType = "G39";
                scsMsg.UserID = userID;
                scsMsg.PortfolioID = portfolioID;
                scsMsg.CodeID = strategyID;
                scsMsg.VersionID = versionID;

                scsMsg.SendMsg();
                // A response of another message type also becomes null after the cast and ends the
                // method without a message.
                scsMsg = scsMsg.GetResponse() as LuaFrameWork.SCSMessage.G39;
                if (scsMsg == null)
                {
                    return;
                }

                if (scsMsg.ResponseType != "1")
                {
                    MessageBox.Show("解除绑定失败！\r\n" + CommonClass.getMappingString(scsMsg.RejectReason) + "：" + scsMsg.Details, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DTSUserPortfolioStrategyTable portfolioTable = new DTSUserPortfolioStrategyTable();
                string condition = " UserID='" + EscapeSql(userID) + "'";
                // The cached binding table is reloaded before the delete statements below run.
                CommonData.PortfolioStrategyDT = portfolioTable.QueryTableSyncDBData(CallBackClass.ClientSession, condition);
                //删除调度表
                DTSStrategyScheduleTableAccess dssta = new DTSStrategyScheduleTableAccess();
                string strCondition = string.Format("delete DTSStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'", EscapeSql(portfolioID), EscapeSql(strategyID), EscapeSql(versionID));
                // Only this delete's result is checked. The results of the later layout, instance,
                // permission and portfolio deletes are ignored.
                bool existQuery = dssta.ModifyTableSyncDBLib(CallBackClass.ClientSession, strCondition, "3");
                if (!existQuery)
                {
                    MessageBox.Show("删除策略日程失败！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    lock (CallBackClass.SSParameters)
                    {
                        // The key uses the IDs echoed back in the G39 response. Example: portfolio
                        // P1, code S9 and version 1234_1 give the key "P1#S9#1234_1".
                        string ssKey = string.Format("{0}#{1}#{2}", scsMsg.PortfolioID, scsMsg.CodeID, scsMsg.VersionID);
                        if (CallBackClass.SSParameters.ContainsKey(ssKey))
                        {
                            CallBackClass.SSParameters.Remove(ssKey);
                        }
                    }


                    //删除策略布局表
                    DTSUserLayoutTableAccess layoutTable = new DTSUserLayoutTableAccess();
                    // Deletes every layout row of the user whose text contains "SM", the portfolio
                    // ID and the strategy ID anywhere in it. The version is not part of the match,
                    // so layouts for other versions of the same pair are removed as well.
                    condition = string.Format("Delete DTSUserLayoutTable where UserID = '{0}' and Layout like '%{1}%' and Layout like '%{2}%' and Layout like '%{3}%'",
                                               EscapeSql(userID), "SM", EscapeSql(scsMsg.PortfolioID), EscapeSql(scsMsg.CodeID));

                    layoutTable.ModifyTableSyncDBLib(CallBackClass.ClientSession, condition, "2");

                    //删除启动表
                    StrategyInstanceTableAccess startTable = new StrategyInstanceTableAccess();
                    condition = string.Format("DELETE StrategyInstanceTable " +
                                                     "WHERE PortfolioID ='{0}' AND StrategyID ='{1}' AND UserID ='{2}' AND VersionID ='{3}'",
                                             EscapeSql(scsMsg.PortfolioID), EscapeSql(scsMsg.CodeID), EscapeSql(userID), EscapeSql(scsMsg.VersionID));
                    startTable.ModifyTableSyncDBLib(CallBackClass.ClientSession, condition, "3");

                    DTSPublicStrategePermissibleTableAccess strategyLoadVersionTable = new DTSPublicStrategePermissibleTableAccess();
                    // Permissions are removed by strategy and dealer only, so they go for every
                    // portfolio and version that pairs this user with the strategy.
                    condition = string.Format("delete from DTSStrategyPermissibleTable where " +
                                                 "StrategyID = '{0}'" +
                                                 "and PermitDealerID='{1}' ", EscapeSql(scsMsg.CodeID), EscapeSql(userID));
                    strategyLoadVersionTable.ModifyTableSyncDBLib(CallBackClass.ClientSession, condition, "4");
                    
                    // The key here is built from trimmed IDs, unlike the untrimmed key used for
                    // SSParameters.
                    CallBackClass.RemoveNeedEnforceControlSS(new CallBackClass.PSV() { portfolioID = scsMsg.PortfolioID.Trim(), strategyID = scsMsg.CodeID.Trim(), versionID = scsMsg.VersionID.Trim() });
                    ThreadStart ts2 = null;
                    if (ts2 == null)
                    {
                        ts2 = (() => { SendDeletePSV2SSManager(scsMsg.PortfolioID, scsMsg.CodeID, scsMsg.VersionID); });
                    }
                    // SSManager notification can poll indefinitely, so it runs on a background
                    // thread. The thread does not keep the process alive, and the lambda captures
                    // the response's IDs.
                    Thread ssManagerThread = new Thread(ts2);
                    ssManagerThread.IsBackground = true;
                    ssManagerThread.Start();
                    //删除指定交易方案表
                    PortfolioTableAccess protfolioTable = new PortfolioTableAccess();
                    // Deletes the user's row for the whole portfolio by portfolio ID, not only
                    // this strategy's binding.
                    condition = string.Format("Delete From DTSPortfolioTable Where UserID = '{0}' and PortfolioID = '{1}'", EscapeSql(userID), EscapeSql(portfolioID));
                    protfolioTable.ModifyTableSyncDBLib(CallBackClass.ClientSession, condition, "3");

                    // Errors from the web-service delete are logged at Info level and do not stop
                    // the success message or the rebind.
                    try
                    {
                        WebServices4SM wss = WebServices4SM.Instance;
                        try
                        {
                            string sql2 = string.Format("Delete from gdts_module_item_dtsuser where DTSUserID = '{0}' and PortfolioID_L2C = '{1}' and TemplateStrategyID = '{2}' and TemplateVersionID = '{3}'", EscapeSql(userID), EscapeSql(portfolioID), EscapeSql(strategyID), EscapeSql(versionID));
                            WebServices4SM.MainInterface.Execute(sql2);
                        }
                        catch (Exception e2)
                        {
                            log.Info(e2);
                        }

                    }
                    catch (Exception e3)
                    {
                        log.Info(e3);
                    }

                    MessageBox.Show("解除绑定成功！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Re-queries the bindings so the removed row disappears from the grid.
                    BindCurrentUserPSV(userID);
                }
            }
            catch (Exception err)
            {
                log.Error(err);
                MessageBox.Show(err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Sends a StrategyDelEvent in-event to the SSManager strategy. The version must split into
        /// exactly two parts, e.g. "1234_1" becomes VersionID 1234 and PublicType 1, while "1234"
        /// returns without sending anything. If SSManager has no status entry yet, one is inserted
        /// under the lock and SSManager is started, so concurrent calls start it only once. The
        /// method then waits for a session to exist before sending.
        /// </summary>
        private void SendDeletePSV2SSManager(string portfolioID, string strategyID, string versionID)
        {
            string newSvnVid = "";
            string newReleaseNo = "";
            string[] tmps = versionID.Split('_');
            if (tmps.Length == 2)
            {
                newSvnVid = tmps[0];
                newReleaseNo = tmps[1];
            }
            else
            {

                return;
            }
            ControlSSInstance.ControlSSBean ssBean = new LuaFrameWork.ControlSSInstance.ControlSSBean();

            ssBean.InEventPortfolioID = CallBackClass.SSManager_PortfolioID;
            ssBean.InEventStrategyID = CallBackClass.SSManager_StrategyID;
            ssBean.InEventVersionID = CallBackClass.SSManager_VersionID;
            ssBean.InEventEventID = "StrategyDelEvent";
            ssBean.EventID = "";
            ssBean.InEventCharDic["PortfolioID"] = portfolioID;
            ssBean.InEventCharDic["StrategyID"] = strategyID;
            ssBean.InEventCharDic["VersionID"] = newSvnVid;
            ssBean.InEventCharDic["PublicType"] = newReleaseNo;

            CallBackClass.PSV tmpPSC = new CallBackClass.PSV();
            tmpPSC.portfolioID = CallBackClass.SSManager_PortfolioID;
            tmpPSC.strategyID = CallBackClass.SSManager_StrategyID;
            tmpPSC.versionID = CallBackClass.SSManager_VersionID;

            IntPtr newSsSession = IntPtr.Zero;
            lock (CallBackClass.SsStatusDic)
            {
                if (!CallBackClass.SsStatusDic.ContainsKey(tmpPSC))
                {
                    SSInfo ssInfo = new SSInfo();
                    CallBackClass.SsStatusDic[tmpPSC] = ssInfo;
                    CallBackClass.ControlSS(0, CallBackClass.SSManager_PortfolioID, CallBackClass.SSManager_StrategyID, CallBackClass.SSManager_VersionID, CallBackClass.SSManager_UserID);
                }
            }
            // Checks every 200 ms. It gives up only when SSManager reports status 2; otherwise it
            // waits until a non-zero session appears.
            while (newSsSession == IntPtr.Zero)
            {
                Thread.Sleep(200);
                SSInfo ssInfo = CallBackClass.SsStatusDic[tmpPSC];
                newSsSession = ssInfo.SsSession;
                if (ssInfo.SsStatus == 2)
                {
                    log.Info("SSManager没有启动！");
                    return;
                }
            }

            // The event goes through the session found above, which ties it to the running
            // SSManager instance.
            ssBean.Session = newSsSession;
            CallBackClass.GetRequestID();
            ControlSSInstance.GetInstance().SendInEvent(ssBean);
        }

        private string GetSSManagerVersion(string portfolioID, string strategyID)
        {
            DTSUserPortfolioStrategyTable proxy = new DTSUserPortfolioStrategyTable();
            string condition = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", EscapeSql(portfolioID), EscapeSql(strategyID), "_1");
            DataTable dt = proxy.QueryTableSyncDBData(CallBackClass.ClientSession, condition);
            if (dt.Rows.Count > 0)
            {
                if (portfolioID == CallBackClass.SSManager_PortfolioID
                    && strategyID == CallBackClass.SSManager_StrategyID)
                {
                    CallBackClass.SSManager_UserID = dt.Rows[0]["UserID"].ToString().Trim();
                }
                return dt.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clicking a header sorts the grid, which can change the selected row, so the bindings are
        /// reloaded for whichever user is selected after the sort.
        /// </summary>
        private void dataGridViewUserList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewUserList_CurrentCellChanged(null, null);
        }
    }
}
