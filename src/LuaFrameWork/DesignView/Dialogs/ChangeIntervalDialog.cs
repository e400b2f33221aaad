using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Edits the graph action's interval map: which event (EventID) a period change to an
    /// interval (for example "1m", "day") fires. The dictionary is the action dialog's own
    /// instance; OK replaces its content with the grid's rows, Cancel leaves it untouched.
    /// </summary>
    public class ChangeIntervalDialog : NewBaseDialog
    {
        private readonly DataGridView grid = new DataGridView();

        public GraphActionDialog ParentActionForm { get; set; }
        public Dictionary<string, string> IntervalDic { get; set; }

        public ChangeIntervalDialog()
        {
            Text = "修改分析周期";
            ClientSize = new Size(380, 300);
            grid.Location = new Point(12, 12);
            grid.Size = new Size(356, 236);
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.RowHeadersWidth = 24;
            grid.Columns.Add("Interval", "周期");
            grid.Columns.Add("EventID", "事件");
            grid.Columns[0].Width = 140;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Controls.Add(grid);
            GraphDialogParts.AddOkCancel(this, Apply);
        }

        /// <summary>Shows IntervalDic in the grid, one row per interval.</summary>
        public void LoadIntervalToList()
        {
            grid.Rows.Clear();
            if (IntervalDic == null)
            {
                return;
            }
            foreach (KeyValuePair<string, string> pair in IntervalDic)
            {
                grid.Rows.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Rows → map. Blank intervals are skipped; an interval given twice is refused, so no row
        /// silently overwrites another.
        /// </summary>
        public static Dictionary<string, string> RowsToMap(IEnumerable<KeyValuePair<string, string>> rows, out string duplicate)
        {
            duplicate = null;
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> row in rows)
            {
                string interval = (row.Key ?? string.Empty).Trim();
                if (interval.Length == 0)
                {
                    continue;
                }
                if (map.ContainsKey(interval))
                {
                    duplicate = interval;
                    return null;
                }
                map[interval] = (row.Value ?? string.Empty).Trim();
            }
            return map;
        }

        private bool Apply()
        {
            grid.EndEdit();
            List<KeyValuePair<string, string>> rows = new List<KeyValuePair<string, string>>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                rows.Add(new KeyValuePair<string, string>(Convert.ToString(row.Cells[0].Value), Convert.ToString(row.Cells[1].Value)));
            }
            string duplicate;
            Dictionary<string, string> map = RowsToMap(rows, out duplicate);
            if (map == null)
            {
                MessageBox.Show(this, "周期 " + duplicate + " 重复。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (IntervalDic != null)
            {
                IntervalDic.Clear();
                foreach (KeyValuePair<string, string> pair in map)
                {
                    IntervalDic[pair.Key] = pair.Value;
                }
            }
            return true;
        }
    }
}
