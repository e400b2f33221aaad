/*
 * Shows client operation-log rows for a chosen date range, optionally narrowed to one user. On
 * Load it restyles the spinner, places two date pickers in the tool strip and fills the user combo
 * box. The query button checks the range, enters the busy state and hands the two times as strings
 * to a thread-pool worker. The worker builds a WHERE clause for the server's database type, loads
 * the result into m_dtClientLog, then marshals either an error box or BindDataGridView back to the
 * UI thread; both paths leave the busy state. Narrowing by user is done on the client through the
 * table's DefaultView.RowFilter, not in SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataAccess;
using DataAccess.Data;
using RaltaVo.Dialogs.DTSClientLog;
using LuaFrameWork;
using StrategyMonitor.SMGui.CustomerControls;

namespace RaltaVo.MdiForms
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    using UserTableAccess = DataAccess.Data.UserTableAccess;
    public partial class ViewDTSClientLogForm : BaseParentForm
    {
        #region Field
        /// <summary>
        /// Replaced by each successful query and shared by the worker, BindDataGridView and the
        /// combo-box handler, which all filter its DefaultView.
        /// </summary>
        DataTable m_dtClientLog = new DataTable();
        CommonAccess m_access = new CommonAccess();
        /// <summary>
        /// Created in code rather than by the designer; AddDTPtoToolstrip sizes them, sets their
        /// start values and hosts them in the tool strip.
        /// </summary>
        DateTimePicker m_dtbegin = new DateTimePicker();
        DateTimePicker m_dtend = new DateTimePicker();
        #endregion

        #region Method

        public ViewDTSClientLogForm()
        {
            InitializeComponent();
            CommonClass.SetFormIcon(this);
        }

        private void toolStripButtonQuery_Click(object sender, EventArgs e)
        {
            // Equal start and end times are rejected as well.
            if (m_dtend.Value <= m_dtbegin.Value)
            {
                System.Windows.Forms.MessageBox.Show("起止时间设置不正确,请确保开始时间小于结束时间！", CommonClass.DtsMsgTitle,
              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Disabling the query button while busy keeps a second worker from starting before the
            // first one has bound its result.
            SetStateBarCursorActive(true);    
            List<string> m_list = new List<string>();
            // The times travel as DateTime.ToString() text in the current culture; index 0 is the
            // start and index 1 the end, as SubThreadGetData expects.
            m_list.Add(m_dtbegin.Value.ToString());
            m_list.Add(m_dtend.Value.ToString());
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadGetData), m_list);
        }

        void SubThreadGetData(object obj)
        {
            List<string> list = obj as List<string>;
            StringBuilder strWhere = new StringBuilder();
            // Only the Oracle branch uses inclusive bounds, after swapping '-' for '/' and keeping
            // the first 19 characters on both sides; the MySQL and default branches compare with
            // strict bounds.
            if (CommonClass.ServerDBType == ServerDataBaseType.Oracle)
            {
                strWhere.AppendFormat(" to_date(substr(replace(CreateTime,'-','/'),1,19),'yyyy-mm-dd hh24:mi:ss') >= to_date(substr(replace('{0}','-','/'),1,19),'yyyy-mm-dd hh24:mi:ss') and to_date(substr(replace(CreateTime,'-','/'),1,19),'yyyy-mm-dd hh24:mi:ss') <= to_date(substr(replace('{1}','-','/'),1,19),'yyyy-mm-dd hh24:mi:ss')  order by CreateTime DESC ", list[0], list[1]);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Mysql)
            {
                strWhere.AppendFormat(" (CreateTime >'{0}')  and (CreateTime < '{1}')  order by CreateTime DESC", list[0], list[1]);
            }
            else
            {
                strWhere.AppendFormat(" (convert(datetime,'{0}') < CreateTime ) and (convert(datetime,'{1}') > CreateTime ) order by CreateTime DESC", list[0], list[1]);
            }
            // strWhere already ends with its ORDER BY clause, so it can only be placed last, after
            // Where.
            string strSQL = string.Format(@"Select UserID,ClientIPAddress,OperationDetail,SQLStatement,CreateTime,ReserveString from dbo.DTSClientLogTable Where {0}", strWhere.ToString());
            try
            {
                m_dtClientLog = m_access.GetDTSClientLogData(CallBackClass.ClientSession, strSQL);
            }
            catch (Exception ex)
            {
                // The form may have been closed while the worker ran, and BeginInvoke needs a live
                // window handle, so the UI is only touched when one exists.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        SetStateBarCursorActive(false);
                        System.Windows.Forms.MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }));
                }
                // Returning here skips binding, so the grid keeps whatever it showed before the
                // failed query.
                return;
            }
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Binding must run on the UI thread; the table passed along is the same object
                // just stored in m_dtClientLog.
                this.BeginInvoke(new BindLogoHander(BindDataGridView), m_dtClientLog);
            }
        }

        delegate void BindLogoHander(DataTable dt);

        /// <summary>
        /// Reapplies the combo box's current choice to each new result, because a freshly loaded
        /// table starts with no RowFilter; the value "-1" belongs to the all-users row and means no
        /// filter.
        /// </summary>
        void BindDataGridView(DataTable dt)
        {
            if (toolStripComboBoxUsers.ComboBox.SelectedValue.ToString() != "-1")
            {
                m_dtClientLog.DefaultView.RowFilter = string.Format("UserID ='{0}'", toolStripComboBoxUsers.ComboBox.SelectedValue.ToString().Trim());
            }
            dataGridViewStrateyList.DataSource = m_dtClientLog.DefaultView;
            // The button and spinner are reset here after binding succeeds, or by SubThreadGetData
            // when the query fails.
            SetStateBarCursorActive(false);
        }

        /// <summary>
        /// 设置状态栏控件样式
        /// </summary>
        void SetStateBarCursorStyle()
        {
            // Overrides the designer's spinner settings at load time.
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 36;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 8;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 9;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 30;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.BackColor = Color.Transparent;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = Color.FromArgb(0, 100, 0);
            // This hides the tool-strip item itself; SetStateBarCursorActive toggles only the
            // hosted control's Visible and Active.
            this.loadingCircleToolStripMenuItem1.Visible = false;
        }

        void SetStateBarCursorActive(bool isActive)
        {
            // Single switch for the busy state: true when a query starts, false after binding or
            // after an error.
            toolStripButtonQuery.Enabled = !isActive;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Visible = isActive;
            this.loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = isActive;
        }

        private void AuditUserStrategyForm_Load(object sender, EventArgs e)
        {
            // InitData runs last, after the pickers are in place, and wires the combo-box events
            // only once its data is bound.
            SetStateBarCursorStyle();
            AddDTPtoToolstrip();
            InitData();
        }


        private void InitData()
        {
            UserTableAccess access = new UserTableAccess();
            DataTable dt = null;
            DataTable allUser = new DataTable();
            allUser.Columns.Add("UserName", typeof(string));
            allUser.Columns.Add("UserID", typeof(string));
           
            // The editions listed here list every user plus an all-users row; any other edition
            // lists only the current OwnerID, so there is no "-1" row and the grid is always
            // filtered to that user.
            if (CommonClass.CurrentVersion == QuaveTro.BrokerShortTermRiskControl || CommonClass.CurrentVersion == QuaveTro.BrokerDMA || CommonClass.CurrentVersion == QuaveTro.BrokerFeeBilling ||
                       CommonClass.CurrentVersion == QuaveTro.Normal || CommonClass.CurrentVersion == QuaveTro.Simulated ||
                       CommonClass.CurrentVersion == QuaveTro.DTSForFuture || CommonClass.CurrentVersion == QuaveTro.FutureOrderToSGITMonitor ||
                       CommonClass.CurrentVersion == QuaveTro.BrokerReport|| CommonClass.CurrentVersion == QuaveTro.BrokerFIFO
                       || CommonClass.CurrentVersion == QuaveTro.BrokerFutureFIFO
                       || CommonClass.CurrentVersion == QuaveTro.BrokerWithBigOrderMonitor
                       || CommonClass.CurrentVersion == QuaveTro.BrokerinfoStockQuery
                      )
            {
                dt = access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, string.Format(@"Select UserID,UserName from dbo.UserTable order by UserID ASC"), "_UserTable", null);
                dt.AcceptChanges();
                // Added before the user rows, so the all-users row comes first in the list.
                allUser.Rows.Add(new object[] { "全部", "-1" });
            }
            else
            {
                dt = access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, string.Format(@"Select UserID,UserName from dbo.UserTable where UserID='{0}'  order by UserID ASC"
                    , CallBackClass.OwnerID), "_UserTable", null);
                dt.AcceptChanges();
            }


            foreach (DataRow row in dt.Rows)
            {
                // Each user row stores "ID:Name" as its text and the trimmed ID as its value,
                // which is what the RowFilter compares against UserID.
                allUser.Rows.Add(new object[] {
                    string.Format("{0}:{1}",row["UserID"].ToString().Trim(), row["UserName"].ToString().Trim())
                    , row["UserID"].ToString().Trim()});
            }
            // The Format handler rebuilds each item's shown text from the row's UserID and
            // UserName columns, so the shown text comes from that handler and not only from
            // DisplayMember.
            toolStripComboBoxUsers.ComboBox.Format += new ListControlConvertEventHandler(comboBoxUser_Format);
            toolStripComboBoxUsers.ComboBox.DataSource = allUser.DefaultView;
            toolStripComboBoxUsers.ComboBox.DisplayMember = "UserName";
            toolStripComboBoxUsers.ComboBox.ValueMember = "UserID";
            // Wired after DataSource, DisplayMember and ValueMember are set, so the initial
            // binding does not run the filter handler.
            toolStripComboBoxUsers.ComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
        }

        void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before the first query the grid has no source and there is nothing to filter.
            if (dataGridViewStrateyList.DataSource != null)
            {
                if (toolStripComboBoxUsers.ComboBox.SelectedValue.ToString() == "-1")
                {
                    // An empty RowFilter shows every loaded row.
                    m_dtClientLog.DefaultView.RowFilter = "";
                }
                else
                {
                    m_dtClientLog.DefaultView.RowFilter = string.Format("UserID='{0}'", toolStripComboBoxUsers.ComboBox.SelectedValue);
                }
                dataGridViewStrateyList.DataSource = m_dtClientLog.DefaultView;
            }
        }



        void comboBoxUser_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            // Rows without a UserID keep their default text.
            if (drv != null && drv["UserID"] != null && drv["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["UserID"], drv["UserName"]);

            }
        }



        private void AddDTPtoToolstrip()
        {
            m_dtbegin.Width = 110;
            m_dtbegin.Format = DateTimePickerFormat.Custom;
            // If today is the 10th, the range runs from the 5th at 00:00:00 to the 10th at
            // 23:59:59.
            DateTime timeBegin = DateTime.Now.AddDays(-5);
            m_dtbegin.Value = new DateTime(timeBegin.Year, timeBegin.Month, timeBegin.Day, 0, 0, 0);
            ToolStripControlHost beginhost = new ToolStripControlHost(m_dtbegin);
            // Each picker is inserted right after its label, giving label, picker, label, picker
            // in the strip.
            toolStrip1.Items.Insert(toolStrip1.Items.IndexOf(toolStripLabelStrategyID) + 1, beginhost);

            m_dtend.Width = 110;
            m_dtend.Format = DateTimePickerFormat.Custom;
            DateTime timeEnd = DateTime.Now;
            m_dtend.Value = new DateTime(timeEnd.Year, timeEnd.Month, timeEnd.Day, 23, 59, 59);
            ToolStripControlHost endhost = new ToolStripControlHost(m_dtend);
            toolStrip1.Items.Insert(toolStrip1.Items.IndexOf(toolStripLabelStrategyName) + 1, endhost);
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // Rights are checked before the dialog opens, so users without them never reach it.
            bool isHaveRight = DataAccess.FunctionPriviledge.UserFunctionPriviledgeHelper.GetInstance(CallBackClass.OwnerID).GetCurrentUserPriviledge("302");
            if (!isHaveRight)
            {
                System.Windows.Forms.MessageBox.Show("你没有删除日志的权限，请联系管理员！", CommonClass.DtsMsgTitle,
              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DeleteClientLogDialog dialog = new DeleteClientLogDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // After a confirmed delete the query runs again with the current pickers and combo
                // choice, including the same range check.
                toolStripButtonQuery_Click(sender, e);
            }
         
        }

        private void dataGridViewStrateyList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DateTime dt;
            // The column is found by name; its Index stays the same when users reorder columns.
            // Values that do not parse as dates are shown unchanged.
            if (e.ColumnIndex == dataGridViewStrateyList.Columns["ColumnCreateTime"].Index && DateTime.TryParse(e.Value.ToString(), out dt))
            {
                e.Value = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
          
        }
        #endregion

      
    }


}
