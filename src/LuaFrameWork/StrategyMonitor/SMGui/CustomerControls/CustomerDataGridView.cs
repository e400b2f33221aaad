/*
 * Shows a data grid whose columns, sorting, menus and data subscription all come from a Lay
 * configuration object. Each constructor copies the lay and its table and builds the table ID used
 * for saved settings. It then runs the base-class init steps in a fixed order and registers a
 * listener with one of two dispatchers, chosen by the server run mode. Incoming messages are
 * logged in OnSSEventMessage and handed to the base class, and DealWithSSEventMessage either
 * writes them with UpdateDGV or first passes their fields through the lay's ExecuteLua function.
 * Menu and receiver actions are routed by the prefix of the receiver string to dialogs, trader
 * entry panels, a table property dialog or a background CSV import that feeds rows through the
 * same message path. RefreshTableByParmars rebuilds the row filter and query condition from
 * parameters, and Dispose stops the worker threads, removes the callback registration and
 * unsubscribes refresh events.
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
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// DateGridView控件封装，用于从Lua读取参数加载DGV
    /// </summary>
    public class CustomerDataGridView : LuaFrameWork.SMGui.CustomerControls.BaseDGV, StrategyMonitor.Server.IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        #region Property

        /// <summary>
        /// Later calls such as RegisterData, refreshNewConditon, ImportStatements and
        /// DealWithSSEventMessageSub read the backing field, so replacing the Lay here changes what
        /// they use without redoing the grid setup the constructors performed.
        /// </summary>
        public Common.Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }

        /// <summary>
        /// Starts empty, and each constructor overwrites it with the passed ID, a dot and the lay's
        /// LayID; for example "T1" and lay "L2" give "T1.L2". initSort and InitShowHide use this
        /// combined value as the key for saved settings.
        /// </summary>
        private string tableID = string.Empty; // 获取框架传参值
        public string TableID
        {
            get { return tableID; }
            set { tableID = value; }
        }

        /// <summary>
        /// Null until a constructor assigns it; the constructors dereference lay.Table and
        /// lay.LayID straight away, so a null lay throws there.
        /// </summary>
        private Common.Lay layInformation = null; // 小卡片参数Lua对象


        /// <summary>
        /// 判断lay是否是统计窗口
        /// </summary>
        private bool isStatisticsRow = false;
        /// <summary>
        /// The four-argument constructor sets this before any initialization runs. When it is true,
        /// InitialSSRequest returns without registering a listener, so the grid receives no
        /// subscription of its own.
        /// </summary>
        public bool IsStatisticsRow
        {
            get { return isStatisticsRow; }
            set { isStatisticsRow = value; }
        }

        // 隐藏列集合
        private List<string> hideList = new List<string>();
        /// <summary>
        /// InitShowHide only ever appends to this list and never clears it, so each call adds to
        /// the entries that are already here.
        /// </summary>
        public List<string> HideList
        {
            get { return hideList; }
            set { hideList = value; }
        }

        // 显示列集合
        private List<string> showList = new List<string>();
        /// <summary>
        /// Filled by InitShowHide in display order when saved settings exist, or in HeadName order
        /// otherwise; like HideList it is only appended to.
        /// </summary>
        public List<string> ShowList
        {
            get { return showList; }
            set { showList = value; }
        }

        #endregion

        /// <summary>
        /// Disposed in the finally block of Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One dialog instance is shared: RightMenu_Click sets its options and shows it on the UI
        /// thread, then ImportStatements reads its FileName on a background thread. Dispose
        /// releases it.
        /// </summary>
        OpenFileDialog ofd = new OpenFileDialog();
        /// <summary>
        /// Held for the whole of ImportStatements, so a second import started from the menu waits
        /// until the first file has been fully read instead of interleaving rows.
        /// </summary>
        private object lockImport = new object();
        /// <summary>
        /// The order matters: InitializeComponent prepares the data tables first, and tableID must
        /// be built before initFromXml because initSort reads the saved sort settings through it.
        /// </summary>
        public CustomerDataGridView(Lay lay, string tableID, string guid)
        {
            InitializeComponent();
            this.m_guid = guid;
            this.layInformation = lay;
            this.tableInformation = lay.Table;
            this.tableID = tableID + "." + layInformation.LayID; // 获取框架传参值
            InitTable();
            this.initFromXml();
        }

        /// <summary>
        /// Rebuilt by InitialSSRequest from the lay's ServerField entries that are not computed
        /// fields. It stays empty when ServerField is not set.
        /// </summary>
        private List<String> serverFieldList = new List<string>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lay"></param>
        /// <param name="tableID"></param>
        /// <param name="isStatRow"></param>
        public CustomerDataGridView(Lay lay, string tableID, string guid, bool isStatRow)
        {
            // Set before InitializeComponent and the init steps so that anything reading the flag
            // during setup already sees the final value.
            this.isStatisticsRow = isStatRow;
            InitializeComponent();
            this.m_guid = guid;
            this.layInformation = lay;
            this.tableInformation = lay.Table;
            this.tableID = tableID + "." + layInformation.LayID; // 获取框架传参值
            InitTable();
            this.initFromXml();
            // A statistics grid starts with exactly one blank row. How that row is made depends on
            // the mode: in key-sort mode it is a real DataRow in commonDT, otherwise the grid's
            // row count is set to one.
            if (isStatisticsRow)
            {
                if (isSortByKey())
                {
                    DataRow dr = commonDT.NewRow();

                    foreach (DataColumn column in dr.Table.Columns)
                    {
                        String columnName = column.ColumnName;
                        // Columns ending in _number are the numeric helper columns that
                        // dailogSortByKey sorts on (for example "Qty_number ASC"), so they get 0
                        // while every other column gets an empty string.
                        if (columnName.EndsWith("_number"))
                        {
                            dr[columnName] = 0;
                        }
                        else
                        {
                            dr[columnName] = string.Empty;
                        }
                    }
                    commonDT.Rows.Add(dr);
                }
                else
                {
                    // Outside key-sort mode no DataRow is added; the single row exists only
                    // because RowCount is set to 1.
                    this.RowCount = 1;
                }
            }
        }

        /// <summary>
        /// 根据Xml文件中的配置初始化DateGridView
        /// </summary>
        private void initFromXml()
        {
            //启动辉光线程
            initGlitterCellFilterThread();

            // The glitter and sound filter threads are started before isThreadRunning is set to
            // true below; Dispose sets the flag back to false when it shuts down.
            initSoundCellFilterThread();

            this.isThreadRunning = true;

            // The steps run in dependency order. Columns must exist before initSort, which matches
            // saved names against this.Columns, and before the menus are built. The data source
            // must be set up before the default filter is applied. Registration with the
            // dispatcher comes last, so no message arrives before the grid is ready.
            initGrid();                   // 初始化主框

            initHead();                   // 初始化表结构

            initColumns();                // 初始化列集合

            initMouseClick();             // 初始化鼠标点击事件

            initRightMenu();              // 初始化右键菜单

            initSort();                   // 初始化排序

            initDataSource();             // 初始化表数据

            initDefaultTableFilter(); // 处理默认设置的表过滤器

            baseDGVUpdateDate(); // 刷新表头
            // Runs after everything else so that any data pushed for the new requestID lands in a
            // fully built grid.
            InitialSSRequest();
        }

        #region 组织界面中的事件列表（右键菜单事件，Button菜单事件）
        protected override void initGrid()
        {
            // The base layout is applied first; a lay colour then overrides it. Color.Empty means
            // no colour was configured, so in that case the base colours stay.
            base.initGrid();
            if (this.layInformation.BgColor != Color.Empty)
            {
                this.BackgroundColor = this.layInformation.BgColor;
                this.RowsDefaultCellStyle.BackColor = this.layInformation.BgColor;
            }
        }

        /// <summary>
        /// 右键菜单点击事件处理事件响应
        /// 响应规则：点击右键菜单指定项目时将执行所有订阅了该右键菜单的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RightMenu_Click(object sender, EventArgs e)
        {
            // The base handler always runs first; this override only adds handling for
            // ToolStripItems whose Tag is a CommonAction, and any other sender falls through with
            // nothing extra done.
            base.RightMenu_Click(sender, e);
            if (sender is ToolStripItem)
            {
                ToolStripItem tsm = (ToolStripItem)sender;
                if (tsm.Tag is CommonAction)
                {
                    CommonAction s = (CommonAction)tsm.Tag;

                    // receiverObject stays an empty string when the action, its receiver or the
                    // receiver text is missing or empty. Because it is never null, the following
                    // check always passes, and an empty string matches none of the prefixes below,
                    // so nothing happens.
                    string receiverObject = string.Empty;
                    if (s != null && s.ActionReceiver != null && s.ActionReceiver.ReceiverObject != null && s.ActionReceiver.ReceiverObject.Length > 0)
                    {
                        receiverObject = s.ActionReceiver.ReceiverObject;
                    }

                    if (receiverObject != null)
                    {
                        // Only this comparison ignores case, through ToUpper; every other branch
                        // uses case-sensitive StartsWith, so "importstatements" starts an import
                        // while "popuporderentry" matches nothing.
                        if (receiverObject.ToUpper() == "IMPORTSTATEMENTS")
                        {
                            // The filter offers CSV files first and FilterIndex 1 selects it;
                            // CheckFileExists makes the dialog refuse a name that does not exist.
                            ofd.Filter = "CSV Files(*.csv)|*.csv|All Files(*.*)|*.*";
                            ofd.FilterIndex = 1;
                            ofd.CheckFileExists = true;
                            ofd.RestoreDirectory = true;
                            DialogResult dr = ofd.ShowDialog();
                            if (dr == System.Windows.Forms.DialogResult.OK)
                            {
                                // Reading the file and the optional per-line sleep run on a
                                // background thread so the UI stays responsive; as a background
                                // thread it does not keep the process alive when the application
                                // exits.
                                Thread thread = new Thread(new ThreadStart(ImportStatements));
                                thread.IsBackground = true;
                                thread.Start();
                            }
                        }
                        else if (receiverObject.StartsWith("PopupOrderEntry"))
                        {
                            // When no row is selected, null is passed to ShowDlg. MultiSelect is
                            // false, so index 0 is the only possible selected row.
                            DataGridViewRow selectRow = null;
                            if (SelectedRows.Count > 0) selectRow = SelectedRows[0];
                            PopupOrderEntryDialog pop = null;
                            // With ShowOnlyOne set, BaseForm supplies a dialog keyed by this
                            // grid's guid and the receiver string, so repeated clicks can reach
                            // the same dialog; otherwise each click creates a new dialog.
                            if (s.ActionReceiver.ShowOnlyOne)
                            {
                                pop = LuaFrameWork.SMGui.BaseForm.GetPopupOrderEntryDlg(m_guid, receiverObject); ;
                            }
                            else
                            {
                                pop = new PopupOrderEntryDialog(m_guid, receiverObject);
                            }
                            pop.ShowDlg(this, selectRow, s.ActionReceiver);

                        }
                        else if (receiverObject.StartsWith("IssueSettingFrm"))
                        {
                            // A new settings form is created on every click, and this grid is
                            // passed as both of the first two arguments of ShowDlg.
                            IssueSettingFrm frm = new IssueSettingFrm(m_guid);
                            frm.ShowDlg(this, this, s.ActionReceiver);
                        }
                        else if (receiverObject.StartsWith("StandardTraderEntryBS"))
                        {
                            // This branch has to stay ahead of the StandardTraderEntry branch
                            // below, because any string starting with "StandardTraderEntryBS" also
                            // starts with "StandardTraderEntry"; swapping them would send BS
                            // actions to the non-BS panel dictionary.
                            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict.Count > 0)
                            {
                                // With nothing selected, an empty detached row stands in for the
                                // selection, so the panel always receives a row object.
                                DataGridViewRow dr = new DataGridViewRow();
                                if (SelectedRows.Count > 0) dr = SelectedRows[0];
                                // When a row is selected, the grid must contain an IssueCode
                                // column with a non-null value, or ToString throws here.
                                String issueCode = SelectedRows.Count > 0 ? dr.Cells["IssueCode"].Value.ToString() : string.Empty;

                                string receiverObjectID = s.ActionReceiver.ReceiverEntryID;
                                // A null, empty or whitespace-only ReceiverEntryID falls back to
                                // the receiver string itself; for example, an entry ID of "  "
                                // with receiver "StandardTraderEntryBS1" looks up
                                // "StandardTraderEntryBS1".
                                if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                                    receiverObjectID = receiverObject;

                                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict.ContainsKey(receiverObjectID))
                                {
                                    StandardTraderEntry.StandardTraderEntryPanelBS vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict[receiverObjectID];
                                    // The panel is filled and shown only when the dictionary holds
                                    // a non-null panel for the ID and that panel's isCanShow
                                    // allows it; otherwise the click does nothing.
                                    if (vstep != null && vstep.isCanShow())
                                    {
                                        vstep.setDatasValue(dr, s.ActionReceiver);
                                        vstep.ShowPanel();
                                    }
                                }
                            }
                        }
                        else if (receiverObject.StartsWith("StandardTraderEntry"))
                        {
                            // Same flow as the BS branch, but reads StandardTraderEntryPnlDict and
                            // yields StandardTraderEntryPanel objects.
                            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict.Count > 0)
                            {
                                DataGridViewRow dr = new DataGridViewRow();
                                if (SelectedRows.Count > 0) dr = SelectedRows[0];
                                String issueCode = SelectedRows.Count > 0 ? dr.Cells["IssueCode"].Value.ToString() : string.Empty;

                                string receiverObjectID = s.ActionReceiver.ReceiverEntryID;
                                if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                                    receiverObjectID = receiverObject;

                                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict.ContainsKey(receiverObjectID))
                                {
                                    StandardTraderEntry.StandardTraderEntryPanel vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict[receiverObjectID];
                                    if (vstep != null && vstep.isCanShow())
                                    {
                                        vstep.setDatasValue(dr, s.ActionReceiver);
                                        vstep.ShowPanel();
                                    }
                                }
                            }
                        }
                        else if (receiverObject.StartsWith("WELROZOTraderEntry"))
                        {
                            // Unlike the two StandardTraderEntry branches, this guard checks the
                            // dialog workspace itself rather than the system data handler before
                            // reading WelrozoTraderEntryPnlDict.
                            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict.Count > 0)
                            {
                                DataGridViewRow dr = new DataGridViewRow();
                                if (SelectedRows.Count > 0) dr = SelectedRows[0];
                                String issueCode = SelectedRows.Count > 0 ? dr.Cells["IssueCode"].Value.ToString() : string.Empty;

                                string receiverObjectID = s.ActionReceiver.ReceiverEntryID;
                                if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                                    receiverObjectID = receiverObject;

                                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict.ContainsKey(receiverObjectID))
                                {
                                    StandardTraderEntry.WELROZOTraderEntryPanel1 vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict[receiverObjectID];
                                    if (vstep != null && vstep.isCanShow())
                                    {
                                        vstep.setDatasValue(dr, s.ActionReceiver);
                                        vstep.ShowPanel();
                                    }
                                }
                            }
                        }
                        else if (receiverObject.StartsWith("ObviTiaTraderEntry"))
                        {
                            // There is only one ObviTia panel per workspace, so there is no ID
                            // lookup and no isCanShow check; the panel is filled and shown
                            // whenever it exists.
                            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel != null)
                            {
                                DataGridViewRow dr = new DataGridViewRow();
                                if (SelectedRows.Count > 0) dr = SelectedRows[0];
                                String issueCode = SelectedRows.Count > 0 ? dr.Cells["IssueCode"].Value.ToString() : string.Empty;
                                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel.setDatasValue(dr, s.ActionReceiver);
                                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel.ShowPanel();
                            }
                        }
                        else if (receiverObject.StartsWith("CombinationTraderEntry"))
                        {
                            // Like the ObviTia branch: a single workspace panel, no ID lookup and
                            // no isCanShow check.
                            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel != null)
                            {
                                DataGridViewRow dr = new DataGridViewRow();
                                if (SelectedRows.Count > 0) dr = SelectedRows[0];
                                String issueCode = SelectedRows.Count > 0 ? dr.Cells["IssueCode"].Value.ToString() : string.Empty;
                                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel.setDatasValue(dr, s.ActionReceiver);
                                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel.ShowPanel();
                            }
                        }
                        else if (receiverObject.StartsWith("ChangeTableProperty"))
                        {
                            // The text after the first dot is taken as the lay ID;
                            // "ChangeTableProperty.L2" gives "L2". With no dot, IndexOf returns -1
                            // and Substring(0, Length) returns the whole receiver string.
                            int dotIndex = receiverObject.IndexOf(".");
                            String layIDMenue = receiverObject.Substring(dotIndex + 1, receiverObject.Length - dotIndex - 1);
                            // An open show-one event dialog registered for the same lay ID is
                            // closed before this grid opens its own dialog.
                            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs.ContainsKey(layIDMenue))
                            {
                                EventDialog dlgShowOne = (EventDialog)LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ShowOneEventDialogs[layIDMenue];
                                dlgShowOne.Close();
                            }

                            // visiableEventDialogList keeps this grid from opening a second dialog
                            // for a lay ID it already lists. dlg_Disposed is attached to the
                            // dialog's Disposed event below.
                            if (!visiableEventDialogList.Contains(layIDMenue))
                            {
                                visiableEventDialogList.Add(layIDMenue);
                                EventDialog dlg = new EventDialog(receiverObject, tableInformation, m_guid);
                                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).AddLuaDealWithForm(receiverObject, dlg);
                                // When the dialog raises updateTablesEvent, dlg_updateTablesEvent
                                // reapplies the table colours to this grid.
                                dlg.updateTablesEvent += new EventDialog.UpdateTables(dlg_updateTablesEvent);
                                StrategyMonitor.SMGui.Utils.DTSTools.ShowFormByTopMost(dlg, s.ActionReceiver.TopMostType, m_guid);

                                // Subscribed after the dialog is shown; the handler runs when the
                                // dialog is disposed.
                                dlg.Disposed += new EventHandler(dlg_Disposed);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replays a CSV file as if its rows came from the server. The first line gives column
        /// names. Each later line becomes an SSMessageContainer carrying this grid's requestID, and
        /// each HeadName is filled from the CSV column whose header equals its NewName, or its
        /// Field when NewName is empty.
        /// </summary>
        public void ImportStatements()
        {
            // The lock covers the whole file, so a second import waits until this one finishes,
            // sleeps included.
            lock (lockImport)
            {
                try
                {
                using (FileStream fileStream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read))
                {
                    // Encoding.Default decodes the file using the system's default code page, not
                    // UTF-8 by default.
                    using (StreamReader reader = new StreamReader(fileStream, System.Text.Encoding.Default))
                    {
                        reader.BaseStream.Seek(0, SeekOrigin.Begin);
                        int index = 0;
                        List<string> nameList = new List<string>();
                        // Peek returns -1 at the end of the stream, so every line is read,
                        // including blank ones, which split into a single empty field.
                        while (reader.Peek() > -1)
                        {
                            // This is a plain comma split with no quote handling: the line a,"b,c"
                            // gives three fields, a, "b and c".
                            string[] fields = reader.ReadLine().Split(new string[] { ","}, StringSplitOptions.None);
                            // The header line only records names and calls RegisterData.
                            // RegisterData acts only on its first call for this control, so a
                            // second import reuses the requestID from the first.
                            if (index == 0)
                            {
                                foreach (String field in fields)
                                {
                                    nameList.Add(field);
                                }
                                RegisterData();
                            }
                            else
                            {
                                // Every data line produces one message, which goes through the
                                // same OnSSEventMessage path as live server data.
                                StrategyMonitor.Server.SSMessageContainer ssMsgCon = new Server.SSMessageContainer();
                                ssMsgCon.RequestID = this.requestID;
                                foreach (StrategyMonitor.SMGui.Common.HeadName hn in this.tableInformation.HeadName.Values)
                                {
                                    // Each HeadName gets an entry with FieldType 3 even when the
                                    // CSV has no matching column; in that case FieldValue is never
                                    // assigned.
                                    ssMsgCon.FieldInfoDic[hn.Field] = new Server.SSMessageContainer.FieldInfo();
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldName = hn.Field;
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldType = 3;
                                    int index_new = -1;
                                    // Example: header "Code,Qty" and a HeadName with Field
                                    // "IssueCode" and NewName "Code" give index 0, so that field
                                    // takes the first value on each line.
                                    if (hn.NewName != string.Empty)
                                    {
                                        index_new = nameList.IndexOf(hn.NewName);
                                    }
                                    else
                                    {
                                        index_new = nameList.IndexOf(hn.Field);
                                    }

                                    // The bounds check means a data line shorter than the header
                                    // leaves the fields past its end unset instead of throwing.
                                    if (index_new != -1 && index_new < fields.Length)
                                    {
                                        // A data line with fewer fields than the header leaves
                                        // the missing fields without a value.
                                        ssMsgCon.FieldInfoDic[hn.Field].FieldValue = fields[index_new];
                                    }
                                }
                                // Called on the import thread, not the UI thread.
                                this.OnSSEventMessage(ssMsgCon);
                            }
                            // When ImportInterval is set, the thread sleeps after every line,
                            // header included, for the value converted by DTSTools.ConvertToInt
                            // with 1000 passed as its second argument.
                            if (layInformation.ImportInterval != null && layInformation.ImportInterval.Length > 0)
                            {
                                Thread.Sleep(StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(layInformation.ImportInterval, 1000));
                            }
                            index++;
                        }
                    }
                }
                }
                catch (IOException ex)
                {
                    // Only IOException is caught and logged; any other exception leaves this
                    // method.
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Repaints the grid with the colours now held in tableInformation. The default row
        /// background takes GridLineColor, the same value used for the grid lines, and Update
        /// forces an immediate repaint of invalidated areas.
        /// </summary>
        public void dlg_updateTablesEvent()
        {
            this.BackgroundColor = this.tableInformation.HeadingBackColor;
            this.RowsDefaultCellStyle.BackColor = this.tableInformation.GridLineColor;
            this.GridColor = this.tableInformation.GridLineColor;
            this.Update();
        }

        /// <summary>
        /// This mirrors the receiver handling in RightMenu_Click: with no selected row, an empty
        /// detached row stands in for the selection. Focus goes back to the grid after a panel is
        /// shown.
        /// </summary>
        protected override void OnDoReceiverObject(string receiverObject, StrategyMonitor.SMGui.Common.CommonAction commonAction)
        {
            // The base implementation runs first. Unlike RightMenu_Click, this override has no
            // branch for ImportStatements or ChangeTableProperty, so those receiver strings do
            // nothing extra here.
            base.OnDoReceiverObject(receiverObject, commonAction);

            if (receiverObject.StartsWith("PopupOrderEntry"))
            {
                DataGridViewRow selectRow = null;
                if (SelectedRows.Count > 0) selectRow = SelectedRows[0];
                PopupOrderEntryDialog pop = null;
                // ShowOnlyOne is only read when both commonAction and its ActionReceiver are
                // present; otherwise a new dialog is created.
                if (commonAction != null && commonAction.ActionReceiver != null && commonAction.ActionReceiver.ShowOnlyOne)
                {
                    pop = LuaFrameWork.SMGui.BaseForm.GetPopupOrderEntryDlg(m_guid, receiverObject); ;
                }
                else
                {
                    pop = new PopupOrderEntryDialog(m_guid, receiverObject);
                }
                pop.ShowDlg(this, selectRow, commonAction.ActionReceiver);
            }
            else if (receiverObject.StartsWith("IssueSettingFrm"))
            {
                IssueSettingFrm frm = new IssueSettingFrm(m_guid);
                frm.ShowDlg(this, this, commonAction.ActionReceiver);
            }
            else if (receiverObject.StartsWith("StandardTraderEntryBS"))
            {
                // Kept ahead of the StandardTraderEntry branch for the same prefix reason as in
                // RightMenu_Click.
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict.Count > 0)
                {
                    DataGridViewRow dr = SelectedRows.Count > 0 ? SelectedRows[0] : new DataGridViewRow();
                    // Uses the same entry-ID fallback as the menu handler: a blank ReceiverEntryID
                    // means the receiver string itself is the dictionary key.
                    string receiverObjectID = commonAction.ActionReceiver.ReceiverEntryID;
                    if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                        receiverObjectID = receiverObject;

                    if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict.ContainsKey(receiverObjectID))
                    {
                        StandardTraderEntry.StandardTraderEntryPanelBS vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlBSDict[receiverObjectID];
                        if (vstep != null && vstep.isCanShow())
                        {
                            vstep.setDatasValue(dr, commonAction.ActionReceiver);
                            vstep.ShowPanel();
                            this.Focus();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("StandardTraderEntry"))
            {
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dr = SelectedRows.Count > 0 ? SelectedRows[0] : new DataGridViewRow();
                    string receiverObjectID = commonAction.ActionReceiver.ReceiverEntryID;
                    if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                        receiverObjectID = receiverObject;

                    if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict.ContainsKey(receiverObjectID))
                    {
                        StandardTraderEntry.StandardTraderEntryPanel vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).StandardTraderEntryPnlDict[receiverObjectID];
                        if (vstep != null && vstep.isCanShow())
                        {
                            vstep.setDatasValue(dr, commonAction.ActionReceiver);
                            vstep.ShowPanel();
                            this.Focus();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("WELROZOTraderEntry"))
            {
                // Unlike the WELROZO branch in RightMenu_Click, this guard checks the system data
                // handler rather than the dialog workspace.
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dr = SelectedRows.Count > 0 ? SelectedRows[0] : new DataGridViewRow();
                    string receiverObjectID = commonAction.ActionReceiver.ReceiverEntryID;
                    if (receiverObjectID == null || receiverObjectID.Trim().Length < 1)
                        receiverObjectID = receiverObject;

                    if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict.ContainsKey(receiverObjectID))
                    {
                        StandardTraderEntry.WELROZOTraderEntryPanel1 vstep = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).WelrozoTraderEntryPnlDict[receiverObjectID];
                        if (vstep != null && vstep.isCanShow())
                        {
                            vstep.setDatasValue(dr, commonAction.ActionReceiver);
                            vstep.ShowPanel();
                            this.Focus();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("ObviTiaTraderEntry"))
            {
                // Single workspace panel, shown without an ID lookup or isCanShow check.
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel != null)
                {
                    DataGridViewRow dr = SelectedRows.Count > 0 ? SelectedRows[0] : new DataGridViewRow();
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel.setDatasValue(dr, commonAction.ActionReceiver);
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).ObvitiaTraderEntryPanel.ShowPanel();
                    this.Focus();
                }
            }
            else if (receiverObject.StartsWith("CombinationTraderEntry"))
            {
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel != null)
                {
                    DataGridViewRow dr = SelectedRows.Count > 0 ? SelectedRows[0] : new DataGridViewRow();
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel.setDatasValue(dr, commonAction.ActionReceiver);
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).CmbTraderEntryPanel.ShowPanel();
                    this.Focus();
                }
            }
        }

        #endregion

        #region 表格设置

        /// <summary>
        /// 初始化展示
        /// </summary>
        protected override void initSort()
        {
            // The saved value has the form "Field:ASC;Field2:DESC;". A trailing semicolon is
            // stripped first, so "Qty:ASC;Price:DESC;" yields Qty ascending and Price descending
            // in sortInclude.
            String sort = ConfigFileHandler.GetInstance().getTableSortConfig(tableID, m_guid);

            if (sort.Length > 0)
            {
                if (sort.EndsWith(";"))
                    sort = sort.Remove(sort.Length - 1);

                foreach (String temp1 in sort.Split(';'))
                {
                    String[] temp2 = temp1.Split(':');
                    // A saved field whose HeadName is marked NotSort is skipped even if it was
                    // stored.
                    if (tableInformation.HeadName.ContainsKey(temp2[0]))
                    {
                        HeadName hnTemp = tableInformation.HeadName[temp2[0]];
                        if (hnTemp.NotSort)
                        {
                            continue;
                        }
                    }
                    // Saved names with no matching grid column are ignored. For a matching column
                    // the entry must contain a colon, or reading temp2[1] throws. Any direction
                    // text other than exactly "ASC" counts as descending.
                    foreach (DataGridViewColumn dgvc in this.Columns)
                    {
                        if (dgvc.Name == temp2[0])
                        {
                            if (temp2[1] == "ASC")
                            {
                                sortInclude.Add(temp2[0], true);
                                break;
                            }
                            else
                            {
                                sortInclude.Add(temp2[0], false);
                                break;
                            }
                        }
                    }
                }
                // After saved settings are applied, every sortable HeadName not named in them goes
                // to sortExclude, so each sortable field ends up in exactly one of the two
                // collections.
                foreach (HeadName temp in tableInformation.HeadName.Values)
                {
                    if (!temp.NotSort && !sortInclude.ContainsKey(temp.Field))
                    {
                        this.sortExclude.Add(temp.Field);
                    }
                }
            }
            else if (tableInformation.HeadName != null && tableInformation.HeadName.Count > 0)
            {
                // With no saved settings, the defaults come from HeadName: columns with a positive
                // SortIndex come first, ordered by HeadNameSortIndexCompare, and all others follow
                // in dictionary order.
                List<HeadName> firstList = new List<HeadName>();
                List<HeadName> secondList = new List<HeadName>();
                //找出SortIndex大于0的列,并对其按SortIndex排序
                foreach (HeadName HeadName in tableInformation.HeadName.Values)
                {
                    if (HeadName.SortIndex > 0)
                    {
                        firstList.Add(HeadName);
                    }
                    else
                    {
                        secondList.Add(HeadName);
                    }
                }
                firstList.Sort(new HeadNameSortIndexCompare());
                foreach (HeadName temp in secondList)
                {
                    firstList.Add(temp);
                }
                //找出Server端默认排序Key字段
                bool haskey = false;
                foreach (HeadName hn in firstList)
                {
                    if (hn.Sort == 1)
                    {
                        haskey = true;
                        break;
                    }
                }

                foreach (HeadName temp1 in firstList)
                {
                    if (!temp1.NotSort)
                    {
                        if (haskey)
                        {
                            if (temp1.Sort == 1)
                            {
                                // Only SortType "DESC", in any case, gives descending; null or any
                                // other text gives ascending.
                                if (temp1.SortType != null && temp1.SortType.ToUpper() == "DESC")
                                {
                                    sortInclude.Add(temp1.Field, false);
                                }
                                else
                                {
                                    sortInclude.Add(temp1.Field, true);
                                }
                            }
                            else
                            {
                                sortExclude.Add(temp1.Field);
                            }
                        }
                        else if (temp1.Key)
                        {
                            if (temp1.SortType != null && temp1.SortType.ToUpper() == "DESC")
                            {
                                sortInclude.Add(temp1.Field, false);
                            }
                            else
                            {
                                sortInclude.Add(temp1.Field, true);
                            }
                        }
                        else
                        {
                            sortExclude.Add(temp1.Field);
                        }
                    }
                }
            }
        }

        public void InitShowHide()
        {
            // Runs only when a system data handler exists for this guid and the table has at least
            // one HeadName.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid) != null && tableInformation.HeadName != null && tableInformation.HeadName.Count > 0)
            {
                // The saved value lists visible columns in display order separated by semicolons,
                // for example "Code;Qty;".
                String showHide = ConfigFileHandler.GetInstance().GetTableShowHideConfig(tableID, m_guid);

                if (showHide.Length > 0)
                {
                    if (showHide.EndsWith(";"))
                        showHide = showHide.Remove(showHide.Length - 1);

                    String[] temp = showHide.Split(';');

                    // Every column is hidden first, except the image column when the table is in
                    // group-row mode, so only the names listed in the saved settings are shown
                    // again afterwards.
                    foreach (DataGridViewColumn dgvc in this.Columns)
                    {
                        if (tableInformation.IsGroupRow && dgvc.Name == "image")
                        {
                            this.Columns["image"].Visible = true;
                        }
                        else
                        {
                            this.Columns[dgvc.Name].Visible = false;
                        }
                    }
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Unknown names are skipped but still use up their index: "X;A" with no
                        // column X gives A a DisplayIndex of 1, or 2 in group-row mode.
                        if (this.Columns.Contains(temp[i]))
                        {
                            this.Columns[temp[i]].Visible = true;
                            if (tableInformation.IsGroupRow)
                            {
                                // In group-row mode the index is offset by one so that slot 0
                                // stays with the image column; "A;B" puts A at 1 and B at 2.
                                this.Columns[temp[i]].DisplayIndex = i + 1;
                            }
                            else
                            {
                                this.Columns[temp[i]].DisplayIndex = i;
                            }
                            showList.Add(temp[i]);
                        }
                    }
                    // Every column still hidden goes into hideList, except that in key-sort mode
                    // the _number helper columns are left out.
                    foreach (DataGridViewColumn dgvc in this.Columns)
                    {
                        if (!dgvc.Visible)
                        {
                            /*group模式处理：_number辅助列不计入隐藏列*/
                            if (isSortByKey() && dgvc.Name.LastIndexOf("_number") != -1) { }
                            else
                            {
                                hideList.Add(dgvc.Name);
                            }
                        }
                    }
                }
                else
                {
                    // Without saved settings, ColumnWidth decides: a width of 0 or less puts the
                    // field in hideList, and a positive width puts it in showList.
                    foreach (HeadName hn in tableInformation.HeadName.Values)
                    {
                        if (hn.ColumnWidth <= 0)
                        {
                            // This test looks at NewName, not Field, when deciding whether a
                            // column is a _number helper to leave out of hideList.
                            if (isSortByKey() && hn.NewName.LastIndexOf("_number") != -1) { }
                            else
                            {
                                hideList.Add(hn.Field);
                            }
                        }
                        if (hn.ColumnWidth > 0)
                        {
                            showList.Add(hn.Field);
                        }
                    }
                }
            }
        }


        #endregion

        private void InitialSSRequest()
        {
            // A statistics-row grid never subscribes here.
            if (isStatisticsRow)
            {
                return;
            }
            string condition = GetConditionString();
            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid) != null)
            {
                // Registration is also skipped when the workspace has no form handle yet. When no
                // workspace exists for this guid, the whole block is skipped.
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                // The lay's portfolio, strategy and version values are resolved through the system
                // data handler before use.
                string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetPortfolioID(layInformation.PortfolioID);
                String strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetStrategyID(layInformation.StrategyID);
                String versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetVersionID(layInformation.VersionID);
                String eventID = layInformation.EventID;
                List<String> headNameList = new List<string>();
                // Reset on every call so the list reflects only the current ServerField setting.
                serverFieldList = new List<string>();

                // ServerField limits which fields are requested: "A;B;;C" becomes A, B and C,
                // minus any computed fields. Without it, every HeadName field that is not computed
                // is requested. Computed fields are never asked from the server.
                if (layInformation.ServerField != null && layInformation.ServerField.Length > 0)
                {
                    string[] serverFields = layInformation.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string field in serverFields)
                    {
                        if (!computeFieldDic.ContainsKey(field))
                        {
                            serverFieldList.Add(field);
                            headNameList.Add(field);
                        }
                    }
                }
                else
                {
                    foreach (HeadName hd in tableInformation.HeadName.Values)
                    {
                        if (!computeFieldDic.ContainsKey(hd.Field))
                        {
                            headNameList.Add(hd.Field);
                        }
                    }
                }

                // In DTSServerRunSS mode the OutEventDispatcher receives the field list. Any other
                // mode registers with the LuaDataDispatcher, which takes no field list. In both
                // cases requestID is passed by ref, so the dispatcher sets it.
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condition, m_guid, ref requestID, headNameList, this, false, null);
                    log.InfoFormat("portfolioID:{0},eventID:{1},requestID:{2}", portfolioID, eventID, requestID);
                }
                else
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaDataDispatcher.RegistEventListener(eventID, condition, m_guid, ref requestID, this);
                }
            }
        }

        private string GetConditionString()
        {
            // Joins the lay's conditions as Name#Value pairs separated by semicolons; (Market, SH)
            // and (Type, 1) give "Market#SH;Type#1", and no conditions give an empty string.
            StringBuilder conditionString = new StringBuilder();
            if (layInformation.Condition != null && layInformation.Condition.Count > 0)
            {
                foreach (Condition condition in layInformation.Condition)
                {
                    if (conditionString.ToString().Length == 0)
                    {
                        conditionString.Append(condition.Name + "#" + condition.Value);
                    }
                    else
                    {
                        conditionString.Append(";" + condition.Name + "#" + condition.Value);
                    }
                }
            }
            return conditionString.ToString();
        }

        /// <summary>
        /// One-shot guard: RegisterData sets it to false on its first call and returns at once on
        /// every later call.
        /// </summary>
        private bool registerFlag = true;

        /// <summary>
        /// Registers this grid for directly injected data instead of going through
        /// RegistEventListener. It takes a fresh requestID from CallBackClass, records a field-info
        /// entry in CallBackClass.EventFieldInfoDic with this grid as listener, and stores the
        /// entry under the portfolio, strategy, version and event key in RequestEventInfoDic,
        /// replacing any list already stored for an equal key.
        /// </summary>
        public void RegisterData()
        {
            if (!registerFlag)
            {
                return;
            }
            registerFlag = false;
            string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetPortfolioID(layInformation.PortfolioID);
            String strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetStrategyID(layInformation.StrategyID);
            String versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetVersionID(layInformation.VersionID);
            String eventID = layInformation.EventID;

            StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo rSSInfo = new StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo();
            rSSInfo.portfolioID = portfolioID;
            rSSInfo.strategyID = strategyID;
            rSSInfo.versionID = versionID;
            rSSInfo.eventID = eventID;

            List<StrategyMonitor.Server.SSEventFieldInfo> fieldInfoList = new List<StrategyMonitor.Server.SSEventFieldInfo>();
            StrategyMonitor.Server.SSEventFieldInfo fieldInfo = new StrategyMonitor.Server.SSEventFieldInfo();
            fieldInfo.EventID = eventID;
            fieldInfo.SvnVersion = versionID;
            // This overwrites the requestID given by any earlier dispatcher registration; messages
            // built afterwards by ImportStatements and DoAddData carry the new ID.
            requestID = CallBackClass.GetRequestID();
            fieldInfo.RequestID = requestID;
            fieldInfo.StrategyID = strategyID;
            fieldInfo.FormEventListenerList.Add(this);
            CallBackClass.EventFieldInfoDic[requestID] = fieldInfo;
            foreach (HeadName hn in tableInformation.HeadName.Values)
            {
                if (!computeFieldDic.ContainsKey(hn.Field))
                {
                    fieldInfo.FieldNameList.Add(hn.Field);
                }
            }
            fieldInfoList.Add(fieldInfo);
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).OutEventDispatcher.RequestEventInfoDic[rSSInfo] = fieldInfoList;
        }

        public void RefreshTableByParmars(Dictionary<String, String> parameter)
        {
            // The refresh is queued to the UI thread with BeginInvoke and returns at once. If the
            // handle does not exist yet or the control is disposed, the request is dropped without
            // notice.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new RefreshTableDelegate(RefreshDGV), new object[] { parameter });
            }
        }

        private delegate void RefreshTableDelegate(Dictionary<String, String> parameter);

        /// <summary>
        /// Order matters: the local filter is rebuilt and the cached data cleared before
        /// re-registering, so rows that arrive for the new condition go into emptied tables.
        /// </summary>
        public void RefreshDGV(Dictionary<String, String> parameter)
        {
            string queryCondition = PreRefreshTable(parameter);
            refreshNewConditon(queryCondition);
        }

        /// <summary>
        /// Builds two strings from the parameters. Every pair goes into the server condition
        /// "key#value;key2#value2". Only keys that are grid columns go into the local row filter,
        /// joined with AND. Example: {Code: "A,B", Foo: "1"} with a Code column gives
        /// "Code#A,B;Foo#1" and, in key-sort mode, "(Code='A' OR Code='B')".
        /// </summary>
        private string PreRefreshTable(Dictionary<String, String> parameter)
        {
            refreshTableFilter = string.Empty;
            StringBuilder parameterString = new StringBuilder(string.Empty);
            StringBuilder filterString = new StringBuilder();
            if (parameter != null && parameter.Count > 0)
            {
                foreach (String key in parameter.Keys)
                {
                    if (parameterString.ToString().Length == 0)
                    {
                        parameterString.Append(key + "#" + parameter[key]);
                    }
                    else
                    {
                        parameterString.Append(";" + key + "#" + parameter[key]);
                    }
                    if (this.Columns.Contains(key))
                    {
                        // Both branches build the filter the same way; the mode only changes the
                        // quoting that ConditonToFilter uses.
                        if (isSortByKey())
                        {
                            if (filterString.ToString().Length == 0)
                            {
                                filterString.Append(ConditonToFilter(key, parameter[key]));
                            }
                            else
                            {
                                filterString.Append(" AND " + ConditonToFilter(key, parameter[key]));
                            }
                        }
                        else
                        {
                            if (filterString.ToString().Length == 0)
                            {
                                filterString.Append(ConditonToFilter(key, parameter[key]));
                            }
                            else
                            {
                                filterString.Append(" AND " + ConditonToFilter(key, parameter[key]));
                            }
                        }
                    }
                }
            }
            // The filter is applied before the table, dummy table, pending data and dictionary are
            // cleared; a null or empty parameter set leaves an empty filter and an empty
            // condition.
            this.refreshTableFilter = filterString.ToString();
            SetTableDataByFilter();
            this.ClearTable();
            this.dataTableDummy.Clear();
            this.m_toProcData.Clear();
            this.dataDic.Clear();
            return parameterString.ToString();
        }

        private string ConditonToFilter(string name, string parameter)
        {
            StringBuilder stringb = new StringBuilder();
            // A comma-separated value becomes an OR group over the same column. Split always
            // returns at least one element, so an empty value gives "(name='')". Key-sort mode
            // quotes values with single quotes and other modes use double quotes; "A,B" on Code
            // gives (Code='A' OR Code='B') or (Code="A" OR Code="B").
            string[] temp = parameter.Split(',');
            if (temp != null && temp.Length > 0)
            {
                foreach (string value in temp)
                {
                    if (isSortByKey())
                    {
                        if (stringb.ToString().Length == 0)
                        {
                            stringb.Append("(" + name + "='" + value + "'");
                        }
                        else
                        {
                            stringb.Append(" OR " + name + "='" + value + "'");
                        }
                    }
                    else
                    {
                        if (stringb.ToString().Length == 0)
                        {
                            stringb.Append("(" + name + "=\"" + value + "\"");
                        }
                        else
                        {
                            stringb.Append(" OR " + name + "=\"" + value + "\"");
                        }
                    }
                }
            }
            if (stringb.Length > 0)
            {
                stringb.Append(")");
            }
            return stringb.ToString();
        }

        private void refreshNewConditon(string condition)
        {
            // The field list here is always every non-computed HeadName field; the ServerField
            // setting used by InitialSSRequest is not applied.
            string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetPortfolioID(layInformation.PortfolioID);
            String strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetStrategyID(layInformation.StrategyID);
            String versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).GetVersionID(layInformation.VersionID);
            String eventID = layInformation.EventID;
            List<String> headNameList = new List<string>();

            foreach (HeadName hd in tableInformation.HeadName.Values)
            {
                if (!computeFieldDic.ContainsKey(hd.Field))
                {
                    headNameList.Add(hd.Field);
                }
            }
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                //策略运行模式有两种，Server，SS
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condition, m_guid, ref requestID, headNameList, this, false, null);

                StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo rSSInfo = new StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo();
                rSSInfo.portfolioID = portfolioID;
                rSSInfo.strategyID = strategyID;
                rSSInfo.versionID = versionID;
                rSSInfo.eventID = eventID;
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).OutEventDispatcher.QuerySS(rSSInfo, m_guid);
            }
            else
            {
                // In Lua mode the old requestID is unregistered before a new registration, and the
                // data is then requested explicitly for the new ID.
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaDataDispatcher.UnRegister(eventID, requestID, this);
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaDataDispatcher.RegistEventListener(eventID, condition, m_guid, ref requestID, this);
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaDataDispatcher.RequestLuaData(eventID, requestID);
            }

        }

        /// <summary>
        /// The body is empty, so messages delivered through this listener method change nothing in
        /// the grid.
        /// </summary>
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {

        }

        /// <summary>
        /// 服务端反馈的数据最终处理函数
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public override void OnSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            //记录收到OnSSEventMessage的时间
            if (CallBackClass.IsNeedLogs)
            {
                // Logging happens only when CallBackClass.IsNeedLogs is set; the message is then
                // handed to the base class whether or not it was logged.
                log.InfoFormat("dgv eventID:{0},requestID:{1},ssMsg:{2},ssMsg system requestID:{3}", layInformation.EventID, this.requestID, ssMsgContainer.ToString(), ssMsgContainer.SysRequestID);
            }
            OnSSEventMessage_Sub(ssMsgContainer);
        }

        public override void DealWithSSEventMessage(Server.SSMessageContainer ssMsgContainer)
        {
            DealWithSSEventMessageSub(ssMsgContainer);
        }
        private void DealWithSSEventMessageSub(Server.SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Messages are processed only once the workspace form has a window handle; before
                // that they are logged as errors and dropped.
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).FormInstance.IsHandleCreated)
                {
                    WriteLogs(String.Format("DealWithSSEventMessageSub requestid:{0},eventid:{1}  ", ssMsgContainer.RequestID, ssMsgContainer.EventID));
                    // When the lay names an ExecuteLua function, the raw message is never shown.
                    // Its fields are passed to Lua as a string dictionary, and each object Lua
                    // returns becomes a separate message with the original RequestID.
                    if (layInformation.ExecuteLua != null && layInformation.ExecuteLua.Length > 0)
                    {
                        WriteLogs("执行layInformation.ExecuteLua");
                        int requestID = ssMsgContainer.RequestID;

                        //从ssMsgContainer中解析出FieldInfoDic
                        Dictionary<String, String> dicMapToLua = new Dictionary<string, string>();
                        // FieldValue.ToString is called on every field, so a null value throws and
                        // the message ends in the catch block below. Fields that share a FieldName
                        // keep the last value.
                        foreach (Server.SSMessageContainer.FieldInfo tempObj in ssMsgContainer.FieldInfoDic.Values)
                        {
                            dicMapToLua[tempObj.FieldName] = tempObj.FieldValue.ToString();
                        }

                        //执行Lua计算操作
                        string function = layInformation.ExecuteLua;
                        // With no LuaTools for this guid the message is dropped silently, and no
                        // UpdateDGV call is made.
                        if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaTools == null) return;
                        object[] res = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(m_guid).LuaTools.ExecuteFunction(function, false, new object[] { dicMapToLua });
                        // The Lua function runs outside this lock; only converting its results and
                        // updating the grid are serialized on Lock4LuaTools.
                        lock (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(m_guid).Lock4LuaTools)
                        {
                            //Lua返回一个参数，可能为Object或者Dictionary<String,String> res       
                            if (res != null && res.Length > 0)
                            {
                                foreach (object tempObj in res)
                                {
                                    Server.SSMessageContainer ssMsgContainerNew = new Server.SSMessageContainer();
                                    ssMsgContainerNew.RequestID = requestID;
                                    ssMsgContainerNew.FieldInfoDic = new Dictionary<string, Server.SSMessageContainer.FieldInfo>();
                                    // LuaTable keys are read as strings, so a table with a
                                    // non-string key throws during enumeration. Every value is
                                    // converted with ToString and given FieldType 3.
                                    if (tempObj is LuaInterface.LuaTable)
                                    {
                                        LuaInterface.LuaTable lt = tempObj as LuaInterface.LuaTable;
                                        if (lt != null)
                                        {
                                            foreach (string field in lt.Keys)
                                            {
                                                Server.SSMessageContainer.FieldInfo fi_new = new Server.SSMessageContainer.FieldInfo();
                                                fi_new.FieldName = field;
                                                fi_new.FieldValue = lt[field].ToString();
                                                fi_new.FieldType = 3;
                                                ssMsgContainerNew.FieldInfoDic[field] = fi_new;
                                            }
                                        }
                                    }
                                    else if (tempObj is Dictionary<String, String>)
                                    {
                                        Dictionary<String, String> dicRes = tempObj as Dictionary<String, String>;
                                        if (dicRes != null)
                                        {
                                            // The container is built again here, so a dictionary
                                            // result starts from a fresh container rather than the
                                            // one created above.
                                            ssMsgContainerNew = new Server.SSMessageContainer();
                                            ssMsgContainerNew.RequestID = requestID;
                                            ssMsgContainerNew.FieldInfoDic = new Dictionary<string, Server.SSMessageContainer.FieldInfo>();
                                            foreach (String field in dicRes.Keys)
                                            {
                                                Server.SSMessageContainer.FieldInfo fi_new = new Server.SSMessageContainer.FieldInfo();
                                                fi_new.FieldName = field;
                                                fi_new.FieldValue = dicRes[field].ToString();
                                                fi_new.FieldType = 3;
                                                ssMsgContainerNew.FieldInfoDic[field] = fi_new;
                                            }
                                        }
                                    }
                                    //更新DGV界面
                                    if (ssMsgContainerNew != null)
                                    {
                                        UpdateDGV(ssMsgContainerNew);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        UpdateDGV(ssMsgContainer);
                    }
                }
                else
                {
                    log.ErrorFormat("OnSSEventMessage requestID:{0} ,IsHandleCreated is false ", ssMsgContainer.RequestID);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure while handling the message is logged at Debug level and recorded,
                // and never propagates to the caller.
                log.Debug("OnSSEventMessage method. Error Message:" + ex.Message.ToString() + "ssMsgContainer requestID:" + ssMsgContainer.RequestID);
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }

        }
        #region 触发数据排序
        public void UpdateSort()
        {
            // Marshals dailogSortByKey onto the UI thread. A failure of BeginInvoke itself is
            // recorded and not rethrown.
            UpdateSortDelegate ud = new UpdateSortDelegate(this.dailogSortByKey);
            try
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(ud);
                }
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "updateSort", ex);
            }
        }


        private delegate void UpdateSortDelegate();
        //排序只有group模式才需要排序。非group模式在for循环时，自动排序了。
        //和SortByField相比有区别，主要区别在于这个为swap ascend or descend
        private void dailogSortByKey()
        {
            try
            {
                // Does anything only in key-sort mode; GroupRowModeSort handles the other mode.
                if (isSortByKey())
                {
                    // Builds a DataView sort expression from sortInclude in its key order; a field
                    // whose sortDataTypeDic entry is "number" sorts on its _number helper column.
                    // Example: Qty ascending as "number" and Code descending give "Qty_number
                    // ASC,Code DESC".
                    StringBuilder sb = new StringBuilder();
                    foreach (string headName in sortInclude.Keys)
                    {
                        if (sortInclude[headName])
                        {
                            if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] == "number")
                            {
                                sb.Append(headName + "_number ASC,");
                            }
                            else
                            {
                                sb.Append(headName + " ASC,");
                            }
                        }
                        else
                        {
                            if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] == "number")
                            {
                                sb.Append(headName + "_number DESC,");
                            }
                            else
                            {
                                sb.Append(headName + " DESC,");
                            }
                        }
                    }

                    //判断排序字符串是否为空，避免出现异常
                    string str = string.Empty;
                    // The trailing comma is cut off. With no sort keys the string stays empty, and
                    // an empty Sort on the view removes sorting rather than throwing.
                    if (sb.ToString().Length > 0)
                    {
                        str = sb.ToString().Substring(0, sb.ToString().Length - 1);
                    }

                    // The view's sort is changed only while holding commonDTLockObj, the lock
                    // object for commonDT.
                    lock (commonDTLockObj)
                    {
                        commonDV.Sort = str;
                    }

                    // After reordering, each row's visibility is reapplied. When ForzenRowFilter
                    // is set, every row is also frozen or unfrozen by that filter.
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        SetTableRowVisible(row);
                        if (tableInformation.ForzenRowFilter != null && tableInformation.ForzenRowFilter.Length > 0)
                        {
                            bool fallInRange = GetActionFilterResult(tableInformation.ForzenRowFilter, row);
                            if (fallInRange)
                            {
                                row.Frozen = true;
                            }
                            else
                            {
                                row.Frozen = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "dailogSortByKey", ex);
            }
        }
        public void GroupRowModeSort()
        {
            try
            {
                // Runs only outside key-sort mode. Sorts the grid once per sortInclude key, from
                // the last key to the first, so the first key is applied last. Each key must name
                // an existing grid column.
                if (!isSortByKey())
                {
                    List<string> indexKeyTemp = new List<string>();
                    foreach (string headName in sortInclude.Keys)
                    {
                        indexKeyTemp.Add(headName);
                    }
                    for (int i = indexKeyTemp.Count - 1; i >= 0; i--)
                    {
                        string headName = indexKeyTemp[i];
                        if (sortInclude[headName])
                        {
                            base.Sort((Columns[headName]), ListSortDirection.Ascending);
                        }
                        else
                        {
                            base.Sort((Columns[headName]), ListSortDirection.Descending);
                        }
                    }

                    // In group-row mode the detail table is also sorted, using the same expression
                    // that dailogSortByKey builds.
                    if (IsGroupRowMode())
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string headName in sortInclude.Keys)
                        {
                            if (sortInclude[headName])
                            {
                                if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] == "number")
                                {
                                    sb.Append(headName + "_number ASC,");
                                }
                                else
                                {
                                    sb.Append(headName + " ASC,");
                                }
                            }
                            else
                            {
                                if (sortDataTypeDic.ContainsKey(headName) && sortDataTypeDic[headName] == "number")
                                {
                                    sb.Append(headName + "_number DESC,");
                                }
                                else
                                {
                                    sb.Append(headName + " DESC,");
                                }
                            }
                        }
                        string str = string.Empty;
                        if (sb.ToString().Length > 0)
                        {
                            str = sb.ToString().Substring(0, sb.ToString().Length - 1);
                        }
                        detailDT.DefaultView.Sort = str;
                        // ToTable returns a new DataTable, so detailDT now refers to a sorted
                        // copy; its primary key and case sensitivity are set again on that new
                        // table.
                        detailDT = detailDT.DefaultView.ToTable();
                        SetDataTablePrimaryKey(detailDT, detailPrimaryKeyList);
                        detailDT.CaseSensitive = true;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion


        public void SendDataToDisplay(Server.SSMessageContainer ssMsgContainer)
        {
            // Data pushed through the display interface takes the same path as server messages.
            OnSSEventMessage(ssMsgContainer);
        }

        #region 测试代码
        public void SetVirtualData()
        {
            // Only the first call registers and starts the generator thread; every later call just
            // sets appendDataFlag so the running thread resumes generating.
            if (firstAppend)
            {
                RegisterData();
                firstAppend = false;
            }
            else
            {
                appendDataFlag = true;
                return;
            }
            Thread thread = new Thread(new ThreadStart(DoAddData));
            thread.IsBackground = true;
            thread.Start();
        }

        bool firstAppend = true;
        bool appendDataFlag = true;
        /// <summary>
        /// Loops for the life of the process: every 500 ms, while appendDataFlag is set, it builds
        /// one message with generated values for every HeadName field and passes it to
        /// OnSSEventMessage. The counter i advances even while generation is paused.
        /// </summary>
        public void DoAddData()
        {
            Random rd = new Random();
            int i = 0;
            while (true)
            {
                if (appendDataFlag)
                {
                    StrategyMonitor.Server.SSMessageContainer ssMsgCon = new Server.SSMessageContainer();
                    ssMsgCon.RequestID = this.requestID;
                    foreach (StrategyMonitor.SMGui.Common.HeadName hn in this.tableInformation.HeadName.Values)
                    {
                        ssMsgCon.FieldInfoDic[hn.Field] = new Server.SSMessageContainer.FieldInfo();
                        ssMsgCon.FieldInfoDic[hn.Field].FieldName = hn.Field;
                        ssMsgCon.FieldInfoDic[hn.Field].FieldType = 3;
                        // Checkbox fields always get their TrueValue, and the field named 1d111zz
                        // gets a random 0 or 1.
                        if (hn.IsCheckBox)
                        {
                            ssMsgCon.FieldInfoDic[hn.Field].FieldValue = hn.CheckBoxProperty.TrueValue;
                        }
                        else if (hn.Field == "1d111zz")
                        {
                            ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 2);
                        }
                        else if (hn.Field == "IssueCode")
                        {
                            ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "a0909";
                        }
                        else
                        {
                            if (hn.Key)
                            {
                                // Key fields vary so that rows differ: BuySell alternates between
                                // two values by the parity of i, ObjectCode is 0 or 1, and any
                                // other key is 0 to 4.
                                if (hn.Field == "BuySell")
                                {
                                    if (i % 2 == 0)
                                    {
                                        ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "空";
                                    }
                                    else
                                    {
                                        ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "多";
                                    }
                                }
                                else if (hn.Field == "ObjectCode")
                                {
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 2);
                                }
                                else
                                {
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 5);
                                }
                            }
                            else if (hn.Field == "FirstCode")
                            {
                                ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 2);
                            }
                            else if (hn.Field == "SecondCode")
                            {
                                ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 2);
                            }
                            else if (hn.Field == "BuySell1")
                            {
                                if (i % 2 == 0)
                                {
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldValue = 1;
                                }
                                else
                                {
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldValue = 3;
                                }
                            }
                            else if (hn.Field == "RowType")
                            {
                                ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(0, 3);
                            }
                            else if (hn.Field == "IsChecked")
                            {
                                ssMsgCon.FieldInfoDic[hn.Field].FieldValue = 0;
                            }
                            else
                            {
                                // Non-key fields without a special rule get a random value from 1
                                // to 4.
                                ssMsgCon.FieldInfoDic[hn.Field].FieldValue = rd.Next(1, 5);
                            }
                        
                    
                                 // These checks run after the branch above and overwrite its
                                 // value, so Flag, the position quantities and IsSelect are always
                                 // fixed strings.
                                 if (hn.Field == "Flag")
                                {
                                    ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "S";
                                }
                                 if (hn.Field == "BuyPosQty")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "0";
                                 }
                                 if (hn.Field == "SellPosQty")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "0";
                                 }
                                 if (hn.Field == "AvailBuyPosQty")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "0";
                                 }
                                 if (hn.Field == "AvailSellPosQty")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "0";
                                 }
                                 if (hn.Field == "IsSelect")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = "Y";
                                 }

                                 // RowType is overwritten as well: its random 0 to 2 is replaced
                                 // by i modulo 50 as text, so i = 73 gives "23".
                                 if (hn.Field == "RowType")
                                 {
                                     ssMsgCon.FieldInfoDic[hn.Field].FieldValue = (i%50).ToString();
                                 }
                        }
                    }

                    this.OnSSEventMessage(ssMsgCon);
                }
                i++;
                Thread.Sleep(500);
            }
        }

        public void StopAppendData()
        {
            // Only pauses generation; the DoAddData thread keeps looping and sleeping, and
            // SetVirtualData sets the flag again.
            appendDataFlag = false;
        }
        #endregion

        #region 隔离回调代码
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Cleared first so that the worker loops that check this flag can see the
                    // control is closing.
                    isThreadRunning = false;

                    // The callback registration for this requestID is removed while holding the
                    // lock on EventFieldInfoDic.
                    lock (CallBackClass.EventFieldInfoDic)
                    {
                        CallBackClass.RemoveEventFieldInfo(this.requestID, this);
                    }

                    if (rightMenu != null && !rightMenu.IsDisposed)
                    {
                        rightMenu.Items.Clear();
                        rightMenu.Dispose();
                    }
                    ofd.Dispose();

                    if (headerRightMenu != null && !headerRightMenu.IsDisposed)
                    {
                        headerRightMenu.Items.Clear();
                        headerRightMenu.Dispose();
                    }
                    if (rightMenu != null)
                    {
                        rightMenu.Dispose();
                    }
                    if (headerRightMenu != null)
                    {
                        headerRightMenu.Dispose();
                    }
                    if (player != null)
                    {
                        player.Dispose();
                    }

                    // Each thread is aborted inside its own try block, so a failure stopping one
                    // still lets the others be aborted.
                    try
                    {
                        if (updateDataThread != null)
                        {
                            updateDataThread.Abort();
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }
                    try
                    {
                        if (updateGFRowThread != null)
                        {
                            updateGFRowThread.Abort();
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }
                    try
                    {
                        if (updateSFRowThread != null)
                        {
                            updateSFRowThread.Abort();
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }

                    // Handlers recorded in RefreshGraphEvents and RefreshOtherTableEvents are
                    // removed from the RefreshGraph and RefreshTable events.
                    foreach (RefreshOtherGraph key in RefreshGraphEvents)
                    {
                        RefreshGraph -= key;
                    }
                    //=========将刷新表细事件清空
                    foreach (RefreshOtherTable key in RefreshOtherTableEvents)
                    {
                        RefreshTable -= key;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any cleanup failure is recorded rather than thrown; the finally block still
                // disposes the components and calls base.Dispose.
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Dispose", ex);
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The four data tables and the grid are put between BeginInit and EndInit while properties
        /// are set. MultiSelect is false, which is why the action handlers only ever read
        /// SelectedRows[0].
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.commonDT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableDummy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryDT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomerDataGridView
            // 

            this.MultiSelect = false;

            this.RowTemplate.Height = 23;
            this.ShowCellToolTips = false;
            ((System.ComponentModel.ISupportInitialize)(this.commonDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableDummy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
