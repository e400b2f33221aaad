/*
 * Shows the users the current owner may access and, for the selected user, either their L2C
 * strategies from the user-portfolio-strategy tables or their VM strategies from the web service
 * with passwords taken from gdts_strategy. The grids show only whether each password is set, never
 * the password itself. Each user's strategy table is loaded once, on first view, into
 * m_UserList4L2C or m_UserList4vm, and isShowL2CListBtnselected decides which grid and which cache
 * every handler uses. Clearing a password blanks the cached cell and leaves the row Modified, and
 * saving (from the button or on close) sends one update per Modified row and then accepts the
 * changes. On close the cached tables are disposed and both dictionaries are set to null.
 */
using System;
using StrategyMonitor.Server;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using LuaFrameWork;
using DataAccess.Data;
using VELRITOR;

namespace RaltaVo.Dialogs.Fast
{
    public partial class UserPSVPasswordManagerForm : BaseDialog
    {
        /// <summary>
        /// One logger per declaring type, used for load, close and password-clearing traces.
        /// </summary>
        protected readonly log4net.ILog log =
            log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Used only by BindingUserList to run userAccessSql through the client session.
        /// </summary>
        private DataAccess.Data.UserTableAccess dbAccess = new DataAccess.Data.UserTableAccess();

        private DataTable m_dtLayoutItem = new DataTable();//保存当前用户下的所有布局记录
        /// <summary>
        /// GetPageName searches this table by PortfolioID and StrategyID; InitLayoutItemTable gives
        /// it its columns at load.
        /// </summary>
        private DataTable m_dtLayoutTemp = new DataTable();//保存当前用户下的所有PSV所对应的布局id
        private DataTable m_dtLayoutStyle = new DataTable();//布局表，保存当前用户下每一页的布局ID及名称
        /// <summary>
        /// Replaced on every BindingUserList call and bound directly as the user grid's data
        /// source.
        /// </summary>
        private DataTable m_UserTableInfo = new DataTable();

        DataAccess.Data.DTSStrategyListTableAccess m_DTSStrategyListTableAccess = new DataAccess.Data.DTSStrategyListTableAccess();

        /// <summary>
        /// True means the L2C grid and cache are active, false the VM ones. The load handler sets
        /// it through ShowL2CListBtn_Click, so the form always opens in L2C mode.
        /// </summary>
        private bool isShowL2CListBtnselected = true;

        /// <summary>
        /// {0} is filled with the owner ID in all three places. The query returns every user in the
        /// owner's access list except the owner, plus the owner's own row. For example, owner A
        /// with access rows B, C and A yields A, B and C, each exactly once.
        /// </summary>
        private string userAccessSql = "select u.UserID,u.UserName,u.Password,u.UserType from UserTable u where u.UserID in (select AccessUserID from UserAccessTable where UserID = '{0}' and AccessUserID != '{0}') or u.UserID = '{0}'";

        /// <summary>
        /// Both caches are keyed by the trimmed UserID and keep each table until the form closes.
        /// Switching users therefore neither reloads data nor loses cleared passwords that are not
        /// yet saved.
        /// </summary>
        private Dictionary<string, DataTable> m_UserList4vm = new Dictionary<string, DataTable>();
        private Dictionary<string, DataTable> m_UserList4L2C = new Dictionary<string, DataTable>();

        public UserPSVPasswordManagerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal, for example
        /// O'Brien becomes O''Brien. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// ShowL2CListBtn_Click runs while the user grid is still empty, so its rebind returns
        /// early and only sets the mode. BindingUserList then selects the first user and loads that
        /// user's strategies. InitLayoutItemTable runs last and only once.
        /// </summary>
        private void UserShortCutPSVManagerForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            ShowL2CListBtn_Click(null,null);
            // Keeps each grid to its designer columns, so the extra columns of the bound tables
            // are not added on binding.
            dataGridViewPSV4VM.AutoGenerateColumns = false;
            dataGridViewPSV4L2C.AutoGenerateColumns = false;

