/*
 * Builds a fixed dialog of seven labelled inputs and, on confirm, turns them into a BTBean. The
 * bean also carries the portfolio, strategy and version IDs of the main form's session handler and
 * the configured K-line data version. Only when the send succeeds is the bean stored in the
 * session, the start logged and the progress bar reset. Otherwise the dialog stays open for
 * another try, and Cancel or Escape close it without sending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.TMControl;

namespace TestMonitor.TMGui
{
    /// <summary>
    /// The backtest parameters (dates, calendar, simulation, price interval and price making):
    /// confirming sends them to the strategy server as T01 and keeps them in the session, whose
    /// dates the progress bar measures against.
    /// </summary>
    public class StartTestFrm : Form
    {
        /// <summary>
        /// Owner window: its Guid picks the session handler and the message channel, and it
        /// receives the log line and the progress reset.
        /// </summary>
        private TestMonitorFrm mainForm;
        private DateTimePicker beginDTP = new DateTimePicker();
        private DateTimePicker endDTP = new DateTimePicker();
        // 测试日历类型 U 股指, H 恒指, A; 模拟类型 U 限价, E 最优(市价), M 撮合
        private ComboBox dateTypeCB = new ComboBox();
        private ComboBox executeTypeCB = new ComboBox();
        private TextBox intervalTB = new TextBox();
        private CheckBox makePriceCB = new CheckBox();
        private TextBox priceKeyTB = new TextBox();
        private Button confirmBtn = new Button();
        private Button cancelBtn = new Button();

        public StartTestFrm(TestMonitorFrm tmFrm)
        {
            this.mainForm = tmFrm;
            this.Text = "启动测试";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 270);
            beginDTP.Format = DateTimePickerFormat.Short;
            endDTP.Format = DateTimePickerFormat.Short;
            // The range defaults to the last month, ending at the picker's default of the current
            // date.
            beginDTP.Value = DateTime.Today.AddMonths(-1);
            dateTypeCB.DropDownStyle = ComboBoxStyle.DropDownList;
            dateTypeCB.Items.AddRange(new object[] { "U", "H", "A" });
            dateTypeCB.SelectedIndex = 0;
            executeTypeCB.DropDownStyle = ComboBoxStyle.DropDownList;
            executeTypeCB.Items.AddRange(new object[] { "U", "E", "M" });
            executeTypeCB.SelectedIndex = 0;
            intervalTB.Text = "1";
            makePriceCB.Text = "制价";
            // Labels and inputs are paired by index; the checkbox row has an empty label because
            // the box shows its own text.
            string[] labels = { "开始日期", "结束日期", "测试日历类型", "模拟类型", "数据分组间隔", "", "制价Key" };
            Control[] inputs = { beginDTP, endDTP, dateTypeCB, executeTypeCB, intervalTB, makePriceCB, priceKeyTB };
            for (int i = 0; i < inputs.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                // Each row is 30 pixels below the last, and labels sit 3 pixels lower than their
                // input so the text lines up. The seventh row ends at 212, above the buttons at
                // 230.
                label.SetBounds(12, 15 + i * 30, 100, 20);
                inputs[i].SetBounds(120, 12 + i * 30, 190, 20);
                this.Controls.Add(label);
                this.Controls.Add(inputs[i]);
            }
            confirmBtn.Text = "确定";
            confirmBtn.SetBounds(140, 230, 80, 25);
            confirmBtn.Click += new EventHandler(confirmBtn_Click);
            cancelBtn.Text = "取消";
            cancelBtn.SetBounds(230, 230, 80, 25);
            // Only Cancel carries a DialogResult, so it closes the modal dialog at once, while
            // confirm closes it itself and only after a successful send.
            cancelBtn.DialogResult = DialogResult.Cancel;
            this.Controls.Add(confirmBtn);
            this.Controls.Add(cancelBtn);
            this.AcceptButton = confirmBtn;
            this.CancelButton = cancelBtn;
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            // Dates are compared without time of day; equal dates pass, giving a one-day test.
            if (beginDTP.Value.Date > endDTP.Value.Date)
            {
                MessageBox.Show(this, "开始日期不能晚于结束日期！", "回测监视");
                return;
            }
            TMSystemDataHandler sdh = TestMonitorHandler.GetInstance().GetSystemDataHandler(mainForm.Guid);
            BTBean bt = new BTBean();
            bt.StartDate = String.Format("{0:yyyyMMdd}", beginDTP.Value);
            bt.EndDate = String.Format("{0:yyyyMMdd}", endDTP.Value);
            bt.TestDateType = dateTypeCB.Text;
            bt.ExecuteSimType = executeTypeCB.Text;
            // Sent as the trimmed text, with no numeric check here.
            bt.DataPbInterval = intervalTB.Text.Trim();
            // 1 不制价, 0 制价
            bt.IsMakePrice = makePriceCB.Checked ? "0" : "1";
            bt.PriceKeyString = priceKeyTB.Text.Trim();
            bt.EventPPId = sdh.PortfolioID;
            bt.EventSSId = sdh.StrategyID;
            bt.EventVId = sdh.VersionID;
            bt.EventDataVersion = TMConfig.GetInstance().KLineVersion;
            // Assigned after every other field so that ToString sees the filled bean.
            bt.EventInfoString = bt.ToString();
            // A new MessageTools for the form's Guid does the send; on false nothing is stored and
            // the dialog stays open.
            if (new MessageTools(mainForm.Guid).SendStartBackTestReq(this, bt))
            {
                sdh.BackTestBean = bt;
                mainForm.writeLogApp("启动测试 " + bt.StartDate + " - " + bt.EndDate + " ...");
                mainForm.showProgressBar(0);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
