using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The main window's state, its local Lua VMs and the window messages it answers.
    /// </summary>
    public partial class MainForm
    {
        #region 成员变量
        private const string TEMP_FILE_PATH = "\\Temp\\";
        private const string XML_LUA_CACHE_PATH = "\\lua\\sysss\\UIXmlFiles\\cache\\";
        private bool isBrarozaVersion = false;
        private bool isOldEventLib = false;
        private bool isValid = false;
        private bool isFirstHide = true;
        private bool needLoginBeforeResume = false;
        private bool isFormLocked = false;
        private bool notifyClose = false;
        private bool data_status = false;
        private volatile bool m_closeFormFlag = false;
        /// <summary>
        /// Set from the exit dialog: stop the strategy on the server when the window closes.
        /// </summary>
        public bool isNeedStopStrategy = false;
        /// <summary>
        /// Set while the window closes, so the Lua VMs stop reporting errors.
        /// </summary>
        public volatile bool m_CloseTheSM = false;
        private int openIndex = -1;
        private int functionToolStripCount = 0;
        private int marketCodeListCount = 0;
        private int modalInterval = 0;
        private Point m_WndPanelScrollBarPosition = Point.Empty;
        private List<string> marketCodeInterest;
        private Color m_statusStripBackColor = SystemColors.Control;
        private Color m_statusStripForeColor = SystemColors.ControlText;
        private IntPtr m_DebugLuaVMMainFormHandler = IntPtr.Zero;
        private EventHandler m_smFormShownEvent;
        private EventHandler m_smFormMoveEvent;
        private Thread processInitThread;
        private Thread threadCommonParam;
        private Thread threadServerTime;
        private ToolStripMenuItem tsmiStart;
        private ToolStripMenuItem tsmiStop;
        private Image m_imgTs;
        private TMsgDispatcher<string> m_TMsgDispatcher;
        private ChangeQutoStatesDelegate m_changeQutoStatesDelegate;
        private ChangeImStatesDelegate m_changeImStatesDelegate;
        private AccountQueryModal accountQueryModal;
        private GUIPropertySetForm guiPropertySetForm;
        private StatusDialog imStatusDialog;
        private StatusDialog qutoStatusDialog;
        private Dictionary<string, int> autoPopupDialogRequestIDDic;
        private Dictionary<string, string> autoPopupDialogEventIDDic;
        private MouseActivityHook actHook;
        private PureLuaVM m_PureLuaVM;
        private PureCLILuaVM m_PureCLILuaVM;
        private DebugLuaVMProxy m_DebugLuaVMProxy;
        private bool m_IsLuaFileStarted = false;
        #endregion

        #region 本地Lua虚拟机
        public PureLuaVM ThePureLuaVM
        {
            get { return m_PureLuaVM; }
        }

        public PureCLILuaVM ThePureCLILuaVM
        {
            get { return m_PureCLILuaVM; }
        }

        public DebugLuaVMProxy TheDebugLuaVMProxy
        {
            get { return m_DebugLuaVMProxy; }
        }

        /// <summary>
        /// A local strategy runs in the Lua VM process (LuaJIT\VMSSLua.exe); a strategy under the
        /// Studio's debugger gets its in-events through the proxy.
        /// </summary>
        private void InitialPureLuaVM()
        {
            if (m_ServerRunMode == StrategyRunMode.PureLuaLocal && m_PureCLILuaVM == null)
            {
                m_PureCLILuaVM = new PureCLILuaVM(Guid);
            }
            else if (m_ServerRunMode == StrategyRunMode.DebugPureLuaLocal && m_DebugLuaVMProxy == null)
            {
                m_DebugLuaVMProxy = new DebugLuaVMProxy(this);
            }
        }

        /// <summary>
        /// The strategy's Lua file runs once, in the background; then every registered out-event
        /// asks the VM for its data.
        /// </summary>
        private void StartLuaVMRequestAllData()
        {
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            if (dws == null || m_ServerRunMode != StrategyRunMode.PureLuaLocal || m_PureCLILuaVM == null)
                return;
            string guid = Guid;
            string luaFileName = systemDataHandler.LuaFileName;
            bool startFile = !m_IsLuaFileStarted;
            m_IsLuaFileStarted = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (startFile)
                    m_PureCLILuaVM.DoFile(luaFileName);
                dws.LuaDataDispatcher.RequestAllLuaData(guid);
            });
        }

        /// <summary>
        /// Local modes build their window from the layout file at once; every mode registers its
        /// window handle for the other monitors' messages.
        /// </summary>
        private void IntitalUI4PureLua()
        {
            if (m_ServerRunMode == StrategyRunMode.PureLuaLocal || m_ServerRunMode == StrategyRunMode.DebugPureLuaLocal)
            {
                InitForm4PureLua(new object[] { true, 0 });
                StartLuaVMRequestAllData();
                processInitThread = new Thread(new ThreadStart(ProcessInit4PureLua));
                processInitThread.IsBackground = true;
                processInitThread.Start();
            }
            SQLLiteHelper.GetInstance().InsertSmHandleToSqlite(Guid);
            if (threadServerTime == null)
            {
                threadServerTime = new Thread(new ThreadStart(UpdateServetTime));
                threadServerTime.IsBackground = true;
                threadServerTime.Start();
            }
        }

        private void subInitForm4PureLua(XmlHandler xmlHandler, object useXmlLayOut, bool autoScrollFlag)
        {
            subInitForm(xmlHandler, useXmlLayOut, autoScrollFlag);
        }

        /// <summary>
        /// Sends the Studio's debugger the in-events of a strategy it runs (WM_COPYDATA 51, the
        /// DTSMessageData XML its ProcessDebugVMLuaInEvent reads).
        /// </summary>
        public class DebugLuaVMProxy
        {
            private readonly MainForm m_MainForm;

            public DebugLuaVMProxy(MainForm mainForm)
            {
                m_MainForm = mainForm;
            }

            public void SendInEventWithDataType(string eventID, string data, EventDataType eventDataType)
            {
                string xml = string.Format("<DTSMessageData><InEventID>{0}</InEventID><InEventData><![CDATA[{1}]]></InEventData><EventDataType>{2}</EventDataType></DTSMessageData>",
                    System.Security.SecurityElement.Escape(eventID), data, eventDataType);
                MethodFormCppDll_OPENMAMA.SendDebugVMLuaMessageToStudio(m_MainForm.DebugLuaVMMainFormHandler, xml);
            }
        }
        #endregion

        #region 窗口消息
        /// <summary>
        /// The debugger's out-event data (ANSI DTSMessageData XML) goes to the Lua listeners.
        /// </summary>
        private void ProcessDebugLuaVMData(ref MethodFormCppDll.COPYDATASTRUCT cps)
        {
            if (cps.cbData <= 0 || GetDialogWorkSpace(Guid) == null)
                return;
            string xml = Marshal.PtrToStringAnsi(cps.lpData, cps.cbData).TrimEnd('\0');
            GetDialogWorkSpace(Guid).LuaDataDispatcher.SendDebugLuaVMDataToListener(xml);
        }

        /// <summary>
        /// Another monitor's broadcast (LuaTools.BroadCastMessage) is queued and handled off the
        /// window thread.
        /// </summary>
        private void ProcessSMMessage(ref MethodFormCppDll.COPYDATASTRUCT cps)
        {
            if (cps.cbData <= 0)
                return;
            string message = Marshal.PtrToStringUni(cps.lpData, cps.cbData / 2);
            m_TMsgDispatcher.MsgDataEnqueue(message);
        }

        /// <summary>
        /// An SMSubjectMessage runs the workspace Lua function named by its subject, with the
        /// message body as argument.
        /// </summary>
        private void SubProcessSMMessage(string message)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(message.Substring(message.IndexOf("<SMSubjectMessage>")));
                string subject = doc.SelectSingleNode("SMSubjectMessage/Subject").InnerText;
                string body = doc.SelectSingleNode("SMSubjectMessage/MessageBody").InnerText;
                DialogWorkSpace dws = GetDialogWorkSpace(Guid);
                if (dws != null && dws.LuaTools != null && subject.Length > 0)
                {
                    dws.LuaTools.Execute(subject, body);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// The quote proxy's answer-back is only logged; quotes reach the strategy in its own VM.
        /// </summary>
        private void ProcessDPCallBackMsg(ref MethodFormCppDll.COPYDATASTRUCT cps)
        {
            if (cps.cbData > 0)
            {
                log.Debug("DP answer back:" + Marshal.PtrToStringUni(cps.lpData, cps.cbData / 2));
            }
        }

        /// <summary>
        /// Asks the control bar for data (e.g. 1012, the send-order strategies); it answers by
        /// calling callBackMethod in Lua.
        /// </summary>
        public void GetDataFromControlBar(int index, string callBackMethod)
        {
            string param = this.Handle.ToString() + "," + callBackMethod;
            IntPtr ptr = Marshal.StringToHGlobalUni(param);
            MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
            cds.dwData = (IntPtr)index;
            cds.cbData = param.Length * 2;
            cds.lpData = ptr;
            MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, MethodFormCppDll.WM_COPYDATA, 0, ref cds);
            Marshal.FreeHGlobal(ptr);
        }

        private void BringFormTop()
        {
            this.TopMost = true;
            this.TopMost = false;
            this.Activate();
        }
        #endregion

        #region 窗口显示
        public bool ProgressBarVisible
        {
            get { return showProcessBar; }
            set { showProcessBar = value; }
        }

        /// <summary>
        /// A strategy run without a window keeps its form hidden.
        /// </summary>
        public void HideMainForm()
        {
            ProgressBarVisible = false;
            this.Visible = false;
        }

        /// <summary>
        /// Shows and enables the window unless its strategy runs hidden or the account dialog it
        /// waits for is still open.
        /// </summary>
        private void IsShowMainForm()
        {
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0") || systemDataHandler.StrategyVisible == "0")
                return;
            if (accountQueryModal != null && !accountQueryModal.IsDisposed && accountQueryModal.Visible)
                return;
            this.Enabled = true;
            if (!this.Visible && (systemDataHandler.IsNewsSm == null || systemDataHandler.IsNewsSm != "1"))
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// Local strategies have no server to start or stop and no server parameters.
        /// </summary>
        private void setMenuVisible()
        {
            bool local = m_ServerRunMode == StrategyRunMode.PureLuaLocal || m_ServerRunMode == StrategyRunMode.DebugPureLuaLocal;
            if (local)
            {
                ssServiceMenu.Visible = false;
                propertyMenu.Visible = false;
            }
            investorsLoginMenuItem.Visible = systemDataHandler.InvestorIDForm != null;
        }

        private string ConfirmSMPsv()
        {
            bool hasPsv = !string.IsNullOrEmpty(systemDataHandler.GetPortfolioID(wsPortfolioID))
                && !string.IsNullOrEmpty(systemDataHandler.GetStrategyID(wsStrategyID))
                && !string.IsNullOrEmpty(systemDataHandler.GetVersionID(wsVersionID));
            return hasPsv ? "true" : "false";
        }

        /// <summary>
        /// A menu event runs its Onclick Lua when clicked; when its drop-down opens, an item with
        /// an ActionFilter is enabled by what that Lua function returns.
        /// </summary>
        private void DealDependSender(ToolStripMenuItem menuItem, object sender)
        {
            CustomerMenuItem item = menuItem.Tag as CustomerMenuItem;
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            if (item == null || dws == null || dws.LuaTools == null)
                return;
            if (sender == menuItem)
            {
                dws.ExecuteLua(this, item.Onclick);
            }
            else if (!string.IsNullOrEmpty(item.ActionFilter))
            {
                object[] result = dws.LuaTools.ExecuteFunction(item.ActionFilter);
                menuItem.Enabled = result != null && result.Length > 0 && result[0] is bool && (bool)result[0];
            }
        }
        #endregion

        #region 状态栏
        /// <summary>
        /// The environment's colours: yellow for test ("1"), light green for simulation ("2").
        /// </summary>
        private void InitialStatusStrip()
        {
            if (CallBackClass.TestOrProduction == "1")
            {
                statusStrip.BackColor = Color.FromArgb(253, 235, 171);
            }
            else if (CallBackClass.TestOrProduction == "2")
            {
                statusStrip.BackColor = Color.FromArgb(200, 240, 200);
            }
            else
            {
                statusStrip.BackColor = m_statusStripBackColor;
                statusStrip.ForeColor = m_statusStripForeColor;
            }
        }

        private void statusStrip_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, statusStrip.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void statusStrip_Click(object sender, EventArgs e)
        {
            SetConnectionStates();
        }

        /// <summary>
        /// A market light tells its market and whether it is up.
        /// </summary>
        private void statusStrip_MouseHover(object sender, EventArgs e)
        {
            ToolStripStatusLabel label = sender as ToolStripStatusLabel;
            if (label == null)
                return;
            string state = label.Tag is bool ? ((bool)label.Tag ? "连接正常" : "连接断开") : string.Empty;
            toolTip1.SetToolTip(statusStrip, label.ToolTipText + " " + state);
        }

        private void statusStrip_MouseEnter(object sender, EventArgs e)
        {
            statusStrip.Cursor = Cursors.Hand;
        }

        private void statusStrip_MouseLeave(object sender, EventArgs e)
        {
            statusStrip.Cursor = Cursors.Default;
            toolTip1.SetToolTip(statusStrip, null);
        }

        private void investorsLoginMenuItem_Click(object sender, EventArgs e)
        {
            if (systemDataHandler.InvestorIDForm != null)
            {
                systemDataHandler.InvestorIDForm.Visible = true;
                systemDataHandler.InvestorIDForm.Activate();
            }
        }
        #endregion

        /// <summary>
        /// Reports the mouse moving over any window of the program, for the idle lock.
        /// </summary>
        private class MouseActivityHook : IMessageFilter
        {
            private const int WM_MOUSEMOVE = 0x200;
            public event MouseEventHandler OnMouseActivity;

            public MouseActivityHook()
            {
                Application.AddMessageFilter(this);
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_MOUSEMOVE && OnMouseActivity != null)
                {
                    Point p = Control.MousePosition;
                    OnMouseActivity(this, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
                }
                return false;
            }
        }
    }
}