            this.Text = "用户交易策略密码管理(" + CallBackClass.HostName + ")";
            // Only owner type "5" gets the clear and save buttons. For any other owner the form is
            // view-only.
            if (CallBackClass.OwnerType == "5")
            {
                buttonShow.Visible = true;
                buttonSave.Visible = true;
            }
            else
            {
                buttonShow.Visible = false;
                buttonSave.Visible = false;
            }
            CommonClass.SetFormIcon(this);         
            BindingUserList();
            InitLayoutItemTable();
        }

        /// <summary>
        /// Registers an empty table for the user before loading, so even an early return leaves a
        /// cache entry that the selection handler can index. Strategies come from the web service
        /// and are merged into that table. Passwords are then copied in from gdts_strategy by
        /// matching StrategyGUID.
        /// </summary>
        private void GetPortfolioInfo(string userid)
        {
            DataTable dtTemp = new DataTable();
            m_UserList4vm[userid] = dtTemp;
            string strSql = @"select StrategyGUID, Password from gdts_strategy where DTSUserID = '{0}'";
            if (!string.IsNullOrEmpty(userid))
            {
                // Runs only for a non-empty user ID; otherwise the table stays empty apart from
                // the Password column added below.
                DataTable dtPortfolioInfo = WebServiceHelper.GetInstance().GDTSUpGetAvailableStrategy(userid, 62, "CreateTime", "DESC");
                dtTemp.Merge(dtPortfolioInfo);
            }
            //在shell服务器上的密码
            if (!dtTemp.Columns.Contains("Password"))
            {
                // The web service result may lack a Password column, so one is added here. The
                // formatter and ClearPSVPwd both read and write it.
                dtTemp.Columns.Add("Password");
            }
            DataSet ds = WebServiceHelper.GetInstance().Query(string.Format(strSql, EscapeSql(userid)));
            // If the password query returns nothing, the loaded rows keep empty passwords and
            // every row shows as not set.
            if (ds == null || ds.Tables.Count == 0)
            {
                log.Info("没有找到vm策略信息！");
                return;
            }
            foreach (DataRow dr in dtTemp.Rows)
            {
                if (dr["StrategyGUID"] != null)
                {
                    string strategyguid = dr["StrategyGUID"] == null ? string.Empty : dr["StrategyGUID"].ToString().Trim();
                    // If several gdts_strategy rows share a GUID, only the first match supplies
                    // the password.
                    DataRow[] drTemp = ds.Tables[0].Select(string.Format("StrategyGUID = '{0}'", strategyguid));

                    if (drTemp != null && drTemp.Length > 0)
                    {
                        string password = drTemp[0]["Password"] == null ? string.Empty : drTemp[0]["Password"].ToString();
                        dr["Password"] = password;
                    }
                }
            }
            // Without this, every copied password would leave its row Modified, and the next save
            // would blank all of them.
            dtTemp.AcceptChanges();
        }

        /// <summary>
        /// 初始化记录用户当前布局的DataTable
        /// </summary>
        private void InitLayoutItemTable()
        {//保存当前用户下的所有布局 
            // Columns are added once at load. A second call would throw, because DataTable rejects
            // duplicate column names.
            m_dtLayoutItem.Columns.Add("LayoutName");
            m_dtLayoutItem.Columns.Add("PortfolioID");
            m_dtLayoutItem.Columns.Add("PortfolioCode");
            m_dtLayoutItem.Columns.Add("StrategyID");
            m_dtLayoutItem.Columns.Add("StrategyName");
            m_dtLayoutItem.Columns.Add("SVNVersion");
            //保存当前用户下的所有PSV所对应的布局id 
            m_dtLayoutTemp.Columns.Add("LayoutID");
            m_dtLayoutTemp.Columns.Add("PortfolioID");
            m_dtLayoutTemp.Columns.Add("StrategyID");
            m_dtLayoutTemp.Columns.Add("SVNVersion");
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        private void BindingUserList()
        {
            // The owner ID is escaped before it is put into all three placeholders of
            // userAccessSql.
            m_UserTableInfo = dbAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, string.Format(userAccessSql, EscapeSql(CallBackClass.OwnerID)), "_UserTable", null);
            dataGridViewUserList.DataSource = m_UserTableInfo;

            if (dataGridViewUserList.Rows.Count > 0)
            {
                // Selects the first row, then calls the handler directly so the first user's
                // strategies load without waiting for a grid event.
                dataGridViewUserList.Rows[0].Selected = true;

                dataGridViewUserList_CurrentCellChanged(null, null);
            }
        }

