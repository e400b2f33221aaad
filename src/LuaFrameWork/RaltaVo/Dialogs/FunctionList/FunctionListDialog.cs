/*
 * Shows all feature switches in a grid with a check box per row, pre-checked from the
 * comma-separated ArrChecked. On Load it queries the switch table once and adds one unbound row
 * for each switch. The grid is public, so the caller reads the check column after OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.FunctionList
{
    /// <summary>
    /// Picks feature switches from DTSFunctionListTable by check box; ArrChecked ("1,5,...")
    /// names those checked when it opens.
    /// </summary>
    public class FunctionListDialog : BaseDialog
    {
        /// <summary>
        /// The rows are added by hand, not bound, so the caller reads ColumnChecked and
        /// ColumnFunctionID from the grid's rows.
        /// </summary>
        public DataGridView dataGridViewFunctionList = new DataGridView();

        public FunctionListDialog()
        {
            this.Text = "选择功能";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.dataGridViewFunctionList.Dock = DockStyle.Fill;
            this.dataGridViewFunctionList.AllowUserToAddRows = false;
            this.dataGridViewFunctionList.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColumnChecked", HeaderText = "选择", Width = 50 });
            // Only the check column stays editable; the ID and name columns are read-only.
            this.dataGridViewFunctionList.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColumnFunctionID", HeaderText = "功能编号", ReadOnly = true });
            this.dataGridViewFunctionList.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColumnFunctionName", HeaderText = "功能名称", ReadOnly = true, Width = 220 });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            this.Controls.Add(this.dataGridViewFunctionList);
            this.Controls.Add(buttons);
            this.CancelButton = buttonCancel;
            this.Load += new EventHandler(this.FunctionListDialog_Load);
        }

        /// <summary>
        /// Set this before the dialog opens, because it is read on Load. Null means nothing is
        /// checked.
        /// </summary>
        public string ArrChecked { get; set; }

        private void FunctionListDialog_Load(object sender, EventArgs e)
        {
            // Wrapping the list in commas makes each ID match only as a whole item. For "1,5" the
            // text becomes ",1,5,", so ID 5 matches ",5," but ID 15 does not. An ID written with
            // spaces, as in "1, 5", would not match.
            string checkedIDs = "," + (this.ArrChecked ?? "") + ",";
            DataTable functions = new DTSFunctionListTableAccess().GetDTSFunctionListTable(CallBackClass.ClientSession, DTSFunctionListTableAccess.QUERY_FUNCTIONLIST);
            foreach (DataRow row in functions.Rows)
            {
                string id = row["FunctionID"].ToString().Trim();
                // The values are in column order: the check state, the trimmed ID and the trimmed
                // name.
                this.dataGridViewFunctionList.Rows.Add(checkedIDs.Contains("," + id + ","), id, row["FunctionName"].ToString().Trim());
            }
        }
    }
}
