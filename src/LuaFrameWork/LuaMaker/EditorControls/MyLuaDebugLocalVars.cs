/*
 * Shows debugger variables in a tree list with name, value and type columns. Double-clicking a row
 * opens a DetailForm, the value cell can be edited in place, and Delete removes rows.
 * MainForm.Instance.LocalEditingItem links the handlers: the double-click and BeforeLabelEdit
 * handlers store the row there, and AfterLabelEdit reads that row's type column when it passes the
 * new value to MainForm.SetValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyLuaDebugger;
using StrategyStudio.MainForms;

namespace LuaMaker.EditorControls
{
	public class MyLuaDebugLocalVars: DesignView.CustomControls.BaseControl
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TreeListView tlvLocalVars;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chValue;
        private System.Windows.Forms.ColumnHeader chValueType;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tlvLocalVarsToolStripMenuItem;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyLuaDebugLocalVars));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlvLocalVars = new System.Windows.Forms.TreeListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.chValueType = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tlvLocalVarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tlvLocalVars);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(639, 150);
            this.panel1.TabIndex = 3;
            // 
            // tlvLocalVars
            // 
            this.tlvLocalVars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chValue,
            this.chValueType});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.tlvLocalVars.Comparer = treeListViewItemCollectionComparer1;
            this.tlvLocalVars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlvLocalVars.GridLines = true;
            this.tlvLocalVars.HideSelection = false;
            this.tlvLocalVars.LabelEdit = true;
            this.tlvLocalVars.Location = new System.Drawing.Point(0, 0);
            this.tlvLocalVars.Name = "tlvLocalVars";
            this.tlvLocalVars.Size = new System.Drawing.Size(639, 150);
            this.tlvLocalVars.SmallImageList = this.imageList1;
            this.tlvLocalVars.Sorting = System.Windows.Forms.SortOrder.None;
            this.tlvLocalVars.TabIndex = 0;
            this.tlvLocalVars.UseCompatibleStateImageBehavior = false;
            this.tlvLocalVars.AfterLabelEdit += new System.Windows.Forms.TreeListViewLabelEditEventHandler(this.tlvLocalVars_AfterLabelEdit);
            this.tlvLocalVars.DoubleClick += new System.EventHandler(this.tlvLocalVars_DoubleClick);
            this.tlvLocalVars.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tlvLocalVars_KeyUp);
            this.tlvLocalVars.BeforeLabelEdit += new System.Windows.Forms.TreeListViewBeforeLabelEditEventHandler(this.tlvLocalVars_BeforeLabelEdit);
            // 
            // chName
            // 
            this.chName.Text = "名称";
            this.chName.Width = 160;
            // 
            // chValue
            // 
            this.chValue.Text = "值";
            this.chValue.Width = 280;
            // 
            // chValueType
            // 
            this.chValueType.Text = "类型";
            this.chValueType.Width = 100;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "var.png");
            this.imageList1.Images.SetKeyName(1, "subvar.png");
            this.imageList1.Images.SetKeyName(2, "property.png");
            this.imageList1.Images.SetKeyName(3, "vars.png");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "\\-";
            // 
            // tlvLocalVarsToolStripMenuItem
            // 
            this.tlvLocalVarsToolStripMenuItem.Name = "tlvLocalVarsToolStripMenuItem";
            this.tlvLocalVarsToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // MyLuaDebugLocalVars
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Name = "MyLuaDebugLocalVars";
            this.Size = new System.Drawing.Size(639, 150);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		public MyLuaDebugLocalVars()
		{
			this.InitializeComponent();
            // Disposes the inherited mainContextMenuStrip so the variable list has no right-click
            // menu.
            mainContextMenuStrip.Dispose();
            ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
		}

		/// <summary>
		/// Resets the tree to two root rows, for local and global variables, with image indexes 1
		/// and 3; these rows hold only a name.
		/// </summary>
		public void RefreshtlvLocalVars()
		{
			tlvLocalVars.Items.Clear();

			tlvLocalVars.Items.Add("本地变量" , 1);
			tlvLocalVars.Items.Add("全局变量" , 3);
		}

		private void tlvLocalVars_DoubleClick( object sender , EventArgs e )
		{
			DBClick( sender , 0 );
		}

		private void DBClick( object sender , int type )
		{
			try
			{
				TreeListView item = sender as TreeListView;
				if ( item != null )
				{
					SelectedTreeListViewItemCollection hitItems = item.SelectedItems;
					if ( hitItems.Count > 0 )
					{
						MainForm.Instance.LocalEditingItem = hitItems[0];
						// Rows with only a name, such as the two roots, have no value or type to
						// show, so no dialog opens.
						if ( MainForm.Instance.LocalEditingItem.SubItems.Count == 1 ) return;
                        DetailForm detail = new DetailForm(MainForm.Instance.m_luaEditorControl, type);
                        
						// Apply is disabled for type 1, or when the row's type fails CanEdit and
						// is neither table nor nil. For example, a table row under type 0 keeps
						// Apply even if CanEdit rejects it.
						if ( type == 1 || !MainForm.Instance.CanEdit(MainForm.Instance.LocalEditingItem.SubItems[2].Text)
							&& !(MainForm.Instance.LocalEditingItem.SubItems[2].Text == "table") && !(MainForm.Instance.LocalEditingItem.SubItems[2].Text == "nil") )
						{
							detail.BtnApplyFalse();
						}
                        detail.ShowDialog();
					}
				}
			}
			catch ( Exception )
			{

			}
		}

		//双击进入编辑状态
		private void tlvLocalVars_BeforeLabelEdit( object sender, System.Windows.Forms.TreeListViewBeforeLabelEditEventArgs e )
		{
            // An edit may start only on a row that has name, value and type sub-items, only in the
            // value column, and only when CanEdit accepts the row's type.
            if (e.Item.SubItems.Count > 2)
            {
                if (e.ColumnIndex == this.chValue.Index && MainForm.Instance.CanEdit(e.Item.SubItems[2].Text))
                {
                    MainForm.Instance.LocalEditingItem = e.Item;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
		}

		private void tlvLocalVars_AfterLabelEdit( object sender , System.Windows.Forms.TreeListViewLabelEditEventArgs e )
		{
			MainForm.Instance.SetValue( e.Label , MainForm.Instance.LocalEditingItem.SubItems[2].Text );
		}

		private void tlvLocalVars_KeyUp( object sender , System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Delete )
			{
				foreach ( TreeListViewItem item in tlvLocalVars.SelectedItems )
				{
					if ( item.Parent != null )
					{
						item.Parent.Items.Remove( item );
					}
					else
					{
						tlvLocalVars.Items.Remove( item );
					}
				}
			}
		}
	}
}
