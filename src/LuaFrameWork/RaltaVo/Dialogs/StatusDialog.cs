/*
 * Shows a two-column table of market codes and whether each one's connection is up, for the kind
 * passed to the constructor ("IM" or "Quto"). The caller must set MarketCodeInterest before the
 * form loads. On Load, StatusForm_Load builds a header row and then one row per code. Each row
 * gets a display name from GetDataTable.DtMarketCode and a bool state from the matching
 * CallBackClass table. The handler then sizes the table and the form to fit the rows and places
 * the form up and to the left of the mouse pointer. The states are read once, when the form loads.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;
using log4net;
using DataAccess.Data;
using System.Data;
using System.Collections.Generic;

namespace RaltaVo.Dialogs
{
    public class StatusDialog : BaseDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;

        /// <summary>
        /// 日志
        /// </summary>
        protected readonly ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 所关注的MarketCode
        /// </summary>
        private List<string> m_marketCodeInterest = new List<string>();
        /// <summary>
        /// 关注的MarketCode获取属性方法
        /// </summary>
        public List<string> MarketCodeInterest
        {
            // StatusForm_Load reads this list, so it must be set before the form is shown; a null
            // list makes Load throw at Count.
            get { return m_marketCodeInterest; }
            set { m_marketCodeInterest = value; }
        }
        /// <summary>
        /// 类型:下单，行情料
        /// </summary>
        private string m_Type = string.Empty;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="type">状态类型为下单还是行情</param>
        public StatusDialog(string type)
        {
            // Any type other than "IM" or "Quto" keeps the caption from resources and shows every
            // market as disconnected, because isStatus stays false.
            m_Type = type;
            InitializeComponent();
        }

        /// <summary>
        /// 窗口载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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

            //设置行数
            tableLayoutPanelStatus.RowCount = m_marketCodeInterest.Count + 1;

            Label labelMarketCodeHeader = new Label();
            labelMarketCodeHeader.Name = "labelMarketCodeHeader";
            labelMarketCodeHeader.Text = "市场";
            labelMarketCodeHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelMarketCodeHeader.Font = new System.Drawing.Font(labelMarketCodeHeader.Font, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanelStatus.Controls.Add(labelMarketCodeHeader, 0, 0);

            Label labelStatusHaeader = new Label();
            labelStatusHaeader.Name = "labelStatusHaeader";
            labelStatusHaeader.Text = "状态";
            labelStatusHaeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelStatusHaeader.Font = new System.Drawing.Font(labelStatusHaeader.Font, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanelStatus.Controls.Add(labelStatusHaeader, 1, 0);

            for (int i = 0; i < m_marketCodeInterest.Count; i++)
            {
                #region label表头
                Label labelMarketCode = new Label();
                labelMarketCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                labelMarketCode.Name = "Label" + m_marketCodeInterest[i];
                labelMarketCode.Text = m_marketCodeInterest[i];
                // If no row in DtMarketCode matches, the label keeps the raw market code set just
                // above.
                DataRow[] row = GetDataTable.DtMarketCode.Select("MarketCode = '" + m_marketCodeInterest[i]+ "'");
                if (row != null && row.Length > 0)
                {
                    labelMarketCode.Text = row[0]["MarketShortLocalName"].ToString();
                }
                this.tableLayoutPanelStatus.Controls.Add(labelMarketCode, 0, i + 1);


                Label labelStatus = new Label();
                labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                labelStatus.Name = "LabelStatus" + m_marketCodeInterest[i];
                bool isStatus = false;
                if ("IM" == m_Type)
                {
                    // A null entry for the code is treated as disconnected (false).
                    if (CallBackClass.ImMarketCodeInterest[m_marketCodeInterest[i]] != null)
                    {
                        isStatus = (bool)(CallBackClass.ImMarketCodeInterest[m_marketCodeInterest[i]]);
                    }
                }
                else if ("Quto" == m_Type)
                {
                    if (CallBackClass.QutoMarketCodeInterest[m_marketCodeInterest[i]] != null)
                    {
                        isStatus = (bool)(CallBackClass.QutoMarketCodeInterest[m_marketCodeInterest[i]]);
                    }
                }
                labelStatus.Text = getMarketStatus(isStatus);
                this.tableLayoutPanelStatus.Controls.Add(labelStatus, 1, i + 1);
                #endregion
            }

            //设置窗体高
            this.tableLayoutPanelStatus.Height = (labelMarketCodeHeader.Height + 1) * (m_marketCodeInterest.Count + 1) + 1;
            // Width adds 15 to the two header widths. The line above gives each of Count + 1 rows
            // the header label's height plus 1, then adds 1: 3 codes and 23-pixel labels give (23
            // + 1) * 4 + 1 = 97.
            this.tableLayoutPanelStatus.Width = labelMarketCodeHeader.Width + labelStatusHaeader.Width + 15;

            //设置窗体高 需加上按钮高 菜单高
            this.Height = this.tableLayoutPanelStatus.Height + 50;
            // The form is 30 wider than the table, and (line above) 50 taller, to leave room for
            // the caption and borders.
            this.Width = this.tableLayoutPanelStatus.Width + 30;
            // Manual start position makes Windows Forms use the Location set below.
            this.StartPosition = FormStartPosition.Manual;

            int x, y;
            // The form's bottom-right corner goes at the pointer, 10 pixels higher. With the mouse
            // at (100, 80) and a 150x147 form this gives (-50, -77), which the checks below clamp
            // to (0, 0).
            x = System.Windows.Forms.Control.MousePosition.X - this.Width;
            y = System.Windows.Forms.Control.MousePosition.Y - this.Height - 10;
            // Only the left and top edges are clamped.
            if (x < 0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            this.Location = new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// 获取市场状态 
        /// </summary>
        /// <param name="isOK">true :成功/false:失败</param>
        /// <returns></returns>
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
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatusDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table's columns and sizes and the form's caption come from the resource file through
        /// ApplyResources; Load and FormClosing are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusDialog));
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.AccessibleDescription = null;
            this.tableLayoutPanelStatus.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanelStatus, "tableLayoutPanelStatus");
            this.tableLayoutPanelStatus.BackgroundImage = null;
            this.tableLayoutPanelStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelStatus.Font = null;
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            // 
            // StatusDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tableLayoutPanelStatus);
            this.Font = null;
            this.Icon = null;
            this.Name = "StatusDialog";
            this.Load += new System.EventHandler(this.StatusForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusDialog_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
