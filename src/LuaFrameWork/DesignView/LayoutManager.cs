/*
 * Builds the design-time view of a layout by filling each Sub's CustomPanel with controls. InitLay
 * pairs panels with Sub records, and LoadSub builds an optional tab control plus one control per
 * Lay, chosen by Lay.GraphOrTable. Graph lays are merged into one ChartGraphObj with a toolstrip.
 * Nested form lays recurse through InitFrameWind and InitLay while the base-class formSubInfo is
 * swapped and then restored. One shared context menu is attached to the built controls; its
 * Opening handler shows only the item for the clicked control's type, and each item opens an
 * editor in MainForm unless ChkIsOpenEditorForm finds one already open. Mouse-move handlers track
 * the current WorkSpacePanel, and Reset disposes panels and the menu, which LoadSub re-creates
 * when it finds it disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using StrategyStudio.Common;
using UserDesign.SMGui.Common;
using System.Reflection;
using Crownwood.DotNetMagic.Docking;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Xml;
using System.Windows;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using StrategyStudio.MainForms;

using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry;
using DesignView.CustomControls;

namespace DesignView
{
    /// <summary>
    /// Turns parsed layout records (FormSubInfo, Sub, Lay) into live controls and routes designer
    /// mouse and menu actions on them to the editor forms of MainForm.Instance.
    /// </summary>
    public class LayoutManager : DesignView.Common.BaseLayoutManager
    {       
        #region 字段定义

        /// <summary>
        /// 画布右键菜单
        /// </summary>
        private ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// 表格编辑菜单项
        /// </summary>
        private ToolStripMenuItem tableEditToolStripMenuItem;

        /// <summary>
        /// TabControl编辑菜单项
        /// </summary>
        private ToolStripMenuItem tabControlEditorToolStripMenuItem;

        /// <summary>
        /// 按钮编辑菜单项
        /// </summary>
        private ToolStripMenuItem controlEventToolStripMenuItem;

        /// <summary>
        /// 编辑按钮配置
        /// </summary>
        private ToolStripMenuItem inEventToolStripMenuItem;

        /// <summary>
        /// 图形编辑菜单项
        /// </summary>
        private ToolStripMenuItem graphToolStripMenuItem;

        /// <summary>
        /// 树控件编辑菜单项
        /// </summary>
        private ToolStripMenuItem treeToolStripMenuItem;

        /// <summary>
        /// Holds the PropertyInfo from the last reflection lookup of a "Selected" property in the
        /// SelectedControl setter; Reset clears it.
        /// </summary>
        private System.Reflection.PropertyInfo info;

        /// <summary>
        /// Handler obtained from XmlHandler.GetInstance4XML; LoadSub registers tab pages in its
        /// TabControlDic.
        /// </summary>
        public UserDesign.SMGui.Common.XmlHandler xmlHandler;
        /// <summary>
        /// Keeps the XmlDocument the handler exposed when this manager was constructed.
        /// </summary>
        XmlDocument xmlDoc;


        /// <summary>
        /// Workspace panel found under the mouse by the last SetCurrentWorkSpacePanel call while no
        /// panel was explicitly selected.
        /// </summary>
        WorkSpacePanel tempwsPanel = null;
        /// <summary>
        /// When non-null, hover tracking in SetCurrentWorkSpacePanel stops and the IsSelect flags
        /// stay as they are.
        /// </summary>
        WorkSpacePanel selectedwsPanel = null;
        /// <summary>
        /// 属性编辑器
        /// </summary>
        private PropertyGrid controlPropertyGrid;

        /// <summary>
        /// Control type chosen for insertion; Reset sets it back to null.
        /// </summary>
        private Type addControlType;

        //鼠标操作类型
        private MouseOperation mouseCurrentOperation;

        // Windows用户控件，界面上绘制的对象的基类
        private Control selectedControl;

        #endregion

        #region win32方法

        /// <summary>
        /// Returns the handle of the window under the given screen point.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr WindowFromPoint(Point p);
        /// <summary>
        /// SendMessage overload with integer wParam and lParam.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// ANSI SendMessage overload that passes a string as lParam, for messages such as
        /// WM_SETTEXT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, string lParam);
        /// <summary>
        /// Searches the child windows of hwndParent after hwndChildAfter for a matching class name
        /// and window title.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        /// <summary>
        /// Copies at most nMaxCount characters of a window's title into lpString and returns the
        /// number of characters copied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, int nMaxCount);
        /// <summary>
        /// Standard Win32 message IDs for setting and reading a window's text.
        /// </summary>
        public static int WM_SETTEXT = 0x000C;
        public static int WM_GETTEXT = 0x000D;

        #endregion

        #region C/D

        /// <summary>
        /// Takes the XML handler and its document, then builds the shared context menu so that the
        /// menus passed to controls in LoadSub already exist.
        /// </summary>
        public LayoutManager()
        {
            xmlHandler = XmlHandler.GetInstance4XML();

            xmlDoc = xmlHandler.XmlDoc;
            initRightMenu();
        }

        /// <summary>
        /// Builds the single ContextMenuStrip shared by every editable control that LoadSub
        /// creates; which items show is decided per open in contextMenuStrip_Opening.
        /// </summary>
        private void initRightMenu()
        {
            #region contextMenuStrip

            // Every item is created before it is wired up, because AddRange below needs all of
            // them to exist.
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.tableEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.SuspendLayout();
            // Only these five items go on the menu; inEventToolStripMenuItem is created but not
            // added.
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                              this.tableEditToolStripMenuItem,
                                                                                              this.tabControlEditorToolStripMenuItem,
                                                                                              this.controlEventToolStripMenuItem,
                                                                                              this.graphToolStripMenuItem,
                                                                                              this.treeToolStripMenuItem
                                                                                          });
            this.contextMenuStrip.Name = "controlContextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(191, 114);

            // Opening fires before each display, so item visibility can follow whichever control
            // was right-clicked.
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip_Opening);
            // 
            // tableEditToolStripMenuItem
            // 
            this.tableEditToolStripMenuItem.Name = "TableEditToolStripMenuItem";
            this.tableEditToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.tableEditToolStripMenuItem.Text = "表格编辑";
            this.tableEditToolStripMenuItem.Click += new System.EventHandler(this.tableEditToolStripMenuItem_Click);
            // 
            // tabControlEditorToolStripMenuItem
            // 
            this.tabControlEditorToolStripMenuItem.Name = "tabControlEditorToolStripMenuItem";
            this.tabControlEditorToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.tabControlEditorToolStripMenuItem.Text = "TabControl编辑";
            this.tabControlEditorToolStripMenuItem.Click += new System.EventHandler(this.tabControlEditorToolStripMenuItem_Click);
            // 
            // eventEditToolStripMenuItem
            // 
            this.controlEventToolStripMenuItem.Name = "ControlEventToolStripMenuItem";
            this.controlEventToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.controlEventToolStripMenuItem.Text = "控件面板编辑";
            this.controlEventToolStripMenuItem.Click += new System.EventHandler(this.controlEventToolStripMenuItem_Click);
            // 
            // graphEditToolStripMenuItem
            // 
            this.graphToolStripMenuItem.Name = "GraphToolStripMenuItem";
            this.graphToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.graphToolStripMenuItem.Text = "图像编辑";
            this.graphToolStripMenuItem.Click += new System.EventHandler(this.graphEditToolStripMenuItem_Click);
            // 
            // treeEditToolStripMenuItem
            // 
            this.treeToolStripMenuItem.Name = "TreeToolStripMenuItem";
            this.treeToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.treeToolStripMenuItem.Text = "树控件编辑";
            this.treeToolStripMenuItem.Click += new System.EventHandler(this.treeEditToolStripMenuItem_Click);
            // 
            // DocumentRightMenu
            // 
            this.contextMenuStrip.ResumeLayout(false);

            #endregion

            // The custom renderer from StrategyStudio.MainForms is set after layout resumes and
            // controls how the menu is drawn.
            contextMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();
        }


        /// <summary>
        /// SourceControl is the control whose ContextMenuStrip opened the menu; every item is shown
        /// only when that control has the item's type, so each click handler's cast matches the
        /// item it belongs to.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // These blanket true values are overwritten by the type checks below, so after this
            // handler exactly one item or none is visible.
            tableEditToolStripMenuItem.Visible = true;
            tabControlEditorToolStripMenuItem.Visible = true;
            controlEventToolStripMenuItem.Visible = true;
            graphToolStripMenuItem.Visible = true;
            treeToolStripMenuItem.Visible = true;

            //根据Control的类型，显示右键菜单
            if (contextMenuStrip.SourceControl is CustomerDataGridView)
            {
                tableEditToolStripMenuItem.Visible = true;
            }
            else
            {
                tableEditToolStripMenuItem.Visible = false;
            }
            if (contextMenuStrip.SourceControl is DTSTabControl)
            {
                tabControlEditorToolStripMenuItem.Visible = true;
            }
            else
            {
                tabControlEditorToolStripMenuItem.Visible = false;
            }

            if (contextMenuStrip.SourceControl is CustomerControlEvent)
            {
                controlEventToolStripMenuItem.Visible = true;
            }
            else
            {
                controlEventToolStripMenuItem.Visible = false;
            }

            if (contextMenuStrip.SourceControl is ChartGraphObj)
            {
                graphToolStripMenuItem.Visible = true;
            }
            else
            {
                graphToolStripMenuItem.Visible = false;
            }
            if (contextMenuStrip.SourceControl is DTSTreeControl)
            {
                treeToolStripMenuItem.Visible = true;
            }
            else
            {
                treeToolStripMenuItem.Visible = false;
            }
            
        }
        /// <summary>
        /// 控件editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void controlEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor is not opened while another editor tab is open; ChkIsOpenEditorForm has
            // already asked the user whether to switch to that tab.
            if (ChkIsOpenEditorForm())
                return;
            CustomerControlEvent cc = (CustomerControlEvent)contextMenuStrip.SourceControl;
            // Before the editor opens, the control's LdUriString is rebuilt from its tree node
            // through Tools.getCommonUri with an empty second argument; without a tree node the
            // old value is kept.
            if (cc.LayInfo.ObjectTreeNode != null)
            {
                string url = Tools.getCommonUri(cc.LayInfo.ObjectTreeNode, string.Empty);
                cc.LdUriString = url;
            }
            MainForm.Instance.LoadControlsEditorMdiForm((CustomerControlEvent)contextMenuStrip.SourceControl, null, ControlPanelType.ControlEventPanel);
        }

        /// <summary>
        /// Opens the tab-control editor for the right-clicked DTSTabControl, under the same
        /// one-editor-at-a-time check.
        /// </summary>
        void tabControlEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChkIsOpenEditorForm())
                return;
            MainForm.Instance.LoadTabControlEditorMdiForm((DTSTabControl)contextMenuStrip.SourceControl);
        }
        /// <summary>
        /// Opens the table editor for the right-clicked grid, under the same check.
        /// </summary>
        void tableEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChkIsOpenEditorForm())
                return;
            MainForm.Instance.LoadTableEditorMdiForm((CustomerDataGridView)contextMenuStrip.SourceControl);
        }
        /// <summary>
        /// The graph editor receives the Sub linked to the chart (RelateSub, set in LoadSub), not
        /// the chart control itself.
        /// </summary>
        void graphEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChkIsOpenEditorForm())
                return;
            MainForm.Instance.LoadGraphEditorMdiForm(((ChartGraphObj)contextMenuStrip.SourceControl).RelateSub);
        }
        /// <summary>
        /// Opens the tree editor for the right-clicked DTSTreeControl, under the same check.
        /// </summary>
        void treeEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChkIsOpenEditorForm())
                return;
            MainForm.Instance.LoadTreeEditorForm((DTSTreeControl)contextMenuStrip.SourceControl);
        }
        #endregion

        #region 属性定义

        /// <summary>
        /// Setting this to a panel freezes hover-based workspace selection in
        /// SetCurrentWorkSpacePanel; setting it to null turns hover tracking back on.
        /// </summary>
        public WorkSpacePanel SelectedwsPanel
        {
            get { return selectedwsPanel; }
            set { selectedwsPanel = value; }
        }

        /// <summary>
        /// 控件编辑PropertyGrid
        /// </summary>
        public PropertyGrid ControlPropertyGrid
        {
            get { return controlPropertyGrid; }
            set { controlPropertyGrid = value; }
        }

        /// <summary>
        /// Plain accessor with no checks; Reset sets it to null.
        /// </summary>
        public Type AddControlType
        {
            get { return addControlType; }
            set { addControlType = value; }
        }

        /// <summary>
        /// Current mouse mode; panel_MouseClick and newPanel_MouseDown set it back to None.
        /// </summary>
        public MouseOperation MouseCurrentOperation
        {
            get { return mouseCurrentOperation; }
            set { mouseCurrentOperation = value; }
        }

        /// <summary>
        /// Setting the control that is already selected does nothing; otherwise the old control is
        /// deselected first and then the new one marked.
        /// </summary>
        public Control SelectedControl
        {
            get { return selectedControl; }
            set
            {
                if (selectedControl != value)
                {
                    //先取消之前选择的选左
                    if (selectedControl != null
                        && !selectedControl.IsDisposed)
                    {
                        // Deselection goes through reflection, so any control type with a public
                        // "Selected" property taking a bool is cleared; types without one, and
                        // disposed controls, are skipped.
                        info = selectedControl.GetType().GetProperty("Selected");
                        if (info != null)
                        {
                            info.SetValue(selectedControl, false, null);
                        }
                    }

                    //选中控件
                    selectedControl = value;

                    // 将选中的外体传送到属性编辑控件，显示其属性
                    if (selectedControl != null
                        && controlPropertyGrid != null
                        && selectedControl is CustomPanel)
                    {
                        ((selectedControl as CustomPanel) as CustomPanel).Selected = true;
                    }
                }
            }
        }

        #endregion


        #region 基本方法

        /// <summary>
        /// 初始化布局
        /// </summary>
        /// <param name="fsubInfo"></param>
        public void InitLay(FormSubInfo fsubInfo)
        {
            // Only panel IDs that also appear in SubsInfoDic are loaded; a panel without a
            // matching Sub keeps its current contents.
            Dictionary<string, CustomPanel> subPanels = fsubInfo.SubPanelDic;
            Dictionary<string, Sub> subsInfo = fsubInfo.SubsInfoDic;
            foreach (string subId in subPanels.Keys)
            {
                if (subsInfo.ContainsKey(subId))
                {
                    CustomPanel scrollableControl = subPanels[subId];
                    scrollableControl.BackColor = Color.Black;
                    Sub subInfo = subsInfo[subId];
                    // Once this line runs, the panel's color is the Sub's BgColor, which LoadSub
                    // sets again.
                    scrollableControl.BackColor = subInfo.BgColor;
                    LoadSub(subInfo, scrollableControl);
                }
            }
        }
        /// <summary>
        ///  加载布局到界面
        /// </summary>
        /// <param name="subInfo"></param>
        public void LoadSub(Sub subInfo, CustomPanel panel)
        {
            // Adds controls to the panel without clearing it first, so calling this twice for one
            // panel adds a second set.
            panel.BackColor = subInfo.BgColor;

            //页面标签
            DTSTabControl dtsTabControl = null;

            //检查右键菜单是否已经被释放。
            if (contextMenuStrip == null || contextMenuStrip.IsDisposed)
            {
                // Reset disposes the shared menu and sets it to null, so it is rebuilt here before
                // any new control is given a reference to it.
                initRightMenu();
            }

            // A tab control is built only if at least one tab page is defined; otherwise
            // dtsTabControl stays null and every lay control goes straight onto the panel.
            if (subInfo.CustomTabControl != null && subInfo.CustomTabControl.TabPages != null
                && subInfo.CustomTabControl.TabPages.Count > 0)
            {
                CustomTabControl subTabControl = subInfo.CustomTabControl;
                dtsTabControl = new DTSTabControl();
                dtsTabControl.ContextMenuStrip = contextMenuStrip;
                dtsTabControl.Name = subTabControl.Name;
                dtsTabControl.CustomTabControl = subTabControl;
               

                // The Sub's ID becomes the tab control's Identifier, which later builds the
                // TabControlDic keys and is looked up in SelSMPos.
                subTabControl.Identifier = subInfo.SubID;
                dtsTabControl.MouseClick += new MouseEventHandler(dtsTabControl_MouseClick);
                dtsTabControl.MouseMove += new MouseEventHandler(control_MouseMove);
                dtsTabControl.DoubleClick += new EventHandler(dtsTabControl_DoubleClick);
                dtsTabControl.Dock = DockStyle.Fill;
                dtsTabControl.BgColor = subTabControl.BgColor;
                dtsTabControl.FgColor = subTabControl.TitleFont.Color;
                dtsTabControl.SelectedBgColor = subTabControl.SelectedBgColor;
                dtsTabControl.SelectedFgColor = subTabControl.SelectedFgColor;
                dtsTabControl.TabBgColor = subTabControl.TabBgColor;
                dtsTabControl.TabHeadStyle = subTabControl.TabHeadStyle;
                dtsTabControl.TabLineColor = subTabControl.TabLineColor;
                dtsTabControl.TitleFont = StringHandler.ProcessCustomFont(subTabControl.TitleFont);

                // Sized one pixel smaller than the panel on each side and placed at (1,1).
                dtsTabControl.Size = new Size(panel.Width-2,panel.Height-2);
                dtsTabControl.Location = new Point(1,1);

                dtsTabControl.ShowBar = true;

                // Pages are sorted with TabPagesCompare before they are added, so the tabs appear
                // in that order.
                subTabControl.TabPages.Sort(new TabPagesCompare());
                subTabControl.SMTabControlObject = dtsTabControl;
                // The tree node's Tag is pointed back at the tab-control model so the node can be
                // resolved to it.
                subTabControl.ObjectTreeNode.Tag = subTabControl;
                foreach (CustomTabPage customTabPage in subTabControl.TabPages)
                {
                    dtsTabControl.AddTabPage(customTabPage);
                }
                dtsTabControl.ShowTab();
                panel.Controls.Add(dtsTabControl);

                if (subTabControl.TabPages.Count>0)
                {
                    foreach (CustomTabPage customTabPage in subTabControl.TabPages)
                    {
                        // Key format is Identifier + "(" + page Name + ")" + Title, for example
                        // "S1(2)Main"; keys already present are skipped, so reloading the same Sub
                        // adds no duplicates.
                        if (!xmlHandler.TabControlDic.ContainsKey(subTabControl.Identifier + "(" + customTabPage.Name.ToString() + ")" + customTabPage.Title))
                        {
                            xmlHandler.TabControlDic.Add(subTabControl.Identifier + "(" + customTabPage.Name.ToString() + ")" + customTabPage.Title, customTabPage);
                        }
                    }
                }

                // A stored SelSMPos entry for this Sub reopens a remembered page: the text is
                // split on '|' and field 1 is parsed as the page to show, e.g. "x|3" shows page 3;
                // an entry with no '|' or a non-numeric field throws.
                if(XmlHandler.GetInstance4XML().SelSMPos.ContainsKey(dtsTabControl.CustomTabControl.Identifier))
                {
                    string s = XmlHandler.GetInstance4XML().SelSMPos[dtsTabControl.CustomTabControl.Identifier];
                    int h = int.Parse(s.Split('|')[1]);
                    dtsTabControl.ShowTabPages(h);
                }

            }


            // Collects the Lay records drawn as graphs; they all go into one ChartGraphObj after
            // the loop.
            List<Lay> graphs = new List<Lay>();

            foreach (Lay lay in subInfo.Lay)
            {
                // GraphOrTable picks the control built for each lay; "0" builds a grid panel whose
                // grid gets the shared menu and opens the table editor on left double-click.
                if ("0" == lay.GraphOrTable)
                {
                    CDGVLayPanel layPanel = new CDGVLayPanel(lay, subInfo.SubID);
                    
                    layPanel.Dock = DockStyle.Fill;
                    layPanel.Cdgv.MouseMove += new MouseEventHandler(control_MouseMove);
                    layPanel.Cdgv.MouseDoubleClick += new MouseEventHandler(Cdgv_MouseClick);
                    
                    layPanel.Cdgv.ContextMenuStrip = contextMenuStrip;
                    // With a tab control, the lay goes onto every page whose Index equals
                    // lay.TabPageIndex; if no page matches, the control is created but never
                    // added. The same placement rule repeats in each branch below.
                    if (subInfo.CustomTabControl != null && dtsTabControl!=null)
                    {
                        foreach (DTSTabPage tp in dtsTabControl.TabPages)
                        {
                            if (tp.Index == lay.TabPageIndex)
                            {
                                tp.Controls.Add(layPanel);
                            }
                        }
                    }
                    else panel.Controls.Add(layPanel);
                    
                }
                else if ("1" == lay.GraphOrTable || "7" == lay.GraphOrTable)
                {
                    // If the Sub defines layout groups, the graphs list is filled once, from the
                    // first group only, on the first graph lay met; later graph lays are skipped
                    // while the list is non-empty, and lays not named in that group are not drawn.
                    if (subInfo.LayGroup != null && subInfo.LayGroup.Count > 0)
                    {
                        if (graphs.Count == 0)
                        {
                            LayGroup layGroup = subInfo.LayGroup[0];
                            // The group value is a ';'-separated list of LayIDs; for "3;5;" the
                            // empty last piece is skipped and the lays with IDs 3 and 5 are added
                            // in that order. A non-numeric piece makes Convert.ToInt32 throw
                            // FormatException.
                            for (int j = 0; j < layGroup.Value.Split(';').Length; j++)
                            {
                                if (layGroup.Value.Split(';')[j].Length > 0)
                                {
                                    string s = layGroup.Value.Split(';')[j];                                   
                                    int layId = Convert.ToInt32(s.Substring(0, layGroup.Value.Split(';')[j].Length));

                                    // Only the first Lay with a matching ID is taken; an ID with
                                    // no matching Lay is ignored.
                                    foreach (Lay l in subInfo.Lay)
                                    {
                                        if (l.LayID == layId)
                                        {
                                            graphs.Add(l);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else graphs.Add(lay);
                }
                else if ("2" == lay.GraphOrTable)
                {
                    // For "2" lays, EventID chooses the panel: three named trader-entry panels, a
                    // preview placeholder for combination entry, and an EventPanel for any other
                    // ID.
                    if ("StandardTraderEntry" == lay.EventID)
                    {

                        StandardTraderEntryPanel standardTraderEntryPanel = null;
                        standardTraderEntryPanel = new StandardTraderEntryPanel();

                        standardTraderEntryPanel.MouseMove += new MouseEventHandler(control_MouseMove);
                        standardTraderEntryPanel.MouseClick += new MouseEventHandler(control_MouseClick);
                        standardTraderEntryPanel.DoubleClick += new EventHandler(control_DoubleClick);
                        standardTraderEntryPanel.Dock = DockStyle.Fill;

                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    tp.Controls.Add(standardTraderEntryPanel);
                                }
                            }
                        }
                        else panel.Controls.Add(standardTraderEntryPanel);


                    }

                    else if ("WELROZOTraderEntry" == lay.EventID)
                    {

                        WELROZOTraderEntryPanel WELROZOTraderEntryPanel1 = null;
                       
                        WELROZOTraderEntryPanel1 = new WELROZOTraderEntryPanel();
                       
                        WELROZOTraderEntryPanel1.MouseMove += new MouseEventHandler(control_MouseMove);
                        WELROZOTraderEntryPanel1.MouseClick += new MouseEventHandler(control_MouseClick);
                       
                        WELROZOTraderEntryPanel1.DoubleClick += new EventHandler(control_DoubleClick);
                        WELROZOTraderEntryPanel1.Dock = DockStyle.Fill;

                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    tp.Controls.Add(WELROZOTraderEntryPanel1);
                                }
                            }
                        }
                        else panel.Controls.Add(WELROZOTraderEntryPanel1);
                    }
                    else if ("ObviTiaTraderEntry" == lay.EventID)
                    {
                        ObviTiaTraderEntryPanel obvitiaTraderEntryPanel = new ObviTiaTraderEntryPanel();
                        obvitiaTraderEntryPanel.MouseMove += new MouseEventHandler(control_MouseMove);
                        obvitiaTraderEntryPanel.MouseClick += new MouseEventHandler(control_MouseClick);
                        obvitiaTraderEntryPanel.DoubleClick += new EventHandler(control_DoubleClick);
                        obvitiaTraderEntryPanel.Dock = DockStyle.Fill;

                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    tp.Controls.Add(obvitiaTraderEntryPanel);
                                }
                            }
                        }
                        else panel.Controls.Add(obvitiaTraderEntryPanel);
                    }
                    else if ("CombinationTraderEntry" == lay.EventID)
                    {

                        // Combination entry is shown only as a labelled DesignPreviewPanel and,
                        // unlike its sibling branches, is not docked to fill.
                        DesignPreviewPanel cbtraderentrypanel = new DesignPreviewPanel("组合下单");

                        cbtraderentrypanel.MouseMove += new MouseEventHandler(control_MouseMove);
                        cbtraderentrypanel.MouseClick += new MouseEventHandler(control_MouseClick);
                        cbtraderentrypanel.DoubleClick += new EventHandler(control_DoubleClick);


                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    tp.Controls.Add(cbtraderentrypanel);
                                }
                            }
                        }
                        else panel.Controls.Add(cbtraderentrypanel);


                    }
                    else 
                    {
                        string subId=subInfo.SubID;
                        int layId=lay.LayID;
                        // controlIdentify joins SubID and LayID with '#', e.g. "S1#4".
                        string controlIdentify = subId + "#" + layId;
                        EventPanel eventPanel = null;

                        eventPanel = new EventPanel(lay.EventID);
                        eventPanel.Dock = DockStyle.Fill;
                        eventPanel.BackColor = SystemColors.Control;
                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    // The EventPanel is given the tab control and page it was
                                    // placed on.
                                    eventPanel.PanelDTSTabControl = dtsTabControl;
                                    eventPanel.PanelDTSTabPage = tp;
                                    tp.Controls.Add(eventPanel);
                                }
                            }
                        }
                        else panel.Controls.Add(eventPanel);
                    }



                }
                else if ("3" == lay.GraphOrTable)
                {
                    // Report lays show a placeholder only when a ReportConfig with the same
                    // ReportID exists; the break stops after the first match, so duplicate configs
                    // still produce one panel.
                    foreach (ReportConfig rc in XmlHandler.GetInstance4XML().ReportConfigList)
                    {
                        if (rc.ReportID == lay.ReportID)
                        {
                            DesignPreviewPanel customerAccountQuery = new DesignPreviewPanel("账户查询 " + rc.ReportID);
                            customerAccountQuery.Dock = DockStyle.Fill;
                            customerAccountQuery.MouseMove += new MouseEventHandler(control_MouseMove);
                            customerAccountQuery.MouseClick += new MouseEventHandler(control_MouseClick);
                            customerAccountQuery.DoubleClick += new EventHandler(control_DoubleClick);

                            if (subInfo.CustomTabControl != null && dtsTabControl != null)
                            {
                                foreach (DTSTabPage tp in dtsTabControl.TabPages)
                                {
                                    if (tp.Index == lay.TabPageIndex)
                                    {
                                        tp.Controls.Add(customerAccountQuery);
                                    }
                                }
                            }
                            else panel.Controls.Add(customerAccountQuery);

                            break;
                        }
                    }



                }
                else if ("4" == lay.GraphOrTable)
                {
                    // A nested-form lay with no splitter frames builds nothing.
                    if (lay.FormInfo.SplitterWndFrames != null)
                    {
                        WorkSpacePanel wsPanel = customPanelFactory.CreateWorkSpacePanel(lay.FormInfo.SplitterInfoXmlNode, null);
                        wsPanel.Dock = DockStyle.Fill;
                        wsPanel.SubFormID = lay.FormInfo.FormID;
                        wsPanel.ShowSplitter = lay.FormInfo.ShowSplitter;
                        wsPanel.LockSplitter = lay.FormInfo.LockSplitter;
                        wsPanel.MouseMove += new MouseEventHandler(control_MouseMove);
                        wsPanel.MouseClick += new MouseEventHandler(control_MouseClick);
                        wsPanel.DoubleClick += new EventHandler(control_DoubleClick);
                        FormSubInfo newFormSubInfo = new FormSubInfo();
                        newFormSubInfo.SubsInfoDic = lay.FormInfo.Subs;
                        // The nested form's sub info and workspace panel are registered under its
                        // FormID, replacing any earlier entry with that ID.
                        XmlHandler.GetInstance4XML().AllFormSubInfo[lay.FormInfo.FormID] = newFormSubInfo;
                        StrategyStudio.MainForms.MainForm.smMainFormControl.AllWorkSpacePanel[wsPanel.SubFormID] = wsPanel;
                        if (subInfo.CustomTabControl != null && dtsTabControl != null)
                        {
                            foreach (DTSTabPage tp in dtsTabControl.TabPages)
                            {
                                if (tp.Index == lay.TabPageIndex)
                                {
                                    tp.Controls.Add(wsPanel);
                                }
                            }
                        }
                        else panel.Controls.Add(wsPanel);
                        // formSubInfo is swapped for the nested form while InitFrameWind runs, and
                        // InitLay then iterates newFormSubInfo's SubPanelDic; the outer value is
                        // restored afterwards so later lays and GetSubCustomPanel still see the
                        // outer form. Nested "4" lays recurse through LoadSub in the same way.
                        FormSubInfo temp =formSubInfo;
                        formSubInfo = newFormSubInfo;
                        InitFrameWind(lay.FormInfo.SplitterWndFrames, wsPanel);
                        InitLay(newFormSubInfo);
                        formSubInfo = temp;
                    }

                }
                else if ("5" == lay.GraphOrTable)
                {
                }
                else if ("6" == lay.GraphOrTable)
                {
                    // Control-event lays get the shared menu and open the controls editor on left
                    // double-click.
                    CustomerControlEvent ccEvent = null;

                    ccEvent = new CustomerControlEvent(lay);
                    ccEvent.ContextMenuStrip = contextMenuStrip;
                    ccEvent.MouseMove += new MouseEventHandler(control_MouseMove);
                    ccEvent.MouseDoubleClick += new MouseEventHandler(ce_MouseClick);

                    ccEvent.ParentSub = subInfo;
                    ccEvent.BackColor = SystemColors.Control;
                    ccEvent.Dock = DockStyle.Fill;

                    if (subInfo.CustomTabControl != null && dtsTabControl != null)
                    {
                        foreach (DTSTabPage tp in dtsTabControl.TabPages)
                        {
                            if (tp.Index == lay.TabPageIndex)
                            {
                                tp.Controls.Add(ccEvent);
                            }
                        }
                    }
                    else panel.Controls.Add(ccEvent);
                        
                    // InitInterface runs only after the control has been placed in its parent; the
                    // Sub keeps a reference to it, so a later "6" lay in the same Sub replaces
                    // that reference.
                    ccEvent.InitInterface();
                    subInfo.CustomerControlEvent = ccEvent;
                    
                }
                else if ("8" == lay.GraphOrTable)
                {
                    DTSTreeControl tc = null;

                    tc = new DTSTreeControl();
                    tc.ContextMenuStrip = contextMenuStrip;
                    
                    tc.LayInformation = lay;
                    // The tree is initialised from its Lay before docking, and data loading starts
                    // only after it has been added to a parent.
                    tc.InitTree();

                    tc.Dock = DockStyle.Fill;

                    if (subInfo.CustomTabControl != null && dtsTabControl != null)
                    {
                        foreach (DTSTabPage tp in dtsTabControl.TabPages)
                        {
                            if (tp.Index == lay.TabPageIndex)
                            {
                                tp.Controls.Add(tc);
                            }
                        }
                    }
                    else panel.Controls.Add(tc);
                    tc.StartGetData();                    
                    subInfo.DTSTreeControl = tc;

                }
                else if ("9" == lay.GraphOrTable)
                {
                    DTSWebControl wc = null;
                    wc = new DTSWebControl();
                    wc.ContextMenuStrip = contextMenuStrip;
                    wc.LayInformation = lay;
                    // The web control is initialised from its Lay before it is docked and added.
                    wc.InitWeb();
                    wc.Dock = DockStyle.Fill;
                    if (subInfo.CustomTabControl != null && dtsTabControl != null)
                    {
                        foreach (DTSTabPage tp in dtsTabControl.TabPages)
                        {
                            if (tp.Index == lay.TabPageIndex)
                            {
                                tp.Controls.Add(wc);
                            }
                        }
                    }
                    else panel.Controls.Add(wc);
                }
            }

            //图像
            if (graphs.Count > 0)
            {
                //标准K线 
                ChartGraphObj graphChartObj;
                
                graphChartObj = new ChartGraphObj();
                graphChartObj.MouseDoubleClick+=new MouseEventHandler(chartGraph_MouseDoubleClick);    
                graphChartObj.RelateSub = subInfo;
                graphChartObj.Dock = DockStyle.Fill;
                panel.Controls.Add(graphChartObj);
                graphChartObj.BringToFront();
                graphChartObj.InitEvent();
                // With no layout groups, one group is created per graph lay, e.g. lays 2 and 4
                // become groups "2;" and "4;", each with GroupID 1 and Align "v". The groups are
                // written back by swapping the Sub's old LayGroup XML node for a freshly built
                // one.
                if (subInfo.LayGroup == null || subInfo.LayGroup.Count <= 0)
                {
                    subInfo.LayGroup = new List<LayGroup>();
                    foreach (Lay lay in graphs)
                    {
                        LayGroup lg = new LayGroup();
                        lg.Align = "v";
                        lg.DisplayBar = false;
                        lg.GroupID = 1;
                        lg.LayOrGraph = false;
                        lg.Value = lay.LayID.ToString() + ";";
                        subInfo.LayGroup.Add(lg);
                    }
                    XmlNode old = XmlHandler.GetInstance4XML().GetXmlNode(subInfo.ObjectXmlNode, "LayGroup");
                    // The new element is named "LayGroup" to match the lookup; XML
                    // names are case-sensitive, so both spellings must stay the same.
                    XmlNode newNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("LayGroup");
                    foreach (LayGroup item in subInfo.LayGroup)
                    {
                        item.WriteXmlNode();
                        newNode.AppendChild(item.ObjectXmlNode);
                    }
                    old.ParentNode.ReplaceChild(newNode, old);
                }
                // Panels are added in graphs order, so the order of the group's ID list decides
                // the order of the chart panels, and SetMainGraph runs only after all of them
                // exist.
                foreach (Lay lay in graphs)
                {
                    graphChartObj.AddChartPanelByLay(lay);
                }
                graphChartObj.SetMainGraph();
                graphChartObj.ContextMenuStrip = contextMenuStrip;

                // The toolstrip is docked to the top of the panel, with its grip hidden, and is
                // stored on the Sub together with the chart.
                GraphToolStrip dtsToolStrip = LoadToolStrip(subInfo, graphChartObj);
                panel.Controls.Add(dtsToolStrip);
                dtsToolStrip.Dock = DockStyle.Top;
                dtsToolStrip.GripStyle = ToolStripGripStyle.Hidden;

                subInfo.GraphToolStripControl = dtsToolStrip;
                subInfo.ChartGraphObj = graphChartObj;
            }

        }


        /// <summary>
        /// 加载工具栏到Sub
        /// </summary>
        /// <param name="subInfo"></param>
        /// <param name="subControl"></param>
        /// <returns></returns>
        private GraphToolStrip LoadToolStrip(Sub subInfo, ChartGraphObj subControl)
        {
            // needShowMenu is true if any lay in the Sub, graph or not, has ShowMenu set;
            // hideDropDown comes from the last such lay, so for lays (ShowMenu, hide true) then
            // (ShowMenu, hide false) it ends up false.
            bool needShowMenu = false; bool hideDropDown = false;
            foreach (Lay lay in subInfo.Lay)
            {
                if (lay.ShowMenu)
                {
                    needShowMenu = true;
                    hideDropDown = lay.HideDropDownMenu;
                }
            }
            // The toolstrip receives the chart's DicStock and is hidden entirely when no lay asks
            // for the menu.
            GraphToolStrip dtsGSNew = new GraphToolStrip(needShowMenu, hideDropDown, subControl.DicStock);
            if (needShowMenu)
            {
                dtsGSNew.Visible = true;
            }
            else
            {
                dtsGSNew.Visible = false;
            }
            return dtsGSNew;
        }


        /// <summary>
        /// 重构布局
        /// </summary>
        public void Reset()
        {
            // Releases the current form's resources, then clears the selection state. Going
            // through the SelectedControl setter also deselects the previously selected control.
            if (FormSubInfo != null)
            {
                FormSubInfo.ReleaseResource();
            }
            FormSubInfo = null;
            AddControlType = null;
            SelectedControl = null;
            SelectedwsPanel = null;
            if (MainPanel != null && !MainPanel.IsDisposed)
            {
                MainPanel.Dispose();
            }
            MainPanel = null;
            info = null;
            tempwsPanel = null;

            // newPanel is disposed only if it is still live; either way the reference is cleared.
            if (newPanel != null)
            {
                if (!newPanel.IsDisposed)
                {
                    newPanel.Dispose();
                }
                newPanel = null;
            }
            // The shared menu is disposed here; LoadSub notices that and builds a new one before
            // the next load.
            if (contextMenuStrip != null && !contextMenuStrip.IsDisposed)
            {
                contextMenuStrip.Dispose();
            }
            contextMenuStrip = null;
        }

        /// <summary>
        /// Double-clicking a tab control opens its editor directly.
        /// </summary>
        void dtsTabControl_DoubleClick(object sender, EventArgs e)
        {
            MainForm.Instance.LoadTabControlEditorMdiForm((DTSTabControl)sender);
        }
        /// <summary>
        /// Only a left-button click with a click count of 2 opens the editor.
        /// </summary>
        void dtsTabControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
                MainForm.Instance.LoadTabControlEditorMdiForm((DTSTabControl)sender);
        }
        /// <summary>
        /// The graph editor is opened with the Sub linked to the chart.
        /// </summary>
        void chartGraph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                MainForm.Instance.LoadGraphEditorMdiForm(((ChartGraphObj)sender).RelateSub);
            }
        }
        /// <summary>
        /// Attached to MouseDoubleClick; the left-button, two-click check restricts it further
        /// before the controls editor opens.
        /// </summary>
        void ce_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                MainForm.Instance.LoadControlsEditorMdiForm((CustomerControlEvent)sender, null, ControlPanelType.ControlEventPanel);
            }
        }
        /// <summary>
        /// 打开表格编辑窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cdgv_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                MainForm.Instance.LoadTableEditorMdiForm((CustomerDataGridView)sender);
            }
        }
        /// <summary>
        /// 无效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void control_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 在子级面板上添加控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void newPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mouseCurrentOperation = MouseOperation.None;
            }
        }

        /// <summary>
        /// In the None state a left click marks the clicked CustomPanel selected; Add, Select, Move
        /// and Resize do nothing here. Every left click then resets the operation to None.
        /// </summary>
        void panel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                switch (mouseCurrentOperation)
                {
                    case MouseOperation.None:
                        (sender as CustomPanel).Selected = true;

                        break;
                    case MouseOperation.Add:
                        break;
                    case MouseOperation.Select:
                        break;
                    case MouseOperation.Move:
                        break;
                    case MouseOperation.Resize:
                        break;
                    default:
                        break;
                }
                mouseCurrentOperation = MouseOperation.None;
            }
        }

        /// <summary>
        /// Assigns the field directly rather than the property, so the previously selected control
        /// is not deselected and no reflection lookup runs.
        /// </summary>
        void splitterBar_OnSelected(object sender, EventArgs e)
        {
            if ((sender as CustomSplitter).Selected)
            {
                selectedControl = sender as Control;
            }

        }
        /// <summary>
        /// Goes through the SelectedControl setter, so the previous selection is cleared first.
        /// </summary>
        void panel_OnSelected(object sender, EventArgs e)
        {
            if ((sender as CustomPanel).Selected)
            {
                SelectedControl = sender as Control;
            }
        }
        void control_MouseClick(object sender, MouseEventArgs e)
        {
        }
        void control_MouseMove(object sender, MouseEventArgs e)
        {
            SetCurrentWorkSpacePanel(sender as Control);
        }

        /// <summary>
        /// Hover tracking: while no workspace panel is explicitly selected, the panel containing
        /// the control gets IsSelect true and every other registered panel false. If the control is
        /// in no workspace panel, every panel ends up false.
        /// </summary>
        public void SetCurrentWorkSpacePanel(Control control)
        {
            if (selectedwsPanel == null)
            {
                tempwsPanel = GetWorkSpacePanel(control);
                foreach (WorkSpacePanel wsPanel in StrategyStudio.MainForms.MainForm.smMainFormControl.AllWorkSpacePanel.Values)
                {
                    if (wsPanel != tempwsPanel)
                    {
                        wsPanel.IsSelect = false;
                    }
                    else wsPanel.IsSelect = true;

                }
            }
        }

        /// <summary>
        /// 获取control的最上层父窗体
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public WorkSpacePanel GetWorkSpacePanel(Control control)
        {
            if (control == null)
            {
                return null;
            }
            if (control is WorkSpacePanel)
            {
                return control as WorkSpacePanel;
            }
            if (control.Parent != null)
            {
                return GetWorkSpacePanel(control.Parent);
            }
            return null;
        }
        /// <summary>
        /// Walks up the parent chain to the first CustomPanel that belongs to the current
        /// formSubInfo's SubPanelDic, skipping other CustomPanels; ContainsValue checks the
        /// dictionary values one by one.
        /// </summary>
        public CustomPanel GetSubCustomPanel(Control control)
        {
            if (control == null)
            {
                return null;
            }
            if (control is CustomPanel)
            {
                if (formSubInfo.SubPanelDic.ContainsValue(control as CustomPanel))
                {
                    return control as CustomPanel;
                }
            }
            if (control.Parent != null)
            {
                return GetSubCustomPanel(control.Parent);
            }
            return null;
        }
        /// <summary>
        /// Returns true at the first open editor tab of the six editor types, whatever the user
        /// answers; "Yes" only switches to that tab. Returns false when no such tab is open.
        /// </summary>
        public bool ChkIsOpenEditorForm()
        {

            foreach (Crownwood.DotNetMagic.Controls.TabPage c in StrategyStudio.MainForms.MainForm.Instance.tabControl.TabPages)
            {
                if (c.Control is SplitterEditorControl || c.Control is TableEditorControl
                    || c.Control is TabControlEditorControl || c.Control is ControlsEditorControl
                    || c.Control is GraphEditorControl || c.Control is TreeEditorControl)
                {
                    if (MessageBox.Show("请首先关闭“" + c.Title + "”，再继续操作！\n选择“是”自动切换！\n选择“否”返回！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        c.Selected = true;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
