using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Forms;
using DesignView.CustomControls;
using StrategyStudio.Common;
using StrategyStudio.CustomControls.ControlEx;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// MainForm's state that its pieces share: the logger, the open designer editors, the VELRITOR
    /// start queue and message times, the debugged script, and the research-mode button.
    /// </summary>
    public partial class MainForm : DotNetMagicForm
    {
        private delegate void DtsMessageInEventDelegate(string eventid, string inInEventData, string eventDataType);
        private delegate void openRecentOpenedFileDelegate(string selitem);

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Serialises the Lua VM between the editor's run and the data callbacks.
        /// </summary>
        public static object m_obj4LuaLock = new object();

        /// <summary>
        /// Set by the market-data callbacks when a requested answer has come.
        /// </summary>
        public static ManualResetEvent m_Event4Lua = new ManualResetEvent(false);

        /// <summary>
        /// A broker environment to open once the main window has loaded (start parameter).
        /// </summary>
        public static string AddEnvironmentDTSSytemID = string.Empty;

        private readonly object thisLock = new object();

        /// <summary>
        /// VELRITOR starts in progress, by company code and user ("code_user"): the start's parameters and startTime.
        /// </summary>
        private readonly Dictionary<string, object> executtingCompanyCodeDic = new Dictionary<string, object>();

        /// <summary>
        /// Window handles of the VELRITOR processes that have logged in, by company code and user.
        /// </summary>
        private readonly Dictionary<string, IntPtr> cacheLoginVELRITORDic = new Dictionary<string, IntPtr>();

        /// <summary>
        /// VELRITOR starts waiting for their turn (parameter dictionaries).
        /// </summary>
        private static readonly Queue smQueue = new Queue();

        /// <summary>
        /// Seconds a VELRITOR start may take before its process is ended.
        /// </summary>
        private int startVELRITORWaitTime = 60;

        private DateTime LastSendMsgTime = DateTime.Now;
        private DateTime lastReceiveMsgTime = DateTime.Now;
        private DateTime enableCloseTime = DateTime.Now;

        private readonly List<ToolStrip> toolStripList = new List<ToolStrip>();

        private readonly Dictionary<string, SplitterEditorControl> splitterEditorControlDic = new Dictionary<string, SplitterEditorControl>();
        public readonly Dictionary<XmlNode, TabControlEditorControl> tabControlEditorControlDic = new Dictionary<XmlNode, TabControlEditorControl>();
        private readonly Dictionary<XmlNode, TableEditorControl> tableEditorControlDic = new Dictionary<XmlNode, TableEditorControl>();
        private readonly Dictionary<string, GraphEditorControl> graphEditorControlDic = new Dictionary<string, GraphEditorControl>();
        private readonly Dictionary<XmlNode, ControlsEditorControl> controlsEditorControlDic = new Dictionary<XmlNode, ControlsEditorControl>();
        private readonly Dictionary<XmlNode, TreeEditorControl> treeEditorControlDic = new Dictionary<XmlNode, TreeEditorControl>();

        private readonly XmlDocument m_document4Save = new XmlDocument();
        private readonly XmlDocument m_doc4DebugLuaVMInEvent = new XmlDocument();

        /// <summary>
        /// GUID of the Lua editor in front (or of the strategy last opened).
        /// </summary>
        private string guid;
        /// <summary>GUID of the Lua editor being debugged or run (PrepareDebugLua); empty while none is. The debugger's messages carry it.</summary>
        private string debugGuid = "";
        /// <summary>The script being run; empty while nothing runs, as the editors test it.</summary>
        private string luaScript = "";
        private int startLine;
        private string debugLuaFileName;
        private string luaTestResultTxt;
        private DateTime m_modifiedDateAtLastComplie = new DateTime(2000, 1, 1);

        public string GUID
        {
            get { return debugGuid; }
            set { debugGuid = value; }
        }

        public string LuaFileName
        {
            get { return m_LuaFileName; }
            set { m_LuaFileName = value; }
        }

        public string XmlFileName
        {
            get { return m_XmlFileName; }
            set { m_XmlFileName = value; }
        }

        public string DTSProjectFileName
        {
            get { return m_DTSProjectFileName; }
            set { m_DTSProjectFileName = value; }
        }

        /// <summary>
        /// The file the test run's result is written to.
        /// </summary>
        public string LuaTestResultTxt
        {
            get { return luaTestResultTxt; }
        }

        public DateTime ModifiedDateAtLastComplie
        {
            get { return m_modifiedDateAtLastComplie; }
            set { m_modifiedDateAtLastComplie = value; }
        }

        public XmlEditorControl CurrentXmlEditorControl
        {
            get { return currentXmlEditorControl; }
        }

        /// <summary>
        /// The open table, tree and graph editors, by the designed node (graphs by their key).
        /// </summary>
        public Dictionary<XmlNode, TableEditorControl> TableEditorControlDic
        {
            get { return tableEditorControlDic; }
        }

        public Dictionary<XmlNode, TreeEditorControl> TreeEditorControlDic
        {
            get { return treeEditorControlDic; }
        }

        public Dictionary<string, GraphEditorControl> GraphEditorControlDic
        {
            get { return graphEditorControlDic; }
        }

        /// <summary>
        /// Whether the window's top-left corner lies on a screen.
        /// </summary>
        private static bool CheckIsInScreen(int x, int y, int width, int height)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(x, y)) return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the window covers its screen's working area, as a maximized one does.
        /// </summary>
        private bool IsMaximizedWindow()
        {
            Rectangle area = Screen.FromControl(this).WorkingArea;
            return Width >= area.Width && Height >= area.Height;
        }

        /// <summary>
        /// 投研模式：the strategy panel comes in front and the research-mode entry is the selected one.
        /// </summary>
        private void btnStrategyStudio_Click(object sender, EventArgs e)
        {
            object tag = sender is ToolStripItem ? ((ToolStripItem)sender).Tag : ((Control)sender).Tag;
            BringSolutionToFront(false);
            if (tag is SolutionInfo)
            {
                solutionControl.SelectedSolution = (SolutionInfo)tag;
            }
            SetSelectedSolution("btnStrategyStudio");
        }

        private void btnStrategyStudio_MouseEnter(object sender, EventArgs e)
        {
            ButtonEx btn = sender as ButtonEx;
            if (btn != null && btn.Enabled) btn.BackgroundImage = Properties.Resources.ButtonSelected;
        }

        private void btnStrategyStudio_MouseLeave(object sender, EventArgs e)
        {
            ButtonEx btn = sender as ButtonEx;
            if (btn != null && btn.Enabled && btn.Name != solutionControl.SelectedSolution.RoleSolutionID)
            {
                btn.BackgroundImage = Properties.Resources.ButtonNormal;
            }
        }
    }
}
