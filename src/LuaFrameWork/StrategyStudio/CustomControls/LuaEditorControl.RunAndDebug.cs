/*
 * Runs, steps through and stops Lua scripts from the editor using MainForm's shared Lua state and
 * debugger App, and tracks edits that may touch declarations. run_Click refuses restarts that come
 * too soon and runs while another tab is debugging. It copies the script to run into
 * MainForm.Instance.LuaScript and starts runlua on a background thread, which executes it under
 * MainForm.m_obj4LuaLock. stop_Click replaces that lock object, clears breakpoints, timers and
 * debug state, and queues the Lua state with its old lock so that RealDisposeLua can dispose it
 * later. The Scintilla handlers set m_hasModify4GetFunction or m_hasChangeLine4GetFunction when
 * inserted, deleted or current-line text matches the C_PREFIX patterns.
 */
using System;
using System.Windows.Forms;
using ScintillaNet;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Crownwood.DotNetMagic.Controls;
using DesignView.CustomControls;
using LuaMaker.EditorControls;
using LuaInterface;
using System.Data;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using DesignView;
using DesignView.Util;
using FunTextService;
using System.Text.RegularExpressions;
using StrategyStudio.MainForms;
using StrategyStudio.Common;
using StrategyStudio.LuaMaker.EditorControls;
using Crownwood.DotNetMagic.Docking;

namespace StrategyStudio.CustomControls
{
    public partial class LuaEditorControl : BaseControl
    {
        /// <summary>
        /// Resolves a require name to a .lua path by checking six candidate locations. Because each
        /// later existing file overwrites rlt, the lua root folder wins, then the current file's
        /// folder, then system, user, backtest and lualibs. It returns String.Empty when none
        /// exists.
        /// </summary>
        private String GetTrueRequireFileName(String luafname)
        {
            if (luafname.Contains("."))
            {
                // Module dots become path separators, so "pkg.mod" is looked up as "pkg\mod.lua".
                luafname = luafname.Replace(".", "\\");
            }
            // Candidate relative to the folder of the file open in this editor.
            String u = System.IO.Path.GetDirectoryName(LuaFileName) ;
            String u1 = u + "\\" + luafname + ".lua";

            String a = Application.StartupPath + "\\lua\\" + luafname + ".lua";
            String b = Application.StartupPath + "\\lua\\system\\" + luafname + ".lua";
            String c = Application.StartupPath + "\\lua\\user\\" + luafname + ".lua";
            String d = Application.StartupPath + "\\lua\\backtest\\" + luafname + ".lua";
            String e = Application.StartupPath + "\\lua\\lualibs\\" + luafname + ".lua";
            String rlt = String.Empty;

            if (System.IO.File.Exists(e) ) { rlt = e; }
            if (System.IO.File.Exists(d) ) { rlt = d; }
            if (System.IO.File.Exists(c) ) { rlt = c; }
            if (System.IO.File.Exists(b) ) { rlt = b; }
            if (System.IO.File.Exists(u1)) { rlt = u1; }
            if (System.IO.File.Exists(a) ) { rlt = a; }

            return rlt;
        }



