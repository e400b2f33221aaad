/*
 * A modal dialog that shows one page, picked by Step, to confirm part of copying a template user's
 * strategy to another user. Load hides every page control, then shows and fills the ones for the
 * current step. The data comes from tables queried through CallBackClass.ClientSession, or from a
 * parameter cache that a G41 reply fills. Closing with OK copies the page's input into the
 * read-only result properties. Closing any other way leaves those properties as they were, so
 * callers set the inputs before showing the dialog and read the results after it closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;

namespace RaltaVo.Dialogs.Fast
{
    /// <summary>
    /// Asks, step by step, before a template user's strategy is copied to another user: 1 the
    /// trading scheme, 3 the parameters (editable XML), 4 the schedule (the template's, or new
    /// times), 5 the monitor layout, 7 the shortcut page, 8 the layout the strategy joins.
    /// </summary>
    public class InsertConfirmDialog : BaseDialog
    {
        /// <summary>
        /// Shares its top area with textBoxXml and comboBoxChoice. Load shows at most one of the
        /// three for each step, so the overlap never shows.
        /// </summary>
        public DataGridView dataGridViewSchedule = new DataGridView();
        /// <summary>
        /// Starts checked and is visible only on step 8. The dialog itself never reads Checked, so
        /// a caller reads it after the dialog closes.
        /// </summary>
        public CheckBox checkBoxSetep8IsSaveLayout = new CheckBox();
        private Label labelInfo = new Label();
        private TextBox textBoxXml = new TextBox();
        private ComboBox comboBoxChoice = new ComboBox();
        private DateTimePicker dateTimePickerStart = new DateTimePicker();
        private DateTimePicker dateTimePickerEnd = new DateTimePicker();
        private CheckBox checkBoxNewSchedule = new CheckBox();

        public InsertConfirmDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(520, 360);
            this.labelInfo.SetBounds(12, 10, 496, 40);
            this.textBoxXml.Multiline = true;
            this.textBoxXml.ScrollBars = ScrollBars.Both;
            this.textBoxXml.SetBounds(12, 55, 496, 250);
            // The grid is shorter than the XML box so that the new-schedule checkbox and the time
            // pickers fit below it at y = 255.
            this.dataGridViewSchedule.SetBounds(12, 55, 496, 190);
            this.dataGridViewSchedule.ReadOnly = true;
            this.dataGridViewSchedule.AllowUserToAddRows = false;
            this.checkBoxNewSchedule.Text = "使用新的日程时间:";
            this.checkBoxNewSchedule.SetBounds(12, 255, 140, 20);
            // Both pickers show time of day only. FormClosing takes their Text, so results come
            // out as strings such as "09:30:00".
            foreach (DateTimePicker picker in new DateTimePicker[] { this.dateTimePickerStart, this.dateTimePickerEnd })
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "HH:mm:ss";
                picker.ShowUpDown = true;
            }
            this.dateTimePickerStart.SetBounds(160, 255, 100, 20);
            this.dateTimePickerEnd.SetBounds(270, 255, 100, 20);
            this.comboBoxChoice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChoice.SetBounds(12, 55, 300, 20);
            this.checkBoxSetep8IsSaveLayout.Text = "加入布局";
            this.checkBoxSetep8IsSaveLayout.Checked = true;
            this.checkBoxSetep8IsSaveLayout.SetBounds(12, 85, 200, 20);
            // Skip maps to Cancel. FormClosing stores results only for OK, so skipping a page
            // leaves its result properties unchanged.
            Button buttonOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(340, 322) };
            Button buttonCancel = new Button { Text = "跳过", DialogResult = DialogResult.Cancel, Location = new Point(430, 322) };
            this.Controls.AddRange(new Control[] { this.labelInfo, this.textBoxXml, this.dataGridViewSchedule, this.checkBoxNewSchedule, this.dateTimePickerStart, this.dateTimePickerEnd, this.comboBoxChoice, this.checkBoxSetep8IsSaveLayout, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.Load += new EventHandler(this.InsertConfirmDialog_Load);
            this.FormClosing += new FormClosingEventHandler(this.InsertConfirmDialog_FormClosing);
        }

        public StrategyManagerActionType ActionType { get; set; }

        /// <summary>The page shown: 1, 3, 4, 5, 7 or 8.</summary>
        public int Step { get; set; }

        /// <summary>The user whose data the page shows.</summary>
        public string UserID { get; set; }

        /// <summary>The user the strategy is copied to.</summary>
        public string new_userID { get; set; }

        /// <summary>Whether the template user's ID in the parameters becomes the new user's.</summary>
        public bool isReplaceStartParm { get; set; }

        public string PortfolioID { get; set; }

        public string PortfolioID_new { get; set; }

        public string PortfolioName { get; set; }

        public string StrategyID { get; set; }

        public string StrategyName { get; set; }

        public string StrategyVersion { get; set; }

        public string CurrentXMLTXT { get; set; }

        public string ParameterXML { get; private set; }

        /// <summary>New schedule times; both empty when the template's schedule is kept.</summary>
        public string ScheduleStartTime { get; private set; }

        public string ScheduleEndTime { get; private set; }

        public string ScheduleOprationType { get; private set; }

        public string ScheduleSSOvernightFlag { get; private set; }

        public string TargetPageID { get; private set; }

        public string LayoutID { get; private set; }

        /// <summary>
        /// Doubles single quotes so that values can sit inside the quoted SQL literals built with
        /// string.Format below; for example O'Neil becomes O''Neil. A null value becomes an empty
        /// string.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private void InsertConfirmDialog_Load(object sender, EventArgs e)
        {
            // The constructor adds every control visible, and several share the same bounds, so
            // all are hidden first and each step reveals only its own.
            foreach (Control control in new Control[] { this.textBoxXml, this.dataGridViewSchedule, this.checkBoxNewSchedule, this.dateTimePickerStart, this.dateTimePickerEnd, this.comboBoxChoice, this.checkBoxSetep8IsSaveLayout })
            {
                control.Visible = false;
            }
            this.labelInfo.Text = string.Format("用户:{0} 交易方案:{1}({2}) 策略:{3} {4} 版本:{5}", this.UserID, this.PortfolioName, this.PortfolioID, this.StrategyID, this.StrategyName, this.StrategyVersion);
            switch (this.Step)
            {
                case 1:
                    this.Text = "确认复制交易方案";
                    break;
                case 3:
                    this.Text = "确认策略参数";
                    this.textBoxXml.Visible = true;
                    string xml = this.GetParametersXml();
                    // Replace swaps every substring occurrence of the template ID. It is skipped
                    // when UserID is null or empty, because string.Replace throws on an empty or
                    // null old value.
                    this.textBoxXml.Text = this.isReplaceStartParm && !string.IsNullOrEmpty(this.UserID) ? xml.Replace(this.UserID, this.new_userID) : xml;
                    break;
                case 4:
                    this.Text = "确认策略日程";
                    this.dataGridViewSchedule.Visible = this.checkBoxNewSchedule.Visible = this.dateTimePickerStart.Visible = this.dateTimePickerEnd.Visible = true;
                    // Shows the template's schedule row for this portfolio, strategy and version.
                    // Step 4 keeps it or overrides it with the picker times.
                    this.dataGridViewSchedule.DataSource = new DTSStrategyScheduleTableAccess().CommonQueryTableSyncDBData(CallBackClass.ClientSession, string.Format(DTSStrategyScheduleTableAccess.QUERY_ONE_SCHEDULE, Escape(this.PortfolioID), Escape(this.StrategyID), Escape(this.StrategyVersion)));
                    break;
                case 5:
                    this.Text = "确认监控画面";
                    this.textBoxXml.Visible = true;
                    // Only step 5 sets ReadOnly. Step 3 leaves the XML editable, and FormClosing
                    // takes its text as ParameterXML.
                    this.textBoxXml.ReadOnly = true;
                    this.textBoxXml.Text = this.CurrentXMLTXT;
                    break;
                case 7:
                    this.Text = "选择快捷交易页";
                    this.comboBoxChoice.Visible = true;
                    // Lists UserID's trading pages by PageName. The selected PageID becomes
                    // TargetPageID.
                    this.Bind(new PortfolioPageTableAccess().QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(PortfolioPageTableAccess.AllPortfolioPageTableStr, Escape(this.UserID))), "PageName", "PageID");
                    break;
                case 8:
                    this.Text = "选择布局";
                    this.comboBoxChoice.Visible = this.checkBoxSetep8IsSaveLayout.Visible = true;
                    // Lists UserID's layouts in LayoutID order. The selected LayoutID is stored on
                    // OK.
                    this.Bind(new DTSUserLayoutTableAccess().CommonQueryGetLayoutStyleData(CallBackClass.ClientSession, string.Format("select UserID,LayoutID,LayoutName from DTSUserLayoutStyleTable where UserID='{0}' order by LayoutID", Escape(this.UserID))), "LayoutName", "LayoutID");
                    break;
            }
        }

        private void Bind(DataTable table, string display, string value)
        {
            this.comboBoxChoice.DataSource = table;
            this.comboBoxChoice.DisplayMember = display;
            this.comboBoxChoice.ValueMember = value;
        }

        /// <summary>The template's parameters: the cached G41 reply, else one asked for now and waited for.</summary>
        private string GetParametersXml()
        {
            // The cache key joins the three identifiers with '#', for example "P1#S1#1".
            string key = string.Format("{0}#{1}#{2}", this.PortfolioID, this.StrategyID, this.StrategyVersion);
            // The lock lets only one caller add the null placeholder and send G41. Later calls
            // find the key and wait for the reply instead of sending again.
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(key))
                {
                    CallBackClass.SSParameters.Add(key, null);
                    G41 g41 = new G41();
                    g41.MessageType = "G41";
                    g41.PortfolioID = this.PortfolioID;
                    g41.CodeID = this.StrategyID;
                    g41.VersionID = this.StrategyVersion;
                    g41.UserID = CallBackClass.OwnerID;
                    g41.SendMsg();
                }
            }
            DateTime start = DateTime.Now;
            // Polls every 100 ms until the reply fills the entry or CommonData.GetOverTimeSecond()
            // seconds pass, blocking the calling thread meanwhile. On timeout the null placeholder
            // stays, so a later call sends nothing and waits again.
            while (CallBackClass.SSParameters[key] == null && (DateTime.Now - start).TotalSeconds < CommonData.GetOverTimeSecond())
            {
                Thread.Sleep(100);
            }
            // Returns "" when no reply arrived in time.
            return CallBackClass.SSParameters[key] == null ? "" : CallBackClass.SSParameters[key].Details;
        }

        private void InsertConfirmDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Skip or any other close leaves every result property untouched.
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            // Only step 3 supplies parameters. Every other step keeps the value ParameterXML
            // already had.
            this.ParameterXML = this.Step == 3 ? this.textBoxXml.Text : this.ParameterXML;
            if (this.Step == 4)
            {
                bool isNew = this.checkBoxNewSchedule.Checked;
                // Empty start and end times mean "keep the template's schedule"; times are set
                // only when the checkbox is ticked.
                this.ScheduleStartTime = isNew ? this.dateTimePickerStart.Text : "";
                this.ScheduleEndTime = isNew ? this.dateTimePickerEnd.Text : "";
                // Every OK on step 4 sets the operation type to "1", whether or not new times were
                // chosen.
                this.ScheduleOprationType = "1";
                // The flag is "1" when a new end time falls earlier in the day than the start, for
                // example 21:00:00 to 02:30:00. Equal times give "0", as does keeping the
                // template's schedule.
                this.ScheduleSSOvernightFlag = isNew && this.dateTimePickerEnd.Value.TimeOfDay < this.dateTimePickerStart.Value.TimeOfDay ? "1" : "0";
            }
            if (this.Step == 7)
            {
                // Convert.ToString turns a null SelectedValue (an empty list) into an empty string
                // rather than null.
                this.TargetPageID = Convert.ToString(this.comboBoxChoice.SelectedValue);
            }
            if (this.Step == 8)
            {
                this.LayoutID = Convert.ToString(this.comboBoxChoice.SelectedValue);
            }
        }
    }
}
