/*
 * Builds a borderless dialog window from a workspace description identified by a '◎'-separated
 * key, and keeps it fed with event data. The constructor checks that the system key and its xml
 * part exist, appends the window handle to form a per-window key, registers a new DialogWorkSpace
 * under that key and sizes the window. Load then calls InitForm, which loads the Lua script,
 * registers listeners for in-events and combo-box out-events, builds the panel tree and styles the
 * toolbar. Incoming SS messages arrive through OnSSEventMessage or SendDataToDisplay. Closing runs
 * through WndProc (WM_CLOSE triggers the OnClosing Lua), FormClosing (which may hide instead) and
 * FormClosed, which tears down popups, child panels and the workspace entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using StrategyMonitor.SMGui;
using System.Drawing;
using System.Data;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.Utils;
using System.Drawing.Drawing2D;
using System.Threading;

using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.LocalLuaVM;
using SMLibrary.SMGui.Utils;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.Server;
using LuaInterface;
namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// 对话窗口基类
    /// </summary>
    public partial class DialogMainForm : XmlHandlerBaseForm, StrategyMonitor.Server.IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        
        /// <summary>
        /// The parameter is expected as "system◎workspace". For example "S1◎WS1" gives systemKey
        /// "S1", and after the handle is appended the key becomes "S1◎WS1◎&lt;handle&gt;" with
        /// WorkSpaceID "WS1". If any check below fails, the constructor returns with no workspace
        /// registered and dealWithClose still false.
        /// </summary>
        public DialogMainForm(string parameter)
        {
            InitializeComponent();


            this.InitialMenuFontAndBorderColor();
            this.DoubleBuffered = true;
            this.FormClosed += new FormClosedEventHandler(DialogMainForm_FormClosed);

            // Without the separator the form stays an empty shell: Guid is never set and
            // CloseProcess skips all cleanup.
            if (parameter.IndexOf('◎') == -1)
            {
                return;
            }
            string systemKey = parameter.Split('◎')[0];
            if (!DicSystemDataHanlder.ContainsKey(systemKey))
            {
                return;
            }
            if (!GetXmlHandler(parameter).DicSingleXmlPart.ContainsKey(parameter))
            {
                return;
            }
            // Only the first dialog of a ShowOnlyOne workspace is recorded, under the two-part
            // key; CloseProcess rebuilds that same key to remove it.
            if (GetSingleXmlPart(parameter).WorkSpacePart.ShowOnlyOne)
            {
                if (!GetSystemDataHandler(parameter).ShowOneWSDialogs.ContainsKey(parameter)) //第一次创建
                {
                    GetSystemDataHandler(parameter).ShowOneWSDialogs[parameter] = this;
                }
            }
 
            
            // Set only after all checks pass, so CloseProcess tears down only forms that actually
            // registered a workspace.
            dealWithClose = true;
            // Reading Handle creates the window handle here. Appending it makes the key unique per
            // window, so several dialogs of the same workspace get separate DicDialogWorkSpace
            // entries.
            parameter = parameter + "◎" + this.Handle.ToString();
            StrategyMonitor.SMGui.Common.DialogWorkSpace tempWorkSpace = new StrategyMonitor.SMGui.Common.DialogWorkSpace(GetSingleXmlPart(parameter).ObjectXmlNode);
            tempWorkSpace.Guid = parameter;
            tempWorkSpace.WorkSpaceID = parameter.Split('◎')[1];
            tempWorkSpace.FormHandler = this.Handle;
            tempWorkSpace.FormInstance = this;
            GetSystemDataHandler(parameter).DicDialogWorkSpace[parameter] = tempWorkSpace;
            tempWorkSpace.LoadDataFromXml();
            this.SuspendLayout();
            StrategyMonitor.SMGui.Common.Position customPosition = this.GetSingleXmlPart(parameter).WorkSpacePart.Position;
            // The maximum size is the screen's working area. FirstLoadSize starts equal to it and
            // is replaced later by SetCustomSize.
            MaximumSize = new System.Drawing.Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
            FirstLoadSize = new System.Drawing.Size(MaximumSize.Width, MaximumSize.Height);
            if (null != customPosition)
            {
                this.Size = new System.Drawing.Size(customPosition.Size.W, customPosition.Size.H);
                // Upleft is an offset from the screen's origin. For example, on a screen whose
                // bounds start at X=1920, Upleft.X=100 puts the form at X=2020.
                this.Location = new System.Drawing.Point(customPosition.Upleft.X + Screen.GetBounds(this).X, customPosition.Upleft.Y + Screen.GetBounds(this).Y);
            }
            else
            {
                MaximumSize = new System.Drawing.Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
                Size = MaximumSize;
                Location = new System.Drawing.Point(Screen.GetBounds(this).X, Screen.GetBounds(this).Y);
            }

            // A stored coordinate of -32000 on either axis would place the window off screen, so
            // the form is moved to the origin instead.
            if (this.Location.X == -32000 || this.Location.Y == -32000)
            {
                this.Location = new System.Drawing.Point(0, 0);
            }
            
            this.ResumeLayout();
            this.Guid = parameter;
            // Cached for the ID lookups in NewRegisterSS and newRegisterInEventDialog.
            systemDataHandler = GetSystemDataHandler(parameter); //每次构建窗口重设
            this.IsDialog = true;
            this.customerTableViewDialog = new CustomerTableViewDialog(this.Guid);
            this.wsPortfolioID = systemDataHandler.PortfolioID;
            this.wsStrategyID = systemDataHandler.StrategyID;
            this.wsVersionID = systemDataHandler.VersionID;
            // The title is assembled from the non-empty parts only, for example
            // "Model.Strategy[user]". Each assignment refreshes the toolbar through the Text
            // override.
            this.Text = string.Empty;
            if (systemDataHandler.ModelName != "")
            {
                this.Text += systemDataHandler.ModelName;
            }
            if (systemDataHandler.StrategyName != "")
            {
                this.Text += "." + systemDataHandler.StrategyName;
            }
            if (systemDataHandler.UserName != "")
            {
                this.Text += "[" + systemDataHandler.UserName + "]";
            }
			// Needs the toolStrip created by InitializeComponent, because the icon area is laid
			// out from its bounds.
			this.m_SystemControlIcon.Initial(this, this.toolStrip.Bounds);

        }

        /// <summary>
        /// The workspace cleanup in CloseProcess runs first, and focus is then handed back to the
        /// main form if it still exists.
        /// </summary>
        void DialogMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("form close");
            this.CloseProcess();
            if (GetSystemDataHandler(Guid) != null && GetSystemDataHandler(Guid).MainFormInstance != null)
            {
                GetSystemDataHandler(Guid).MainFormInstance.Focus();
            }
        }

        /// <summary>
        /// 获取输出信号
        /// </summary>
        /// <param name="field">事件中的字段名</param>
        /// <param name="outEvent">输出事件</param>
        private void NewRegisterSS(string field, IOEvent outEvent)
        {
            // Registers this form as listener for a single field of an out-event. The request ID
            // filled in by reference is stored under the event's name.
            if (null != this.GetSystemDataHandler(Guid) && null != GetDialogWorkSpace(Guid))
            {
                // If the workspace has no form handle, the method returns without recording
                // anything in requestIDDic, so RegisterAll will try that event again on its next
                // run.
                if (GetDialogWorkSpace(Guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }

                string portfolioID = systemDataHandler.GetPortfolioID(outEvent.PortfolioID);
                string strategyID = systemDataHandler.GetStrategyID(outEvent.StrategyID);
                string versionID = systemDataHandler.GetVersionID(outEvent.VersionID);
                string eventID = outEvent.EventID;
                List<string> fieldList = new List<string>();
                fieldList.Add(field);
                string where = string.Empty;
                int requestID = int.MinValue;
                // The dispatcher is chosen by the main form's run mode, not by this form's
                // TheStrategyRunMode. In the Lua path only the event ID and where clause are
                // passed; the portfolio/strategy/version IDs and field list are not used.
                if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    GetDialogWorkSpace(Guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, where, this.Guid, ref requestID, fieldList, this, false, null);
                }
                else
                {
                    GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, where, this.Guid, ref requestID, this);
                }
                // RegisterAll checks this key to avoid registering the same out-event twice.
                requestIDDic[outEvent.Name] = requestID;
            }
        }

        /// <summary>
        /// 向InEvent注册
        /// </summary>
        /// <param name="inEventInfo"></param>
        private void newRegisterInEventDialog(string customerEventName, InEventInfo inEventInfo)
        {
            // A null inEventInfo registers nothing. Otherwise every mapped field in FieldMapDic is
            // requested.
            if (null != inEventInfo)
            {
                string portfolioID = systemDataHandler.GetPortfolioID(inEventInfo.PortfolioID);
                string strategyID = systemDataHandler.GetStrategyID(inEventInfo.StrategyID);
                string versionID = systemDataHandler.GetVersionID(inEventInfo.VersionID);
                string eventID = inEventInfo.EventID;
                List<string> fieldList = new List<string>();
                foreach (FieldMapField field in inEventInfo.FieldMapDic.Values)
                {
                    fieldList.Add(field.Field);
                }
                string where = string.Empty;
                int requestID = int.MinValue;

                if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    GetDialogWorkSpace(Guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, where, this.Guid, ref requestID, fieldList, this, false, null);
                }
                else
                {
                    GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, where, this.Guid, ref requestID, this);
                }
                // Both maps are keyed by the custom event name. OnSSEventMessage later uses the
                // request ID to decide which path a message takes.
                this.InEventDialogRequestID[customerEventName] = requestID;
                this.InEventDialogEventID[customerEventName] = eventID;
            }
        }

        /// <summary>
        /// 注册所有
        /// </summary>
        protected void RegisterAll()
        {
            // The dictionary is recreated, so request IDs from an earlier call are dropped.
            // Conditions whose referenced event is missing from OutEventList are skipped. When
            // several conditions reference the same event, only the first one registers it.
            this.requestIDDic = new Dictionary<string, int>();
            foreach (StrategyMonitor.SMGui.Common.EventCondition eventCondition in GetSingleXmlPart(Guid).ComboBoxCondition.Values)
            {
                if (!requestIDDic.ContainsKey(eventCondition.ReferenceEvent.Name) && GetSingleXmlPart(Guid).OutEventList.ContainsKey(eventCondition.ReferenceEvent.Name))
                {
                    NewRegisterSS(eventCondition.ReferenceEvent.Field, GetSingleXmlPart(Guid).OutEventList[eventCondition.ReferenceEvent.Name]);
                }
            }
        }

        /// <summary>
        /// 注册InEvent监听器
        /// </summary>
        protected void RegisterAllInEventDialog()
        {
            // Both maps are replaced on each call, so only the registrations made in this pass are
            // kept.
            InEventDialogRequestID = new Dictionary<string, int>();
            InEventDialogEventID = new Dictionary<string, string>();
            if (null != GetSingleXmlPart(Guid).InEventList && GetSingleXmlPart(Guid).InEventList.Count > 0) //自定义的InEvent
            {
                foreach (CustomEvent customEvent in GetSingleXmlPart(Guid).InEventList.Values)
                {
                    if (null != customEvent.OutEventInfo)
                    {
                        newRegisterInEventDialog(customEvent.Name, customEvent.OutEventInfo);
                    }
                }
            }
        }

        #region 事件
        public void OnEventMessage(IEventMessage msg)
        {
        }
        /// <summary>
        /// 收到SMAdapter消息
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Messages whose request ID belongs to an in-event registration are saved on the UI
            // thread through BeginInvoke. All other messages go to ProcessSSInitOutEvent on the
            // calling thread.
            if (isInEventDialog(ssMsgContainer.RequestID))
            {
                try
                {
                    saveInEventDialogCallBackValueDelegate saveInEventDialogCallBackValueEvent = new saveInEventDialogCallBackValueDelegate(this.saveInEventDialogCallBackValue);
                    // BeginInvoke needs a live window handle. If the handle is not yet created, or
                    // the form is disposed, the message is dropped.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        BeginInvoke(saveInEventDialogCallBackValueEvent, ssMsgContainer);
                    }
                }
                catch (Exception ex) { SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage of inEventDialog", ex); }
            }
            else
            {
                this.ProcessSSInitOutEvent(ssMsgContainer);
            }
        }
        #endregion
        #region 显示初始化
        /// <summary>
        /// 初始化窗口初始状态
        /// </summary>
        private void InitForm()
        {
            // Without a system data handler nothing is initialized, and the form stays empty.
            if (GetSystemDataHandler(Guid) == null)
            {
                return;
            }
            // Reset here and set back to true only when a custom menu background is painted below.
            this.m_SystemControlIcon.IsStopPaintBackGround = false;
            string tempLua = GetDialogWorkSpace(Guid).GetLuaScript();
            if (tempLua != null && tempLua.Length > 0)
            {
                try
                {
                    // If the script fails to load, the error is shown and initialization continues
                    // without LuaTools. Later Lua calls, such as key actions and OnClosing, check
                    // for null and are then skipped.
                    GetDialogWorkSpace(Guid).LuaTools = new LuaTools(GetDialogWorkSpace(Guid).GetLuaScript(), Guid);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("Lua脚本加载发生错误:" + ex.Message,
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }


            //锁定DialogWorkSpace LockSplitter
            this.lockSplitter = GetSingleXmlPart(Guid).WorkSpacePart.LockSplitter;
            GetDialogWorkSpace(Guid).GetEventPopupList();
            // Runs before checkCDGVThread is assigned a new thread at the end of the panel setup.
            AbortCheckCDGVThread();
            GetDialogWorkSpace(Guid).RegisterSSControlList.Clear();
            StrategyMonitor.SMGui.FormSubInfo newFormSubInfo = new StrategyMonitor.SMGui.FormSubInfo();
            //ws当前的子工作空间名称 
            if (null != GetSingleXmlPart(Guid).WorkSpacePart.WorkSpaceID)
            {
                GetDialogWorkSpace(Guid).WorkSpaceID = GetSingleXmlPart(Guid).WorkSpacePart.WorkSpaceID;
                GetDialogWorkSpace(Guid).AllFormSubInfoDic[GetDialogWorkSpace(Guid).WorkSpaceID] = newFormSubInfo;
            }




            #region InEvent监听
            if (null != GetSingleXmlPart(Guid).InEventList && GetSingleXmlPart(Guid).InEventList.Count > 0)
            {
                foreach (CustomEvent customEvent in GetSingleXmlPart(Guid).InEventList.Values)
                {
                    // EventDialogCallBackInfo belongs to the system handler and is shared by every
                    // dialog. An entry is created only the first time a given event name is seen,
                    // so reopened dialogs keep the existing entry.
                    if (null != customEvent.OutEventInfo && !GetSystemDataHandler(Guid).EventDialogCallBackInfo.ContainsKey(customEvent.Name))
                    {
                        StrategyMonitor.SMGui.SystemDataHanlder.EventDialogInfo eventDialogInfo = new StrategyMonitor.SMGui.SystemDataHanlder.EventDialogInfo();
                        GetSystemDataHandler(Guid).EventDialogCallBackInfo[customEvent.Name] = eventDialogInfo;
                    }
                }
            }
            #endregion

            RegisterAllInEventDialog();

            #region 加载ComboBox
            foreach (StrategyMonitor.SMGui.Common.EventCondition eventCondition in GetSingleXmlPart(Guid).ComboBoxCondition.Values)
            {
                // SavedOutEventCallBackInfo is also shared. The first dialog that references an
                // event decides its table and DisplayType; a table created for a name that already
                // exists is not stored.
                DataTable dt = this.CreateKeyValueDT();
                if (!GetSystemDataHandler(Guid).SavedOutEventCallBackInfo.ContainsKey(eventCondition.ReferenceEvent.Name))
                {
                    StrategyMonitor.SMGui.SystemDataHanlder.ComboBoxInfo comboBoxInfo = new StrategyMonitor.SMGui.SystemDataHanlder.ComboBoxInfo();
                    comboBoxInfo.DtComboBox = dt;
                    comboBoxInfo.DisplayType = eventCondition.DisplayType;
                    GetSystemDataHandler(Guid).SavedOutEventCallBackInfo.Add(eventCondition.ReferenceEvent.Name, comboBoxInfo);
                }
            }
            // RegisterAll is called only when combo-box conditions exist. Otherwise requestIDDic
            // keeps whatever an earlier call left in it.
            if (GetSingleXmlPart(Guid).ComboBoxCondition.Values.Count > 0)
            {
                this.RegisterAll();
            }
            #endregion

            TreeNode root = GetDialogWorkSpace(Guid).SplitterInfoTree;
            newFormSubInfo.SubsInfoDic = GetDialogWorkSpace(Guid).Subs;
            // Panels, table visibility and the checker thread are set up only when the tree root
            // carries a SplitterInfo.
            if (root != null && root.Tag != null && root.Tag is StrategyMonitor.SMGui.Common.SplitterInfo)
            {
                StrategyMonitor.SMGui.Common.SplitterInfo info = root.Tag as StrategyMonitor.SMGui.Common.SplitterInfo;
                root.Checked = true;
                info.NodeName = GetDialogWorkSpace(Guid).WorkSpaceID;
                root.Text = GetDialogWorkSpace(Guid).WorkSpaceID;
                StrategyMonitor.SMGui.CustomerControls.CustomPanel topPanel = info.SubPanel;
                topPanel.Guid = Guid;
                topPanel.IsTopCP = true;
                // Must run before the panel is added, because it decides between a docked fill
                // layout and a fixed, scrollable size.
                SetCustomSize(topPanel);
                this.wndPanel.Controls.Add(topPanel);

                // Order matters here: sub-windows are created first, then laid out, and only then
                // are control events wired.
                InitSubWind(root);    //处理窗口对应内容
                InitLay();
                InitControlEvent();   // 界面可能重绘

                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // Posted with BeginInvoke, so it runs after the current Load handling finishes
                    // and the controls registered above exist.
                    BeginInvoke(new TableShowHideDelegate(TableShowHide));
                }
                checkCDGVThread = new Thread(new ThreadStart(this.checkCDGVHandleCreatedLoop));
                // As a background thread it does not keep the process alive after the last
                // foreground thread ends.
                checkCDGVThread.IsBackground = true;
                checkCDGVThread.Start();

            }

            #region 加载菜单样式
            // The custom menu styling is applied only when TestOrProduction is neither "1" nor
            // "2".
            if (CallBackClass.TestOrProduction != "1" && CallBackClass.TestOrProduction != "2")
            {
                StrategyMonitor.SMGui.Common.SMSystemMenu topMenu = GetSingleXmlPart(Guid).WorkSpacePart.SysMenu;
                if (topMenu != null)
                {
                    // A 10-pixel-wide strip the height of the toolbar. The toolbar repeats it
                    // across its width through the default tiled background layout.
                    Image img = new Bitmap(10, this.toolStrip.Height);
                    Graphics g = Graphics.FromImage(img);
                    LinearGradientBrush brush;
                    // A multi-stop gradient is used only when both lists are non-empty and have
                    // equal length. Otherwise a two-colour gradient from BgBeginColor to
                    // BgEndColor is drawn. GDI+ requires blend positions to begin at 0 and end at
                    // 1, for example 0, 0.5, 1 for three colours.
                    if (topMenu.ColorList != null && topMenu.ColorList.Count > 0 && topMenu.PositionList != null && topMenu.PositionList.Count > 0 && topMenu.ColorList.Count == topMenu.PositionList.Count)
                    {
                        // The gradient runs from the top to the bottom of the strip.
                        Point point1 = new Point(0, 0);
                        Point point2 = new Point(0, img.Height);
                        Color[] colorMatrix = new Color[topMenu.ColorList.Count];
                        int index = 0;

                        foreach (Color clr in topMenu.ColorList)
                        {
                            colorMatrix[index] = clr;
                            index++;
                        }

                        float[] parray = new float[topMenu.PositionList.Count];
                        index = 0;
                        foreach (float pos in topMenu.PositionList)
                        {
                            double pos2 = (double)pos;
                            parray[index] = (float)pos2;
                            index++;
                        }

                        ColorBlend cblend = new ColorBlend();
                        cblend.Colors = colorMatrix;
                        cblend.Positions = parray;

                        brush = new LinearGradientBrush(point1, point2, topMenu.ColorList[0], topMenu.ColorList[topMenu.ColorList.Count - 1]);
                        brush.InterpolationColors = cblend;
                        g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));

                    }
                    else
                    {
                        brush = new LinearGradientBrush(
                        new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
                        topMenu.BgBeginColor,
                        topMenu.BgEndColor,
                        90.0f);
                        g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));
                    }


                    this.toolStrip.BackgroundImage = img;
                    // MenuFont, when present, overrides this colour on the next lines.
                    this.toolStrip.ForeColor = topMenu.ForeColor;
                    if (topMenu.MenuFont != null)
                    {
                        toolStrip.Font = StringHandler.ProcessCustomFont(topMenu.MenuFont);
                        this.toolStrip.ForeColor = topMenu.MenuFont.Color;
                    }
                    // Tells the icon component to skip its own background fill, since the gradient
                    // image now provides it.
                    this.m_SystemControlIcon.IsStopPaintBackGround = true;
                    // The brush and graphics are released, but the bitmap stays in use as the
                    // toolbar background.
                    brush.Dispose();
                    g.Dispose();
                }
                else
                {
                    this.toolStrip.ForeColor = SystemColors.ControlText;
                }
            }
            #endregion
        }
        /// <summary>
        /// 表格显示隐藏
        /// </summary>
        public void TableShowHide()
        {
            // Only CustomerDataGridView entries are affected; other registered controls are
            // ignored.
            foreach (Control ctl in GetDialogWorkSpace(Guid).RegisterSSControlList)
            {
                if (ctl is CustomerDataGridView)
                {
                    (ctl as CustomerDataGridView).InitShowHide();

                }
            }
        }
        #endregion

        #region Windows消息
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Checked on every message, so the icon component always sees the current window
            // state, including minimize and maximize.
            if (m_SystemControlIcon.FormWindowState != this.WindowState)
            {
                m_SystemControlIcon.FormWindowState = this.WindowState;
            }
            // 0x10 is WM_CLOSE. A workspace configured with CloseAction "HIDE" and ShowOnlyOne is
            // left out here, matching FormClosing, which hides such a form instead of closing it
            // and so keeps its Lua state alive.
            if (0x10 == m.Msg)
            {
                //关闭窗口
                if (GetSingleXmlPart(Guid) == null || GetSingleXmlPart(Guid).WorkSpacePart == null || !(GetSingleXmlPart(Guid).WorkSpacePart.CloseAction.ToUpper().Trim() == "HIDE" && GetSingleXmlPart(Guid).WorkSpacePart.ShowOnlyOne))
                {
                    if (GetDialogWorkSpace(Guid) != null && GetDialogWorkSpace(Guid).LuaTools != null)
                    {
                        // Lua request listeners are removed before the OnClosing script runs.
                        GetDialogWorkSpace(Guid).LuaTools.RemoveRequestListener();
                    }
                    this.ProcessCloseFormLua();
                    MeIsClosing = true;
                }
            }
            base.WndProc(ref m);
        }
        #endregion 

        #region 关闭处理
        /// <summary>
        /// 执行窗口Close
        /// </summary>
        private void ProcessCloseFormLua()
        {
            // OnClosing can be reached from both WndProc and CloseProcess; this flag keeps it from
            // running twice once it has completed.
            if (m_CloseLuaIsExecuted)
            {
                return;
            }

            try
            {
                if (GetDialogWorkSpace(Guid) == null || GetDialogWorkSpace(Guid).LuaTools == null)
                {
                    //这个地方确实会好几次被调用
                    return;
                }

                if (GetSingleXmlPart(Guid).WorkSpacePart.OnClosing != null && GetSingleXmlPart(Guid).WorkSpacePart.OnClosing.Length > 0)
                {
                    GetDialogWorkSpace(Guid).LuaTools.Execute(GetSingleXmlPart(Guid).WorkSpacePart.OnClosing, null);//任意指令都不能事先置m_CloseLuaIsExecuted为true，因为有可能会导致当前窗口关闭
                    m_CloseLuaIsExecuted = true;
                }

                // When m_CloseMeByLua is set, the LuaTools instance is left undisposed.
                if (!m_CloseMeByLua)
                {
                    GetDialogWorkSpace(Guid).LuaTools.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Failures from the closing script are logged and not rethrown, so the close
                // continues.
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
            
        }

        /// <summary>
        /// 窗体关闭操作
        /// </summary>
        /// <param name="e"></param>
        private void DialogMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {           
            // The close is cancelled and the form hidden. FormClosed therefore does not fire,
            // CloseProcess does not run, and the workspace and ShowOneWSDialogs entries stay in
            // place.
            if (GetSingleXmlPart(Guid) != null && GetSingleXmlPart(Guid).WorkSpacePart != null && GetSingleXmlPart(Guid).WorkSpacePart.CloseAction.ToUpper().Trim() == "HIDE" && GetSingleXmlPart(Guid).WorkSpacePart.ShowOnlyOne)
            {
                this.Hide();
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
          
        }


        /// <summary>
        /// Runs only for forms the constructor fully registered. The steps go in order: hide, run
        /// the close Lua, pop down and dispose embedded popups, close popup dialogs, drop the
        /// ShowOnlyOne entry, dispose panels, remove the workspace, then remove listeners and
        /// re-enable the main form. Errors are logged and stop the remaining steps.
        /// </summary>
        private void CloseProcess()
        {
            try
            {
                if (dealWithClose)
                {
                    // Hidden first, so the teardown below is not visible on screen.
                    this.Hide();

                    ProcessCloseFormLua();

                    this.SuspendLayout();

                    if (GetDialogWorkSpace(Guid) != null)
                    {
                        foreach (System.Windows.Forms.Form form in GetDialogWorkSpace(Guid).PopupSubFormList)
                        {
                            StrategyMonitor.SMGui.CustomerControls.CustomPanel customPanel = form.Tag as StrategyMonitor.SMGui.CustomerControls.CustomPanel;
                            if (null != customPanel)
                            {
                                customPanel.PopDown(form);
                            }
                            form.Dispose();
                        }
                        GetDialogWorkSpace(Guid).PopupSubFormList.Clear();

                        // Keys are copied first, so the dictionary is not enumerated while its
                        // entries are closed or disposed.
                        List<IntPtr> tempHandler = new List<IntPtr>();
                        foreach (IntPtr handler in GetDialogWorkSpace(Guid).PopUpDialogs.Keys)
                        {
                            tempHandler.Add(handler);
                        }
                        foreach (IntPtr handler in tempHandler)
                        {
                            // Entries that are UserControls are disposed. Every other entry is
                            // treated as a Form and closed.
                            if (GetDialogWorkSpace(Guid).PopUpDialogs[handler] is UserControl)
                            {
                                if (!(GetDialogWorkSpace(Guid).PopUpDialogs[handler] as UserControl).IsDisposed)
                                {
                                    (GetDialogWorkSpace(Guid).PopUpDialogs[handler] as UserControl).Dispose();
                                }
                            }
                            else
                            {
                                if (!(GetDialogWorkSpace(Guid).PopUpDialogs[handler] as Form).IsDisposed)
                                {
                                    (GetDialogWorkSpace(Guid).PopUpDialogs[handler] as Form).Close();
                                }
                            }
                        }
                        GetDialogWorkSpace(Guid).PopUpDialogs.Clear();

                        #region 释放资源
                        string tempGuid = Guid;
                        // The two-part key used at registration is rebuilt from the current Guid.
                        // For example "S1◎WS1◎1234" becomes "S1◎WS1".
                        if (Guid.Split('◎').Length > 1)
                        {
                            string tempSystemGuid = (Guid.Split('◎')[0]);
                            string tempWSID = (Guid.Split('◎')[1]);
                            tempGuid = tempSystemGuid + "◎" + tempWSID;
                        }
                        if (GetSystemDataHandler(Guid).ShowOneWSDialogs.ContainsKey(tempGuid))
                        {
                            GetSystemDataHandler(Guid).ShowOneWSDialogs.Remove(tempGuid);
                        }


                        foreach (Control ctl in wndPanel.Controls)
                        {
                            ctl.Dispose();
                        }

                        wndPanel.Controls.Clear();

                        System.GC.Collect();
                        // After this, the workspace for Guid is no longer registered with the
                        // system handler.
                        GetSystemDataHandler(Guid).DicDialogWorkSpace.Remove(Guid);
                        #endregion


                    }

                    this.ResumeLayout();

                    this.PerformLayout();
                    CallBackClass.RemoveListener("G20", this);//CommSwitchEvent
                    CallBackClass.RemoveListener("G38", this);//NewEvent
                    if (GetDialogWorkSpace(Guid) != null)
                    {
                        GetDialogWorkSpace(Guid).FormInstance.Focus();
                    }
                    // Re-enabled unconditionally, so a main form disabled while this dialog was
                    // open becomes usable again.
                    GetSystemDataHandler(Guid).MainFormInstance.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            
        }
        #endregion



        #region 事件回调

        /// <summary>
        /// 窗体加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogMainForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // InitForm runs inside a suspended layout, so its many control additions cause a
            // single layout pass.
            this.SuspendLayout();
            InitForm();
            this.ResumeLayout();
            
        }
        private void DialogMainForm_MinimumSizeChanged(object sender, EventArgs e)
        {
            // When the workspace is registered, focus goes to the form instance it records.
            if (GetDialogWorkSpace(Guid) != null)
            {
                GetDialogWorkSpace(Guid).FormInstance.Focus();
            }
        }

        #endregion

        #region 更新界面
        /// <summary>
        /// 查询返回数据，更新界面
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            // Uses the same routing as a message received directly.
            this.OnSSEventMessage(ssMsgContainer);
        }
        #endregion

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // toolStrip is null until InitializeComponent creates it. Refreshing it repaints
                // the title, which DrawTitle draws onto the toolbar.
                if (null != toolStrip)
                {
                    toolStrip.Refresh();
                }
            }
        }
        /// <summary>
        /// 自绘标题
        /// </summary>
        /// <param name="g"></param>
        public override void DrawTitle(Graphics g)
        {
            if (null == toolStrip)
            {
                return;
            }
            // Icons are painted first, then the title text at x=20, centred vertically. For
            // example, a 25-pixel toolbar and a 12-pixel text height give y=6.5.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.m_SystemControlIcon.PaintControlIcon(g);
            Font titleFont = toolStrip.Font;
            Color titleForeColor = toolStrip.ForeColor;
            SizeF titleSize = g.MeasureString(this.Text, titleFont);

            float y;
            
            y = (toolStrip.Size.Height - titleSize.Height) / 2f;
            
            // The cached brush is replaced only when the toolbar's fore colour has changed, and
            // the old brush is disposed then.
            if (null == m_SolidBrush4DrawTitle)
            {
                m_SolidBrush4DrawTitle = new SolidBrush(titleForeColor);
            }
            else if (m_SolidBrush4DrawTitle.Color != titleForeColor)
            {
                m_SolidBrush4DrawTitle.Dispose();
                m_SolidBrush4DrawTitle = new SolidBrush(titleForeColor);
            }
            g.DrawString(this.Text, titleFont, m_SolidBrush4DrawTitle, 20f, y);
            
        }

        public Size FirstLoadSize
        {
            get { return firstLoadSize; }
            set { firstLoadSize = value; }
        }

        /// <summary>
        /// CustomSize is read as "width,height". The height is reduced by the part of the screen
        /// outside the working area. For example, "1600,1000" on a 1080-pixel screen with a
        /// 1040-pixel working area gives 1600x960. A parse failure, or no CustomSize, falls back to
        /// MaximumSize and the docked layout.
        /// </summary>
        private void SetCustomSize(System.Windows.Forms.Panel mainPanel)
        {
            bool custom = false;
            if (GetSingleXmlPart(Guid).WorkSpacePart.CustomSize != null && GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Length > 0)
            {
                try
                {
                    
                    string[] customSize = GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Split(',');

                    firstLoadSize = new System.Drawing.Size(Convert.ToInt32(customSize[0]), Convert.ToInt32(customSize[1]) - (Screen.GetBounds(this).Height - Screen.GetWorkingArea(this).Height));
                    custom = true;
                }
                catch (Exception)
                {
                    firstLoadSize = new System.Drawing.Size(MaximumSize.Width, MaximumSize.Height);
                }


            }
            else
            {
                firstLoadSize = new System.Drawing.Size(MaximumSize.Width, MaximumSize.Height);
            }

            if (custom)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // AutoScroll is switched on later, through a posted call, after the current
                    // layout work.
                    BeginInvoke(new TableShowHideDelegate(this.SetScrollBar));
                }

                mainPanel.Dock = System.Windows.Forms.DockStyle.None;
                int hscrollbarheight = new System.Windows.Forms.HScrollBar().Height;
                int vscrollbarwidth = new System.Windows.Forms.VScrollBar().Width;

                // The 6 pixels are the form's Padding of 3 on each side. For example, MaximumSize
                // 1920x1040 with a 25-pixel toolbar gives 1914x1009.
                int tempWidth = MaximumSize.Width-6;
                int tempHeight = MaximumSize.Height - 6 - toolStrip.Height;

                // A panel wider than the screen takes the custom width and gives up one scroll
                // bar's thickness of height. A panel taller than the screen takes the custom
                // height, minus padding and toolbar, and gives up one scroll bar's thickness of
                // width.
                if (firstLoadSize.Width > Screen.GetBounds(this).Width)
                {
                    tempHeight -= vscrollbarwidth;
                    tempWidth = firstLoadSize.Width;
                }
                if (firstLoadSize.Height > Screen.GetBounds(this).Height)
                {
                    tempWidth -= hscrollbarheight;
                    tempHeight = firstLoadSize.Height-6 - toolStrip.Height;
                }

                // When the custom size fits on screen, the panel keeps the working-area size
                // computed above, not firstLoadSize.
                mainPanel.Size = new Size(tempWidth, tempHeight);
            }
            else
            {
                // Without a custom size the panel fills the window and there is nothing to scroll.
                wndPanel.AutoScroll = false;
                mainPanel.Dock = DockStyle.Fill;
            }


        }

        public void SetScrollBar()
        {
            // Posted from SetCustomSize so scrolling is enabled only after the fixed-size panel is
            // in place.
            wndPanel.AutoScroll = true;
        }

        /// <summary>
        /// Shared by both posted calls, TableShowHide and SetScrollBar, since neither takes
        /// arguments.
        /// </summary>
        private delegate void TableShowHideDelegate();

    }
}
