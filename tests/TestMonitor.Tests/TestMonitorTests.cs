/*
 * Exercises one test monitor shared through the Monitor fixture, which has already connected and
 * started strategy P1/S1001/1, so all tests act on the same form and log. Several tests call
 * RunBacktest, which starts the January 2024 backtest only the first time, then pump messages
 * until the status label reports the end of replay. Menu clicks hand each dialog they open to a
 * lambda that fills its controls and confirms. The tests then pump until the expected lines reach
 * the log. Tests that change handler state or the ini file restore it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork.TMControl;
using Xunit;

namespace TestMonitor.Tests
{
    public class TestMonitorTests : IClassFixture<Monitor>
    {
        private readonly Monitor monitor;

        public TestMonitorTests(Monitor monitor)
        {
            this.monitor = monitor;
        }

        [Fact]
        public void ConnectsToTheServersAndFollowsTheStartedBacktestToItsEnd()
        {
            Assert.Contains("连接SCS服务器成功", monitor.StartLog);
            monitor.RunBacktest();
            Assert.True(Monitor.Pump(() => monitor.Log.Contains("启动测试成功")));
            Label status = monitor.Find<Label>("testStatusLbl");
            // Pump returns false after 30 s, so each stage fails instead of hanging when it is not
            // reached. The replay text must name January 2024 to match the dates RunBacktest sets.
            Assert.True(Monitor.Pump(() => status.Text.Contains("行情回放中") && status.Text.Contains("2024年01月")));
            Assert.True(Monitor.Pump(() => status.Text.Contains("行情回放结束")));
            // Once replay has ended, the progress bar is expected at its full value of 100.
            Assert.Equal(100, monitor.Find<ProgressBar>("progressBar1").Value);
        }

        [Fact]
        public void AReplayedPriceTimePastTheEndDateShowsTheProgressAsFull()
        {
            // The backtest bean, status and local flag are saved so finally can restore them for
            // the other tests sharing the monitor.
            TMSystemDataHandler sdh = TestMonitorHandler.GetInstance().GetSystemDataHandler(monitor.Form.Guid);
            BTBean bean = sdh.BackTestBean;
            string status = sdh.BackTestStatus;
            bool local = sdh.IsLocalBackTest;
            try
            {
                sdh.BackTestBean = new BTBean { StartDate = "20240102", EndDate = "20240131" };
                sdh.IsLocalBackTest = true;
                sdh.BackTestStatus = "00";
                // A T03 message typed T04 is fed straight to the form with price time 20240201
                // 100000, one day past the end date 20240131. The bar is expected to show 100
                // rather than a value beyond it.
                monitor.Form.OnEventMessage(new LuaFrameWork.SSMessage.T03 { MessageType = "T04", Status = "01", PriceDateTime = "20240201 100000" });
                Assert.True(Monitor.Pump(() => monitor.Find<ProgressBar>("progressBar1").Value == 100));
            }
            finally
            {
                sdh.BackTestBean = bean;
                sdh.BackTestStatus = status;
                sdh.IsLocalBackTest = local;
            }
        }

        [Fact]
        public void TheReportWritesTheBacktestsThreeDataFilesAndOpensTheReport()
        {
            monitor.RunBacktest();
            Assert.True(Monitor.Pump(() => monitor.Find<Label>("testStatusLbl").Text.Contains("行情回放结束")));
            // The data files are looked for in the TestPosition folder from the monitor's config,
            // below the startup path.
            string dir = Path.Combine(Application.StartupPath, TMConfig.GetInstance().TestPosition);
            monitor.Menu("createReportTSMI", f => { });
            Assert.True(Monitor.Pump(() => monitor.Log.Contains("数据接收完毕")));
            Assert.Contains("打开报表:" + TMConfig.GetInstance().TestReport, monitor.Log);
            Assert.DoesNotContain("报表路径错误", monitor.Log);
            // Each file name joins strategy P1, S1001, version 1 and the backtest's date range.
            // The last position line must stamp the range's final day at 15:00:00.
            string[] positions = File.ReadAllLines(Path.Combine(dir, "pos.P1.S1001.1.20240102-20240131.dat"));
            Assert.StartsWith("20240131 15:00:00", positions.Last());
            Assert.True(File.ReadAllLines(Path.Combine(dir, "exec.P1.S1001.1.20240102-20240131.dat")).Length > 1);
            Assert.True(File.Exists(Path.Combine(dir, "submit.P1.S1001.1.20240102-20240131.dat")));
        }

        [Fact]
        public void SyncOfARangeWithoutPricesNamesTheMissingDays()
        {
            monitor.Menu("dataSysTSMI", dialog =>
            {
                // The pickers are found by name rather than by control order, so dates[0] is the
                // begin picker and dates[1] the end picker.
                var dates = dialog.Controls.Find("beginDTP", true).Concat(dialog.Controls.Find("endDTP", true)).Cast<DateTimePicker>().ToList();
                dates[0].Value = new DateTime(2024, 2, 1);
                // 1 and 2 February 2024 lie past the January prices, so the sync is expected to
                // fail and list both days in the log.
                dates[1].Value = new DateTime(2024, 2, 2);
                ((RadioButton)dialog.Controls.Find("testToFormalRB", true).Single()).Checked = true;
                ((Button)dialog.Controls.Find("confirmBtn", true).Single()).PerformClick();
            });
            Assert.True(Monitor.Pump(() => monitor.Log.Contains("失败文件列表：20240201,20240202")));
            Assert.Contains("同步数据失败", monitor.Log);
        }

        [Fact]
        public void TheConfigDialogKeepsAndWritesTheStatusInterval()
        {
            string ini = Path.Combine(Application.StartupPath, TMConfig.TESTMONITOR_FILE_NAME);
            string before = File.ReadAllText(ini);
            try
            {
                monitor.Menu("configTSMI", dialog =>
                {
                    // The test relies on control order: the third text box of the dialog holds the
                    // status interval.
                    dialog.Controls.OfType<TextBox>().ElementAt(2).Text = "1500";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                });
                Assert.Equal("1500", TMConfig.GetInstance().TimerInterval);
                Assert.Contains("PRICE_TIMER_INTERVAL=1500", File.ReadAllText(ini));
            }
            finally
            {
                // The ini text is restored whether or not the asserts pass, since later tests read
                // the same file.
                File.WriteAllText(ini, before);
            }
        }

        /// <summary>功能 → 清除打印 after a backtest's lines empties the list, and the next job's lines show in it.</summary>
        [Fact]
        public void ClearPrintEmptiesTheLogAndTheNextLinesShow()
        {
            monitor.RunBacktest();
            Assert.True(Monitor.Pump(() => monitor.Find<Label>("testStatusLbl").Text.Contains("行情回放结束")));
            Assert.NotEqual("", monitor.Log);
            // Clearing is checked right after the click without pumping, so the list is expected
            // to be empty at once.
            monitor.Menu("clearPrintTSMI", f => { });
            Assert.Equal("", monitor.Log);
            // A fresh report shows that new lines still reach the cleared list.
            monitor.Menu("createReportTSMI", f => { });
            Assert.True(Monitor.Pump(() => monitor.Log.Contains("数据接收完毕")));
        }
    }
}
