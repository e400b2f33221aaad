/*
 * Shows a list of fields in a grid whose first column is a check box, lets the user tick rows one
 * by one or through three bulk check boxes, and on OK joins the third-column values of the ticked
 * rows into ReturnValue. The grid is public, and nothing in this class adds rows to it. Every
 * handler reads or writes the check cell at index 0, storing the ints 0 and 1, and tells them
 * apart only by whether ToString() gives "0".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZentaTix.Windows.Framework.Common;

using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace StrategyStudio.UserDesign.Dialogs
{
    /// <summary>
    /// TableField.
    /// </summary>
    public class TableField : DialogBaseForm
    {
        #region member variables

        /// <summary>
        /// Holds the checked field names joined by ";" after OK; it stays null if the dialog is
        /// cancelled.
        /// </summary>
        public string ReturnValue;
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this, so while it stays null Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.CheckBox chk_selall;
        private System.Windows.Forms.CheckBox chk_reverse;
        private System.Windows.Forms.CheckBox chk_unselall;
        /// <summary>
        /// These columns are added to the grid in this order, which fixes the indices the handlers
        /// use: 0 for the check box and 2 for the field name.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn isselected;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnname;
        private System.Windows.Forms.DataGridViewTextBoxColumn fieldname;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableField()
        {
            InitializeComponent();
            init();
        }
        /// <summary>
        /// Init.
        /// </summary>
        private void init()
        {
            // Runs after InitializeComponent so these styles overwrite any designer defaults for
            // the grid.
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.RowsDefaultCellStyle.BackColor =Color.LightYellow;
            dgvItem.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
        }
        /// <summary>
        /// cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves ReturnValue untouched, so it is still null unless OK was pressed
            // earlier.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Reset on every OK so that pressing OK twice never adds to an earlier result.
            ReturnValue = "";
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                // Column 0 is the check box, whose FalseValue is "0"; any other value, "1"
                // included, counts as checked. A null cell value would throw here.
                if (dgvItem.Rows[i].Cells[0].Value.ToString() != "0")
                {
                    // Column 2 is the field name column. Example: checked rows "a" and "c" build
                    // "a;c;".
                    ReturnValue = ReturnValue + dgvItem.Rows[i].Cells[2].Value + ";";
                }
            }
            // Drops the trailing separator, so "a;c;" becomes "a;c" and no selection gives "".
            ReturnValue = ReturnValue.TrimEnd(";".ToCharArray());
            // The OK result tells the caller of ShowDialog that ReturnValue holds the selection
            // just built.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// selectall
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_selall_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the box is ticked and when it is cleared, so either
            // change checks every row.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                dgvItem.Rows[i].Cells[0].Value = 1;
            }
        }
        /// <summary>
        /// reverseselect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_reverse_CheckedChanged(object sender, EventArgs e)
        {
            // Flips each row. For example, check values 1, 0, 1 become 0, 1, 0.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                if (dgvItem.Rows[i].Cells[0].Value.ToString() != "0")
                {
                    dgvItem.Rows[i].Cells[0].Value = 0;
                }
                else
                {
                    dgvItem.Rows[i].Cells[0].Value = 1;
                }
            }
        }
        /// <summary>
        /// unselect all.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_unselall_CheckedChanged(object sender, EventArgs e)
        {
            // The int 0 prints as "0", so the OK handler treats these rows as unchecked.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                dgvItem.Rows[i].Cells[0].Value = 0;
            }
        }
        /// <summary>
        /// Hooked to Load in InitializeComponent but empty, so all setup happens in the
        /// constructor.
        /// </summary>
        private void TableField_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// base.Dispose runs last and also disposes the child controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end, so the
        /// settings are applied together. The grid spans y from 12 to 476, and the button panel
        /// starts at 482, just below it. The three visible columns take 50 + 140 + 218 = 408 of the
        /// grid's 436 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.isselected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fieldname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chk_unselall = new System.Windows.Forms.CheckBox();
            this.chk_reverse = new System.Windows.Forms.CheckBox();
            this.chk_selall = new System.Windows.Forms.CheckBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToOrderColumns = true;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dgvItem.ColumnHeadersHeight = 25;
            this.dgvItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isselected,
            this.columnname,
            this.fieldname});
            this.dgvItem.Location = new System.Drawing.Point(12, 12);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvItem.Size = new System.Drawing.Size(436, 464);
            this.dgvItem.TabIndex = 7;
            // 
            // isselected
            // 
            this.isselected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.isselected.FalseValue = "0";
            this.isselected.HeaderText = "选择";
            this.isselected.IndeterminateValue = "0";
            this.isselected.Name = "isselected";
            this.isselected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.isselected.TrueValue = "1";
            this.isselected.Width = 50;
            // 
            // columnname
            // 
            this.columnname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnname.HeaderText = "字段名称";
            this.columnname.Name = "columnname";
            this.columnname.Width = 140;
            // 
            // fieldname
            // 
            this.fieldname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.fieldname.HeaderText = "字段";
            this.fieldname.Name = "fieldname";
            this.fieldname.Width = 218;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chk_unselall);
            this.panel1.Controls.Add(this.chk_reverse);
            this.panel1.Controls.Add(this.chk_selall);
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Location = new System.Drawing.Point(-1, 482);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 34);
            this.panel1.TabIndex = 10;
            // 
            // chk_unselall
            // 
            this.chk_unselall.AutoSize = true;
            this.chk_unselall.Location = new System.Drawing.Point(89, 5);
            this.chk_unselall.Name = "chk_unselall";
            this.chk_unselall.Size = new System.Drawing.Size(74, 18);
            this.chk_unselall.TabIndex = 14;
            this.chk_unselall.Text = "取消所有";
            this.chk_unselall.UseVisualStyleBackColor = true;
            this.chk_unselall.CheckedChanged += new System.EventHandler(this.chk_unselall_CheckedChanged);
            // 
            // chk_reverse
            // 
            this.chk_reverse.AutoSize = true;
            this.chk_reverse.Location = new System.Drawing.Point(168, 6);
            this.chk_reverse.Name = "chk_reverse";
            this.chk_reverse.Size = new System.Drawing.Size(50, 18);
            this.chk_reverse.TabIndex = 13;
            this.chk_reverse.Text = "反选";
            this.chk_reverse.UseVisualStyleBackColor = true;
            this.chk_reverse.CheckedChanged += new System.EventHandler(this.chk_reverse_CheckedChanged);
            // 
            // chk_selall
            // 
            this.chk_selall.AutoSize = true;
            this.chk_selall.Location = new System.Drawing.Point(14, 4);
            this.chk_selall.Name = "chk_selall";
            this.chk_selall.Size = new System.Drawing.Size(74, 18);
            this.chk_selall.TabIndex = 12;
            this.chk_selall.Text = "选择所有";
            this.chk_selall.UseVisualStyleBackColor = true;
            this.chk_selall.CheckedChanged += new System.EventHandler(this.chk_selall_CheckedChanged);
            // 
            // btn_cancel
            // 
            this.btn_cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_cancel.Location = new System.Drawing.Point(374, 2);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 11;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_ok.Location = new System.Drawing.Point(285, 2);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 10;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "字段名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 140;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "字段";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // TableField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 518);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.panel1);
            this.Name = "TableField";
            this.Text = "Field";
            this.Load += new System.EventHandler(this.TableField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
