/*
 * Starts strategy S1001 of portfolio P1, opens its debug monitor through the bar's non-public
 * OpenDM and reads what the monitor's tab pages show. Both tests use the Session shared by the
 * "session" collection. Each test sets the two CallBackClass subjects before invoking OpenDM. Each
 * finds the single open DebugMonitorFrm, then closes it and stops S1001 in its finally, so the
 * next test again finds exactly one monitor.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using DebugMonitor.DMGui;
using LuaFrameWork;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>
    /// The debug monitor of a strategy on the strategy server, opened by the control bar of the
    /// logged-in session against the event server stand-in.
    /// </summary>
    [Collection("session")]
    public sealed class DebugMonitorTests
    {
        /// <summary>
        /// The collection's shared session; its Bar is the control bar whose OpenDM opens the
        /// monitor.
        /// </summary>
        private readonly Session session;

        public DebugMonitorTests(Session session)
        {
            this.session = session;
        }

        /// <summary>
        /// Reads the first control of a page of the monitor's single TabControl: for an
        /// ApllogPanel, the text of its private scintilla1 control, otherwise the control's own
        /// Text. The tests read page 0 as the run log, 1 as the error log, 2 as the code and 3 as
        /// the functions grid.
        /// </summary>
        private static string Text(DebugMonitorFrm dm, int page)
        {
            Control content = dm.Controls.OfType<TabControl>().Single().TabPages[page].Controls[0];
            return content is ApllogPanel ? Session.Get<Control>(content, "scintilla1").Text : content.Text;
        }

        [Fact]
        public void TheDebugMonitorShowsTheRunLogErrorLogCodeAndFunctionsOfAServerStrategy()
        {
            // S1001 runs and takes an in-event its event tables don't name.
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            var bean = new ControlSSInstance.ControlSSBean { InEventPortfolioID = "P1", InEventStrategyID = "S1001", InEventVersionID = "1", InEventEventID = "CancelOrder" };
            bean.InEventCharDic["Code"] = "600000";
            DataTable kept = new DataTable();
            var access = new DTSLoginHistoryTableAccess();
            // Polls up to 50 times, 100 ms apart, until a row for S1001 is found. The in-event is
            // sent again when i is 0, 10, 20, 30 and 40, that is about once a second.
            for (int i = 0; i < 50 && kept.Rows.Count == 0; i++, Thread.Sleep(100))
            {
                if (i % 10 == 0) ControlSSInstance.GetInstance().DealInEvent(bean);
                access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "select EventID from StandInInEventTable where StrategyID = 'S1001'", access.GetResultEventName(), kept);
            }

            // the subjects the launcher passes the bar (-C, -D) from its environment
            CallBackClass.SCSGUIEDIT_CALP_SUBJECT = "SCSGUIEDIT";
            CallBackClass.SCSMONITOR_CALP_SUBJECT = "SCSMONITOR";
            // as the strategy list asks the bar: client mode, portfolio, ID, strategy, public type, version, owner, charge, bounds
            session.Bar.GetType().GetMethod("OpenDM", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session.Bar, new object[] { "1,P1,S1001,S1001,0,1,demo,0,10,10,800,600" });
            // Single throws if a monitor from an earlier test is still open.
            DebugMonitorFrm dm = Application.OpenForms.OfType<DebugMonitorFrm>().Single();
            try
            {
                // Waits, through Dialogs.Pump, until the run log holds CancelOrder and the error
                // log and code pages are no longer empty.
                Tools.Tests.Dialogs.Pump(() => Text(dm, 0).Contains("CancelOrder") && Text(dm, 1) != "" && Text(dm, 2) != "");

                Assert.Equal("P1.S1001.1 running\nInEvent CancelOrder: Code=600000\n", Text(dm, 0));
                Assert.Equal("Unknown in-event CancelOrder: Code=600000\n", Text(dm, 1));
                // The code page begins with a //F1.CrossOver(1): header line and holds the
                // function's source.
                Assert.StartsWith("//F1.CrossOver(1):", Text(dm, 2));
                Assert.Contains("\nfunction CrossOver(a, b)", Text(dm, 2));

                // the run log panel's own button asks again
                ApllogPanel runLog = (ApllogPanel)dm.Controls.OfType<TabControl>().Single().TabPages[0].Controls[0];
                // Clicking the panel's private getLogBtn empties page 0 at once, as the next line
                // asserts, and the log then arrives again.
                Session.Get<Button>(runLog, "getLogBtn").PerformClick();
                Assert.Equal("", Text(dm, 0));
                Tools.Tests.Dialogs.Pump(() => Text(dm, 0) != "");
                Assert.Equal("P1.S1001.1 running\nInEvent CancelOrder: Code=600000\n", Text(dm, 0));

                // The toolbar's third item fills the functions grid on page 3.
                dm.Controls.OfType<ToolStrip>().Single().Items[2].PerformClick();
                DataGridView functions = (DataGridView)dm.Controls.OfType<TabControl>().Single().TabPages[3].Controls[0];
                // The grid's DataSource is a DataTable, and Single requires exactly one CrossOver
                // row. USED is compared as the string "1".
                DataRow crossOver = ((DataTable)functions.DataSource).Rows.Cast<DataRow>().Single(r => (string)r["FUNCTION_NAME"] == "CrossOver");
                Assert.Equal("1", crossOver["USED"]);
            }
            finally
            {
                dm.Close();
                CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
            }
        }

        [Fact]
        public void SavingTheRunLogOverAReadOnlyFileAsksFirstAndThenWritesTheLog()
        {
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            CallBackClass.SCSGUIEDIT_CALP_SUBJECT = "SCSGUIEDIT";
            CallBackClass.SCSMONITOR_CALP_SUBJECT = "SCSMONITOR";
            session.Bar.GetType().GetMethod("OpenDM", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session.Bar, new object[] { "1,P1,S1001,S1001,0,1,demo,0,10,10,800,600" });
            DebugMonitorFrm dm = Application.OpenForms.OfType<DebugMonitorFrm>().Single();
            // The file has a fixed name in the temp folder, and the finally removes it again.
            string file = Path.Combine(Path.GetTempPath(), "DebugMonitorTests_runlog.txt");
            try
            {
                Tools.Tests.Dialogs.Pump(() => Text(dm, 0) != "");
                File.WriteAllText(file, "old text\n");
                // The file is made read-only so that saving over it brings up a question first.
                File.SetAttributes(file, FileAttributes.ReadOnly);

                // 保存: the file dialog takes the file's name; the questions that follow are answered yes
                var questions = new System.Collections.Generic.List<string>();
                // Forms already handled are skipped, so each dialog is answered only once.
                var handled = new System.Collections.Generic.HashSet<Form>();
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                // all is declared null first so that the lambda can call itself: it yields every
                // control below c, depth first.
                all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                // Dialogs.While clicks the toolbar's second item (保存) and hands each form that
                // appears to this handler.
                Tools.Tests.Dialogs.While(() => dm.Controls.OfType<ToolStrip>().Single().Items[1].PerformClick(), f =>
                {
                    if (!handled.Add(f)) return false;
                    // The file dialog is recognised by its editable file-name ComboBox.
                    ComboBox name = all(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                    {
                        name.Text = file;
                        // The ampersand of a mnemonic is stripped before the text is compared with
                        // Save.
                        Button save = all(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save");
                        f.BeginInvoke((Action)save.PerformClick);   // after this handler, so the question it asks is handled too
                    }
                    else
                    {
                        // Any other form is taken as a question: its text is recorded and its
                        // AcceptButton is clicked.
                        questions.Add(Tools.Tests.Dialogs.Text(f));
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    return false;
                });

                Assert.Contains(questions, q => q.Contains("只读"));
                Assert.Contains("P1.S1001.1 running", File.ReadAllText(file));
                Assert.DoesNotContain("old text", File.ReadAllText(file));
            }
            finally
            {
                if (File.Exists(file))
                {
                    // The read-only attribute is cleared first, because File.Delete refuses a
                    // read-only file.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                dm.Close();
                CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
            }
        }
    }
}
