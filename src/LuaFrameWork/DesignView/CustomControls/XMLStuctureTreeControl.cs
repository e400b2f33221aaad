/*
 * Shows a second, structure-only tree beside the main XML tree and routes the user's clicks back
 * to the shared XmlTreeViewControl and MainForm singletons. Each node in this tree is a
 * CustomTreeNode whose XmlTreeViewNode4Structure points at the matching node of the main tree, and
 * nearly every handler resolves that linked node before acting. A right click selects the node,
 * attaches the single shared context menu and recomputes every item's visibility from the linked
 * node's text, its parent's text or its XmlObject. Menu handlers then act on SelectedNode, so they
 * depend on that right-click step having run first. LoadTreeNode fills the tree from XmlHandler's
 * structure root, and ReSet disposes and clears it again.
 */
using StrategyStudio.MainForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Dockable structure view whose tab caption is set in InitializeComponent; it holds no
    /// document data of its own beyond the nodes it borrows from XmlHandler.
    /// </summary>
    public class XMLStuctureTreeControl : BaseControl
    {
        #region 变量定义

        /// <summary>
        /// Editor handed to the splitter-frame form; it stays null until a caller sets the
        /// xmlEditorControl property.
        /// </summary>
        private XmlEditorControl m_xmlEditorControl;

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Container that owns rightMenuStrip, so disposing it in Dispose also releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public as well as exposed through XmlStructureTreeView, so outside code can reach the
        /// tree either way.
        /// </summary>
        public CustomTreeView xmlStructureTreeView;
        /// <summary>
        /// One menu instance shared by every node; its items are shown or hidden per node on each
        /// right click rather than built per node.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip rightMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem splitterStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addInDialogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editIntoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editOutEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addControlPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GotoXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SwitchToCurrentWorkSpaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddLay;
        private System.Windows.Forms.ToolStripMenuItem addSubToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTabControltoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editLuaScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addStyleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditTabControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GenUriStrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTreeToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// Disposes the designer container (and with it the context menu) only on an explicit
        /// dispose, never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the control, and the three mouse and selection events
        /// are wired here, so renaming a handler also needs this wiring changed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xmlStructureTreeView = new CustomTreeView();
            this.rightMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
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
            this.editTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GotoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SwitchToCurrentWorkSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GenUriStrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // xmlStructureTreeView
            // 
            this.xmlStructureTreeView.BackColor = System.Drawing.Color.Black;
            this.xmlStructureTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmlStructureTreeView.ForeColor = System.Drawing.Color.White;
            this.xmlStructureTreeView.Location = new System.Drawing.Point(0, 0);
            this.xmlStructureTreeView.Name = "xmlStructureTreeView";
            this.xmlStructureTreeView.Size = new System.Drawing.Size(200, 300);
            this.xmlStructureTreeView.TabIndex = 0;
            this.xmlStructureTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlStructureTreeView_NodeMouseDoubleClick);
            this.xmlStructureTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.xmlTreeView_AfterSelect);
            this.xmlStructureTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlStructureTreeView_NodeMouseClick);
            // 
            // rightMenuStrip
            // 
            this.rightMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.editTreeToolStripMenuItem,
            this.GotoXMLToolStripMenuItem,
            this.SwitchToCurrentWorkSpaceToolStripMenuItem,
            this.editGraphToolStripMenuItem,
            this.GenUriStrToolStripMenuItem});
            this.rightMenuStrip.Name = "rightMenuStrip";
            this.rightMenuStrip.ShowImageMargin = false;
            this.rightMenuStrip.Size = new System.Drawing.Size(179, 400);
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
            this.addStyleToolStripMenuItem.Click += new System.EventHandler(this.addStyleToolStripMenuItem_Click);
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
            // editTreeToolStripMenuItem
            // 
            this.editTreeToolStripMenuItem.Name = "editTreeToolStripMenuItem";
            this.editTreeToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.editTreeToolStripMenuItem.Text = "编辑树控件";
            this.editTreeToolStripMenuItem.Click += new System.EventHandler(this.editTreeToolStripMenuItem_Click);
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
            // editGraphToolStripMenuItem
            // 
            this.editGraphToolStripMenuItem.Name = "editGraphToolStripMenuItem";
            this.editGraphToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.editGraphToolStripMenuItem.Text = "编辑图形";
            this.editGraphToolStripMenuItem.Click += new System.EventHandler(this.editGraphToolStripMenuItem_Click);
            // 
            // GenUriStrToolStripMenuItem
            // 
            this.GenUriStrToolStripMenuItem.Name = "GenUriStrToolStripMenuItem";
            this.GenUriStrToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.GenUriStrToolStripMenuItem.Text = "生成Scope字符串";
            this.GenUriStrToolStripMenuItem.Click += new System.EventHandler(this.GenUriStrToolStripMenuItem_Click);
            // 
            // XMLStuctureTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xmlStructureTreeView);
            this.Name = "XMLStuctureTreeControl";
            this.Size = new System.Drawing.Size(200, 300);
            this.TabText = "XML结构视图";
            this.rightMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// Read-only access to the tree for callers that add or search nodes.
        /// </summary>
        public CustomTreeView XmlStructureTreeView
        {
            get
            {
                return this.xmlStructureTreeView;
            }
        }

        /// <summary>
        /// Plain pass-through to m_xmlEditorControl with no validation; null is accepted.
        /// </summary>
        public XmlEditorControl xmlEditorControl
        {
            get
            {
                return m_xmlEditorControl;
            }
            set
            {
                m_xmlEditorControl = value;
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// InitializeComponent must run first because the later steps read xmlStructureTreeView and
        /// rightMenuStrip, which it creates.
        /// </summary>
        public XMLStuctureTreeControl()
        {
            InitializeComponent();

            // Runs after the designer code, so its dark colours replace the designer's black
            // background and white text.
            this.SetTreeControlStyle();

            // Gives the context menu the same renderer as the main form's menus.
            this.rightMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();

            // Attaches the shared image list before any node is loaded, so node images set later
            // can resolve.
            this.InitTreeView();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Borrows the main tree's ImageListXML rather than the local imageList field, so image
        /// indexes match between the two trees.
        /// </summary>
        private void InitTreeView()
        {
            this.xmlStructureTreeView.ImageList = XmlTreeViewControl.TheInstance.ImageListXML;
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// Public so the colours can be reapplied after construction; it changes only the three
        /// colours and nothing else.
        /// </summary>
        public void SetTreeControlStyle()
        {
            System.Drawing.Color treeViewForeColorWithDarkMode = System.Drawing.Color.FromArgb(196, 196, 196);

            System.Drawing.Color treeViewBackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            System.Drawing.Color treeViewLineColor = System.Drawing.Color.FromArgb(180, 156, 88);

            this.xmlStructureTreeView.BackColor = treeViewBackColor;
            this.xmlStructureTreeView.ForeColor = treeViewForeColorWithDarkMode;
            this.xmlStructureTreeView.LineColor = treeViewLineColor;
        }

        /// <summary>
        /// Expects an empty tree: the shared structure root is added, then Nodes[0] is styled,
        /// which is that root only when nothing was loaded before. WinForms rejects adding a node
        /// that still belongs to another tree, so ReSet is meant to run between loads.
        /// </summary>
        public void LoadTreeNode()
        {
            this.xmlStructureTreeView.Nodes.Add(XmlHandler.GetInstance4XML().mainTreeNode_Structure);
            // Images are assigned recursively from the main tree control, starting at the root
            // that was just added.
            XmlTreeViewControl.TheInstance.SetNodeImage(this.xmlStructureTreeView.Nodes[0]);
            XmlHandler.GetInstance4XML().mainTreeNode_Structure.Expand();
        }

        /// <summary>
        /// Tears the view down to empty: it disposes the loaded hierarchy first and then clears the
        /// node collection.
        /// </summary>
        public override void ReSet()
        {
            base.ReSet();

            if (this.xmlStructureTreeView.Nodes.Count > 0)
            {
                // Only the first root is traversed, which covers everything LoadTreeNode adds; an
                // empty tree skips disposal and only clears.
                ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.TraverseAndDispose(this.xmlStructureTreeView.Nodes[0]);
            }
             
            this.xmlStructureTreeView.Nodes.Clear();
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// Right click prepares the shared menu for the clicked node; left click forces the
        /// selection sync even when the node is already selected.
        /// </summary>
        private void xmlStructureTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Handlers read SelectedNode, so the right-clicked node must become the selection
                // before any menu item can fire.
                this.xmlStructureTreeView.SelectedNode = e.Node;

                // The shared strip is attached once per node and left in place afterwards.
                if (e.Node.ContextMenuStrip == null)
                {
                    e.Node.ContextMenuStrip = this.rightMenuStrip;
                }

                // Compared against the text after GetOriNodeText, unlike the raw-text checks that
                // follow, so a decorated "Sub" node still shows the item.
                this.toolStripMenuItemAddLay.Visible = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetOriNodeText(e.Node.Text) == "Sub";
                this.addSubToolStripMenuItem.Visible = this.getAddSubToolStripMenuItemVisible(e.Node);
                // These direct checks use the clicked node's own raw text, compared
                // case-insensitively, while the helper calls below mostly read the linked
                // main-tree node.
                this.addInDialogToolStripMenuItem.Visible = e.Node.Text.ToLower() == "InEventList".ToLower();
                this.editOutEventToolStripMenuItem.Visible = e.Node.Text.ToLower() == "OutEventList".ToLower();
                this.addControlPanelToolStripMenuItem.Visible = e.Node.Text.ToLower() == "ControlEventList".ToLower();
                this.editLuaScriptToolStripMenuItem.Visible = e.Node.Text.ToLower() == "LuaScript".ToLower()
                                                            || e.Node.Text.ToLower() == "BgLuaScript".ToLower()
                                                            ;
                this.addStyleToolStripMenuItem.Visible = e.Node.Text.ToLower() == "styleList".ToLower();
                // Each helper below returns false when the linked node is null, so a node without
                // a link shows only the items decided by raw text.
                this.GenUriStrToolStripMenuItem.Visible = this.GetGenUriStrVisible(e.Node);
                this.splitterStripMenuItem.Visible = this.getSplitterStripVisible(e.Node);
                this.editIntoolStripMenuItem.Visible = this.getEditInItemVisible(e.Node);
                this.editControlToolStripMenuItem.Visible = this.getEditControlVisible(e.Node);
                this.addTabControltoolStripMenuItem.Visible = this.getAddTabControlVisible(e.Node);
                this.editTableToolStripMenuItem.Visible = this.getEditTableVisible(e.Node);
                this.SwitchToCurrentWorkSpaceToolStripMenuItem.Visible = this.getSwitchWorkSpaceVisible(e.Node);
                this.EditTabControlToolStripMenuItem.Visible = this.getEditTabControlVisible(e.Node);
                this.editGraphToolStripMenuItem.Visible = getEditGraphVisible(e.Node);
                this.editTreeToolStripMenuItem.Visible = getEditTreeVisible(e.Node);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // WinForms raises AfterSelect only when the selection changes; calling the handler
                // directly re-syncs the main tree on every left click, which can make it run twice
                // when the selection did change.
                TreeViewEventArgs e1 = new TreeViewEventArgs(e.Node);
                this.xmlTreeView_AfterSelect(this, e1);
            }
        }

        /// <summary>
        /// Mirrors this tree's selection into the main tree. The cast fails with an exception if a
        /// node is not a CustomTreeNode.
        /// </summary>
        private void xmlTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CustomTreeNode xmlTreeNode = ((CustomTreeNode)e.Node).XmlTreeViewNode4Structure;
            XmlTreeViewControl.TheInstance.OnSelectTreeNode(xmlTreeNode);
        }

        /// <summary>
        /// Visible only when the linked node carries a FormInfo XmlObject.
        /// </summary>
        private bool getAddSubToolStripMenuItemVisible(TreeNode treeNode)
        {
            // A null link makes the "is" test below false, so the method returns false without
            // throwing.
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;

            if (treeNode is CustomTreeNode)
            {
                if (((CustomTreeNode)treeNode).XmlObject != null
                 && ((CustomTreeNode)treeNode).XmlObject is FormInfo
                 )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches the linked node's raw text exactly, ignoring case; decorated text such as a
        /// suffix would not match.
        /// </summary>
        private bool getSplitterStripVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;

            if (treeNode != null)
            {
                if (treeNode.Text.ToLower() == "SplitterWndFrames".ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills both outputs with GetOriNodeText results; a root node has no parent, so
        /// parentNodeText stays empty and every parent test fails.
        /// </summary>
        private void GetNodeAndParentNodeText(TreeNode treeNode, ref string nodeText, ref string parentNodeText)
        {
            nodeText = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetOriNodeText(treeNode.Text);
            parentNodeText = string.Empty;

            if (treeNode.Parent != null)
            {
                parentNodeText = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetOriNodeText(treeNode.Parent.Text);
            }
        }

        /// <summary>
        /// True for an event node under an in-event list, which is the case
        /// editIntoolStripMenuItem_Click handles.
        /// </summary>
        private bool getEditInItemVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if(treeNode == null)
            {
                return false;
            }

            string nodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);

            // Node text only has to contain "event" anywhere, while the parent must equal
            // "ineventlist" exactly, e.g. "Event(Open)" under "InEventList" passes but the same
            // node under "OutEventList" does not.
            if (nodeText.ToLower().IndexOf("Event".ToLower()) >= 0
             && parentNodeText.ToLower() == "InEventList".ToLower()
             )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both tests are substring matches, e.g. "Tree1" under "Lay2" passes, and "MyTree" under
        /// "Overlay" passes as well.
        /// </summary>
        private bool getEditTreeVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string nodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);

            if (nodeText.ToLower().IndexOf("tree") >= 0 && parentNodeText.ToLower().IndexOf("lay") >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for an event under the control-event list, or for any node whose text contains
        /// "controleventobject" whatever its parent.
        /// </summary>
        private bool getEditControlVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string nodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);

            if ((nodeText.ToLower().IndexOf("Event".ToLower()) >= 0 && parentNodeText.ToLower() == "ControlEventList".ToLower())
            || nodeText.ToLower().IndexOf("ControlEventObject".ToLower()) >= 0
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Offered on any node whose text contains "sub", unless one of the linked node's direct
        /// children is named exactly "TabControl" (any case); deeper descendants are not checked.
        /// </summary>
        private bool getAddTabControlVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string nodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);

            if (nodeText.ToLower().IndexOf("Sub".ToLower()) >= 0)
            {
                // Children are compared on raw text, not GetOriNodeText, so a decorated
                // "TabControl" child does not block the item.
                foreach (TreeNode subNode in treeNode.Nodes)
                {
                    if (subNode.Text.ToLower() == "TabControl".ToLower())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same substring rule as the tree check: node text containing "table" under a parent
        /// containing "lay".
        /// </summary>
        private bool getEditTableVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string treeNodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref treeNodeText, ref parentNodeText);

            if (treeNodeText.ToLower().IndexOf("table") >= 0 && parentNodeText.ToLower().IndexOf("lay") >= 0)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Unlike the other helpers, this one reads the clicked node itself, not its linked node,
        /// and needs an exact "tabcontrol" match.
        /// </summary>
        private bool getEditTabControlVisible(TreeNode treeNode)
        {
            if (treeNode.Text.ToLower() == "tabcontrol")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Visible only on the node whose original text is exactly "workspace", ignoring case.
        /// </summary>
        private bool getSwitchWorkSpaceVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string treeNodeText = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetOriNodeText(treeNode.Text);
            if (treeNodeText.ToLower() == "workspace")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Node text must equal one of the two literals, and the parent must be exactly "lay", not
        /// merely contain it as the table and tree checks allow.
        /// </summary>
        private bool getEditGraphVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string treeNodeText = string.Empty;
            string parentNodeText = string.Empty;
            this.GetNodeAndParentNodeText(treeNode, ref treeNodeText, ref parentNodeText);

            if (treeNodeText.ToLower() == "graph" || treeNodeText.ToLower() == "grah")
            {
                if (parentNodeText.ToLower() == "lay")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Public, so outside code can also trigger it; it adds the new Sub under the linked node
        /// of the current selection.
        /// </summary>
        public void addSubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.AddNewSub(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// ChkLayExist is consulted on the linked node first, and a true result aborts the action;
        /// the same guard protects adding a Lay.
        /// </summary>
        private void addTabControltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ChkLayExist((((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure)))
            {
                return;
            }
            XmlTreeViewControl.TheInstance.AddNewTabControl(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Shares the guard above; the item is only shown on nodes whose original text is "Sub".
        /// </summary>
        public void toolStripMenuItemAddLay_Click(object sender, EventArgs e)
        {
            if (ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ChkLayExist((((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure)))
            {
                return;
            }
            XmlTreeViewControl.TheInstance.AddNewLay(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Opens the splitter-frame editor for the linked node, handing it the editor stored in
        /// xmlEditorControl, which may still be null.
        /// </summary>
        private void splitterStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomTreeNode xmlTreeNode = ((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure;
            MainForm.Instance.LoadSplitterWndFramesMdiForm(xmlTreeNode, this.xmlEditorControl);
        }

        /// <summary>
        /// Passes both the linked node and the structure node, so the main tree control can update
        /// both trees.
        /// </summary>
        private void addInDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomTreeNode xmlTreeNode = ((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure;
            XmlTreeViewControl.TheInstance.AddNewInDialog(xmlTreeNode, (CustomTreeNode)this.xmlStructureTreeView.SelectedNode);
        }

        /// <summary>
        /// Acts on no node; the selection is ignored.
        /// </summary>
        private void editOutEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.EditOutEvent();
        }

        /// <summary>
        /// Same two-node pattern as the in-event dialog, for the control-event list.
        /// </summary>
        private void addControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomTreeNode xmlTreeNode = ((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure;
            XmlTreeViewControl.TheInstance.AddControlPanelEvent(xmlTreeNode, (CustomTreeNode)this.xmlStructureTreeView.SelectedNode);
        }

        /// <summary>
        /// Two paths: a node whose Tag is already a CustomEvent is edited directly; otherwise the
        /// event name is parsed from the node text and the event node is looked up under the
        /// workspace.
        /// </summary>
        private void editControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode controlTreeNode = ((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure;

            if (controlTreeNode.Tag != null && controlTreeNode.Tag is CustomEvent)
            {
                MainForm.Instance.LoadControlsEditorMdiForm(((CustomEvent)controlTreeNode.Tag).CustomerControlEvent, ((CustomEvent)controlTreeNode.Tag), StrategyStudio.Common.ControlPanelType.ControlEventPanel);
            }
            else
            {
                // Searching lowercased text but taking the substring from the original text keeps
                // the original casing of the event name.
                int index = controlTreeNode.Text.ToLower().IndexOf("ControlEvent.".ToLower());
                string controlEventName = string.Empty;

                if (index >= 0)
                {
                    // Takes everything after the marker to the end, e.g.
                    // "Btn(ControlEvent.OnClick)" gives "OnClick)", which the next line turns into
                    // "OnClick".
                    controlEventName = controlTreeNode.Text.Substring(index + "ControlEvent.".Length, controlTreeNode.Text.Length - index - "ControlEvent.".Length);
                    // Removes every ")", not only the trailing one.
                    controlEventName = controlEventName.Replace(")", "");


                    // When no workspace ancestor is found, or no matching event node exists, the
                    // method does nothing.
                    TreeNode rootNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.FindWorkSpaceNode(controlTreeNode);
                    if (rootNode != null)
                    {
                        // Looks up the event node by the exact label "Event(name)" rebuilt from
                        // the parsed name.
                        TreeNode controlEventListNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.FindControlEventNode(rootNode, "Event(" + controlEventName + ")");
                        if (controlEventListNode != null)
                        {
                            if (controlTreeNode != null && controlTreeNode is CustomTreeNode)
                            {
                                // The referencing node's URI is stored on the shared control event
                                // before the editor opens, so the editor sees where it was
                                // launched from.
                                string ldUriString = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.getCommonUri(((CustomTreeNode)controlTreeNode), string.Empty);
                                ((CustomEvent)controlEventListNode.Tag).CustomerControlEvent.LdUriString = ldUriString;
                            }
                            
                            // The found node's Tag is cast to CustomEvent without a type check, so
                            // that node must carry one.
                            MainForm.Instance.LoadControlsEditorMdiForm(((CustomEvent)controlEventListNode.Tag).CustomerControlEvent, ((CustomEvent)controlEventListNode.Tag), StrategyStudio.Common.ControlPanelType.ControlEventPanel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts on no node; the selection is ignored.
        /// </summary>
        private void addStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.AddNewStyle();
        }

        /// <summary>
        /// The table, tree, tab-control and graph editors all take the linked node, not the
        /// structure node.
        /// </summary>
        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.EditTable(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        private void editTreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.EidtTree(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Unlike most handlers, this one checks the node type before casting, so a plain TreeNode
        /// is ignored instead of throwing.
        /// </summary>
        private void GotoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.xmlStructureTreeView.SelectedNode is CustomTreeNode)
            {
                XmlTreeViewControl.TheInstance.SearchXmlNode(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
            }
        }

        /// <summary>
        /// Only offered when the linked node's original text is "workspace".
        /// </summary>
        private void SwitchToCurrentWorkSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.SwitchToCurrentWorkSpace(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Opens the in-event dialog editor with no control event; nodes whose Tag is not a
        /// CustomEvent do nothing.
        /// </summary>
        private void editIntoolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode controlTreeNode = ((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure;

            if (controlTreeNode.Tag != null && controlTreeNode.Tag is CustomEvent)
            {
                MainForm.Instance.LoadControlsEditorMdiForm(null, ((CustomEvent)controlTreeNode.Tag), StrategyStudio.Common.ControlPanelType.InEventDialog);
            }
        }

        /// <summary>
        /// Reads SelectedNode rather than e.Node, relying on the preceding click to have selected
        /// the double-clicked node.
        /// </summary>
        private void xmlStructureTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.xmlStructureTreeView != null && this.xmlStructureTreeView.SelectedNode != null)
                {
                    // Same action as the "go to XML" menu item.
                    XmlTreeViewControl.TheInstance.SearchXmlNode(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
                }
            }
        }

        private void EditTabControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.EditTabControl(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Opens a modeless Lua editor for the workspace part that owns the selected node, either
        /// its main or its background script.
        /// </summary>
        private void editLuaScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaMainForm luaMainForm = new ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaMainForm(ZentaTix.Admin.Windows.Module.UserDesign.Design.ProgramLanguage.Lua);

            // Saves from the Lua form are routed to MainForm's handler.
            luaMainForm.SaveChangeEvent += new EventHandler(MainForm.Instance.luaEditorMdiForm_SaveChange);

            // Resolved from the structure node itself, not the linked node.
            WorkSpacePart workSpacePart = XmlHandler.GetInstance4XML().GetWorkSpacePartFromTreeNode(this.xmlStructureTreeView.SelectedNode);

            luaMainForm.CurrentWorkSpacePart = workSpacePart;

            // Only the main script is preloaded here, and a null script becomes an empty string;
            // for "BgLuaScript" no text is assigned at this step.
            if (this.xmlStructureTreeView.SelectedNode.Text.ToLower() == "luascript")
            {
                luaMainForm.OrignalLuaText = workSpacePart.LuaScript == null ? string.Empty : workSpacePart.LuaScript;
            }

            // Records the XML editor's caret position before the Lua form takes focus.
            MainForm.Instance.CurrentXmlEditorControl.Pos = MainForm.Instance.CurrentXmlEditorControl.scintilla.NativeInterface.GetCurrentPos();

            // The flag tells InitScript whether this is the main script (true) or the background
            // one.
            luaMainForm.InitScript(0, this.xmlStructureTreeView.SelectedNode.Text.ToLower() == "luascript");
            MainForm.Instance.CurrentXmlEditorControl.luaForm = luaMainForm;
            // The editor is linked to the Lua form and marked not user-changed, and the form is
            // marked unmodified, so opening it does not count as an edit.
            MainForm.Instance.CurrentXmlEditorControl.IsUserManulChangeText = false;
            luaMainForm.SetModify(false);
            // Show(this) makes this control the owner, and the call returns at once.
            luaMainForm.Show(this);
        }

        /// <summary>
        /// Walks the whole loaded hierarchy from the first root to set key names; an empty tree
        /// does nothing.
        /// </summary>
        public void SetXMLObjKeyFieldValue()
        {
            if (this.xmlStructureTreeView.Nodes.Count > 0)
            {
                ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.TraverseAndSetKeyName(this.xmlStructureTreeView.Nodes[0]);
            }
        }

        /// <summary>
        /// Only offered on graph nodes whose parent is exactly "lay".
        /// </summary>
        private void editGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlTreeViewControl.TheInstance.EditGraph(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }

        /// <summary>
        /// Guarded like the "go to XML" handler, so non-custom nodes are ignored.
        /// </summary>
        private void GenUriStrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.xmlStructureTreeView.SelectedNode is CustomTreeNode)
            {
                XmlTreeViewControl.TheInstance.OpenLDGenUriStringDialog(((CustomTreeNode)this.xmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
            }
        }

        #endregion

        /// <summary>
        /// Returns null on an empty tree; otherwise searches from the first root only.
        /// </summary>
        public CustomTreeNode FindNode(string nodeText)
        {
            if (this.xmlStructureTreeView.Nodes.Count < 1)
            {
                return null;
            }

            // The root is cast to CustomTreeNode, so a root of another type throws here.
            return this.FindNode((CustomTreeNode)this.xmlStructureTreeView.Nodes[0], nodeText);
        }

        /// <summary>
        /// Depth-first pre-order search returning the first node whose text equals nodeTex,
        /// ignoring case; the parent is tested before its children.
        /// </summary>
        public CustomTreeNode FindNode(CustomTreeNode customTreeNode, string nodeTex)
        {
            if (customTreeNode == null)
            {
                return null;
            }

            // Whole-text comparison, so "Lay" does not match "Lay1".
            if (customTreeNode.Text.ToLower() == nodeTex.ToLower())
            {
                return customTreeNode;
            }

            CustomTreeNode temp = null;

            // The foreach cast requires every child to be a CustomTreeNode.
            foreach (CustomTreeNode node in customTreeNode.Nodes)
            {
                temp = this.FindNode(node, nodeTex);

                if (temp != null)
                {
                    break;
                }
            }

            // Holds the match when the loop broke early, and otherwise the last child's result,
            // which is null; a node with no children also returns null.
            return temp;
        }

        /// <summary>
        /// Offers the scope-string dialog only on the six node kinds listed, checked against the
        /// linked node's original text.
        /// </summary>
        private bool GetGenUriStrVisible(TreeNode treeNode)
        {
            treeNode = ((CustomTreeNode)treeNode).XmlTreeViewNode4Structure;
            if (treeNode == null)
            {
                return false;
            }

            string treeNodeText = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetOriNodeText(treeNode.Text);
            // Exact, case-insensitive matches, e.g. "Sub" passes but "Sub1" does not, unlike the
            // substring test used for adding a TabControl.
            if (treeNodeText.ToLower() == "workspace"
             || treeNodeText.ToLower() == "form"
             || treeNodeText.ToLower() == "sub"
             || treeNodeText.ToLower() == "table"
             || treeNodeText.ToLower() == "controleventobject"
             || treeNodeText.ToLower() == "graph"
             )
            {
                return true;
            }

            return false;
        }
    }
}
