namespace LuaMaker.Dialogs
{
    partial class NewProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProjectForm));
            this.topPanel = new System.Windows.Forms.Panel();
            this.topRightpanel = new System.Windows.Forms.Panel();
            this.modellistView = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.modelPanel = new System.Windows.Forms.Panel();
            this.modelLbl = new System.Windows.Forms.Label();
            this.topLeftPanel = new System.Windows.Forms.Panel();
            this.projectTypeTV = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.projectTypePanel = new System.Windows.Forms.Panel();
            this.projectTypeLbl = new System.Windows.Forms.Label();
            this.desTxt = new System.Windows.Forms.TextBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.CB_NewFolder = new System.Windows.Forms.CheckBox();
            this.bottomTopPanel = new System.Windows.Forms.Panel();
            this.centre = new System.Windows.Forms.Panel();
            this.cbbLuaType = new System.Windows.Forms.ComboBox();
            this.txtMark = new System.Windows.Forms.TextBox();
            this.nameTxt = new System.Windows.Forms.TextBox();
            this.pathCombobox = new System.Windows.Forms.ComboBox();
            this.right1 = new System.Windows.Forms.Panel();
            this.browseLbl = new System.Windows.Forms.Button();
            this.left1 = new System.Windows.Forms.Panel();
            this.lblMark = new System.Windows.Forms.Label();
            this.nameLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pathLbl = new System.Windows.Forms.Label();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.topPanel.SuspendLayout();
            this.topRightpanel.SuspendLayout();
            this.modelPanel.SuspendLayout();
            this.topLeftPanel.SuspendLayout();
            this.projectTypePanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.bottomTopPanel.SuspendLayout();
            this.centre.SuspendLayout();
            this.right1.SuspendLayout();
            this.left1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topRightpanel);
            this.topPanel.Controls.Add(this.topLeftPanel);
            this.topPanel.Controls.Add(this.desTxt);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(4, 0, 4, 2);
            this.topPanel.Size = new System.Drawing.Size(684, 348);
            this.topPanel.TabIndex = 0;
            // 
            // topRightpanel
            // 
            this.topRightpanel.Controls.Add(this.modellistView);
            this.topRightpanel.Controls.Add(this.modelPanel);
            this.topRightpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topRightpanel.Location = new System.Drawing.Point(204, 0);
            this.topRightpanel.Name = "topRightpanel";
            this.topRightpanel.Padding = new System.Windows.Forms.Padding(2, 0, 0, 4);
            this.topRightpanel.Size = new System.Drawing.Size(476, 325);
            this.topRightpanel.TabIndex = 2;
            // 
            // modellistView
            // 
            this.modellistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modellistView.HideSelection = false;
            this.modellistView.LargeImageList = this.imageList1;
            this.modellistView.Location = new System.Drawing.Point(2, 32);
            this.modellistView.MultiSelect = false;
            this.modellistView.Name = "modellistView";
            this.modellistView.Size = new System.Drawing.Size(474, 289);
            this.modellistView.SmallImageList = this.imageList1;
            this.modellistView.TabIndex = 1;
            this.modellistView.UseCompatibleStateImageBehavior = false;
            this.modellistView.SelectedIndexChanged += new System.EventHandler(this.modellistView_SelectedIndexChanged);
            this.modellistView.DoubleClick += new System.EventHandler(this.modellistView_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(40, 40);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // modelPanel
            // 
            this.modelPanel.Controls.Add(this.modelLbl);
            this.modelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.modelPanel.Location = new System.Drawing.Point(2, 0);
            this.modelPanel.Name = "modelPanel";
            this.modelPanel.Size = new System.Drawing.Size(474, 32);
            this.modelPanel.TabIndex = 0;
            // 
            // modelLbl
            // 
            this.modelLbl.AutoSize = true;
            this.modelLbl.Location = new System.Drawing.Point(6, 14);
            this.modelLbl.Name = "modelLbl";
            this.modelLbl.Size = new System.Drawing.Size(53, 12);
            this.modelLbl.TabIndex = 0;
            this.modelLbl.Text = "模板(T):";
            // 
            // topLeftPanel
            // 
            this.topLeftPanel.Controls.Add(this.projectTypeTV);
            this.topLeftPanel.Controls.Add(this.projectTypePanel);
            this.topLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.topLeftPanel.Location = new System.Drawing.Point(4, 0);
            this.topLeftPanel.Name = "topLeftPanel";
            this.topLeftPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 4);
            this.topLeftPanel.Size = new System.Drawing.Size(200, 325);
            this.topLeftPanel.TabIndex = 1;
            // 
            // projectTypeTV
            // 
            this.projectTypeTV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTypeTV.HideSelection = false;
            this.projectTypeTV.ImageIndex = 0;
            this.projectTypeTV.ImageList = this.imageList2;
            this.projectTypeTV.Location = new System.Drawing.Point(0, 32);
            this.projectTypeTV.Name = "projectTypeTV";
            this.projectTypeTV.SelectedImageIndex = 0;
            this.projectTypeTV.Size = new System.Drawing.Size(198, 289);
            this.projectTypeTV.TabIndex = 2;
            this.projectTypeTV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.projectTypeTV_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(20, 20);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // projectTypePanel
            // 
            this.projectTypePanel.Controls.Add(this.projectTypeLbl);
            this.projectTypePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.projectTypePanel.Location = new System.Drawing.Point(0, 0);
            this.projectTypePanel.Name = "projectTypePanel";
            this.projectTypePanel.Size = new System.Drawing.Size(198, 32);
            this.projectTypePanel.TabIndex = 1;
            // 
            // projectTypeLbl
            // 
            this.projectTypeLbl.AutoSize = true;
            this.projectTypeLbl.Location = new System.Drawing.Point(5, 14);
            this.projectTypeLbl.Name = "projectTypeLbl";
            this.projectTypeLbl.Size = new System.Drawing.Size(77, 12);
            this.projectTypeLbl.TabIndex = 0;
            this.projectTypeLbl.Text = "项目类型(P):";
            // 
            // desTxt
            // 
            this.desTxt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.desTxt.Enabled = false;
            this.desTxt.Location = new System.Drawing.Point(4, 325);
            this.desTxt.Name = "desTxt";
            this.desTxt.Size = new System.Drawing.Size(676, 21);
            this.desTxt.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.CB_NewFolder);
            this.bottomPanel.Controls.Add(this.bottomTopPanel);
            this.bottomPanel.Controls.Add(this.cancelBtn);
            this.bottomPanel.Controls.Add(this.okBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 348);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(684, 157);
            this.bottomPanel.TabIndex = 1;
            // 
            // CB_NewFolder
            // 
            this.CB_NewFolder.AutoSize = true;
            this.CB_NewFolder.Checked = true;
            this.CB_NewFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_NewFolder.Location = new System.Drawing.Point(32, 120);
            this.CB_NewFolder.Name = "CB_NewFolder";
            this.CB_NewFolder.Size = new System.Drawing.Size(96, 16);
            this.CB_NewFolder.TabIndex = 4;
            this.CB_NewFolder.Text = "创建项目目录";
            this.CB_NewFolder.UseVisualStyleBackColor = true;
            // 
            // bottomTopPanel
            // 
            this.bottomTopPanel.Controls.Add(this.centre);
            this.bottomTopPanel.Controls.Add(this.right1);
            this.bottomTopPanel.Controls.Add(this.left1);
            this.bottomTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomTopPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomTopPanel.Name = "bottomTopPanel";
            this.bottomTopPanel.Size = new System.Drawing.Size(684, 115);
            this.bottomTopPanel.TabIndex = 3;
            // 
            // centre
            // 
            this.centre.Controls.Add(this.cbbLuaType);
            this.centre.Controls.Add(this.txtMark);
            this.centre.Controls.Add(this.nameTxt);
            this.centre.Controls.Add(this.pathCombobox);
            this.centre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centre.Location = new System.Drawing.Point(91, 0);
            this.centre.Name = "centre";
            this.centre.Size = new System.Drawing.Size(502, 115);
            this.centre.TabIndex = 1;
            // 
            // cbbLuaType
            // 
            this.cbbLuaType.FormattingEnabled = true;
            this.cbbLuaType.Location = new System.Drawing.Point(6, 37);
            this.cbbLuaType.Name = "cbbLuaType";
            this.cbbLuaType.Size = new System.Drawing.Size(441, 20);
            this.cbbLuaType.TabIndex = 3;
            // 
            // txtMark
            // 
            this.txtMark.Location = new System.Drawing.Point(6, 85);
            this.txtMark.Name = "txtMark";
            this.txtMark.Size = new System.Drawing.Size(441, 21);
            this.txtMark.TabIndex = 2;
            // 
            // nameTxt
            // 
            this.nameTxt.Location = new System.Drawing.Point(6, 10);
            this.nameTxt.Name = "nameTxt";
            this.nameTxt.Size = new System.Drawing.Size(441, 21);
            this.nameTxt.TabIndex = 0;
            // 
            // pathCombobox
            // 
            this.pathCombobox.FormattingEnabled = true;
            this.pathCombobox.Location = new System.Drawing.Point(6, 59);
            this.pathCombobox.Name = "pathCombobox";
            this.pathCombobox.Size = new System.Drawing.Size(441, 20);
            this.pathCombobox.TabIndex = 1;
            // 
            // right1
            // 
            this.right1.Controls.Add(this.browseLbl);
            this.right1.Dock = System.Windows.Forms.DockStyle.Right;
            this.right1.Location = new System.Drawing.Point(593, 0);
            this.right1.Name = "right1";
            this.right1.Size = new System.Drawing.Size(91, 115);
            this.right1.TabIndex = 2;
            // 
            // browseLbl
            // 
            this.browseLbl.Location = new System.Drawing.Point(6, 35);
            this.browseLbl.Name = "browseLbl";
            this.browseLbl.Size = new System.Drawing.Size(75, 23);
            this.browseLbl.TabIndex = 0;
            this.browseLbl.Text = "浏览(B)...";
            this.browseLbl.UseVisualStyleBackColor = true;
            this.browseLbl.Click += new System.EventHandler(this.browseLbl_Click);
            // 
            // left1
            // 
            this.left1.Controls.Add(this.lblMark);
            this.left1.Controls.Add(this.nameLbl);
            this.left1.Controls.Add(this.label1);
            this.left1.Controls.Add(this.pathLbl);
            this.left1.Dock = System.Windows.Forms.DockStyle.Left;
            this.left1.Location = new System.Drawing.Point(0, 0);
            this.left1.Name = "left1";
            this.left1.Size = new System.Drawing.Size(91, 115);
            this.left1.TabIndex = 0;
            // 
            // lblMark
            // 
            this.lblMark.AutoSize = true;
            this.lblMark.Location = new System.Drawing.Point(30, 86);
            this.lblMark.Name = "lblMark";
            this.lblMark.Size = new System.Drawing.Size(53, 12);
            this.lblMark.TabIndex = 5;
            this.lblMark.Text = "备注(M):";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(30, 12);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(53, 12);
            this.nameLbl.TabIndex = 0;
            this.nameLbl.Text = "名称(N):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "类型(T):";
            // 
            // pathLbl
            // 
            this.pathLbl.AutoSize = true;
            this.pathLbl.Location = new System.Drawing.Point(30, 60);
            this.pathLbl.Name = "pathLbl";
            this.pathLbl.Size = new System.Drawing.Size(53, 12);
            this.pathLbl.TabIndex = 1;
            this.pathLbl.Text = "位置(L):";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancelBtn.Location = new System.Drawing.Point(599, 122);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okBtn.Location = new System.Drawing.Point(506, 122);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "确定";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // NewProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 505);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建项目";
            this.Load += new System.EventHandler(this.NewProjectForm_Load);
            this.SizeChanged += new System.EventHandler(this.NewProjectForm_SizeChanged);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.topRightpanel.ResumeLayout(false);
            this.modelPanel.ResumeLayout(false);
            this.modelPanel.PerformLayout();
            this.topLeftPanel.ResumeLayout(false);
            this.projectTypePanel.ResumeLayout(false);
            this.projectTypePanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.bottomTopPanel.ResumeLayout(false);
            this.centre.ResumeLayout(false);
            this.centre.PerformLayout();
            this.right1.ResumeLayout(false);
            this.left1.ResumeLayout(false);
            this.left1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel topRightpanel;
        private System.Windows.Forms.Panel topLeftPanel;
        private System.Windows.Forms.TextBox desTxt;
        private System.Windows.Forms.Panel projectTypePanel;
        private System.Windows.Forms.Label projectTypeLbl;
        private System.Windows.Forms.TreeView projectTypeTV;
        private System.Windows.Forms.Panel modelPanel;
        private System.Windows.Forms.Label modelLbl;
        private System.Windows.Forms.ListView modellistView;
        private System.Windows.Forms.Label pathLbl;
        private System.Windows.Forms.Label nameLbl;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button browseLbl;
        private System.Windows.Forms.TextBox nameTxt;
        private System.Windows.Forms.ComboBox pathCombobox;
        private System.Windows.Forms.Panel bottomTopPanel;
        private System.Windows.Forms.Panel centre;
        private System.Windows.Forms.Panel left1;
        private System.Windows.Forms.Panel right1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox CB_NewFolder;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label lblMark;
        private System.Windows.Forms.TextBox txtMark;
        private System.Windows.Forms.ComboBox cbbLuaType;
        private System.Windows.Forms.Label label1;
    }
}
