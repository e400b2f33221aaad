/*
 * Shows a Lua syntax tree in a docked tree view under a single root node "Ast树", with one child
 * node per Lua file name. ResetTreeView first trims that file layer to emptied nodes named for the
 * given file. LoadTreeNode then finds that node and copies the children of the ANTLR tree held by
 * LuaAnalysis into it, depth first. A right click selects the node under the pointer so the
 * context menu handlers, which read SelectedNode, act on it. A left click routes the node to
 * OnSelectTreeNode, and GetNodeImageIndex picks icons by case-insensitive node text.
 */
using System;
using System.Windows.Forms;

using System.Windows;
using antlr;
using antlr.collections;
using LuaMaker;
using LuaMaker.LMDataObjects;
using StrategyStudio.MainForms;
using DesignView.CustomControls;
using System.Collections.Generic;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 封装了对lua语法树TreeView的操作
    /// </summary>
	public class AstTreeViewControl : BaseControl
    {
		/// <summary>
		/// Owns the context menu strip and the image list created in InitializeComponent, so
		/// disposing it in Dispose releases both.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Assigned in the constructor, so with several instances it refers to the one built last,
        /// and it stays null until one is built.
        /// </summary>
        public static AstTreeViewControl TheInstance = null;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Public so other code can reach the tree; RemoveAstTreeNode itself goes through
        /// MainForm.Instance.astTreeViewControl rather than through this instance.
        /// </summary>
        public CustomTreeView astTreeView;
		private System.Windows.Forms.ContextMenuStrip rightMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddSubNode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelNode;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddLay;
		private System.Windows.Forms.ToolStripMenuItem addSubToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addTabControltoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitterStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addInDialogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editIntoolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editOutEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addControlPanelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editControlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editLuaScriptToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addStyleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editTableToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem GotoXMLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SwitchToCurrentWorkSpaceToolStripMenuItem;
		/// <summary>
		/// Filled from the resource stream with 13 keyed images at indexes 0 to 12, and exposed
		/// through ImageListXML.
		/// </summary>
		private System.Windows.Forms.ImageList imageListXML;
		private ToolStripMenuItem EditTabControlToolStripMenuItem;

		private CustomTreeView m_astTreeView;
		private ImageList imageList;


        /// <summary>
        /// Releases the designer container only on an explicit dispose, not from a finalizer, then
        /// lets the base release everything else.
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AstTreeViewControl));
			this.astTreeView = new DesignView.CustomControls.CustomTreeView();
			this.rightMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemAddSubNode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemDelNode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddLay = new System.Windows.Forms.ToolStripMenuItem();
			this.addSubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addTabControltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitterStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addInDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editIntoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editOutEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addControlPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editLuaScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditTabControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.GotoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SwitchToCurrentWorkSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListXML = new System.Windows.Forms.ImageList(this.components);
			this.rightMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// astTreeView
			// 
			this.astTreeView.BackColor = System.Drawing.Color.Black;
			this.astTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.astTreeView.ForeColor = System.Drawing.Color.White;
			this.astTreeView.Location = new System.Drawing.Point(0, 0);
			this.astTreeView.Name = "astTreeView";
			this.astTreeView.Size = new System.Drawing.Size(200, 300);
			this.astTreeView.TabIndex = 2;
			this.astTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlTreeView_NodeMouseDoubleClick);
			this.astTreeView.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.xmlTreeView_ControlAdded);
			this.astTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.xmlTreeView_AfterSelect);
			this.astTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlTreeView_NodeMouseClick);
			// 
			// rightMenuStrip
			// 
			this.rightMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddSubNode,
            this.toolStripMenuItemDelNode,
            this.toolStripMenuItemAddLay,
            this.addSubToolStripMenuItem,
            this.addTabControltoolStripMenuItem,
            this.splitterStripMenuItem,
            this.addInDialogToolStripMenuItem,
            this.editIntoolStripMenuItem,
            this.editOutEventToolStripMenuItem,
            this.addControlPanelToolStripMenuItem,
            this.editControlToolStripMenuItem,
            this.editLuaScriptToolStripMenuItem,
            this.addStyleToolStripMenuItem,
            this.editTableToolStripMenuItem,
            this.EditTabControlToolStripMenuItem,
            this.GotoXMLToolStripMenuItem,
            this.SwitchToCurrentWorkSpaceToolStripMenuItem});
			this.rightMenuStrip.Name = "rightMenuStrip";
			this.rightMenuStrip.ShowImageMargin = false;
			this.rightMenuStrip.Size = new System.Drawing.Size(179, 378);
			// 
			// toolStripMenuItemAddSubNode
			// 
			this.toolStripMenuItemAddSubNode.Name = "toolStripMenuItemAddSubNode";
			this.toolStripMenuItemAddSubNode.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemAddSubNode.Text = "添加子节点";
			this.toolStripMenuItemAddSubNode.Visible = false;
			// 
			// toolStripMenuItemDelNode
			// 
			this.toolStripMenuItemDelNode.Name = "toolStripMenuItemDelNode";
			this.toolStripMenuItemDelNode.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemDelNode.Text = "删除节点";
			this.toolStripMenuItemDelNode.Visible = false;
			// 
			// toolStripMenuItemAddLay
			// 
			this.toolStripMenuItemAddLay.Name = "toolStripMenuItemAddLay";
			this.toolStripMenuItemAddLay.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemAddLay.Text = "添加Lay";
			this.toolStripMenuItemAddLay.Click += new System.EventHandler(this.toolStripMenuItemAddLay_Click);
			// 
			// addSubToolStripMenuItem
			// 
			this.addSubToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.addSubToolStripMenuItem.Name = "addSubToolStripMenuItem";
			this.addSubToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.addSubToolStripMenuItem.Text = "添加Sub";
			this.addSubToolStripMenuItem.Click += new System.EventHandler(this.addSubToolStripMenuItem_Click);
			// 
			// addTabControltoolStripMenuItem
			// 
			this.addTabControltoolStripMenuItem.Name = "addTabControltoolStripMenuItem";
			this.addTabControltoolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.addTabControltoolStripMenuItem.Text = "添加TabControl";
			this.addTabControltoolStripMenuItem.Visible = false;
			this.addTabControltoolStripMenuItem.Click += new System.EventHandler(this.addTabControltoolStripMenuItem_Click);
			// 
			// splitterStripMenuItem
			// 
			this.splitterStripMenuItem.Name = "splitterStripMenuItem";
			this.splitterStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.splitterStripMenuItem.Text = "编辑界面分割";
			this.splitterStripMenuItem.Click += new System.EventHandler(this.splitterStripMenuItem_Click);
			// 
			// addInDialogToolStripMenuItem
			// 
			this.addInDialogToolStripMenuItem.Name = "addInDialogToolStripMenuItem";
			this.addInDialogToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.addInDialogToolStripMenuItem.Text = "添加In事件对话框";
			this.addInDialogToolStripMenuItem.Click += new System.EventHandler(this.addInDialogToolStripMenuItem_Click);
			// 
			// editIntoolStripMenuItem
			// 
			this.editIntoolStripMenuItem.Name = "editIntoolStripMenuItem";
			this.editIntoolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.editIntoolStripMenuItem.Text = "编辑In事件对话框";
			this.editIntoolStripMenuItem.Click += new System.EventHandler(this.editIntoolStripMenuItem_Click);
			// 
			// editOutEventToolStripMenuItem
			// 
			this.editOutEventToolStripMenuItem.Name = "editOutEventToolStripMenuItem";
			this.editOutEventToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.editOutEventToolStripMenuItem.Text = "编辑Out事件";
			this.editOutEventToolStripMenuItem.Click += new System.EventHandler(this.editOutEventToolStripMenuItem_Click);
			// 
			// addControlPanelToolStripMenuItem
			// 
			this.addControlPanelToolStripMenuItem.Name = "addControlPanelToolStripMenuItem";
			this.addControlPanelToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.addControlPanelToolStripMenuItem.Text = "添加控件面板";
			this.addControlPanelToolStripMenuItem.Click += new System.EventHandler(this.addControlPanelToolStripMenuItem_Click);
			// 
			// editControlToolStripMenuItem
			// 
			this.editControlToolStripMenuItem.Name = "editControlToolStripMenuItem";
			this.editControlToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.editControlToolStripMenuItem.Text = "编辑控件面板";
			this.editControlToolStripMenuItem.Click += new System.EventHandler(this.editControlToolStripMenuItem_Click);
			// 
			// editLuaScriptToolStripMenuItem
			// 
			this.editLuaScriptToolStripMenuItem.Name = "editLuaScriptToolStripMenuItem";
			this.editLuaScriptToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.editLuaScriptToolStripMenuItem.Text = "编辑LuaScript";
			this.editLuaScriptToolStripMenuItem.Click += new System.EventHandler(this.editLuaScriptToolStripMenuItem_Click);
			// 
			// addStyleToolStripMenuItem
			// 
			this.addStyleToolStripMenuItem.Name = "addStyleToolStripMenuItem";
			this.addStyleToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.addStyleToolStripMenuItem.Text = "添加style";
			this.addStyleToolStripMenuItem.Click += new System.EventHandler(this.addStyleToolStripmenuItem_Click);
			// 
			// editTableToolStripMenuItem
			// 
			this.editTableToolStripMenuItem.Name = "editTableToolStripMenuItem";
			this.editTableToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.editTableToolStripMenuItem.Text = "编辑表格";
			this.editTableToolStripMenuItem.Click += new System.EventHandler(this.editTableToolStripMenuItem_Click);
			// 
			// EditTabControlToolStripMenuItem
			// 
			this.EditTabControlToolStripMenuItem.Name = "EditTabControlToolStripMenuItem";
			this.EditTabControlToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.EditTabControlToolStripMenuItem.Text = "编辑TabControl";
			this.EditTabControlToolStripMenuItem.Click += new System.EventHandler(this.EditTabControlToolStripMenuItem_Click);
			// 
			// GotoXMLToolStripMenuItem
			// 
			this.GotoXMLToolStripMenuItem.Name = "GotoXMLToolStripMenuItem";
			this.GotoXMLToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.GotoXMLToolStripMenuItem.Text = "定位到XML";
			this.GotoXMLToolStripMenuItem.Click += new System.EventHandler(this.GotoXMLToolStripMenuItem_Click);
			// 
			// SwitchToCurrentWorkSpaceToolStripMenuItem
			// 
			this.SwitchToCurrentWorkSpaceToolStripMenuItem.Name = "SwitchToCurrentWorkSpaceToolStripMenuItem";
			this.SwitchToCurrentWorkSpaceToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.SwitchToCurrentWorkSpaceToolStripMenuItem.Text = "切换到当前WorkSpace";
			this.SwitchToCurrentWorkSpaceToolStripMenuItem.Click += new System.EventHandler(this.SwitchToCurrentWorkSpaceToolStripMenuItem_Click);
			// 
			// imageListXML
			// 
			this.imageListXML.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListXML.ImageStream")));
			this.imageListXML.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListXML.Images.SetKeyName(0, "XMLNode.bmp");
			this.imageListXML.Images.SetKeyName(1, "WorkSpace");
			this.imageListXML.Images.SetKeyName(2, "spliter.ico");
			this.imageListXML.Images.SetKeyName(3, "sub.ico");
			this.imageListXML.Images.SetKeyName(4, "image.ico");
			this.imageListXML.Images.SetKeyName(5, "TABLE.ico");
			this.imageListXML.Images.SetKeyName(6, "TabControl.ico");
			this.imageListXML.Images.SetKeyName(7, "Report.bmp");
			this.imageListXML.Images.SetKeyName(8, "event.ico");
			this.imageListXML.Images.SetKeyName(9, "ControlEvent.bmp");
			this.imageListXML.Images.SetKeyName(10, "Form.bmp");
			this.imageListXML.Images.SetKeyName(11, "EventList.bmp");
			this.imageListXML.Images.SetKeyName(12, "WorkspaceOpen.bmp");
			// 
			// AstTreeViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.astTreeView);
			this.Name = "AstTreeViewControl";
			this.Size = new System.Drawing.Size(200, 300);
			this.TabText = "Ast树查看器";
			this.rightMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

		public System.Windows.Forms.ImageList ImageListXML
		{
			get
			{
				return this.imageListXML;
			}
		}

		/// <summary>
		/// Returns m_astTreeView, which the constructor assigns as its last step, so this is null
		/// during InitializeComponent and InitTreeView.
		/// </summary>
		internal CustomTreeView AstTreeView
		{
			get
			{
				return this.m_astTreeView;
			}
		}

        /// <summary>
        /// Order matters: InitializeComponent must create astTreeView before InitTreeView adds the
        /// root to it.
        /// </summary>
        public AstTreeViewControl()
        {
            InitializeComponent();
            // The inherited menu is disposed before the ContextMenuStrip property is cleared, so
            // this control shows no context menu from the base.
            this.mainContextMenuStrip.Dispose();
            this.ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
            TheInstance = this;
            InitTreeView();
            m_astTreeView = astTreeView;
        }

        #region AST树曾经用过的初始化
        /// <summary>
        /// Adds the single root that ResetTreeView, FindTreeNode and LoadTreeNode reach as
        /// Nodes[0]; ReSet calls this again after clearing, so that index stays valid.
        /// </summary>
        private void InitTreeView()
        {
            this.astTreeView.Nodes.Add("Ast树");
        }
        #endregion


        #region  MyMouseUpNode AST右键点击
        private void xmlTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A tree view does not move its selection on a right click by itself, so setting
                // it here makes the menu handlers act on the clicked node.
                astTreeView.SelectedNode = e.Node;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Calling the AfterSelect handler directly makes OnSelectTreeNode run even when
                // the clicked node was already selected and AfterSelect would not fire. For a
                // newly selected node it can therefore run twice.
                TreeViewEventArgs tvEventArg = new TreeViewEventArgs(e.Node);
                xmlTreeView_AfterSelect(this, tvEventArg);
            }
        }
        #region ASTTree右键点击项目
        //添加Sub节点 由于Ast树节点左键单击或双击时切换不同的编辑界面，因此用不着新建子节点了
        private bool getAddSubToolStripMenuItemVisible(TreeNode treeNode)
        {
            return false;
        }
        //添加Table子节点 2006-6-15 新增的， 先进行判断需要才能增加
        private bool getAddTabControlVisible(TreeNode treeNode)
        {
            // True only for a node named "Sub" in any case that has no child named "TabControl".
            // For example, a "sub" node with children "Lay" and "tabcontrol" gives false, and one
            // with only "Lay" gives true.
            if (treeNode.Text.ToLower() == "Sub".ToLower())
            {
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    if (childNode.Text.ToLower() == "TabControl".ToLower())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        //编辑in事件
        private bool getEditInItemVisible(TreeNode treeNode)
        {
            // Parent is read only after the text matches "Event", because && stops early. A
            // matching node must therefore have a parent, or this throws.
            if (treeNode.Text.ToLower() == "Event".ToLower() && treeNode.Parent.Text.ToLower() == "InEventList".ToLower())
            {
                return true;
            }
            return false;
        }
        //编辑ControlPanel
        private bool getEditControlVisible(TreeNode treeNode)
        {
            // Same shape as getEditInItemVisible, but it requires the parent to be
            // "ControlEventList", compared case-insensitively.
            if (treeNode.Text.ToLower() == "Event".ToLower() && treeNode.Parent.Text.ToLower() == "ControlEventList".ToLower())
            {
                return true;
            }
            return false;
        }
        //编辑表格
        private bool getEditTableVisible(TreeNode treeNode)
        {
            // Both sides are lowercased and compared to lowercase literals, so a "TABLE" node
            // under "LAY" gives true. A table node whose parent is anything else gives false.
            if (treeNode.Text.ToLower() == "table" && treeNode.Parent.Text.ToLower() == "lay")
            {
                return true;
            }
            return false;
        }
        private bool getEditTabControlVisible(TreeNode treeNode)
        {
            // Case-insensitive, with no check on the parent, so any node named "TabControl"
            // qualifies.
            if (treeNode.Text.ToLower() == "tabcontrol")
            {
                return true;
            }
            return false;
        }
        //切换WorkSpace
        private bool getSwitchWorkSpaceVisible(TreeNode treeNode)
        {
            if (treeNode.Text.ToLower() == "workspace")
            {
                return true;
            }
            return false;
        }
        //分割线编辑  目前只有形成分割窗口时生效
        private bool getSplitterStripVisible(TreeNode treeNode)
        {
            // Matches "SplitterWndFrames" in any case; "SplitterWnd" nodes do not qualify.
            if (treeNode.Text.ToLower() == "SplitterWndFrames".ToLower())
            {
                return true;
            }
            return false;
        }
        //增加节点
        private bool getAddNodeMenuVisiable(TreeNode node)
        {
            return true;
        }
        //删除节点 判断是否可以删除
        private bool getDelNodeMenuVisiable(TreeNode node)
        {
            // Contains compares exact, case-sensitive text, so a name listed as "Lay" does not
            // protect a node named "lay".
            if (strCannotDelete.Contains(node.Text))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static, so every instance shares one list; nothing in this class adds entries, so it
        /// starts empty.
        /// </summary>
        private static List<string> strCannotDelete = new List<string>();
        #endregion

        #region 节点点击操作、新增控件面板、分割线编辑、表格编辑
        private void xmlTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Acts on SelectedNode rather than e.Node.
                SearchXmlNode(this.astTreeView.SelectedNode);
            }
        }

        //增加Lay
        void toolStripMenuItemAddLay_Click(object sender, EventArgs e)
        {
            // SelectedNode is the node set by the right click in xmlTreeView_NodeMouseClick, and
            // it is null if nothing has been selected.
            AddNewLay(this.astTreeView.SelectedNode);
        }
        public void AddNewLay(TreeNode currentNode)
        {
       }
        //分割线编辑
        private void splitterStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //添加Sub节点
        private void addSubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the current selection, which may be null when no node has been chosen.
            AddNewSub(this.astTreeView.SelectedNode);
        }
        public void AddNewSub(TreeNode currentNode)
        {
        }
        //----------------------------------------------
        //编辑In事件对话框
        private void editIntoolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //----------------------------------------------
        //编辑Control Event控制面板
        private void editControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //增加In事件对话框
        private void addInDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the add-Sub and add-Lay items, this one passes no node, so it does not depend
            // on the selection.
            AddNewInDialog();
        }
        public void AddNewInDialog()
        {
        }
        //编辑OutEventFile
        private void editOutEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditOutEvent();
        }
        public void EditOutEvent()
        {
        }
        //增加ControlPanel
        private void addControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddControlPanelEvent();
        }
        public void AddControlPanelEvent()
        {
        }
        #endregion

        //添加Style节点
        private void addStyleToolStripmenuItem_Click(object sender, EventArgs e)
        {
            AddNewStyle();
        }
        public void AddNewStyle()
        {
        }

        //添加TabControl节点
        private void addTabControltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the current selection, which may be null when no node has been chosen.
            AddNewTabControl(this.astTreeView.SelectedNode);
        }
        public void AddNewTabControl(TreeNode currentNode)
        {
        }
        // 编辑脚本事件
        private void editLuaScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region AST树 处理节点选择和窗体加载
        private void XmlTreeViewMdiForm_Shown(object sender, EventArgs e)
        {
            // Logs at Info level only.
            log.Info("Form Shown!");
        }

        private void XmlTreeViewMdiForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("Form Closed!");
        }

        private void xmlTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every selection change, and every left click through xmlTreeView_NodeMouseClick,
            // ends up here.
            OnSelectTreeNode(e.Node);
        }

        public void OnSelectTreeNode(TreeNode currentNode)
        {
        }
        #endregion  AST树 处理节点选择和窗体加载
        #region  AST树处理所有逻辑方法

        /// <summary>
        /// Children are appended without clearing the file node, so calling this twice for the same
        /// file without ResetTreeView shows them twice. If no file node matches, nothing is added.
        /// </summary>
        public void LoadTreeNode(string luaShortFile)
        {
            // FindTreeNode reads the first file node directly, so the root needs at least one.
            // ResetTreeView always leaves at least one.
            TreeNode treeNode = FindTreeNode(luaShortFile);
            if (treeNode != null)
            {
                // Copies only the children of the analysed tree, not its root, into the file node.
                TraverseASTTree(LuaAnalysis.GetInstance().AstTree, treeNode);
            }
        }

        #region 遍历AST树
        /// <summary>
        /// Pre-order copy: each child of AstNode becomes a tree node in sibling order, and its own
        /// subtree is built before the next sibling. For example, an AST root with children A
        /// (child x) and B gives A, x under A, then B. Recursion depth equals the AST depth, and
        /// AstNode must not be null.
        /// </summary>
        private void TraverseASTTree(AST AstNode, TreeNode guiTreeNode)
        {
            AST AstTreeEevry = AstNode.getFirstChild();
            while (AstTreeEevry != null)
            {
                // The node text is whatever the AST node's ToString returns; these texts are what
                // GetNodeImageIndex and the visibility checks compare against.
                TreeNode addNode = guiTreeNode.Nodes.Add(AstTreeEevry.ToString());
                TraverseASTTree(AstTreeEevry, addNode);
                AstTreeEevry = AstTreeEevry.getNextSibling();
            }
        }
        #endregion
        /// <summary>
        /// Pre-order walk that applies GetNodeImageIndex to a node and then to all its descendants,
        /// ignoring the returned index. A null start node does nothing.
        /// </summary>
        public void SetNodeImage(TreeNode parentNode)
        {
            if (parentNode == null)
            {
                return;
            }
            // 设置当前节点的图标
            GetNodeImageIndex(parentNode);
            //如果含有子节点
            foreach (TreeNode node in parentNode.Nodes)
            {
                SetNodeImage(node);
            }
        }

        //这个重置方法就是全局重置的方法
        public override void ReSet()
        {
            // Clears every file node and then re-adds the root, so Nodes[0] exists again for the
            // next ResetTreeView.
            base.ReSet();
            this.astTreeView.Nodes.Clear();
            InitTreeView();
        }
        #endregion

        #region AST树右键菜单支持的方法
        #region 工程TreeView右键菜单的操作方法

        //搜索选定的工作空间所在的XML树的节点
        public void SearchXmlNode(TreeNode treeNode)
        {
        }
        #endregion

        #region 属性框改变时候AST树的响应
        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
        }
        #endregion 属性框改变时候XML树的响应

        #region 公用方法
        protected override void tsmiUndo_Click(object sender, EventArgs e)
        {
            base.tsmiUndo_Click(sender, e);
            // Runs after the base undo, so this control reports itself unmodified whatever the
            // base set.
            IsModified = false;
        }

        protected override void tsmiRedo_Click(object sender, EventArgs e)
        {
            base.tsmiRedo_Click(sender, e);
            // Same as undo: the flag is cleared after the base redo runs.
            IsModified = false;
        }

        public override void OnSave(object sender, EventArgs e)
        {
            
        }
        #region 响应快捷键
        /// <summary>
        /// Keys must match exactly, so Ctrl+Shift+Z matches none of these branches.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        { 
            //判断是什么键，ctrl+z还是ctrl+y。。。。
            if (keyData == (Keys.Z | Keys.Control))
            {
                this.tsmiUndo_Click(null, null);
            }
            else if (keyData == (Keys.Y | Keys.Control))
            {
                this.tsmiRedo_Click(null, null);
            }
            else if (keyData == (Keys.S | Keys.Control))
            {
                this.tsmiSave_Click(null, null);
            }
            // The key is always passed on to the base, even after a shortcut ran here, so the base
            // decides whether it counts as handled.
            return base.ProcessDialogKey(keyData);
        }
        #endregion
        #endregion


        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditTable(this.astTreeView.SelectedNode);
        }
        public void EditTable(TreeNode currentNode)
        {
        }

        private void GotoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SearchXmlNode(this.astTreeView.SelectedNode);
        }

        private void SwitchToCurrentWorkSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchToCurrentWorkSpace(this.astTreeView.SelectedNode);
        }
        public void SwitchToCurrentWorkSpace(TreeNode currentNode)
        {
        }
 
        /// <summary>
        /// Sets both image indexes from the node text, compared case-insensitively, and returns the
        /// normal index; branches are tried top to bottom and the first match wins. For example,
        /// "Lay" becomes "lay" and gives 4, and "Graph" or "grah" gives 6.
        /// </summary>
        public int GetNodeImageIndex(TreeNode node)
        {
            if (node.Text.ToLower() == "allworkspace")
            {
                // Workspace nodes are the only ones whose selected image differs from their normal
                // image; every other branch copies ImageIndex into SelectedImageIndex.
                node.ImageIndex = 1;
                node.SelectedImageIndex = 13;
                return 1;
            }
            else if (node.Text.ToLower() == "workspace")
            {
                node.ImageIndex = 1;
                node.SelectedImageIndex = 13;
                return 1;
            }
            else if (node.Text.ToLower() == "SplitterWndFrames".ToLower())
            {
                node.ImageIndex = 2;
                node.SelectedImageIndex = node.ImageIndex;
                return 2;
            }
            else if (node.Text.ToLower() == "sub" || node.Text.ToLower() == "splitterwnd")
            {
                node.ImageIndex = 3;
                node.SelectedImageIndex = node.ImageIndex;
                return 3;
            }
            else if (node.Text.ToLower() == "lay")
            {
                node.ImageIndex = 4;
                node.SelectedImageIndex = node.ImageIndex;
                return 4;
            }
            else if (node.Text.ToLower() == "table")
            {
                node.ImageIndex = 5;
                node.SelectedImageIndex = node.ImageIndex;
                return 5;
            }
            else if (node.Text.ToLower() == "grah" || node.Text.ToLower() == "graph")
            {
                node.ImageIndex = 6;
                node.SelectedImageIndex = node.ImageIndex;
                return 6;
            }
            else if (node.Text.ToLower() == "tabcontrol")//适用于高级界面TabControl
            {
                node.ImageIndex = 7;
                node.SelectedImageIndex = node.ImageIndex;
                return 7;
            }
            else if (node.Text.ToLower() == "report")
            {
                node.ImageIndex = 8;
                node.SelectedImageIndex = node.ImageIndex;
                return 8;
            }
            else if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "ineventlist")
            {
                // An "event" node gets 9 under "ineventlist" or "guieventlist" and 10 under
                // "controleventlist". Under any other parent it reaches -1, and its Parent must
                // not be null once the text matches.
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower() == "inevent")
            {
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "guieventlist")
            {
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "controleventlist")
            {
                node.ImageIndex = 10;
                node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }
            else if (node.Text.ToLower() == "ControlEventObject".ToLower())
            {
                node.ImageIndex = 10;
                node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }
            else if (node.Text.ToLower() == "form")
            {
                node.ImageIndex = 11;
                node.SelectedImageIndex = node.ImageIndex;
                return 11;
            }
            else if (node.Text.ToLower() == "ineventlist" || node.Text.ToLower() == "controleventlist" || node.Text.ToLower() == "guieventlist")
            {
                node.ImageIndex = 12;
                node.SelectedImageIndex = node.ImageIndex;
                return 12;
            }
            // With no match the node's image indexes are left as they were.
            return -1;
        }

        private void xmlTreeView_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        private void EditTabControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditTabControl(this.astTreeView.SelectedNode);
        }

        /// <summary>
        /// 编辑TabControl节点
        /// </summary>
        /// <param name="currentNode"></param>
        public void EditTabControl(TreeNode currentNode)
        {
        }
        #endregion
        #region 在AST树中增加Lua文件节点等操作
        #region 在AST树中增加Lua文件节点
        /// <summary>
        /// Rebuilds the per-file layer under the "Ast树" root so that only a node for luaShortFile
        /// can remain, with its children cleared. When the root has no file nodes yet, an empty
        /// node for the file is added and nothing else runs. When nodes exist, a non-matching node
        /// is removed, a matching node is emptied, and an empty node for the file is added if none matched.
        /// </summary>
        public void ResetTreeView(string luaShortFile)
        {
            // Assumes the root added by InitTreeView is present at Nodes[0].
            if (this.astTreeView.Nodes[0].Nodes.Count == 0)
            {
                astTreeView.Nodes[0].Nodes.Add(CreateEmptyTree(luaShortFile));
                return;
            }
            // 0 until the first node is removed, then 1. Once it is 1 every later pass compares
            // and removes the node at i - 1, because the removal shifted later nodes
            // down by one index.
            int luaCanAddFlag = 0;

            // Count is read again on each pass, so removals inside the loop shorten it. The bound
            // adds luaCanAddFlag so that the last node, shifted down by one, is still compared.
            for (int i = 0; i < this.astTreeView.Nodes[0].Nodes.Count + luaCanAddFlag; i++)
            {
                TreeNode rootNode;

                // Trace with file nodes [A, B, C] and file "B". At i=0, A is removed and the flag
                // becomes 1, leaving [B, C]. At i=1, index 0 holds B, which is cleared. At i=2,
                // index 1 holds C, which is removed and i steps back to 1. The next i is 2 and the
                // bound is 1+1, so the loop ends with [B].
                if (luaCanAddFlag == 0)
                {
                    rootNode = this.astTreeView.Nodes[0].Nodes[i];
                    //不一样 删除该LUA草稿 直接全部清除 重新新建
                    if (rootNode.Text != luaShortFile)
                    {
                        astTreeView.Nodes[0].Nodes[i].Remove();
                        luaCanAddFlag = 1;
                    }
                    else
                    {
                        // A matching node is kept and only emptied, so two nodes with the same
                        // file name both stay.
                        ClearLuaFileTree(rootNode);
                    }
                }
                else
                {
                    if ((i - 1) < 0)
                        return;
                    rootNode = this.astTreeView.Nodes[0].Nodes[i - 1];
                    //不一样 删除该LUA草稿 直接全部清除 重新新建
                    if (rootNode.Text != luaShortFile)
                    {
                        astTreeView.Nodes[0].Nodes[i - 1].Remove();
                        luaCanAddFlag = 1;
                        // Stepping back cancels the next increment, so the next pass compares the
                        // same slot i - 1 again, which now holds the node that slid into the
                        // removed node's place.
                        i--;
                    }
                    else
                    {
                        ClearLuaFileTree(rootNode);
                    }
                }
               
            }
            // This count reaches zero only when every file node was removed because none matched,
            // and then a fresh empty node for the file is added.
            if (this.astTreeView.Nodes[0].Nodes.Count == 0)
            {
                astTreeView.Nodes[0].Nodes.Add(CreateEmptyTree(luaShortFile));
            }
         }


        /// <summary>
        /// 查找相应Lua文件的树节点
        /// </summary>
        /// <param name="luaShortFile"></param>
        /// <returns></returns>
        private TreeNode FindTreeNode(string luaShortFile)
        {
            // Indexes the first file node directly, so this throws when the root has no file
            // nodes.
            TreeNode childLuaFileNode = astTreeView.Nodes[0].Nodes[0];
            while (childLuaFileNode != null)
            {
                if (childLuaFileNode.Text == luaShortFile)
                {
                    break;
                }
                // Walks siblings in order and stops at the first exact, case-sensitive text match;
                // if none matches, NextNode ends as null and null is returned.
                childLuaFileNode = childLuaFileNode.NextNode;
            }
            if (childLuaFileNode == null)
            {
                return null;
            }
            return childLuaFileNode;
        }

	
        //创建空的节点树
        private TreeNode CreateEmptyTree(string luaShortFileName)
        {
            // The new node has no children yet, so the clear call leaves a childless node named
            // after the file.
            TreeNode luaFileNode = new TreeNode(luaShortFileName);
            ClearLuaFileTree(luaFileNode);
            return luaFileNode;
        }
        private void ClearLuaFileTree(TreeNode luaFileNode)
        {
            luaFileNode.Nodes.Clear();
        }
        #endregion

        /// <summary>
        /// ast树中去掉字符串
        /// </summary>
        /// <param name="nodeText"></param>
        public void RemoveAstTreeNode(string nodeText)
        {
            // Looks at the children of each top-level node, which are the file nodes under the
            // root, in the tree reached through MainForm.Instance.
            foreach(TreeNode topNode in MainForm.Instance.astTreeViewControl.astTreeView.Nodes)
            {
                foreach (TreeNode subNode in topNode.Nodes)
                {
                    if (subNode.Text == nodeText)
                    {
                        MainForm.Instance.astTreeViewControl.astTreeView.Nodes.Remove(subNode);
                        // Leaving the inner loop right after the removal avoids enumerating a
                        // collection that just changed, and it also means at most one match per
                        // top-level node is removed.
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
