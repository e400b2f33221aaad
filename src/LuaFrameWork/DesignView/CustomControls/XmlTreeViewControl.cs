/*
 * Shows the designer's XML object tree in a docked panel, decides which right-click commands each
 * node offers, and sends each command to a dialog or an editor tab. Menu visibility and node icons
 * are chosen from the node text, mostly after Tools.GetOriNodeText, and from the node's Tag or
 * XmlObject type. Selecting a node loads its object into the shared property grid. Commands that
 * add objects attach the new object to the XML document, to the main tree and the structure tree,
 * and to the registries held by XmlHandler, then reload the XML editor. They depend on
 * m_xmlEditorControl having been assigned first. The table, tab-control, graph and tree editors
 * are tracked in dictionaries on MainForm, so asking again for an open editor reselects its tab
 * instead of opening a second one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;
using UserDesign.SMGui.Common;
using StrategyStudio.MainForms;
using System.Reflection;
using log4net;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.IO;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using DesignView.Events;
using ZentaTix.Admin.Windows.Module.UserDesign;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using DesignView.Dialogs;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Inherits from BaseControl the TabText, ReSet, IsModified, commandFactory and commandHandler
    /// members and the undo, redo and save handlers that this class overrides or calls.
    /// </summary>
    public class XmlTreeViewControl : BaseControl
    {
        /// <summary>
        /// The logger is named through reflection after the declaring type, so its entries are
        /// tagged with this class's full name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The container owns the context menu and image list created with it in
        /// InitializeComponent, and Dispose releases them through it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// XML树视图
        /// </summary>
        public CustomTreeView xmlTreeView;
        /// <summary>
        /// One menu strip is shared by every node; xmlTreeView_NodeMouseClick attaches it and sets
        /// each item's visibility on each right-click.
        /// </summary>
        private ContextMenuStrip rightMenuStrip;
        private ToolStripMenuItem toolStripMenuItemAddSubNode;
        private ToolStripMenuItem toolStripMenuItemDelNode;
        private ToolStripMenuItem toolStripMenuItemAddLay;
        private ToolStripMenuItem addSubToolStripMenuItem;
        private ToolStripMenuItem addTabControltoolStripMenuItem;
        private ToolStripMenuItem splitterStripMenuItem;
        private ToolStripMenuItem addInDialogToolStripMenuItem;
        private ToolStripMenuItem editIntoolStripMenuItem;
        private ToolStripMenuItem editOutEventToolStripMenuItem;
        private ToolStripMenuItem addControlPanelToolStripMenuItem;
        private ToolStripMenuItem editControlToolStripMenuItem;
        private ToolStripMenuItem editLuaScriptToolStripMenuItem;
        private ToolStripMenuItem addStyleToolStripMenuItem;
        private ToolStripMenuItem editTableToolStripMenuItem;
        private ToolStripMenuItem GotoXMLToolStripMenuItem;
        private ToolStripMenuItem SwitchToCurrentWorkSpaceToolStripMenuItem;
        /// <summary>
        /// The images in this list follow the order of the keys set in InitializeComponent, and
        /// GetNodeImageIndex picks icons by those positions: 1 and 13 for workspaces, 2 for
        /// splitter frames, and so on up to 12 for event lists.
        /// </summary>
        private ImageList imageListXML;
        private ToolStripMenuItem EditTabControlToolStripMenuItem;
        private ToolStripMenuItem editGraphToolStripMenuItem;
        /// <summary>
        /// 此窗体包含的XML编辑器控件
        /// </summary>
        private XmlEditorControl m_xmlEditorControl;
        private ImageList imageList;
        //自定义中打开生成ld:// uri串的对话框
        private GenLDUriStringDialog m_GenLDUriStringDialog;
        //存储Xml树主窗口的静态单例
        public static XmlTreeViewControl TheInstance = null;
        //防止删除存在节点
        private static List<string> strCannotDelete = new List<string>();
        private ToolStripMenuItem editTreeToolStripMenuItem;
        private ToolStripMenuItem GenUriStrToolStripMenuItem;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the finalizer path with
            // false skips them and goes straight to the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases, so the control itself and its child controls,
            // including the tree view, are released there.
            base.Dispose(disposing);
        }
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlTreeViewControl));
            this.xmlTreeView = new DesignView.CustomControls.CustomTreeView();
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
            this.editTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GotoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SwitchToCurrentWorkSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GenUriStrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListXML = new System.Windows.Forms.ImageList(this.components);
            this.rightMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // xmlTreeView
            // 
            this.xmlTreeView.BackColor = System.Drawing.Color.Black;
            this.xmlTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmlTreeView.ForeColor = System.Drawing.Color.White;
            this.xmlTreeView.Location = new System.Drawing.Point(0, 0);
            this.xmlTreeView.Name = "xmlTreeView";
            this.xmlTreeView.Size = new System.Drawing.Size(200, 300);
            this.xmlTreeView.TabIndex = 2;
            this.xmlTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlTreeView_NodeMouseDoubleClick);
            this.xmlTreeView.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.xmlTreeView_ControlAdded);
            this.xmlTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.xmlTreeView_AfterSelect);
            this.xmlTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.xmlTreeView_NodeMouseClick);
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
            this.editTreeToolStripMenuItem,
            this.GotoXMLToolStripMenuItem,
            this.SwitchToCurrentWorkSpaceToolStripMenuItem,
            this.editGraphToolStripMenuItem,
            this.GenUriStrToolStripMenuItem});
            this.rightMenuStrip.Name = "rightMenuStrip";
            this.rightMenuStrip.ShowImageMargin = false;
            this.rightMenuStrip.Size = new System.Drawing.Size(179, 444);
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
            this.imageListXML.Images.SetKeyName(6, "Graph.jpg");
            this.imageListXML.Images.SetKeyName(7, "TabControl.ico");
            this.imageListXML.Images.SetKeyName(8, "Report.bmp");
            this.imageListXML.Images.SetKeyName(9, "event.ico");
            this.imageListXML.Images.SetKeyName(10, "control.ico");
            this.imageListXML.Images.SetKeyName(11, "Form.bmp");
            this.imageListXML.Images.SetKeyName(12, "eventlist.ico");
            this.imageListXML.Images.SetKeyName(13, "WorkspaceOpen.bmp");
            // 
            // XmlTreeViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.xmlTreeView);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "XmlTreeViewControl";
            this.Size = new System.Drawing.Size(200, 300);
            this.TabText = "Xml节点树查看器";
            this.rightMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 获得XML树视图
        /// </summary>
        public CustomTreeView XmlTreeView
        {
            // Assigning replaces only the field. The handlers attached in InitializeComponent and
            // the ImageList set in InitTreeView stay on the previous view, and the new view is not
            // added to Controls here.
            set { xmlTreeView = value; }
            get { return xmlTreeView; }
        }
        /// <summary>
        /// 获得Xml树的主ImageList
        /// </summary>
        public ImageList ImageListXML
        {
            // Callers that build nodes elsewhere can use the same indexes that GetNodeImageIndex
            // assigns.
            get { return imageListXML; }
        }
        /// <summary>
        /// Xml编辑器控件
        /// </summary>
        public XmlEditorControl xmlEditorControl
        {
            // The field stays null until this property is set. AddNewLay, AddNewSub, LoadXml
            // callers, SearchXmlNode, OnSave and the editor openers all dereference it.
            get { return m_xmlEditorControl; }
            set { m_xmlEditorControl = value; }
        }

        /// <summary>
        /// 类窗体的构造
        /// </summary>
        public XmlTreeViewControl()
        {
            // InitializeComponent has to run first, because SetTreeControlStyle, the renderer
            // assignment and InitTreeView all use xmlTreeView, rightMenuStrip and imageListXML,
            // which it creates.
            InitializeComponent();
            //设置窗口风格
            SetTreeControlStyle();
            //设置菜单样式
            rightMenuStrip.Renderer = new MenuRender();
            // TheInstance is set before InitTreeView, so the newest panel is always the static
            // instance.
            TheInstance = this;
            // InitTreeView attaches the image list and fills the shared list of names that cannot
            // be deleted.
            InitTreeView();
        }
        /// <summary>
        /// 进行树的初始化工作
        /// </summary>
        private void InitTreeView()
        {
            // This adds to a static list on every construction, so each new instance appends the
            // same names again. Contains still gives the same answer.
            strCannotDelete.AddRange(new string[] { "WorkSpace", "OutEventList", "InEventList", "GuiEventList", "ControlEventList", "styleList" });
            // With the ImageList attached, the ImageIndex values that GetNodeImageIndex writes
            // select icons from imageListXML.
            xmlTreeView.ImageList = imageListXML;
        }
        /// <summary>
        /// 设置XML树窗口的样式
        /// </summary>
        public void SetTreeControlStyle()
        {
            // The colours are built from RGB values, for example (5, 5, 5) for near-black; the
            // three assignments below are what change the tree's look.
            Color SelectBackColor = Color.FromArgb(5, 5, 5);
            Color TreeForeColor = Color.FromArgb(196, 196, 196);
            Color SelectForeColor = Color.FromArgb(55, 125, 155);
            Color TreeBackColor = Color.FromArgb(40, 40, 40);
            Color TreeLineColor = Color.FromArgb(0, 140, 190);
            Color WorkSpaceForeColor = Color.FromArgb(0, 140, 190);
            Color WorkSpaceBackColor = Color.FromArgb(255, 204, 0);
            Color GraphBackColor = Color.FromArgb(255, 240, 0);
            Color TreeGridViewInitialLineColor = Color.FromArgb(72, 72, 72);
            Color XmlLineColor = Color.FromArgb(180, 156, 88);
            
            // These replace the black background and white text set in InitializeComponent with a
            // dark grey background (40, 40, 40) and light grey text (196, 196, 196).
            this.xmlTreeView.BackColor = TreeBackColor;
            this.xmlTreeView.ForeColor = TreeForeColor;
            // The connecting lines are drawn in the muted gold (180, 156, 88) defined as
            // XmlLineColor above.
            this.xmlTreeView.LineColor = XmlLineColor;
        }

        #region right menu
        /// <summary>
        /// 右键菜单中的MouseClick事件响应
        /// </summary>
        private void xmlTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right and left clicks are handled here; middle and other buttons fall through
            // without effect.
            if (e.Button == MouseButtons.Right)
            {
                //首先选择该节点
                this.xmlTreeView.SelectedNode = e.Node;
                //设置节点相应的菜单
                if (e.Node.ContextMenuStrip == null)
                {
                    // Only nodes that have no menu yet get the shared strip, so a node given its
                    // own menu elsewhere keeps it.
                    e.Node.ContextMenuStrip = this.rightMenuStrip;
                }

                // Menu visibility is recomputed on every right-click because one shared menu
                // serves all nodes; each item must be set here or it keeps the state left by the
                // previously clicked node.
                toolStripMenuItemAddLay.Visible = (Tools.GetOriNodeText(e.Node.Text).ToLower() == "Sub".ToLower());
                // This item depends on the node's XmlObject type rather than its text, so a Form
                // node shows it whatever its label reads.
                addSubToolStripMenuItem.Visible = getAddSubToolStripMenuItemVisible(e.Node);
                // These four checks compare the raw node Text, not the text returned by
                // Tools.GetOriNodeText, so they match only when the whole label equals the list
                // name, ignoring case.
                addInDialogToolStripMenuItem.Visible = (e.Node.Text.ToLower() == "InEventList".ToLower());
                editOutEventToolStripMenuItem.Visible = (e.Node.Text.ToLower() == "OutEventList".ToLower());
                addControlPanelToolStripMenuItem.Visible = (e.Node.Text.ToLower() == "ControlEventList".ToLower());
                // Both "LuaScript" and "BgLuaScript" show the same edit item;
                // editLuaScriptToolStripMenuItem_Click tells them apart later by the text.
                editLuaScriptToolStripMenuItem.Visible = (e.Node.Text.ToLower() == "LuaScript".ToLower()) || (e.Node.Text.ToLower() == "BgLuaScript".ToLower());
                addStyleToolStripMenuItem.Visible = e.Node.Text.ToLower() == "styleList".ToLower();
                // The remaining items delegate to helper predicates, most of which also look at
                // the parent node's text.
                GenUriStrToolStripMenuItem.Visible = GetGenUriStrVisible(e.Node);
                splitterStripMenuItem.Visible = getSplitterStripVisible(e.Node);
                editIntoolStripMenuItem.Visible = getEditInItemVisible(e.Node);
                editControlToolStripMenuItem.Visible = getEditControlVisible(e.Node);
                addTabControltoolStripMenuItem.Visible = getAddTabControlVisible(e.Node);
                editTableToolStripMenuItem.Visible = getEditTableVisible(e.Node);
                SwitchToCurrentWorkSpaceToolStripMenuItem.Visible = getSwitchWorkSpaceVisible(e.Node);
                EditTabControlToolStripMenuItem.Visible = getEditTabControlVisible(e.Node);
                editGraphToolStripMenuItem.Visible = getEditGraphVisible(e.Node);
                editTreeToolStripMenuItem.Visible = GetEditTreeVisible(e.Node);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click re-runs the selection handler even when the node is already
                // selected. AfterSelect does not fire in that case, so without this the property
                // grid would keep showing another object.
                TreeViewEventArgs e2 = new TreeViewEventArgs(e.Node);
                // This passes this control as the sender. OnSelectTreeNode returns early when the
                // grid already holds the node's object, so repeated clicks on one node do not
                // reload it.
                this.xmlTreeView_AfterSelect(this, e2);
            }
        }

        /// <summary>
        /// Returns true only for a CustomTreeNode whose XmlObject is a FormInfo, including any
        /// derived type. A plain TreeNode or a null XmlObject gives false.
        /// </summary>
        private bool getAddSubToolStripMenuItemVisible(TreeNode treeNode)
        {
            if (treeNode is CustomTreeNode)
            {
                CustomTreeNode customTreeNode = (CustomTreeNode)treeNode;
                if (customTreeNode.XmlObject == null)
                {
                    return false;
                }
                else
                {
                    if (customTreeNode.XmlObject is FormInfo)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 选择的节点的添加TabControl菜单项是否可见
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getAddTabControlVisible(TreeNode treeNode)
        {
            // The Sub test uses the text returned by GetOriNodeText, but the child test below uses
            // each child's raw Text as a substring, so "MyTabControl(1)" also counts as an
            // existing TabControl.
            string OriNodeText = Tools.GetOriNodeText(treeNode.Text);
            // The add-TabControl item appears only for a Sub that has no child whose text contains
            // "TabControl", which limits each Sub to one.
            if (OriNodeText.ToLower() == "Sub".ToLower())
            {
                foreach (TreeNode tn in treeNode.Nodes)
                {
                    // IndexOf on lower-cased text makes the match case-insensitive and
                    // position-free, so any child containing "tabcontrol" anywhere blocks the
                    // item.
                    if (tn.Text.ToLower().IndexOf("TabControl".ToLower()) >= 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取节点和父节点的文本
        /// </summary>
        private void GetNodeAndParentNodeText(TreeNode treeNode, ref string nodeText, ref string parentNodeText)
        {
            // Both texts go through Tools.GetOriNodeText. A root node gets an empty parent text,
            // so the parent comparisons in the callers simply fail instead of throwing.
            nodeText = Tools.GetOriNodeText(treeNode.Text);
            parentNodeText = string.Empty;
            if (treeNode.Parent != null)
            {
                parentNodeText = Tools.GetOriNodeText(treeNode.Parent.Text);
            }
        }
        private bool getEditInItemVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);
            // For example, a node reading "Event" under "InEventList" passes. The same node under
            // "ControlEventList" fails here but passes getEditControlVisible, so the two items
            // never show together for one node.
            if (nodeText.ToLower().IndexOf("Event".ToLower()) >= 0 && parentNodeText.ToLower() == "InEventList".ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 控件编辑选项是否可见
        /// </summary>
        /// <returns></returns>
        private bool getEditControlVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);
            // The second clause ignores the parent, so any node whose text contains
            // "ControlEventObject" shows the item wherever it sits in the tree.
            if ((nodeText.ToLower().IndexOf("Event".ToLower()) >= 0 && parentNodeText.ToLower() == "ControlEventList".ToLower())
                ||
                nodeText.ToLower().IndexOf("ControlEventObject".ToLower()) >= 0)
            {
                return true;
            }
            return false;

        }
        private bool getEditTableVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);

            // Both sides are compared in lower case, so "Table" under "Lay" passes. A table under
            // any other parent, or at the root with an empty parent text, does not.
            if (nodeText.ToLower() == "table" && parentNodeText.ToLower() == "lay")
            {
                return true;
            }
            return false;
        }
        private bool GetEditTreeVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);
            // This is the same rule as the table check, with "tree" as the node text.
            if (nodeText.ToLower() == "tree" && parentNodeText.ToLower() == "lay")
            {
                return true;
            }
            return false;
        }
        private bool getEditGraphVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);
            // "grah" is accepted alongside "graph", matching the image rule that uses the same two
            // spellings.
            if (nodeText.ToLower() == "graph" || nodeText.ToLower() == "grah")
            {
                if (parentNodeText.ToLower() == "lay")
                {
                    return true;
                }
            }
            return false;
        }
        private bool getEditTabControlVisible(TreeNode treeNode)
        {
            string nodeText = string.Empty;
            string parentNodeText = string.Empty;

            GetNodeAndParentNodeText(treeNode, ref nodeText, ref parentNodeText);
            // Unlike table, tree and graph, the parent is not checked, so a TabControl node shows
            // the edit item at any depth.
            if (nodeText.ToLower() == "tabcontrol")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 切换到当前WorkSpace菜单项是否可见
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getSwitchWorkSpaceVisible(TreeNode treeNode)
        {
            string OriNodeText = Tools.GetOriNodeText(treeNode.Text);
            // The comparison ignores case, so both "WorkSpace" and "workspace" show the switch
            // item.
            if (OriNodeText.ToLower() == "WorkSpace".ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 编辑界面分割菜单项是否可见
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getSplitterStripVisible(TreeNode treeNode)
        {
            // This is an exact match after GetOriNodeText; "SplitterWnd" nodes do not show the
            // item, only their "SplitterWndFrames" container does.
            if (Tools.GetOriNodeText(treeNode.Text).ToLower() == "SplitterWndFrames".ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加菜单菜单项是否可见
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool getAddNodeMenuVisiable(TreeNode node)
        {
            return true;
        }
        /// <summary>
        /// 删除菜单菜单项是否可见
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool getDelNodeMenuVisiable(TreeNode node)
        {
            // The match is exact and case-sensitive on the node text, unlike the case-insensitive
            // checks used for the menus.
            if (strCannotDelete.Contains(node.Text))
                return false;
            return true;
        }

        /// <summary>
        /// 树的节点的双击事件:打开Xml编辑器并定位到相应节点
        /// </summary>
        private void xmlTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node is read from SelectedNode rather than e.Node, and the XML editor then
            // searches for that node.
            if (e.Button == MouseButtons.Left)
            {
                //切换到Xml浏览器
                this.SearchXmlNode(this.xmlTreeView.SelectedNode);
            }
        }
        /// <summary>
        /// 添加网格布局菜单项的响应
        /// </summary>
        private void toolStripMenuItemAddLay_Click(object sender, EventArgs e)
        {
            // AddNewLay casts this node to CustomTreeNode and reads its Tag as a Sub.
            AddNewLay(this.xmlTreeView.SelectedNode);
        }

        /// <summary>
        /// 添加新的布局
        /// </summary>
        /// <param name="currentNode"></param>
        public void AddNewLay(TreeNode currentNode)
        {
            // An existing lay stops the add before the dialog opens. The node's Tag must be a Sub,
            // since the dialog receives it.
            if (Tools.ChkLayExist((CustomTreeNode)currentNode))
            {
                return;
            }
            // By this point the node is already known to be a CustomTreeNode, because the cast in
            // the check above throws InvalidCastException for any other node type.
            if (!(currentNode.Tag is Sub))
            {
                return;
            }

            // The dialog gets the Sub itself, and on OK it is read back through nAddLay.Sub, not
            // through the tree node.
            NewAddLayDialog nAddLay = new NewAddLayDialog();
            nAddLay.Sub = (Sub)currentNode.Tag;
            if (nAddLay.ShowDialog(this) == DialogResult.OK)
            {
                // The XML text is reloaded before the reuse step. CurrentXMLTXT is set from the
                // current editor's text, and the modified flags are set so the change is treated
                // as a user edit that needs saving.
                m_xmlEditorControl.LoadXml();

                // The reuse step runs on MainForm's current editor, which need not be
                // m_xmlEditorControl. The flags below are set on m_xmlEditorControl, while the XML
                // text comes from the current editor.
                XmlEditorControl tmpXmlEditorControl = MainForm.Instance.CurrentXmlEditorControl;

                // Key names are assigned over the whole subtree of the Sub's tree node, so the new
                // lay and its children get them.
                Tools.TraverseAndSetKeyName(nAddLay.Sub.ObjectTreeNode);

                m_xmlEditorControl.IsUserManulChangeText = true;
                m_xmlEditorControl.IsModified = true;
                XmlHandler.GetInstance4XML().CurrentXMLTXT = tmpXmlEditorControl.CurrentXMLText;

                // The reuse handler is called directly, with m_xmlEditorControl as the sender and
                // null event arguments, rather than through a toolbar click.
                tmpXmlEditorControl.tsbReuse_Click(m_xmlEditorControl, null);
            }
        }
        /// <summary>
        /// 编辑界面分割菜单项的响应
        /// </summary>
        private void splitterStripMenuItem_Click(object sender, EventArgs e)
        {
            // A node that is not a CustomTreeNode reaches the loader as null through the as cast.
            MainForm.Instance.LoadSplitterWndFramesMdiForm(this.xmlTreeView.SelectedNode as CustomTreeNode, this.xmlEditorControl);
        }

        /// <summary>
        /// 添加界面的响应
        /// </summary>
        private void addSubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The XmlTreeView property returns the same xmlTreeView field used by the other
            // handlers.
            AddNewSub(this.XmlTreeView.SelectedNode);
        }
        /// <summary>
        /// 添加新的界面
        /// </summary>
        /// <param name="currentNode"></param>
        public void AddNewSub(TreeNode currentNode)
        {
            // The dialog is created before the owner is known, and the owner fields are filled in
            // below from the node's XmlObject.
            NewAddSubDialog nAddSub = new NewAddSubDialog();
            //获得工作空间的ID或者窗口ID 
            if (((CustomTreeNode)currentNode).XmlObject is WorkSpacePart)
            {
                // For a workspace node, both the WorkSpaceID and the part itself are handed over,
                // and CurrentForm is left unset.
                nAddSub.WorkSpaceOrFormID = ((WorkSpacePart)((CustomTreeNode)currentNode).XmlObject).WorkSpaceID;
                nAddSub.CurrentWorkSpacePart = (WorkSpacePart)((CustomTreeNode)currentNode).XmlObject;
            }
            else
            {
                // Any other XmlObject is cast to FormInfo, so the node must hold a FormInfo; a
                // null or different object throws InvalidCastException or NullReferenceException
                // here.
                nAddSub.WorkSpaceOrFormID = ((FormInfo)((CustomTreeNode)currentNode).XmlObject).FormID;
                if (((CustomTreeNode)currentNode).XmlObject is WorkSpacePart)
                {
                    nAddSub.CurrentWorkSpacePart = (WorkSpacePart)((CustomTreeNode)currentNode).XmlObject;
                }
                else
                {
                    nAddSub.CurrentForm = (FormInfo)((CustomTreeNode)currentNode).XmlObject;
                }
            }
            //初始化创建新的界面
            if (!nAddSub.CreateNewSub())
            {
                // When initialisation fails, the dialog is closed and nothing is added to the XML
                // or the trees.
                MessageBox.Show("初始化添加新Sub失败!", "添加新Sub", MessageBoxButtons.OK, MessageBoxIcon.Information);
                nAddSub.Close();
                return;
            }

            if (nAddSub.ShowDialog(this) == DialogResult.OK)
            {
                // The new Sub is read from the dialog only after OK; cancelling leaves every model
                // unchanged.
                Sub sub = nAddSub.NewSub;

                //添加界面到相应工作空间
                if (nAddSub.CurrentWorkSpacePart != null)
                {
                    // Only a workspace registers the Sub in its own Subs dictionary. For a form,
                    // the Sub is recorded only through AllFormSubInfo below.
                    nAddSub.CurrentWorkSpacePart.Subs[sub.SubID] = sub;
                }
                // The parent object is the workspace when one was set and the form otherwise,
                // matching how the dialog was filled above.
                IXmlObject xmlObj = null;
                if (nAddSub.CurrentWorkSpacePart != null)
                {
                    xmlObj = nAddSub.CurrentWorkSpacePart;
                }
                else
                {
                    xmlObj = nAddSub.CurrentForm;
                }
                // The Sub is attached in three places, so the models stay in step: the XML
                // document, the main tree, and the structure tree.
                xmlObj.ObjectXmlNode.AppendChild(sub.ObjectXmlNode);
                xmlObj.ObjectTreeNode.Nodes.Add(sub.ObjectTreeNode);
                xmlObj.ObjectTreeNode_Structure.Nodes.Add(sub.ObjectTreeNode_Structure);

                //加载当前工作空间内Xml树
                m_xmlEditorControl.LoadXml();

                //向界面对象表内注册
                if (!XmlHandler.GetInstance4XML().AllFormSubInfo.ContainsKey(sub.WorkSpaceOrFormID))
                {
                    // The per-owner entry is created only the first time a Sub is added for that
                    // workspace or form ID.
                    XmlHandler.GetInstance4XML().AllFormSubInfo[sub.WorkSpaceOrFormID] = new FormSubInfo();
                }
                // The indexer overwrites, so a Sub with an existing SubID replaces the old entry
                // instead of throwing.
                XmlHandler.GetInstance4XML().AllFormSubInfo[sub.WorkSpaceOrFormID].SubsInfoDic[sub.SubID] = sub;
                
                //在布局界面中动态加载该界面
                this.m_xmlEditorControl.sMMainFormControl.ReLoadSub(sub.WorkSpaceOrFormID, sub);
                //设置界面KeyFieldValue为空的Guid值
                Tools.TraverseAndSetKeyName(xmlObj.ObjectTreeNode);
            }
        }

        /// <summary>
        /// 编辑In界面组件的返回值响应
        /// </summary>
        private void editIntoolStripMenuItem_Click(object sender, EventArgs e)
        {
            //界面
            if (this.xmlTreeView.SelectedNode.Tag != null && this.xmlTreeView.SelectedNode.Tag is CustomEvent)
            {
                // In-event dialogs are opened without a control event object; only the CustomEvent
                // and the panel type are passed.
                MainForm.Instance.LoadControlsEditorMdiForm(null, (CustomEvent)this.xmlTreeView.SelectedNode.Tag, ControlPanelType.InEventDialog);
            }
        }
        /// <summary>
        /// 编辑界面组件的响应
        /// </summary>
        private void editControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //界面
            if (this.xmlTreeView.SelectedNode.Tag != null && this.xmlTreeView.SelectedNode.Tag is CustomEvent)
            {
                // When the Tag is a CustomEvent, the editor opens on that event's own control
                // event. The text lookup below handles reference nodes that carry no event tag.
                MainForm.Instance.LoadControlsEditorMdiForm(((CustomEvent)this.xmlTreeView.SelectedNode.Tag).CustomerControlEvent,
                    (CustomEvent)this.xmlTreeView.SelectedNode.Tag,
                    ControlPanelType.ControlEventPanel);
            }
            else
            {
                //关联界面
                int IndexControlEvent = this.xmlTreeView.SelectedNode.Text.ToLower().IndexOf("ControlEvent.".ToLower());
                string strSubREgion = string.Empty;
                if (IndexControlEvent >= 0)
                {
                    // The region name is the text after "ControlEvent." with every ")" removed.
                    // For example, "Ref(ControlEvent.abc)" gives "abc", which is then used to look
                    // up the node "Event(abc)" in the same workspace.
                    strSubREgion = this.xmlTreeView.SelectedNode.Text.Substring(IndexControlEvent + "ControlEvent.".Length, this.xmlTreeView.SelectedNode.Text.Length - IndexControlEvent - "ControlEvent.".Length);
                    strSubREgion = strSubREgion.Replace(")", "");
                    //寻找工作空间节点
                    TreeNode workSpaceNode = Tools.FindWorkSpaceNode(this.xmlTreeView.SelectedNode);
                    // A node outside any workspace gets a null result here, and the click then
                    // does nothing.
                    if (workSpaceNode != null)
                    {
                        //寻找响应的Event界面
                        TreeNode controlEventNode = Tools.FindControlEventNode(workSpaceNode, "Event(" + strSubREgion + ")");
                        // No matching "Event(name)" node under the workspace also ends the click
                        // silently.
                        if (controlEventNode != null)
                        {
                            // The second test also covers null, so a plain TreeNode selection
                            // skips the LdUriString update but still opens the editor.
                            if (this.xmlTreeView.SelectedNode != null && this.XmlTreeView.SelectedNode is CustomTreeNode)
                            {
                                // The control event's LdUriString is set from the selected node
                                // before the editor opens, so the editor starts with that node's
                                // path.
                                string strLd = Tools.getCommonUri((CustomTreeNode)this.xmlTreeView.SelectedNode, string.Empty);
                                ((CustomEvent)controlEventNode.Tag).CustomerControlEvent.LdUriString = strLd;
                            }

                            // The found node's Tag is cast to CustomEvent without a type check, so
                            // control event nodes must carry their event in Tag.
                            MainForm.Instance.LoadControlsEditorMdiForm(((CustomEvent)controlEventNode.Tag).CustomerControlEvent,
                                (CustomEvent)controlEventNode.Tag,
                                ControlPanelType.ControlEventPanel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加界面组件的响应
        /// </summary>
        private void addInDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the clicked list node and its counterpart in the structure tree are passed, so
            // the new event can be added to both trees.
            AddNewInDialog((CustomTreeNode)this.xmlTreeView.SelectedNode, ((CustomTreeNode)this.xmlTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }
        /// <summary>
        /// 添加新的界面组件
        /// </summary>
        /// <param name="inEventListNode"></param>
        /// <param name="inEventListNode_Structure"></param>
        public void AddNewInDialog(CustomTreeNode inEventListNode, CustomTreeNode inEventListNode_Structure)
        {
            // The dialog builds the new control event in CreateNewControlEvent before it is shown.
            // The dialog is disposed on failure, on OK and on cancel.
            NewAddInEventDialog nAddInDialog = new NewAddInEventDialog();
            //初始化添加新界面
            if (!nAddInDialog.CreateNewControlEvent())
            {
                MessageBox.Show("初始化添加新InEvent失败!", "添加新InEvent", MessageBoxButtons.OK, MessageBoxIcon.Information);
                nAddInDialog.Dispose();
                return;
            }

            if (nAddInDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The event is attached and registered before key names are set over its tree
                // node.
                this.AddNewInEvent(inEventListNode, inEventListNode_Structure, nAddInDialog.ControlEvent);
                Tools.TraverseAndSetKeyName(nAddInDialog.ControlEvent.ObjectTreeNode);
            }
            nAddInDialog.Dispose();
        }
        private void AddNewInEvent(CustomTreeNode inEventListNode, CustomTreeNode inEventListNode_Structure, CustomEvent customEvent)
        {
            // The list node's parent must be a Sub-level CustomTreeNode whose XML contains an
            // "InEventList" child; the new event is appended there.
            CustomTreeNode subNode = (CustomTreeNode)inEventListNode.Parent;
            XmlNode subNodeInEventListXmlNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(subNode.XmlObject.ObjectXmlNode, "InEventList");
            // The XML node is attached first, and then the tree nodes, so the XML document holds
            // the event before LoadXml runs below.
            subNodeInEventListXmlNode.AppendChild(customEvent.ObjectXmlNode);
            inEventListNode.Nodes.Add(customEvent.ObjectTreeNode);
            inEventListNode_Structure.Nodes.Add(customEvent.ObjectTreeNode_Structure);
            // The workspace ID comes from walking the tree from the list node, not from the event
            // itself.
            string workSpaceID = Tools.GetNodeBelongWorkSpaceID(inEventListNode);
            // Dictionary.Add throws when the event name already exists in this workspace's list.
            // The workspace must also already have an entry, or the indexer throws.
            XmlHandler.GetInstance4XML().InEventList[workSpaceID].Add(customEvent.Name, customEvent);
            // The XML editor is reloaded after the registries are updated, and then the new event
            // opens straight away in its editor.
            m_xmlEditorControl.LoadXml();
            MainForm.Instance.LoadControlsEditorMdiForm(null, customEvent, ControlPanelType.InEventDialog);
        }


        /// <summary>
        /// 编辑响应界面事件的响应
        /// </summary>
        private void editOutEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditOutEvent();
        }
        /// <summary>
        /// 编辑响应界面事件
        /// </summary>
        public void EditOutEvent()
        {
            // This method makes no change itself. On OK it only reloads the XML editor text, and
            // the dialog is disposed either way.
            NewEditOutEventListDialog nOEListDialog = new NewEditOutEventListDialog();
            if (nOEListDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_xmlEditorControl.LoadXml();
            }
            nOEListDialog.Dispose();
        }
        /// <summary>
        /// 添加控件面板的响应
        /// </summary>
        private void addControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with in-events, the selected node must be a CustomTreeNode, because both casts
            // here throw otherwise.
            AddControlPanelEvent((CustomTreeNode)this.xmlTreeView.SelectedNode, ((CustomTreeNode)this.xmlTreeView.SelectedNode).XmlTreeViewNode4Structure);
        }
        /// <summary>
        /// 添加新的控件面板
        /// </summary>
        /// <param name="controlEventListNode"></param>
        /// <param name="controlEventListNode_Structure"></param>
        public void AddControlPanelEvent(CustomTreeNode controlEventListNode, CustomTreeNode controlEventListNode_Structure)
        {
            // This follows the same sequence as AddNewInDialog: initialise, show, attach on OK,
            // then set key names.
            NewAddControlEventDialog nAddCtrlDialog = new NewAddControlEventDialog();
            if (!nAddCtrlDialog.CreateNewControlEvent())
            {
                MessageBox.Show("初始化添加新ControlEvent失败!", "添加新ControlEvent", MessageBoxButtons.OK, MessageBoxIcon.Information);
                nAddCtrlDialog.Close();
                return;
            }

            if (nAddCtrlDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.AddNewControlEvent(controlEventListNode, controlEventListNode_Structure, nAddCtrlDialog.ControlEvent);
                Tools.TraverseAndSetKeyName(nAddCtrlDialog.ControlEvent.ObjectTreeNode);
            }

            // The dialog is disposed after both OK and cancel. The failure path above closes it
            // instead.
            nAddCtrlDialog.Dispose();
        }
        private void AddNewControlEvent(CustomTreeNode controlEventListNode, CustomTreeNode controlEventListNode_Structure, CustomEvent customEvent)
        {
            // The node's parent is taken as the Sub node, and its XML must contain a
            // "ControlEventList" child to receive the event.
            CustomTreeNode subNode = (CustomTreeNode)controlEventListNode.Parent;
            XmlNode subNodeInEventListXmlNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(subNode.XmlObject.ObjectXmlNode, "ControlEventList");
            subNodeInEventListXmlNode.AppendChild(customEvent.ObjectXmlNode);
            controlEventListNode.Nodes.Add(customEvent.ObjectTreeNode);
            controlEventListNode_Structure.Nodes.Add(customEvent.ObjectTreeNode_Structure);
            // As for in-events, the owning workspace ID is found by walking up from the list node.
            string workSpaceID = Tools.GetNodeBelongWorkSpaceID(controlEventListNode);
            // Dictionary.Add throws when the control event name already exists in this workspace's
            // list. The workspace must already have an entry.
            XmlHandler.GetInstance4XML().ControlEventList[workSpaceID].Add(customEvent.Name, customEvent);
            m_xmlEditorControl.LoadXml();
            // The new event opens in the control event panel once the XML editor has reloaded.
            MainForm.Instance.LoadControlsEditorMdiForm(null, customEvent, ControlPanelType.ControlEventPanel);
        }
        /// <summary>
        /// 添加样式的响应
        /// </summary>
        private void addStyleToolStripmenuItem_Click(object sender, EventArgs e)
        {
            AddNewStyle();
        }
        /// <summary>
        /// 添加新的样式
        /// </summary>
        public void AddNewStyle()
        {
            // CreateNewStyle builds the style before the dialog is shown, and a failure shows a
            // message and adds nothing.
            NewAddStyleDialog nAddStyle = new NewAddStyleDialog();
            if (!nAddStyle.CreateNewStyle())
            {
                MessageBox.Show("初始化添加新Style失败!", "添加新Style", MessageBoxButtons.OK, MessageBoxIcon.Information);
                nAddStyle.Close();
                return;
            }

            if (nAddStyle.ShowDialog(this) == DialogResult.OK)
            {
                // The overload that takes a CustomerStyle does the attaching, and only on OK.
                this.AddNewStyle(nAddStyle.CustomerStyle);
            }

            nAddStyle.Dispose();
        }
        private void AddNewStyle(CustomerStyle customerStyle)
        {
            // Styles go into XmlHandler's single style list rather than under the clicked node, so
            // every "styleList" node adds to the same list.
            XmlHandler.GetInstance4XML().StyleListNode.AppendChild(customerStyle.ObjectXmlNode);
            XmlHandler.GetInstance4XML().StyleListTreeNode.Nodes.Add(customerStyle.ObjectTreeNode);
            XmlHandler.GetInstance4XML().StyleListTreeNode_Structure.Nodes.Add(customerStyle.ObjectTreeNode_Structure);
            // Dictionary.Add throws on a duplicate style name. By this point the style has already
            // been appended to the XML and both trees.
            XmlHandler.GetInstance4XML().StyleList.Add(customerStyle.Name, customerStyle);
            m_xmlEditorControl.LoadXml();
        }

        /// <summary>
        /// 添加标签控件的响应
        /// </summary>
        private void addTabControltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AddNewTabControl casts the node to CustomTreeNode in the lay check and reads its Tag
            // as a Sub.
            AddNewTabControl(this.xmlTreeView.SelectedNode);
        }
        /// <summary>
        /// 添加新的标签控件
        /// </summary>
        /// <param name="currentNode"></param>
        public void AddNewTabControl(TreeNode currentNode)
        {
            // Like AddNewLay, this stops when a lay already exists. The node's Tag must be a Sub.
            if (Tools.ChkLayExist((CustomTreeNode)currentNode))
            {
                return;
            }
            NewAddTabControlDialog nAddTabControl = new NewAddTabControlDialog();
            nAddTabControl.Sub = (Sub)currentNode.Tag;
            // InitTabControl runs against the Sub before the dialog is shown. If it fails, the
            // dialog is closed and no change is made.
            if (!nAddTabControl.InitTabControl())
            {
                MessageBox.Show("初始化添加新TabControl失败!", "添加新TabControl", MessageBoxButtons.OK, MessageBoxIcon.Information);
                nAddTabControl.Close();
                return;
            }
            if (nAddTabControl.ShowDialog(this) == DialogResult.OK)
            {
                // The order is: reload the XML text, rebuild the Sub in the layout view, then
                // assign key names over the Sub's subtree.
                m_xmlEditorControl.LoadXml();
                //在布局界面中动态重新加载界面
                m_xmlEditorControl.sMMainFormControl.ReLoadSub(nAddTabControl.Sub.WorkSpaceOrFormID, nAddTabControl.Sub);
                Tools.TraverseAndSetKeyName(nAddTabControl.Sub.ObjectTreeNode);
            }
            nAddTabControl.Dispose();
        }
        /// <summary>
        /// 编辑Lua脚本事件的响应,多个界面都用同一个LUA脚本
        /// </summary>
        private void editLuaScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new Lua form is created on every click and not stored here apart from the luaForm
            // reference below, so each click opens another window.
            LuaMainForm tableEventScript = new LuaMainForm(ProgramLanguage.Lua);
            // Saving in the Lua form is handled by MainForm's Lua save handler, not by this
            // control.
            tableEventScript.SaveChangeEvent += new EventHandler(MainForm.Instance.luaEditorMdiForm_SaveChange);
            // The workspace part is found from the selected node. In the "LuaScript" case its
            // LuaScript is read straight away.
            WorkSpacePart currentWorkSpacePartLua = XmlHandler.GetInstance4XML().GetWorkSpacePartFromTreeNode(this.xmlTreeView.SelectedNode);
            tableEventScript.CurrentWorkSpacePart = currentWorkSpacePartLua;
            // The stored script is passed only for the "LuaScript" node. "BgLuaScript" starts from
            // the editor's own text, and the second argument to InitScript tells the two cases
            // apart.
            if (this.xmlTreeView.SelectedNode.Text.ToLower() == "luascript")
            {
                // A null LuaScript is passed as an empty string.
                tableEventScript.OrignalLuaText = currentWorkSpacePartLua.LuaScript == null ? string.Empty : currentWorkSpacePartLua.LuaScript;
            }
            // The caret position of the XML editor is recorded before the Lua form opens, so it
            // can be restored later.
            MainForm.Instance.CurrentXmlEditorControl.Pos = MainForm.Instance.CurrentXmlEditorControl.scintilla.NativeInterface.GetCurrentPos();
            // The first argument is always 0. The second is true only for the "LuaScript" node,
            // which is the only case that gets OrignalLuaText.
            tableEventScript.InitScript(0, this.xmlTreeView.SelectedNode.Text.ToLower() == "luascript");

            // The current XML editor keeps a reference to the newly opened Lua form.
            MainForm.Instance.CurrentXmlEditorControl.luaForm = tableEventScript;
            // Both flags are cleared so that opening the script is not counted as an edit in the
            // XML editor or in the Lua form.
            MainForm.Instance.CurrentXmlEditorControl.IsUserManulChangeText = false;
            tableEventScript.SetModify(false);
            // Show with an owner keeps the Lua window above this control's form without making it
            // modal.
            tableEventScript.Show(this);
        }

        /// <summary>
        /// 窗口显示后,记录日志
        /// </summary>
        private void XmlTreeViewMdiForm_Shown(object sender, EventArgs e)
        {
            log.Info("Form Shown!");
        }
        /// <summary>
        /// 窗口关闭后,记录日志
        /// </summary>
        private void XmlTreeViewMdiForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("Form Closed!");
        }

        #endregion

        #region tree
        /// <summary>
        /// 树中结点选择发生变化时，显示结点对应的属性
        /// </summary>
        private void xmlTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every selection change goes through OnSelectTreeNode, as do left clicks from the
            // mouse-click handler.
            this.OnSelectTreeNode(e.Node);
        }

        /// <summary>
        /// 树中选择树结点
        /// </summary>
        public void OnSelectTreeNode(TreeNode currentNode)
        {
            //是生成的表格布局
            BaseControl baseControl = this;

            // The table lookup runs before the null check on XmlObject, so a Table tag still
            // decides the owner even when the grid is then cleared.
            Table table = currentNode.Tag as Table;
            if (table != null)
            {
                string tableName = table.Name == null ? String.Empty : table.Name;
                // When the table already has an open editor, that editor becomes the property
                // grid's owner and its NewTable is shown instead of the tree's object.
                if (MainForm.Instance.TableEditorControlDic.ContainsKey(table.ObjectXmlNode))
                {
                    // TableEditorControlDic is keyed by the table's XmlNode. EditTable fills it,
                    // which is how an open table editor is found here.
                    baseControl = MainForm.Instance.TableEditorControlDic[table.ObjectXmlNode];
                }
            }

            //显示属性
            if (currentNode is CustomTreeNode && ((CustomTreeNode)currentNode).XmlObject != null)
            {
                // From here on the grid is loaded only for CustomTreeNodes that carry an
                // XmlObject.
                IXmlObject xmlObject = ((CustomTreeNode)currentNode).XmlObject;

                //如果当前属性表对象已经是所关联对象,则退出
                if (xmlObject.Equals(MainForm.propertyGridControl.GetSelectedObject()))
                {
                    // Equals compares against the grid's current object, so clicking the same node
                    // again leaves the grid and its read-only settings untouched.
                    return;
                }

                //有些属性不能进行编辑
                if (xmlObject is WorkSpacePart)
                {
                    ((WorkSpacePart)xmlObject).SetAttributesReadOnly(true);
                }
                else if (xmlObject is Sub)
                {
                    ((Sub)xmlObject).SetAttributesReadOnly(true);
                }
                else if (xmlObject is SplitterWnd)
                {
                    ((SplitterWnd)xmlObject).SetAttributesReadOnly(true);
                }
                else if (xmlObject is CustomEvent)
                {
                    ((CustomEvent)xmlObject).SetAttributesReadOnly(true);
                }
                else if (xmlObject is SpecialInEvent)
                {
                }
                else if (xmlObject is FormInfo)
                {
                    // This branch is only reached when the object is not a WorkSpacePart, because
                    // that type is tested first above. The inner check never succeeds here.
                    if (xmlObject is WorkSpacePart)
                    {
                        ((WorkSpacePart)xmlObject).SetAttributesReadOnly(true);
                    }
                    ((FormInfo)xmlObject).SetAttributesReadOnly(true);
                }
                // This is a reference comparison, and it still holds only when no open table
                // editor was found above.
                if (baseControl == this)
                {
                    //显示属性表
                    MainForm.propertyGridControl.LoadObject(xmlObject, this);
                }
                else
                {
                    // When a table editor owns the selection, the grid shows that editor's
                    // NewTable, and the editor is passed as the owner instead of this panel.
                    MainForm.propertyGridControl.LoadObject(((TableEditorControl)baseControl).NewTable, baseControl);
                }
            }
            else
            {
                // Nodes without an XmlObject clear the grid, while keeping the table editor as
                // owner when one was found.
                if (baseControl == this)
                {
                    //显示属性表
                    MainForm.propertyGridControl.LoadObject(null, this);
                }
                else
                {
                    MainForm.propertyGridControl.LoadObject(null, baseControl);
                }
            }
        }

        #endregion

        /// <summary>
        /// 加载XML树形结构
        /// </summary>
        public void LoadTreeNode()
        {
            // The nodes are not cleared here, because ReSet does that. Calling this twice without
            // ReSet would leave two roots, and only the first would get images.
            this.xmlTreeView.Nodes.Add(XmlHandler.GetInstance4XML().mainTreeNode);
            // Images are assigned recursively from the single root that was just added.
            this.SetNodeImage(this.xmlTreeView.Nodes[0]);
            // Only the root is expanded; its descendants keep their own expanded state.
            XmlHandler.GetInstance4XML().mainTreeNode.Expand();
        }
        /// <summary>
        /// 设置节点选中和没选中的图标
        /// </summary>
        public void SetNodeImage(TreeNode parentNode)
        {
            // The null guard covers a null argument. Recursion ends at leaves because their Nodes
            // collection is empty.
            if (parentNode == null)
            {
                return;
            }
            // The returned index is ignored. A node that matches no rule keeps whatever ImageIndex
            // it had before.
            GetNodeImageIndex(parentNode);
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                // The recursion goes depth-first through every descendant, one call per node.
                this.SetNodeImage(childNode);
            }
        }
        /// <summary>
        /// 重置:释放并清空树节点
        /// </summary>
        public override void ReSet()
        {
            // The base reset runs before the tree is emptied.
            base.ReSet();
            // Only the first root's subtree is disposed before Clear, because LoadTreeNode only
            // ever adds one root.
            if (this.xmlTreeView.Nodes.Count > 0)
            {
                Tools.TraverseAndDispose(this.xmlTreeView.Nodes[0]);
            }
            // Clear removes every root, including any that were not disposed above.
            this.xmlTreeView.Nodes.Clear();
        }
        /// <summary>
        /// 通过ID从XML树中查询XML树中相应的节点
        /// </summary>
        /// <param name="treeNode"></param>
        public void SearchXmlNode(TreeNode treeNode)
        {
            // The editor looks up the node's text position itself. Selecting its tab page
            // afterwards brings the XML view to the front.
            m_xmlEditorControl.SearchNode(treeNode);
            m_xmlEditorControl.TabPage.Selected = true;
        }
        /// <summary>
        /// 当窗体属性发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public override void OnPropertyChanged(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // The factory is replaced whenever it is not a PropertyChangedCommandFactory, so
            // property edits always create property-change commands.
            if (commandFactory == null || !(commandFactory is PropertyChangedCommandFactory))
            {
                // The fully qualified name is used for the factory type; either way an existing
                // property factory is reused instead of being rebuilt.
                commandFactory = new ZentaTix.Admin.Windows.Module.UserDesign.Factories.PropertyChangedCommandFactory();
            }

            // The command is built from the grid's sender and change arguments and then run
            // through the inherited handler.
            commandHandler.Command = commandFactory.Create(sender, e);
            commandHandler.Execute();
            // NeedReLoad marks the XML editor so it rebuilds its text after a property change.
            MainForm.Instance.xmlEditorControl.NeedReLoad = true;
        }

        /// <summary>
        /// 撤消
        /// </summary>
        protected override void tsmiUndo_Click(object sender, EventArgs e)
        {         
            // The base undo runs first and the flag is cleared afterwards, so the base handler
            // sees the panel's state as it was before.
            base.tsmiUndo_Click(sender, e);
            // Undo and redo clear the modified flag on this panel; the XML editor keeps its own
            // state.
            IsModified = false;
        }

        /// <summary>
        /// 重做
        /// </summary>
        protected override void tsmiRedo_Click(object sender, EventArgs e)
        {
            // Redo follows the same order as undo: the base handler first, then the modified flag
            // is cleared.
            base.tsmiRedo_Click(sender, e);
            IsModified = false;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public override void OnSave(object sender, EventArgs e)
        {
            // Saving is handed entirely to the XML editor, with the editor passed as the sender.
            m_xmlEditorControl.OnSave(m_xmlEditorControl, null);
        }

        /// <summary>
        /// 判断按键类型
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Z))//回退（ctrl+z）
            {
                // The null arguments are accepted because these handlers are called directly here,
                // not from menu clicks.
                tsmiUndo_Click(null, null);
            }
            else if (keyData == (Keys.Control | Keys.Y))//重做（ctrl+y）
            {
                tsmiRedo_Click(null, null);
            }
            else if (keyData == (Keys.Control | Keys.S))
            {
                // Ctrl+S calls the inherited save menu handler.
                tsmiSave_Click(null, null);
            }

            // The shortcuts do not consume the key, so the base handler still sees Ctrl+Z, Ctrl+Y
            // and Ctrl+S.
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// 点击进行窗口的编辑
        /// </summary>
        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // EditTable casts the node's Tag to Table and its parent's Tag to Lay, which is why
            // the menu item shows only for "table" under "lay".
            EditTable(this.xmlTreeView.SelectedNode);
        }

        /// <summary>
        /// 点击该节点的编辑按钮
        /// </summary>
        public void EditTable(TreeNode currentNode)
        {
            // A root node, or a node whose Tag is not a Table, throws here. Callers must pass a
            // table node that sits under a lay node.
            Table table = (Table)currentNode.Tag;
            Lay lay = (Lay)currentNode.Parent.Tag;

            String tableName = table.Name == null ? String.Empty : table.Name;
            // An existing editor is only reused while it still has a TabPage; when it has none, a
            // new editor replaces the dictionary entry.
            if (MainForm.Instance.TableEditorControlDic.ContainsKey(table.ObjectXmlNode) &&
                MainForm.Instance.TableEditorControlDic[table.ObjectXmlNode].TabPage != null)
            {
                // Selecting the existing tab brings the open editor forward, and nothing new is
                // created.
                MainForm.Instance.TableEditorControlDic[table.ObjectXmlNode].TabPage.Selected = true;
                return;
            }

            TableEditorControl tableEditor = new TableEditorControl();
            //添加操作数据表格

            tableEditor.smMainFormControl = this.m_xmlEditorControl.sMMainFormControl;
            // The editor is registered under the table's XmlNode before it is loaded, so
            // OnSelectTreeNode can find it and route the property grid to it.
            MainForm.Instance.TableEditorControlDic[table.ObjectXmlNode] = tableEditor;
            // The editor is named after the table, and a null table name becomes an empty string.
            tableEditor.Name = tableName;
            // The table name is appended to the editor's default tab text; for a table named "t1"
            // the tab text ends in "-t1".
            tableEditor.TabText = tableEditor.TabText + "-" + tableName;
            // The editor is linked to the table's grid control, and it is loaded from the lay
            // rather than from the table.
            tableEditor.ParentTable = table.DataGridViewControl;
            tableEditor.LoadTable(lay);

            // Saving in the table editor is reported to MainForm's table save handler.
            tableEditor.SaveChange += new SaveChangeEventHandle(MainForm.Instance.tableEditorMdiForm_SaveChange);
            // The tab is added last, after the editor is registered, loaded and wired.
            MainForm.Instance.AddContantToTabControl(tableEditor);
        }

        /// <summary>
        /// 点击编辑树控件的响应
        /// </summary>
        private void editTreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EidtTree(this.xmlTreeView.SelectedNode);
        }

        /// <summary>
        /// 点击该节点的编辑树控件按钮
        /// </summary>
        public void EidtTree(TreeNode currentNode)
        {
            // This cast mirrors EditTable: the Tag must be a CustomTree and the parent's Tag must
            // be a Lay.
            CustomTree customTree = (CustomTree)currentNode.Tag;
            Lay lay = (Lay)currentNode.Parent.Tag;

            string customTreeName = customTree.Name == null ? String.Empty : customTree.Name;
            // Here the key is the lay's XmlNode, not the tree's own node, so there is one tree
            // editor per lay.
            if (MainForm.Instance.TreeEditorControlDic.ContainsKey(lay.ObjectXmlNode) &&
                MainForm.Instance.TreeEditorControlDic[lay.ObjectXmlNode].TabPage != null)
            {
                MainForm.Instance.TreeEditorControlDic[lay.ObjectXmlNode].TabPage.Selected = true;
                return;
            }

            TreeEditorControl treeEditorControl = new TreeEditorControl();
            // Keyed by the lay's XmlNode, like the check above and the design view's
            // MainForm.LoadTreeEditorForm, so either finds an editor the other opened.
            MainForm.Instance.TreeEditorControlDic[lay.ObjectXmlNode] = treeEditorControl;
            treeEditorControl.Name = customTreeName;
            // As with tables, the tree's name, or an empty string, is appended to the default tab
            // text after "-".
            treeEditorControl.TabText = treeEditorControl.TabText + "-" + customTreeName;
            // Its save refreshes the tree of the design view, as the design view's own menu hands it on.
            treeEditorControl.ParentTree = lay.SubNode.DTSTreeControl;
            // The editor is loaded from the lay, and its save is reported to MainForm's tree
            // editor handler.
            treeEditorControl.LoadTree(lay);
            treeEditorControl.SaveChange += new SaveChangeEventHandle(MainForm.Instance.TreeEditorForm_SaveChange);
            MainForm.Instance.AddContantToTabControl(treeEditorControl);
        }
        /// <summary>
        /// 点击进行XML文本定位的响应
        /// </summary>
        private void GotoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This does the same as a left double-click on the node.
            this.SearchXmlNode(this.xmlTreeView.SelectedNode);
        }
        /// <summary>
        /// 点击进行切换到当前WorkSpace的响应
        /// </summary>
        private void SwitchToCurrentWorkSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu shows this item only for workspace nodes, so the node text is expected to
            // carry the workspace ID in parentheses.
            SwitchToCurrentWorkSpace(this.xmlTreeView.SelectedNode);
        }
        /// <summary>
        /// 点击该节点的切换到当前WorkSpace的按钮
        /// </summary>
        public void SwitchToCurrentWorkSpace(TreeNode currentNode)
        {
            // The workspace ID is taken from the text between the first "(" and the first ")". For
            // example, "WorkSpace(ws1)" gives "ws1". A node with "(" but no ")" after it would
            // make Substring throw.
            if (currentNode.Text.IndexOf("(") < 0)
            {
                return;
            }

            string textNode = currentNode.Text.Substring(currentNode.Text.IndexOf("(") + 1, currentNode.Text.IndexOf(")") - currentNode.Text.IndexOf("(") - 1);
            // The ID is compared exactly, including case, against each registered workspace part.
            foreach (WorkSpacePart workSpacePart in XmlHandler.GetInstance4XML().WorkSpacePartDic.Values)
            {
                if (textNode == workSpacePart.WorkSpaceID)
                {
                    // Switching to the workspace that is already current returns early, so the UI
                    // is not cleared and reloaded for no reason.
                    if (XmlHandler.GetInstance4XML().CurrentWorkSpaceID == workSpacePart.WorkSpaceID)
                    {
                        return;
                    }

                    // CurrentWorkSpaceID is updated before ClearUI and Reload run.
                    XmlHandler.GetInstance4XML().CurrentWorkSpaceID = workSpacePart.WorkSpaceID;
                    // The UI is cleared before Reload so controls from the previous workspace do
                    // not remain in the layout view.
                    this.m_xmlEditorControl.sMMainFormControl.ClearUI();

                    this.m_xmlEditorControl.sMMainFormControl.Reload();
                    // The layout view's tab is brought to the front, and break stops the loop
                    // after the first matching workspace.
                    this.m_xmlEditorControl.sMMainFormControl.TabPage.Selected = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 设置树节点中的各个图标类型
        /// </summary>
        public int GetNodeImageIndex(TreeNode node)
        {
            // The first matching rule wins and returns its index. For example, "event" under
            // "ineventlist" gets 9, while "event" under "controleventlist" gets 10.
            if (node.Text.ToLower() == "AllWorkSpace".ToLower())
            {
                node.ImageIndex = 1;
                // Workspaces are the only nodes with different images: the closed image at index
                // 1, and the open-workspace image at index 13 when selected.
                node.SelectedImageIndex = 13;
                return 1;
            }
            if (node.Text.ToLower() == "WorkSpace".ToLower())
            {
                node.ImageIndex = 1;
                node.SelectedImageIndex = 13;
                return 1;
            }
            if (node.Text.ToLower() == "SplitterWndFrames".ToLower())
            {
                // For every other rule, the selected image is the same as the normal one.
                node.ImageIndex = 2;
                node.SelectedImageIndex = node.ImageIndex;
                return 2;
            }
            // Matching is case-insensitive on the full node text, so "Sub" and "SplitterWnd" share
            // image 3. Text that is decorated, such as "Sub(x)", matches none of these rules and
            // returns -1.
            if (node.Text.ToLower() == "Sub".ToLower() || node.Text.ToLower() == "SplitterWnd".ToLower())
            {
                node.ImageIndex = 3;
                node.SelectedImageIndex = node.ImageIndex;
                return 3;
            }
            if (node.Text.ToLower() == "lay")
            {
                node.ImageIndex = 4;
                node.SelectedImageIndex = node.ImageIndex;
                return 4;
            }
            if (node.Text.ToLower() == "table")
            {
                node.ImageIndex = 5;
                node.SelectedImageIndex = node.ImageIndex;
                return 5;
            }
            if (node.Text.ToLower() == "grah" || node.Text.ToLower() == "graph")
            {
                node.ImageIndex = 6;
                node.SelectedImageIndex = node.ImageIndex;
                return 6;
            }
            if (node.Text.ToLower() == "tabcontrol")
            {
                node.ImageIndex = 7;
                node.SelectedImageIndex = node.ImageIndex;
                return 7;
            }
            if (node.Text.ToLower() == "report")
            {
                node.ImageIndex = 8;
                node.SelectedImageIndex = node.ImageIndex;
                return 8;
            }
            // The node's parent is read without a null check, so a root node whose text is "event"
            // would throw here. The rule assumes event nodes always sit under a list node.
            if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "ineventlist")
            {
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            // "inevent" needs no particular parent, unlike the "event" rules around it.
            if (node.Text.ToLower() == "inevent")
            {
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "guieventlist")
            {
                node.ImageIndex = 9;
                node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            if (node.Text.ToLower() == "event" && node.Parent.Text.ToLower() == "controleventlist")
            {
                node.ImageIndex = 10;
                node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }
            // Control event objects share index 10 with control events.
            if (node.Text.ToLower() == "ControlEventObject".ToLower())
            {
                node.ImageIndex = 10;
                node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }

            if (node.Text.ToLower() == "form")
            {
                node.ImageIndex = 11;
                node.SelectedImageIndex = node.ImageIndex;
                return 11;
            }
            // The three list containers share index 12.
            if (node.Text.ToLower() == "ineventlist" || node.Text.ToLower() == "controleventlist" || node.Text.ToLower() == "guieventlist")
            {
                node.ImageIndex = 12;
                node.SelectedImageIndex = node.ImageIndex;
                return 12;
            }
            // -1 means no rule matched. The node's image indexes are left unchanged in that case.
            return -1;
        }

        private void xmlTreeView_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        private void EditTabControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // EditTabControl reads the selected node's Tag as a CustomTabControl.
            EditTabControl(this.xmlTreeView.SelectedNode);
        }

        public void EditTabControl(TreeNode currentNode)
        {
            // A null Tag ends the call. A non-null Tag of another type throws InvalidCastException
            // at this cast.
            CustomTabControl ct = (CustomTabControl)currentNode.Tag;
            if (ct == null)
            {
                return;
            }

            XmlNode xmlNode = ct.ObjectXmlNode;
            string tabControlName = ct.Name;
            // Each TabControl XmlNode has at most one editor. Add would throw on a duplicate key,
            // which is why the ContainsKey check must come first.
            if (MainForm.Instance.tabControlEditorControlDic.ContainsKey(xmlNode))
            {
                // An open editor for this TabControl is brought forward, and nothing else happens.
                MainForm.Instance.tabControlEditorControlDic[xmlNode].TabPage.Selected = true;
                return;
            }

            TabControlEditorControl tabControlEditorControl = new TabControlEditorControl();
            tabControlEditorControl.Name = ct.Name;
            tabControlEditorControl.TabText = tabControlEditorControl.TabText + "-" + ct.Name;
            tabControlEditorControl.SaveChange += new SaveChangeEventHandle(MainForm.Instance.tabControlEditor_SaveChange);
            // The editor is given the TabControl object both as SendTabControl and through
            // InitTabControl before it is shown.
            tabControlEditorControl.SendTabControl = ct;
            tabControlEditorControl.InitTabControl(ct);
            // The property grid is loaded with the TabControl, with the new editor as its owner,
            // before the tab is added.
            MainForm.propertyGridControl.LoadObject(ct, tabControlEditorControl);
            // The editor is registered before its tab is added, so a second request finds it
            // through the check above.
            MainForm.Instance.tabControlEditorControlDic.Add(xmlNode, tabControlEditorControl);
            MainForm.Instance.AddContantToTabControl(tabControlEditorControl);
        }
    
        public void EditGraph(TreeNode selectedNode)
        {
            // The Sub is found two levels up, at graph → lay → sub, so the graph node must sit
            // under a lay that sits under a Sub node.
            Sub selectedSubNode=(Sub)selectedNode.Parent.Parent.Tag;
            // The key is the workspace or form ID and the SubID joined by ".". For example, "ws1"
            // and "s2" give "ws1.s2", so there is one graph editor per Sub.
            string Key = string.Concat(new string[]{selectedSubNode.WorkSpaceOrFormID,".",selectedSubNode.SubID});
            if (MainForm.Instance.GraphEditorControlDic.ContainsKey(Key))
            {
                MainForm.Instance.GraphEditorControlDic[Key].TabPage.Selected = true;
                return;
            }
            // The graph editor shares the layout control of the XML editor, and it is initialised
            // from the Sub rather than the graph node.
            GraphEditorControl graphCtrl = new GraphEditorControl();
            graphCtrl.smMainFormControl = m_xmlEditorControl.sMMainFormControl;
            graphCtrl.InitGraph(selectedSubNode);
            // The editor's name is the key itself, so for "ws1.s2" the tab text ends in "-ws1.s2".
            graphCtrl.Name = Key;
            graphCtrl.TabText = (graphCtrl.TabText + "-") + graphCtrl.Name;
            graphCtrl.SaveChange += new SaveChangeEventHandle(MainForm.Instance.graphEditor_SaveChange);
            // Add would throw on a duplicate key, but the ContainsKey check above returns first
            // for any open graph editor of this Sub.
            MainForm.Instance.GraphEditorControlDic.Add(Key, graphCtrl);
            MainForm.Instance.AddContantToTabControl(graphCtrl);
        }
        private void editGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.xmlTreeView.SelectedNode;
            // EditGraph walks two parents up from this node, so the menu shows the item only for a
            // graph under a lay.
            EditGraph(selectedNode);
        }
        /// <summary>
        /// 更新树上的对每个其上对象设置键值
        /// </summary>
        public void SetXMLObjKeyFieldValue()
        {
            // BeginUpdate on both trees stops them redrawing for each node while key names are
            // set. Each call is paired with EndUpdate below.
            this.xmlTreeView.BeginUpdate();
            // The structure tree is reached through MainForm's static field, because
            // TraverseAndSetKeyName may update it as well.
            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.BeginUpdate();

            if (this.xmlTreeView.Nodes.Count > 0)
            {
                // Only the first root is traversed, which matches the single root that
                // LoadTreeNode adds.
                Tools.TraverseAndSetKeyName(this.xmlTreeView.Nodes[0]);
            }

            this.xmlTreeView.EndUpdate();
            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.EndUpdate();
        }

        private void GenUriStrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A plain TreeNode selection does nothing; only CustomTreeNodes can produce a URI.
            if (this.xmlTreeView.SelectedNode is CustomTreeNode)
            {
                OpenLDGenUriStringDialog((CustomTreeNode)this.xmlTreeView.SelectedNode);
            }
        }
        /// <summary>
        /// 打开访问LD的路径字符串生成器
        /// </summary>
        public void OpenLDGenUriStringDialog(CustomTreeNode layNode)
        {
            // The URI is computed from the clicked node before the dialog is created or activated.
            string strUri = Tools.GetLDUriString(layNode);

            // A single URI dialog is reused; a new one is created only when none exists or the old
            // one was disposed. Its URI is refreshed each time.
            if (m_GenLDUriStringDialog == null || m_GenLDUriStringDialog.IsDisposed)
            {
                m_GenLDUriStringDialog = new GenLDUriStringDialog();
                // A new dialog is shown modeless and without an owner.
                m_GenLDUriStringDialog.Show();
            }
            else
            {
                // An existing dialog is brought to the front instead of being recreated, so it
                // keeps its window position.
                m_GenLDUriStringDialog.Activate();
            }

            // The URI is set after the dialog is shown or activated, so both paths display the new
            // value.
            m_GenLDUriStringDialog.SetLDUri(strUri);
        }

        /// <summary>
        /// 选择的节点的生成URI菜单项是否可见
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool GetGenUriStrVisible(TreeNode treeNode)
        {
            // A null node hides the item rather than throwing.
            if (treeNode == null)
            {
                return false;
            }
            // For example, "Graph" and "Table" show the item, while "Lay" and "Tree" do not. The
            // comparisons ignore case.
            string OriNodeText = Tools.GetOriNodeText(treeNode.Text);
            if (OriNodeText.ToLower() == "WorkSpace".ToLower() ||
                OriNodeText.ToLower() == "Form".ToLower() ||
                OriNodeText.ToLower() == "Sub".ToLower() ||
                OriNodeText.ToLower() == "Table".ToLower() ||
                OriNodeText.ToLower() == "ControlEventObject".ToLower() ||
                OriNodeText.ToLower() == "Graph".ToLower())
            {
                return true;
            }
            return false;
        }

    }
}