        /// <summary>
        /// Also called with null arguments by both mode buttons, the header click and
        /// BindingUserList to rebind. It unbinds the hidden grid, loads the selected user's table
        /// if it is not cached, and binds its DefaultView.
        /// </summary>
        private void dataGridViewUserList_CurrentCellChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, for example while the user grid is still
            // unbound during form load.
            if (dataGridViewUserList.SelectedRows.Count == 0)
            {
                return;
            }

            // Trimmed so the key matches the cache keys used by ClearPSVPwd.
            string UserID = dataGridViewUserList.SelectedRows[0].Cells["dgvUserID"].Value.ToString().Trim();
            if (isShowL2CListBtnselected)
            {
                dataGridViewPSV4VM.DataSource = null;
                if (!m_UserList4L2C.ContainsKey(UserID))
                {
                    GetAllAccessUserPSV(UserID);
                }
                DataTable dtTemp2 = m_UserList4L2C[UserID];
                // The grid is bound to the cached table's view, so changes made by ClearPSVPwd
                // appear without reloading.
                dataGridViewPSV4L2C.DataSource = dtTemp2.DefaultView;
            }
            else
            {
                dataGridViewPSV4L2C.DataSource = null;
                if (!m_UserList4vm.ContainsKey(UserID))
                {
                    GetPortfolioInfo(UserID);
                }
                DataTable dtTemp = m_UserList4vm[UserID];
                dataGridViewPSV4VM.DataSource = dtTemp.DefaultView;
            }
        }

        /// <summary>
        /// Joins portfolio, user-portfolio-strategy and strategy-list rows for one user. Portfolios
        /// typed 'VMLua' are left out, and those with a NULL type are kept. AcceptChanges makes
        /// every loaded row Unchanged, so only later clears count as Modified.
        /// </summary>
        private void GetAllAccessUserPSV(string userID)
        {
            ShortcutStrategyAccess sa = new ShortcutStrategyAccess();
            string psvSql = @"SELECT B.UserID,A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion,B.IsInTradeMenu,B.Password FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ON A.PortfolioID = B.PortfolioID INNER JOIN DTSStrategyListTable D ON D.StrategyID = B.StrategyID where  B.UserID = '{0}' and (A.PortfolioType <> 'VMLua' OR A.PortfolioType is NULL)";
            DataTable dtTemp = sa.GetShortCutDBData(CallBackClass.ClientSession, string.Format(psvSql, EscapeSql(userID)));
            m_UserList4L2C[userID] = dtTemp;
            dtTemp.AcceptChanges();
        }        

        /// <summary>
        /// Finds the first layout-temp row for the portfolio and strategy, then the layout-style
        /// row with its LayoutID. It returns that row's LayoutName, or "" when either lookup finds
        /// nothing.
        /// </summary>
        private string GetPageName(string portfolioID, string strategyID, string versionID)
        {
            DataRow[] drTemp = m_dtLayoutTemp.Select(string.Format("PortfolioID='{0}' AND StrategyID='{1}'", portfolioID, strategyID));
            if (drTemp.Length == 0)
            {
                return "";

            }
            DataRow[] drLayoutTemp = m_dtLayoutStyle.Select(string.Format("LayoutID='{0}'", drTemp[0]["LayoutID"]));
            if (drLayoutTemp.Length == 0)
            {
                return "";
            }
            return drLayoutTemp[0]["LayoutName"].ToString();
        }

        /// <summary>
        /// Changes only the displayed value of the L2C password column; the bound data keeps the
        /// real value. Null, empty or whitespace shows "未设置" and anything else shows "已设置". The
        /// single space written by a save also trims to "" and shows as not set.
        /// </summary>
        private void dataGridViewPSV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridViewPSV4L2C.Columns["ColumnPassword"].Index)
            {
                if (e.Value == null)
                {
                    e.Value = "未设置";
                    return;
                }

                if (e.Value.ToString().Trim() == "")
                {
                    e.Value = "未设置";
                }
                else
                {
                    e.Value = "已设置";
                }
            }
        }

        /// <summary>
        /// Same display rule for the VM grid's Password4VM column, so an actual password is never
        /// drawn in either grid.
        /// </summary>
        private void dataGridViewPSV4VM_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridViewPSV4VM.Columns["Password4VM"].Index)
            {
                if (e.Value == null)
                {
                    e.Value = "未设置";
                    return;
                }

                if (e.Value.ToString().Trim() == "")
                {
                    e.Value = "未设置";
                }
                else
                {
                    e.Value = "已设置";
                }
            }
        }

        /// <summary>
        /// Passes the trimmed IDs and the trimmed owner ID to ControlSSMethod. Any exception is
        /// caught and logged at debug level without being rethrown, so the caller cannot see a
        /// failure.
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
                string strParam = string.Format("\r\nOperatorType:{0}PortfolioID:{1}StrategyID:{2}VersionID:{3}",
                                        operateType, portfolioID.Trim(), strategyID.Trim(), versionID.Trim());
                log.Debug("StrategyControl出现错误，日志将提供详细内容:" + ex.Message + "/r/n 参数：" + strParam);
            }
        }

        /// <summary>
        /// Builds the PSV key and reads the shared status dictionary under its lock. A missing key
        /// leaves status at 0, which maps to "&lt;未知&gt;".
        /// </summary>
        public string GetControlSSStatus(string portfolioID, string strategyID, string versionID)
        {
            CallBackClass.PSV SsStatusKey;
            SsStatusKey.portfolioID = portfolioID;
            SsStatusKey.strategyID = strategyID;
            SsStatusKey.versionID = versionID;
            int status = 0;
            lock (CallBackClass.SsStatusDic)
            {
                if (CallBackClass.SsStatusDic.ContainsKey(SsStatusKey))
                {
                    status = CallBackClass.SsStatusDic[SsStatusKey].SsStatus;
                }
            }

            return GetStrategyStatus(status);
        }

        /// <summary>
        /// Maps 0 and 3 to "&lt;未知&gt;", 1 to "启动" and 2 to "停止". Any other value returns
        /// string.Empty.
        /// </summary>
        private string GetStrategyStatus(int status)
        {
            string result = string.Empty;
            switch (status)
            {
                case 0:
                case 3:
                    result = "<未知>";
                    break;
                case 1:
                    result = "启动";
                    break;
                case 2:
                    result = "停止";
                    break;
            }
            return result;
        }
        
        private void MainFastForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        /// <summary>
        /// In LIKE, '_' is a single-character wildcard, so '%_1' matches any SVNVersion of two or
        /// more characters ending in 1, such as "abc_1" and also "21". The first row's version is
        /// returned, or "" if no row matches. When the IDs equal the configured SSManager pair,
        /// that row's UserID is also stored in CallBackClass.
        /// </summary>
        private string GetSSManagerVersion(string portfolioID, string strategyID)
        {
            DataAccess.Data.DTSUserPortfolioStrategyTable UserPortfolioStrategyTable = new DataAccess.Data.DTSUserPortfolioStrategyTable();
            string versionFilter = "";
            versionFilter = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", EscapeSql(portfolioID), EscapeSql(strategyID), "_1");

            DataTable dtTemp = UserPortfolioStrategyTable.QueryTableSyncDBData(CallBackClass.ClientSession, versionFilter);
            if (dtTemp.Rows.Count > 0) //可能一个portfolio和strategy有多个SSManager版本，选择第一个
            {
                if (portfolioID == CallBackClass.SSManager_PortfolioID && strategyID == CallBackClass.SSManager_StrategyID)
                {
                    CallBackClass.SSManager_UserID = dtTemp.Rows[0]["UserID"].ToString().Trim();
                }
                return dtTemp.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// Requires at least one selected row in the grid of the current mode and asks for
        /// confirmation. ClearPSVPwd changes only the cached rows; nothing is written until a save.
        /// </summary>
        private void buttonShow_Click(object sender, EventArgs e)
        {
            if (isShowL2CListBtnselected)
            {
                if (dataGridViewPSV4L2C.SelectedRows.Count == 0)
                {
                    MessageBox.Show("请选择要设置的策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                if (dataGridViewPSV4VM.SelectedRows.Count == 0)
                {
                    MessageBox.Show("请选择要设置的策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            DialogResult result1 = MessageBox.Show("是否清空当前选中记录的密码？", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result1 == DialogResult.Yes)
            {
                ClearPSVPwd();
            }
        }

        /// <summary>
        /// For each selected grid row, finds the matching cached row and sets its Password to "".
        /// That marks the row Modified, which the save and close paths look for. The grid is then
        /// rebound to the same view.
        /// </summary>
        private void ClearPSVPwd()
        {
            DataRow[] rows = null;           
            if (isShowL2CListBtnselected)
            {
                DataTable dtTemp = m_UserList4L2C[dataGridViewUserList.SelectedRows[0].Cells["dgvUserID"].Value.ToString().Trim()];
                foreach (DataGridViewRow dgvrow in dataGridViewPSV4L2C.SelectedRows)
                {
                    // L2C rows are matched on portfolio, strategy, version and the selected user.
                    // Only the first match is cleared.
                    rows = dtTemp.Select(string.Format("PortfolioID='{0}' and StrategyID='{1}' and SVNVersion='{2}' and UserID='{3}'"
                    , dgvrow.Cells["PortfolioID"].Value.ToString(), dgvrow.Cells["StrategyID"].Value.ToString(), dgvrow.Cells["SVNVersion"].Value.ToString()
                    , dataGridViewUserList.SelectedRows[0].Cells["dgvUserID"].Value.ToString().Trim()));
                    if (rows.Length > 0)
                    {
                        rows[0]["Password"] = "";
                    }
                }
                dataGridViewPSV4L2C.DataSource = dtTemp.DefaultView;
            }
            else
            {
                DataTable dtTemp = m_UserList4vm[dataGridViewUserList.SelectedRows[0].Cells["dgvUserID"].Value.ToString().Trim()];
                foreach (DataGridViewRow dgvrow in dataGridViewPSV4VM.SelectedRows)
                {
                    // VM rows are matched on StrategyGUID alone.
                    rows = dtTemp.Select(string.Format("StrategyGUID='{0}'"
                                        , dgvrow.Cells["StrategyGUID"].Value.ToString()));
                    if (rows.Length > 0)
                    {
                        rows[0]["Password"] = "";
                    }
                }
                dataGridViewPSV4VM.DataSource = dtTemp.DefaultView;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {          

            // The prompt is shown every time, and saving runs only on Yes.
            DialogResult result1 = MessageBox.Show("有修改没有保存，您要先保存吗?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result1 == DialogResult.Yes)
            {
                SaveShortCutIsInTradeMenu();
            }
        }

        private void SaveShortCutIsInTradeMenu()
        {
            bool result = true;
            // && short-circuits here: if the L2C step returns false, the VM step does not run and
            // the VM rows stay Modified.
            result = result && ClearL2CStrategyPassword();
            result = result && ClearVMStrategyPassword();            

            // One message reports the combined result as "成功" or "失败".
            MessageBox.Show(string.Format("保存设置{0}!", result ? "成功" : "失败"), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The first pass only checks whether any cached L2C row is Modified and returns true with
        /// no database call when none is. The second pass sends one update per Modified row.
        /// </summary>
        private bool ClearL2CStrategyPassword()
        {
            bool bDirty = false;
            foreach (string key in m_UserList4L2C.Keys)
            {
                DataTable table = m_UserList4L2C[key];

                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        bDirty = true;
                        break;
                    }
                }

                if (bDirty)
                {
                    break;
                }
            }

            if (!bDirty)
            {
                return true;
            }

            DataAccess.Data.ShortcutStrategyAccess psvStrategyAccess = new DataAccess.Data.ShortcutStrategyAccess();
            string sqlStr = "";
            bool clearOk = true;
            // The update's WHERE clause includes the row's UserID, so only that user's row with
            // the same portfolio, strategy and version gets its password blanked.
            foreach (string key in m_UserList4L2C.Keys)
            {
                DataTable table = m_UserList4L2C[key];
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        // Password is set to a single space, and all four values are trimmed and
                        // escaped. The formatter shows such a row as not set after a reload.
                        sqlStr = string.Format("  update DTSUserPortfolioStrategyTable set Password =' ' where PortfolioID='{0}' and StrategyID ='{1}' and SVNVersion ='{2}' and UserID ='{3}'"
                                            , EscapeSql(row["PortfolioID"].ToString().Trim()), EscapeSql(row["StrategyID"].ToString().Trim()), EscapeSql(row["SVNVersion"].ToString().Trim()), EscapeSql(row["UserID"].ToString().Trim()));
                        bool updateOk = psvStrategyAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sqlStr, "2");
                        log.Info(string.Format("保存清空l2c策略的密码，portfolioid:{0}, strategyid:{1}, svnVersion:{2}, success:{3}", row["PortfolioID"].ToString().Trim()
                                    , row["StrategyID"].ToString().Trim(), row["SVNVersion"].ToString().Trim(), updateOk));                            
                        // Once any update fails, clearOk stays false, but the loop goes on and
                        // still updates the remaining rows.
                        clearOk = clearOk ? updateOk : false;                            
                    }
                }

                // Accepts the table's changes even when an update failed, so a later save does not
                // send that row again.
                table.AcceptChanges();
            }
            return clearOk;
        }

        /// <summary>
        /// Same two-pass scheme as the L2C version, updating gdts_strategy by StrategyGUID through
        /// the web service.
        /// </summary>
        private bool ClearVMStrategyPassword()
        {
            bool bDirty = false;
            foreach (string key in m_UserList4vm.Keys)
            {
                DataTable table = m_UserList4vm[key];

                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        bDirty = true;
                        break;
                    }
                }

                if (bDirty)
                {
                    break;
                }
            }

            if (!bDirty)
            {
                return true;
            }

            string sqlStr = @"update gdts_strategy set Password =' ' where StrategyGUID='{0}'";
            bool clearOk = true;
            foreach (string key in m_UserList4vm.Keys)
            {
                DataTable table = m_UserList4vm[key];
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        int updateStatus = WebServiceHelper.GetInstance().Execute(string.Format(sqlStr, EscapeSql(row["StrategyGUID"].ToString())));
                        log.Info(string.Format("保存清空vm策略的密码，StrategyGUID:{0}, success:{1}, userid:{2}", row["StrategyGUID"].ToString().Trim(), updateStatus, key));                            
                        // Only a return value of exactly 1 counts as success, and any other value
                        // makes the overall result false.
                        clearOk = clearOk ? (updateStatus == 1 ? true : false) : false;                            
                    }
                }
                // As in the L2C pass, rows are accepted whatever the update result.
                table.AcceptChanges();
            }
            return clearOk;
        }

        /// <summary>
        /// Docks the L2C grid to fill the panel and undocks the hidden VM grid. It swaps the button
        /// images, sets the mode flag, then rebinds the selected user so the L2C cache is loaded if
        /// needed.
        /// </summary>
        private void ShowL2CListBtn_Click(object sender, EventArgs e)
        {
            dataGridViewPSV4L2C.Visible = true;
            dataGridViewPSV4L2C.Dock = DockStyle.Fill;
            dataGridViewPSV4VM.Visible = false;
            dataGridViewPSV4VM.Dock = DockStyle.None;
            ShowL2CListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonSelected;
            ShowVMListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonNormal;
            isShowL2CListBtnselected = true;
            dataGridViewUserList_CurrentCellChanged(null, null);
        }

        /// <summary>
        /// Mirror of ShowL2CListBtn_Click for VM mode. The rebind loads the VM table through
        /// GetPortfolioInfo on first view of a user.
        /// </summary>
        private void ShowVMListBtn_Click(object sender, EventArgs e)
        {
            dataGridViewPSV4L2C.Visible = false;
            dataGridViewPSV4L2C.Dock = DockStyle.None;
            dataGridViewPSV4VM.Visible = true;
            dataGridViewPSV4VM.Dock = DockStyle.Fill;
            ShowL2CListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonNormal;
            ShowVMListBtn.BackgroundImage = global::VELRITOR.Properties.Resources.ButtonSelected;
            isShowL2CListBtnselected = false;
            dataGridViewUserList_CurrentCellChanged(null, null);
        }

        /// <summary>
        /// Looks for any Modified row, in the L2C caches first and in the VM caches only if none
        /// was found. If one exists it offers to save, then disposes every cached table. Both
        /// dictionaries end up null, so nothing may read them after this handler.
        /// </summary>
        private void UserPSVPasswordManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            bool bDirty = false;
            foreach (string key in m_UserList4L2C.Keys)
            {
                DataTable table = m_UserList4L2C[key];

                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        bDirty = true;
                        break;
                    }
                }

                if (bDirty)
                {
                    break;
                }
            }

            if (!bDirty)
            {
                foreach (string key in m_UserList4vm.Keys)
                {
                    DataTable table = m_UserList4vm[key];

                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState == DataRowState.Modified)
                        {
                            bDirty = true;
                            break;
                        }
                    }

                    if (bDirty)
                    {
                        break;
                    }
                }
            }

            if (bDirty)
            {
                DialogResult result1 = MessageBox.Show("有修改没有保存，您要先保存吗?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result1 == DialogResult.Yes)
                {
                    SaveShortCutIsInTradeMenu();
                }
            }

            // The tables are collected first so they can still be cleared and disposed after both
            // dictionaries are emptied and set to null.
            List<DataTable> listestToDel = new List<DataTable>();
            foreach (string key in m_UserList4L2C.Keys)
            {
                if (m_UserList4L2C[key] != null)
                {
                    listestToDel.Add(m_UserList4L2C[key]);
                }                
            }
            m_UserList4L2C.Clear();
            m_UserList4L2C = null;
            foreach (string key in m_UserList4vm.Keys)
            {
                if (m_UserList4vm[key] != null)
                {
                    listestToDel.Add(
                        m_UserList4vm[key]);
                }
            }
            m_UserList4vm.Clear();//清空字典里的数据以处理各个用户的DataTable，DataSet对象
            m_UserList4vm = null;//释放对象才以释放掉DataTable,DataSet内存中的数据
            foreach (DataTable dt in listestToDel)
            {
                dt.Clear();
                dt.Dispose();
            }
            listestToDel.Clear();
            listestToDel = null;
        }

        /// <summary>
        /// A header click can re-sort the user grid, so the handler rebinds the strategy grid to
        /// whichever user row is selected afterwards.
        /// </summary>
        private void dataGridViewUserList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewUserList_CurrentCellChanged(null, null);
        }
    }
}
