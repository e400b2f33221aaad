/*
 * Binds one Lua interpreter to a debugger and a set of Command objects, and exposes public methods
 * that take Lua-shaped arguments (LuaTable, double counts, function names) for plotting, data
 * requests, timers, logging and result display. The constructor stores the VM, wires debugger
 * events and then calls Run, which builds the commands; every command receives this instance.
 * Calls into Lua go through ExecuteFunction under MainForm.m_obj4LuaLock, so timer threads and UI
 * code never enter the VM at the same time. Charts, result grids and the progress bar are only
 * touched on the UI thread through MainForm.Instance.BeginInvoke. SubSendToUI turns a Lua value
 * into a DataTable, which RefreshUI then shows in a docked grid or hands back to
 * SendToUIReturnTable; data subscriptions go through the DZHDataManager singleton, with push
 * requests deduplicated in m_requestStringDic.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using System.IO;
using System.Data;
using System.Threading;
using System.Collections;
using log4net;
using log4net.Appender;
using ZentaTix.Admin.Windows.Module.UserDesign;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using LuaInterface;
using LuaInterface.Debugger;

using DZHDataHandler = StrategyStudio.LuaMaker.BRIVIFENDataHandler;
using StrategyStudio.Common;
using StrategyStudio.LuaMaker;
using StrategyStudio.CustomControls;
using StrategyStudio.MainForms;
using StrategyStudio.BLL;
using StrategyStudio.Dialogs;
using System.Reflection;
using StrategyStudio.Properties;
using System.Runtime.InteropServices;
namespace MyLuaDebugger
{
    /// <summary>
    /// Hosts a single Lua VM together with its debugger, command list, chart state, data
    /// subscriptions and timer threads. Each public method reports bad input with a message box
    /// rather than throwing, so script calls return normally.
    /// </summary>
    public class LuaDebugApp
    {
        // Fields

        private static ILog m_StrategyLog;
        /// <summary>
        /// Class logger for internal errors, separate from the strategy log above.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The VM that every Lua call in this class runs on. The constructor also hands it to the
        /// DZHDataManager singleton, so data callbacks land in the same VM.
        /// </summary>
        private LuaInterface.Lua m_luaVM;
        private System.Threading.Thread SubSendToUIThread;
        private LuaInterface.Debugger.LuaDebugger m_Debugger;
        private bool m_DoExit;
        /// <summary>
        /// Last stop position the debugger reported. Debugger_Stoping overwrites it on each stop,
        /// and the read-only LuaDebugAtStop property exposes it.
        /// </summary>
        private LuaInterface.LuaDebug m_LuaDebugAtStop;
        /// <summary>
        /// Filled once by CreateCommands. ExecCommand and ExecCommandWithResult try the entries in
        /// list order and stop at the first that accepts, so the order in which reflection returns
        /// the types decides which command wins.
        /// </summary>
        private List<Command> m_Commands = new List<Command>();
        private List<LuaInterface.Debugger.LuaVar> luaVars = new List<LuaVar>();
        private LuaInterface.Debugger.CallStackEntry[] callStackEntries;

        private string guid;
        private string debugFunctionName;
        /// <summary>
        /// When null, DoLastFunction calls the function with no arguments; otherwise the array
        /// elements are passed as separate Lua arguments.
        /// </summary>
        private object[] debugFunctionArgs;
        private string luaFunctionName;
        private object[] luaFunctionargs;

        /// <summary>
        /// Forwards result tables and serialized scripts to SM, but only when the current strategy
        /// GUID has client DTS handles (see SendToUIScript and SubSendToUIInThread).
        /// </summary>
        private DebugLuaVMProxy m_DebugLuaVMProxyHandle = new DebugLuaVMProxy();
        /// <summary>
        /// Target of PublishEvent and SetEventHandler, which forward to it unchanged.
        /// </summary>
        private StrategyStudio.LuaMaker.LuaDebugger.SMMessageHandler m_SMMessageHandler = new StrategyStudio.LuaMaker.LuaDebugger.SMMessageHandler();
        int figureNumber;

        /// <summary>
        /// Entries alternate between a Chinese label and its English keyword. CheckPlotPara
        /// upper-cases each TYPE value and compares it with every entry, so both spellings pass;
        /// for example "line" becomes "LINE" and matches.
        /// </summary>
        string[] stylelist = new string[] { "散点图", "SCATTER", "折线图", "LINE", "柱状图", "HIST", "曲线图", "CURVE", "方线图", "STAIRS", "面积图", "AREA" };
        /// <summary>
        /// Accepted COL names. Values are upper-cased before comparison, so "red" and "Red" both
        /// match "RED".
        /// </summary>
        string[] collist = new string[] { "WHITE", "BLACK", "GREEN", "BLUE", "RED", "CYAN", "MAGENTA", "YELLOW" };
        //主界面窗口内容
        public WindowContent wc;
        //主界面输出窗口内容
        public WindowContent wr;

        /// <summary>
        /// Replaced by PlotX and PlotXY on each call, and only the newest chart is placed in the
        /// editor's bottom pane.
        /// </summary>
        public PlotChart myPc = new PlotChart();
        /// <summary>
        /// SubPlot replaces this grid chart. PlotXSubChart and PlotXYSubChart draw into whatever
        /// instance is here, so SubPlot must run before them for a fresh grid to be used.
        /// </summary>
        public PlotSubChart myPsc = new PlotSubChart();

        /// <summary>
        /// Maps a push request string (one containing type=dyna and response_times=-1) to the id
        /// AsyncReqData returned for it. RegisterData uses it to reuse an id instead of issuing a
        /// duplicate request, and UnRegisterData clears matching entries.
        /// </summary>
        private Dictionary<string, int> m_requestStringDic = new Dictionary<string, int>();
        private Dictionary<string, DZHDataHandler> m_DZHDataHandlerDic = new Dictionary<string, DZHDataHandler>();

        /// <summary>
        /// Timer name mapped to the loop threads started under that name. Registering the same name
        /// twice adds a second thread to the same list.
        /// </summary>
        private Dictionary<string, List<System.Threading.Thread>> threadDic = new Dictionary<string, List<System.Threading.Thread>>();
        /// <summary>
        /// Loop keeps ticking while this is true. Nothing in this class sets it to false;
        /// StopTimerByName and StopAllTimer stop threads by aborting them instead.
        /// </summary>
        private bool loopFlag = true;
        int m_count = 0;
        /// <summary>
        /// Order matters here. The VM must be stored and shared with the data manager before the
        /// debugger is built on it. Handlers are attached before the debugger is disabled, so
        /// scripts run without stepping until LuaDebugger() enables it. Run comes last because each
        /// command is constructed with this instance and may read fields set above.
        /// </summary>
        public LuaDebugApp(LuaInterface.Lua _Lua)
        {
            m_luaVM = _Lua;
            // Gives the data-manager singleton the same VM, so registered callbacks run in it; a
            // second LuaDebugApp would overwrite this assignment.
            DZHDataManager.GetInstance().LuaVM = m_luaVM;
            m_Debugger = new LuaInterface.Debugger.LuaDebugger(m_luaVM);
            m_Debugger.Stoping += Debugger_Stoping;
            m_Debugger.WaitingForAction += Debugger_WaitingForAction;
            m_Debugger.Enabled = false;
            Run();
        }

        #region Get/Set
        public System.Threading.Thread SendToUIThread
        {
            get { return SubSendToUIThread; }
            set { SubSendToUIThread = value; }
        }

        public LuaInterface.Lua LuaVM
        {
            get { return m_luaVM; }
            set { m_luaVM = value; }
        }


        public DebugLuaVMProxy DebugLuaVMProxyHandle
        {
            get { return m_DebugLuaVMProxyHandle; }
            set { m_DebugLuaVMProxyHandle = value; }
        }

        public LuaInterface.Debugger.LuaDebugger Debugger
        {
            get { return m_Debugger; }
        }

        public bool DoExit
        {
            get { return m_DoExit; }
            internal set { m_DoExit = value; }
        }

        public List<Command> Commands
        {
            get { return m_Commands; }
        }

        /// <summary>
        /// Snapshot of the debugger's last stop, set only by Debugger_Stoping; it is null until the
        /// first stop.
        /// </summary>
        public LuaInterface.LuaDebug LuaDebugAtStop
        {
            get
            {
                return m_LuaDebugAtStop;
            }
        }

        public List<LuaInterface.Debugger.LuaVar> LuaVars
        {
            get { return luaVars; }
            set { luaVars = value; }
        }

        public LuaInterface.Debugger.CallStackEntry[] CallStackEntries
        {
            get { return callStackEntries; }
            set { callStackEntries = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public string DebugFunctionName
        {
            get { return debugFunctionName; }
            set { debugFunctionName = value; }
        }

        public object[] DebugFunctionArgs
        {
            get { return debugFunctionArgs; }
            set { debugFunctionArgs = value; }
        }

        public string LuaFunctionName
        {
            get { return luaFunctionName; }
            set { luaFunctionName = value; }
        }

        public object[] LuaFunctionArgs
        {
            get { return luaFunctionargs; }
            set { luaFunctionargs = value; }
        }

        public StrategyStudio.LuaMaker.LuaDebugger.SMMessageHandler SMMsgHandler
        {
            get
            {
                return m_SMMessageHandler;
            }
            set
            {
                m_SMMessageHandler = value;
            }
        }
        #endregion

        #region 内核

        /// <summary>
        /// Win32 import used by SwapMemory. Passing -1 for both sizes asks Windows to trim the
        /// process working set.
        /// </summary>
        [DllImport("KERNEL32.DLL", CallingConvention = CallingConvention.StdCall,
               SetLastError = true)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess,
            int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        [DllImport("KERNEL32.DLL", CallingConvention = CallingConvention.StdCall,
             SetLastError = true)]
        internal static extern IntPtr GetCurrentProcess();

        #endregion

        private delegate void InitializeSSLogDelegate(object obj);
        private delegate int RegisterDataDelegate(string requestString, string callbackFunc);

        /// <summary>
        /// Cancels every request in the data manager but leaves m_requestStringDic untouched, so
        /// later RegisterData calls for a push string can still find the old id.
        /// </summary>
        public void CancelAllReq()
        {
            DZHDataManager.GetInstance().CancelAllReq();
        }

        /// <summary>
        /// Re-invokes the function named by DebugFunctionName with DebugFunctionArgs, so callers
        /// must set both properties first. Script errors, and a name that does not resolve, surface
        /// as exceptions here; they are logged and shown in a message box instead of being
        /// rethrown.
        /// </summary>
        public void DoLastFunction()
        {
            try
            {                
                if (debugFunctionArgs == null)
                {
                    m_luaVM.GetFunction(debugFunctionName).Call();
                }
                else
                {
                    m_luaVM.GetFunction(debugFunctionName).Call(debugFunctionArgs);
                }
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
                MessageBox.Show(ee.Message, "Lua执行SmDebug交互信息错误！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Calls the global Lua function named by eventid and passes the table as its single
        /// argument, or no argument when lt is null. Errors are logged and shown in a message box,
        /// not rethrown.
        /// </summary>
        public void DoInEventArgs(string eventid, LuaInterface.LuaTable lt)
        {
            try
            {
                if(lt==null)
                {
                    m_luaVM.GetFunction(eventid).Call();
                }
                else
                {
                    m_luaVM.GetFunction(eventid).Call(lt);
                }
                
            }
            catch(System.Exception ee)
            {
                log.Error(ee);
                MessageBox.Show(ee.Message, "Lua执行SmDebug交互信息错误！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Keeps the LuaDebug record from the stop so commands can later read the position through
        /// LuaDebugAtStop.
        /// </summary>
        void Debugger_Stoping(object sender, StopingEventArgs e)
        {
            m_LuaDebugAtStop = e.LuaDebug;
        }

        /// <summary>
        /// Runs while the debugger waits for a user action. DoEvents keeps the window processing
        /// input, and the 50 ms sleep keeps each wait callback from spinning the CPU at full load.
        /// </summary>
        private void Debugger_WaitingForAction(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(50);

        }

        /// <summary>
        /// DEBUG专用
        /// </summary>
        private void Lua_HookException(object sender, HookExceptionEventArgs e)
        {
            Console.Out.WriteLine(string.Format("Unhandeld Exception in hook callback: {0}", e.Exception.GetType().Name));
            Console.Out.WriteLine(e.Exception.ToString());
        }

        /// <summary>
        /// Console trace of every hook event. GetInfo with "nS" fills in the name and source
        /// fields, and a result of 0 means the lookup failed. Details are printed only when the
        /// source starts with '@', which Lua uses for chunks loaded from a file.
        /// </summary>
        private void Debugger_FullTraceData(object sender, DebugHookEventArgs e)
        {
            Console.Out.Write(string.Format("FT {0} ", e.LuaDebug.eventCode.ToString()));
            Console.Out.WriteLine(e.LuaDebug.currentline);
            LuaDebug ld = e.LuaDebug;
            if (m_luaVM.GetInfo("nS", ref ld) == 0)
            {
                Console.Out.WriteLine("   Lua.GetInfo failed!");
                return;
            }
            if (ld.source.Length > 0 && ld.source[0] == '@')
            {
                Console.Out.WriteLine(string.Format("   n:{0} nw:{1} w:{2} s:{3} ss:{4} ld:{5} lld:{6} cl:{7}", ld.name, ld.namewhat, ld.what, ld.source, ld.shortsrc, ld.linedefined, ld.lastlinedefined, ld.currentline));
            }
        }

        /// <summary>
        /// Creates one instance of every Command subclass in the executing assembly and hands it
        /// this app. BindingFlags.Default picks a public instance constructor, so each subclass
        /// needs a public constructor taking a single LuaDebugApp; otherwise CreateInstance throws.
        /// </summary>
        private void CreateCommands()
        {
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
            foreach (Type type in types)
            {
                if (type.IsSubclassOf(typeof(Command)))
                {
                    LuaDebugApp app = this;
                    Command cmd = Assembly.GetExecutingAssembly().CreateInstance(type.FullName, false, BindingFlags.Default, null, new object[] { app }, null, null) as Command;
                    m_Commands.Add(cmd);
                }
            }
        }

        /// <summary>
        /// Chooses between the single-series and x/y chart paths. Without options it goes straight
        /// to PlotX or PlotXY. With options it first asks CheckPlotPara how many series, widths,
        /// colours and types are allowed, sized to the y data. Example: x={1,2,3},
        /// y={{1,2,3},{4,5,6}} has y[1] as a table, so the allowed count is 2; an option series of
        /// three names then fails with a message and nothing is drawn.
        /// </summary>
        public void Plot(object xMember, object yMember, object Options)
        {
            if (xMember == null)
            {
                MessageBox.Show("xMember为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                LuaTable xtable = xMember as LuaTable;
                LuaTable ytable = yMember as LuaTable;
                LuaTable optiontable = Options as LuaTable;
                if (optiontable == null)
                {
                    // LuaTable.ToString() gives "table", so a y argument that is not a table means
                    // only x is plotted.
                    if (xMember != null && yMember.ToString() != "table")
                        PlotX(xMember, optiontable);
                    else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                    {
                        // Index 1 is the first array element because Lua arrays start at 1. When
                        // both first elements are tables, x and y are lists of series and must
                        // have the same number of entries.
                        if (xtable[1] is LuaTable && ytable[1] is LuaTable)
                        {
                            if (xtable.Values.Count != ytable.Values.Count)
                            {
                                MessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        PlotXY(xMember, yMember, optiontable);
                    }
                }
                else
                {
                    if (xMember != null && yMember.ToString() != "table")
                    {
                        string para = CheckPlotPara(1, optiontable);
                        if (string.IsNullOrEmpty(para.Trim()))
                        {
                            PlotX(xMember, optiontable);
                        }
                        else
                        {
                            MessageBox.Show(para.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                    {
                        string para = "";
                        // Lua numbers reach .NET as double. A double first element means a single
                        // series, so one of each option is allowed.
                        if (xtable[1] is double && ytable[1] is double)
                        {
                            para = CheckPlotPara(1, optiontable);
                        }
                        else if (xtable[1] is double && ytable[1] is LuaTable)
                        {
                            // x is one series and y holds several, so the option lists may have as
                            // many entries as y has series.
                            para = CheckPlotPara(ytable.Values.Count, optiontable);
                        }
                        else if (xtable[1] is LuaTable && ytable[1] is LuaTable)
                        {
                            if (xtable.Values.Count != ytable.Values.Count)
                            {
                                MessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            para = CheckPlotPara(ytable.Values.Count, optiontable);
                        }
                        else
                        {
                            para = CheckPlotPara(ytable.Values.Count, optiontable);
                        }
                        if (string.IsNullOrEmpty(para.Trim()))
                        {
                            PlotXY(xMember, yMember, optiontable);
                        }
                        else
                        {
                            MessageBox.Show(para.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ee)
            {
                MessageBox.Show(ee.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                log.Error(ee);
            }
        }


        /// <summary>
        /// Validates the arguments, builds a new single-series chart and posts CallAddContent to
        /// the main form. BeginInvoke is asynchronous, so the method returns before the chart is
        /// placed in the editor.
        /// </summary>
        public void PlotX(object xMember, object Option)
        {
            if (!(xMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            LuaInterface.LuaTable option = null;
            if (Option != null)
            {
                if (!(Option is LuaInterface.LuaTable))
                {
                    MessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                option = Option as LuaInterface.LuaTable;
            }
            LuaInterface.LuaTable xLuatable = xMember as LuaInterface.LuaTable;

            myPc = new PlotChart(xLuatable, option);
            CallAddContentDelegate callFillControls = new CallAddContentDelegate(CallAddContent);
            // Control changes must happen on the thread that owns the form, so the chart is queued
            // there rather than added from the calling thread.
            MainForm.Instance.BeginInvoke(callFillControls, myPc);
        }

        /// <summary>
        /// Same flow as PlotX with a y table as well. A non-table x, y or option stops with a
        /// message before any chart is built.
        /// </summary>
        public void PlotXY(object xMember, object yMember, object Option)
        {
            if (!(xMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!(yMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("y的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;

            }
            LuaInterface.LuaTable option = null;
            if (Option != null)
            {
                if (!(Option is LuaInterface.LuaTable))
                {
                    MessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                option = Option as LuaInterface.LuaTable;
            }
            LuaInterface.LuaTable xLuatable = xMember as LuaInterface.LuaTable;
            LuaInterface.LuaTable yLuatable = yMember as LuaInterface.LuaTable;
            myPc = new PlotChart(xLuatable, yLuatable, option);
            CallAddContentDelegate callFillControls = new CallAddContentDelegate(CallAddContent);
            MainForm.Instance.BeginInvoke(callFillControls, myPc);
        }

        /// <summary>
        /// Same case analysis as Plot, but the validated input goes to the grid-chart methods
        /// together with the row and column counts. Unlike Plot, there is no surrounding try/catch,
        /// so exceptions from option checking propagate to the caller.
        /// </summary>
        public void PlotSubChart(object xMember, object yMember, object Options, double RowCount, double ColomnCount)
        {
            LuaInterface.LuaTable xtable = xMember as LuaInterface.LuaTable;
            LuaInterface.LuaTable ytable = yMember as LuaInterface.LuaTable;
            LuaInterface.LuaTable optiontable = Options as LuaInterface.LuaTable;
            if (xMember == null)
            {
                MessageBox.Show("xMember为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (optiontable == null)
            {
                if (xMember != null && yMember.ToString() != "table")
                {
                    PlotXSubChart(xMember, optiontable, RowCount, ColomnCount);
                    return;
                }
                else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                {
                    if (xtable[1] is LuaInterface.LuaTable && ytable[1] is LuaInterface.LuaTable)
                    {
                        if (xtable.Values.Count != ytable.Values.Count)
                        {
                            MessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    PlotXYSubChart(xMember, yMember, optiontable, RowCount, ColomnCount);
                    return;
                }
            }
            else
            {
                if (xMember != null && yMember.ToString() != "table")
                {
                    string para = CheckPlotPara(1, optiontable);
                    if (string.IsNullOrEmpty(para.Trim()))
                    {
                        PlotXSubChart(xMember, optiontable, RowCount, ColomnCount);
                        return;

                    }
                    MessageBox.Show(para.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                {
                    string para = "";

                    if (xtable[1] is double && ytable[1] is double)
                    {
                        para = CheckPlotPara(1, optiontable);
                    }
                    else if (xtable[1] is double && ytable[1] is LuaInterface.LuaTable)
                    {
                        para = CheckPlotPara(ytable.Values.Count, optiontable);
                    }
                    else if (xtable[1] is LuaInterface.LuaTable && ytable[1] is LuaInterface.LuaTable)
                    {
                        if (xtable.Values.Count != ytable.Values.Count)
                        {
                            MessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        para = CheckPlotPara(ytable.Values.Count, optiontable);
                    }
                    else
                    {
                        para = CheckPlotPara(ytable.Values.Count, optiontable);
                    }

                    if (string.IsNullOrEmpty(para.Trim()))
                    {
                        PlotXYSubChart(xMember, yMember, optiontable, RowCount, ColomnCount);
                        return;
                    }
                    MessageBox.Show(para.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

        }

        /// <summary>
        /// Draws a single series into the current grid chart myPsc. The count arguments arrive as
        /// doubles from Lua.
        /// </summary>
        public void PlotXSubChart(object xMember, object Option, double RowCount, double ColomnCount)
        {
            if (!(xMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            LuaInterface.LuaTable option = null;
            if (Option != null)
            {
                if (!(Option is LuaInterface.LuaTable))
                {
                    MessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                option = Option as LuaInterface.LuaTable;
            }
            LuaInterface.LuaTable xLuatable = xMember as LuaInterface.LuaTable;

            double ColCount = ColomnCount;
            double Rows = RowCount;
            // The double is formatted as text and parsed back, so counts must be whole numbers:
            // 2.0 formats as "2" and parses to 2, while 2.5 formats as "2.5" and cannot be parsed.
            int colcount = Convert.ToInt32(ColCount.ToString().Trim());
            int rowscount = Convert.ToInt32(Rows.ToString().Trim());

            // The chart is drawn before Isfunded is checked; the flag only decides between
            // bringing the chart forward and warning that a sub window must be created first.
            myPsc.PlotXChart(xLuatable, option, rowscount, colcount);
            if (myPsc.Isfunded)
            {
                myPsc.BringToFront();
            }
            else
            {
                MessageBox.Show("请先创建Sub窗口!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Draws an x/y series into the current grid chart. Unlike PlotXSubChart, Isfunded is
        /// checked first and nothing is drawn when it is false.
        /// </summary>
        public void PlotXYSubChart(object xMember, object yMember, object Option, double RowCount, double ColomnCount)
        {
            if (!(xMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!(yMember is LuaInterface.LuaTable))
            {
                MessageBox.Show("y的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;

            }
            LuaInterface.LuaTable option = null;
            if (Option != null)
            {
                if (!(Option is LuaInterface.LuaTable))
                {
                    MessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                option = Option as LuaInterface.LuaTable;
            }
            LuaInterface.LuaTable xLuatable = xMember as LuaInterface.LuaTable;
            LuaInterface.LuaTable yLuatable = yMember as LuaInterface.LuaTable;
            double ColCount = ColomnCount;
            double Rows = RowCount;
            int colcount = Convert.ToInt32(ColCount.ToString().Trim());
            int rowscount = Convert.ToInt32(Rows.ToString().Trim());
            if (myPsc.Isfunded)
            {
                myPsc.PlotXY(xLuatable, yLuatable, option, rowscount, colcount);
            }
            else
            {
                MessageBox.Show("请先创建Sub窗口!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Creates a new r by c grid chart and queues it into the editor's bottom pane. The product
        /// must be from 1 to 9: 3x3=9 is accepted, while 2x5=10 or any zero count gets the "too
        /// many charts" message.
        /// </summary>
        public void SubPlot(double RowCount, double ColumnCount)
        {
            double rows = RowCount;
            double columns = ColumnCount;
            int r = Convert.ToInt32(rows.ToString().Trim());
            int c = Convert.ToInt32(columns.ToString().Trim());
            int n = r * c;
            if (n > 0)
            {
                if (n < 10)
                {
                    myPsc = new PlotSubChart(r, c);
                    CallAddContentDelegate callFillControls = new CallAddContentDelegate(CallAddContent);
                    MainForm.Instance.BeginInvoke(callFillControls, myPsc);
                }
                else
                {
                    MessageBox.Show("您在一个界面绘制了过多的图表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("您在一个界面绘制了过多的图表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private delegate void CallAddContentDelegate(object obj_chart);
        /// <summary>
        /// Runs on the UI thread via BeginInvoke. It does nothing when the selected tab is not a
        /// Lua editor. Otherwise it clears the editor's bottom area so only one chart is shown,
        /// then adds the new chart with a fixed height of 350. The runtime type name decides
        /// whether it is added as a single chart or a grid chart.
        /// </summary>
        private void CallAddContent(object obj_chart)
        {
            if (GetCurrentLuaEditorControl() == null)
                return;
            GetCurrentLuaEditorControl().ReMoveAllContentFromLuaEditorBottom();

            if (obj_chart.GetType().Name == "PlotChart")
            {
                GetCurrentLuaEditorControl().AddContentToLuaEditorBottom(obj_chart as PlotChart, "图形", 350);
            }
            else
            {
                GetCurrentLuaEditorControl().AddContentToLuaEditorBottom(obj_chart as PlotSubChart, "图形", 350);
            }
        }

        /// <summary>
        /// Builds a multi-line error text for an option table, or returns "" when every check
        /// passes. Keys are compared upper-cased and trimmed. MAIN, XLAB and YLAB are accepted as
        /// they are, and unknown keys are ignored. SERIES, LWD, COL and TYPE may not list more
        /// entries than yMembercount, COL and TYPE values must appear in collist or stylelist, and
        /// XLIM and YLIM must have exactly two entries.
        /// </summary>
        private string CheckPlotPara(int yMembercount, object Option)
        {

            // A non-table option shows its own message box and returns "", so callers treat it as
            // passing.
            if (!(Option is LuaInterface.LuaTable))
            {
                MessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
            LuaInterface.LuaTable option = Option as LuaInterface.LuaTable;
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry de in option)
            {
                switch (de.Key.ToString().ToUpper().Trim())
                {
                    case "MAIN":
                        break;
                    case "XLAB":
                        break;
                    case "YLAB":
                        break;
                    case "SERIES":
                        // The value is cast with as, so a SERIES given as a plain string yields
                        // null and the Count read throws; Plot's try/catch reports that,
                        // PlotSubChart has none.
                        LuaInterface.LuaTable seriestable = de.Value as LuaInterface.LuaTable;
                        int seriescount = seriestable.Values.Count;
                        if (seriescount > yMembercount)
                        {
                            sb.AppendLine("option.series 个数与 Y值的数量不相等,参数SERIES个数为:" + seriescount + "    Y值的个数为:" + yMembercount);
                        }
                        break;
                    case "LWD":
                        LuaInterface.LuaTable lwdtable = de.Value as LuaInterface.LuaTable;
                        int lwdcount = lwdtable.Values.Count;
                        if (lwdcount > yMembercount)
                        {
                            sb.AppendLine("option.lwd个数与 Y值的数量不相等,参数SERIES个数为:" + lwdcount + "    Y值的个数为:" + yMembercount);
                        }
                        break;
                    case "COL":
                        StringBuilder colsuccess = new StringBuilder();
                        List<string> colcount = new List<string>();
                        LuaInterface.LuaTable coltable = de.Value as LuaInterface.LuaTable;
                        int actcolcount = coltable.Values.Count;
                        // Each valid value matches exactly one collist entry, since the list holds
                        // no duplicates. colcount therefore ends up as the number of valid values,
                        // and colsuccess lists them for the message.
                        foreach (DictionaryEntry colde in coltable)
                        {
                            for (int j = 0; j < collist.Length; j++)
                            {
                                if (colde.Value.ToString().ToUpper() == collist[j].ToString())
                                {
                                    colsuccess.Append(collist[j].ToString() + ",");
                                    colcount.Add(collist[j].ToString());
                                }
                            }
                        }
                        if (actcolcount > yMembercount)
                        {
                            sb.AppendLine("option.col 个数与 Y值的数量不相等,参数COL个数为:" + actcolcount + "    Y值的个数为:" + yMembercount);
                        }
                        // Example: col={"red","pink"} with two y series passes the count check (2
                        // is not above 2), but only RED matches, so 1 < 2 adds the "non-standard
                        // value" line listing "RED,".
                        if (colcount.Count < actcolcount)
                        {
                            sb.AppendLine("option.col  中有输入不规范的参数,其中规范的参数为: " + colsuccess.ToString());
                        }
                        break;
                    case "TYPE":
                        StringBuilder typesucess = new StringBuilder();
                        List<string> stylecount = new List<string>();
                        LuaInterface.LuaTable typetable = de.Value as LuaInterface.LuaTable;
                        int actcount = typetable.Values.Count;
                        // Same matching as COL, against stylelist. A Chinese label and its English
                        // keyword count as separate matches, but one value can only equal one of
                        // them.
                        foreach (DictionaryEntry typede in typetable)
                        {
                            for (int i = 0; i < stylelist.Length; i++)
                            {
                                if (typede.Value.ToString().ToUpper() == stylelist[i].ToString())
                                {
                                    typesucess.Append(stylelist[i].ToString() + ",");
                                    stylecount.Add(stylelist[i].ToString());
                                }
                            }
                        }
                        if (actcount > yMembercount)
                        {
                            sb.AppendLine("option.type个数与 Y值的数量不相等,参数TYPE个数为:" + actcount + "    Y值的个数为:" + yMembercount);
                        }
                        if (stylecount.Count < actcount)
                        {
                            sb.AppendLine("option.type 中有输入不规范的参数, 规范的参数为: " + typesucess.ToString());
                        }
                        break;
                    case "XLIM":
                        LuaInterface.LuaTable xlimtable = de.Value as LuaInterface.LuaTable;
                        int xlimcount = xlimtable.Values.Count;
                        // Exactly two entries (minimum and maximum) are required; one or three
                        // entries both add the message.
                        if (xlimcount != 2)
                        {
                            sb.AppendLine("option.xlim 中参数数量有误，请检查X范围参量是否有2个");
                        }
                        break;
                    case "YLIM":
                        LuaInterface.LuaTable ylimtable = de.Value as LuaInterface.LuaTable;
                        int ylimcount = ylimtable.Values.Count;
                        if (ylimcount != 2)
                        {
                            sb.AppendLine("option.ylim中参数数量有误，请检查Y范围参量是否有2个");
                        }
                        break;
                }

            }
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// Each call appends a complete new set of commands to m_Commands. The constructor already
        /// calls it once.
        /// </summary>
        public void Run()
        {
            CreateCommands();
        }
        /// <summary>
        /// Offers the text to each command in list order and stops at the first whose Exec returns
        /// true. Unmatched text is silently ignored.
        /// </summary>
        internal void ExecCommand(string cmd)
        {
            foreach (Command command in m_Commands)
            {
                if (command.Exec(cmd))
                    break;
            }
        }
        /// <summary>
        /// Unlike ExecCommand, this does not stop at the first match: every accepting command with
        /// a non-null ExeResult is printed to the console, and the method returns null in every
        /// case.
        /// </summary>
        internal object ExecCommand2(string cmd)
        {
            foreach (Command command in m_Commands)
            {
                if (command.Exec(cmd) && command.ExeResult != null)
                {
                    Console.Out.WriteLine(command.ExeResult);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the ExeResult of the first command that accepts the text, which may itself be
        /// null; it also returns null when no command accepts it.
        /// </summary>
        internal object ExecCommandWithResult(string cmd)
        {
            foreach (Command command in m_Commands)
            {
                if (command.Exec(cmd))
                {
                    return command.ExeResult;
                }
            }
            return null;
        }
        /// <summary>
        /// 由Lua调用启动调试器
        /// </summary>
        public void LuaDebugger()
        {
            Debugger.Enabled = true;
            Debugger.Stop();
        }

        /// <summary>
        /// Builds the strategy data folder next to the executable and creates it when missing:
        /// "data\" when there is no strategy GUID, otherwise "data\&lt;guid&gt;\". The returned
        /// path always ends with a backslash.
        /// </summary>
        public string GetStrategyConfigDataPath()
        {
            string path = Application.ExecutablePath;
            path = path.Substring(0, path.LastIndexOf("\\") + 1);
            // This local shadows the guid field; the value comes from MainForm through
            // GetStrategyGUID, not from the Guid property.
            string guid = GetStrategyGUID();
            if (guid == string.Empty)
            {
                path += "data\\";
            }
            else
            {
                path += "data\\" + guid + "\\";
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Blocking request through the data manager's synchronous call. The result string comes
        /// back through the out parameter, and the 100 ms sleep afterwards means each call takes at
        /// least that long on the calling thread.
        /// </summary>
        public string GetData(string requestString)
        {
            m_count++;
            string value = "";
            StrategyStudio.LuaMaker.DZHDataManager.GetInstance().SyncReqData(requestString, out value);
            Thread.Sleep(100);
            return value;
        }

        /// <summary>
        /// A non-empty callback subscribes: it creates a handler that remembers the callback name
        /// and the request id and registers it as a listener under that id. An empty callback
        /// unsubscribes a push string recorded earlier. The return value is the request id, or -1
        /// when nothing was registered or cancelled. Example: the first push request gets id 7 from
        /// AsyncReqData and is stored; the same string again returns 7 and adds a second handler on
        /// 7 without a new request.
        /// </summary>
        public int RegisterData(string requestString, string callBackFunction)
        {
            int id = -1;
            if (callBackFunction != string.Empty)
            {
                DZHDataHandler dataHandler = null;
                dataHandler = new DZHDataHandler(this, callBackFunction);
                // Locks the manager's listener dictionary for the whole lookup, request and
                // AddListener sequence. Another thread locking the same dictionary therefore
                // cannot see an id before its handler is attached.
                lock (StrategyStudio.LuaMaker.DZHDataManager.GetInstance().DZHDataListenerDic)
                {
                    if (requestString.IndexOf("type=dyna") >= 0 && requestString.IndexOf("response_times=-1") >= 0)
                    {
                        if (m_requestStringDic.ContainsKey(requestString))
                        {
                            // Only a positive stored id is reused; a zero or negative entry is
                            // treated like a missing one and a new request is made.
                            if (m_requestStringDic[requestString] > 0)
                            {
                                id = m_requestStringDic[requestString];

                                //重设回调函数的定时信息
                                dataHandler.RequestID = id;
                            }
                            else
                            {
                                id = StrategyStudio.LuaMaker.DZHDataManager.GetInstance().AsyncReqData(requestString);
                                //重设回调函数的定时信息
                                dataHandler.RequestID = id;

                                m_requestStringDic[requestString] = id;
                            }
                        }
                        else
                        {
                            id = StrategyStudio.LuaMaker.DZHDataManager.GetInstance().AsyncReqData(requestString);
                            //重设回调函数的定时信息
                            dataHandler.RequestID = id;
                            m_requestStringDic[requestString] = id;
                        }
                    }
                    else
                    {
                        // Requests that are not push requests are always issued anew and are not
                        // stored in m_requestStringDic unless they fail.
                        id = StrategyStudio.LuaMaker.DZHDataManager.GetInstance().AsyncReqData(requestString);
                        //重设回调函数的定时信息
                        dataHandler.RequestID = id;
                        // A negative id from AsyncReqData is cancelled and any stored mapping for
                        // the string is dropped, but the listener below is still added under that
                        // id.
                        if (id < 0)
                        {
                            StrategyStudio.LuaMaker.DZHDataManager.GetInstance().CancelReq(id);
                            m_requestStringDic.Remove(requestString);
                        }
                    }
                    StrategyStudio.LuaMaker.DZHDataManager.GetInstance().AddListener(id, dataHandler);
                }
            }
            //注销推送的情况
            else if (m_requestStringDic.ContainsKey(requestString))
            {
                id = m_requestStringDic[requestString];
                if (id > 0)
                {
                    StrategyStudio.LuaMaker.DZHDataManager.GetInstance().CancelReq(id);

                    m_requestStringDic.Remove(requestString);
                }
            }
            return id;
        }

        /// <summary>
        /// Cancels the request and then removes every request string mapped to that id. The keys
        /// are collected first because removing entries while enumerating a Dictionary throws
        /// InvalidOperationException.
        /// </summary>
        public void UnRegisterData(int requestID)
        {
            StrategyStudio.LuaMaker.DZHDataManager.GetInstance().CancelReq(requestID);

            List<string> tempList = new List<string>();
            foreach (KeyValuePair<string, int> requestString in m_requestStringDic)
            {
                if (requestString.Value == requestID)
                {
                    string requestkey = requestString.Key;
                    tempList.Add(requestkey);
                }
            }
            foreach (string requestStr in tempList)
            {
                m_requestStringDic.Remove(requestStr);
            }
        }
        /// <summary>
        /// Price subscription that always uses "_OnPrice" as the callback name, so a script using
        /// it needs a Lua function of that name. It returns the request id that StopPrice expects.
        /// </summary>
        public int StartPrice(string requestString)
        {
            m_count++;
            return RegisterData(requestString, "_OnPrice");
        }

        public void StopPrice(int requestID)
        {
            UnRegisterData(requestID);
        }

        /// <summary>
        /// Disposes nested tables depth-first and then the table itself. After this call the
        /// caller's LuaTable and its sub-tables are no longer usable. Errors whose message contains
        /// "线程" (thread) are dropped without logging.
        /// </summary>
        public void DisposeLuaTable(LuaInterface.LuaTable lt)
        {
            try
            {
                foreach (object o in lt.Values)
                {
                    if (o is LuaInterface.LuaTable)
                    {
                        this.DisposeLuaTable(o as LuaInterface.LuaTable);
                    }
                }
                lt.Dispose();
                lt = null;
            }
            catch (System.Exception ee)
            {
                if (!ee.Message.Contains("线程"))
                {
                    log.Error(ee);
                }
            }
        }

        /// <summary>
        /// 按指定名称创建一个循环
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="functions"></param>
        public void RegisterTimerByName(string name, string interval, string functions)
        {
            // Splits the function list on ';' and drops empty pieces, so "a;;b;" runs a and b. The
            // thread is a background thread, so it does not keep the process alive, and it starts
            // before it is recorded under the name. The interval stays a string until Loop parses
            // it.
            string[] function = functions.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(this.Loop);
            Thread loopThread = new Thread(threadStart);
            loopThread.IsBackground = true;
            loopThread.Start(new object[] { interval, function });
            // An existing name keeps its earlier threads, so two registrations under one name run
            // two independent loops and StopTimerByName stops both.
            if (threadDic.ContainsKey(name))
            {
                if (threadDic[name] != null)
                {
                    threadDic[name].Add(loopThread);
                }
            }
            else
            {
                List<Thread> threadList = new List<Thread>();
                threadList.Add(loopThread);
                threadDic[name] = threadList;
            }
        }

        /// <summary>
        /// Aborts every live thread registered under the name. The list stays in threadDic, so a
        /// later registration under the same name adds to the old, finished threads.
        /// </summary>
        public void StopTimerByName(string name)
        {
            if (threadDic != null)
            {
                if (threadDic.ContainsKey(name))
                {
                    List<Thread> threadList = threadDic[name];
                    if (threadList != null && threadList.Count > 0)
                    {
                        foreach (Thread thread in threadList)
                        {
                            if (thread != null && thread.IsAlive)
                            {
                                thread.Abort();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 此方法强制退出！
        /// </summary>
        public void StopAllTimer()
        {
            if (threadDic != null)
            {
                foreach (string name in threadDic.Keys)
                {
                    List<Thread> threadList = threadDic[name];
                    if (threadList != null && threadList.Count > 0)
                    {
                        foreach (Thread thread in threadList)
                        {
                            if (thread != null && thread.IsAlive)
                            {
                                thread.Abort();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread when posted by Loop. The packed pair is {name, null}; the null
        /// second slot reaches Execute as a null argument array, so ExecuteFunction calls the Lua
        /// function with no arguments.
        /// </summary>
        public void DoFunction(object obj)
        {
            object[] loop = obj as object[];
            Execute(loop[0].ToString(), loop[1] as string[]);
        }

        /// <summary>
        /// Timer body run on a background thread. Each tick posts one DoFunction call per function
        /// name to the main form and then sleeps for the interval in milliseconds. Because the
        /// posts are asynchronous, a slow Lua function does not delay the tick, but calls can pile
        /// up on the UI thread. Ticks are skipped while the form has no window handle. Abort from
        /// StopTimerByName lands in the catch as a ThreadAbortException and is logged.
        /// </summary>
        internal void Loop(object obj)
        {
            try
            {
                object[] loop = obj as object[];
                int intnterval = 1000;
                int.TryParse(loop[0].ToString(), out intnterval);
                while (loopFlag)
                {
                    string[] function = loop[1] as string[];
                    foreach (string fc in function)
                    {
                        if (MainForm.Instance.IsHandleCreated)
                        {
                            object[] fu = { fc, null };
                            MainForm.Instance.BeginInvoke(new DoFunctionDelegate(DoFunction), new object[] { fu });
                        }
                    }
                    System.Threading.Thread.Sleep(intnterval);
                }
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }


       

        #region execute

        /// <summary>
        /// True when ExecuteFunction returned a result array. Null, which covers script errors, a
        /// missing function, an empty name or a disposed VM, gives false.
        /// </summary>
        public bool Execute(string function, params object[] args)
        {
            object[] result = ExecuteFunction(function, args);
            if (result == null)
                return false;
            return true;
        }

        /// <summary>
        /// Single entry point for calling a global Lua function by name. It returns null for an
        /// empty name, a disposed VM, a missing function or any error, each handled here with a log
        /// entry or a message box. The lock is the shared MainForm.m_obj4LuaLock. Monitor locks are
        /// reentrant, so SubSendToUI, which already holds it, can call in here on the same thread.
        /// </summary>
        public object[] ExecuteFunction(string function, params object[] args)
        {
            try
            {
                if (function.Length <= 0)
                    return null;
                if (LuaVM.IsDisposed)
                    return null;
                lock (MainForm.m_obj4LuaLock)
                {
                    LuaFunction luaFunction = m_luaVM.GetFunction(function);
                    if (luaFunction == null)
                    {
                        log.Error("本地Lua策略执行出错，没有找到Lua方法：" + function);
                        return null;
                    }
                    if (args != null)
                        return luaFunction.Call(args);
                    return luaFunction.Call();
                }
            }
            catch (LuaScriptException exception)
            {
                log.Error(exception);
                if (exception.InnerException != null)
                {
                    log.Error(exception.InnerException);
                }
                bool result = false;
                int lineno = -1;
                if (exception.Message.ToString().Contains(":"))
                {
                    result = int.TryParse(exception.Message.ToString().Split(new char[] { ':' })[1], out lineno);
                }
                if (result)
                {
                    MessageBox.Show("第 " + lineno + " 行执行异常！\n错误原因：" + exception.Message.ToString().Split(new char[] { ':' })[2], "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("执行异常" + exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return null;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Lua脚本发生错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                log.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Both paths write on the UI thread. The first call queues InitializeSSLog, which builds
        /// the logger and writes this message. Later calls queue a plain Info write once the logger
        /// exists.
        /// </summary>
        public void WriteAplLog(string logString)
        {
            if (m_StrategyLog == null)
            {
                MainForm.Instance.BeginInvoke(new InitializeSSLogDelegate(InitializeSSLog), logString);
            }
            else
            {
                MainForm.Instance.BeginInvoke(new writeloginthreadDelegate(writloginthread), logString);
            }

        }

        private delegate void writeloginthreadDelegate(object obj);
        private void writloginthread(object obj)
        {
            m_StrategyLog.Info((string)obj);
        }

        /// <summary>
        /// Creates the strategy log in its own log4net repository, so its output stays out of the
        /// application's default configuration. The file is Logs\SS_Studio beside the executable,
        /// with the day appended in yyyyMMdd form plus ".log". Composite rolling starts a new file
        /// per day and per 20 MB, and MaxSizeRollBackups of -1 keeps every backup.
        /// </summary>
        private void InitializeSSLog(object obj)
        {
            string logPath = Application.ExecutablePath;
            logPath = logPath.Substring(0, logPath.LastIndexOf("\\") + 1) + "Logs\\SS_Studio";

            // Re-checked on the UI thread because several early WriteAplLog calls can each queue
            // an initialization, and CreateRepository fails when a repository named "SSRepository"
            // already exists.
            if (m_StrategyLog != null)
                return;
            var appender = new RollingFileAppender();
            appender.Layout = new log4net.Layout.PatternLayout("%d [%t] %-5p %c - %m%n") { Header = "\r\n----------------------header--------------------------\r\n", Footer = "\r\n----------------------footer--------------------------\r\n" };
            appender.File = logPath;
            appender.StaticLogFileName = false;
            appender.DatePattern = "\'.\'yyyyMMdd\'.log\'";
            appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
            appender.MaxSizeRollBackups = -1;
            appender.MaximumFileSize = "20MB";
            appender.AppendToFile = true;
            appender.Threshold = log4net.Core.Level.All;
            appender.ActivateOptions();

            var repository = LogManager.CreateRepository("SSRepository");
            log4net.Config.BasicConfigurator.Configure(repository, appender);
            m_StrategyLog = LogManager.GetLogger(repository.Name, "SSLog");
            m_StrategyLog.Info((string)obj);

        }

        #region ..交换数据触发接口
        /// <summary>
        /// 发送数据到UI触发Lua的某事件
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="obj"></param>
        public void SendToUIWithCond(string eventID, string condition, object obj)
        {
            DataTable dt = new DataTable();
            SubSendToUI(eventID, condition, obj, dt, null);
        }

        /// <summary>
        /// Returns the main form's GUID as text, or "" when none is set; GetStrategyConfigDataPath
        /// uses "" to pick the shared data folder.
        /// </summary>
        public string GetStrategyGUID()
        {
            if (MainForm.Instance.GUID != null)
            {
                return MainForm.Instance.GUID.ToString();
            }
            return "";
        }

        /// <summary>
        /// 发送数据到UI触发Lua的某事件
        /// </summary>
        /// <param name="eventid"></param>
        /// <param name="obj"></param>
        public void SendToUIScript(string eventid, object obj)
        {
            if (!(obj is LuaInterface.LuaTable))
            {
                MessageBox.Show("_SendToUIScript的第二个参数必须是 LuaTable!");
                return;
            }

            object[] ss = this.ExecuteFunction("serialize", obj);

            if (MainForm.Instance.GUID == "")
            {
                return;
            }

            if (ss == null || ss.Length <= 0)
            {
                MessageBox.Show("_SendToUIScript的第二个参数无法序列化!请检查参数。");
                return;
            }

            System.Data.DataTable dt = new System.Data.DataTable();
            // A string that starts with the serialized form `return {["obj"]` is shown as a hint
            // to load it back into a table instead of as raw text; see the string branch of
            // SubSendToUI.
            SubSendToUI(eventid, string.Empty, ss[0].ToString(), dt, null);

            if (MainForm.Instance.GUID != null && MainForm.Instance.GUID != "")
            {
                List<DTSStrategyHandle> dtsStrategyHandleList = CommonFunction.GetDTSStrategyHandleList(string.Empty, MainForm.Instance.GUID.ToString(), string.Empty, StartType.Client);
                if (dtsStrategyHandleList.Count > 0)
                {
                    DebugLuaVMProxyHandle.SendToSMWithDebugData(eventid, ss[0].ToString(), EventDataType.LuaTableScript);
                }
            }
        }

        /// <summary>
        /// 发送数据到UI触发Lua的某事件
        /// </summary>
        /// <param name="eventid"></param>
        /// <param name="obj"></param>
        public System.Data.DataTable SendToUIReturnTable(string eventid, object obj)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                SendToUIObj sendToUIObj = new SendToUIObj();
                sendToUIObj.ObjData = new object[] { eventid, string.Empty, obj, dt };
                SubSendToUI(eventid, string.Empty, obj, dt, sendToUIObj);
                dt = sendToUIObj.ObjData[3] as System.Data.DataTable;
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
            return dt;
        }

        /// <summary>
        /// 发送数据到UI触发Lua的某事件
        /// </summary>
        /// <param name="eventid"></param>
        /// <param name="obj"></param>
        public void SendToUI(string eventid, object obj)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                SendToUIObj sendToUIObj = new SendToUIObj();
                sendToUIObj.ObjData = new object[] { eventid, string.Empty, obj, dt };
                SubSendToUIInThread(sendToUIObj);
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }

        /// <summary>
        /// Unpacks the four slots in the order the callers fill them (event id, condition, data,
        /// table) and converts them without a completion object. It then forwards the filled table
        /// to SM when the current strategy has client DTS handles. Display is queued with
        /// BeginInvoke, so the forwarded table is the same instance the grid will show.
        /// </summary>
        private void SubSendToUIInThread(SendToUIObj sendToUIObj)
        {
            object obj = sendToUIObj.ObjData;
            if (obj != null)
            {
                string eventid = (obj as object[])[0] as string;
                string condition = (obj as object[])[1] as string;
                object objdata = (obj as object[])[2];
                System.Data.DataTable dt = (obj as object[])[3] as System.Data.DataTable;
                SubSendToUI(eventid, condition, objdata, dt, null);
                if (MainForm.Instance.GUID != null && MainForm.Instance.GUID != "")
                {
                    List<DTSStrategyHandle> dtsStrategyHandleList = CommonFunction.GetDTSStrategyHandleList(string.Empty, MainForm.Instance.GUID.ToString(), string.Empty, StartType.Client);
                    if (dtsStrategyHandleList.Count > 0)
                    {
                        DebugLuaVMProxyHandle.SendToSMWithDebugData(eventid, dt);
                    }
                }
            }
        }

        private delegate void RefreshUIDelegate(string eventid, DataTable dt);
        private delegate void DoFunctionDelegate(object obj);
        private delegate void showprocessDelegate(object obj);
        /// <summary>
        /// Converts a Lua value into dt while holding MainForm.m_obj4LuaLock, then either queues it
        /// for display or, for "_sysrtn", stores it in sendToUIObj. The progress bar moves 5, 10,
        /// then scaled steps, and reaches 100 through showprocess or RefreshUI. A table is
        /// classified into a layout: 0 for records or columns, 1 for an obj/indi set, 3 for an
        /// array. Each layout builds a different column set. Doubles, strings and booleans become a
        /// one-cell table; any other type leaves dt empty, and RefreshUI then shows the "no
        /// records" line.
        /// </summary>
        private void SubSendToUI(string eventid, string condition, object obj, System.Data.DataTable dt, SendToUIObj sendToUIObj)
        {
            lock (MainForm.m_obj4LuaLock)
            {
                showprocessDelegate showprocessDele = new showprocessDelegate(showprocess);
                if (MainForm.Instance.IsHandleCreated && !MainForm.Instance.IsDisposed)
                    MainForm.Instance.BeginInvoke(showprocessDele, new object[] { 5 });
                // Lets the queued progress update paint before the potentially long conversion
                // begins.
                System.Windows.Forms.Application.DoEvents();

                // A null value still produces a visible result: one column "行" with the text
                // "null", queued for display right away.
                if (obj == null)
                {
                    obj = "";
                    DataColumn dtc = new DataColumn();
                    dtc.ColumnName = "行";
                    dt.Columns.Add(dtc);
                    dt.Rows.Add(dt.NewRow());
                    dt.Rows[0]["行"] = "null";
                    beginRefreshUI(eventid, dt);
                    return;
                }
                //将对象转化为数据表格
                int typeval = 0;
                // Reduces the runtime type name to a short tag: LuaInterface.LuaTable becomes
                // "table", System.Double becomes "double" and System.String becomes "string". Only
                // "table" takes the conversion path.
                string myType = obj.GetType().ToString().Replace("LuaInterface.Lua", "").Replace("System.", "").ToLower();
                if (myType == "table")
                {
                    MainForm.Instance.BeginInvoke(showprocessDele, new object[] { 10 });
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                        lock (MelriRia.DataProxy_CLIWrapper.GetInstance().ObjToLock)
                        {
                        typeval = 0;
                        //将Lauatable表按key作为uicolumn加入到行中，决定类型并加入、赋值
                        Dictionary<string, string> LuaTableFieldsDic = new Dictionary<string, string>();
                        // The Lua helper _Sys_mypairsByKeys returns a table of the value's field
                        // names. Keys are read as positions ("1", "2", ...) and values as names,
                        // as the later lookups of ["1"] and ["2"] assume. A missing helper or an
                        // empty result ends the method with nothing shown.
                        object[] tglt = this.ExecuteFunction("_Sys_mypairsByKeys", obj as LuaTable);
                        if (tglt == null || tglt[0] == null)
                            return;

                        try
                        {
                            foreach (DictionaryEntry de in tglt[0] as LuaTable)
                            {
                                LuaTableFieldsDic.Add(de.Key.ToString(), de.Value.ToString());
                            }
                        }
                        catch (System.Exception se)
                        {
                            log.Error(se);
                            MessageBox.Show("读取luatable字段列表异常" + se.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        #region 判断是否包含obj和indi的特殊表型
                        //单一的子表形式，那么第1行强制adddate
                        if (LuaTableFieldsDic.ContainsValue("obj") && LuaTableFieldsDic.ContainsValue("indi"))
                        {
                            typeval = 1;
                        }
                        else
                        {
                            typeval = 0;
                        }

                        if (typeval == 0)
                        {
                            if (LuaTableFieldsDic.ContainsValue("obj") && LuaTableFieldsDic.Count == 2)
                            {
                                LuaTable subTable = (obj as LuaTable)[LuaTableFieldsDic["2"]] as LuaTable;
                                foreach (DictionaryEntry child in subTable)
                                {
                                    string typestr = child.Value.GetType().ToString();

                                    //判断table记录是否是子数据集
                                    if (typestr != "LuaInterface.LuaTable")
                                    {
                                        typeval = 0;
                                        break;
                                    }
                                    else
                                    {
                                        typeval = 1;
                                        break;

                                    }
                                }
                            }
                        }

                        int fsnethvecRow = 0; //防止过多数据造成的程序无响应
                        // More than 10 fields whose names all parse as integers mean an array-like
                        // table, shown as layout 3. The check stops at the first non-integer name,
                        // which falls back to 0, and otherwise after 101 names.
                        if (typeval == 0 && LuaTableFieldsDic.Count > 10)
                        {
                            foreach (KeyValuePair<string, string> fstrs in LuaTableFieldsDic)
                            {
                                string sstrs = fstrs.Value.ToString();
                                int it = 0;
                                if (int.TryParse(sstrs, out it))
                                {
                                    typeval = 3;
                                }
                                else
                                {
                                    typeval = 0;
                                    break;
                                }
                                fsnethvecRow++;
                                if (fsnethvecRow > 100)
                                {
                                    break;
                                }
                            }
                        }
                        #endregion
                        #region 子集信息表 特殊处理
                        // Builds rows from an obj/indi pair. obj maps an index into indi to a
                        // label. indi[1] supplies the field names, and each field of each indi
                        // entry is a list that becomes one row per element. The columns are {Key}
                        // (primary key), obj, subKey, and then one column per field.
                        if (typeval == 1) //obj是什么都是子表数据,book中返回数据是这种格式，必须单独处理
                        {
                            string bookField = "obj";
                            string bookfieldtype = string.Empty;
                            DataColumn dc1 = new DataColumn();
                            dc1.ColumnName = "{Key}";
                            dc1.DefaultValue = -1;
                            dt.Columns.Add(dc1);
                            dt.PrimaryKey = new DataColumn[] { dt.Columns["{Key}"] };


                            //记录名称列
                            DataColumn dc_bookks = new DataColumn();
                            dc_bookks.ColumnName = bookField;
                            dt.Columns.Add(dc_bookks);

                            DataColumn dc_newkey = new DataColumn();
                            dc_newkey.ColumnName = "subKey";
                            dt.Columns.Add(dc_newkey);
                            string tempKey = bookField; //特别说明第1列数据都为tempKey,table中数据也是tempKey
                            try
                            {
                                if ((obj as LuaTable)[tempKey] == null)
                                {
                                    bookfieldtype = (obj as LuaTable)[(object)int.Parse(tempKey)].GetType().ToString().Replace("LuaInterface.", "");
                                }
                                else
                                {
                                    bookfieldtype = (obj as LuaTable)[tempKey].GetType().ToString().Replace("LuaInterface.", "");
                                }
                            }
                            catch
                            {
                            }

                            if (bookfieldtype.ToString() == "LuaTable")
                            {
                                if ((obj as LuaTable)[tempKey] != null)
                                {
                                    //table[obj因素]键属性   
                                    LuaTable objLuatable = (obj as LuaTable)[tempKey] as LuaTable;
                                    LuaTable indiLuatable = (obj as LuaTable)[LuaTableFieldsDic["2"]] as LuaTable;

                                    if (objLuatable.Keys.Count > 0)
                                    {
                                        // Field names are re-read from the first indi entry,
                                        // replacing the top-level names. Only then can time and
                                        // date be moved to the front.
                                        object[] fieldsKeyVal = this.ExecuteFunction("_Sys_mypairsByKeys", indiLuatable[(object)1]);
                                        try
                                        {
                                            LuaTableFieldsDic.Clear();
                                            string timeStr = "";
                                            string dateStr = "";
                                            foreach (DictionaryEntry de in fieldsKeyVal[0] as LuaTable)
                                            {
                                                LuaTableFieldsDic.Add(de.Key.ToString(), de.Value.ToString());
                                                if (de.Value.ToString().ToLower() == "time")
                                                {
                                                    timeStr = de.Key.ToString();
                                                }
                                                if (de.Value.ToString().ToLower() == "date")
                                                {
                                                    dateStr = de.Key.ToString();
                                                }
                                            }

                                            // Moves a "time" field into position 1 and a "date"
                                            // field into position 1, or into 2 when time exists;
                                            // the field it displaces takes the old slot. Example:
                                            // {1:close,2:date,3:open,4:time} becomes
                                            // {1:time,2:date,3:open,4:close}. Column order follows
                                            // the order the keys were first added.
                                            if (timeStr != "")
                                            {
                                                LuaTableFieldsDic[timeStr] = LuaTableFieldsDic["1"];
                                                LuaTableFieldsDic["1"] = "time";
                                            }
                                            if (dateStr != "")
                                            {
                                                if (timeStr == "")
                                                {
                                                    LuaTableFieldsDic[dateStr] = LuaTableFieldsDic["1"];
                                                    LuaTableFieldsDic["1"] = "date";
                                                }
                                                else
                                                {
                                                    LuaTableFieldsDic[dateStr] = LuaTableFieldsDic["2"];
                                                    LuaTableFieldsDic["2"] = "date";
                                                }
                                            }
                                        }
                                        catch (System.Exception ee)
                                        {
                                            log.Error(ee);
                                            MessageBox.Show("读取luatable字段列表异常" + ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                    }

                                    int rowfirst = 0;
                                    int currow = 0;
                                    int prerow = 0;
                                    #region Add
                                    // Each obj entry opens a block of rows. The first field adds
                                    // one row per list element, with a running {Key}, the obj
                                    // label and the element key in subKey. Later fields write into
                                    // row prerow + key - 1. Example: the first block has 3
                                    // elements (rows 0-2), so in the second block prerow is 3 and
                                    // element key 2 lands on row 4.
                                    foreach (DictionaryEntry obje in objLuatable)
                                    {
                                        int ffcols = 0;
                                        prerow = currow;
                                        foreach (KeyValuePair<string, string> fields in LuaTableFieldsDic)
                                        {
                                            string fieldstype = fields.Value.ToString();
                                            string suk = fields.Key.ToString();
                                            string fcomkeystr = obje.Value.ToString(); //第2个KEY
                                            int indivalcount = int.Parse(obje.Key.ToString()); //indimypair 索引
                                            {
                                                //add column
                                                if (rowfirst == 0)
                                                {
                                                    // Columns are added only while processing the first
                                                    // obj entry, so every block must carry the same
                                                    // field names.
                                                    DataColumn dc2 = new DataColumn();
                                                    dc2.ColumnName = fieldstype.ToString();
                                                    dt.Columns.Add(dc2);
                                                }
                                                //add row                                        
                                                int rindex = 0;
                                                foreach (DictionaryEntry yobj in ((indiLuatable)[(object)indivalcount] as LuaTable)[fieldstype] as LuaTable)
                                                {
                                                    if (ffcols == 0)
                                                    {
                                                        dt.Rows.Add(dt.NewRow());
                                                        currow++;
                                                        dt.Rows[currow - 1]["{Key}"] = currow.ToString(); //不是必须的
                                                        dt.Rows[currow - 1][bookField] = fcomkeystr;
                                                        dt.Rows[currow - 1]["subKey"] = yobj.Key.ToString();
                                                    }
                                                    if (ffcols != 0)
                                                    {
                                                        //防止数据紊乱
                                                        if (rowfirst == 0)
                                                        {
                                                            rindex = int.Parse(yobj.Key.ToString()) - 1;
                                                        }
                                                        else
                                                        {
                                                            rindex = prerow + int.Parse(yobj.Key.ToString()) - 1;

                                                        }
                                                    }
                                                    else
                                                    {
                                                        rindex = currow - 1;
                                                    }

                                                    //防止数据紊乱
                                                    dt.Rows[rindex][fieldstype] = yobj.Value.ToString();
                                                }
                                                ffcols = 1;
                                            }
                                        }
                                        rowfirst = 1;
                                    }
                                    #endregion
                                    //删除处理时用的子集信息表 的标注信息
                                    dt.Columns.Remove("subKey");
                                }
                            }
                        }
                        #endregion
                        #region obj是数据

                        // Layout 0: one column per field and rows matched through the {Key}
                        // primary key. A scalar field goes into the single row created by the
                        // first field, so {name="x", price=3} becomes one row with columns name
                        // and price. A table field spreads over rows keyed by its inner keys, for
                        // example {open={10,11}, close={9,12}} gives rows 1 and 2 with open and
                        // close columns.
                        if (typeval == 0) //obj是数据
                        {
                            DataColumn dc = new DataColumn();
                            dc.ColumnName = "{Key}";
                            dc.DefaultValue = -1;
                            dt.Columns.Add(dc);
                            dt.PrimaryKey = new DataColumn[] { dt.Columns["{Key}"] };
                            int firstky = 0;
                            string fieldType = string.Empty;
                            int totalcnt = 0;
                            int ffc = 0;
                            foreach (KeyValuePair<string, string> kvp in LuaTableFieldsDic)
                            {
                                ffc++;

                                string suk = kvp.Value.ToString();
                                string jjkkyy = kvp.Key.ToString();
                                string tempKey = suk;

                                int ck = 0;

                                DataColumn dc1 = new DataColumn();
                                dc1.ColumnName = suk.ToString();
                                dt.Columns.Add(dc1);
                                int currow = 0;

                                try
                                {
                                    // Tries the field name as a string key first and falls back to
                                    // the numeric key, so array positions such as "1" reach t[1].
                                    // A failed lookup leaves fieldType as it was from the previous
                                    // field.
                                    if ((obj as LuaTable)[tempKey] == null)
                                    {
                                        fieldType = (obj as LuaTable)[(object)int.Parse(tempKey)].GetType().ToString().Replace("LuaInterface.", "");
                                    }
                                    else
                                    {
                                        fieldType = (obj as LuaTable)[tempKey].GetType().ToString().Replace("LuaInterface.", "");
                                    }
                                }
                                catch
                                {
                                }

                                #region .. 中部显示
                                if (fieldType.ToString() == "LuaTable")
                                {
                                    //...找出最大的key值
                                    int mKey = 0;

                                    LuaTable objLuatableK;
                                    if ((obj as LuaTable)[tempKey] == null)
                                    {
                                        mKey = int.Parse(tempKey);
                                        objLuatableK = (obj as LuaTable)[(object)mKey] as LuaTable;
                                    }
                                    else
                                    {
                                        objLuatableK = (obj as LuaTable)[tempKey] as LuaTable;
                                    }
                                    foreach (DictionaryEntry obje in objLuatableK)
                                    {
                                        if (firstky == 0)
                                        {
                                            dt.Rows.Add(dt.NewRow());
                                            dt.Rows[currow]["{Key}"] = obje.Key.ToString();
                                        }

                                        // dt.Rows.Contains searches by the primary key, so an
                                        // inner key missing from earlier fields gets its own new
                                        // row instead of overwriting a row.
                                        if (!dt.Rows.Contains(obje.Key.ToString()))
                                        {
                                            dt.Rows.Add(dt.NewRow());
                                            dt.Rows[dt.Rows.Count - 1]["{Key}"] = obje.Key.ToString();
                                            ck = 1;
                                        }

                                        //如果没有匹配的key存在，直接new一个row,只有第一列匹配并且不新增时才继续，否则新增==1
                                        if (ck == 0)
                                        {
                                            if (dt.Rows[currow]["{Key}"].ToString() != obje.Key.ToString())
                                            {
                                                ck = 1;
                                            }
                                        }
                                        // Once a key has been out of step, ck stays 1 for the rest
                                        // of this field, and each later entry finds its row by a
                                        // linear scan of {Key}.
                                        if (ck == 1)
                                        {
                                            //没有匹配的值，赋值
                                            for (int fmindex = 1; fmindex <= dt.Rows.Count; fmindex++)
                                            {
                                                if (dt.Rows[fmindex - 1]["{Key}"].ToString() == obje.Key.ToString())
                                                {
                                                    currow = fmindex - 1;
                                                    break;
                                                }
                                            }

                                        }
                                        if (dt.Rows[currow]["{Key}"].ToString() == obje.Key.ToString())
                                        {
                                            // Nested tables appear as "..." instead of their
                                            // contents.
                                            if (obje.Value.ToString() == "table")
                                            {
                                                dt.Rows[currow][tempKey] = "...";
                                            }
                                            else
                                            {
                                                dt.Rows[currow][tempKey] = obje.Value;
                                            }
                                        }
                                        currow++;
                                    }
                                }
                                #endregion
                                else
                                {
                                    if (firstky == 0)
                                    {
                                        dt.Rows.Add(dt.NewRow());
                                        dt.Rows[currow]["{Key}"] = jjkkyy;
                                    }

                                    //如果table中的
                                    if ((obj as LuaTable)[tempKey] == null)
                                    {
                                        dt.Rows[currow][tempKey] = ((obj as LuaTable)[(object)int.Parse(tempKey)]).ToString();
                                    }
                                    else
                                    {
                                        dt.Rows[currow][tempKey] = ((obj as LuaTable)[tempKey]).ToString();
                                    }
                                }
                                // Progress is only reported once the table exceeds 2000 rows. Each
                                // later field adds one step: with 50 fields and totalcnt 20 the
                                // bar shows 20*100/50+10 = 50, capped at 100.
                                if (dt.Rows.Count > 2000)
                                {
                                    totalcnt++;
                                    if (totalcnt == 1)
                                    {
                                        MainForm.Instance.HideBalloonTip();
                                    }
                                    int pv = totalcnt * 100 / LuaTableFieldsDic.Count + 10;
                                    if (pv >= 100)
                                    {
                                        pv = 100;
                                    }
                                    MainForm.Instance.BeginInvoke(showprocessDele, new object[] { pv });
                                }
                                firstky = 1;
                                //过滤太多数据
                                int fieldLimit = 499;
                                // Conversion stops after the 500th field, with a message that only
                                // part of the data is shown.
                                if (ffc > fieldLimit)
                                {
                                    MessageBox.Show("该数据不适合在表格中显示！程序只显示部分数据！\n完整数据请到监视中查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }

                            }

                        }

                        #endregion
                        #region obj 是通用信息的
                        // Layout 3 shows an array as rows of {KeyX} (element key) and {ValueX}
                        // (element value, or "..." for a nested table). An integer {Key} column is
                        // the primary key. Example: {10,20,30} gives three rows with KeyX 1, 2, 3
                        // and ValueX 10, 20, 30.
                        if (typeval == 3) //obj是什么都是通用信息
                        {
                            DataColumn dc = new DataColumn();
                            dc.ColumnName = "{Key}";
                            dc.DataType = System.Type.GetType("System.Int32");
                            dc.DefaultValue = -1;
                            dt.Columns.Add(dc);//比对字段
                            dt.PrimaryKey = new DataColumn[] { dt.Columns["{Key}"] };

                            DataColumn dc0 = new DataColumn();
                            dc0.ColumnName = "{KeyX}";
                            dc0.DefaultValue = "";
                            dt.Columns.Add(dc0);

                            DataColumn dc1 = new DataColumn();
                            dc1.ColumnName = "{ValueX}";
                            dc1.DefaultValue = "";
                            dt.Columns.Add(dc1);

                            string ckorder = null;
                            int rownum = 0;
                            foreach (System.Collections.DictionaryEntry tk in (obj as LuaTable))
                            {
                                try
                                {
                                    ckorder = tk.Value.GetType().Name.ToString();
                                }
                                catch
                                {
                                }


                                int rowcount = 0;

                                if (dt.Rows.Count == 0)
                                {
                                    dt.Rows.Add(dt.NewRow());
                                    dt.Rows[dt.Rows.Count - 1]["{Key}"] = dt.Rows.Count;

                                    rownum = int.Parse(tk.Key.ToString());
                                }
                                else
                                {
                                    rownum = int.Parse(dt.Rows[dt.Rows.Count - 1]["{KeyX}"].ToString());
                                }

                                for (int fmindex = 1; fmindex <= dt.Rows.Count; fmindex++)
                                {
                                    if (dt.Rows[fmindex - 1]["{Key}"].ToString() == tk.Key.ToString())
                                    {
                                        rowcount = fmindex - 1;
                                        break;
                                    }
                                }
                                if (rowcount == 0)
                                {
                                    // A new row is added for every key except "1" once the first
                                    // row holds a value; key "1" reuses the row created above.
                                    if (tk.Key.ToString() != "1" && !string.IsNullOrEmpty(dt.Rows[0]["{ValueX}"].ToString()))
                                    {
                                        dt.Rows.Add(dt.NewRow());
                                        rowcount = dt.Rows.Count - 1;

                                    }
                                    dt.Rows[dt.Rows.Count - 1]["{Key}"] = dt.Rows.Count;
                                    if (Convert.ToInt16(tk.Key.ToString()) > rownum)
                                    {
                                        rownum = Convert.ToInt16(tk.Key.ToString());
                                    }

                                }
                                dt.Rows[rowcount]["{KeyX}"] = tk.Key.ToString();
                                if (ckorder == "LuaTable")
                                {
                                    dt.Rows[rowcount]["{ValueX}"] = "...";
                                }
                                else
                                {
                                    dt.Rows[rowcount]["{ValueX}"] = tk.Value.ToString();
                                }
                            }
                        }
                        #endregion
                        }
                    }
                    catch (System.Exception ee)
                    {
                        if (!ee.Message.Contains("线程"))
                        {
                            log.Error(ee);
                            MessageBox.Show("执行异常" + ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    // The table and all nested tables are disposed after conversion, so the
                    // caller's LuaTable cannot be used after passing it here. The early returns
                    // inside the conversion skip this step.
                    if (myType == "table")
                    {
                        DisposeLuaTable(obj as LuaTable);
                    }
                }

                //处理文本或数值的情况
                if (obj.GetType().ToString() == "System.Double" || obj.GetType().ToString() == "System.String" || obj.GetType().ToString() == "System.Boolean")
                {
                    string origString = obj.ToString();
                    if (origString.Contains("return {[\"obj\"]"))
                    {
                        System.Data.DataColumn dc = new System.Data.DataColumn();
                        dc.ColumnName = eventid;
                        dt.Columns.Add(dc);
                        dt.Rows.Add(dt.NewRow());
                        dt.Rows[0][0] = "请转换为LuaTable后再显示！例如:lt=loadstring(string)()";
                    }
                    else
                    {
                        System.Data.DataColumn dc = new System.Data.DataColumn();
                        dc.ColumnName = eventid;
                        dt.Columns.Add(dc);
                        dt.Rows.Add(dt.NewRow());
                        dt.Rows[0][0] = obj.ToString();
                    }
                }
                // "_sysrtn" is the synchronous-return event used with SendToUIReturnTable: the
                // table is stored in slot 3 and not displayed, and the progress bar is closed here
                // because RefreshUI will not run.
                if (eventid == "_sysrtn")
                {
                    MainForm.Instance.BeginInvoke(showprocessDele, new object[] { 100 });
                    sendToUIObj.ObjData[3] = dt;
                }
                else
                {
                    beginRefreshUI(eventid, dt);
                }
            }
        }

        /// <summary>
        /// Queues RefreshUI on the UI thread. A failure to post, such as no window handle yet, is
        /// logged rather than thrown.
        /// </summary>
        private void beginRefreshUI(string eventid, DataTable dt)
        {
            try
            {
                RefreshUIDelegate refreshUIDele = new RefreshUIDelegate(RefreshUI);
                MainForm.Instance.BeginInvoke(refreshUIDele, new object[] { eventid, dt });
            }
            catch (System.Exception ee)
            {
                log.Error(ee);
            }
        }

        /// <summary>
        /// Queues a refresh under an empty event id, which RefreshUI shows as "main"; all errors
        /// are swallowed.
        /// </summary>
        private void showdataInThread(object indt)
        {
            try
            {
                string indlogname = "";
                System.Data.DataTable inddt = indt as System.Data.DataTable;
                RefreshUIDelegate refreshUIDele = new RefreshUIDelegate(RefreshUI);
                MainForm.Instance.BeginInvoke(refreshUIDele, new object[] { indlogname, inddt });
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs on the UI thread. Any value below 100 makes the bar visible and sets it, and 100
        /// hides it. The argument must be a boxed int, which every caller in this class passes.
        /// </summary>
        private void showprocess(object obj)
        {
            if (!MainForm.Instance.loadStateProcess.Visible)
            {
                MainForm.Instance.loadStateProcess.Visible = true;
            }
            if ((int)obj == 100)
            {
                MainForm.Instance.loadStateProcess.Visible = false;
            }
            MainForm.Instance.loadStateProcess.Value = (int)obj;
        }

        /// <summary>
        /// 从SM注册某事件函数到模块
        /// </summary>
        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            return 1;
        }

        /// <summary>
        /// 发送策略到SM触发某事件
        /// </summary>
        public string DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            return "投研平台不支持直接向DTSServer发消息!";
        }

        /// <summary>
        /// 控制SS
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
        }

        /// <summary>
        /// 发布消息到MQ
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="messageBody"></param>
        public void PublishEvent(string subject, string messageBody)
        {
            m_SMMessageHandler.PublishEvent(subject, messageBody);
        }

        public void SetEventHandler(string subject, string callBackFunction)
        {
            m_SMMessageHandler.SetEventHandler(subject, callBackFunction);
        }

        /// <summary>
        /// Asks Windows to trim the working set by passing -1 for both limits; the return value is
        /// not checked.
        /// </summary>
        public void SwapMemory()
        {
            IntPtr p = GetCurrentProcess();
            SetProcessWorkingSetSize(p, -1, -1);
            log.Debug("Call SwapMemory()");
        }
        /// <summary>
        /// 获取当前激活窗口的中部表格LuaTable对象，如果没有当前窗口，则返回null
        /// </summary>
        /// <returns></returns>
        public LuaMaker.EditorControls.MyLuaTable GetShowContentLuaTable(string eventid)
        {
            LuaMaker.EditorControls.MyLuaTable myLuaTable = null;
            bool ckHasLuaTableContent = false;
            LuaEditorControl luaEditorControl = GetCurrentLuaEditorControl();
            if (luaEditorControl is LuaEditorControl == false)
            {
                return null;
            }
            for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++)
            {
                Content ct = MainForm.Instance.dockingManager.Contents[i];
                if (ct.Control is LuaMaker.EditorControls.MyLuaTable)
                {
                    myLuaTable = ct.Control as LuaMaker.EditorControls.MyLuaTable;
                    if (myLuaTable.dgvmyLuaTable.DataSource == null)
                    {
                        ct.FullTitle = eventid;
                        if (eventid == "main")
                            ct.Title = "结果";
                        else
                            ct.Title = eventid;
                        ckHasLuaTableContent = true;

                        MainForm.Instance.dockingManager.ShowContent(ct);
                        ct.BringToFront();
                        break;
                    }
                    else
                    {
                        if (ct.Tag.ToString() == eventid || ct.FullTitle == eventid)
                        {
                            ckHasLuaTableContent = true;
                            MainForm.Instance.dockingManager.ShowContent(ct);
                            ct.BringToFront();
                            break;
                        }
                    }
                }
            }
            if (ckHasLuaTableContent)
            {
                return myLuaTable;
            }
            else
            {
                if (!ckHasLuaTableContent)
                {
                    luaEditorControl.AddLuaTableContent(eventid);//创建结果集
                    ckHasLuaTableContent = true;
                }
            }
            //只有创建了新的结果集才会运行如下语句
            for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++)
            {
                Content ct = MainForm.Instance.dockingManager.Contents[i];
                if (ct.Control is LuaMaker.EditorControls.MyLuaTable && ct.Tag.ToString() == eventid)
                {
                    myLuaTable = ct.Control as LuaMaker.EditorControls.MyLuaTable;
                    ckHasLuaTableContent = true;
                    MainForm.Instance.dockingManager.ShowContent(ct);
                    ct.BringToFront();
                    break;
                }
            }
            if (ckHasLuaTableContent)
            {
                return myLuaTable;
            }
            return myLuaTable;
        }

        /// <summary>
        /// Runs on the UI thread. An empty table gets a single "no matching records" cell, and an
        /// empty event id maps to "main". The table is bound to the grid found by
        /// GetShowContentLuaTable. Below 500 rows every column is auto-sized; larger tables only
        /// size columns 0, 1 and 2 to keep the refresh quick.
        /// </summary>
        private void RefreshUI(string eventid, DataTable dt)
        {
            if (dt.Rows.Count == 0)
            {
                if (dt.Columns.Count == 0)
                    dt.Columns.Add();
                dt.Rows.Add(dt.NewRow());
                dt.Rows[0][0] = "没有符合条件的记录";
            }
            MainForm.Instance.loadStateProcess.Visible = false;
            if (eventid == "")
            {
                eventid = "main";
            }
            LuaMaker.EditorControls.MyLuaTable ctThis = null;
            ctThis = GetShowContentLuaTable(eventid);
            if (ctThis != null)
            {
                ctThis.dgvmyLuaTable.DataSource = dt;
                ctThis.dgvmyLuaTable.Visible = true;
                ctThis.dgvmyLuaTable.AutoResizeColumn(0);
                if (dt.Rows.Count < 500)
                {
                    for (int fmindex = 1; fmindex < dt.Columns.Count; fmindex++)
                    {
                        ctThis.dgvmyLuaTable.AutoResizeColumn(fmindex);
                    }
                }
                else if (dt.Columns.Count >= 3)
                {
                    ctThis.dgvmyLuaTable.AutoResizeColumn(1);
                    ctThis.dgvmyLuaTable.AutoResizeColumn(2);
                }
                ctThis.dgvmyLuaTable.Refresh();
                //增加中文描述
                ctThis.SetColumnChsName();
            }

            // For "TestEvent" the table is also written as UTF-8 text to
            // MainForm.LuaTestResultTxt: a header of captions, then one line per row, with cells
            // separated by two spaces and nulls written as empty. An existing file is truncated
            // first so no old content remains.
            if ((!string.IsNullOrEmpty(eventid)) && (eventid == "TestEvent"))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();

                    //加载列头
                    foreach (DataColumn col in dt.Columns)
                    {
                        sb.Append(col.Caption + "  ");
                    }
                    sb.Append(Environment.NewLine);

                    //加载行
                    foreach (DataRow row in dt.Rows)
                    {
                        foreach (DataColumn col in dt.Columns)
                        {
                            string str = (row[col] == System.DBNull.Value) ? "" : row[col].ToString();
                            sb.Append(str + "  ");
                        }
                        sb.Append(Environment.NewLine);
                    }

                    byte[] bbyte = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    System.IO.FileMode flmode = System.IO.FileMode.OpenOrCreate;
                    if (File.Exists(MainForm.Instance.LuaTestResultTxt))
                    {
                        flmode = System.IO.FileMode.Truncate;
                    }
                    System.IO.FileStream fs = new System.IO.FileStream(MainForm.Instance.LuaTestResultTxt, flmode, System.IO.FileAccess.Write);
                    fs.Write(bbyte, 0, bbyte.Length);
                    fs.Close();
                }
                catch (Exception ee)
                {
                    log.Error(ee);
                }

            }

            // Status-bar update; any failure is ignored so it cannot undo the refresh.
            try
            {
                MainForm.Instance.ShowLineColumnLabel();
            }
            catch
            {
            }
        }
        #endregion

        #endregion

        #region 增加Dll
        /// <summary>
        /// Maps the CLR type name of a value coming out of Lua to its Lua type name, for example
        /// System.Double to "number" and LuaInterface.LuaTable to "table"; any other name gives "".
        /// </summary>
        internal string ChangeLuaValueType(string valueType)
        {
            switch (valueType)
            {
                case "System.String":
                    {
                        return "string";
                    }
                case "System.Double":
                    {
                        return "number";
                    }
                case "System.Boolean":
                    {
                        return "boolean";
                    }
                case "LuaInterface.LuaTable":
                    {
                        return "table";
                    }
                case "LuaInterface.LuaFunction":
                    {
                        return "function";
                    }
                case "LuaInterface.LuaUserData":
                    {
                        return "userData";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// The file name is resolved against the application's startup folder; the read itself and
        /// the default value handling are done by Tools.GetXmlItemValue.
        /// </summary>
        public string GetXmlFileItemValue(string xmlfilename, string key, string itemname, string defaultvalue)
        {
            string mypath = System.Windows.Forms.Application.StartupPath + "\\" + xmlfilename;
            return Tools.GetXmlItemValue(mypath, key, itemname, defaultvalue);
        }
        /// <summary>
        /// Same path rule as the getter; the result of Tools.SetXmlItemValue is passed through.
        /// </summary>
        public bool SetXmlFileItemValue(string xmlfilename, string key, string itemname, string invalue)
        {
            string mypath = System.Windows.Forms.Application.StartupPath + "\\" + xmlfilename;
            return Tools.SetXmlItemValue(mypath, key, itemname, invalue);
        }

        /// <summary>
        /// Recreates the global Lua table StrategyInfo, replacing any earlier one, and fills it
        /// from the strategy node for the current GUID. Null names, versions or paths become "".
        /// VersionID4L2C, UserID and UserName are always empty strings here.
        /// </summary>
        public LuaInterface.LuaTable GetStrategyInfo()
        {
            LuaVM.NewTable("StrategyInfo");
            LuaInterface.LuaTable tbl = LuaVM.GetTable("StrategyInfo");

            string strategyGUID = GetStrategyGUID();
            StrategyManager StrategyMgr = new StrategyManager();
            StrategyNode oNode = StrategyMgr.GetStrategyInfoByStrategyGuid(strategyGUID, true);
            string strategyName = oNode.StrategyName != null ? oNode.StrategyName : string.Empty;
            string versionID = oNode.Version != null ? oNode.Version : string.Empty;
            string versionID4L2C = "";
            string userID = "";
            string userName = "";

            string strategyPath = oNode.LuaFileName != null ? oNode.LuaFileName : string.Empty;

            tbl["StrategyGUID"] = strategyGUID;
            tbl["StrategyName"] = strategyName;
            tbl["VersionID4VMLua"] = versionID;
            tbl["VersionID4L2C"] = versionID4L2C;
            tbl["UserID"] = userID;
            tbl["UserName"] = userName;
            tbl["StrategyPath"] = strategyPath;

            return tbl;
        }
        #endregion

        /// <summary>
        /// Static helper that returns the editor control of the selected tab, or null when that tab
        /// holds another kind of control. Plot display and result grids depend on this to find
        /// their host.
        /// </summary>
        public static LuaEditorControl GetCurrentLuaEditorControl()
        {
            LuaEditorControl luaEditorControl = null;
            if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
            {
                luaEditorControl = MainForm.Instance.tabControl.SelectedTab.Control as LuaEditorControl;
            }
            return luaEditorControl;
        }

    }
}
