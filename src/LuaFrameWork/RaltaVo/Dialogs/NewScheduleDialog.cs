/*
 * Builds a fixed-size form for one strategy schedule and checks its times before closing with OK.
 * The constructor lays out nine labelled rows. The first five (scheme, scheme number, strategy,
 * name, version) are shown disabled; only the times, the operation and the overnight flag can be
 * edited. In edit mode the Load handler fills the rows from the DataRowView behind
 * SelectedDataGridRow and from UpgradePortfolioName and UpgradeStrategyName, so these must be set
 * before showing. The caller reads the public controls afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Enters a strategy's daily schedule: start and end time, what the schedule does and whether
    /// the run goes on overnight. The caller fills the strategy fields and stores the result.
    /// </summary>
    public class NewScheduleDialog : BaseDialog
    {
        /// <summary>StrategyUpdate: a new schedule in the wizard; WinardEdit: the wizard's row in SelectedDataGridRow.</summary>
        public enum ScheduleActionType
        {
            StrategyUpdate,
            WinardEdit
        }

        public TextBox textBoxPortfolioCode = new TextBox();
        public ComboBox comboBoxPortfolioID = new ComboBox();
        public ComboBox comboBoxStrategyID = new ComboBox();
        public TextBox textBoxStrategyName = new TextBox();
        public ComboBox comboBoxVersion = new ComboBox();
        public DateTimePicker dateTimePickerStartTime = new DateTimePicker();
        public DateTimePicker dateTimePickerEndTime = new DateTimePicker();
        public ComboBox comboBoxOperationType = new ComboBox();
        public CheckBox checkBoxStayOver = new CheckBox();
        /// <summary>
        /// Set once in the constructor; it chooses the title and whether Load fills the rows.
        /// </summary>
        private ScheduleActionType m_actionType;

        public NewScheduleDialog(ScheduleActionType actionType)
        {
            this.m_actionType = actionType;
            this.Text = actionType == ScheduleActionType.WinardEdit ? "编辑策略日程" : "新增策略日程";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(340, 330);
            // Both pickers show only a time with spin buttons; the OK check compares only
            // TimeOfDay, so their date part plays no role there.
            foreach (DateTimePicker picker in new DateTimePicker[] { this.dateTimePickerStartTime, this.dateTimePickerEndTime })
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "HH:mm:ss";
                picker.ShowUpDown = true;
            }
            // The value column holds the stored operation code as a string ("1", "2" or "3"), so
            // Load can select an entry by matching SelectedValue against the row's OperationType.
            DataTable operations = new DataTable();
            operations.Columns.Add("display", typeof(string));
            operations.Columns.Add("value", typeof(string));
            operations.Rows.Add("定时启动并停止", "1");
            operations.Rows.Add("定时启动", "2");
            operations.Rows.Add("定时停止", "3");
            // DropDownList allows only the listed operations.
            this.comboBoxOperationType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperationType.DataSource = operations;
            this.comboBoxOperationType.DisplayMember = "display";
            this.comboBoxOperationType.ValueMember = "value";
            this.checkBoxStayOver.Text = "隔夜";
            // titles and rows are paired by index and must keep the same length and order. The
            // last title is empty because the check box carries its own text.
            string[] titles = new string[] { "交易方案:", "方案号:", "策略号:", "策略名称:", "版本:", "开始时间:", "结束时间:", "操作:", "" };
            Control[] rows = new Control[] { this.textBoxPortfolioCode, this.comboBoxPortfolioID, this.comboBoxStrategyID, this.textBoxStrategyName, this.comboBoxVersion, this.dateTimePickerStartTime, this.dateTimePickerEndTime, this.comboBoxOperationType, this.checkBoxStayOver };
            for (int i = 0; i < rows.Length; i++)
            {
                this.Controls.Add(new Label { Text = titles[i], Location = new Point(15, 13 + i * 30), AutoSize = true });
                // 30 px per row: row i sits at y = 10 + 30i, with its label 3 px lower. The last
                // row, i = 8, lands at y = 250, above the buttons at 295.
                rows[i].SetBounds(100, 10 + i * 30, 220, 20);
                // Only indexes 5 to 8 (start, end, operation, overnight) are editable.
                rows[i].Enabled = i >= 5;
                this.Controls.Add(rows[i]);
            }
            Button buttonOK = new Button { Text = "确定", Location = new Point(155, 295) };
            // Cancel closes through its DialogResult. OK has none and closes only when
            // buttonOK_Click sets one.
            Button buttonCancel = new Button { Text = "取消", Location = new Point(245, 295), DialogResult = DialogResult.Cancel };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.CancelButton = buttonCancel;
            // Filling is deferred to Load so that properties set after construction are seen.
            this.Load += new EventHandler(this.NewScheduleDialog_Load);
        }

        /// <summary>The trading scheme of an edited strategy.</summary>
        public string InstancePortfolioID { get; set; }

        public string UpgradeUserID { get; set; }

        public string UpgradePortfolioName { get; set; }

        public string UpgradeStrategyName { get; set; }

        /// <summary>The wizard's schedule row (PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType, SSOvernightFlag).</summary>
        public DataGridViewRow SelectedDataGridRow { get; set; }

        private void NewScheduleDialog_Load(object sender, EventArgs e)
        {
            // New schedules keep whatever the caller put into the controls.
            if (this.m_actionType != ScheduleActionType.WinardEdit || this.SelectedDataGridRow == null)
            {
                return;
            }
            // DataBoundItem must be a DataRowView, so the grid has to be bound to a DataTable or
            // DataView; any other item makes this cast throw.
            DataRowView row = (DataRowView)this.SelectedDataGridRow.DataBoundItem;
            this.textBoxPortfolioCode.Text = this.UpgradePortfolioName;
            this.comboBoxPortfolioID.Text = row["PortfolioID"].ToString();
            this.comboBoxStrategyID.Text = row["StrategyID"].ToString();
            this.textBoxStrategyName.Text = this.UpgradeStrategyName;
            this.comboBoxVersion.Text = row["SVNVersion"].ToString();
            DateTime time;
            // An empty or unparsable time leaves the picker at its existing value.
            if (DateTime.TryParse(row["StartSSTime"].ToString(), out time))
            {
                this.dateTimePickerStartTime.Value = time;
            }
            if (DateTime.TryParse(row["EndSSTime"].ToString(), out time))
            {
                this.dateTimePickerEndTime.Value = time;
            }
            // Trimmed so that padded codes still match the ValueMember strings.
            this.comboBoxOperationType.SelectedValue = row["OperationType"].ToString().Trim();
            // Only "1", after trimming, counts as overnight.
            this.checkBoxStayOver.Checked = row["SSOvernightFlag"].ToString().Trim() == "1";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without the overnight flag the end must be strictly later than the start: 09:30:00
            // to 09:30:00 is refused, and 22:00 to 02:00 passes only when overnight is checked.
            // With the flag set, the times are not checked.
            if (!this.checkBoxStayOver.Checked && this.dateTimePickerEndTime.Value.TimeOfDay <= this.dateTimePickerStartTime.Value.TimeOfDay)
            {
                MessageBox.Show("结束时间必须晚于开始时间!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
