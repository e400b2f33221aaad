/*
 * Builds a small two-column table of market connection states when the form loads. The table has a
 * bold header row, then one row per code in MarketCodeInterest. Each code is shown by its name
 * from MarketCodeTable.xml (the F3 code maps to the F7 name), or by the raw code when no name is
 * found. Each status comes from CallBackClass's IM or Quto table, chosen by the type string given
 * to the constructor. The table, the close button and the window are then sized from the header
 * labels, and the window is placed above and left of the mouse pointer.
 */
using log4net;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using LuaFrameWork;
namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class StatusDialog : BaseParentForm
    {
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private string m_Type = string.Empty;
        private List<string> m_marketCodeInterest = new List<string>();
        /// <summary>
        /// The rows are built only once, in Load, so this list must be set before the form is
        /// shown; later changes are not reflected.
        /// </summary>
        public List<string> MarketCodeInterest
        {
            get { return this.m_marketCodeInterest; }
            set { this.m_marketCodeInterest = value; }
        }
        /// <summary>
        /// A type of "IM" or "Quto" picks both the title and the status table; any other value
        /// keeps the resource title and shows every market as disconnected.
        /// </summary>
        public StatusDialog(string type)
        {
            m_Type = type;
            InitializeComponent();
        }
        private void StatusForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");

            if ("IM" == m_Type)
            {
                this.Text = "下单状态";
            }
            else if ("Quto" == m_Type)
            {
                this.Text = "行情状态";
            }
            // One header row plus one row per market; list item i goes into table row i + 1.
            this.tableLayoutPanelStatus.RowCount = m_marketCodeInterest.Count + 1;
            Label labelMarketCodeHeader = new Label();
            labelMarketCodeHeader.Name = "labelMarketCodeHeader";
            labelMarketCodeHeader.Text = "市场";
            labelMarketCodeHeader.TextAlign = ContentAlignment.MiddleCenter;
            labelMarketCodeHeader.Font = new Font(labelMarketCodeHeader.Font, FontStyle.Bold);
            this.tableLayoutPanelStatus.Controls.Add(labelMarketCodeHeader, 0, 0);

            Label labelStatusHaeader = new Label();
            labelStatusHaeader.Name = "labelStatusHaeader";
            labelStatusHaeader.Text = "状态";
            labelStatusHaeader.TextAlign = ContentAlignment.MiddleCenter;
            labelStatusHaeader.Font = new Font(labelStatusHaeader.Font, FontStyle.Bold);
            this.tableLayoutPanelStatus.Controls.Add(labelStatusHaeader, 1, 0);
            Dictionary<string, string> mapMarketName = new Dictionary<string, string>();
            XmlDocument xmlMarket = new XmlDocument();
            try
            {
                // A missing file shows an error and closes the form before any rows are added. An
                // exception while reading is only logged, and Load goes on with an empty document.
                if (File.Exists(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml"))
                {
                    CommonClass.GetDataFromXML(xmlMarket, CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml");
                }
                else
                {
                    BaseMessageBox.Show(CallBackClass.GetDBDirectory() + "\\DB\\MarketCodeTable.xml 不存在!", "StrategyMonitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "StatusForm_Load", ex);
            }

            // An empty document matches no nodes, so every row then falls back to showing its raw
            // market code.
            XmlNodeList xmlNodeList = xmlMarket.SelectNodes("//RecordList/Record");
            if (xmlNodeList != null)
            {
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    if (xmlNode.ChildNodes != null && xmlNode.ChildNodes.Count > 0)
                    {
                        string marketCode = string.Empty;
                        string marketName = string.Empty;
                        foreach (XmlNode fieldNode in xmlNode.ChildNodes)
                        {
                            if (fieldNode.Name.Equals("F3"))
                            {
                                marketCode = fieldNode.InnerText.Trim();
                            }
                            if (fieldNode.Name.Equals("F7"))
                            {
                                marketName = fieldNode.InnerText.Trim();
                            }
                        }
                        // A record that lacks either field is skipped. A code that appears twice
                        // makes Add throw, and that throw is outside the try block.
                        if (marketCode.Length > 0 && marketName.Length > 0)
                        {
                            mapMarketName.Add(marketCode, marketName);
                        }
                    }
                }
            }

            for (int i = 0; i < m_marketCodeInterest.Count; i++)
            {
                string marketCode = m_marketCodeInterest[i];
                Label labelMarketCode = new Label();
                labelMarketCode.TextAlign = ContentAlignment.MiddleCenter;
                labelMarketCode.Name = "Label" + marketCode;
                if (mapMarketName.ContainsKey(marketCode))
                {
                    labelMarketCode.Text = mapMarketName[marketCode];
                }
                else
                {
                    labelMarketCode.Text = marketCode;
                }
                this.tableLayoutPanelStatus.Controls.Add(labelMarketCode, 0, i + 1);

                Label labelStatus = new Label();
                labelStatus.TextAlign = ContentAlignment.MiddleCenter;
                labelStatus.Name = "LabelStatus" + marketCode;
                // Stays false when the entry is null or the type is unknown, so those markets read
                // as disconnected.
                bool isOK = false;
                if ("IM" == m_Type)
                {
                    if (CallBackClass.ImMarketCodeInterest[marketCode] != null)
                        isOK = (bool)CallBackClass.ImMarketCodeInterest[marketCode];
                }else if("Quto" == m_Type)
                {
                    if(CallBackClass.QutoMarketCodeInterest[marketCode] != null)
                        isOK = (bool)CallBackClass.QutoMarketCodeInterest[marketCode];
                }
                labelStatus.Text = getMarketStatus(isOK);
                this.tableLayoutPanelStatus.Controls.Add(labelStatus, 1, i + 1);
            }
            // Assumes every row is as tall as the header label plus 1 pixel. For example, a header
            // height of 23 with 3 markets gives (23 + 1) * 4 + 1 = 97.
            this.tableLayoutPanelStatus.Height = (labelMarketCodeHeader.Height + 1) * (m_marketCodeInterest.Count + 1) + 1;
            // The width is the two header label widths plus a 15-pixel margin.
            this.tableLayoutPanelStatus.Width = labelMarketCodeHeader.Width + labelStatusHaeader.Width + 15;
            // 关闭 goes under the table, at its right edge, and the window holds both.
            this.btnCancel.Location = new Point(this.tableLayoutPanelStatus.Right - this.btnCancel.Width, this.tableLayoutPanelStatus.Bottom + 10);
            this.ClientSize = new Size(this.tableLayoutPanelStatus.Right + 10, this.btnCancel.Bottom + 10);
            // Manual is needed so that the Location set below is used instead of the default
            // placement.
            this.StartPosition = FormStartPosition.Manual;
            // For example, with the cursor at (500, 400) and a 200x150 window, x = 300 and y =
            // 240. Each coordinate is clamped at 0, so the window never starts above or left of
            // the screen origin.
            int x = Cursor.Position.X - this.Width;
            int y = Cursor.Position.Y - this.Height - 10;
            if (x < 0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            this.Location = new Point(x, y);
        }
        private string getMarketStatus(bool isOK)
        {
            if (isOK)
            {
                return "正常";
            }
            else
            {
                return "断开";
            }
        }
        /// <summary>
        /// The Close call covers a modeless Show, where the button's DialogResult alone would not
        /// close the form. Esc also reaches here because the button is the CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Only logs the close; it never sets e.Cancel, so closing always proceeds.
        /// </summary>
        private void StatusDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
