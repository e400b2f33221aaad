/*
 * A grid control that takes its size, position, visibility and enabled state from a table
 * description, puts "NORMAL" in the description when no insert row type is given, and runs a fixed
 * sequence of base setup calls before it subscribes to event data. The subscription goes through
 * the dialog workspace found by the guid. The server run mode picks the dispatcher: a remote event
 * dispatcher that also gets the list of non-computed head fields, or a local Lua dispatcher.
 * Incoming data passes from SendDataToDisplay to OnSSEventMessage and then to the inherited
 * OnSSEventMessage_Sub, while DealWithSSEventMessage updates the grid only once the owning form's
 * handle exists. Dispose clears the running flag, removes the listener registration, releases the
 * menus and player, aborts the three update threads and detaches the refresh handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using StrategyMonitor.Server;
using log4net;
using LuaFrameWork.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class CustomerInputTable : BaseDGV, IEventListener, IDisplayGUIData
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// BeginInit and EndInit pair up around the one RowTemplate height setting, so the three
        /// data tables, the dummy table and the grid take the change as a batch.
        /// ResumeLayout(false) restores layout without forcing an immediate layout pass.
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
            // RowTemplate
            // 
            this.RowTemplate.Height = 23;
            ((System.ComponentModel.ISupportInitialize)(this.commonDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableDummy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        public CustomerInputTable()
        {
            // Only designer setup runs here, with no table description, guid or subscription.
            InitializeComponent();
        }
        #region construct function
        /// <summary>
        /// Initialize table with inputtable object params
        /// </summary>
        public CustomerInputTable(StrategyMonitor.SMGui.Common.Table inputtable, String guid)
        {
            InitializeComponent();

            m_guid = guid;

            // The default is written into the caller's table object before it is stored, so later
            // code that reads InsertRowType sees "NORMAL" instead of null or empty.
            if (inputtable.InsertRowType == null || inputtable.InsertRowType == string.Empty)
            {
                inputtable.InsertRowType = "NORMAL";
            }
            tableInformation = inputtable;
            // InitTable reads tableInformation, so the assignment above has to come first.
            InitTable();

            initGlitterCellFilterThread();      //闪烁单元格过滤线程初始化
            initSoundCellFilterThread();        //声音闪烁单元格过滤线程初始化

            // The flag is set here, after the filter threads are initialized, and Dispose sets it
            // back to false.
            isThreadRunning = true;
            initGrid();
            initHead();
            initColumns();
            initMouseClick();
            initRightMenu();
            initSort();
            initDataSource();
            initDefaultTableFilter();
            baseDGVUpdateDate();
            // The subscription is requested last, after the columns, data source and filters have
            // been set up.
            InitialSSRequest();
        }

        public CustomerInputTable(System.ComponentModel.IContainer container)
        {
            // Adding the control to the container ties it to that container's disposal.
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        protected override void InitTable()
        {
            // Position, Size and Upleft are each checked for null, and a missing one leaves the
            // control's current size or location as it is.
            if (tableInformation.Position != null)
            {
                if (tableInformation.Position.Size != null)
                    this.Size = new Size(tableInformation.Position.Size.W, tableInformation.Position.Size.H);
                if (tableInformation.Position.Upleft != null)
                    this.Location = new Point(tableInformation.Position.Upleft.X, tableInformation.Position.Upleft.Y);
            }

            this.Visible = tableInformation.Visible;
            this.Enabled = tableInformation.CtrlEnable;
            base.InitTable();
        }

        /// <summary>
        /// set default row color of the table
        /// </summary>
        protected override void initGrid()
        {
            base.initGrid();

            // 设置默认行背景颜色
            this.RowsDefaultCellStyle.BackColor = SystemColors.Window;
        }


        /// <summary>
        /// initialize strategy server request
        /// </summary>
        private void InitialSSRequest()
        {
            if (BaseForm.GetDialogWorkSpace(m_guid) != null)
            {
                // If the form handle is zero or any of the four IDs is null or empty, the method
                // returns without subscribing, and requestID keeps its current value.
                if (BaseForm.GetDialogWorkSpace(m_guid).FormHandler == IntPtr.Zero ||
                        tableInformation.PortfolioID == null || tableInformation.PortfolioID.Length == 0 ||
                        tableInformation.StrategyID == null || tableInformation.StrategyID.Length == 0 ||
                        tableInformation.VersionID == null || tableInformation.VersionID.Length == 0 ||
                        tableInformation.EventID == null || tableInformation.EventID.Length == 0)
                {
                    return;
                }

                // The portfolio, strategy and version IDs are mapped through the system data
                // handler, while the event ID is used exactly as the table gives it.
                String portfolioID = BaseForm.GetSystemDataHandler(m_guid).GetPortfolioID(tableInformation.PortfolioID);
                String strategyID = BaseForm.GetSystemDataHandler(m_guid).GetStrategyID(tableInformation.StrategyID);
                String versionID = BaseForm.GetSystemDataHandler(m_guid).GetVersionID(tableInformation.VersionID);
                String eventID = tableInformation.EventID;

                List<string> fieldList = new List<string>();
                // Fields listed in computeFieldDic are skipped. For example, heads with fields A,
                // B and C where B is computed give the list [A, C].
                foreach (StrategyMonitor.SMGui.Common.HeadName headName in tableInformation.HeadName.Values)
                {
                    if (!computeFieldDic.ContainsKey(headName.Field))
                    {
                        fieldList.Add(headName.Field);
                    }
                }


                //根据当前的是那种连接服务器方式，采用远程或者本地进行数据的请求
                if (BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.TheServerRunMode == LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    // The remote dispatcher gets the field list and the table condition and fills
                    // requestID by reference. The local branch below passes only the event ID,
                    // condition and guid.
                    BaseForm.GetDialogWorkSpace(m_guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID,
                        versionID, eventID, tableInformation.Condition, m_guid, ref requestID, fieldList, this, false, null);
                    log.InfoFormat("portfolioID:{0},eventID:{1},requestID:{2}", portfolioID, eventID, requestID);
                }
                else
                {
                    BaseForm.GetDialogWorkSpace(m_guid).LuaDataDispatcher.RegistEventListener(eventID, tableInformation.Condition, m_guid, ref requestID, this);
                }
            }
        }

        public void OnEventMessage(IEventMessage msg) { }

        /// <summary>
        /// Receive the returning event from server called by the callback method
        /// </summary>
        /// <param name="ssMsgContainer">container of the return event</param>
        public override void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Logging of each message happens only when IsNeedLogs is set, so normal traffic costs
            // no log writes.
            if (CallBackClass.IsNeedLogs)
            {
                log.InfoFormat("dgv eventID:{0},requestID:{1},ssMsg:{2},ssMsg system requestID:{3}",
                    "customInputTable", requestID, ssMsgContainer.ToString(), ssMsgContainer.SysRequestID);
            }

            OnSSEventMessage_Sub(ssMsgContainer);

        }


        /// <summary>
        /// Deal with the return message the the other thread
        /// </summary>
        /// <param name="ssMsgContainer">the msg container</param>
        public override void DealWithSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // rid starts at 0, so the catch block logs 0 if reading RequestID itself threw.
            int rid = 0;

            try
            {
                rid = ssMsgContainer.RequestID;
                // When the owning form has no handle yet, the message is logged as an error and
                // dropped instead of applied.
                if (BaseForm.GetDialogWorkSpace(m_guid).FormInstance.IsHandleCreated)//上层窗口句柄已经创建，可以执行跨线程操作
                {
                    UpdateDGV(ssMsgContainer);
                }
                else
                {
                    log.ErrorFormat("OnSSEventMessage requestID:{0} ,IsHandleCreated is false ", ssMsgContainer.RequestID);
                    return;
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged twice, to the debug log and to the exception log, and are
                // not rethrown to the caller.
                log.Debug("OnSSEventMessage method. Error Message:" + e.Message.ToString() + "ssMsgContainer requestID:" + rid);
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", e);
            }
        }

        #region IDisplayGUIData 成员

        /// <summary>
        /// Interface between DTSClient and Strategy Monitor Client. Currently, Just designed for StrategyMonitor DTS.
        /// </summary>
        /// <param name="ssMsgContainer">The SSMessageContainer object to store and transfer message.</param>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            OnSSEventMessage(ssMsgContainer);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {

                    isThreadRunning = false;

                    // The removal runs under a lock on the shared EventFieldInfoDic, so it does
                    // not overlap other code that locks the same dictionary.
                    lock (CallBackClass.EventFieldInfoDic)
                    {
                        CallBackClass.RemoveEventFieldInfo(requestID, this);
                    }

                    // The menu items are cleared before each menu is disposed.
                    if (rightMenu != null && !rightMenu.IsDisposed)
                    {
                        rightMenu.Items.Clear();
                        rightMenu.Dispose();
                    }
                    if (headerRightMenu != null && !headerRightMenu.IsDisposed)
                    {
                        headerRightMenu.Items.Clear();
                        headerRightMenu.Dispose();
                    }
                    if (rightMenu != null) rightMenu.Dispose();
                    if (headerRightMenu != null) headerRightMenu.Dispose();

                    if (player != null) player.Dispose();

                    // Each thread abort has its own try block, so a failure on one thread does not
                    // stop the others from being aborted.
                    try
                    {
                        if (updateDataThread != null)
                            updateDataThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    try
                    {
                        if (updateGFRowThread != null)
                            updateGFRowThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    try
                    {
                        if (updateSFRowThread != null)
                            updateSFRowThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    // The handlers recorded in RefreshGraphEvents and RefreshOtherTableEvents are
                    // unsubscribed, so these events no longer reference their targets.
                    foreach (RefreshOtherGraph invocation in RefreshGraphEvents)
                    {
                        this.RefreshGraph -= invocation;
                    }

                    foreach (RefreshOtherTable invocation in RefreshOtherTableEvents)
                    {
                        this.RefreshTable -= invocation;
                    }
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Dispose", ex);
            }
            finally
            {
                // Because this runs in finally, the designer components and the base control are
                // disposed even if the cleanup above threw.
                if (disposing && (components != null))
                    components.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
