using System;
using System.Data;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// The portfolio screen of an import: the rows read from the file (NewDt) for the portfolio Dr,
    /// to check and correct before they are taken (Dt).
    /// </summary>
    public class NewStockPortfolioDialog : BaseDialog
    {
        public enum OperatorType
        {
            NewPortfolio,
            NewImportPortfolio
        }

        private DataGridView m_grid = new DataGridView();
        private bool m_isImport;

        /// <param name="isImport">true when the rows come from an import file.</param>
        public NewStockPortfolioDialog(bool isImport)
        {
            this.m_isImport = isImport;
            this.Text = "交易方案品种";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.m_grid.Dock = DockStyle.Fill;
            this.m_grid.AllowUserToAddRows = false;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonOK = new Button { Text = "确定" };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            this.Controls.Add(this.m_grid);
            this.Controls.Add(buttons);
            this.CancelButton = buttonCancel;
            this.Load += delegate
            {
                if (this.Dr != null && this.Dr.Table.Columns.Contains("PortfolioID"))
                {
                    this.Text += " " + this.Dr["PortfolioID"];
                }
                this.m_grid.DataSource = this.NewDt;
            };
        }

        public OperatorType OperatorTypes { get; set; }

        /// <summary>The rows to check.</summary>
        public DataTable NewDt { get; set; }

        /// <summary>The portfolio the rows belong to.</summary>
        public DataRow Dr { get; set; }

        /// <summary>The rows taken, after OK.</summary>
        public DataTable Dt { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.m_grid.EndEdit();
            if (this.m_isImport && (this.NewDt == null || this.NewDt.Rows.Count == 0))
            {
                MessageBox.Show("没有可导入的品种!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.Dt = this.NewDt;
            this.DialogResult = DialogResult.OK;
        }
    }
}
