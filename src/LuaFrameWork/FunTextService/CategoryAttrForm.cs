/*
 * A dialog that lists categories from FunctionTrasfor and shows, for each, a visibility checkbox,
 * a 1-based position and a name, with buttons to move the selected row up or down. Each check
 * toggle and each move is written straight back through the trasfer object. The ItemChecked
 * handler is detached while rows are loaded or moved, so those changes made in code are not
 * written back as visibility updates. Each row keeps its category id in Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FunTextService
{
    public class CategoryAttrForm : Form
    {
        /// <summary>
        /// Created in the constructor after InitializeComponent. All reads and writes of category
        /// data go through it.
        /// </summary>
        FunctionTrasfor trasfer;

        public CategoryAttrForm()
        {
            InitializeComponent();
            trasfer = new FunctionTrasfor();
            
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 设计

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListView listMembers;
        private System.Windows.Forms.ColumnHeader common;
        private System.Windows.Forms.ColumnHeader CategoryType;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ColumnHeader CategoryIndex;

        private void InitializeComponent()
        {
            this.listMembers = new System.Windows.Forms.ListView();
            this.common = new System.Windows.Forms.ColumnHeader();
            this.CategoryIndex = new System.Windows.Forms.ColumnHeader();
            this.CategoryType = new System.Windows.Forms.ColumnHeader();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listMembers
            // 
            this.listMembers.CheckBoxes = true;
            this.listMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.common,
            this.CategoryIndex,
            this.CategoryType});
            this.listMembers.FullRowSelect = true;
            this.listMembers.Location = new System.Drawing.Point(28, 23);
            this.listMembers.MultiSelect = false;
            this.listMembers.Name = "listMembers";
            this.listMembers.Size = new System.Drawing.Size(232, 267);
            this.listMembers.TabIndex = 12;
            this.listMembers.UseCompatibleStateImageBehavior = false;
            this.listMembers.View = System.Windows.Forms.View.Details;
            this.listMembers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listMembers_ItemChecked);
            // 
            // common
            // 
            this.common.Text = "可见";
            this.common.Width = 36;
            // 
            // CategoryIndex
            // 
            this.CategoryIndex.Text = "序号";
            // 
            // CategoryType
            // 
            this.CategoryType.Text = "类别";
            this.CategoryType.Width = 120;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(275, 127);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 13;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(275, 175);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 14;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(275, 295);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // CategoryAttrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.listMembers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategoryAttrForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "类别属性";
            this.Load += new System.EventHandler(this.CategoryAttrForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void CategoryAttrForm_Load(object sender, EventArgs e)
        {
            List<string[]> cats = trasfer.GetAllCatType();
            if (cats != null && cats.Count > 0)
            {
                // Detached so that setting Checked on each new row does not call UpdateCatVisible
                // once per loaded row. It is reattached after the loop.
                listMembers.ItemChecked -= this.listMembers_ItemChecked;
                // Shown positions are 1-based, so the row at index i shows i+1. The move handlers
                // rely on this.
                int idx = 1;
                ListViewItem lvi;
                foreach (string[] drrow in cats)
                {
                    lvi = new ListViewItem("");
                    lvi.Tag = drrow[0];
                    // Only the exact string "1" in column 4 marks a category as visible.
                    lvi.Checked = drrow[4] == "1" ? true : false;
                    lvi.SubItems.Add(idx.ToString());
                    lvi.SubItems.Add(drrow[1]);
                    this.listMembers.Items.Add(lvi);
                    idx++;
                }
                listMembers.ItemChecked += this.listMembers_ItemChecked;
                // This is reached only when cats has at least one row, so Items[0] exists.
                listMembers.Items[0].Selected = true;
                listMembers.Focus();
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (listMembers.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选择一个类别");
                return;
            }
            int idx = listMembers.SelectedItems[0].Index;
            // At the top row nothing is written and the row is just reselected.
            if (idx == 0)
            {
                listMembers.Items[0].Selected = true;
                listMembers.Focus();
                return;
            }
            ListViewItem lvi = listMembers.SelectedItems[0];

            // Kept detached while the row is removed and reinserted, so any check events from that
            // do not reach UpdateCatVisible.
            listMembers.ItemChecked -= this.listMembers_ItemChecked;

            string catId = lvi.Tag.ToString();
            // The swap gives the selected row sort value idx and the row above it idx+1. For
            // example, with idx 2 the selected row gets 2 and row 1 gets 3.
            trasfer.UpdateCatSortId(catId,idx);

            catId = listMembers.Items[idx-1].Tag.ToString();
            trasfer.UpdateCatSortId(catId,idx+1);

            // After removal the upper neighbour is still at idx-1. Its label is changed there, and
            // then lvi is inserted ahead of it.
            listMembers.Items.Remove(lvi);
            lvi.SubItems[1].Text = idx.ToString();
            listMembers.Items[idx-1].SubItems[1].Text = (idx+1).ToString();
            listMembers.Items.Insert(idx-1, lvi);

             listMembers.ItemChecked += this.listMembers_ItemChecked;

            listMembers.Items[idx - 1].Selected = true;
            listMembers.Focus();
           
        }

        private void listMembers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Tag holds column 0 of the loaded row, the category id.
            string catId = e.Item.Tag.ToString();
            trasfer.UpdateCatVisible(catId, e.Item.Checked);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (listMembers.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选择一个类别");
                return;
            }
            int idx = listMembers.SelectedItems[0].Index;
            // At the last row nothing is written and the row is just reselected.
            if (idx == listMembers.Items.Count-1)
            {
                listMembers.Items[listMembers.Items.Count - 1].Selected = true;
                listMembers.Focus();
                return;
            }
            ListViewItem lvi = listMembers.SelectedItems[0];

            listMembers.ItemChecked -= this.listMembers_ItemChecked;
            
            string catId = lvi.Tag.ToString();
            // This mirrors btnUp. For example, with idx 1 the selected row gets 3 and the row
            // below it gets 2.
            trasfer.UpdateCatSortId(catId, idx+2);

            catId = listMembers.Items[idx + 1].Tag.ToString();
            trasfer.UpdateCatSortId(catId, idx + 1);

            // After Remove, the row below slides from idx+1 to idx, so Items[idx] is relabelled.
            // Then lvi goes back in after it at idx+1.
            listMembers.Items.Remove(lvi);
            lvi.SubItems[1].Text = (idx+2).ToString();
            listMembers.Items[idx].SubItems[1].Text = (idx+1).ToString();
            listMembers.Items.Insert(idx + 1, lvi);
            listMembers.ItemChecked += this.listMembers_ItemChecked;
            listMembers.Items[idx+1].Selected = true;
            listMembers.Focus();
        }
    }
}
