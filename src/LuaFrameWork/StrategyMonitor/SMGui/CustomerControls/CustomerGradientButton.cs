/*
 * Renders a custom-painted WinForms button whose look, placement, click action and data feed come
 * from a ControlEventButton configuration, tied to one workspace by the guid string. Construction
 * with a configuration assigns a request ID, applies size, position, font and colours, wires the
 * click handler and registers the button as a listener for the configured output event; incoming
 * messages are marshalled to the workspace form's UI thread and written into the button text. A
 * click first runs optional Lua validation, then dispatches on the receiver object string to grid
 * operations, strategy start and stop, dialogs, reports or in-events built from selected grid
 * rows, and always ends by running the configured OnClick Lua. Start-and-monitor requests are
 * queued in readyToOpenParam, which a background thread drains every 500 ms by posting OpenMonitor
 * to the UI thread, with the queue locked on both sides. Dispose stops that thread and removes the
 * listener entry kept under btnRequestID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// The two interfaces let the out-event dispatchers push data into the button: OnSSEventMessage
    /// marshals onto the UI thread before updating, while SendDataToDisplay updates directly, and
    /// both paths end by overwriting Text with received field values.
    /// </summary>
    public class CustomerGradientButton : Button, StrategyMonitor.Server.IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stays int.MinValue until initButton draws an ID from CallBackClass.GetRequestID, so an
        /// instance built by the designer constructor never matches a positive incoming RequestID.
        /// It is passed by ref to both RegistEventListener calls, compared against each message's
        /// RequestID in UpdateBtnText and SubUpdateBtnText4PureLua, and used by Dispose to remove
        /// this button's entry from CallBackClass.EventFieldInfoDic.
        /// </summary>
        private int btnRequestID = int.MinValue;

        /// <summary>
        /// Key for every BaseForm lookup (system data handler, dialog workspace, XML part); it must
        /// be set before initButton runs, because sizing, font scaling and listener registration
        /// all look up state through it. The Dialog click branch also uses the part before the '◎'
        /// separator as a prefix for layout keys.
        /// </summary>
        private string guid = string.Empty;
        #region Attribute
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Copied from the configuration only when the configuration carries one, so it can stay
        /// null; the FILTERTABLE, HIGHLIGHTTABLE and CustomAccountQuery branches read this field,
        /// while the other branches read controlEventButton.ActionReceiver directly.
        /// </summary>
        private StrategyMonitor.SMGui.Common.ActionReceiver actionReceiver;
        private StrategyMonitor.SMGui.Common.ControlEventButton controlEventButton;

        /// <summary>
        /// Pending start-and-monitor launches, keyed by the full monitor parameter string, with the
        /// value's Parameters holding the same string. operateStrategy adds entries on a click and
        /// OpenMonitor removes them on the UI thread; both take a lock on this dictionary, so any
        /// other access must lock it too.
        /// </summary>
        private Dictionary<string, OpenParamInfo> readyToOpenParam = new Dictionary<string, CustomerGradientButton.OpenParamInfo>();
        /// <summary>
        /// Background thread running MonitorLoop; it exists only for instances built with a
        /// configuration and is aborted in Dispose.
        /// </summary>
        private Thread opdThread;
        /// <summary>
        /// Loop flag read by MonitorLoop on each pass; the constructor sets it before starting the
        /// thread so the loop does not exit at once, and Dispose clears it so the loop ends at its
        /// next check.
        /// </summary>
        private bool monitorLoop = false;

        private SMLibrary.SMGui.Utils.LuaTools luaTools;
        /// <summary>
        /// Scratch slot written by setParentFlag; getFieldValue resets it to null before each
        /// search so an ancestor found for an earlier value source is never reused.
        /// </summary>
        private object parentC = null;
        #endregion

        #region 内部变量
        LuaFrameWork.SMGui.CustomerControls.PA_Controls.WindowsVistaColorTable _colorTable;

        private bool _glossyEffect = true;
        private bool _bgglow = true;
        private int _toolstripRadius = 5;
        /// <summary>
        /// Corner radius shared by the outline path from GetButtonRectangle and the top gloss band
        /// drawn in OnPaint; changing it reshapes both together.
        /// </summary>
        private int _buttonRadius = 3;

        #region 按钮显示状态

        /// <summary>
        /// OnPaint reads this with m_pressed to choose among its enabled looks; both start false,
        /// which selects the light, unpressed rendering.
        /// </summary>
        private bool m_selected;
        private bool m_pressed;

        #endregion

        #endregion

        #region 资源释放
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Cleared before the abort so that, even if the abort fails, MonitorLoop still
                // stops at its next flag check within about 500 ms.
                monitorLoop = false;
                try
                {
                    // For an instance created through the container constructor opdThread is null,
                    // so this call throws; the inner catch logs it and the registration removal
                    // below still runs.
                    opdThread.Abort();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
                // The removal is done under a lock on the shared callback dictionary so it does
                // not interleave with other code that locks the same dictionary while editing it.
                lock (CallBackClass.EventFieldInfoDic)
                {
                    CallBackClass.RemoveEventFieldInfo(btnRequestID, this);
                }

            }
            catch (Exception ex)
            {
                // Any failure in the cleanup above is recorded under this class name and the
                // method name "Dispose", and the finally block still releases components and the
                // base control.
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
        #endregion

        #region 定制控件初始化

        /// <summary>
        /// Only creates the component container; Dispose releases it when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        #region 构造方法
        /// <summary>
        /// 构造方法，采用这种方式构造出来的控件不可进行界面代码生成器
        /// 编译，否则会出现界面上控件都消失的情况。这种构造方法适合于
        /// 动态构造控件
        /// </summary>
        /// <param name="controlEventButton"></param>
        public CustomerGradientButton(StrategyMonitor.SMGui.Common.ControlEventButton controlEventButton, string guid)
        {
            // guid is assigned right after this and before initButton, because initButton reaches
            // BaseForm through guid for sizing, font scaling and out-event registration.
            InitializeComponent();
            this.guid = guid;
            // Left null when the configuration has no receiver, so the branches that read this
            // field depend on the configuration supplying one.
            if (controlEventButton.ActionReceiver != null)
            {
                this.actionReceiver = controlEventButton.ActionReceiver;
            }
            this.controlEventButton = controlEventButton;
            // Assigns the request ID, applies layout and font, attaches the Click handler and
            // registers for the configured output event, all before the polling thread exists.
            initButton(controlEventButton);

            monitorLoop = true;
            // The thread is a background thread, so it does not keep the process alive; it only
            // posts work to the UI thread, and all queue handling happens in OpenMonitor.
            opdThread = new Thread(new ThreadStart(this.MonitorLoop));
            opdThread.IsBackground = true;
            opdThread.Start();
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public CustomerGradientButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Designer path: no configuration, no guid, no request ID, no registration and no
            // polling thread are set up here; only the component container is created.
            InitializeComponent();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 屏幕坐标转换，如果所在的原题方案的需要基于1280*1024进行解析缩放，则需要转换坐标，
        /// 如果不需要则直接返回目标坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private Point getSuitableLocation(int x, int y)
        {
            // Scaling is only applied when the workspace part asks for zoom; otherwise the
            // configured point is returned unchanged.
            bool needZoom = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.NeedZoom;
            if (needZoom)
            {
                int width;
                int height;

                // Screen.GetBounds(this) returns the bounds of the display containing this
                // control, so on multi-monitor setups the scale follows the monitor the button
                // sits on.
                width = Screen.GetBounds(this).Width;
                height = Screen.GetBounds(this).Height;

                if (width == 1280 && height == 1024)
                {
                    return new Point(x, y);
                }
                else
                {
                    // Only x is scaled, by screen width over 1280; y is kept. Example: on a
                    // 1920x1080 screen, x = 100 becomes (int)(1.5 * 100) = 150 and y stays as
                    // configured. A 1280x800 screen misses the exact 1280x1024 check but the
                    // factor is 1, so x is unchanged.
                    return new Point((int)(((double)width / 1280) * x), y);
                }
            }
            else
            {
                return new Point(x, y);
            }
        }

        /// <summary>
        /// 计算根据屏幕比例更改后的控件Size
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private Size getSuitableSize(int x, int y)
        {
            // Same zoom switch as getSuitableLocation, so position and size are always scaled
            // under the same condition.
            bool needZoom = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.NeedZoom;
            if (needZoom)
            {
                int width;
                int height;

                width = Screen.GetBounds(this).Width;
                height = Screen.GetBounds(this).Height;

                if (width == 1280 && height == 1024)
                {
                    return new Size(x, y);
                }
                else
                {
                    // Width is scaled by screen width over 1280 and then grows by 5 px; height is
                    // kept. Example: W = 80 on a 1920-wide screen gives (int)(1.5 * 80) + 5 = 125;
                    // on a 1280x800 screen the factor is 1, so 80 becomes 85. Only an exact
                    // 1280x1024 screen returns the configured size as is.
                    return new Size((int)(((double)width / 1280) * x) + 5, y);
                }
            }
            else
            {
                return new Size(x, y);
            }
        }

        private void initButton(StrategyMonitor.SMGui.Common.ControlEventButton buttonEvnt)
        {
            // The request ID is drawn first because newRegisterSS, called at the end of this
            // method, registers the listener under it.
            this.btnRequestID = LuaFrameWork.CallBackClass.GetRequestID();


            // Name falls back from the configured Name to ButtonID and then to an empty string, so
            // it is never null.
            if (buttonEvnt.Name != null && buttonEvnt.Name.Length > 0)
            {
                this.Name = buttonEvnt.Name;
            }
            else
            {
                this.Name = buttonEvnt.ButtonID == null ? string.Empty : buttonEvnt.ButtonID;
            }
            this.Text = buttonEvnt.DisplayName;

            if (buttonEvnt.Position != null)
            {
                if (buttonEvnt.Position.Size != null)
                {
                    // AutoSize is turned off before Size is set so the configured (and possibly
                    // scaled) size is kept rather than recomputed from the text.
                    this.AutoSize = false;
                    this.Size = this.getSuitableSize(buttonEvnt.Position.Size.W, buttonEvnt.Position.Size.H);
                }

                if (buttonEvnt.Position.Upleft != null)
                {
                    this.Location = this.getSuitableLocation(buttonEvnt.Position.Upleft.X, buttonEvnt.Position.Upleft.Y);
                }
            }

            this.Visible = buttonEvnt.Visible;
            this.Enabled = buttonEvnt.CtrlEnable;

            if (buttonEvnt.Font != null)
            {
                // Italic and Bold flags are OR-ed onto Regular, so a font with both set gets
                // FontStyle.Italic | FontStyle.Bold.
                FontStyle fs = FontStyle.Regular;
                if (buttonEvnt.Font.Italic)
                {
                    fs = fs | (FontStyle.Italic);
                }
                if (buttonEvnt.Font.Bold)
                {
                    fs = fs | (FontStyle.Bold);
                }
                this.Font = new System.Drawing.Font(buttonEvnt.Font.Type, buttonEvnt.Font.Size, fs);
                this.ForeColor = buttonEvnt.Font.Color;
            }
            // Runs whether or not the configuration supplied a font; without one, the control's
            // current font is what gets adjusted, with 2f passed along with the workspace zoom
            // flag.
            this.Font = StringHandler.GetSuitableFont(this.Font, this, 2f, BaseForm.GetSingleXmlPart(guid).WorkSpacePart.NeedZoom);

            // Color.Empty means no colour was configured, and in that case the control keeps its
            // inherited background.
            if (buttonEvnt.BackColor != Color.Empty)
            {
                this.BackColor = buttonEvnt.BackColor;
            }

            // Attached once per configured instance; the designer constructor never wires this
            // handler.
            this.Click += new System.EventHandler(this.CustomerButton_Click);

            // 获取Output事件信息
            if (buttonEvnt.OutEvent != null)
            {
                // Registration happens last, after btnRequestID and guid are set, and only when
                // the configuration defines an output event.
                newRegisterSS(buttonEvnt.OutEvent);
            }
        }
        /// <summary>
        /// Runs the four strategy actions for every selected row in each grid named by the value
        /// sources. For each row the IDs come from FieldMap entries whose Param begins "Table.",
        /// taking the row cell whose column is the rest of the Param; then the monitor launch
        /// string and the strategy key are built, and the action is chosen by the button's
        /// ReceiverObject. Rows in several grids, or several selected rows, each trigger their own
        /// command.
        /// </summary>
        private void operateStrategy()
        {
            StrategyMonitor.SMGui.Common.ActionReceiver _actionReceiver = null;

            for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
            {
                _actionReceiver = controlEventButton.ActionReceiver.ValueSourceFields[i];

                // Value sources without a ReceiverScope are skipped, as are scopes that
                // GetCDGVLayPanel cannot resolve to a panel with a grid.
                if (_actionReceiver != null && _actionReceiver.ReceiverScope != null && _actionReceiver.ReceiverScope.Length > 0)
                {
                    CDGVLayPanel cdgv = this.GetCDGVLayPanel(_actionReceiver.ReceiverScope);

                    if (cdgv != null && cdgv.Cdgv != null)
                    {
                        DataGridViewSelectedRowCollection dgsRowCollection = cdgv.GetCDGVSelectRows();
                        foreach (DataGridViewRow dgsRow in dgsRowCollection)
                        {
                            string portfolioID = string.Empty;
                            string strategyID = string.Empty;
                            string versionID = string.Empty;
                            string userID = string.Empty;
                            string publishType = string.Empty;
                            string strategyName = string.Empty;
                            string portfolioName = string.Empty;

                            foreach (string filedName in _actionReceiver.FieldMap.Keys)
                            {
                                // Only Params with the "Table." prefix are read here; for example
                                // "Table.StrategyID" reads the row's StrategyID column. Entries
                                // with literal Params leave their target string empty.
                                if (_actionReceiver.FieldMap[filedName].Param.StartsWith("Table."))
                                {
                                    string filedValue = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(dgsRow.Cells[_actionReceiver.FieldMap[filedName].Param.Replace("Table.", "")].Value.ToString());
                                    // Field names are compared upper-cased, so "portfolioId" and
                                    // "PORTFOLIOID" fill the same value; names outside these seven
                                    // are ignored.
                                    switch (filedName.ToUpper())
                                    {
                                        case "PORTFOLIOID":
                                            portfolioID = filedValue;
                                            break;
                                        case "STRATEGYID":
                                            strategyID = filedValue;
                                            break;
                                        case "VERSIONID":
                                            versionID = filedValue;
                                            break;
                                        case "USERID":
                                            userID = filedValue;
                                            break;
                                        case "PUBLISHTYPE":
                                            // The first of the two publish labels maps to "1" and
                                            // the second to "2"; any other text leaves publishType
                                            // empty, so the version key becomes e.g. "3_" rather
                                            // than "3_1".
                                            if (filedValue == "正式发布")
                                            {
                                                publishType = "1";
                                            }
                                            else if (filedValue == "回测发布")
                                            {
                                                publishType = "2";
                                            }
                                            break;
                                        case "STRATEGYNAME":
                                            strategyName = filedValue;
                                            break;
                                        case "PORTFOLIONAME":
                                            portfolioName = filedValue;
                                            break;
                                    }
                                }
                            }
                            //监控启动参数
                            string parameters = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + "_" + publishType +
                                                                                           " -u " + userID + " -n " + strategyName + " -m " + portfolioName +
                                                                                            " -i " + BaseForm.GetSystemDataHandler(guid).HostIp + " -t " + BaseForm.GetSystemDataHandler(guid).HostPort +
                                                                                            " -c " + BaseForm.GetSystemDataHandler(guid).ScsGuiEditSubject + " -d " + BaseForm.GetSystemDataHandler(guid).ScsMonitorSubject +
                                                                                            " -ssl " + BaseForm.GetSystemDataHandler(guid).SslCalpSubject;
                            //ssl端口号
                            if (BaseForm.GetSystemDataHandler(guid).SSLPort != null && BaseForm.GetSystemDataHandler(guid).SSLPort.Length > 0)
                            {
                                // The launch string so far carries -p, -s, -v (version and publish
                                // type joined by "_"), -u, -n, -m and the host, port and subject
                                // flags from the system data handler; -sslport and -LoginSeq are
                                // appended only when those handler values are non-empty.
                                parameters = parameters + " -sslport " + BaseForm.GetSystemDataHandler(guid).SSLPort;
                            }
                            //ssl登陆account
                            if (BaseForm.GetSystemDataHandler(guid).LoginSequence != null && BaseForm.GetSystemDataHandler(guid).LoginSequence.Length > 0)
                            {
                                parameters = parameters + " -LoginSeq " + BaseForm.GetSystemDataHandler(guid).LoginSequence;
                            }

                            // The strategy key uses version and publish type joined by "_", e.g.
                            // version "3" with publish type "1" gives "3_1"; ControlSS receives
                            // this form, and DealSSManagementInEvent splits it back apart.
                            string realVersionID = versionID + "_" + publishType;

                            // This triple identifies the strategy both in SsOperationList and in
                            // CallBackClass.SsStatusDic, which OpenMonitor checks to see whether
                            // the strategy has started.
                            CallBackClass.PSV psv = new CallBackClass.PSV();
                            psv.portfolioID = portfolioID;
                            psv.strategyID = strategyID;
                            psv.versionID = realVersionID;


                            // STARTSTRATEGY sends a start and records the key; STOPSTRATEGY sends
                            // a stop and then pushes a status in-event; OPENMONITOR opens the
                            // monitor at once; STARTSTRATEGYANDMONITOR starts, records, and queues
                            // the launch so the monitor opens only after the strategy reports
                            // Start. Any other value does nothing here.
                            switch (controlEventButton.ActionReceiver.ReceiverObject.ToUpper())
                            {
                                case "STARTSTRATEGY":
                                    CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, realVersionID, guid);

                                    // SsOperationList is shared state of the system data handler,
                                    // so the add is done under a lock on the list itself.
                                    lock (BaseForm.GetSystemDataHandler(guid).SsOperationList)
                                    {
                                        BaseForm.GetSystemDataHandler(guid).SsOperationList.Add(psv);
                                    }
                                    break;
                                case "STOPSTRATEGY":
                                    CallBackClass.ControlSS(SSEnum.Stop, portfolioID, strategyID, realVersionID, guid);

                                    //调用InEvent调整策略状态
                                    this.DealSSManagementInEvent(BaseForm.GetSystemDataHandler(guid), portfolioID, strategyID, realVersionID, (int)SSEnum.Stop);
                                    // After the stop command, a StrategyCtrlEvent carrying the
                                    // Stop status code is sent so the strategy status shown
                                    // elsewhere can be updated.
                                    break;
                                case "OPENMONITOR":
                                    BaseForm.GetInstance().ShowMainForm(parameters, null);
                                    break;
                                case "STARTSTRATEGYANDMONITOR":
                                    // Same start and record steps as STARTSTRATEGY, followed by
                                    // queueing for the polling thread.
                                    CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, realVersionID, guid); ;
                                    lock (BaseForm.GetSystemDataHandler(guid).SsOperationList)
                                    {
                                        BaseForm.GetSystemDataHandler(guid).SsOperationList.Add(psv);
                                    }
                                    lock (readyToOpenParam)
                                    {
                                        // The same launch string is queued only once; a repeated
                                        // click leaves the existing entry, including its
                                        // accumulated Timeout count, untouched.
                                        if (!readyToOpenParam.ContainsKey(parameters))
                                        {
                                            CustomerGradientButton.OpenParamInfo param = new CustomerGradientButton.OpenParamInfo();
                                            param.Parameters = parameters;
                                            readyToOpenParam[parameters] = param;
                                        }

                                    }

                                    break;
                            }
                        }
                    }
                }
            }

        }


        private void DealSSManagementInEvent(SystemDataHanlder systemDataHandler, string portfolioID, string strategyID, string versionID, int status)
        {
            // Builds the field set of the StrategyCtrlEvent: PortfolioID, StrategyID, VersionID,
            // PublishType and Status, with every value as a string.
            Dictionary<string, string> changeFileds = new Dictionary<string, string>();
            changeFileds["PortfolioID"] = portfolioID;
            changeFileds["StrategyID"] = strategyID;

            string publishType = "1";
            // Splits the combined key at the first "_": "3_2" gives VersionID "3" and PublishType
            // "2"; a value with no "_" is used whole as VersionID and PublishType defaults to "1".
            if (versionID.IndexOf("_") != -1)
            {
                publishType = versionID.Substring(versionID.IndexOf("_") + 1);
                versionID = versionID.Substring(0, versionID.IndexOf("_"));
            }
            changeFileds["VersionID"] = versionID;
            changeFileds["PublishType"] = publishType;

            changeFileds["Status"] = status.ToString();
            string eventID = "StrategyCtrlEvent";

            // In server run mode the event goes through DTSTools addressed by the handler's own
            // portfolio, strategy and version, while the row's IDs travel only inside the fields;
            // in client mode it goes through the workspace's LuaDataDispatcher.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                // 运行模式为服务器端运行，则下发到服务器内部定制中
                DTSTools.DealInEvent(systemDataHandler.PortfolioID, systemDataHandler.StrategyID, systemDataHandler.VersionID, eventID, changeFileds);
            }
            else
            {
                // 运行模式为客户端运行，则下发到服务器内部定制中
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventID, changeFileds);
            }
        }

        /// <summary>
        /// Runs on opdThread. Every 500 ms it posts OpenMonitor to the workspace form's UI thread,
        /// so the queue, status lookups and form creation all happen there; nothing is posted while
        /// the workspace, its form or the form handle is missing. A ThreadAbortException from
        /// Dispose is reset so it does not propagate, and any other exception is logged and ends
        /// polling for the lifetime of the button.
        /// </summary>
        public void MonitorLoop()
        {
            try
            {
                while (monitorLoop)
                {
                    if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                    {

                        // BeginInvoke queues the call and returns without waiting, so the loop
                        // keeps its 500 ms rhythm; a post with an empty queue costs only a lock
                        // and a count check.
                        BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new OpenMonitorDelegate(this.OpenMonitor));

                    }
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Each queued launch string is mapped back to its system data
        /// handler through GetCSDHByParamters, and the strategy key is rebuilt through that
        /// handler's lookups. If SsStatusDic shows the strategy as started, the monitor window
        /// opens and the entry is dropped; otherwise the entry ages by one tick.
        /// </summary>
        public void OpenMonitor()
        {
            lock (readyToOpenParam)
            {
                if (readyToOpenParam != null && readyToOpenParam.Count > 0)
                {
                    // Keys are gathered and removed after the loop because removing from a
                    // Dictionary while enumerating it throws; changing Timeout on a value object
                    // during enumeration is allowed, since the dictionary itself is not modified.
                    List<string> removeParam = new List<string>();
                    foreach (CustomerGradientButton.OpenParamInfo value in readyToOpenParam.Values)
                    {
                        string key = value.Parameters;

                        LuaFrameWork.SMGui.Utils.CommonSystemDataHandler csdh = BaseForm.GetCSDHByParamters(key);
                        CallBackClass.PSV psv = new CallBackClass.PSV();
                        psv.portfolioID = csdh.GetPortfolioID(csdh.PortfolioID);
                        psv.strategyID = csdh.GetStrategyID(csdh.StrategyID);
                        psv.versionID = csdh.GetVersionID(csdh.VersionID);
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo ssInfo = CallBackClass.SsStatusDic[psv];
                            if (ssInfo.SsStatus == (int)SSEnum.Start)
                            {
                                BaseForm.GetInstance().ShowMainForm(key, null);
                                removeParam.Add(key);
                                // continue skips the timeout bookkeeping for an entry that has
                                // just been opened.
                                continue;
                            }
                        }
                        // Timeout starts at 0 and rises once per pass, so an entry that never
                        // starts is dropped on the pass that sees 601, roughly the 602nd pass,
                        // about 301 seconds at one pass per 500 ms.
                        if (readyToOpenParam[key].Timeout > 600)
                        {
                            removeParam.Add(key);
                        }
                        readyToOpenParam[key].Timeout = readyToOpenParam[key].Timeout + 1;
                    }

                    foreach (string param in removeParam)
                    {
                        readyToOpenParam.Remove(param);
                    }

                }
            }
        }

        /// <summary>
        /// Queue entry for a pending launch: Timeout counts OpenMonitor passes without a start, and
        /// Parameters repeats the dictionary key that OpenMonitor reads back.
        /// </summary>
        public class OpenParamInfo
        {
            private int timeout = 0;

            public int Timeout
            {
                get { return timeout; }
                set { timeout = value; }
            }
            private string parameters = string.Empty;

            public string Parameters
            {
                get { return parameters; }
                set { parameters = value; }
            }
        }

        /// <summary>
        /// Walks up the parent chain recursively and returns the nearest CustomPanel ancestor, or
        /// null on reaching a control with no parent.
        /// </summary>
        private CustomPanel getSubPanel(Control control)
        {
            if (control.Parent == null)
            {
                return null;
            }
            else
            {
                if (control.Parent is CustomPanel)
                {
                    return control.Parent as CustomPanel;
                }
                else
                {
                    return getSubPanel(control.Parent);
                }
            }
        }
        /// <summary>
        /// 获取指定子面板
        /// </summary>
        /// <param name="subID"></param>
        /// <returns></returns>
        private CustomPanel getSubPanel(string workSpaceID, string subID)
        {
            // Returns null when there is no workspace, the workspace ID is unknown or the
            // sub-panel ID is not registered under it.
            CustomPanel panel = null;

            DialogWorkSpace ws = BaseForm.GetDialogWorkSpace(guid);
            if (ws != null && ws.AllFormSubInfoDic.ContainsKey(workSpaceID))
            {
                FormSubInfo subInfo = ws.AllFormSubInfoDic[workSpaceID];
                if (subInfo.SubPanelDic.ContainsKey(subID))
                {
                    panel = subInfo.SubPanelDic[subID];
                }
            }


            return panel;
        }

        /// <summary>
        /// Handles the button click in fixed order: collect the validity of RegTextBox children,
        /// run the optional Lua validation, then dispatch on ReceiverObject. Most keywords are
        /// compared upper-cased, while "InEvent", "Dialog" and "CustomAccountQuery" are
        /// case-sensitive. Every branch that returns early, and any exception, still passes through
        /// the finally block, so the configured OnClick Lua runs after each click while the
        /// workspace exists.
        /// </summary>
        public void CustomerButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool isValid = true;

                // Only direct child controls of this button are checked, and isValid is consulted
                // only in the branch that sends InEvents when no ReceiverObject is set.
                foreach (Control crl in this.Controls)
                {
                    if (crl is RegTextBox)
                    {
                        RegTextBox regT = crl as RegTextBox;
                        if (!regT.ValidInput)
                        {
                            isValid = false;
                        }
                    }
                }

                if (controlEventButton.ValidRua != null)
                {
                    SMLibrary.SMGui.Utils.LuaTools regValidTool = null;
                    string regValidStr = this.controlEventButton.ValidRua;
                    // ValidRua names a Lua function; an empty string skips validation just like
                    // null.
                    if (regValidStr != null && regValidStr.Length > 0)
                    {
                        string valieInfo = regValidStr;
                        if (regValidTool == null)
                        {
                            if (BaseForm.GetDialogWorkSpace(guid) == null)
                            {
                                // Without a workspace the click stops here; the finally block then
                                // finds no workspace either, so OnClick is not run.
                                return;
                            }
                            regValidTool = BaseForm.GetDialogWorkSpace(guid).LuaTools;
                        }
                        object[] returnParam = null;
                        if (regValidTool != null)
                        {
                            string scopeFlag = "(@TargetScope)";
                            int index = valieInfo.IndexOf(scopeFlag);
                            // A name ending in "(@TargetScope)" is called with the scope of the
                            // clicked control: "CheckOrder(@TargetScope)" calls "CheckOrder" with
                            // one string argument, while a plain name is called with no arguments.
                            if (index != -1)
                            {
                                string realFunName = valieInfo.Substring(0, index);
                                string controlScope = DTSTools.GetControlScope((Control)sender);
                                returnParam = regValidTool.ExecuteFunction(realFunName, new object[]
                                {
                                    controlScope
                                });
                            }
                            else
                            {
                                returnParam = regValidTool.ExecuteFunction(valieInfo);
                            }
                        }
                        // A validation function reports failure by returning a non-empty string
                        // first; that text is shown in a message box and the click action is
                        // skipped.
                        if (returnParam != null && returnParam.Length > 0 && returnParam[0] != null && returnParam[0].ToString().Length > 0)
                        {
                            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(returnParam[0].ToString(), "提示", MessageBoxButtons.OK);
                            return;
                        }

                    }
                }
                List<Dictionary<string, string>> tableFieldValueList = new List<Dictionary<string, string>>();

                if (controlEventButton.ActionReceiver != null && controlEventButton.ActionReceiver.ReceiverObject != null && controlEventButton.ActionReceiver.ReceiverObject.Length > 0)
                {
                    // Selects all visible rows in the grid of every value source scope; no other
                    // action follows.
                    if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "SELECTALL")
                    {
                        for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
                        {
                            StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                            if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                            {
                                CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);
                                if (layPanel != null && layPanel.Cdgv != null)
                                {
                                    layPanel.Cdgv.SelectAllVisibleRow();
                                }
                            }
                        }

                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "EXPORTCSV")
                    {
                        for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
                        {
                            StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                            if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                            {
                                CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);
                                if (layPanel != null)
                                {
                                    layPanel.ExportCSV();
                                }
                            }
                        }

                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "EXPORTEXL")
                    {
                        for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
                        {
                            StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                            if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                            {
                                CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);
                                if (layPanel != null)
                                {
                                    layPanel.ExportExl();
                                }
                            }
                        }
                        return;

                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "PRINTTABLE")
                    {
                        for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
                        {
                            StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                            if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                            {
                                CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);
                                if (layPanel != null)
                                {
                                    layPanel.PrintTable();
                                }
                            }
                        }
                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "STARTSTRATEGY" ||
                       controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "STOPSTRATEGY" ||
                       controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "OPENMONITOR" ||
                        controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "STARTSTRATEGYANDMONITOR")
                    {
                        // All four strategy keywords share operateStrategy, which picks the action
                        // from ReceiverObject again.
                        operateStrategy();
                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("REFRESHTABLE") &&
                        controlEventButton.ActionReceiver.ReceiverScope != null && controlEventButton.ActionReceiver.ReceiverScope.Length > 0)
                    {
                        tableFieldValueList = getFieldValue(tableFieldValueList);

                        CDGVLayPanel cdgvLP = this.GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);
                        if (cdgvLP != null && tableFieldValueList != null && tableFieldValueList.Count > 0)
                        {
                            cdgvLP.Cdgv.refreshTable(controlEventButton.ActionReceiver.ReceiverScope, tableFieldValueList[0]);
                        }
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("FILTERTABLE") &&
                        controlEventButton.ActionReceiver.ReceiverScope != null && controlEventButton.ActionReceiver.ReceiverScope.Length > 0)
                    {
                        CDGVLayPanel cdgvLP = this.GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);


                        // Filters are read only when the direct parent is a CustomerControlEvent;
                        // each TableFilterTextBox among its field components for this receiver
                        // adds its filter to the target panel.
                        if (this.Parent != null && this.Parent is CustomerControlEvent)
                        {

                            List<object> eventFieldComponent = (this.Parent as CustomerControlEvent).GetFieldComponentList(actionReceiver);
                            foreach (object com in eventFieldComponent)
                            {
                                TableFilterTextBox tfTextBox = com as TableFilterTextBox;
                                if (tfTextBox != null && cdgvLP != null)
                                {
                                    cdgvLP.AddFilterData(tfTextBox.GetFilter, tfTextBox);
                                }
                            }
                        }
                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("HIGHLIGHTTABLE") &&
                        controlEventButton.ActionReceiver.ReceiverScope != null && controlEventButton.ActionReceiver.ReceiverScope.Length > 0)
                    {
                        CDGVLayPanel cdgvLP = this.GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);


                        // Mirrors the filter branch but passes each TableFilterTextBox to
                        // AddHighLight instead of AddFilterData.
                        if (this.Parent != null && this.Parent is CustomerControlEvent)
                        {

                            List<object> eventFieldComponent = (this.Parent as CustomerControlEvent).GetFieldComponentList(actionReceiver);
                            foreach (object com in eventFieldComponent)
                            {
                                TableFilterTextBox tfTextBox = com as TableFilterTextBox;
                                if (tfTextBox != null)
                                {
                                    cdgvLP.AddHighLight(tfTextBox.GetFilter, tfTextBox);
                                }
                            }
                        }
                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.StartsWith("InEvent"))
                    {
                        // Field values are collected before the dialog opens so it receives the
                        // current selection.
                        tableFieldValueList = getFieldValue(tableFieldValueList);

                        int splitIndex = controlEventButton.ActionReceiver.ReceiverObject.IndexOf(".");
                        // The event name is everything after the first "."; "InEvent.CancelOrder"
                        // gives "CancelOrder", and a string without "." gives the whole string
                        // because splitIndex is -1.
                        string eveName = controlEventButton.ActionReceiver.ReceiverObject.Substring(splitIndex + 1, controlEventButton.ActionReceiver.ReceiverObject.Length - splitIndex - 1);

                        // An open dialog already registered under this event name is closed first,
                        // so at most one such dialog is shown per name.
                        if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(eveName))
                        {
                            EventDialog existDialog = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[eveName];
                            existDialog.Close();
                        }

                        EventDialog dlg = new EventDialog(controlEventButton.ActionReceiver.ReceiverObject, tableFieldValueList, controlEventButton.DealMultiLine, guid);
                        BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(controlEventButton.ActionReceiver.ReceiverObject, dlg);
                        DTSTools.ShowFormByTopMost(dlg, controlEventButton.ActionReceiver.TopMostType, guid);
                        return;
                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject.StartsWith("Dialog"))
                    {
                        // The first value source's scope must begin "Dialog."; its second dot
                        // segment is the dialog layout ID, and other scopes do nothing apart from
                        // returning.
                        string tocunchArea = controlEventButton.ActionReceiver.ValueSourceFields[0].ReceiverScope;
                        if (tocunchArea.StartsWith("Dialog."))
                        {
                            string diaLayoutID = tocunchArea.Split('.')[1];
                            // Example: guid "A◎B" with scope "Dialog.D7" gives the key "A◎D7".
                            string wsLayoutID = guid.Split('◎')[0] + "◎" + diaLayoutID;

                            // An existing dialog for this key is brought back with the configured
                            // top-most behaviour; otherwise a new DialogMainForm is shown and
                            // tracked in PopUpDialogs under its window handle.
                            if (BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs.ContainsKey(wsLayoutID))
                            {
                                DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs[wsLayoutID], controlEventButton.ActionReceiver.TopMostType, guid);
                            }
                            else
                            {
                                DialogMainForm dialogFrom = new DialogMainForm(wsLayoutID);
                                DTSTools.ShowFormByTopMost(dialogFrom, controlEventButton.ActionReceiver.TopMostType, guid);
                                BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(dialogFrom.Handle, dialogFrom);
                            }
                        }
                        return;

                    }
                    else if (controlEventButton.ActionReceiver.ReceiverObject == "CustomAccountQuery")
                    {
                        if (BaseForm.GetSystemDataHandler(guid) != null)
                        {
                            // Finds the first report configuration whose ReportID equals the
                            // receiver's and hosts a docked CustomerAccountQuery in a new
                            // fixed-border form; if no configuration matches, nothing opens.
                            int reportId = actionReceiver.ReportID;
                            foreach (ReportConfig reportConfig in BaseForm.GetSingleXmlPart(guid).ReportConfigList)
                            {
                                if (reportConfig.ReportID == reportId)
                                {
                                    Form frm = new Form();
                                    frm.Text = controlEventButton.DisplayName;
                                    frm.ShowIcon = false;
                                    // A configured position sets location and size separately, and
                                    // either part may be absent; without any position the form is
                                    // 800x600 and centred on its parent.
                                    if (reportConfig.Position != null)
                                    {
                                        if (reportConfig.Position.Upleft != null)
                                        {
                                            frm.Location = new Point(reportConfig.Position.Upleft.X, reportConfig.Position.Upleft.Y);
                                        }
                                        if (reportConfig.Position.Size != null)
                                        {
                                            frm.Size = new Size(reportConfig.Position.Size.W, reportConfig.Position.Size.H);
                                        }
                                    }
                                    else
                                    {
                                        frm.Size = new System.Drawing.Size(800, 600);
                                        frm.StartPosition = FormStartPosition.CenterParent;
                                    }

                                    CustomerAccountQuery accQuery = new CustomerAccountQuery(reportConfig, guid);
                                    accQuery.Dock = DockStyle.Fill;
                                    frm.Controls.Add(accQuery);
                                    frm.FormBorderStyle = FormBorderStyle.Fixed3D;
                                    frm.Show();
                                    return;
                                }

                            }
                        }
                    }
                    else
                    {
                        // Any other receiver object: each value source's grid is handed to
                        // DoClick, which dispatches on that value source's own ReceiverObject
                        // rather than the button's.
                        for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
                        {
                            StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                            if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                            {
                                CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);
                                if (layPanel != null)
                                {
                                    if (layPanel.Cdgv != null)
                                    {
                                        DoClick(ar, layPanel.Cdgv);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (controlEventButton.ActionReceiver != null && controlEventButton.ActionReceiver.ValueSourceFields != null &&
                    controlEventButton.InEvent != null)
                {

                    tableFieldValueList = getFieldValue(tableFieldValueList);

                    if (tableFieldValueList != null && tableFieldValueList.Count > 0)
                    {

                        foreach (Dictionary<string, string> fieldValueList in tableFieldValueList)
                        {
                            // isValid does not change inside the loop, so any invalid RegTextBox
                            // child stops the click before the first InEvent is sent.
                            if (!isValid)
                            {
                                return;
                            }
                            DealInEvent(fieldValueList);
                        }
                    }
                    else
                    {
                        Dictionary<string, string> eb = new Dictionary<string, string>();
                        if (!isValid)
                        {
                            return;
                        }
                        DealInEvent(eb);
                    }
                }

            }
            finally
            {
                // Runs for every outcome of the try block, including early returns and exceptions,
                // as long as the workspace still exists.
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, controlEventButton.OnClick);
                }
            }
        }

        /// <summary>
        /// Appends field dictionaries for the current click to the list passed in and returns that
        /// same list. The first pass reads value sources that point at grids (one dictionary per
        /// table row) or that carry only literal Params (one dictionary); the second pass asks the
        /// enclosing event control or dialog for sources whose scope is this button's own ButtonID.
        /// </summary>
        private List<Dictionary<string, string>> getFieldValue(List<Dictionary<string, string>> tableFieldValueList)
        {
            for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
            {
                StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                if (ar != null && ar.ReceiverScope != null && ar.ReceiverScope.Length > 0)
                {
                    // Sources scoped to the button itself are left to the second pass.
                    if (!ar.ReceiverScope.Equals(controlEventButton.ButtonID))
                    {
                        System.Data.DataTable dataTable = new System.Data.DataTable();
                        // Every FieldMap Field becomes a column first, so each dictionary built
                        // below has all mapped keys, with missing values read back as empty
                        // strings.
                        System.Collections.IEnumerator fmfEnum = ar.FieldMap.Values.GetEnumerator();

                        while (fmfEnum.MoveNext())
                        {
                            FieldMapField fmf = (FieldMapField)fmfEnum.Current;
                            string columnName = fmf.Field;
                            System.Data.DataColumn dc = new System.Data.DataColumn(columnName);
                            dataTable.Columns.Add(dc);
                        }


                        fmfEnum = ar.FieldMap.Values.GetEnumerator();
                        while (fmfEnum.MoveNext())
                        {
                            FieldMapField fmf = (FieldMapField)fmfEnum.Current;
                            string columnName = fmf.Field;
                            string value = fmf.Param;
                            CDGVLayPanel layPanel = this.GetCDGVLayPanel(ar.ReceiverScope);

                            // A "Table.X" Param copies column X from each selected row, so
                            // selected row j fills table row j; a Function, when set, transforms
                            // each value.
                            if (fmf.Param.StartsWith("Table."))
                            {

                                int pointIndex = fmf.Param.IndexOf(".");
                                if (pointIndex != -1)
                                {
                                    string columnID = fmf.Param.Substring(pointIndex + 1);
                                    // The column must exist in the grid and the selection must be
                                    // non-empty; otherwise this field stays DBNull in every row,
                                    // which ToString turns into an empty string below.
                                    if (layPanel != null && layPanel.GetCDGVColumns() != null && layPanel.GetCDGVColumns().Contains(columnID) && layPanel.GetCDGVSelectRows() != null && layPanel.GetCDGVSelectRows().Count > 0)
                                    {
                                        DataGridViewSelectedRowCollection Rows = layPanel.GetCDGVSelectRows();
                                        if (Rows.Count > 0)
                                        {
                                            // The table starts empty, so the first field that sees
                                            // N selected rows creates N rows and later fields fill
                                            // those same rows.
                                            if (dataTable.Rows.Count < Rows.Count)
                                            {
                                                for (int i2 = 0; i2 < Rows.Count; i2++)
                                                {
                                                    System.Data.DataRow newRow = dataTable.NewRow();
                                                    dataTable.Rows.Add(newRow);
                                                }
                                            }


                                            for (int j = 0; j < Rows.Count; j++)
                                            {
                                                DataGridViewRow row = Rows[j];
                                                // A missing cell or null cell value becomes an empty
                                                // string before any Function is applied.
                                                value = row.Cells[columnID] != null && row.Cells[columnID].Value != null ? row.Cells[columnID].Value.ToString() : string.Empty;
                                                if (fmf.Function != null)
                                                {
                                                    switch (fmf.Function)
                                                    {
                                                        case "GetReverseBS":
                                                            value = DTSTools.GetReverseBS(value);
                                                            break;
                                                        case "GetSameSidePriceTypeByBS":
                                                            value = DTSTools.GetSameSidePriceTypeByBS(value);
                                                            break;
                                                        case "GetReverseSidePriceTypeByBS":
                                                            value = DTSTools.GetReverseSidePriceTypeByBS(value);
                                                            break;

                                                    }
                                                }
                                                dataTable.Rows[j][columnName] = value;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (value != null && value.Length > 0)
                            {
                                // A literal Param is copied into every row: rows are created to
                                // match the selection size, or a single row is added when the
                                // panel has no selection.
                                if (layPanel != null && layPanel.GetCDGVSelectRows() != null && layPanel.GetCDGVSelectRows().Count > 0)
                                {
                                    if (dataTable.Rows.Count < layPanel.GetCDGVSelectRows().Count)
                                    {
                                        for (int i2 = 0; i2 < layPanel.GetCDGVSelectRows().Count; i2++)
                                        {
                                            System.Data.DataRow newRow = dataTable.NewRow();
                                            dataTable.Rows.Add(newRow);
                                        }
                                    }
                                }
                                else
                                {
                                    System.Data.DataRow newRow = dataTable.NewRow();

                                    dataTable.Rows.Add(newRow);
                                }

                                for (int j = 0; j < dataTable.Rows.Count; j++)
                                {
                                    // The Function runs only for j = 0 and overwrites value, so
                                    // every row receives the same transformed literal. Example:
                                    // Param "B" with GetReverseBS across three rows puts
                                    // GetReverseBS("B") in all three.
                                    if (fmf.Function != null && j == 0)
                                    {
                                        switch (fmf.Function)
                                        {
                                            case "GetReverseBS":
                                                value = DTSTools.GetReverseBS(value);
                                                break;
                                            case "GetSameSidePriceTypeByBS":
                                                value = DTSTools.GetSameSidePriceTypeByBS(value);
                                                break;
                                            case "GetReverseSidePriceTypeByBS":
                                                value = DTSTools.GetReverseSidePriceTypeByBS(value);
                                                break;

                                        }
                                    }
                                    dataTable.Rows[j][columnName] = value;
                                }
                            }
                        }

                        // Each table row becomes one dictionary keyed by column name; two selected
                        // rows yield two dictionaries, each with every mapped field.
                        foreach (System.Data.DataRow eachRow in dataTable.Rows)
                        {
                            Dictionary<string, string> fieldValue = new Dictionary<string, string>();
                            for (int j = 0; j < dataTable.Columns.Count; j++)
                            {

                                fieldValue[dataTable.Columns[j].ColumnName] = eachRow[j].ToString();

                            }
                            tableFieldValueList.Add(fieldValue);
                        }
                        dataTable.Dispose();
                    }
                }
                else if (ar != null && ar.FieldMap != null && ar.FieldMap.Count > 0)
                {
                    Dictionary<string, string> fieldValue = new Dictionary<string, string>();

                    System.Collections.IEnumerator fmfEnum = ar.FieldMap.Values.GetEnumerator();
                    while (fmfEnum.MoveNext())
                    {
                        FieldMapField fmf = (FieldMapField)fmfEnum.Current;
                        string columnName = fmf.Field;
                        string value = fmf.Param;

                        if (fmf.Function != null)
                        {
                            switch (fmf.Function)
                            {
                                case "GetReverseBS":
                                    value = DTSTools.GetReverseBS(value);
                                    break;
                                case "GetSameSidePriceTypeByBS":
                                    value = DTSTools.GetSameSidePriceTypeByBS(value);
                                    break;
                                case "GetReverseSidePriceTypeByBS":
                                    value = DTSTools.GetReverseSidePriceTypeByBS(value);
                                    break;

                            }
                        }

                        // When two FieldMap entries share a Field name, the first one enumerated
                        // keeps the key.
                        if (!fieldValue.ContainsKey(columnName))
                        {
                            fieldValue[columnName] = value;
                        }

                    }
                    tableFieldValueList.Add(fieldValue);
                }
            }
            for (int i = 0; i < this.controlEventButton.ActionReceiver.ValueSourceFields.Count; i++)
            {
                StrategyMonitor.SMGui.Common.ActionReceiver ar = controlEventButton.ActionReceiver.ValueSourceFields[i];

                // Sources scoped to this button's ButtonID take their values from the surrounding
                // CustomerControlEvent or EventDialog, which receives the list and returns it.
                if (ar.ReceiverScope != null && ar.ReceiverScope.Length > 0 && ar.ReceiverScope.Equals(controlEventButton.ButtonID))
                {
                    if (this.Parent != null)
                    {
                        parentC = null;
                        // The search starts at the direct parent and climbs; if no suitable
                        // ancestor exists parentC stays null and the list is left unchanged.
                        setParentFlag(this.Parent);
                        if (parentC is CustomerControlEvent)
                        {
                            tableFieldValueList = (parentC as CustomerControlEvent).GetFieldValue(ar, tableFieldValueList);
                        }
                        else if (parentC is EventDialog)
                        {
                            tableFieldValueList = (parentC as EventDialog).GetFieldValue(ar, tableFieldValueList);
                        }
                    }
                }
            }
            return tableFieldValueList;
        }

        /// <summary>
        /// Recursively climbs the parent chain and stores the first CustomerControlEvent or
        /// EventDialog found in parentC; reaching a control with no parent leaves parentC as it
        /// was.
        /// </summary>
        private void setParentFlag(Control parentControl)
        {
            if (parentControl is CustomerControlEvent)
            {
                parentC = parentControl;
            }
            else if (parentControl is EventDialog)
            {
                parentC = parentControl;
            }
            else
            {
                if (parentControl.Parent != null)
                {
                    setParentFlag(parentControl.Parent);
                }
            }
        }

        /// <summary>
        /// Sends one InEvent built from the button's configured InEvent IDs, resolved through the
        /// system data handler, with the given fields; nothing happens when there is no handler for
        /// guid.
        /// </summary>
        public void DealInEvent(Dictionary<string, string> fieldValue)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(controlEventButton.InEvent.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(controlEventButton.InEvent.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(controlEventButton.InEvent.VersionID);
                // Any ID that resolves to an empty string stops the send and is only logged at
                // debug level.
                if (portfolioID == string.Empty || strategyID == string.Empty || versionID == string.Empty)
                {
                    this.log.Debug("InEvent: portfolioID " + portfolioID + "StrategyID: " + strategyID + "VersionID: " + versionID);
                    return;
                }
                string eventID = controlEventButton.InEvent.EventID;

                // Server run mode routes through DTSTools with the resolved IDs; otherwise the
                // workspace's LuaDataDispatcher sends the event by ID alone.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    // 运行模式为服务器端运行，则下发到服务器内部定制中
                    DTSTools.DealInEvent(portfolioID, strategyID, versionID, eventID, fieldValue);
                }
                else
                {
                    // 运行模式为客户端运行，则下发到服务器内部定制中
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventID, fieldValue);
                }
            }
        }
        /// <summary>
        /// 操作表格数据
        /// </summary>
        /// <param name="actionReceiver"></param>
        /// <param name="dataGridView"></param>
        private void DoClick(StrategyMonitor.SMGui.Common.ActionReceiver actionReceiver, CustomerDataGridView dataGridView)
        {

            // Dispatch goes by prefix in a fixed order, and "StandardTraderEntryBS" is tested
            // before "StandardTraderEntry" because the second is a prefix of the first; swapping
            // them would send BS receivers to the plain panel.
            string receiverObject = actionReceiver.ReceiverObject;

            if (receiverObject.StartsWith("PopupOrderEntry"))
            {
                DataGridViewRow dataRow = null;
                // The popup gets the first selected row, or null when nothing is selected.
                if (dataGridView.SelectedRows.Count > 0)
                {
                    dataRow = dataGridView.SelectedRows[0];
                }

                PopupOrderEntryDialog popupOrderEntryDialog = null;
                // ShowOnlyOne makes BaseForm supply a shared dialog for this receiver instead of
                // building a new one per click.
                if (actionReceiver.ShowOnlyOne)
                {
                    popupOrderEntryDialog = BaseForm.GetPopupOrderEntryDlg(guid, receiverObject);
                }
                else
                {
                    popupOrderEntryDialog = new PopupOrderEntryDialog(guid, receiverObject);
                }


                popupOrderEntryDialog.ShowDlg(dataGridView, dataRow, actionReceiver);
            }
            else if (receiverObject.StartsWith("IssueSettingFrm"))
            {
                IssueSettingFrm issueSettingDialog = new IssueSettingFrm(guid);
                issueSettingDialog.ShowDlg(dataGridView, dataGridView, actionReceiver);
            }
            else if (receiverObject.StartsWith("StandardTraderEntryBS"))
            {
                if ((BaseForm.GetDialogWorkSpace(guid) != null)
                    && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict != null
                    && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.Count > 0)
                {
                    // Entry panels get an empty new row when nothing is selected, unlike the
                    // popup, which gets null.
                    DataGridViewRow dataRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0) dataRow = dataGridView.SelectedRows[0];
                    string entryID = actionReceiver.ReceiverEntryID;
                    // A blank ReceiverEntryID falls back to the receiver string itself as the
                    // dictionary key for the panel.
                    if (entryID == null || entryID.Trim().Length < 1) entryID = receiverObject;

                    if ((BaseForm.GetDialogWorkSpace(guid) != null) 
                        && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(entryID))
                    {
                        StandardTraderEntryPanelBS as22 = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID];
                        // A panel is filled and shown only when it exists and its isCanShow check
                        // passes; otherwise the click does nothing.
                        if (as22 != null && as22.isCanShow())
                        {
                            as22.setDatasValue(dataRow, actionReceiver);
                            as22.ShowPanel();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("StandardTraderEntry"))
            {
                if ((BaseForm.GetDialogWorkSpace(guid) != null) 
                    && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict != null
                    && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dataRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0) dataRow = dataGridView.SelectedRows[0];
                    string entryID = actionReceiver.ReceiverEntryID;
                    if (entryID == null || entryID.Trim().Length < 1) entryID = receiverObject;

                    if ((BaseForm.GetDialogWorkSpace(guid) != null) && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(entryID))
                    {
                        StandardTraderEntryPanel as22 = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID];
                        if (as22 != null && as22.isCanShow())
                        {
                            as22.setDatasValue(dataRow, actionReceiver);
                            as22.ShowPanel();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("WELROZOTraderEntry"))
            {
                if ((BaseForm.GetDialogWorkSpace(guid) != null) 
                    && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict != null
                    && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dataRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0) dataRow = dataGridView.SelectedRows[0];

                    string entryID = actionReceiver.ReceiverEntryID;
                    if (entryID == null || entryID.Trim().Length < 1) entryID = receiverObject;

                    if ((BaseForm.GetDialogWorkSpace(guid) != null) 
                        && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(entryID))
                    {
                        WELROZOTraderEntryPanel1 as22 = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID];
                        if (as22 != null && as22.isCanShow())
                        {
                            as22.setDatasValue(dataRow, actionReceiver);
                            as22.ShowPanel();
                        }
                    }
                }
            }
            else if (receiverObject.StartsWith("ObviTiaTraderEntry"))
            {
                // This entry and the combination entry below use a single panel on the workspace
                // rather than a dictionary keyed by entry ID.
                if ((BaseForm.GetDialogWorkSpace(guid) != null) && BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel != null)
                {
                    DataGridViewRow dataRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0) dataRow = dataGridView.SelectedRows[0];

                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.setDatasValue(dataRow, actionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.ShowPanel();
                }
            }
            else if (receiverObject.StartsWith("CombinationTraderEntry"))
            {
                if ((BaseForm.GetDialogWorkSpace(guid) != null) && BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel != null)
                {
                    DataGridViewRow dataRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0) dataRow = dataGridView.SelectedRows[0];

                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.setDatasValue(dataRow, actionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.ShowPanel();
                }
            }
            else if (receiverObject.StartsWith("ChangeTableProperty"))
            {
                int splitIndex = receiverObject.IndexOf(".");
                // Same name rule as the InEvent branch: the text after the first "." names the
                // dialog, and any open dialog under that name is closed first.
                string eveName = receiverObject.Substring(splitIndex + 1, receiverObject.Length - splitIndex - 1);

                if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(eveName))
                {
                    EventDialog existDialog = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[eveName];
                    existDialog.Close();
                }
                EventDialog dlg = new EventDialog(receiverObject, dataGridView.TableInformation, guid);
                BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(receiverObject, dlg);
                // The dialog's updateTablesEvent is wired to the grid's handler so that changes
                // made in the dialog reach this grid.
                dlg.updateTablesEvent += new EventDialog.UpdateTables(dataGridView.dlg_updateTablesEvent);
                DTSTools.ShowFormByTopMost(dlg, actionReceiver.TopMostType, guid);
            }
        }
        #endregion

        #region 为通用表格控件增加数据请求，将返回的信息更新到表格上
        /// <summary>
        /// 为通用表格控件增加数据请求，将返回的信息更新到表格上
        /// </summary>
        private void newRegisterSS(StrategyMonitor.SMGui.Common.IOEvent outEventInfo)
        {

            // Registration needs both a system data handler and a created workspace form handle
            // (non-zero); otherwise the button silently receives no data.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                if (outEventInfo == null)
                {
                    return;
                }
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(outEventInfo.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(outEventInfo.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(outEventInfo.VersionID);
                string eventID = outEventInfo.EventID;

                StringBuilder conditionString = new StringBuilder();
                // Each condition with a non-empty Name and Value adds "Name#Value#"; the trailing
                // "#" is trimmed below. Example: A=1 and B=2 give "A#1#B#2", and no usable
                // conditions give an empty string.
                foreach (Condition condition in outEventInfo.Condition)
                {
                    if (condition.Name != null && condition.Name.Length > 0 && condition.Value != null && condition.Value.Length > 0)
                    {
                        conditionString.Append(condition.Name + "#" + condition.Value + "#");
                    }
                }

                string condiString = string.Empty;
                if (conditionString.ToString().Length > 0)
                {
                    condiString = conditionString.ToString();
                    condiString = condiString.Substring(0, condiString.Length - 1);
                }

                // 获取需要订阅的字段集
                List<string> fieldNameList = new List<string>();
                // The subscribed field list is built from FieldMap Field names, but only the
                // server-mode registration passes it on.
                if (outEventInfo.FieldMap != null && outEventInfo.FieldMap.Count > 0)
                {
                    foreach (FieldMapField fieldMapField in outEventInfo.FieldMap.Values)
                    {
                        fieldNameList.Add(fieldMapField.Field);
                    }
                }



                // Both registrations pass btnRequestID by ref and this instance as the listener,
                // so later messages carry a RequestID that UpdateBtnText compares with it.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    // 运行模式为服务器端运行，则注册到策略监控GUI消息管理器中
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condiString,
                                                                                    guid, ref btnRequestID, fieldNameList, this, false, null);
                }
                else
                {
                    // 运行模式为客户端运行，则注册到策略监控GUI消息管理器中
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, condiString, guid, ref btnRequestID, this);
                }
            }
        }


        #endregion

        #region IEventListener 成员

        /// <summary>
        /// This listener ignores plain event messages; only SS message containers update the
        /// button.
        /// </summary>
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {

        }

        /// <summary>
        /// Posts the update to the workspace form's UI thread with BeginInvoke so Text is changed
        /// on the thread that owns the control; exceptions here, such as a missing form, are logged
        /// at debug level and the message is dropped.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                {
                    BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new SetBtnText(this.UpdateBtnText), new object[] { ssMsgContainer });
                }
            }
            catch (Exception e)
            {
                log.Debug("OnSSEventMessage method. Error Message:" + e.Message.ToString());
            }
        }
        private delegate void OpenMonitorDelegate();

        private delegate void SetBtnText(SSMessageContainer ssMsgContainer);

        /// <summary>
        /// Runs on the UI thread. DTSTools.ProcCmd4Control gets the first chance and may consume
        /// the message; next, messages that DTSTools.CheckDataMatch accepts go through the pure Lua
        /// path; otherwise only messages with this button's RequestID and a registered, non-empty
        /// field list change the text.
        /// </summary>
        private void UpdateBtnText(SSMessageContainer ssMsgContainer)
        {
            try
            {
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                {
                    return;
                }

                int requestID = ssMsgContainer.RequestID;
                if (DTSTools.CheckDataMatch(requestID, guid))
                {
                    SubUpdateBtnText4PureLua(ssMsgContainer);
                }
                else if (requestID == this.btnRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
                    List<string> fieldNameList = eventFieldInfo.FieldNameList;
                    if (fieldNameList != null && fieldNameList.Count > 0)
                    {
                        Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;

                        // Each non-null field value overwrites Text in turn, so with several
                        // fields the last one enumerated is what stays visible.
                        foreach (string fieldName in fieldInfoDic.Keys)
                        {
                            SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[fieldName];

                            if (fieldInfo.FieldValue != null)
                            {
                                this.Text =fieldInfo.FieldValue.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug("UpdateBtnText method. request Id : " + ssMsgContainer.RequestID + ". Error Message :" + e.Message.ToString());
            }

        }

        /// <summary>
        /// Accepts RequestID 0 or exactly this button's positive ID; any other value, including
        /// negative ones, is ignored. As in UpdateBtnText, the last non-null field value enumerated
        /// becomes the text.
        /// </summary>
        private void SubUpdateBtnText4PureLua(SSMessageContainer ssMsgContainer)
        {

            if (ssMsgContainer.RequestID == 0 || (ssMsgContainer.RequestID > 0 && ssMsgContainer.RequestID == this.btnRequestID))
            {
                Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;

                foreach (string fieldName in fieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[fieldName];

                    if (fieldInfo.FieldValue != null)
                    {
                        this.Text = fieldInfo.FieldValue.ToString();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Resolves a receiver scope to a grid panel: GetScopeDic gives workspace → sub-panel →
        /// table IDs, and for each listed sub-panel the direct children and the controls on each
        /// DTSTabPage are scanned for a CDGVLayPanel whose GetLayID is listed. The first match is
        /// returned, or null when no handler, workspace, sub-panel or table matches.
        /// </summary>
        private CDGVLayPanel GetCDGVLayPanel(string receiverScope)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                Dictionary<string, Dictionary<string, List<int>>> dlgDic = this.GetScopeDic(receiverScope);

                FormSubInfo formSubInfo = null;

                if (dlgDic == null) return null;
                foreach (string workSpaceID in dlgDic.Keys)
                {
                    Dictionary<string, List<int>> dicSub = dlgDic[workSpaceID];
                    if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(workSpaceID))
                    {
                        formSubInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[workSpaceID];
                    }

                    if (formSubInfo != null)
                    {
                        #region 获取典当区域
                        foreach (string subID in dicSub.Keys)
                        {
                            CustomPanel subPanel = null;
                            if (formSubInfo.SubPanelDic.ContainsKey(subID))
                            {
                                subPanel = formSubInfo.SubPanelDic[subID];
                            }
                            if (subPanel != null && subPanel.Controls != null && subPanel.Controls.Count > 0)
                            {
                                if (subPanel.Controls != null && subPanel.Controls.Count > 0)
                                {
                                    List<int> tableIdList = dicSub[subID];
                                    foreach (System.Windows.Forms.Control c in subPanel.Controls)
                                    {
                                        if (c is DTSTabControl)
                                        {
                                            DTSTabControl dt = (DTSTabControl)c;
                                            if (dt.TabPages.Count > 0)
                                            {
                                                foreach (DTSTabPage dtPage in dt.TabPages)
                                                {
                                                    foreach (Control ccSub in dtPage.Controls)
                                                    {
                                                        if (ccSub is CDGVLayPanel)
                                                        {
                                                            int tableId = ((CDGVLayPanel)ccSub).GetLayID();
                                                            if (tableIdList.Contains(tableId))
                                                            {
                                                                return (CDGVLayPanel)ccSub;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (c is CDGVLayPanel)
                                        {
                                            int tableId = ((CDGVLayPanel)c).GetLayID();
                                            if (tableIdList.Contains(tableId))
                                            {
                                                return (CDGVLayPanel)c;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Parses a scope into workspace → sub-panel → table IDs. Items are separated by ";", and
        /// each is either "sub.table" in the current workspace or "workspace.sub.table"; items with
        /// one segment or more than three are skipped. Example: "S1.3;W2.S4.5" gives {current
        /// workspace: {S1: [3]}, W2: {S4: [5]}}. A table ID that is not an integer makes int.Parse
        /// throw a FormatException.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            Dictionary<string, Dictionary<string, List<int>>> dic = new Dictionary<string, Dictionary<string, List<int>>>();
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                string[] dataString = receiverScope.Split(';');
                if (dataString != null && dataString.Length > 0)
                {
                    foreach (string dataStringItem in dataString)
                    {
                        string[] dataStringSplitItem = dataStringItem.Split('.');
                        if (dataStringSplitItem != null && dataStringSplitItem.Length > 1)
                        {
                            if (dataStringSplitItem.Length == 2)
                            {
                                Dictionary<string, List<int>> subDic = new Dictionary<string, List<int>>();
                                if (dic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                {
                                    subDic = dic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID];
                                }
                                else
                                {
                                    subDic = new Dictionary<string, List<int>>();
                                    dic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = subDic;
                                }

                                string subID = dataStringSplitItem[0];
                                int tableID = int.Parse(dataStringSplitItem[1]);

                                if (subDic.ContainsKey(subID))
                                {
                                    List<int> tableList = subDic[subID];
                                    tableList.Add(tableID);
                                }
                                else
                                {
                                    List<int> tableList = new List<int>();
                                    tableList.Add(tableID);
                                    subDic[subID] = tableList;
                                }
                            }
                            else if (dataStringSplitItem.Length == 3)
                            {
                                string workSpaceID = dataStringSplitItem[0];

                                Dictionary<string, List<int>> subDic = null;

                                if (dic.ContainsKey(workSpaceID))
                                {
                                    subDic = dic[workSpaceID];
                                }
                                else
                                {
                                    subDic = new Dictionary<string, List<int>>();
                                    dic[workSpaceID] = subDic;
                                }

                                string subID = dataStringSplitItem[1];
                                int tableID = int.Parse(dataStringSplitItem[2]);

                                if (subDic.ContainsKey(subID))
                                {
                                    List<int> tableList = subDic[subID];
                                    tableList.Add(tableID);
                                }
                                else
                                {
                                    List<int> tableList = new List<int>();
                                    tableList.Add(tableID);
                                    subDic[subID] = tableList;
                                }
                            }
                        }
                    }
                }
            }
            return dic;
        }
        #region CustomerGradientButton成员
        #region 重载OnPaint事件,绘制按钮
        /// <summary>
        /// Draws the whole button without calling base.OnPaint, so the standard button rendering is
        /// not produced. Enabled and not pressed: light gradient, black text, blue outline when
        /// focused and grey otherwise. Pressed and not selected: dark gradient, radial glow, side
        /// highlights, top gloss, white text and image. Pressed and selected: flat dark fill, glow,
        /// white text and image. Disabled: grey outline, flat grey fill, black text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            System.Console.WriteLine("OnPaint m_pressed:{0},", m_pressed);

            Rectangle innerRect = new Rectangle(0, 0, Width - 1, Height - 1);

            if (Enabled)//按钮可用
            {
                if (!m_pressed)
                {

                    if (Focused)
                    {
                        using (GraphicsPath backgroundPath9 = GetButtonRectangle())
                        {
                            using (Pen pen9 = new Pen(Color.Blue))
                            {
                                e.Graphics.DrawPath(pen9, backgroundPath9);
                            }
                        }
                    }
                    else
                    {
                        using (GraphicsPath backgroundPath9 = GetButtonRectangle())
                        {
                            using (Pen pen9 = new Pen(Color.FromArgb(0x7b, 0x7b, 0x7b)))
                            {
                                e.Graphics.DrawPath(pen9, backgroundPath9);
                            }
                        }
                    }

                    using (GraphicsPath innerPath9 = GetButtonRectangle())
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(Point.Empty, new PointF(0, Height), Color.FromArgb(249, 249, 249), Color.FromArgb(204, 204, 204)))
                        {
                            e.Graphics.FillPath(brush, innerPath9);
                        }
                    }

                    using (Brush buttonText = new SolidBrush(Color.Black))
                    {
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(Text, Font, buttonText, new RectangleF(Point.Empty, Size), stringFormat);
                    }
                }
                else if (!m_selected)
                {
                    //边框                        
                    using (GraphicsPath backgroundPath9 = GetButtonRectangle())
                    {
                        using (Pen pen9 = new Pen(Color.FromArgb(89, 45, 0)))
                        {
                            e.Graphics.DrawPath(pen9, backgroundPath9);
                        }
                    }
                    //内部渐变
                    using (GraphicsPath innerPath9 = GetButtonRectangle())
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(Point.Empty, new PointF(0, Height), Color.FromArgb(143, 71, 0), Color.FromArgb(89, 45, 0)))
                        {
                            e.Graphics.FillPath(brush, innerPath9);
                        }
                    }
                    //按钮上半部分蒙光                    
                    Rectangle innerTopPathRect = Rectangle.FromLTRB(innerRect.Left, innerRect.Top + Convert.ToInt32(Convert.ToSingle(innerRect.Height) * 0.5f), innerRect.Right, innerRect.Bottom);
                    using (GraphicsPath path = CreateRoundRectangle(innerTopPathRect, 2))
                    {
                        // Clipping to the rounded rectangle keeps the oversized ellipse glow
                        // inside the button's lower part; ResetClip below restores full drawing
                        // for the later layers.
                        e.Graphics.SetClip(path, CombineMode.Intersect);
                        Color circleColor = Color.White;
                        using (GraphicsPath bottomRadialPath = CreateBottomRadialPath(innerTopPathRect))
                        {
                            using (PathGradientBrush brush = new PathGradientBrush(bottomRadialPath))
                            {
                                int alpha = 255;
                                RectangleF rect = bottomRadialPath.GetBounds();
                                // The gradient centre sits below the ellipse's own bounds, so the
                                // glow fades from opaque white toward fully transparent at the
                                // path edge.
                                brush.CenterPoint = new PointF((rect.Left + rect.Right) / 2f, ((rect.Top + rect.Bottom) / 2f) + rect.Bottom);
                                brush.CenterColor = Color.FromArgb(alpha, circleColor);
                                brush.SurroundColors = new Color[] { Color.FromArgb(0, circleColor) };
                                e.Graphics.FillPath(brush, bottomRadialPath);
                            }
                        }
                        e.Graphics.ResetClip();
                    }
                    //左侧高亮
                    Rectangle leftHighlightRect = new Rectangle(3, 3, 2, Height - 3);
                    e.Graphics.DrawImage(LuaFrameWork.Properties.Resources.highlight, leftHighlightRect);
                    //右侧高亮
                    Rectangle rightHighlightRect = new Rectangle(Width - 5, 3, 2, Height - 3);
                    e.Graphics.DrawImage(LuaFrameWork.Properties.Resources.highlight, rightHighlightRect);

                    //按钮最上部高亮部分
                    Color glossyTopColor = Color.White;
                    Int32 glossyTopAlpha = 200;
                    // The gloss covers the top third, e.g. 10 px for Height 30, fading from alpha
                    // 200 at the top to 0, with only the top corners rounded.
                    Rectangle glossyTopRect = new Rectangle(0, 0, Width, Height / 3);

                    using (GraphicsPath glossyTopPath = RoundRect(glossyTopRect, _buttonRadius, _buttonRadius, 0, 0))
                    using (LinearGradientBrush brush = new LinearGradientBrush(glossyTopPath.GetBounds(), Color.FromArgb(glossyTopAlpha, glossyTopColor), Color.FromArgb(0, glossyTopColor), LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillPath(brush, glossyTopPath);
                    }

                    using (Brush buttonText = new SolidBrush(Color.White))
                    {
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        Font buttonFont = this.Font;
                        e.Graphics.DrawString(this.Text, buttonFont, buttonText, new RectangleF(Point.Empty, Size), stringFormat);
                    }

                    if (this.Image != null)
                    {
                        // The image is centred, and offsets are clamped to 0 so an image larger
                        // than the button starts at the top-left corner.
                        int hoffset = (Width - this.Image.Width) / 2;
                        int voffset = (Height - this.Image.Height) / 2;
                        if (hoffset < 0) hoffset = 0;
                        if (voffset < 0) voffset = 0;
                        e.Graphics.DrawImage(this.Image, new Point(hoffset, voffset));
                    }
                }
                else
                {
                    //边框                        
                    using (GraphicsPath backgroundPath9 = GetButtonRectangle())
                    {
                        using (Pen pen9 = new Pen(Color.FromArgb(89, 45, 0)))
                        {
                            e.Graphics.DrawPath(pen9, backgroundPath9);
                        }
                    }
                    //内部渐变
                    using (GraphicsPath innerPath9 = GetButtonRectangle())
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(Point.Empty, new PointF(0, Height), Color.FromArgb(143, 71, 0), Color.FromArgb(143, 71, 0)))
                        {
                            e.Graphics.FillPath(brush, innerPath9);
                        }
                    }
                    //按钮上半部分蒙光                    
                    Rectangle innerTopPathRect = Rectangle.FromLTRB(innerRect.Left, innerRect.Top + Convert.ToInt32(Convert.ToSingle(innerRect.Height) * 0.5f), innerRect.Right, innerRect.Bottom);
                    using (GraphicsPath path = CreateRoundRectangle(innerTopPathRect, 2))
                    {
                        e.Graphics.SetClip(path, CombineMode.Intersect);
                        Color circleColor = Color.White;
                        using (GraphicsPath bottomRadialPath = CreateBottomRadialPath(innerTopPathRect))
                        {
                            using (PathGradientBrush brush = new PathGradientBrush(bottomRadialPath))
                            {
                                int alpha = 255;
                                RectangleF rect = bottomRadialPath.GetBounds();
                                brush.CenterPoint = new PointF((rect.Left + rect.Right) / 2f, ((rect.Top + rect.Bottom) / 2f) + rect.Bottom);
                                brush.CenterColor = Color.FromArgb(alpha, circleColor);
                                brush.SurroundColors = new Color[] { Color.FromArgb(0, circleColor) };
                                e.Graphics.FillPath(brush, bottomRadialPath);
                            }
                        }
                        e.Graphics.ResetClip();
                    }

                    using (Brush buttonText = new SolidBrush(Color.White))
                    {
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        Font buttonFont = this.Font;
                        e.Graphics.DrawString(this.Text, buttonFont, buttonText, new RectangleF(Point.Empty, Size), stringFormat);
                    }

                    if (this.Image != null)
                    {
                        int hoffset = (Width - this.Image.Width) / 2;
                        int voffset = (Height - this.Image.Height) / 2;
                        if (hoffset < 0) hoffset = 0;
                        if (voffset < 0) voffset = 0;
                        e.Graphics.DrawImage(this.Image, new Point(hoffset, voffset));
                    }
                }
            }
            else //按钮不可用
            {
                using (GraphicsPath backgroundPath9 = GetButtonRectangle())
                {
                    using (Pen pen9 = new Pen(Color.FromArgb(0x7b, 0x7b, 0x7b)))
                    {
                        e.Graphics.DrawPath(pen9, backgroundPath9);
                    }
                }

                using (GraphicsPath innerPath9 = GetButtonRectangle())
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(Point.Empty, new PointF(0, Height), Color.FromArgb(214, 214, 214), Color.FromArgb(214, 214, 214)))
                    {
                        e.Graphics.FillPath(brush, innerPath9);
                    }
                }

                using (Brush buttonText = new SolidBrush(Color.Black))
                {
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    Font buttonFont = this.Font;
                    e.Graphics.DrawString(this.Text, buttonFont, buttonText, new RectangleF(Point.Empty, Size), stringFormat);
                }
            }
        }

        //获取按钮形状
        private GraphicsPath GetButtonRectangle()
        {
            // Width - 1 and Height - 1 keep the right and bottom outline strokes inside the client
            // area so they are not cut off.
            return LuaFrameWork.SMGui.CustomerControls.PA_Controls.GraphicsTools.CreateRoundRectangle(new Rectangle(0, 0, Width - 1, Height - 1), _buttonRadius);
        }

        /// <summary>
        /// Builds a rectangle whose corners are Bezier curves with separate radii: r1 top-left, r2
        /// top-right, r3 bottom-right, r4 bottom-left; a radius of 0 gives a square corner. The
        /// figure is left open, which FillPath fills as if closed.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float x = r.X;
            float y = r.Y;
            float w = r.Width;
            float h = r.Height;

            GraphicsPath gp = new GraphicsPath();
            // Start at top left
            gp.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            gp.AddLine(x + r1, y, x + w - r2, y);
            gp.AddBezier(x + w - r2, y, x + w, y, x + w, y + r2, x + w, y + r2);
            gp.AddLine(x + w, y + r2, x + w, y + h - r3);
            gp.AddBezier(x + w, y + h - r3, x + w, y + h, x + w - r3, y + h, x + w - r3, y + h);
            gp.AddLine(x + w - r3, y + h, x + r4, y + h);
            gp.AddBezier(x + r4, y + h, x, y + h, x, y + h - r4, x, y + h - r4);
            gp.AddLine(x, y + h - r4, x, y + r1);

            return gp;
        }

        /// <summary>
        /// 生成带有顶部圆角的矩形绘制路径
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath CreateTopRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;

            // radius << 1 doubles the radius to give the arc box size, e.g. radius 2 gives a
            // diameter of 4. Only the two top corners get arcs, and the bottom edge is square.
            int diameter = radius << 1;

            path.AddArc(left, top, diameter, diameter, 180, 90);
            path.AddLine(left + radius, top, left + width - radius, top);

            path.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            path.AddLine(left + width, top + radius, left + width, top + height);
            path.AddLine(left + width, top + height, left, top + height);
            path.AddLine(left, top + height, left, top + radius);

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// 生成一个圆角矩形的绘制路径
        /// </summary>
        /// <param name="rectangle">矩形范围</param>
        /// <param name="radius">圆角半径</param>
        /// <returns></returns>
        public static GraphicsPath CreateRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;

            // Same doubling as above; all four corners get 90-degree arcs, walked clockwise from
            // the top-left, before CloseFigure joins the last segment back to the start.
            int diameter = radius << 1;

            path.AddArc(left, top, diameter, diameter, 180, 90);
            path.AddLine(left + radius, top, left + width - radius, top);

            path.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            path.AddLine(left + width, top + radius, left + width, top + height - radius);

            path.AddArc(left + width - diameter, top + height - diameter, diameter, diameter, 0, 90);
            path.AddLine(left + width - radius, top + height, left + radius, top + height);

            path.AddArc(left, top + height - diameter, diameter, diameter, 90, 90);
            path.AddLine(left, top + height - radius, left, top + radius);

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Grows the rectangle into an ellipse box centred on the same horizontal midpoint: x moves
        /// left by 35% of the width, y up by 15% of the height, width scales by 1.7 and height by
        /// 2.3. Example: 100x20 at (0, 15) becomes (-35, 12) with size 170x46.
        /// </summary>
        private static GraphicsPath CreateBottomRadialPath(Rectangle rectangle)
        {
            GraphicsPath path = new GraphicsPath();

            RectangleF rect = (RectangleF)rectangle;
            rect.X -= rect.Width * 0.35F;
            rect.Y -= rect.Height * 0.15F;
            rect.Width *= 1.7f;
            rect.Height *= 2.3f;

            path.AddEllipse(rect);

            path.CloseFigure();

            return path;
        }
        #endregion
        #endregion

        #region IDisplayGUIData 成员

        /// <summary>
        /// Applies the same RequestID filter as the pure Lua path but sets Text without
        /// BeginInvoke, so the caller has to be on the UI thread.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            SubUpdateBtnText4PureLua(ssMsgContainer);
        }

        #endregion
    }
}
