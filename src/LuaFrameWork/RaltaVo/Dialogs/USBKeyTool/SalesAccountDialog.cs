/*
 * Closes out one user account: on load it shows the user's portfolio and strategy rows and account
 * rows, then on OK it runs checks, backups and deletions. UserID and IsForce must be set before
 * the dialog is shown, because the Load handler reads them for the title and for every query. The
 * OK handler confirms, validates the backup folder and password box, then checks the admin
 * password in one of two ways. One way sends a message whose reply comes back through
 * OnSSEventMessage and UnlockForm; the other compares against the user table. Both continue in
 * UserIsHasPosition, which checks each account, optionally exports CSV backups, cancels published
 * strategies and runs the delete statements. Progress goes through RefreshMsg to listBoxLog and
 * the log4net logger, and a message containing "完成" switches the buttons into close mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.CustomerControls;
using log4net;

namespace RaltaVo.Dialogs.USBKeyTool
{
    using UserTableAccess = DataAccess.Data.UserTableAccess;
    public partial class SalesAccountDialog : BaseDialog, IEventListener
    {
        /// <summary>
        /// log4net logger for this dialog type; RefershMsgMethod writes every progress message to
        /// it at Info level and CancelPublish writes caught exceptions to it at Error level.
        /// </summary>
        private static readonly ILog q = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created in code, not in InitializeComponent; AddToolstripControl hosts it in toolStrip1.
        /// Its Checked state decides whether OK demands a backup folder and whether
        /// UserIsHasPosition runs BackUpData.
        /// </summary>
        private CheckBox checkBoxIsBackup = new CheckBox();

        /// <summary>
        /// The user being closed out; it goes into every query, every delete statement, the window
        /// title and the backup file names, so it has to be set before Load fires.
        /// </summary>
        private string m_userID;
        /// <summary>
        /// Forced mode changes the window title, replaces the fund and position checks in
        /// CheckUserAccount with a single confirmation prompt, and changes the wording of the final
        /// completion message.
        /// </summary>
        private bool m_isForce;
        /// <summary>
        /// Set once the forced-mode warning has been answered with OK, so CheckUserAccount asks
        /// only once while it loops over several account rows; it goes back to false only when that
        /// prompt is cancelled.
        /// </summary>
        private bool m_msgIsShow;


        /// <summary>
        /// Latest trading date found by InitData, compared as a string against
        /// FundStatusTable.OvernightDate, InventoryPLTable.DataDate and the other dated tables in
        /// CheckUserAccount. It stays empty when the calendar query returns no rows.
        /// </summary>
        private string m_overnightDate = "";
        /// <summary>
        /// Used by UnlockForm_old to read the password row; DeleteDbData declares a local with the
        /// same name, so it does not use this field.
        /// </summary>
        private UserTableAccess access = new UserTableAccess();

        //构造点击【用户销户】时的投资销户界面
        public SalesAccountDialog()
        {
            InitializeComponent();
            CommonClass.SetFormIcon(this);
        }

        //构造点击【强行注销】时的投资销户界面（强行销户界面）
        public bool IsForce
        {
            get { return m_isForce; }
            set { m_isForce = value; }
        }

        /// <summary>
        /// Set by the caller before showing the dialog; only the backing field is read inside the
        /// class.
        /// </summary>
        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. A null passes through as null, which string.Format writes as an
        /// empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Order matters: the checkbox and spinner are set up before InitData, because InitData's
        /// failure path calls SetStateBarCursorActive and changes the OK button text.
        /// </summary>
        private void SalesAccountDialog_Load(object sender, EventArgs e)
        {
            // For a user "u1" the title becomes "强行销户(u1)" in forced mode and "销户(u1)" otherwise.
            if(m_isForce)
            {
                Text = string.Format("强行销户({0})", m_userID);                
            }else
            {
                Text = string.Format("销户({0})", m_userID);
            }

            AddToolstripControl();
            SetStateBarCursorStyle();
            InitData();
        }

        /// <summary>
        /// Inserting at index 0 places the checkbox ahead of the separator, label, path box and
        /// browse button that toolStrip1 already holds; layout is suspended while the item is added
        /// and then performed once.
        /// </summary>
        private void AddToolstripControl()
        {
            SuspendLayout();
            checkBoxIsBackup.Text = "是否备份用户数据";
            checkBoxIsBackup.BackColor = Color.FromArgb(191, 219, 255);
            // Checked is set before the CheckedChanged handler is attached, so the handler does
            // not run for the initial state. The path box and browse button therefore start
            // enabled.
            checkBoxIsBackup.Checked = true;
            checkBoxIsBackup.CheckedChanged += new EventHandler(checkBoxIsBackup_CheckedChanged);

            var host = new ToolStripControlHost(checkBoxIsBackup);
            toolStrip1.Items.Insert(0, host);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Enables the folder box and browse button when backup is wanted and disables them
        /// otherwise. buttonOk_Click only requires a folder while the box is checked.
        /// </summary>
        private void checkBoxIsBackup_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxIsBackup.Checked)
            {
                toolStripTextBoxBackFilePath.Enabled = true;
                toolStripButtonBrowse.Enabled = true;
            }else
            {
                toolStripTextBoxBackFilePath.Enabled = false;
                // Clearing the path means that ticking the box again requires a folder to be
                // chosen again before OK will proceed.
                toolStripTextBoxBackFilePath.Text = "";
                toolStripButtonBrowse.Enabled = false;
            }
        }

        #region 加载数据
        //初始化界面
        private void InitData()
        {
            // Loads both grids in three steps: the trading date, the portfolio/strategy rows, then
            // the account rows with their latest fund figures. A missing trading date stops it
            // before the grids are filled.
            AccountTableAccess access1 = new AccountTableAccess();
            // Picks the greatest CalendarTable date that is earlier than tomorrow's yyyyMMdd
            // string and flagged DayOffFlag '0'. On a trading day this is today; on a day off it
            // is the last earlier date with that flag.
            string sql = string.Format("SELECT Date,DayOffFlag,Type  from CalendarTable where Date = " +
                                       "(select max(Date) from CalendarTable where Date < '{0}' and DayOffFlag = '0')",
                                       DateTime.Now.AddDays(1).ToString("yyyyMMdd"));
            DataTable dtCalendar = access1.GetLastOvernightDate(CallBackClass.ClientSession, sql);
            // Only the Date column of the first row is kept.
            if (dtCalendar.Rows.Count > 0)
            {
                m_overnightDate = dtCalendar.Rows[0]["Date"].ToString().Trim();
            }
            else
            {
                // With no trading date, OK is turned into a plain close button ("完成" makes
                // buttonOk_Click just return DialogResult.OK). The grids stay empty and the
                // spinner call re-enables both buttons.
                buttonOk.Text = "完成";
                RefreshMsg("取不到交易日信息，请联系管理员!");
                MessageBox.Show("取不到交易日信息，请联系管理员!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                SetStateBarCursorActive(false);
                return;
            }
            // Lists the portfolio/strategy rows whose strategy is owned by the user (s.UserID, not
            // ps.UserID), with the version column bound to the BColVersion grid column through
            // SVNVersion.
            sql =
                string.Format(
                    " select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps" +
                    " inner join DTSStrategyListTable s " +
                    "  on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p " +
                    "on p.PortfolioID = ps.PortfolioID where s.UserID = '{0}' order by ps.UserID asc ", EscapeSqlValue(m_userID));
            DTSUserPortfolioStrategyTable userPSVAccess = new DTSUserPortfolioStrategyTable();
            DataTable psvTable = userPSVAccess.GetSalesUserPSVData(CallBackClass.ClientSession, sql);
            // The grid is bound to the table's DefaultView; BackUpData later casts DataSource back
            // to DataView to reach this table.
            dataGridViewPSV.DataSource = psvTable.DefaultView;

            ClientTableAccess access2 = new ClientTableAccess();
            // The four fund and date columns come back as '' placeholders, so the result already
            // has the grid's shape and is filled in per account below. Only clients whose
            // DeleteFlag is null, 0 or blank and that are mapped to the user through
            // UserBAMapTable are listed. The inner join with FundStatusTable drops accounts with
            // no fund rows, and DISTINCT collapses the repeats that join produces.
            sql =
                string.Format(
                    "Select distinct c.ClientID,a.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, '' as BasePriceLastPL,'' as BasePricePL,'' as AvailableFund,c.Password,'' as OvernightDate " +
                    "from ClientTable c " +
                    "  inner join AccountTable a on c.ClientID = a.ClientID " +
                    "  inner join BAMapTable b on a.AccountCode = b.KeyValue1 " +
                    "  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID " +
                    "  inner join FundStatusTable f on f.AccountCode = a.AccountCode " +
                    " where (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='') and ub.UserID ='{0}' ", EscapeSqlValue(m_userID));
            DataTable tableAccountInfo = access2.GetUserClientAccountInfo(CallBackClass.ClientSession, sql);
            // Clone copies the columns but no rows, so only accounts for which
            // GetLastAccountInfoByAccountCode returns a row appear in the grid. That also limits
            // the accounts UserIsHasPosition checks and BackUpData exports.
            DataTable tableAccount = tableAccountInfo.Clone();
            DataRow newRow = null;
            foreach (DataRow row in tableAccountInfo.Rows)
            {
                // The query result's row is edited in place and then copied across.
                newRow = GetLastAccountInfoByAccountCode(row["AccountCode"].ToString().Trim());
                if (newRow != null)
                {
                    // OvernightDate and the fund columns are taken from the latest-settlement
                    // row. The other columns keep the values from the first query.
                    row["BasePriceLastPL"] = newRow["BasePriceLastPL"];
                    row["BasePricePL"] = newRow["BasePricePL"];
                    row["AvailableFund"] = newRow["AvailableFund"];
                    row["OvernightDate"] = newRow["OvernightDate"];
                    // The values are copied through ItemArray because a DataRow can belong to only
                    // one table.
                    tableAccount.Rows.Add(row.ItemArray);
                }
            }
            decimal value = new decimal(0);
            // Rewrites the three fund columns as text with three decimals. NumberStyles.Float
            // allows signs, decimals and exponents, so "12.5" becomes "12.500" and "1E3" becomes
            // "1000.000".
            foreach (DataRow row in tableAccount.Rows)
            {
                value = Convert.ToDecimal(decimal.Parse(row["BasePriceLastPL"].ToString().Trim(),
                                                        System.Globalization.NumberStyles.Float));
                row["BasePriceLastPL"] = value.ToString("0.000");

                value = Convert.ToDecimal(decimal.Parse(row["BasePricePL"].ToString().Trim(),
                                                        System.Globalization.NumberStyles.Float));
                row["BasePricePL"] = value.ToString("0.000");

                value = Convert.ToDecimal(decimal.Parse(row["AvailableFund"].ToString().Trim(),
                                                        System.Globalization.NumberStyles.Float));
                row["AvailableFund"] = value.ToString("0.000");
            }
            // The grid rows, not the source tables, are what UserIsHasPosition iterates, so this
            // binding fixes the set of accounts that are checked.
            dataGridViewAccount.DataSource = tableAccount.DefaultView;
        }

        /// <summary>获取上个交易日账户信息</summary>
        private DataRow GetLastAccountInfoByAccountCode(string accountCode)
        {
            // Runs two queries. The first finds the account's row at its latest OvernightDate in
            // FundStatusTable, across any user mapping, only to learn that date. The second reads
            // the fund figures for that account and date, restricted to mappings of m_userID. It
            // returns null when either query is empty.
            ClientTableAccess access = new ClientTableAccess();
            string sql = "";
            sql =
                string.Format(
                    "Select c.ClientID,f.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, " +
                    " f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,c.Password,f.OvernightDate " +
                    "from ClientTable c  " +
                    "  inner join AccountTable a on c.ClientID = a.ClientID " +
                    "  inner join BAMapTable b on a.AccountCode = b.KeyValue1 " +
                    "  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID" +
                    " inner join FundStatusTable f on f.AccountCode = a.AccountCode" +
                    " where f.AccountCode = '{0}' and f.OvernightDate =" +
                    "(select max(OvernightDate ) from FundStatusTable where AccountCode = '{0}' )", EscapeSqlValue(accountCode));
            DataTable tableAccount = access.GetUserClientAccountInfo(CallBackClass.ClientSession, sql);
            if (tableAccount.Rows.Count > 0)
            {
                // Only the first row's date is used to drive the second query.
                string date = tableAccount.Rows[0]["OvernightDate"].ToString();
                // The identity columns are filled with '0' so that the row has the same columns as
                // the caller's table; the caller copies only the three fund columns and
                // OvernightDate from it.
                sql =
                    string.Format(
                        "Select '0' as ClientID,'0' as AccountCode,'0' as InvestorID,'0' as ClientName,'0' as ReserveString,'0' as StockAccountSH,'0' as StockAccountSZ, " +
                        " f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,'0' as Password,OvernightDate " +
                        " from AccountTable a " +
                        "  inner join BAMapTable b on a.AccountCode = b.KeyValue1 " +
                        "  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID" +
                        " inner join FundStatusTable f  on f.AccountCode = a.AccountCode" +
                        " where ub.UserID ='{0}' and f.AccountCode = '{1}' and " +
                        " f.OvernightDate ='{2}' ", EscapeSqlValue(m_userID), EscapeSqlValue(accountCode), EscapeSqlValue(date));
                tableAccount = access.GetUserClientAccountInfo(CallBackClass.ClientSession, sql);
                // If several mappings match, only the first row is returned.
                return tableAccount.Rows.Count > 0 ? tableAccount.Rows[0] : null;
            }
            return null;
        }
        #endregion 加载数据

        #region 鼠标状态
        /// <summary>设置进度条鼠标样式</summary>
        private void SetStateBarCursorStyle()
        {
            // These settings replace the spinner values set in InitializeComponent.
            loadingCircleToolStripMenuItem1.LoadingCircleControl.NumberSpoke = 36;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.SpokeThickness = 2;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.InnerCircleRadius = 8;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.OuterCircleRadius = 9;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.RotationSpeed = 30;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.BackColor = Color.Transparent;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Color = Color.FromArgb(0, 100, 0);
            // This hides the tool strip item itself; SetStateBarCursorActive switches only the
            // hosted control's Visible and Active flags.
            loadingCircleToolStripMenuItem1.Visible = false;
        }

        /// <summary>设置进度条状态</summary>
        private void SetStateBarCursorActive(bool isActive)
        {
            // Passing true disables both OK and Cancel, so the dialog cannot be closed through its
            // buttons while a close-out is running. Each stopping path in the close-out passes
            // false to give the buttons back.
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Visible = isActive;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = isActive;

            buttonOk.Enabled = !isActive;
            buttonCancel.Enabled = !isActive;
        }
        #endregion 鼠标状态

        #region 按钮
        /// <summary>
        /// Copies the chosen folder into the path box; cancelling the folder dialog leaves the
        /// previous text unchanged.
        /// </summary>
        private void toolStripButtonBrowse_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                toolStripTextBoxBackFilePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        //销户
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // "完成" is set either by InitData when no trading date is found or by RefershMsgMethod
            // after the final delete message; in that state OK only closes the dialog with OK.
            if (buttonOk.Text == "完成")
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // The checks run in this order: confirmation, backup folder, password. Each failing
            // check returns before the busy state is set, so the buttons stay enabled.
            if(MessageBox.Show(string.Format("你确定要注销{0}吗?",m_userID),CommonClass.DtsMsgTitle,MessageBoxButtons.YesNo,MessageBoxIcon.Information) != DialogResult.Yes)
            {
                return;
            }

            if(checkBoxIsBackup.Checked && toolStripTextBoxBackFilePath.Text.Trim()=="")
            {
                RefreshMsg("请选择备份目录！");

                MessageBox.Show("请选择备份目录！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                toolStripButtonBrowse.Select();
                return;
            }
            // The grey placeholder text counts as no password, just as an empty or blank box does.
            if (toolStripTextBoxPwd.Text.Trim() == "" || toolStripTextBoxPwd.Text == "请输入密码")
            {
                RefreshMsg("请输入管理员登录密码！");

                MessageBox.Show("请输入管理员登录密码！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                toolStripTextBoxPwd.Select();
                return;
            }
            // Runs the password check and everything after it on the UI thread, because it reads
            // and updates controls, grid rows and message boxes.
            CheckUserPwd(null);
        }



        /// <summary>
        /// Puts the dialog in its busy state and then picks the verification route from
        /// CallBackClass.IsuserLB. When the value is 1, the result arrives later through
        /// UnlockForm; otherwise the check runs at once.
        /// </summary>
        private void CheckUserPwd(object obj)
        {
            SetStateBarCursorActive(true);
            if (CallBackClass.IsuserLB == 1)
            {
                // This route only sends the request; the buttons stay disabled until
                // OnSSEventMessage hands the reply to UnlockForm.
                SendScreenUnlockMessage();
            }
            else
            {
                UnlockForm_old();
            }
        }

        /// <summary>
        /// Compares against the stored password of CallBackClass.OwnerID, not of m_userID. The
        /// typed text is trimmed, passed through CommonClass.EncryptPassward and compared without
        /// regard to case, since both sides are upper-cased.
        /// </summary>
        private void UnlockForm_old()
        {
            DataTable tableUser = access.QueryTableSyncDBData(CallBackClass.ClientSession,
                                                     string.Format("UserID='{0}'",CallBackClass.OwnerID));
            // When no row is found, the buttons are re-enabled and nothing is shown or logged.
            if (tableUser.Rows.Count == 0)
            {
                  SetStateBarCursorActive(false);
                return;
            }
            string pwd = this.toolStripTextBoxPwd.Text.Trim();
            pwd = CommonClass.EncryptPassward(pwd);
            if (tableUser.Rows[0]["Password"].ToString().Trim().ToUpper() != pwd.ToUpper())
            {
                RefreshMsg("密码错误,请重试!");

                MessageBox.Show("密码错误,请重试!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // Setting Text fires TextChanged, which turns masking back on for the next entry.
                this.toolStripTextBoxPwd.Text = "";
                SetStateBarCursorActive(false);
            }
            else
            {
                // A matching password continues the close-out at once on the same thread.
                UserIsHasPosition();
            }
        }


        private void SendScreenUnlockMessage()
        {
            // Passes this dialog as the listener, so the reply reaches OnSSEventMessage.
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendScreenUnlockMessage", this);
        }

        /// <summary>
        /// Matches UnlockForm's signature so the call can be re-posted through BeginInvoke.
        /// </summary>
        private delegate void UnlockFormHandler(SSMessageContainer ssMsgContainer);

        /// <summary> 解锁提供给SS的回调方法</summary>
        public void UnlockForm(SSMessageContainer ssMsgContainer)
        {
            // The reply arrives on the event library's thread; what follows reads and updates
            // controls, so it runs on the UI thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once; the
                // re-posted call then runs the rest of the method.
                BeginInvoke(new UnlockFormHandler(UnlockForm), new object[] { ssMsgContainer });
                return;
            }
            // A Status of "0" is taken as a correct password and any other value as wrong. Both
            // branches first mark the pending request in CallBackClass.EventFieldInfoDic with
            // IsNeedContinue = true, if an entry exists for its RequestID.
            if (ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString() == "0") //做为正确密码的处理
            {

                // The dictionary is shared with other threads, so it is read and updated under its
                // own lock.
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic[ssMsgContainer.RequestID].IsNeedContinue = true;
                    }
                }
                // Runs the account checks, backup and deletions on the UI thread, where this
                // method now runs.
                UserIsHasPosition();
            }
            else
            {
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic[ssMsgContainer.RequestID].IsNeedContinue = true;
                    }
                }
                // This branch shows the message box but does not add the message to the log list.
                MessageBox.Show("密码错误,请重试!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                this.toolStripTextBoxPwd.Text = "";
                SetStateBarCursorActive(false);
            }
        }

        /// <summary>
        /// Runs the close-out in a fixed order: account checks, backup, cancelling published
        /// strategies, then deletions. Backup and cancelling read tables that DeleteDbData later
        /// empties, so they must come first. The first failing account check stops everything;
        /// CheckUserAccount has already re-enabled the buttons by then.
        /// </summary>
        private void UserIsHasPosition()
        {
           if( dataGridViewAccount.Rows.Count>0)
           {
               foreach (DataGridViewRow row in dataGridViewAccount.Rows)
               {
                   // Reads the grid's bound values, so the fund value is the "0.000"-style string
                   // written in InitData.
                   if(!CheckUserAccount(row.Cells["ColumnAccountCode"].Value.ToString().Trim(),
                                     row.Cells["ColumnAvailableFund"].Value.ToString().Trim()))
                   {
                       return;
                   }
               }
           }
           // A failed backup stops the close-out before anything is cancelled or deleted.
           if (checkBoxIsBackup.Checked)
           {
               if (!BackUpData())
               {
                   SetStateBarCursorActive(false);
                   return;
               }
           }
           // This must run before DeleteDbData, whose statements remove the strategy rows this
           // query reads.
           CancelPublicStrategy();

           DeleteDbData();

           SetStateBarCursorActive(false);
        }

        /// <summary>
        /// Decides whether one account may be closed out. In both modes the account must have a
        /// FundStatusTable row on m_overnightDate. Without force, its available fund must be zero
        /// within 0.0001 and the user must have no rows on that date in InventoryPLTable,
        /// OvernightDataTable or PLTable. With force, a warning is shown once instead. Every false
        /// return re-enables the buttons.
        /// </summary>
        private bool CheckUserAccount(string accountCode,string availableFund)
        {
            string sql = "";
            CommonAccess access = new CommonAccess();
            sql =string.Format(" Select count(*) as RecordCount from dbo.FundStatusTable where AccountCode ='{0}' and OvernightDate='{1}'",
                               EscapeSqlValue(accountCode),EscapeSqlValue(m_overnightDate));
            // A count of 0 means no settlement row exists for the trading date, so the user is
            // told to run settlement first.
            int record = access.GetDataRowCount(CallBackClass.ClientSession, sql);
            if (record==0)
            {
                RefreshMsg(string.Format("该帐户尚未生成结算记录，请结算后再试！UserID:{0} AccountCode:{1}" +
                    ",OvernightDate:{2},TableName:{3}",m_userID,accountCode,m_overnightDate,"FundStatusTable"));

                MessageBox.Show(string.Format("该帐户'{0}'尚未生成结算记录，请结算后再试!", accountCode),
                                CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetStateBarCursorActive(false);
                return false;
            }
            if (!m_isForce)
            {
                decimal available = new decimal(0);
                // If parsing fails, available keeps the value 0.
                decimal.TryParse(availableFund, out available);
                // Examples: "0.000" gives 0 and passes; "0.001" is above 0.0001 and blocks;
                // "-5.000" has an absolute value of 5 and also blocks.
                if (Math.Abs(available)>new decimal(0.0001))
                {
                    MessageBox.Show(string.Format("账户'{0}'尚有资金未转出，不可销户，请转出资金后再试！", accountCode),
                                CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetStateBarCursorActive(false);
                    return false;
                }
                // The three position counts filter only on the user and the trading date, not on
                // the account, so they give the same answer for every row in the loop.
                sql = string.Format(" select count(*) as RecordCount " +
                                    " from InventoryPLTable i" +
                                    " inner join BAMapTable b on i.BAMapID = b.BAMapID" +
                                    " inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID" +
                                    " where ub.UserID ='{0}' and i.DataDate ='{1}'  ",EscapeSqlValue(m_userID), EscapeSqlValue(m_overnightDate));
                record = access.GetDataRowCount(CallBackClass.ClientSession, sql);
                if(record!=0)
                {
                    RefreshMsg(string.Format("该用户有组合持仓，不可销户! TableName:{0}","InventoryPLTable"));

                    MessageBox.Show("该用户有持仓信息，不可销户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    SetStateBarCursorActive(false);
                    return false;
                }
                sql = string.Format(" select count(*) as RecordCount " +
                                 " from OvernightDataTable i " +
                                 " inner join BAMapTable b on i.BAMapID = b.BAMapID " +
                                 "  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID" +
                                 " where ub.UserID ='{0}' and i.OvernightDate ='{1}'   ", EscapeSqlValue(m_userID), EscapeSqlValue(m_overnightDate));
                record = access.GetDataRowCount(CallBackClass.ClientSession, sql);
                if(record!=0)
                {
                    RefreshMsg(string.Format("该用户有持仓明细，不可销户!TableName:{0}", "OvernightDataTable"));

                    MessageBox.Show("该用户有持仓信息，不可销户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    SetStateBarCursorActive(false);
                    return false;
                }
                sql = string.Format(" select count(*) as RecordCount " +
                                 " from PLTable i " +
                                 " inner join BAMapTable b on i.BAMapID = b.BAMapID" +
                                 "  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID" +
                                 " where ub.UserID ='{0}' and i.DataDate ='{1}'  ", EscapeSqlValue(m_userID), EscapeSqlValue(m_overnightDate));
                record = access.GetDataRowCount(CallBackClass.ClientSession, sql);
                if(record!=0)
                {
                    RefreshMsg(string.Format("该用户有持仓明细，不可销户!TableName:{0}", "PLTable"));

                    MessageBox.Show("该用户有持仓信息，不可销户!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    SetStateBarCursorActive(false);
                    return false;
                }
            }else if (!m_msgIsShow)
            {
                // Set before the prompt is shown; after OK it stays true, so later rows reach the
                // final return true without asking again.
                m_msgIsShow = true;
                if(MessageBox.Show("强行销户会清该用户的持仓数据，你要继续吗？",CommonClass.DtsMsgTitle,MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
                {
                    return true;
                }
                // Cancelling clears the flag so the next OK click asks again.
                m_msgIsShow = false;
                SetStateBarCursorActive(false);
                return false;
            }
            return true;
        } 

        private delegate void RefreshMsgHander(string msg);
        //刷新日志
        private void RefreshMsg(string msg)
        {
            // Marshals to the UI thread, so it may be called from any thread. Before the handle
            // exists or after disposal, the message is dropped without being logged.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new RefreshMsgHander(RefershMsgMethod), new object[] {msg});
            }
        }

        /// <summary>
        /// Always runs on the UI thread through RefreshMsg. Every message goes to the logger and
        /// the list box. Any message containing "完成" switches OK to "完成" and Cancel to "关闭",
        /// turning both into close buttons; the completion line from DeleteDbData is what does
        /// this.
        /// </summary>
        private void RefershMsgMethod(string msg)
        {
            q.Info(msg);
            listBoxLog.Items.Add(msg);
            if(msg.Contains("完成"))
            {
                buttonOk.Text = "完成";
                buttonCancel.Text = "关闭";
            }
        }

        #region 取消发布
        /// <summary>
        /// Finds the user's strategies of StrategyType 1 whose PublishFlag is 1 or 2 and cancels
        /// each one. The format puts the user filter after the fixed WHERE clause, so the query
        /// ends with "... in (1,2) and slt.UserID = 'u1'".
        /// </summary>
        private void CancelPublicStrategy()
        {
              DTSStrategyPublishedTableAccess access = new DTSStrategyPublishedTableAccess();
            string sql = string.Format("{0} and slt.UserID = '{1}'", " Select distinct slt.StrategyID,slt.StrategyName,slt.StrategyCategory,st.Description, " +
                                       " slt.UserID,u.UserName,st.SVNVersion,st.ReleaseNo,st.ReleaseNote,st.PublishFlag " +
                                       " from  DTSStrategyListTable slt " +
                                       " inner join DTSStrategyTable st on slt.StrategyID = st.StrategyID " +
                                       " inner join UserTable u on u.UserID = slt.UserID " +
                                       " where slt.StrategyType = 1 and st.PublishFlag in (1,2)", EscapeSqlValue(m_userID));
            DataTable publicTable = access.QueryTableSyncDBData(CallBackClass.ClientSession, sql);
            foreach (DataRow row in publicTable.Rows)
            {
                // Each cancellation is sent and answered one at a time; a failure is only logged
                // and the loop carries on.
                CancelPublish(row["StrategyID"].ToString().Trim(), row["SVNVersion"].ToString().Trim(),row["PublishFlag"].ToString().Trim());
            }
        }

        //发送取消发布策略消息
        public void CancelPublish(string strategyID, string version, string publishType)
        {
            // Maps the stored flag to the type sent in the request: "1" becomes "3" and "2"
            // becomes "4"; any other value is sent unchanged.
            if (publishType == "1")
            {
                publishType = "3";
            }
            else if (publishType == "2")
            {
                publishType = "4";
            }

            // When disconnected, this strategy is skipped after a message box, and the caller goes
            // on to the next one.
            if (!CallBackClass.IsConnectState)
            {
                MessageBox.Show("服务器已断开连接。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }


            // ReleaseNo joins version and mapped type; for example version "120" with flag "1"
            // gives "120_3".
            string releaseNo = version + "_" + publishType;
            // The flag is set before the request and is not changed again in this method.
            CallBackClass.LockFormCountdownIsStop = true;
            try
            {
                G31 request = new G31();
                request.MessageType = "G31";
                request.CodeID = strategyID;
                request.VersionID = version;
                request.ReleaseNo = version + "_" + publishType;
                request.ReleaseNote = "";
                request.UserID = m_userID;
                request.PublishType = publishType;
                // SendMsg sends the request and GetResponse supplies the reply. A null reply, or
                // one that is not a G31, ends this call with nothing logged.
                request.SendMsg();
                request = request.GetResponse() as G31;
                if (request == null) return;
                // ResponseType "1" counts as success; anything else is logged with the reject code
                // and the text CommonClass.getMappingString returns for it.
                if (request.ResponseType != "1")
                {
                    string outInfo = string.Format("取消发布策略失败 :S:{0} V:{1} RejectReason :{2} description :{3}",
                                                   strategyID, releaseNo, request.RejectReason,
                                                   CommonClass.getMappingString(request.RejectReason));
                    RefreshMsg(outInfo);
                }
                else
                {
                    string outInfo = string.Format("取消发布策略成功 :S:{0} V:{1} ", strategyID, releaseNo);
                    RefreshMsg(outInfo);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed cancellation does not stop the deletions
                // that follow.
                q.Error(ex);
            }
        }
        #endregion 取消发布

        #region 备份数据
        /// <summary>
        /// Writes four CSV files into the chosen folder, creating it first if needed. All files
        /// share one prefix of user ID and timestamp, such as
        /// "u1_&lt;yyyyMMddHHmmss&gt;_AccountInfo.csv". It returns true only if every export
        /// succeeded.
        /// </summary>
        private bool BackUpData()
        {
            // The folder text is used as typed, untrimmed, and GetFullPath resolves a relative
            // path against the current directory.
            string dirPath = toolStripTextBoxBackFilePath.Text;
            if (!Directory.Exists(dirPath))
            {
                try
                {
                    Directory.CreateDirectory(dirPath);
                }
                catch (Exception)
                {
                    // If the folder cannot be created, nothing is exported and false stops the
                    // close-out.
                    RefreshMsg(string.Format("新建文件夹{0}失败!", dirPath));
                    return false;
                }

            }
            CommonAccess access2 = new CommonAccess();
            string sql;
            //导出交易方案信息
            DateTime dtNow = DateTime.Now;
            string savePath = Path.GetFullPath(dirPath) + "\\" + m_userID + "_" + dtNow.ToString("yyyyMMddHHmmss") + "_PsvInfo.csv";
            string err = "";
            bool result = false;
            bool allOk = true;
            // Table is the whole table behind the view, so every column is exported, including
            // columns hidden in the grid. The fund columns hold the formatted strings from
            // InitData.
            DataTable dtPSV = (this.dataGridViewPSV.DataSource as DataView).Table; 
            result = DataTable2CSVFile(dtPSV, savePath, ref err);
            // Every export is attempted even after an earlier one fails; the &= keeps the overall
            // result false once any one has failed.
            allOk &= result;
            RefreshMsg(string.Format("导出交易方案信息，结果：" + (result ? "成功" : "失败")));
            //导出帐户信息
            savePath = Path.GetFullPath(dirPath) + "\\" + m_userID + "_" + dtNow.ToString("yyyyMMddHHmmss") + "_AccountInfo.csv";
            DataTable dtAccount = (this.dataGridViewAccount.DataSource as DataView).Table;
            result = DataTable2CSVFile(dtAccount, savePath, ref err);
            allOk &= result;
            RefreshMsg(string.Format("导出帐户信息，结果："+(result ? "成功" : "失败")));
            //查出HistoricalExecTable表数据
            savePath = Path.GetFullPath(dirPath) + "\\" + m_userID + "_" + dtNow.ToString("yyyyMMddHHmmss") + "_HistoricalExecTable.csv";
            // Exports the execution history for every BAMapID mapped to the user, the same rows
            // DeleteDbData later removes from HistoricalExecTable.
            sql =
                string.Format("select ExecutionDate,ExecutionTime,ExecutionKeyCode,BAMapID,BASubID,IssueCode,BuySell,OpenClose,CreRed,Quantity,ExecutionPrice, " +
                              " OrderAcceptNo,ExecutionNo,ReserveString from HistoricalExecTable where BAMapID " +
                              "in (select BAMapID from UserBAMapTable where UserID = '{0}')", EscapeSqlValue(m_userID));
            DataTable dtExportData = access2.GetHistoricalExecTable(CallBackClass.ClientSession, sql);
            result = DataTable2CSVFile(dtExportData , savePath, ref err);
            allOk &= result;
            RefreshMsg(string.Format("导出历史成交信息，结果："+(result ? "成功" : "失败")));
            //导出HistoryOrderTable表数据
            savePath = Path.GetFullPath(dirPath) + "\\" + m_userID + "_" + dtNow.ToString("yyyyMMddHHmmss") + "_HistoricalOrderDetailTable.csv";
            // The argument is the filter text that the access method uses to select rows by owner.
            dtExportData = access2.GetHistoricalOrderDetailTable(CallBackClass.ClientSession, string.Format(" OwnerID='{0}' ", EscapeSqlValue(m_userID)));
            result = DataTable2CSVFile(dtExportData, savePath, ref err);
            allOk &= result;
            RefreshMsg(string.Format("导出历史委托信息，结果："+(result ? "成功" : "失败")));
            // Returns false if any export failed, so the close-out stops before anything is
            // deleted.
            return allOk;
        }

        ///<summary>转出CSV文件</summary>
        ///<param name="dt">需要转出的Datatable </param>
        ///<param name="savePath">保存路径</param>
        public bool DataTable2CSVFile(DataTable dt, string savePath, ref string err)
        {
            // Writes a header line of column names, then one line per row of trimmed values joined
            // by commas. Commas inside a value become spaces, except in the last column, where
            // they become periods, so a row ("a,b", "1,5") is written as "a b,1.5". Values are not
            // quoted. File.Create replaces an existing file, and any exception is returned as
            // false with its text in err.
            try
            {
                string colStr = "", fileColStr = "";
                StringBuilder sbStr = new StringBuilder();
                FileStream fs = File.Create(savePath);
                StreamWriter sw = new StreamWriter(fs);
                //标题 
                foreach (DataColumn col in dt.Columns)
                {
                    sbStr.AppendFormat("{0},", col.ColumnName);
                }
                if (sbStr.Length > 0)
                {
                    // Removes the trailing comma; with no columns the header line is empty.
                    sbStr.Remove(sbStr.Length - 1, 1);
                }
                sw.WriteLine(sbStr.ToString());
                //数据
                foreach (DataRow row in dt.Rows)
                {
                    colStr = "";
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (i != dt.Columns.Count - 1)
                        {
                            fileColStr = row[i].ToString().Trim().Replace(",", " ");
                            colStr = colStr + fileColStr + ",";
                        }
                        else
                        {
                            fileColStr = row[i].ToString().Trim().Replace(",", ".");
                            colStr += fileColStr;
                        }
                    }
                    sw.WriteLine(colStr);
                }
                // Closing the writer also closes the FileStream under it.
                sw.Flush();
                sw.Close();
                return true;
            }
            catch (Exception e)
            {
                err = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Changes only what the grid displays in the account-type column: trimmed,
        /// case-insensitive S, F and M are shown as 证券, 期货 and 信用账户. Any other value is shown as it
        /// is, and the bound table, and so the CSV export, keeps the raw code.
        /// </summary>
        private void dataGridViewAccount_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridViewAccount.Columns["ColumnReserveString"].Index)
            {
                if (e.Value.ToString().Trim().ToUpper() == "S")
                {
                    e.Value = "证券";
                }
                else if (e.Value.ToString().Trim().ToUpper() == "F")
                {
                    e.Value = "期货";
                }
                else if (e.Value.ToString().Trim().ToUpper() == "M")
                {
                    e.Value = "信用账户";
                }
            }
        }
        #endregion 备份数据

        #region 删除数据
        /// <summary>删除数据</summary>
        private void DeleteDbData()
        {
            // Collects one delete statement per table, keyed by a label that is also used in the
            // progress messages. Keys must be unique, because Add throws on a duplicate; that is
            // why a second statement against the same table gets a "2" suffix. The statements are
            // added child tables first. Many of them find their rows through subqueries on
            // DTSStrategyListTable, DTSPortfolioTable, ClientTable, AccountTable or
            // UserBAMapTable, which only work while those tables still hold the user's rows.
            Dictionary<string, string> dicSql = new Dictionary<string, string>();
            // Escaped once here and reused in every statement below.
            string userID = EscapeSqlValue(m_userID);
            string sql = "";
            //用户信息相关-----------------------------------------------
            //清UserTable表
            sql = string.Format("delete from UserTable where UserID ='{0}'",userID);
            dicSql.Add("UserTable",sql);
            //清UserAccessTable表
            sql = string.Format("delete from UserAccessTable where UserID ='{0}' or AccessUserID='{0}'",userID);
            dicSql.Add("UserAccessTable", sql);
            //清UserStateTable表
            sql = string.Format("delete from UserStateTable where UserID ='{0}'", userID);
            dicSql.Add("UserStateTable", sql);
            //清UserGroup表
            sql = string.Format("delete from UserGroupTable where UserID ='{0}'", userID);
            dicSql.Add("UserGroup", sql);
            //清DTSLoginHistoryTable表
            sql = string.Format("delete from DTSLoginHistoryTable where UserID ='{0}'", userID);
            dicSql.Add("DTSLoginHistoryTable", sql);
            //清DTSFunctionPriviledgeTable表
            sql = string.Format("delete from DTSFunctionPriviledgeTable where UserID ='{0}'", userID);
            dicSql.Add("DTSFunctionPriviledgeTable", sql);

            //策略的相关参数的删除----------------------------
            //清DTSEventTable表
            sql = string.Format("delete from DTSEventTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSEventTable", sql);
            //清DTSPortfolioStrategyTable表
            sql = string.Format("delete from DTSPortfolioStrategyTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')", userID);
            // Portfolio-linked rows are removed twice, once through the user's portfolios and once
            // through the user's strategies, so rows that match either route are removed.
            dicSql.Add("DTSPortfolioStrategyTable", sql);
            sql = string.Format("delete from DTSPortfolioStrategyTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSPortfolioStrategyTable2", sql);
            //清DTSStrategyScheduleTable表
            sql = string.Format("delete from DTSStrategyScheduleTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')", userID);
            dicSql.Add("DTSStrategyScheduleTable", sql);
            sql = string.Format("delete from DTSStrategyScheduleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyScheduleTable2", sql);
            //清DTSEventFieldTable表
            sql = string.Format("delete from DTSEventFieldTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSEventFieldTable", sql);
            //清StrategyAccountCodeTable表
            sql = string.Format("delete from StrategyAccountCodeTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')", userID);
            dicSql.Add("StrategyAccountCodeTable", sql);
            sql = string.Format("delete from StrategyAccountCodeTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("StrategyAccountCodeTable2", sql);
            //清DTSStrategyParameterTable
            sql = string.Format("delete from DTSStrategyParameterTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyParameterTable", sql);
            //清DTSStrategyFunctionTable
            sql = string.Format("delete from DTSStrategyFunctionTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyFunctionTable", sql);
            //清StrategyMonitorStyleTable
            sql = string.Format("delete from StrategyMonitorStyleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("StrategyMonitorStyleTable", sql);
            //清DTSStrategyPermissibleTable
            sql = string.Format("delete from DTSStrategyPermissibleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyPermissibleTable", sql);
            //清DTSUserPortfolioStrategyTable
            sql = string.Format("delete from DTSUserPortfolioStrategyTable where UserID = '{0}'", userID);
            dicSql.Add("DTSUserPortfolioStrategyTable", sql);
            //清DTSStrategyAttachTable
            sql = string.Format("delete from DTSStrategyAttachTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyAttachTable", sql);
            //清StrategyInstanceTable
            sql = string.Format("delete from StrategyInstanceTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')", userID);
            dicSql.Add("StrategyInstanceTable", sql);
            sql = string.Format("delete from StrategyInstanceTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("StrategyInstanceTable2", sql);
            //清UserViewStrategyHistoryTable
            sql = string.Format("delete from UserViewStrategyHistoryTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("UserViewStrategyHistoryTable", sql);
            //清DTSStrategyTable
            sql = string.Format("delete from DTSStrategyTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')", userID);
            dicSql.Add("DTSStrategyTable", sql);
            //清DTSStrategyListTable
            sql = string.Format("delete from DTSStrategyListTable where StrategyID in (select StrategyID from (select StrategyID from DTSStrategyListTable where UserID = '{0}') StrategyID)", userID);
            dicSql.Add("DTSStrategyListTable", sql);

            //界面布局相关-----------------------------------------
            //清DTSUserLayoutTable
            sql = string.Format("delete from DTSUserLayoutTable where UserID = '{0}'", userID);
            dicSql.Add("DTSUserLayoutTable", sql);
            //清DTSUserLayoutStyleTable
            sql = string.Format("delete from DTSUserLayoutStyleTable where UserID = '{0}'", userID);
            dicSql.Add("DTSUserLayoutStyleTable", sql);
            //清DTSPortfolioTable
            sql = string.Format("delete from DTSPortfolioTable where PortfolioID in ( select PortfolioID from (select PortfolioID from DTSPortfolioTable where UserID ='{0}') PortfolioID)", userID);
            dicSql.Add("DTSPortfolioTable", sql);
            //清PortFolioPage表
            sql = string.Format("delete from PortfolioPageTable where UserID ='{0}'",userID);
            dicSql.Add("PortfolioPageTable ", sql);
            
            //客户、账户、账户映射表---------------------------------
            //清BailTable表
            sql = string.Format("delete from BailTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')", userID);
            dicSql.Add("BailTable", sql);
            //清Fare2Table表
            sql = string.Format("delete from Fare2Table where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')", userID);
            dicSql.Add("Fare2Table", sql);
            //清AccountBailTable表
            sql = string.Format("delete from AccountBailTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )", userID);
            dicSql.Add("AccountBailTable", sql);
            //清AccountFareTable表
            sql = string.Format("delete from AccountFareTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )", userID);
            dicSql.Add("AccountFareTable", sql);
            //清ClientAvailIssueTable表
            sql = string.Format("delete from ClientAvailIssueTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')", userID);
            dicSql.Add("ClientAvailIssueTable", sql);
            //清AccountAvailIssueTable表
            sql = string.Format("delete from AccountAvailIssueTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )", userID);
            dicSql.Add("AccountAvailIssueTable", sql);
            //清FundAlertTable表
            sql = string.Format("delete from FundAlertTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )", userID);
            dicSql.Add("FundAlertTable", sql);
            //清FundStatusTable表
            sql = string.Format("delete from FundStatusTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )", userID);
            dicSql.Add("FundStatusTable", sql);
            //清HistoricalExecTable表
            sql = string.Format("delete from HistoricalExecTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')", userID);
            dicSql.Add("HistoricalExecTable", sql);
            //清HistoricalOrderDetalTable
            sql = string.Format("delete from HistoricalOrderDetailTable where OwnerID ='{0}'",userID);
            dicSql.Add("HistoricalOrderDetailTable", sql);
            //清HistoricalInventoryHeaderTable表
            sql = string.Format("delete from HistoricalInventoryHeaderTable where InventoryModelID in (select InventoryModelID from InventoryHeaderTable where Owner = '{0}')", userID);
            dicSql.Add("HistoricalInventoryHeaderTable", sql);
            //清HistoricalInventoryOrderTable表
            sql = string.Format("delete from HistoricalInventoryOrderTable where InventoryModelID in (select InventoryModelID from InventoryHeaderTable where Owner = '{0}')", userID);
            dicSql.Add("HistoricalInventoryOrderTable", sql);
            //清InventoryPLTable表
            sql = string.Format("delete from InventoryPLTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')", userID);
            dicSql.Add("InventoryPLTable", sql);
            //清OvernightDataTable表
            sql = string.Format("delete from OvernightDataTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')", userID);
            dicSql.Add("OvernightDataTable", sql);
            //清PLTable表
            sql = string.Format("delete from PLTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')", userID);
            dicSql.Add("PLTable", sql);
            //清NetTransferTable表
            sql = string.Format("delete from NetTransferTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')",userID);
            dicSql.Add("NetTransferTable", sql);
            //清InventoryHeaderTable表
            sql = string.Format("delete from InventoryHeaderTable where Owner = '{0}'",userID);
            dicSql.Add("InventoryHeaderTable", sql);


            //清ClientTable表
            sql = string.Format("delete from ClientTable where DefaultUserID = '{0}'", userID);
            dicSql.Add("ClientTable", sql);

            //清AccountTable表
            sql =string.Format("delete from AccountTable where AccountCode  in (select AccountCode from (select AccountCode from AccountTable a inner join BAMapTable b on" +
                               " a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' ) AccountCode)",userID);
            dicSql.Add("AccountTable",sql);
            //清BAMapTable表
            sql = string.Format("delete from BAMapTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')", userID);
            dicSql.Add("BAMapTable", sql);
            //清UserBAMapTable表
            sql = string.Format("delete from UserBAMapTable where UserID ='{0}'",userID);
            dicSql.Add("UserBAMapTable", sql);

            //清OMUserTable表
            sql = string.Format("delete from OMUserTable where DealerID ='{0}'", userID);
            dicSql.Add("OMUserTable", sql);

            // A new access object is created here; the "3" argument is passed through unchanged
            // for every statement.
            UserTableAccess access = new UserTableAccess();
            bool result = false;
            foreach (KeyValuePair<string,string> de in dicSql)
            {
                // Each statement runs on its own; a failure is reported in the log and the loop
                // continues with the next statement.
                result = access.ModifyTableSyncDBLib(CallBackClass.ClientSession,de.Value,"3");
                RefreshMsg(string.Format("正在注销{0}数据，结果：{1}",de.Key,(result?"成功":"失败")));
                
            }
            // result holds only the outcome of the last statement run. When it is true, the
            // completion message contains "完成", which turns OK and Cancel into close buttons.
            if (result)
            {
                RefreshMsg(string.Format("{0}用户{1}完成", m_isForce?"强行注销":"注销",m_userID));
            }
        }
        #endregion 删除数据

        /// <summary>
        /// After the completion message has renamed this button to "关闭", closing returns OK rather
        /// than Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if(this.buttonCancel.Text =="关闭")
            {
                DialogResult = DialogResult.OK;
                return;
            }
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any text change, including ones made in code, switches to normal colour and masks input
        /// with '*'. The MouseDown and Leave handlers therefore set colour and masking again after
        /// they change Text.
        /// </summary>
        private void toolStripTextBoxPwd_TextChanged(object sender, EventArgs e)
        {
            toolStripTextBoxPwd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.toolStripTextBoxPwd.TextBox.PasswordChar='*';
        }

        /// <summary>
        /// Clicking while the placeholder is shown clears it. Setting Text fires TextChanged, which
        /// masks the box, so the next lines reset grey and unmasked until the first keystroke masks
        /// it again.
        /// </summary>
        private void toolStripTextBoxPwd_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.toolStripTextBoxPwd.Text == "请输入密码")
            {
                this.toolStripTextBoxPwd.Text = "";
                this.toolStripTextBoxPwd.ForeColor = Color.Gray;
                this.toolStripTextBoxPwd.TextBox.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// Leaving the box empty puts back the grey, unmasked placeholder that buttonOk_Click
        /// treats as no password.
        /// </summary>
        private void toolStripTextBoxPwd_Leave(object sender, EventArgs e)
        {
            if (toolStripTextBoxPwd.Text == "")
            {
                this.toolStripTextBoxPwd.Text = "请输入密码";
                this.toolStripTextBoxPwd.ForeColor = Color.Gray;
                this.toolStripTextBoxPwd.TextBox.PasswordChar = '\0';
            }
        }

        #endregion 按钮

        #region IEventListener 成员
        //提供给ipc的回调方法
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Only "SendUnlockEvent" is handled; its container goes to UnlockForm, which moves to the
        /// UI thread itself. Other events are ignored.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == "SendUnlockEvent") //验证密码返回
            {
                UnlockForm(ssMsgContainer);
            }
        }
        #endregion
    }
}