        /// <summary>
        /// Starts a new run when no session is active (stop disabled). Otherwise it sends "r" to
        /// the debugger to continue the current session.
        /// </summary>
        public void run_Click(object sender, EventArgs e)
        {
       
            // Refuses a start within 500 ms of LastStopTime, the counterpart of stop_Click's 500
            // ms guard after LastRunTime.
            if ((DateTime.Now - LastStopTime).TotalMilliseconds <= 500)
            {
                MainForm.Instance.ShowBalloonTip("停止和启动间隔时间太短，请1秒后重试！");
                return;
            }

            // Returns silently when IsCanRunMatLab rejects the editor text.
            if (!ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.IsCanRunMatLab(m_scintillaControl.Text))
            {
                return;
            }

            #region 启动
            // The stop button is disabled only while no session is active, so this branch begins a
            // fresh run.
            if (stop.Enabled == false)
            {

                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in MainForm.Instance.tabControl.TabPages)
                {
                    // Aborts when MainForm records a debugging GUID and any editor tab has a
                    // non-null GUID that differs from it.
                    if (tp.Control is LuaEditorControl && MainForm.Instance.GUID != null && MainForm.Instance.GUID != "")
                    {
                        if ((tp.Control as LuaEditorControl).GUID != null && (tp.Control as LuaEditorControl).GUID.ToString() != MainForm.Instance.GUID)
                        {
                            MessageBox.Show("其它策略正在调试中！\n请首先切换到正在运行的策略，按F6停止调试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                run.ToolTipText = "运行到断点";
                subToolStrip_Lua.Refresh();

                // Reset here; it is set again below only if a visible function-test panel supplies
                // the script.
                isFxRun = false;
                // TheLua is used by the require call below, so InitLua must come before the panel
                // loop.
                MainForm.Instance.InitLua();
                stop.Enabled = stepinto.Enabled = stepout.Enabled = stepover.Enabled = addwatch.Enabled = true;
                MainForm.Instance.stopToolStripMenuItem.Enabled = stop.Enabled;
                MainForm.Instance.stepintoToolStripMenuItem.Enabled = stepinto.Enabled;
                MainForm.Instance.stepoutToolStripMenuItem.Enabled = stepout.Enabled;
                MainForm.Instance.stepoverToolStripMenuItem.Enabled = stepover.Enabled;

                LastRunTime = DateTime.Now;

                // The guid is created once per control and kept across runs; DelAllBreakPoint
                // matches tabs against it.
                if (guid == null)
                {
                    guid = System.Guid.NewGuid().ToString("N");
                }
                MainForm.Instance.PrepareDebugLua("1");
                MainForm.Instance.Cursor = Cursors.WaitCursor;

                #region 运行编辑器代码
                //如果第一个执行功能测试，则
                for (int i = 0; i < m_dockingManager.Contents.Count; i++)
                {
                    // For each visible FuncExecutionControl, the current file is loaded first with
                    // require of its base name, e.g. C:\s\strat.lua gives require("strat"). The
                    // panel's text then becomes the script to run.
                    Crownwood.DotNetMagic.Docking.Content ctt = (Crownwood.DotNetMagic.Docking.Content)m_dockingManager.Contents[i];
                    if (ctt.Control is FuncExecutionControl && ctt.Visible == true)
                    {
                        Scintilla tbox = ((FuncExecutionControl)ctt.Control).txtLuaScript;
                        string luascript = tbox.Text;
                        string requirestr = "require(\"" + Path.GetFileNameWithoutExtension(LuaFileName) + "\")";
                        try
                        {
                            MainForm.Instance.TheLua.DoString(requirestr);
                        }
                        catch (LuaScriptException luaex)
                        {
                            // A failing require is reported, but the panel script is still queued
                            // and isFxRun is still set.
                            ShowLuaScriptException(luaex);
                        }

                        MainForm.Instance.LuaScript = luascript;
                        isFxRun = true;
                    }
                }
                if (!isFxRun)
                {
                    // A non-empty selection runs alone. StartLine records where the selection
                    // begins so ShowLuaScriptException can map chunk line numbers back to document
                    // lines.
                    if (m_scintillaControl.Selection.Text.Length > 0)
                    {
                        MainForm.Instance.StartLine = m_scintillaControl.Selection.Range.StartingLine.Number;
                        MainForm.Instance.Range = m_scintillaControl.Selection.Range;
                        MainForm.Instance.LuaScript = m_scintillaControl.Selection.Text;
                    }
                    else
                    {
                        // Whole-document runs use offset 0, so chunk lines map directly onto
                        // document lines.
                        MainForm.Instance.StartLine = 0;
                        MainForm.Instance.LuaScript = m_scintillaControl.Text;
                    }
                }
                #endregion

                // The script runs off the UI thread. IsBackground keeps the thread from holding
                // the process open at exit.
                Thread t2 = new Thread(runlua);
                t2.IsBackground = true;
                t2.Start();

            }
            else
            {
                // An active session is resumed with the same "r" command that runlua sends after
                // DoString.
                MainForm.Instance.App.ExecCommand("r");
            }
            #endregion

            // Reached by both branches, so the wait cursor set on start is always cleared.
            MainForm.Instance.Cursor = Cursors.Default;
            System.GC.Collect();
        }
    
        /// <summary>
        /// Worker-thread body. It holds the current lock object for the whole DoString, so
        /// RealDisposeLua, locking the same object, cannot dispose the state mid-run. Because this
        /// thread is not the UI thread, errors are marshalled back with BeginInvoke: Lua errors go
        /// to ShowLuaScriptException and any other exception is logged. An empty script is skipped.
        /// </summary>
        private void runlua()
        {
            try
            {
                // The field is read once at entry. If stop_Click swaps in a new object later, this
                // thread keeps holding the old one until DoString returns.
                lock (MainForm.m_obj4LuaLock)
                {
                    if (MainForm.Instance.LuaScript != "")
                    {
                        MainForm.Instance.TheLua.DoString(MainForm.Instance.LuaScript);
                        // After the script returns, the debugger is disabled before the "r"
                        // command is sent.
                        MainForm.Instance.App.Debugger.Enabled = false;
                        MainForm.Instance.App.ExecCommand("r");
                    }
                }
            }
            catch (LuaScriptException luaex)
            {
                ShowLuaScriptExceptionDelegate deleg = ShowLuaScriptException;
                MainForm.Instance.BeginInvoke(deleg, new object[] { luaex });
            }
            catch (Exception ex)
            {
                MainForm.Instance.BeginInvoke(new writeloglogDelegate(writeloglog), new object[] { ex });
            }
        }

        /// <summary>
        /// BeginInvoke target so exceptions caught on the worker thread are logged from the UI
        /// thread.
        /// </summary>
        private void writeloglog(object obj)
        {
            log.Error(obj);
        }

        private void ShowLuaScriptException(Exception ex1)
        {
            if (ex1.InnerException != null)
            {
                // The inner exception is logged asynchronously, before the message box blocks.
                MainForm.Instance.BeginInvoke(new writeloglogDelegate(writeloglog), new object[] { ex1.InnerException });
            }
            bool isParse = false;
            int outLine = -1;

            if (ex1.Message.ToString().Contains(":"))
            {
                isParse = int.TryParse(ex1.Message.ToString().Split(new char[] { ':' })[1], out outLine);
            }
            if (isParse)
            {
                // StartLine is -1 after stop_Click, so negative offsets are clamped to 0.
                int docLine = outLine - 1 + (MainForm.Instance.StartLine > 0 ? MainForm.Instance.StartLine : 0);
                // Marks and selects the failing line in the active editor before the message box
                // appears.
                GetCurrentScintillaControl().DocumentHandler.Current.SetCurrentStepLine(docLine);
                GetCurrentScintillaControl().Lines[docLine].Select();

                MessageBox.Show("第 " + (docLine + 1) + " 行执行异常！\n错误原因：" + ex1.Message.ToString().Split(new char[] { ':' })[2], "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("执行异常" + ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tears down the debug session. It clears breakpoints, markers and docked panels, resets
        /// MainForm's debug state, and queues the Lua state for deferred disposal instead of
        /// disposing it here.
        /// </summary>
        public void stop_Click(object sender, EventArgs e)
        {
           
            // A stop within 500 ms of LastRunTime is refused.
            TimeSpan times = DateTime.Now - LastRunTime;
            // The caret position is saved now and restored after the docked panels are removed.
            int CurrentPos = m_scintillaControl.NativeInterface.GetCurrentPos();
            if (times.TotalMilliseconds <= 500)
            {
                MainForm.Instance.ShowBalloonTip("停止和启动间隔时间太短，请1秒后重试！");
                return;
            }
            // Replaces the lock object instead of waiting on it. A runlua thread still holding the
            // old object does not block the new one. The old object is kept so RealDisposeLua can
            // lock it before disposing the state that ran under it.
            object oldLuaLock = MainForm.m_obj4LuaLock;
            MainForm.m_obj4LuaLock = new object();
            // Clears the current-step marker in this editor.
            m_scintillaControl.DocumentHandler.Current.SetCurrentStepLine(0);
            run.Enabled = true;
            stop.Enabled = stepinto.Enabled = stepout.Enabled = stepover.Enabled = addwatch.Enabled = false;
            MainForm.Instance.stopToolStripMenuItem.Enabled = stop.Enabled;
            MainForm.Instance.stepintoToolStripMenuItem.Enabled = stepinto.Enabled;
            MainForm.Instance.stepoutToolStripMenuItem.Enabled = stepout.Enabled;
            MainForm.Instance.stepoverToolStripMenuItem.Enabled = stepover.Enabled;

            run.ToolTipText = "直接运行 F5 !如需开启编辑器调试功能，请加入 LuaDebugger();如果策略中包含require语句必须放在最后一个require后面,Require语句不能被调试！";
            subToolStrip_Lua.Refresh();

            #region 删断点
            // Runs before the App null check; DelAllBreakPoint returns through its own catch if
            // the breakpoint query throws.
            DelAllBreakPoint();
            #endregion
            #region 停参数
            // With no App, the method returns here: MainForm's debug fields, the Lua state queue
            // and LastStopTime are left untouched.
            if (MainForm.Instance.App == null) return;
            try
            {
                // Stops timers and waits up to 2 s for m_Event4Lua before cancelling requests. A
                // timeout is ignored, and an exception is logged without ending the tear-down.
                MainForm.Instance.App.StopAllTimer();
                MainForm.m_Event4Lua.WaitOne(2000, false);
                MainForm.Instance.App.CancelAllReq();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // guid1 comes from the sender when it is an editor control, otherwise from the
            // selected tab. It only decides whether SetToolButtonEnabled runs.
            String guid1 = String.Empty;
            if (sender != null)
            {
                if (sender is LuaEditorControl)
                {
                    LuaEditorControl lec = sender as LuaEditorControl;
                    guid1 = lec.GUID;
                }
                else
                {
                    if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
                    {
                        LuaEditorControl lec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
                        guid1 = lec.GUID;
                    }
                }
            }
            else if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
            {
                LuaEditorControl lec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
                guid1 = lec.GUID;
            }
             
            #endregion
            // Every docked content except FuncExecutionControl panels is removed. i-- keeps the
            // index on the item that shifted into the removed slot. Kept panels get their step
            // marker cleared.
            for (int i = 0; i < m_dockingManager.Contents.Count; i++)
            {
                Crownwood.DotNetMagic.Docking.Content ctt = (Crownwood.DotNetMagic.Docking.Content)m_dockingManager.Contents[i];
                if (!(ctt.Control is FuncExecutionControl))
                {
                    m_dockingManager.Contents.Remove(ctt);
                    i--;
                }
                if (ctt.Control is FuncExecutionControl)
                {
                    ((FuncExecutionControl)ctt.Control).txtLuaScript.DocumentHandler.Current.SetCurrentStepLine(0);
                }
            }

            // IsInit "0" makes ScintillaControl_MarginClick refuse breakpoint edits. StartLine -1
            // is clamped to 0 by ShowLuaScriptException.
            MainForm.Instance.IsDebuging = 0;
            MainForm.Instance.DebugLuaFileName = "";
            MainForm.Instance.IsInit = "0";
            MainForm.Instance.LuaScript = "";
            MainForm.Instance.Range = null;
            MainForm.Instance.StartLine = -1;
            if (guid1 != "")
            {
                SetToolButtonEnabled();
            }
            // Clearing GUID lets run_Click's other-strategy check pass on the next start.
            MainForm.Instance.GUID = "";
            MainForm.Instance.AutoHideAllFind(true);
            MainForm.Instance.myLuaTable.RefreshtLuaTable();
            MainForm.Instance.myLuaDebugLocalVars.RefreshtlvLocalVars();
            MainForm.Instance.myLuaDebugCallBack.RefreshCallBackVars();

            // Removes MyLuaTable panels from MainForm's docking manager, with the same i-- index
            // adjustment.
            for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++)
            {
                Crownwood.DotNetMagic.Docking.Content ctt = (Crownwood.DotNetMagic.Docking.Content)MainForm.Instance.dockingManager.Contents[i];
                if (ctt.Control is MyLuaTable)
                {
                    MainForm.Instance.dockingManager.Contents.Remove(ctt);
                    i--;
                }
            }
            // A saved position of 0 is not restored.
            if (CurrentPos > 0)
                m_scintillaControl.CurrentPos = CurrentPos;

            try
            {
                // The state is not disposed here. It is queued together with the lock object it
                // ran under, and TheLua is cleared, so disposal waits for any runlua still inside
                // DoString.
                if (MainForm.Instance.TheLua != null && !MainForm.Instance.TheLua.IsDisposed)
                {
                    MainForm.Instance.App.SMMsgHandler.Dispose();
                    m_LuaLockMap[MainForm.Instance.TheLua] = oldLuaLock;
                    m_ToDisposedLuaQueue.Enqueue(MainForm.Instance.TheLua);
                    MainForm.Instance.TheLua = null;
                }
                // Set only when the block above does not throw; otherwise run_Click's 500 ms guard
                // still measures from the previous stop.
                LastStopTime = System.DateTime.Now;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
            MainForm.Instance.loadStateProcess.Value = 0;
            MainForm.Instance.loadStateProcess.Visible = false;
            MainForm.Instance.HideBalloonTip();
            MainForm.Instance.ShowLineColumnLabel();
            System.GC.Collect();
            StartParseThread();
        }


        /// <summary>
        /// Maps each queued Lua state to the lock object that was current while it ran. stop_Click
        /// adds entries and RealDisposeLua removes them.
        /// </summary>
        private Dictionary<Lua, object> m_LuaLockMap = new Dictionary<Lua, object>();

        /// <summary>
        /// Returns the same queue instance that stop_Click fills and RealDisposeLua drains.
        /// </summary>
        public Queue<Lua> ToDisposedLuaQueue
        {
            get { return m_ToDisposedLuaQueue; }
        }

        /// <summary>
        /// Disposes at most one queued Lua state per call, under the lua lock it ran with. A null
        /// entry is dequeued and dropped.
        /// </summary>
        public void RealDisposeLua()
        {


            if (ToDisposedLuaQueue.Count > 0)
            {
                
                try
                {
                    Lua theLu = ToDisposedLuaQueue.Dequeue();
                    if (theLu == null)
                        return;

                    object luaLock;
                    // States queued without a map entry fall back to the lock object current at
                    // disposal time.
                    if (m_LuaLockMap.TryGetValue(theLu, out luaLock))
                        m_LuaLockMap.Remove(theLu);
                    else
                        luaLock = MainForm.m_obj4LuaLock;

                    // Waits here until a runlua thread still executing under this lock returns
                    // from DoString.
                    lock (luaLock)
                    {
                        log.Info("MainForm.Instance.TheLua.Dispose()");
                        theLu.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // The state has already been dequeued, so a failed Dispose is logged and not
                    // retried.
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Compared with DateTime.Now by the 500 ms guards in run_Click and stop_Click.
        /// </summary>
        public DateTime LastStopTime
        {
            get { return m_LastStopTime; }
            set { m_LastStopTime = value; }
        }

        public DateTime LastRunTime
        {
            get { return m_LastRunTime; }
            set { m_LastRunTime = value; }
        }


        /// <summary>
        /// Each step handler forwards one command string to the debugger App: "si", "so" or "st",
        /// matching its handler name.
        /// </summary>
        public void stepinto_Click(object sender, EventArgs e)
        {
            MainForm.Instance.App.ExecCommand("si");
        }
        public void stepover_Click(object sender, EventArgs e)
        {
            MainForm.Instance.App.ExecCommand("so");
        }
        public void stepout_Click(object sender, EventArgs e)
        {
            MainForm.Instance.App.ExecCommand("st");
        }
        /// <summary>
        /// Inserts a function chosen in WizardForm at the caret of the selected tab and records its
        /// category in the registry.
        /// </summary>
        public void debugrun_Click(object sender, System.EventArgs e)
        {
            LuaEditorControl cec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
            Scintilla curSinlta = cec.GetCurrentScintillaControl();
            int a = curSinlta.CurrentPos;
            String Word = curSinlta.GetWordFromPosition(a);
            // Refuses insertion while the caret word is "require", compared case-insensitively.
            if (Word.ToLower() == "require")
            {
                String te = "不要在require前面，插入函数 !";
                MessageBox.Show(te, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A missing registry value becomes "" before it is passed to the wizard.
            String recentFunctionCategory = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "RecentFunctionCategory");
            if (string.IsNullOrEmpty(recentFunctionCategory))
            {
                recentFunctionCategory = "";
            }
            FunTextService.WizardForm fm = new WizardForm(recentFunctionCategory, GlobalVariables.MainFormHandle);
            fm.ShowDialog(this);
            // A cancelled or empty choice inserts nothing; the new line below is added only after
            // this check.
            String str = fm.FunctionMorphology;
            if (str == null || str == string.Empty || str == "")
                return;
            
            

            curSinlta.Commands.Execute(BindableCommand.NewLine);
            String ssss = "LAPI";
            // A result of the form category|text is split on '|'. "Foo|Bar(1)" calls
            // AddRequireFile("Foo"), inserts "Bar(1)" and stores "Foo". Without '|', "LAPI" is
            // stored. Text after a second '|' is dropped.
            if (str.Contains("|"))
            {
                ssss = str.Split(new char[] { '|' })[0];
                str = str.Split(new char[] { '|' })[1];
                AddRequireFile(ssss);
            }

            if (String.IsNullOrEmpty(str))
            {
                return;
            }
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.WriteRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "RecentFunctionCategory", ssss);
            // The TextChanged handler is called directly before the insertion.
            cec.scintillaNetControl1_TextChanged(null, null);
            // In Scintilla, position -1 inserts at the caret.
            curSinlta.InsertText(-1, str);
            curSinlta.Focus();

        }

        /// <summary>
        /// Asks the debugger ("lb") for breakpoint lines and removes each with "rb" in the tab
        /// whose GUID equals this control's guid. Markers 0-2 and highlights are cleared only when
        /// the query returns a non-empty List&lt;int&gt;.
        /// </summary>
        public void DelAllBreakPoint()
        {
            #region 查找所有的断点
            Object obj = null;

            try
            {
                obj = MainForm.Instance.App.ExecCommandWithResult("lb");
            }
            catch (Exception)
            {
                // obj is still null whenever the query throws, so this always returns.
                if (obj == null) return;
            }
            
            if (obj is List<int>)
            {
                List<int> list = obj as List<int>;
                if (list.Count > 0)
                {
                    foreach (Crownwood.DotNetMagic.Controls.TabPage tp in MainForm.Instance.tabControl.TabPages)
                    {
                        if (tp.Control is LuaEditorControl && (tp.Control as LuaEditorControl).GUID == guid)
                        {

                            for (int j = 0; j < list.Count; j++)
                            {
                                // For the file being debugged, breakpoints are removed by the
                                // chunk source name; any other file uses the debugger's current
                                // shortsrc.
                                String fileName = Path.GetFileNameWithoutExtension((tp.Control as LuaEditorControl).m_LuaFileName);
                                if (fileName == Path.GetFileNameWithoutExtension(MainForm.Instance.DebugLuaFileName))
                                {
                                    MainForm.Instance.App.ExecCommand("rb '[string \"chunk\"]' " + list[j].ToString());
                                }
                                else
                                {
                                    MainForm.Instance.App.ExecCommand("rb '" + String.Format("{0}", MainForm.Instance.App.LuaDebugAtStop.shortsrc.ToString()) + "' " + list[j].ToString());
                                }
                                
                            }
                            (tp.Control as LuaEditorControl).m_scintillaControl.Markers.DeleteAll(2);
                            (tp.Control as LuaEditorControl).m_scintillaControl.Markers.DeleteAll(1);
                            (tp.Control as LuaEditorControl).m_scintillaControl.Markers.DeleteAll(0);
                            (tp.Control as LuaEditorControl).m_scintillaControl.FindReplace.ClearAllHighlights();
                        }
                    }
                }
            }
            #endregion
        }
         
        /// <summary>
        /// Records this editor's file as the debug target, then calls PrepareDebugLua("0") and
        /// refreshes the locals and callback panels.
        /// </summary>
        private void StartLua()
        {
            MainForm.Instance.DebugLuaFileName = LuaFileName;

            MainForm.Instance.PrepareDebugLua("0");

            MainForm.Instance.myLuaDebugLocalVars.RefreshtlvLocalVars();
            MainForm.Instance.myLuaDebugCallBack.RefreshCallBackVars();
        }

        /// <summary>
        /// 刷新所有监视项、当前位置局部变量
        /// </summary>
        public void refreshLocalVarsAndWatchItems()
        {
            // Asks the debugger for locals ("lv") before rebinding the panel.
            MainForm.Instance.App.ExecCommand("lv");
            MainForm.Instance.m_luaEditorControl.Focus();
            MainForm.Instance.BindLocalVars();
        }

        /// <summary>
        /// Watches the word at the caret of the selected tab, showing the locals panel first.
        /// </summary>
        private void addwatch_Click(object sender, EventArgs e)
        {
            LuaEditorControl lec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
            String varname = lec.ScintillaControl.GetWordFromPosition(lec.ScintillaControl.CurrentPos);
            MainForm.Instance.ShowMyLuaDebugLocalVars();
            MainForm.Instance.GetValue2(varname);
        }
        
        /// <summary>
        /// Saves through the normal save path first, then rewrites the selected tab's file as
        /// UTF-8.
        /// </summary>
        private void utf_8_save_Click(object sender, EventArgs e)
        {
            tsmiSaveClick();
            String sFileName = (MainForm.Instance.tabControl.SelectedTab.Control as LuaEditorControl).LuaFileName;
            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.utf8save(sFileName,false);            
            MessageBox.Show("策略已经成功的保存为UTF-8编码格式！\n完整路径：" + sFileName, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region Scintilla事件
 
        private void ScintillaControl_MarginClick(object sender, MarginClickEventArgs e)
        {
            LuaEditorControl lec = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
            Scintilla s = null;
            s = GetCurrentScintillaControl();
            // Converts the marker number to its bit mask: marker 1 gives 2. A negative number
            // gives a fraction, e.g. 2^-1 = 0.5, which casts to 0 and returns.
            int marginNumber = (int)Math.Pow(2, e.ToggleMarkerNumber);
            if (marginNumber == 0)
            {
                return;
            }
            // Breakpoints can be toggled only in the tab being debugged, and only after
            // initialisation.
            if (lec.GUID != MainForm.Instance.GUID)
            {
                MainForm.Instance.ShowBalloonTip(2000, "当前策略不是调试状态！不能动态添加断点！");
                return;
            }
            if (MainForm.Instance.IsInit == "0" || MainForm.Instance.IsInit == null)
            {
                MainForm.Instance.ShowBalloonTip(2000, "当前策略不是调试状态！不能动态添加断点！");
                return;
            }
            // Only marker 1 (mask 2) toggles breakpoints; other margins are ignored.
            if (marginNumber == 2)
            {
                // A breakpoint is added when the clicked line lacks the mask bit and removed when
                // it has it.
                bool isAdd = !((e.Line.GetMarkerMask() & marginNumber) == marginNumber);
                 
                List<Range> li = new List<Range>();
                for (int i = 0; i < s.Lines.Count; i++)
                {
                    int marginNumber1 = s.Lines[i].GetMarkerMask();
                    if (marginNumber1 == 2)
                    {
                        li.Add(s.Lines[i].Range);
                    }
                }
                if (isAdd)
                {
                    li.Add(s.Lines[e.Line.Number].Range);
                }
                else
                {
                    li.Remove(s.Lines[e.Line.Number].Range);
                }
                s.FindReplace.ClearAllHighlights();

                String shortsrc = String.Empty;
                // Nothing is sent when the debugger has no current source.
                if (String.IsNullOrEmpty(MainForm.Instance.App.LuaDebugAtStop.shortsrc)) return;

                // An empty shortsrc is sent for the function-test box, for the chunk source, and
                // for the debug file itself outside a function-test run; any other source sends
                // its name.
                if (IsFxRun && s.Name == "txtLuaScript") //功能测试框
                {
                    shortsrc = "";
                }
                else
                {
                    shortsrc = String.Format("{0}", MainForm.Instance.App.LuaDebugAtStop.shortsrc.ToString());
                    if (shortsrc == "[string \"chunk\"]") //系统测试框
                    {
                        shortsrc = "";
                    }
                }
                if (shortsrc == Path.GetFileNameWithoutExtension(MainForm.Instance.DebugLuaFileName) && !isFxRun)
                {
                    shortsrc = "";
                }
                MainForm.Instance.AddOrDelBreakpoint(isAdd, e.Line, shortsrc);
                s.Focus();

                // Both cases leave the caret on the line after the clicked one; removal visits the
                // clicked line first.
                if (isAdd)
                {
                    s.GoTo.Line(e.Line.Number + 1);
                }
                else
                {
                    s.GoTo.Line(e.Line.Number);
                    s.GoTo.Line(e.Line.Number + 1);
                }
                s.Focus();
            }
        }
        /// <summary>
        /// Once m_hasModify4GetFunction is set, nothing more is checked. Otherwise a non-blank
        /// selection is tested directly. With no selection, the caret line is tested with tabs
        /// expanded to the tab width so the column from GetColumn indexes it. Example: tab width 4,
        /// line "\tx=1", caret after x: column 5, text "    x=1", Substring(4,1) = "x", so the line
        /// is tested.
        /// </summary>
        private void m_scintillaControl_BeforeTextDelete(object sender, TextModifiedEventArgs e)
        {
            if (!m_hasModify4GetFunction)
            {
                Range curr = ((Scintilla)sender).Selection.Range;
                if (curr != null && !string.IsNullOrEmpty(curr.Text.Trim()))
                {
                    if (string.IsNullOrEmpty(CurPosFuncName))
                    {
                        m_hasModify4GetFunction = isChkhasModify4GetFunction(curr.Text);
                    }
                    else
                    {
                        m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(curr.Text);
                    }
                }
                else
                {
                    string linetext = ((Scintilla)sender).Lines[curr.StartingLine.Number].Text.Replace("\r\n", "").Replace("\t", "".PadLeft(((Scintilla)sender).NativeInterface.GetTabWidth(), ' '));
                    int curColumn = ((Scintilla)sender).NativeInterface.GetColumn(((Scintilla)sender).NativeInterface.GetCurrentPos());
                    // Column 0 means the deletion touches the line start, so the flag is set
                    // without testing.
                    if (curColumn > 0)
                    {
                        if (linetext.Length == 0) return;
                        string c = linetext.Substring(curColumn - 1, 1);
                        if (!string.IsNullOrEmpty(c.Trim()))
                        {
                            // Empty CurPosFuncName sets m_hasModify4GetFunction; otherwise
                            // m_hasChangeLine4GetFunction is set.
                            if (string.IsNullOrEmpty(CurPosFuncName))
                            {
                                m_hasModify4GetFunction = isChkhasModify4GetFunction(linetext);
                            }
                            else
                            {
                                m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(linetext);
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(CurPosFuncName))
                        {
                            m_hasModify4GetFunction = true;
                        }
                        else
                        {
                            m_hasChangeLine4GetFunction = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tests the text about to be inserted, using the same choice of flag as the delete
        /// handler.
        /// </summary>
        private void m_scintillaControl_BeforeTextInsert(object sender, TextModifiedEventArgs e)
        {
            if (!m_hasModify4GetFunction)
            {
                if (string.IsNullOrEmpty(CurPosFuncName))
                {
                    m_hasModify4GetFunction = isChkhasModify4GetFunction(e.Text);
                }
                else
                {
                    m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(e.Text);
                }
            }
        }

        /// <summary>
        /// Returns true if any of the seven patterns matches, multiline and case-insensitive, and
        /// false for null or empty text. If a regex throws, it returns true, so the text counts as
        /// modified.
        /// </summary>
        private bool isChkhasModify4GetFunction(string lcstr)
        {
            try
            {
                if (!string.IsNullOrEmpty(lcstr))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_BRIEFDES, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_PARA, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_MORPHOLOGY, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_Require, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_GlobalVar, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_Module, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        || System.Text.RegularExpressions.Regex.Match(lcstr, C_PREFIX_LocalVar, RegexOptions.Multiline | RegexOptions.IgnoreCase).Success
                        )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch { }
            return true;
        }

        private void m_scintillaControl_TextChanged(object sender, System.EventArgs e)
        {
            // The first change after loading text leaves save and undo disabled, clears isModified
            // and sets m_hasModify4GetFunction.
            if (IsInitialLuaText == true)
            {
                this.saveToolStripButton.Enabled = false;
                isModified = false;
                this.undoToolStripButton.Enabled = false;
                // m_scintillaControl is re-pointed at the selected tab's editor on every change.
                m_scintillaControl = ((LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control).ScintillaControl;
                ScintillaControltext = m_scintillaControl.Text;
                m_hasModify4GetFunction = true;
            }
            else
            {
                this.saveToolStripButton.Enabled = true;
                m_scintillaControl = ((LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control).ScintillaControl;
                ScintillaControltext = m_scintillaControl.Text;
                isModified = true;
                if (!autoComplementList.Visible)
                {
                    if (!m_hasModify4GetFunction)
                    {
                        String curLnStr = m_scintillaControl.Lines.Current.Text.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                        if (!string.IsNullOrEmpty(curLnStr))
                        {
                            if (!m_hasModify4GetFunction)
                            {
                                try
                                {
                                    // Unlike isChkhasModify4GetFunction, these matches are
                                    // case-sensitive and not multiline. A match records the caret
                                    // line in oldline.
                                    if (System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_BRIEFDES).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_PARA).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_MORPHOLOGY).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_Require).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_GlobalVar).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_Module).Success
                               || System.Text.RegularExpressions.Regex.Match(curLnStr, C_PREFIX_LocalVar).Success
                               )
                                    {
                                        oldline = m_scintillaControl.NativeInterface.LineFromPosition(m_scintillaControl.NativeInterface.GetCurrentPos());
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            // Without a tab title this returns before IsInitialLuaText is cleared, so the next
            // change is still treated as initial.
            if (tabPage == null || string.IsNullOrEmpty(tabPage.Title)) return;
            // The modified marker "*" is appended only once.
            if (IsInitialLuaText == false && !tabPage.Title.Contains("*"))
            {
                tabPage.Title += "*";
            }
            // Only the first change after loading is treated as initial; later changes count as
            // edits.
            IsInitialLuaText = false;
            updateUndoRedo();
            ShowLineCoumnNumber();
        }

        public void tsmiSaveClick()
        {
         
            // Gives external callers the save path without event arguments; utf_8_save_Click uses
            // it before re-encoding.
            tsmiSave_Click(null, null);
        }
         

        #endregion
    }
}
