/*
 * Fills a list box with the lay's intervals and, on a double-click, writes the chosen row's index
 * into the attached chart, posts message 5123 to the chart's window and closes. The caller must
 * assign the public chart field first. Until it does, a double-click does nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 切换周期: the lay's fixed periods (its Interval_Event_Map); the chosen one is the chart's
    /// SelectedEventIndex, and the chart is told to switch (message 5123).
    /// </summary>
    public class SetFixedCycleForm : Form
    {
        public CustomStockChart CustomStockChart;

        public SetFixedCycleForm(Lay lay, string guid)
        {
            Text = "切换周期";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(200, 240);
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (IntervalElement ie in lay.Interval_Event_Map)
            {
                // Rows are added in Interval_Event_Map order, so a row's index is also that
                // interval's position in the map.
                list.Items.Add(ie.Interval);
            }
            list.DoubleClick += delegate
            {
                if (list.SelectedIndex >= 0 && CustomStockChart != null)
                {
                    // The index is set before the message is posted, so the chart can read it when
                    // it handles the message.
                    CustomStockChart.SelectedEventIndex = list.SelectedIndex;
                    MethodFormCppDll.PostMessage(CustomStockChart.Handle, 5123, 0, 0);
                    Close();
                }
            };
            Controls.Add(list);
        }
    }
}
