/*
 * Shows one text box per TestMonitor.ini entry, filled from the TMConfig singleton. On confirm,
 * each trimmed value is written both into TMConfig and into the file under its section and key.
 * The items table drives layout, lookup and saving alike, so a row added there appears everywhere
 * once GetValue and SetValue know its key. The query interval is checked first; if it is not a
 * positive integer, nothing is saved and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.TMControl;
using TestMonitor.Utils;

namespace TestMonitor.TMGui
{
    /// <summary>
    /// The settings of TestMonitor.ini (event files, query interval, data and report paths):
    /// shown from TMConfig, and on confirming kept in TMConfig and written back to the file.
    /// </summary>
    public class TMConfigFrm : Form
    {
        /// <summary>
        /// Each row holds section, key and label, in that order; the interval row must stay at
        /// index 2, because confirm validates values[2].
        /// </summary>
        private static readonly string[][] items =
        {
            new string[] { TMConfig.CLIENT_SECTION, TMConfig.DB_EVENT_TYPE_FILE, "事件类型文件" },
            new string[] { TMConfig.CLIENT_SECTION, TMConfig.EVENT_CLIENT_FILE, "客户端配置文件" },
            new string[] { TMConfig.CLIENT_SECTION, TMConfig.PRICE_TIMER_INTERVAL, "状态查询周期(毫秒)" },
            new string[] { TMConfig.DATA_SECTION, TMConfig.TEST_NEW_ORDER, "下单数据目录" },
            new string[] { TMConfig.DATA_SECTION, TMConfig.TEST_EXECUTION, "成交数据目录" },
            new string[] { TMConfig.DATA_SECTION, TMConfig.TEST_POSITION, "持仓数据目录" },
            new string[] { TMConfig.DATA_SECTION, TMConfig.TEST_REPORT, "报表" },
            new string[] { TMConfig.SAVE_SECTION, TMConfig.TEST_CONFIG_DIR, "测试配置目录" },
        };
        /// <summary>
        /// Parallel to items: values[i] edits the entry of items[i].
        /// </summary>
        private TextBox[] values = new TextBox[items.Length];

        public TMConfigFrm()
        {
            this.Text = "配置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Height grows with the row count: eight rows give 60 + 240 = 300 pixels, with the
            // buttons at 20 + 240 = 260.
            this.ClientSize = new Size(430, 60 + items.Length * 30);
            for (int i = 0; i < items.Length; i++)
            {
                Label label = new Label();
                label.Text = items[i][2];
                label.SetBounds(12, 15 + i * 30, 130, 20);
                values[i] = new TextBox();
                values[i].SetBounds(145, 12 + i * 30, 270, 20);
                values[i].Text = GetValue(items[i][1]);
                this.Controls.Add(label);
                this.Controls.Add(values[i]);
            }
            Button confirmBtn = new Button();
            confirmBtn.Text = "确定";
            confirmBtn.SetBounds(245, 20 + items.Length * 30, 80, 25);
            confirmBtn.Click += new EventHandler(confirmBtn_Click);
            Button cancelBtn = new Button();
            cancelBtn.Text = "取消";
            cancelBtn.SetBounds(335, 20 + items.Length * 30, 80, 25);
            cancelBtn.DialogResult = DialogResult.Cancel;
            this.Controls.Add(confirmBtn);
            this.Controls.Add(cancelBtn);
            this.AcceptButton = confirmBtn;
            this.CancelButton = cancelBtn;
        }

        /// <summary>
        /// Maps an ini key to the matching TMConfig property; any key without a case falls to
        /// TestConfigDir.
        /// </summary>
        private static string GetValue(string item)
        {
            TMConfig config = TMConfig.GetInstance();
            switch (item)
            {
                case TMConfig.DB_EVENT_TYPE_FILE: return config.DbEventType;
                case TMConfig.EVENT_CLIENT_FILE: return config.ClientConfig;
                case TMConfig.PRICE_TIMER_INTERVAL: return config.TimerInterval;
                case TMConfig.TEST_NEW_ORDER: return config.TestNewOrder;
                case TMConfig.TEST_EXECUTION: return config.TestExecution;
                case TMConfig.TEST_POSITION: return config.TestPosition;
                case TMConfig.TEST_REPORT: return config.TestReport;
                default: return config.TestConfigDir;
            }
        }

        /// <summary>
        /// Mirror of GetValue with the same fallback, so a key missing from both switches reads and
        /// writes TestConfigDir.
        /// </summary>
        private static void SetValue(string item, string value)
        {
            TMConfig config = TMConfig.GetInstance();
            switch (item)
            {
                case TMConfig.DB_EVENT_TYPE_FILE: config.DbEventType = value; break;
                case TMConfig.EVENT_CLIENT_FILE: config.ClientConfig = value; break;
                case TMConfig.PRICE_TIMER_INTERVAL: config.TimerInterval = value; break;
                case TMConfig.TEST_NEW_ORDER: config.TestNewOrder = value; break;
                case TMConfig.TEST_EXECUTION: config.TestExecution = value; break;
                case TMConfig.TEST_POSITION: config.TestPosition = value; break;
                case TMConfig.TEST_REPORT: config.TestReport = value; break;
                default: config.TestConfigDir = value; break;
            }
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            int interval;
            // For example "500" passes, while "0", "-5" or "abc" are rejected before any value is
            // stored.
            if (!int.TryParse(values[2].Text.Trim(), out interval) || interval <= 0)
            {
                MessageBox.Show(this, "状态查询周期必须是正整数！", "回测监视");
                return;
            }
            // TMConfig is updated in memory as well as in the file, so it holds the new values
            // without the ini being read again.
            for (int i = 0; i < items.Length; i++)
            {
                SetValue(items[i][1], values[i].Text.Trim());
                IniFileTools.writeStrValue(TMConfig.TESTMONITOR_FILE_NAME, items[i][0], items[i][1], values[i].Text.Trim());
            }
            // Closing with OK lets the caller tell a save from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
