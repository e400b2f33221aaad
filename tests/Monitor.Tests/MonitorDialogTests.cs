/*
 * Runs the monitor on the shipped layout through ServerMonitor, then opens the dialogs reached
 * from its menus, its chart's table and its status bar. It also drives the workspace directly,
 * checking what each dialog shows and what its buttons change. The constructor blocks until the
 * workspace registered under the monitor's Guid has its Main sub, which the tests reach through
 * BaseForm.GetDialogWorkSpace. Find here looks once without waiting, and All walks a control tree
 * depth-first so nested controls can be found by type.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>S1001's monitor with its shipped layout: the dialogs its menus, its chart's table and its status bar open.</summary>
    public sealed class MonitorDialogTests : ServerMonitor
    {
        public MonitorDialogTests() : base(S1001ChartMenuTests.ShippedLayout(), "shipped")
        {
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic.ContainsKey("Main"));
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Each control is followed by its own descendants before its next sibling; the root itself
        /// is not included.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        [Fact]
        public void TheChartTablesSortSortsItsRowsByTheChosenColumnBothWaysAndShowsTheChoiceAgain()
        {
            // The chart is found by type anywhere in the Main sub's Chart panel, and exactly one
            // must exist.
            CustomStockChart chart = All(BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Chart"]).OfType<CustomStockChart>().Single();
            // Waits for more than 20 records, so the sort has something to reorder.
            MonitorTests.WaitFor(() => chart.axStockChartX.RecordCount > 20);
            Point at = new Point(chart.axStockChartX.Width / 3, chart.axStockChartX.Height / 3);
            ChartMenuTests.Click(chart.axStockChartX, at, 0);   // the pointer on the K-line, as S1001ChartMenuTests opens the menu
            // The menu is then shown at the same point, and 表格显示 opens the table view held by the
            // MainForm.
            chart.ContextMenuStrip.Show(chart.axStockChartX, at);
            chart.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "表格显示").PerformClick();
            CustomerTableViewDialog table = ((MainForm)BaseForm.GetDialogWorkSpace(monitor.Guid).FormInstance).customerTableViewDialog;
            // The first pass sorts descending; the second sorts ascending, reusing the choice the
            // first pass made.
            foreach (bool ascending in new[] { false, true })
            {
                table.dgvTableView.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "排序").PerformClick();
                CustomerSortDialog sort = Application.OpenForms.OfType<CustomerSortDialog>().Single();
                CheckedListBox sortBy = Find<CheckedListBox>(sort, "clbBeReady");
                if (ascending)   // the choice made before shows under 排序列, unticked (descending)
                    Assert.Equal("High False", string.Join(",", sortBy.Items.Cast<DataGridViewColumn>().Select(c => c.Name)) + " " + sortBy.GetItemChecked(0));
                else
                {
                    // The first pass moves High from the waiting list to the sort list and leaves
                    // it unticked.
                    Find<ListBox>(sort, "lstPreparative").SelectedItem = table.dgvTableView.Columns["High"];
                    Find<Button>(sort, "btnToRight").PerformClick();
                }
                // Unticked sorts descending and ticked ascending, as the check below confirms.
                sortBy.SetItemChecked(0, ascending);
                Find<Button>(sort, "btnSubmit").PerformClick();
                // Submitting must close the sort dialog.
                Assert.True(sort.IsDisposed);

                // All rows' High values, read in shown order, must equal the same values sorted
                // the chosen way.
                double[] highs = table.dgvTableView.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells["High"].Value)).ToArray();
                Assert.Equal(ascending ? highs.OrderBy(h => h) : highs.OrderByDescending(h => h), highs);
            }
        }

        [Fact]
        public void ThePanelsTabHidesAnUntickedPanelShowsItTickedAgainAndItsDefaultRestoresIt()
        {
            // Position's panel in the Main sub, whose Visible the dialog's choice drives.
            Control position = BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"].SubPanelDic["Position"];
            // Untick hides the panel, tick shows it, and unticking then pressing btnModuleDefaut
            // shows it again before button1 applies.
            foreach (string step in new[] { "untick", "tick", "untick then 默认" })
            {
                MonitorTests.Reachable(monitor, "functionMenu", "valuesSettingMenuItem").PerformClick();
                OptionSettingFrm options = Application.OpenForms.OfType<OptionSettingFrm>().Single();
                TabControl tabs = Find<TabControl>(options, "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "面板");
                // Lets the newly chosen page lay out before the buttons are checked as shown.
                Application.DoEvents();
                foreach (string button in new[] { "btnModuleDefaut", "button1", "button2" })
                    Assert.True(MonitorTests.Shown(Find<Button>(options, button)), button + " is not shown");
                Control trees = Find<SplitContainer>(options, "splitContainer1").Panel1;
                TreeView tree = (TreeView)trees.GetChildAtPoint(new Point(trees.Width / 2, trees.Height / 2));   // the tree the user sees
                // Position is looked for among the roots and their direct children only.
                TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Single(n => n.Text == "Position");
                node.Checked = step == "tick";
                if (step.EndsWith("默认"))
                    Find<Button>(options, "btnModuleDefaut").PerformClick();
                // After button1, the untick step must leave the panel hidden, and the other two
                // steps must leave it shown.
                Find<Button>(options, "button1").PerformClick();
                Assert.Equal(step != "untick", position.Visible);
            }
        }

        [Fact]
        public void AFloatingWindowIsAddedToTheLayoutWhereItsDumpFileCannotBeWritten()
        {
            StrategyMonitor.SMGui.Common.DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
            dws.WriteFloateWndNode("Sub_Float");   // the test's folder has no c: to write c://111.xml in
            // The floatWnd node must be in the in-memory XML even though the file write failed.
            Assert.NotNull(dws.ObjectXmlNode.SelectSingleNode("//floatWndList/floatWnd[@wndId='Sub_Float']"));
        }

        [Fact]
        public void TheQuoteStateDialogShowsItsCloseButtonWholeUnderTheTableAndCloses()
        {
            DataAccess.Data.GetDataTable.GetMarketCodeTableData(true);   // the market table, as the bar's log-in saves it
            try
            {
                // The status strip is found by type anywhere in the monitor, and its quote state
                // item must be available to click.
                ToolStripItem quotes = All(monitor).OfType<StatusStrip>().Single().Items["tsslQutoState"];
                Assert.True(quotes.Available);
                quotes.PerformClick();
                StatusDialog status = Application.OpenForms.OfType<StatusDialog>().Single();
                Application.DoEvents();
                Button close = Find<Button>(status, "btnCancel");
                Control table = Find<TableLayoutPanel>(status, "tableLayoutPanelStatus");
                // The close button must lie wholly inside the client area and start no higher than
                // the table's bottom.
                Assert.True(status.ClientRectangle.Contains(close.Bounds), "关闭 at " + close.Bounds + " in " + status.ClientSize);
                Assert.True(close.Top >= table.Bottom);
                close.PerformClick();
                Assert.True(status.IsDisposed);
            }
            finally
            {
                // Removes the market table cache that the first line saved.
                File.Delete(DataAccess.Data.BaseDataAccess.CacheFile("MarketCodeTable"));
            }
        }

        [Fact]
        public void AboutShowsTheClientVersionAndTheReleaseNote()
        {
            MonitorTests.Reachable(monitor, "helpMenu", "aboutMenuItem").PerformClick();
            AboutDialog about = Application.OpenForms.OfType<AboutDialog>().Single();
            try
            {
                // The expected version is read from ClientConfig.xml beside the executable.
                string version = XDocument.Load(Path.Combine(Application.StartupPath, "ClientConfig.xml")).Root.Element("Version").Value;
                Assert.Equal("Version: " + version, Find<Label>(about, "labelVersion").Text);
                // The release note box must not be empty.
                Assert.NotEqual("", Find<TextBox>(about, "textBox1").Text);
            }
            finally
            {
                about.Close();
            }
        }
    }
}
