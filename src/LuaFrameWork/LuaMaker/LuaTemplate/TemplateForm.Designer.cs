namespace LuaMaker.LuaTemplate
{
    partial class TemplateForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msTemplate = new System.Windows.Forms.MenuStrip();
            this.模板类型TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModifyType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteType = new System.Windows.Forms.ToolStripMenuItem();
            this.模板TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModifyTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTemplateType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsAddType = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsModifyType = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDeleteType = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsAddTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsModifyTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDeleteTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tcTemplate = new Crownwood.DotNetMagic.Controls.TabControl();
            this.msTemplate.SuspendLayout();
            this.cmsTemplateType.SuspendLayout();
            this.cmsTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // msTemplate
            // 
            this.msTemplate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.模板类型TToolStripMenuItem,
            this.模板TToolStripMenuItem});
            this.msTemplate.Location = new System.Drawing.Point(0, 0);
            this.msTemplate.Name = "msTemplate";
            this.msTemplate.Size = new System.Drawing.Size(635, 25);
            this.msTemplate.TabIndex = 0;
            this.msTemplate.Text = "menuStrip1";
            // 
            // 模板类型TToolStripMenuItem
            // 
            this.模板类型TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddType,
            this.tsmiModifyType,
            this.tsmiDeleteType});
            this.模板类型TToolStripMenuItem.Name = "模板类型TToolStripMenuItem";
            this.模板类型TToolStripMenuItem.Size = new System.Drawing.Size(83, 21);
            this.模板类型TToolStripMenuItem.Text = "模板类型(&P)";
            // 
            // tsmiAddType
            // 
            this.tsmiAddType.Name = "tsmiAddType";
            this.tsmiAddType.Size = new System.Drawing.Size(120, 22);
            this.tsmiAddType.Text = "创建(&C)";
            this.tsmiAddType.Click += new System.EventHandler(this.tsmiAddType_Click);
            // 
            // tsmiModifyType
            // 
            this.tsmiModifyType.Name = "tsmiModifyType";
            this.tsmiModifyType.Size = new System.Drawing.Size(120, 22);
            this.tsmiModifyType.Text = "修改(&M)";
            this.tsmiModifyType.Click += new System.EventHandler(this.tsmiModifyType_Click);
            // 
            // tsmiDeleteType
            // 
            this.tsmiDeleteType.Name = "tsmiDeleteType";
            this.tsmiDeleteType.Size = new System.Drawing.Size(120, 22);
            this.tsmiDeleteType.Text = "删除(&D)";
            this.tsmiDeleteType.Click += new System.EventHandler(this.tsmiDeleteType_Click);
            // 
            // 模板TToolStripMenuItem
            // 
            this.模板TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddTemplate,
            this.tsmiModifyTemplate,
            this.tsmiDeleteTemplate});
            this.模板TToolStripMenuItem.Name = "模板TToolStripMenuItem";
            this.模板TToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.模板TToolStripMenuItem.Text = "模板(&T)";
            // 
            // tsmiAddTemplate
            // 
            this.tsmiAddTemplate.Name = "tsmiAddTemplate";
            this.tsmiAddTemplate.Size = new System.Drawing.Size(120, 22);
            this.tsmiAddTemplate.Text = "创建(&C)";
            this.tsmiAddTemplate.Click += new System.EventHandler(this.tsmiAddTemplate_Click);
            // 
            // tsmiModifyTemplate
            // 
            this.tsmiModifyTemplate.Name = "tsmiModifyTemplate";
            this.tsmiModifyTemplate.Size = new System.Drawing.Size(120, 22);
            this.tsmiModifyTemplate.Text = "修改(&M)";
            this.tsmiModifyTemplate.Click += new System.EventHandler(this.tsmiModifyTemplate_Click);
            // 
            // tsmiDeleteTemplate
            // 
            this.tsmiDeleteTemplate.Name = "tsmiDeleteTemplate";
            this.tsmiDeleteTemplate.Size = new System.Drawing.Size(120, 22);
            this.tsmiDeleteTemplate.Text = "删除(&D)";
            this.tsmiDeleteTemplate.Click += new System.EventHandler(this.tsmiDeleteTemplate_Click);
            // 
            // cmsTemplateType
            // 
            this.cmsTemplateType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsAddType,
            this.cmsModifyType,
            this.cmsDeleteType});
            this.cmsTemplateType.Name = "cmsTemplateType";
            this.cmsTemplateType.Size = new System.Drawing.Size(169, 92);
            // 
            // cmsAddType
            // 
            this.cmsAddType.Name = "cmsAddType";
            this.cmsAddType.Size = new System.Drawing.Size(168, 22);
            this.cmsAddType.Text = "创建模板类型(&C)";
            this.cmsAddType.Click += new System.EventHandler(this.tsmiAddType_Click);
            // 
            // cmsModifyType
            // 
            this.cmsModifyType.Name = "cmsModifyType";
            this.cmsModifyType.Size = new System.Drawing.Size(168, 22);
            this.cmsModifyType.Text = "修改模板类型(&M)";
            this.cmsModifyType.Click += new System.EventHandler(this.tsmiModifyType_Click);
            // 
            // cmsDeleteType
            // 
            this.cmsDeleteType.Name = "cmsDeleteType";
            this.cmsDeleteType.Size = new System.Drawing.Size(168, 22);
            this.cmsDeleteType.Text = "删除模板类型(&D)";
            this.cmsDeleteType.Click += new System.EventHandler(this.tsmiDeleteType_Click);
            // 
            // cmsTemplate
            // 
            this.cmsTemplate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsAddTemplate,
            this.cmsModifyTemplate,
            this.cmsDeleteTemplate});
            this.cmsTemplate.Name = "cmsTemplateType";
            this.cmsTemplate.Size = new System.Drawing.Size(145, 70);
            // 
            // cmsAddTemplate
            // 
            this.cmsAddTemplate.Name = "cmsAddTemplate";
            this.cmsAddTemplate.Size = new System.Drawing.Size(144, 22);
            this.cmsAddTemplate.Text = "创建模板(&C)";
            this.cmsAddTemplate.Click += new System.EventHandler(this.tsmiAddTemplate_Click);
            // 
            // cmsModifyTemplate
            // 
            this.cmsModifyTemplate.Name = "cmsModifyTemplate";
            this.cmsModifyTemplate.Size = new System.Drawing.Size(144, 22);
            this.cmsModifyTemplate.Text = "修改模板(&M)";
            this.cmsModifyTemplate.Click += new System.EventHandler(this.tsmiModifyTemplate_Click);
            // 
            // cmsDeleteTemplate
            // 
            this.cmsDeleteTemplate.Name = "cmsDeleteTemplate";
            this.cmsDeleteTemplate.Size = new System.Drawing.Size(144, 22);
            this.cmsDeleteTemplate.Text = "删除模板(&D)";
            this.cmsDeleteTemplate.Click += new System.EventHandler(this.tsmiDeleteTemplate_Click);
            // 
            // tcTemplate
            // 
            this.tcTemplate.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tcTemplate.AutoScroll = true;
            this.tcTemplate.ContextMenuStrip = this.cmsTemplateType;
            this.tcTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTemplate.Location = new System.Drawing.Point(0, 25);
            this.tcTemplate.Name = "tcTemplate";
            this.tcTemplate.OfficeDockSides = false;
            this.tcTemplate.ShowDropSelect = false;
            this.tcTemplate.Size = new System.Drawing.Size(635, 400);
            this.tcTemplate.TabIndex = 4;
            this.tcTemplate.TextTips = true;
            // 
            // TemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 425);
            this.Controls.Add(this.tcTemplate);
            this.Controls.Add(this.msTemplate);
            this.MainMenuStrip = this.msTemplate;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "TemplateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模版设置";
            this.msTemplate.ResumeLayout(false);
            this.msTemplate.PerformLayout();
            this.cmsTemplateType.ResumeLayout(false);
            this.cmsTemplate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msTemplate;
        private System.Windows.Forms.ToolStripMenuItem 模板类型TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 模板TToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsTemplateType;
        private System.Windows.Forms.ToolStripMenuItem cmsAddType;
        private System.Windows.Forms.ToolStripMenuItem cmsModifyType;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddType;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyType;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteType;
        private System.Windows.Forms.ToolStripMenuItem cmsDeleteType;
        private System.Windows.Forms.ContextMenuStrip cmsTemplate;
        private System.Windows.Forms.ToolStripMenuItem cmsAddTemplate;
        private System.Windows.Forms.ToolStripMenuItem cmsModifyTemplate;
        private System.Windows.Forms.ToolStripMenuItem cmsDeleteTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteTemplate;
        private Crownwood.DotNetMagic.Controls.TabControl tcTemplate;
    }
}
