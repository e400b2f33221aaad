/*
 * Lets the user pick a cycle and an interval for a CustomStockChart, which the caller must assign
 * before the form loads. On load, the combo box is filled from the interval-to-event map of the
 * chart's first lay. Each row shows the non-digit unit of an interval and holds that entry's event
 * ID. Submitting writes the chosen event ID and the parsed interval back to the chart, and posts a
 * window message to the chart's handle only when either value changed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using log4net;
using System.Reflection;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class SetCycleForm : BaseParentForm
    {
        public CustomStockChart CustomStockChart;
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        public SetCycleForm()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Empty or non-numeric interval text keeps the form open, and SelectedValue is null
            // when the combo box has no rows.
            int interval;
            if (!int.TryParse(this.txtInterval.Text, out interval))
            {
                return;
            }
            // Comparing against the current values first means that pressing OK with nothing
            // changed closes the form without posting anything to the chart.
            if (this.CustomStockChart.MainEventId != this.cboCycle.SelectedValue.ToString() || this.CustomStockChart.Interval != interval)
            {
                this.CustomStockChart.Interval = interval;
                this.CustomStockChart.MainEventId = this.cboCycle.SelectedValue.ToString();
                // The new values are set before the message is posted, so the chart reads them
                // when it handles the message.
                MethodFormCppDll.PostMessage(this.CustomStockChart.Handle, 5125, 0, 0);
            }
            this.Close();
        }

        private void SetCycleForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            foreach (Symbol symbol in this.CustomStockChart.DicSymbol.Values)
            {
                foreach (Lay lay in symbol.DicLay.Values)
                {
                    DataTable dtCycle = new DataTable();
                    DataColumn dcInterval = new DataColumn("Interval");
                    DataColumn dcEventId = new DataColumn("eventID");
                    dtCycle.Columns.Add(dcInterval);
                    dtCycle.Columns.Add(dcEventId);
                    //获取当前显示周期
                    string lastChar = string.Empty;
                    // Only consecutive repeats of a unit are merged. Intervals "1m","5m","1h" give
                    // rows "m" and "h", carrying the event IDs of "1m" and "1h". Intervals
                    // "1m","1h","5m" give three rows.
                    foreach (IntervalElement item in lay.Interval_Event_Map)
                    {
                        string tempChar = string.Empty;
                        string interval = item.Interval;
                        foreach (var stritem in interval)
                        {
                            char charItem = stritem;
                            if (!char.IsDigit(charItem))
                            {
                                tempChar = tempChar + charItem;
                            }
                        }
                        // lastChar starts empty, so a first interval made only of digits adds no
                        // row.
                        if (tempChar != lastChar)
                        {
                            DataRow dr = dtCycle.NewRow();
                            dr[0] = tempChar;
                            dr[1] = item.EventID;
                            dtCycle.Rows.Add(dr);
                        }
                        lastChar = tempChar;
                    }
                    this.cboCycle.DataSource = dtCycle;
                    this.cboCycle.DisplayMember = "Interval";
                    this.cboCycle.ValueMember = "eventID";
                    this.cboCycle.SelectedIndex = 0;
                    // Returning here means only the first lay of the first symbol fills the combo
                    // box; with no symbols or lays it stays empty.
                    return;
                }
            }
        }

        private void SetCycleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
