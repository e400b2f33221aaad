/*
 * Shows a live table of event rows for one symbol. When the window handle is created it builds a
 * DataTable with one column per symbol field, binds its default view to the grid, and starts a
 * background thread. That thread makes sure a server session exists for the symbol's portfolio,
 * strategy and version, then registers a request ID with this form as receiver. Incoming messages
 * come through SendDataToDisplay or OnSSEventMessage, are filtered by request ID, and are
 * marshalled to the UI thread, where each one becomes a new row. The show/hide and sort lists are
 * shared with the helper dialogs opened from the context menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.Server;
using System.Threading;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Utils;
using System.Data;

namespace StrategyMonitor.SMGui.CustomerControls
{
    //表格视图更多里
    public partial class CustomerTableViewDialog : LuaFrameWork.BaseParentForm, IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private int currentPanel;
        //隐藏列名列表
        private List<string> hideList = new List<string>();
        //显示列名列表
        private List<string> showList = new List<string>();
        /// <summary>
        /// 正常顺序列显显示Column
        /// </summary>
        private List<string> sortExclude = new List<string>();
        /// <summary>
        /// 反序或正序排列的Column
        /// </summary>
        private Dictionary<string, bool> sortInclude = new Dictionary<string, bool>();
        //组ID
        private int groupID;

        /// <summary>
        /// Key for BaseForm.GetSystemDataHandler and GetDialogWorkSpace lookups; it is also passed
        /// to ControlSS and to the helper dialogs.
        /// </summary>
        private string guid = string.Empty;

        private Symbol symbol;
        /// <summary>
        /// Its columns are fixed when the handle is created, from symbol.Fields, and rows are added
        /// only in DealWithMsg on the UI thread.
        /// </summary>
        private DataTable dtCommon;
        private DataView dvCommon;
        /// <summary>
        /// Set on the background thread in RegisterAll and 0 until then; OnSSEventMessage accepts
        /// messages carrying this ID or 0.
        /// </summary>
        private int requestID;

        #region public
        /// <summary>
        /// Without a symbol no HandleCreated handler is attached, so no table is built and no
        /// registration is made.
        /// </summary>
        public CustomerTableViewDialog(string guid)
        {
            this.guid = guid;
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Table building and registration wait for HandleCreated because the grid binding and the
        /// BeginInvoke calls in OnSSEventMessage both need a window handle.
        /// </summary>
        public CustomerTableViewDialog(string guid, Symbol symbol)
        {
            this.guid = guid;
            this.symbol = symbol;
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.HandleCreated += new EventHandler(CustomerTableViewDialog_HandleCreated);
        }

        /// <summary>
        /// Each field name becomes an untyped string column, so two fields with the same name make
        /// Columns.Add throw. The thread is a background thread so that its polling does not keep
        /// the process alive.
        /// </summary>
        void CustomerTableViewDialog_HandleCreated(object sender, EventArgs e)
        {
            dtCommon = new DataTable();
            foreach (Condition cd in symbol.Fields)
            {
                dtCommon.Columns.Add(cd.Name);
            }
            dvCommon = dtCommon.DefaultView;
            this.dgvTableView.DataSource = dvCommon;
            Thread handler = new Thread(new ThreadStart(RegisterAll));
            handler.IsBackground = true;
            handler.Start();
        }

        /// <summary>
        /// Runs off the UI thread. It ends early when the system data handler or the workspace form
        /// handle for guid is missing.
        /// </summary>
        public void RegisterAll()
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                    return;
                // Every call takes a fresh ID, so each registration gets its own entries in
                // EventFieldInfoDic and in the request lists.
                requestID = CallBackClass.GetRequestID();
                string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(symbol.PortfolioID);
                string strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(symbol.StrategyID);
                string versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(symbol.VersionID);
                string eventID = symbol.EventID;
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = portfolioID;
                psv.strategyID = strategyID;
                psv.versionID = versionID;
                IntPtr ssSession = IntPtr.Zero;


                if (ssSession == IntPtr.Zero)//如果尚未与SS建立链接
                {
                    // Checking and inserting under one lock means only the first registrant for a
                    // portfolio, strategy and version triple sends the Query. Later registrants
                    // wait on the same entry.
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (!CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo ssInfoTmp = new SSInfo();
                            CallBackClass.SsStatusDic[psv] = ssInfoTmp;
                            CallBackClass.ControlSS(SSEnum.Query,
                                portfolioID, strategyID, versionID, guid);
                        }
                    }

                    // Polls every 200 ms until another thread stores a nonzero SsSession for this
                    // triple. It gives up if the data handler for guid goes away, and reads under
                    // the lock because writers use the same lock.
                    while (ssSession == IntPtr.Zero)
                    {
                        Thread.Sleep(200);
                        if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
                        {
                            lock (CallBackClass.SsStatusDic)
                            {
                                SSInfo ssInfoTmp = CallBackClass.SsStatusDic[psv];
                                ssSession = ssInfoTmp.SsSession;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                if (!CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    SSEventFieldInfo sseventfieldinfo = new SSEventFieldInfo();
                    sseventfieldinfo.Guid = guid;
                    sseventfieldinfo.PortfolioID = portfolioID;
                    sseventfieldinfo.EventID = eventID;
                    sseventfieldinfo.SvnVersion = versionID;
                    sseventfieldinfo.RequestID = requestID;
                    sseventfieldinfo.StrategyID = strategyID;
                    sseventfieldinfo.ReceiverFormList.Add(this);
                    // Requests the server field list when it is non-empty, and otherwise the
                    // table's column names. DealWithMsg keeps only fields that match a column
                    // anyway.
                    if (symbol.ServerFieldList != null && symbol.ServerFieldList.Count > 0)
                    {
                        foreach (string field in symbol.ServerFieldList)
                        {
                            sseventfieldinfo.FieldNameList.Add(field);
                        }
                    }
                    else
                    {
                        foreach (Condition cd in symbol.Fields)
                        {
                            sseventfieldinfo.FieldNameList.Add(cd.Name);
                        }

                    }
                    lock (CallBackClass.EventFieldInfoDic)
                    {
                        CallBackClass.EventFieldInfoDic.Add(requestID, sseventfieldinfo);
                    }
                }
                 //向SS发送接收数据请求
                {
                    string conditionTmp = symbol.Condition;

                    // The event request is added only if the triple's entry still exists. The
                    // handler's SsRequestIdDic then records the ID per triple, using the
                    // dictionary as a set with key equal to value.
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo ssinfo = CallBackClass.SsStatusDic[psv];
                            SSInfo.RequestEventInfo reqeventinfo = new SSInfo.RequestEventInfo();
                            reqeventinfo.EventID = eventID;
                            reqeventinfo.Condition = conditionTmp;
                            reqeventinfo.RequestID = requestID;
                            ssinfo.RequestEventInfoList.Add(reqeventinfo);
                            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(psv))
                            {
                                Dictionary<int, int> listTmp = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv];
                                listTmp[requestID] = requestID;
                            }
                            else
                            {
                                Dictionary<int, int> listTmp = new Dictionary<int, int>();
                                listTmp[requestID] = requestID;
                                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[psv] = listTmp;
                            }

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Marks every grid column as shown and as kept in normal order. The columns come from
        /// binding dvCommon, so calling this before the handle exists adds nothing, and calling it
        /// twice adds duplicate entries.
        /// </summary>
        public void InitShowHideAndSort()
        {
            for (int i = 0; i < this.dgvTableView.Columns.Count; i++)
            {
                this.showList.Add(this.dgvTableView.Columns[i].HeaderText);
                this.sortExclude.Add(this.dgvTableView.Columns[i].HeaderText);

            }
        }

        public int CurrentPanel
        {
            get { return currentPanel; }
            set { currentPanel = value; }
        }

        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        public List<string> HideList
        {
            get { return hideList; }
            set { hideList = value; }
        }

        public List<string> ShowList
        {
            get { return showList; }
            set { showList = value; }
        }

        public List<string> SortExclude
        {
            get { return sortExclude; }
            set { sortExclude = value; }
        }

        public Dictionary<string, bool> SortInclude
        {
            get { return sortInclude; }
            set { sortInclude = value; }
        }
        #endregion

        /// <summary>
        /// Cancelling the close keeps the form and its registration alive, so the same instance can
        /// be shown again.
        /// </summary>
        private void CustomerTableViewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            this.Hide();
            e.Cancel = true;
        }

        private void menuItemCSV_Click(object sender, EventArgs e)
        {
            String path = string.Empty;
            // Filter index 1 selects the csv entry by default.
            saveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckFileExists = false;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                String localFilePath = saveFileDialog.FileName.ToString();
                path = localFilePath;
            }
            DTSTools.ExportToCsv(this.dgvTableView, path);
        }

        private void menuItemHide_Click(object sender, EventArgs e)
        {
            // The dialog gets this form so it can change the shared lists. It is shown modeless
            // and owned by this form.
            CustomerShowHideDialog hideDialog = new CustomerShowHideDialog(this, guid);
            hideDialog.Show(this);
        }

        private void menuItemSort_Click(object sender, EventArgs e)
        {
            // Opened the same way as the show/hide dialog and works on SortExclude and
            // SortInclude.
            CustomerSortDialog sortDialog = new CustomerSortDialog(this, guid);
            sortDialog.Show(this);
        }

        private void CustomerTableViewDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            this.Size = this.dgvTableView.Size;
        }

        #region IEventListener 成员
        public void OnEventMessage(IEventMessage msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        delegate void DealWithMegDelegate(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// Runs on the UI thread through BeginInvoke. When ProcCmd4Control handles the message it
        /// is treated as a command and no row is added. Otherwise only matching fields are copied:
        /// with columns A and B and a message holding A=1 and C=2, the new row gets A="1", B stays
        /// DBNull and C is dropped.
        /// </summary>
        public void DealWithMsg(SSMessageContainer ssMsgContainer)
        {
            if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
            {
                return;
            }
            DataRow newRow = this.dtCommon.NewRow();
            foreach (SSMessageContainer.FieldInfo field in ssMsgContainer.FieldInfoDic.Values)
            {
                if (dtCommon.Columns.Contains(field.FieldName))
                {
                    newRow[field.FieldName] = field.FieldValue;
                }
            }
            dtCommon.Rows.Add(newRow);
        }

        private void CustomerTableViewDialog_Load_1(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        /// <summary>
        /// Checking IsHandleCreated and IsDisposed keeps BeginInvoke from being called on a form
        /// without a live handle. BeginInvoke posts the work without blocking the calling thread.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.RequestID == requestID || ssMsgContainer.RequestID == 0)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new DealWithMegDelegate(DealWithMsg), new object[] { ssMsgContainer });
                }
            }
        }


        #endregion

        /// <summary>
        /// Leaves the CSV export as the only menu entry.
        /// </summary>
        public void ChartRemoveMenuItem()
        {
            this.rightMenuStrip.Items.Remove(this.menuItemHide);
            this.rightMenuStrip.Items.Remove(this.menuItemSort);
            this.rightMenuStrip.Items.Remove(this.toolStripSeparator1);
        }

        #region IDisplayGUIData 成员

        /// <summary>
        /// Messages that arrive through IDisplayGUIData follow the same filter and UI-thread path
        /// as OnSSEventMessage.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            OnSSEventMessage(ssMsgContainer);
        }

        #endregion
    }
}
