using System.Drawing;

namespace DesignView.CustomControls
{
    partial class SplitterEditorControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripButton addLeftToolStripButton;
        private System.Windows.Forms.ToolStripButton addRightToolStripButton;
        private System.Windows.Forms.ToolStripButton addTopToolStripButton;
        private System.Windows.Forms.ToolStripButton addBottomToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButtonDel;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel mainPanel;



        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();

            this.addLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addRightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addTopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addBottomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 

            this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(10);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(9);
            this.panel1.Size = new System.Drawing.Size(1024, 768);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.mainPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(9, 9);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(1006, 750);
            this.panel2.TabIndex = 0;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.ControlText;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(3, 3);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(10);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1000, 744);
            this.mainPanel.TabIndex = 11;
            // 
            // addLeftToolStripButton
            // 
            this.addLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addLeftToolStripButton.Image = global::StrategyStudio.Properties.Resources.AddLeft;
            this.addLeftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addLeftToolStripButton.Name = "addLeftToolStripButton";
            this.addLeftToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addLeftToolStripButton.ToolTipText = "向左边新增Sub";
            this.addLeftToolStripButton.Click += new System.EventHandler(this.addLeftToolStripButton_Click);
            // 
            // addRightToolStripButton
            // 
            this.addRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRightToolStripButton.Image = global::StrategyStudio.Properties.Resources.AddRight;
            this.addRightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addRightToolStripButton.Name = "addRightToolStripButton";
            this.addRightToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addRightToolStripButton.Text = "向右边新增Sub";
            this.addRightToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.addRightToolStripButton.ToolTipText = "向右边新增Sub";
            this.addRightToolStripButton.Click += new System.EventHandler(this.addRightToolStripButton_Click);
            // 
            // addTopToolStripButton
            // 
            this.addTopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addTopToolStripButton.Image = global::StrategyStudio.Properties.Resources.AddTop;
            this.addTopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTopToolStripButton.Name = "addTopToolStripButton";
            this.addTopToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addTopToolStripButton.Text = "向上边新增Sub";
            this.addTopToolStripButton.Click += new System.EventHandler(this.addTopToolStripButton_Click);
            // 
            // addBottomToolStripButton
            // 
            this.addBottomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addBottomToolStripButton.Image = global::StrategyStudio.Properties.Resources.AddBottom;
            this.addBottomToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addBottomToolStripButton.Name = "addBottomToolStripButton";
            this.addBottomToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addBottomToolStripButton.Text = "向下边新增Sub";
            this.addBottomToolStripButton.Click += new System.EventHandler(this.addBottomToolStripButton_Click);
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDel.Enabled = false;
            this.toolStripButtonDel.Image = global::StrategyStudio.Properties.Resources.DeleteHS;
            this.toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDel.Text = "删除";
            this.toolStripButtonDel.Click += new System.EventHandler(this.toolStripButtonDel_Click);

            // 
            // SplitterEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "SplitterEditorControl";
            this.Size = new System.Drawing.Size(1024, 768);
            TabText = "画面分割编辑器";

            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
