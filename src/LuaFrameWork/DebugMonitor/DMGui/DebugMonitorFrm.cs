/*
 * Builds a tabbed window showing one strategy's run log, error log, code and function list,
 * fetched from the strategy server through DMTools. Each request carries this window's handle, and
 * replies come back through the ISCSEventListener callback, matched by that handle and applied on
 * the UI thread with BeginInvoke. The window registers for its reply IDs in the constructor and,
 * when it closes, unregisters and removes the strategy's data handler. The function tab joins the
 * server's function table with the functions parsed from the shown code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.Messages;
using LuaFrameWork.SCSMessage;
using ScintillaNet;

namespace DebugMonitor.DMGui
{
    /// <summary>
    /// The debug monitor of a strategy on the strategy server: its run log (G51/G52), error log
    /// (G53/G54) and code (G55/G56), and the strategies' function list with the functions the
    /// code defines. Replies are taken when they name this window or one of its log panels in their ReserveString.
    /// </summary>
    public class DebugMonitorFrm : Form, ISCSEventListener
    {
        /// <summary>
        /// A function of the strategy code: its name and version ("name(version)" in the code).
        /// </summary>
        public class FunctionInfo
        {
            public string functionName = string.Empty;
            public string functionVersion = string.Empty;
        }

        /// <summary>
        /// The same list drives registration and removal, so each listener added is also taken off
        /// on close.
        /// </summary>
        private static readonly string[] replyIDs = { "G52", "G54", "G56" };
        /// <summary>
        /// Key of this strategy's handler in DebugMonitorHandler, also passed to DMTools and both
        /// log panels.
        /// </summary>
        private readonly string guid;
        private readonly DMTools tools;
        private readonly TabControl tabs = new TabControl();
        private readonly ApllogPanel runLog = new ApllogPanel();
        private readonly ApllogPanel errorLog = new ApllogPanel();
        private readonly Scintilla code = new Scintilla();
        private readonly DataGridView functions = new DataGridView();
        /// <summary>
        /// Cleared and refilled from the code text on every ShowFunctions call.
        /// </summary>
        private readonly Dictionary<string, FunctionInfo> functionDic = new Dictionary<string, FunctionInfo>();

        public DebugMonitorFrm(string guid)
        {
            this.guid = guid;
            this.tools = new DMTools(guid);
            DMSystemDataHandler sdh = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid);
            // A guid with no handler gives the title "DM - " alone.
            this.Text = "DM - " + (sdh != null ? sdh.StrategyName : string.Empty);
            this.Size = new System.Drawing.Size(800, 600);

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add("刷新", null, delegate { RequestAll(); });
            toolStrip.Items.Add("保存", null, delegate { SaveCurrent(); });
            toolStrip.Items.Add("函数列表", null, delegate { ShowFunctions(); });

            runLog.InitForm(guid);
            errorLog.InitForm(guid);
            // The code tab is only changed by G55 replies.
            code.ReadOnly = true;
            code.Multiline = true;
            code.ScrollBars = ScrollBars.Both;
            functions.ReadOnly = true;
            functions.AllowUserToAddRows = false;
            AddPage("运行日志", runLog);
            AddPage("错误日志", errorLog);
            AddPage("代码", code);
            AddPage("函数列表", functions);
            tabs.Dock = DockStyle.Fill;
            this.Controls.Add(tabs);
            this.Controls.Add(toolStrip);

            // Listening starts before the handle exists; OnSCSEventMessage drops messages until
            // IsHandleCreated is true.
            foreach (string reply in replyIDs)
            {
                CallBackClass.AddSCSListener(reply, this);
            }
            // Requests wait for Shown because RequestAll sends this.Handle, which replies are
            // matched against.
            this.Shown += delegate { RequestAll(); };
            this.FormClosed += delegate
            {
                foreach (string reply in replyIDs)
                {
                    CallBackClass.RemoveSCSListener(reply, this);
                }
                DebugMonitorHandler.GetInstance().DicSystemDataHandler.Remove(guid);
            };
        }

        private void AddPage(string title, Control content)
        {
            TabPage page = new TabPage(title);
            // Fill makes each content control take the whole tab page.
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Asks the server for the run log, the error log and the code.
        /// </summary>
        public void RequestAll()
        {
            // This handle string comes back at the end of each reply's ReserveString, which lets
            // OnSCSEventMessage tell this window's replies from other monitors'.
            string handle = this.Handle.ToString();
            tools.GetAplLog(handle);
            tools.GetErrLog(handle);
            tools.GetSSCode(handle);
        }

        private void SaveCurrent()
        {
            // AddPage puts exactly one control on each page, so Controls[0] is its content; the
            // function grid matches neither branch and is not saved.
            Control content = tabs.SelectedTab.Controls[0];
            if (content is ApllogPanel)
            {
                tools.saveToFile(this, ((ApllogPanel)content).scintilla1);
            }
            else if (content is Scintilla)
            {
                tools.saveToFile(this, (Scintilla)content);
            }
        }

        private void ShowFunctions()
        {
            // A null table still leaves the grid bound to null and switches to the function tab.
            DataTable table = tools.GetAllFunctionInfo();
            functionDic.Clear();
            // Functions are found only once a G55 reply has put code in the code tab.
            tools.AnalyzeFunctions(code.Text, functionDic);
            // USED is added once; later calls reuse it and overwrite matched rows.
            if (table != null && !table.Columns.Contains("USED"))
            {
                table.Columns.Add("USED");
            }
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // If several parsed functions share a row's name, the last one enumerated sets
                    // USED.
                    foreach (FunctionInfo info in functionDic.Values)
                    {
                        if (table.Columns.Contains("FUNCTION_NAME") && info.functionName == row["FUNCTION_NAME"].ToString())
                        {
                            row["USED"] = info.functionVersion;
                        }
                    }
                }
            }
            functions.DataSource = table;
            // Index 3 is the function list, the fourth page added by the constructor.
            tabs.SelectedIndex = 3;
        }

        /// <summary>
        /// The window's place and strategy, for the control bar's saved layout.
        /// </summary>
        public string GetFormLayout()
        {
            DMSystemDataHandler sdh = DebugMonitorHandler.GetInstance().GetSystemDataHandler(guid);
            // Gives e.g. <Form
            // name="DM"><X>10</X><Y>20</Y><W>800</W><H>600</H><Tab>…</Tab></Form>; Tab appears
            // only when a handler exists.
            StringBuilder sb = new StringBuilder("<Form name=\"DM\">");
            sb.Append("<X>" + Location.X + "</X><Y>" + Location.Y + "</Y>");
            sb.Append("<W>" + Width + "</W><H>" + Height + "</H>");
            if (sdh != null)
            {
                sb.Append("<Tab><PID>" + sdh.PortfolioID + "</PID><SID>" + sdh.StrategyID + "</SID><VID>" + sdh.VersionID + "</VID>");
                // Escape turns characters such as & and < in the name into entities.
                sb.Append("<StrategyName>" + System.Security.SecurityElement.Escape(sdh.StrategyName) + "</StrategyName></Tab>");
            }
            sb.Append("</Form>");
            return sb.ToString();
        }

        public void OnSCSEventMessage(SCSBaseMessage scsBaseMsg)
        {
            // BeginInvoke needs a live handle, so messages before creation or after disposal are
            // dropped.
            if (scsBaseMsg == null || this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            // A null ReserveString becomes empty, matches no handle suffix and is ignored.
            string reserve = scsBaseMsg.ReserveString ?? string.Empty;
            // The log panels' own refresh buttons ask under the panel's handle.
            if (!reserve.EndsWith("_" + this.Handle.ToString()) && !reserve.EndsWith("_" + runLog.Handle.ToString()) && !reserve.EndsWith("_" + errorLog.Handle.ToString()))
            {
                return;
            }
            // Details is read now, before the delegate runs later on the UI thread.
            string text = scsBaseMsg.Details ?? string.Empty;
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // The message type picks the target: G51 the run log, G53 the error log, G55 the
                // code; any other type passes the handle check but changes nothing.
                if (scsBaseMsg is G51)
                {
                    runLog.setLog(text);
                }
                else if (scsBaseMsg is G53)
                {
                    errorLog.setLog(text);
                }
                else if (scsBaseMsg is G55)
                {
                    code.Text = text;
                }
            }));
        }

        public void OnSCSEventMessage(string strategyID, string xmlDoc)
        {
        }

        public void OnSCSEventMessage(string userID, string strategyID, string version, string content)
        {
        }
    }
}
