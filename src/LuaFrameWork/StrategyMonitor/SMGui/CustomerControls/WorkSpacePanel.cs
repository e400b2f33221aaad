/*
 * Builds and runs one workspace screen inside a WinForms Panel from a tree of TreeNodes whose tags
 * are SplitterInfo objects. SetLayout docks the root node's panel, then InitSubWind walks the tree
 * depth-first to size, dock and separate the child panels. It registers each child panel by window
 * id in the FormSubInfo that the dialog workspace keeps under subFormID; the workspace is reached
 * through BaseForm with this panel's guid. InitLay then fills each registered panel with tabs and
 * with controls chosen by each Lay's GraphOrTable code, including nested WorkSpacePanels that
 * repeat the same sequence. Code "0" and "8" controls call back into cdgv_RefreshGraph and
 * cdgv_RefreshTable, which turn a receiver-scope string into workspace, sub and lay ids and
 * refresh the matching charts and tables, while ProcessDialogKey maps key presses to tabs, menu
 * clicks run Lua scripts, and Dispose releases the sub panels' LuaTools.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using LuaFrameWork.SMGui;


using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using StockMonitor.Controls;
using LuaFrameWork.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{

    /// <summary>
    /// 工作区容器
    /// </summary>
    public class WorkSpacePanel : Panel
    {
        /// <summary>
        /// Used by InitLay's debug trace and by the error handler in Dispose; the logger is keyed
        /// by this panel's type.
        /// </summary>
        readonly log4net.ILog log=log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Workspace key for this panel: it selects the FormSubInfo in the dialog workspace's
        /// AllFormSubInfoDic and prefixes every layout and tab node name built here, so callers set
        /// SubFormID before SetLayout, as the code "4" branch of InitLay does for nested panels.
        /// </summary>
        string subFormID = string.Empty;

        /// <summary>
        /// 工作区页面名称
        /// </summary>
        public string SubFormID
        {
            set
            {
                subFormID = value;
                // Keeps the control's Name equal to the workspace id; the FormSubInfo key itself
                // is always read from subFormID, not from Name.
                Name = subFormID;
            }
            get
            {
                return subFormID;
            }
        }

        /// <summary>
        /// Read only inside InitSubWind while the splitter bars are created, so it takes effect
        /// only when set before SetLayout; changing it later neither adds nor removes existing
        /// bars.
        /// </summary>
        bool showSplitter = true;

        /// <summary>
        /// 是否显示分割条
        /// </summary>
        public bool ShowSplitter
        {
            set 
            {
                showSplitter = value;
            }
            get 
            {
                return showSplitter;
            }
        }

        /// <summary>
        /// Also read only while InitSubWind builds the bars: true leaves them visible but with
        /// Enabled false, so the sizes taken from the percentage layout stay put. Nested panels
        /// made by InitLay get ShowSplitter from their config but keep this default of false.
        /// </summary>
        bool lockSplitter = false;

        /// <summary>
        /// 禁用分割条
        /// </summary>
        public bool LockSplitter
        {
            set
            {
                lockSplitter = value;
            }
            get
            {
                return lockSplitter;
            }
        }

        /// <summary>
        /// Outer scope prefix supplied by the creator. InitLay puts it into each CDGVLayPanel's
        /// scope id and prepends it to the subID of nested WorkSpacePanels, so every nesting level
        /// lengthens the chain.
        /// </summary>
        string subID = string.Empty;
        /// <summary>
        /// Key passed to every BaseForm lookup (system data handler, dialog workspace, XML part)
        /// and handed on to the child controls created here, tying this panel to one dialog
        /// workspace's shared state.
        /// </summary>
        string guid = string.Empty;
        /// <summary>
        /// 工作区容器
        /// </summary>
        /// <param name="subID"></param>
        public WorkSpacePanel(string subID,string guid)
        {
            // InitializeComponent only suspends and resumes layout; all content is built later by
            // SetLayout.
            this.InitializeComponent();
            this.subID = subID;
            this.guid = guid;
        }

        /// <summary>
        /// 设置布局
        /// </summary>
        /// <param name="parentNode"></param>
        public void SetLayout(TreeNode parentNode)
        {
            // parentNode.Tag must be a SplitterInfo: the as-cast yields null for anything else,
            // and the NodeName assignment below then throws NullReferenceException.
            SplitterInfo parentInfo = parentNode.Tag as SplitterInfo;
            parentNode.Checked = true;
            // The root node is named by the bare workspace id, while InitSubWind names every
            // descendant "subFormID.WndID"; InitLay finds its nodes through those names.
            parentInfo.NodeName = subFormID; //记录当前结点的全名
            parentNode.Text = subFormID;
            // The root node's SubPanel becomes the single Fill-docked child of this panel, and
            // every other sub panel is placed below it.
            CustomPanel mainPanel = (parentNode.Tag as SplitterInfo).SubPanel;
            mainPanel.Guid = guid;
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.TreeNode = parentNode;
            this.Controls.Add(mainPanel);
            // InitSubWind has to run before InitLay: it fills FormSubInfo.SubPanelDic, and InitLay
            // populates only the panels found in that dictionary.
            InitSubWind(parentNode);

            //加载挂接的Sub布局
            this.InitLay(parentNode);
        }

        //20151030 修复全局点击重绘问题
        void axStockChartX_OnLButtonDown(object sender, EventArgs e)
        {
            // Hooked to each CustomStockChart's left-button-down in InitLay. The FormSubInfo is
            // looked up under the dialog workspace's current WorkSpaceID rather than this panel's
            // subFormID, so the panels affected are those of the active workspace; when that id
            // has no FormSubInfo nothing happens.
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
            {
                FormSubInfo info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID];
                foreach (CustomPanel panel in info.SubPanelDic.Values)
                {
                    // Paints every registered sub panel with its own BackColor through a temporary
                    // Graphics, disposed right after, which wipes whatever was drawn on its
                    // surface before SetPanelLine marks the clicked chart.
                    Graphics g = panel.CreateGraphics();
                    g.Clear(panel.BackColor);
                    g.Dispose();
                }
                // The as-cast hands SetPanelLine null when the sender is not a Control.
                BaseForm.GetDialogWorkSpace(guid).FormInstance.SetPanelLine(sender as Control);
            }
        }

        void InitSubWind(TreeNode parentNode)
        {
            // Recursive: SetLayout calls it for the root, and it calls itself for each child node.
            // Without a system data handler or a FormSubInfo for subFormID it returns at once,
            // leaving the child panels unattached, and InitLay then finds nothing to fill.
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                return;
            }

            if (!BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(subFormID))
            {
                return;
            }
            FormSubInfo info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[subFormID];
            // On the first call this is the root panel that SetLayout docked; on recursive calls
            // it is a child panel that now acts as the parent of its own children.
            CustomPanel mainPanel = (parentNode.Tag as SplitterInfo).SubPanel;
            mainPanel.Guid = guid;
            // Leaf nodes skip the whole block, which is what ends the recursion.
            if (parentNode.Nodes != null && parentNode.Nodes.Count > 0)
            {
                // IsTopCP is set on every panel that has children, not just on the root.
                mainPanel.IsTopCP = true; //设置顶层Panel
                int index = 0;
                foreach (TreeNode subNode in parentNode.Nodes)
                {
                    SplitterInfo subSplitterInfo = subNode.Tag as SplitterInfo;
                    // Names always combine subFormID with the child's WndID, never with the
                    // parent's name, so depth is flattened: under "WS", a child "A" and its
                    // grandchild "B" become "WS.A" and "WS.B".
                    subSplitterInfo.NodeName = subFormID + "." + subSplitterInfo.WndID; //记录当前结点的全名
                    subNode.Checked = true;
                    CustomPanel subCustomPanel = subSplitterInfo.SubPanel;
                    subCustomPanel.Guid = guid;
                    // PanelIndex counts siblings from 0 in tree order.
                    subCustomPanel.PanelIndex = index; //设置索引
                    subCustomPanel.ParentCP = mainPanel; // 设置父 
                    // Each child is linked both ways: ParentCP points up, while the parent's
                    // CpList and Controls hold the child.
                    mainPanel.CpList.Add(subCustomPanel);
                    mainPanel.Controls.Add(subCustomPanel);
                    index++;
                    subCustomPanel.TreeNode = subNode;

                    // Insert or replace: SubPanelDic is keyed by WndID alone, so when two nodes
                    // anywhere in the tree share a WndID, only the panel visited later stays
                    // registered, and InitLay fills only that one.
                    if (info.SubPanelDic.ContainsKey(subSplitterInfo.WndID))
                        info.SubPanelDic[subSplitterInfo.WndID] = subCustomPanel;
                    else
                        info.SubPanelDic.Add(subSplitterInfo.WndID, subCustomPanel);
                    string rowIndex = "";
                    rowIndex = subSplitterInfo.RowIndex.ToString(); //行索引
                    string colIndex = "";
                    colIndex = subSplitterInfo.ColIndex.ToString(); //列索引
                    string rowHeight = subSplitterInfo.RowHeight;
                    string colWidth = subSplitterInfo.ColWidth;
                    // RowHeight and ColWidth are percent strings applied to the parent's current
                    // size; e.g. "30%" of a 400-pixel-high parent gives 400*30/100 = 120. Integer
                    // division truncates, and a value that is not a whole number once "%" is
                    // removed makes int.Parse throw. Only the height matters for Top-docked
                    // children and only the width for Left-docked ones, since the Fill child takes
                    // whatever space remains.
                    int height = mainPanel.Size.Height * (int.Parse(rowHeight.Replace("%", ""))) / 100;
                    int width = (mainPanel.Size.Width) * (int.Parse(colWidth.Replace("%", ""))) / 100;
                    subCustomPanel.Size = new Size(width, height);

                    // Only leaf panels, the ones that hold content rather than further panels, get
                    // 1 pixel of padding.
                    if (subNode.GetNodeCount(false) == 0)
                    {
                        subCustomPanel.Padding = new System.Windows.Forms.Padding(1);
                    }
                    mainPanel.Controls.Add(subCustomPanel);
                    // A Horizontal parent stacks its children from the top down, and a Vertical
                    // parent lines them up from the left; each child's OrientType is set to the
                    // opposite orientation.
                    if ((parentNode.Tag as SplitterInfo).Orientation == Orientation.Horizontal)
                    {
                        SMSplitter horizontalSplitterBar = null;
                        subCustomPanel.OrientType = Orientation.Vertical;
                        // Bars go only before the second and later children, so n children get at
                        // most n-1 bars, and none when showSplitter is false.
                        if (parentNode.FirstNode != subNode)
                        {
                            if (showSplitter)
                            {
                                horizontalSplitterBar = new SMSplitter();
                                horizontalSplitterBar.Cursor = Cursors.HSplit;

                                horizontalSplitterBar.BackColor = Color.LightGray;
                                horizontalSplitterBar.Height = 3;
                                // The SizeChanged handler sets Height back to 3 whenever the bar
                                // is resized, keeping it a thin line.
                                horizontalSplitterBar.SizeChanged += horizontalSplitterBar_SizeChanged;
                                mainPanel.Controls.Add(horizontalSplitterBar);
                                // The BringToFront order matters: WinForms docks controls in
                                // reverse z-order, and each BringToFront moves the newest control
                                // to the front, so the previous child, this bar and this child end
                                // up stacked in tree order from the edge.
                                horizontalSplitterBar.Dock = DockStyle.Top;
                                horizontalSplitterBar.BringToFront();
                                if (lockSplitter)
                                {
                                    horizontalSplitterBar.Enabled = false;
                                }
                            }
                        }

                        // All children but the last keep their computed height at the top; the
                        // last one is Fill-docked and takes the leftover space, so its own
                        // RowHeight has no effect.
                        if (subNode.NextNode != null)
                        {
                            subCustomPanel.Dock = DockStyle.Top;
                            // SpBar is the bar placed just before this child, or null for the
                            // first child or when bars are hidden.
                            subCustomPanel.SpBar = horizontalSplitterBar;
                            subCustomPanel.BringToFront();
                        }
                        else
                        {
                            subCustomPanel.Dock = DockStyle.Fill;
                            subCustomPanel.SpBar = horizontalSplitterBar;
                            subCustomPanel.BringToFront();
                        }
                    }
                    else if ((parentNode.Tag as SplitterInfo).Orientation == Orientation.Vertical)
                    {
                        // Mirror image of the horizontal branch: a VSplit cursor, a 3-pixel-wide
                        // bar docked Left, and Left-docked children whose width comes from
                        // ColWidth.
                        SMSplitter vertiaclSplitterBar = null;
                        subCustomPanel.OrientType = Orientation.Horizontal;
                        if (parentNode.FirstNode != subNode)
                        {
                            if (showSplitter)
                            {
                                vertiaclSplitterBar = new SMSplitter();
                                vertiaclSplitterBar.Cursor = Cursors.VSplit;
                                vertiaclSplitterBar.BackColor = Color.LightGray;
                                vertiaclSplitterBar.Width = 3;
                                // Keeps the width at 3 the same way the horizontal bar's handler
                                // keeps its height.
                                vertiaclSplitterBar.SizeChanged += vertiaclSplitterBar_SizeChanged;
                                mainPanel.Controls.Add(vertiaclSplitterBar);
                                vertiaclSplitterBar.Dock = DockStyle.Left;
                                vertiaclSplitterBar.BringToFront();
                                if (lockSplitter)
                                {
                                    vertiaclSplitterBar.Enabled = false;
                                }
                            }
                        }
                        if (subNode.NextNode != null)
                        {
                            subCustomPanel.Dock = DockStyle.Left;
                            subCustomPanel.SpBar = vertiaclSplitterBar;
                            subCustomPanel.BringToFront();
                        }
                        else
                        {
                            subCustomPanel.Dock = DockStyle.Fill;
                            subCustomPanel.SpBar = vertiaclSplitterBar;
                            subCustomPanel.BringToFront();
                        }
                    }
                    // OrginalSize captures the size once docking is set up and before the
                    // grandchildren are built.
                    subCustomPanel.OrginalSize = subCustomPanel.Size;
                    // Depth-first: the child's own size, set above, is the base for its children's
                    // percentages.
                    InitSubWind(subNode);
                }
            }
        }

        void vertiaclSplitterBar_MouseMove(object sender, MouseEventArgs e)
        {
            ((Splitter)sender).Cursor = Cursors.VSplit;
        }

        void horizontalSplitterBar_MouseMove(object sender, MouseEventArgs e)
        {
            ((Splitter)sender).Cursor = Cursors.HSplit;
        }

        void horizontalSplitterBar_MouseHover(object sender, EventArgs e)
        {
            ((Splitter)sender).Cursor = Cursors.HSplit;
        }

        void vertiaclSplitterBar_MouseHover(object sender, EventArgs e)
        {
            ((Splitter)sender).Cursor = Cursors.VSplit;
        }

        /// <summary>
        /// 横向控件大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void horizontalSplitterBar_SizeChanged(object sender, EventArgs e)
        {
            ((Splitter)sender).Height = 3;
        }

        /// <summary>
        /// 垂直控件大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void vertiaclSplitterBar_SizeChanged(object sender, EventArgs e)
        {
            ((Splitter)sender).Width = 3;
        }

        /// <summary>
        /// InitLay fills this with one node per sub that has a VisibleSetting, each with child
        /// nodes for those of its tab pages that have one too. These nodes carry a dotted path
        /// string in Tag rather than a SplitterInfo, and entries are only ever appended, so a
        /// second InitLay call adds them again.
        /// </summary>
        List<TreeNode> visibleTreeNodeList = new List<TreeNode>();
        public List<TreeNode> VisibleTreeNodeList
        {
            get { return visibleTreeNodeList; }
            set { visibleTreeNodeList = value; }
        }

        /// <summary>
        /// Turns a key press into a tab switch: every DTSTab whose VkKey equals keyData.ToString()
        /// is selected and its control shown again. Keys is a flags enum, so Keys.F5 gives "F5" and
        /// Ctrl+A gives "A, Control", and VkKey has to match that text. Only DTSTabControls placed
        /// directly in a registered sub panel are searched, and once past the guard the key goes on
        /// to the base class even after a match.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Without a handler or dialog workspace the key is reported as unhandled and the base
            // class is skipped.
            if (BaseForm.GetSystemDataHandler(guid) == null || BaseForm.GetDialogWorkSpace(guid) == null)
            {
                return false;
            }

            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(subFormID))
            {
                FormSubInfo info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[subFormID];
                foreach (CustomPanel subPanel in info.SubPanelDic.Values)
                {
                    foreach (Control contrl in subPanel.Controls)
                    {
                        DTSTabControl tabControl = contrl as DTSTabControl;
                        if (tabControl != null)
                        {
                            foreach (DTSTab tab in tabControl.Tabs)
                            {
                                if (tab.VkKey == keyData.ToString())
                                {
                                    tab.SelectTab();
                                    tabControl.ShowTab();
                                }
                            }
                        }
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 布局初始化
        /// </summary>
        /// <param name="mainTreeNode"></param>
        public void InitLay(TreeNode mainTreeNode)
        {
            // Fills each sub panel registered by InitSubWind with what its Sub describes: Lua
            // tools, an optional tab control, then one control per Lay picked by its GraphOrTable
            // code, and finally a ChartGraphObj and a shared stock chart built from what the lays
            // collected. It uses the same two guards as InitSubWind.
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                return;
            }
            log.Debug("Form InitLay");
            if (!BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(subFormID))
            {
                return;
            }
            FormSubInfo info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[subFormID];
            // Panels without a matching SubsInfoDic entry keep only the layout that InitSubWind
            // gave them.
            foreach (string subPanelWindName in info.SubPanelDic.Keys)
            {
                if (info.SubsInfoDic.ContainsKey(subPanelWindName))
                {//找到对应节点
                    CustomPanel subPanel = info.SubPanelDic[subPanelWindName];
                    
                    // This black is replaced by sub.BgColor a few lines down.
                    subPanel.BackColor = Color.Black;
                    Sub sub = info.SubsInfoDic[subPanelWindName];
                    // LuaTools is created only for a non-empty script; Dispose tests the same
                    // condition before disposing it, so the two checks must stay in step.
                    if (sub.LuaScript != null && sub.LuaScript.Length > 0)
                    {
                        subPanel.LuaTools = new SMLibrary.SMGui.Utils.LuaTools(sub.LuaScript, guid);
                        subPanel.LuaTools.SubPanel = subPanel;
                    }
                    subPanel.SubNodeInfo = sub;
                    subPanel.BackColor = sub.BgColor;
                    DTSTabControl dtsTabCtrl = null;

                    //获取工作区对应的Tree的节点
                    TreeNode subTn = DTSTools.GetTNByName(mainTreeNode, subFormID + "." + subPanelWindName);
                    // subTn is looked up in the layout tree by the "subFormID.window" name
                    // InitSubWind stored, and a missing node leaves it null so the Checked
                    // assignment throws. VisibleSetting "0" unchecks the node; null or any other
                    // value leaves it checked.
                    bool subNodeIsChecked = true;
                    if (sub.VisibleSetting != null)
                    {
                        subNodeIsChecked = (sub.VisibleSetting == "0" ? false : true);
                    }
                    subTn.Checked = subNodeIsChecked;

                    TreeNode visibleSubTreeNode = null;
                    // The mirror node for VisibleTreeNodeList is made only when the sub declares a
                    // VisibleSetting.
                    if (sub.VisibleSetting != null)
                    {
                        visibleSubTreeNode = new TreeNode();
                        visibleSubTreeNode.Tag = subFormID + "." + subPanelWindName;
                        visibleSubTreeNode.Text = subPanelWindName;
                        visibleSubTreeNode.Checked = subNodeIsChecked;
                        visibleTreeNodeList.Add(visibleSubTreeNode);
                    }
                    //显示TAB及其下挂的TAB页
                    if (sub.CustomTabControl != null && sub.CustomTabControl.CustomTabPage != null && sub.CustomTabControl.CustomTabPage.Count > 0)
                    {
                        CustomTabControl mainTabControl = sub.CustomTabControl;
                        dtsTabCtrl = new DTSTabControl(guid);

                        if (mainTabControl.Name != null && mainTabControl.Name.Length > 0)
                        {
                            dtsTabCtrl.Name = mainTabControl.Name;
                        }
                        dtsTabCtrl.BgColor = mainTabControl.BgColor;
                        dtsTabCtrl.FgColor = mainTabControl.TitleFont.Color;
                        dtsTabCtrl.SelectedBgColor = mainTabControl.SelectedBgColor;
                        dtsTabCtrl.SelectedFgColor = mainTabControl.SelectedFgColor;
                        dtsTabCtrl.TabBgColor = mainTabControl.TabBgColor;
                        // Bottom is the default; TabHeadStyle is compared case-insensitively with
                        // TOP, RIGHT and LEFT, and any other text keeps Bottom.
                        dtsTabCtrl.TabHeadStyle = HeadStyle.Bottom;
                        if (mainTabControl.TabHeadStyle != null)
                        {
                            switch (mainTabControl.TabHeadStyle.ToUpper())
                            {
                                case "TOP": dtsTabCtrl.TabHeadStyle = HeadStyle.Top;
                                    break;
                                case "RIGHT": dtsTabCtrl.TabHeadStyle = HeadStyle.Right;
                                    break;
                                case "LEFT": dtsTabCtrl.TabHeadStyle = HeadStyle.Left;
                                    break;
                            }
                        }
                        dtsTabCtrl.TabLineColor = mainTabControl.TabLineColor;
                        dtsTabCtrl.TitleFont = StringHandler.ProcessCustomFont(mainTabControl.TitleFont);
                        // The explicit size and location are overridden by the Fill dock.
                        dtsTabCtrl.Size = new Size(subPanel.Width - 2, subPanel.Height - 2);
                        dtsTabCtrl.Dock = DockStyle.Fill;
                        dtsTabCtrl.Location = new Point(1, 1);
                        dtsTabCtrl.ShowBar = true;

                        dtsTabCtrl.ControlEventName = mainTabControl.ControlEventObject;
                        dtsTabCtrl.ControlEventPosition = mainTabControl.ControlEventPosition;
                        // Pages are sorted with TabPagesCompare first, so they are added to the
                        // control, and their nodes to the layout tree, in that order.
                        mainTabControl.CustomTabPage.Sort(new TabPagesCompare());
                        foreach (CustomTabPage tabPages in mainTabControl.CustomTabPage)
                        {
                            // A page with a hot key shows it in its title, e.g. title "Orders"
                            // with VkKey "F3" becomes "Orders(F3)", and the key is stored for
                            // ProcessDialogKey to match; a blank VkKey passes an empty key.
                            if (tabPages.VkKey == null || tabPages.VkKey.Trim() == "")
                            {
                                dtsTabCtrl.AddTabPages(tabPages.Index, tabPages.Name, tabPages.Title, "", tabPages.TopMost, tabPages.Onclick);
                            }
                            else
                            {
                                dtsTabCtrl.AddTabPages(tabPages.Index, tabPages.Name, tabPages.Title + "(" + tabPages.VkKey + ")", tabPages.VkKey, tabPages.TopMost, tabPages.Onclick);
                            }
                            TreeNode subTabPageTn = new TreeNode();
                            SplitterInfo subTabPageSpInfo = new SplitterInfo();
                            // Each page gets a layout-tree node named by its Index under the sub's
                            // node, e.g. "WS.A.2".
                            subTabPageSpInfo.NodeName = subFormID + "." + subPanelWindName + "." + tabPages.Index;
                            subTabPageTn.Tag = subTabPageSpInfo;
                            subTabPageTn.Text = tabPages.Title;

                            bool pageIsChecked = true;
                            if (tabPages.VisibleSetting != null)
                            {
                                pageIsChecked = (tabPages.VisibleSetting == "0" ? false : true);
                            }
                            subTabPageTn.Checked = pageIsChecked;
                            subTn.Nodes.Add(subTabPageTn);

                            // Page mirror nodes need both a page VisibleSetting and the sub's own
                            // mirror node, so a page setting under a sub without one shows up only
                            // in the layout tree.
                            if (tabPages.VisibleSetting != null && visibleSubTreeNode != null)
                            {
                                TreeNode visibleSubPageTreeNode = new TreeNode();
                                visibleSubPageTreeNode.Tag = subFormID + "." + subPanelWindName + "." + tabPages.Index;
                                visibleSubPageTreeNode.Text = tabPages.Title;
                                visibleSubPageTreeNode.Checked = pageIsChecked;
                                visibleSubTreeNode.Nodes.Add(visibleSubPageTreeNode);
                            }
                        }
                        // ShowTab runs once all pages are added and before the control joins the
                        // sub panel.
                        dtsTabCtrl.ShowTab();
                        subPanel.Controls.Add(dtsTabCtrl);
                    }
                    PlotChart plotChart;
                    PlotSubChart plotSubChart;
                    // Per-sub state for the lay loop: mainStockChart gathers the code "1" lays
                    // when there are no LayGroups and is added after the loop, layGroupChartsBuilt
                    // keeps the group charts from being built twice, and layList gathers the lays
                    // for the ChartGraphObj built after the loop.
                    CustomStockChart mainStockChart = null;
                    bool layGroupChartsBuilt = false;
                    List<Lay> layList = new List<Lay>();
                    // A lay's PlotChart is handled apart from its GraphOrTable code, so one lay
                    // can add both a plot control and the content chosen below.
                    foreach (Lay lay in sub.Lay)
                    {
                        if (lay.PlotChart != null)
                        {
                            // IsSubChart "0" makes a PlotChart and "1" a PlotSubChart; any other
                            // value adds neither.
                            if (lay.PlotChart.IsSubChart == "0")
                            {
                                // Empty names and object ids get defaults before the constructor
                                // sees them, and the defaulted name is written back into the lay's
                                // PlotChart config.
                                if (string.IsNullOrEmpty(lay.PlotChart.Name))
                                {
                                    lay.PlotChart.Name = "PlotChart";
                                }
                                if (string.IsNullOrEmpty(lay.PlotChart.ObjectGuid))
                                {
                                    lay.PlotChart.ObjectGuid = "";
                                }
                              
                                plotChart = new PlotChart(lay.PlotChart.Name.ToString(), lay.PlotChart.ObjectGuid);
                                plotChart.Dock = DockStyle.Fill;
                                if (!string.IsNullOrEmpty(lay.PlotChart.Name))
                                {
                                    plotChart.Name = lay.PlotChart.Name;
                                }
                                // Placement rule repeated in the branches below: with a tab
                                // control the new control goes to each page whose Index equals
                                // lay.TabPageIndex, and when no page matches it is created but
                                // never shown; without tabs it goes into the sub panel itself.
                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    // The plot chart is added only to the page whose Index equals
                                    // the lay's TabPageIndex.
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            tabPag.Controls.Add(plotChart);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(plotChart);
                                }
                            }
                            else if (lay.PlotChart.IsSubChart == "1")
                            {
                                if (string.IsNullOrEmpty(lay.PlotChart.Name))
                                {
                                    lay.PlotChart.Name = "PlotSubChart";
                                }
                                if (string.IsNullOrEmpty(lay.PlotChart.ObjectGuid))
                                {
                                    lay.PlotChart.ObjectGuid = "";
                                }

                                plotSubChart = new PlotSubChart(lay.PlotChart.Name.ToString(), lay.PlotChart.ObjectGuid);
                                plotSubChart.Dock = DockStyle.Fill;
                                if (!string.IsNullOrEmpty(lay.PlotChart.Name))
                                {
                                    plotSubChart.Name = lay.PlotChart.Name;
                                }
                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            tabPag.Controls.Add(plotSubChart);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(plotSubChart);
                                }
                            }
                        }

                        // Code "0": a CDGVLayPanel whose scope id is
                        // "{WorkSpaceID}subID.subFormID.window", e.g. "{W1}S.F.A". Its refresh
                        // callbacks are this panel's cdgv_RefreshGraph and cdgv_RefreshTable, so
                        // the refresh requests it raises are resolved against this panel's dialog
                        // workspace.
                        if ("0" == lay.GraphOrTable)
                        {
                            CDGVLayPanel subLayPanel = new CDGVLayPanel(lay, "{"+BaseForm.GetDialogWorkSpace(guid).WorkSpaceID+"}"+subID + "." + subFormID + "." + subPanelWindName, guid);
                            subLayPanel.AddRefreshGraph(this.cdgv_RefreshGraph);
                            subLayPanel.AddRefreshTable(this.cdgv_RefreshTable);
                            subLayPanel.Dock = DockStyle.Fill;
                            if (sub.CustomTabControl != null && dtsTabCtrl != null)//使用子TAB标题页
                            {
                                foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                {
                                    if (tabPag.Index == lay.TabPageIndex)
                                    {
                                        tabPag.Controls.Add(subLayPanel);
                                    }
                                }
                            }
                            else
                            {
                                subPanel.Controls.Add(subLayPanel);
                            }
                        }

                        else if ("1" == lay.GraphOrTable)
                        {
                            // With LayGroups, one CustomStockChart is built per group from the
                            // group's ";"-separated lay ids. The group charts are built once, at
                            // the first code "1" lay, and later lays are still processed.
                            if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                            {
                                foreach (LayGroup sg in sub.LayGroup)
                                {
                                    if (layGroupChartsBuilt)
                                    {
                                        break;
                                    }
                                    // One chart per group; its GroupID is what cdgv_RefreshGraph
                                    // later compares when it picks the chart to refresh.
                                    CustomStockChart subStockChart = new CustomStockChart(guid);
                                    
                                    subStockChart.Size = new System.Drawing.Size(subPanel.Width - 2, subPanel.Height - 2);
                                    subStockChart.GroupID = sg.GroupID;
                                    subStockChart.BackColor = Color.Black;
                                    subStockChart.Sub = sub;
                                    // The group's DisplayBar decides whether the chart's menu
                                    // strip shows; without it the inner axStockChartX is docked to
                                    // fill the whole chart, and it starts hidden either way.
                                    subStockChart.msMenu.Visible = sg.DisplayBar;
                                    subStockChart.Dock = DockStyle.Fill;
                                     
                                    subStockChart.AddOnLButtonDownEvent(this.axStockChartX_OnLButtonDown);
                                    if (!sg.DisplayBar)
                                    {
                                        subStockChart.axStockChartX.Dock = DockStyle.Fill;
                                    }
                                    subStockChart.axStockChartX.Visible = false;
                                    // Group values are ';'-separated lay ids: "3;5;" splits into
                                    // "3", "5" and an empty piece, which is skipped, and this
                                    // sub's lays with ids 3 and 5 are attached. A non-numeric
                                    // piece makes Convert.ToInt32 throw; the Substring call
                                    // returns the whole piece.
                                    for (int i = 0; i < sg.Value.Split(';').Length; i++)
                                    {
                                        if (sg.Value.Split(';')[i].Length > 0)
                                        {
                                            string splitvalue = sg.Value.Split(';')[i];
                                            int LayID = Convert.ToInt32(splitvalue.Substring(0, sg.Value.Split(';')[i].Length));
                                            foreach (Lay SetLayit in sub.Lay)
                                            {
                                                if (SetLayit.LayID == LayID)
                                                {
                                                    subStockChart.Lay.Add(LayID, SetLayit);
                                                }
                                            }
                                        }
                                    }
                                    // Init runs after the lays are attached and before the chart
                                    // joins the sub panel.
                                    subStockChart.Init(); 
                                    subPanel.Controls.Add(subStockChart);
                                    // All group charts are Fill-docked, so the last group brought
                                    // to front is the one on top.
                                    subStockChart.BringToFront();

                                    //添加分割条
                                    ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                                    // Appends a separator to the chart's context menu.
                                    subStockChart.cmsChart.Items.Add(toolStripSeparator);

                                }
                                layGroupChartsBuilt = true;
                            }
                            else
                            {
                                // Without LayGroups a single chart with GroupID 0 collects the
                                // code "1" lays by LayID.
                                if (mainStockChart == null)
                                {
                                    mainStockChart = new CustomStockChart(guid);
                                    mainStockChart.Size = new System.Drawing.Size(subPanel.Width - 2, subPanel.Height - 2);
                                    mainStockChart.GroupID = 0;
                                    mainStockChart.BackColor = Color.Black;
                                    mainStockChart.Sub = sub;
                                    //隐藏菜单
                                    mainStockChart.msMenu.Visible = false;
                                    mainStockChart.Dock = DockStyle.Fill;

                                    if (!mainStockChart.msMenu.Visible)
                                    {
                                        mainStockChart.axStockChartX.Dock = DockStyle.Fill;
                                    }
                                    mainStockChart.axStockChartX.Visible = false;
                                    // This chart joins the sub panel and is initialised only after
                                    // the loop, once all its lays are known.
                                    mainStockChart.AddOnLButtonDownEvent(this.axStockChartX_OnLButtonDown);
                                }

                                if (mainStockChart != null)
                                {
                                    mainStockChart.Lay[lay.LayID] = lay;
                                }
                            }

                        }
                        else if ("2" == lay.GraphOrTable)
                        {
                            // Code "2": the EventID picks the kind of trader entry panel. Each
                            // kind's instance is cached in a dialog-workspace dictionary under the
                            // lay's EntryID, or under the EventID when EntryID is blank, so lays
                            // with the same id share one panel. A WinForms control has only one
                            // parent, so adding a shared instance again moves it, and the last
                            // placement wins.
                            if ("StandardTraderEntry" == lay.EventID)
                            {
                                string entryID = lay.EntryID;
                                if (entryID == null || entryID.Trim() == "")
                                {
                                    entryID = lay.EventID;
                                }
                                StandardTraderEntryPanel stePanel = null;
                                // A key that is present with a null value is handled like a
                                // missing one: a new panel is made and stored under it.
                                if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(entryID))
                                {
                                    stePanel = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID];
                                    if (stePanel == null)
                                    {
                                        stePanel = new StandardTraderEntryPanel(lay,guid);
                                        stePanel.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID] = stePanel;
                                    }
                                }
                                else
                                {
                                    stePanel = new StandardTraderEntryPanel(lay,guid);
                                    stePanel.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID] = stePanel;
                                }

                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            // PanelDTSTabControl and PanelDTSTabPage record which
                                            // tab hosts the panel.
                                            stePanel.PanelDTSTabControl = dtsTabCtrl;
                                            stePanel.PanelDTSTabPage = tabPag;
                                            tabPag.Controls.Add(stePanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(stePanel);
                                    // With no tab control of its own, the panel looks for a
                                    // DTSTabPage among the sub panel's ancestors, e.g. when this
                                    // WorkSpacePanel is nested in a tab page through code "4", and
                                    // that page's Parent is taken as its DTSTabControl.
                                    Control parentDTSTab = checkParentDTSTab(subPanel);
                                    if (parentDTSTab != null)
                                    {
                                        stePanel.PanelDTSTabControl = (DTSTabControl)parentDTSTab.Parent;
                                        stePanel.PanelDTSTabPage = (DTSTabPage)parentDTSTab;
                                    }
                                }
                            }
                            else if ("StandardTraderEntryBS" == lay.EventID)
                            {
                                // Same pattern as the StandardTraderEntry branch but with its own
                                // cache dictionary, so both kinds can use the same entry id
                                // without meeting.
                                string entryID = lay.EntryID;
                                if (entryID == null || entryID.Trim() == "")
                                {
                                    entryID = lay.EventID;
                                }
                                StandardTraderEntryPanelBS stePanel = null;
                                if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(entryID))
                                {
                                    stePanel = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID];
                                    if (stePanel == null)
                                    {
                                        stePanel = new StandardTraderEntryPanelBS(lay,guid);
                                        stePanel.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID] = stePanel;
                                    }
                                }
                                else
                                {
                                    stePanel = new StandardTraderEntryPanelBS(lay,guid);
                                    stePanel.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID] = stePanel;
                                }

                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            stePanel.PanelDTSTabControl = dtsTabCtrl;
                                            stePanel.PanelDTSTabPage = tabPag;
                                            tabPag.Controls.Add(stePanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(stePanel);
                                    Control parentDTSTab = checkParentDTSTab(subPanel);
                                    if (parentDTSTab != null)
                                    {
                                        stePanel.PanelDTSTabControl = (DTSTabControl)parentDTSTab.Parent;
                                        stePanel.PanelDTSTabPage = (DTSTabPage)parentDTSTab;
                                    }
                                }
                            }
                            else if ("WELROZOTraderEntry" == lay.EventID)
                            {
                                // Same caching and placement pattern once more, with
                                // WelrozoTraderEntryPnlDict as the cache.
                                string entryID = lay.EntryID;
                                if (entryID == null || entryID.Trim() == "")
                                {
                                    entryID = lay.EventID;
                                }
                                WELROZOTraderEntryPanel1 welrozoPanel = null;
                                if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(entryID))
                                {
                                    welrozoPanel = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID];
                                    if (welrozoPanel == null)
                                    {
                                        welrozoPanel = new WELROZOTraderEntryPanel1(lay, guid);
                                        welrozoPanel.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID] = welrozoPanel;
                                    }
                                }
                                else
                                {
                                    welrozoPanel = new WELROZOTraderEntryPanel1(lay, guid);
                                    welrozoPanel.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID] = welrozoPanel;
                                }

                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            welrozoPanel.PanelDTSTabControl = dtsTabCtrl;
                                            welrozoPanel.PanelDTSTabPage = tabPag;
                                            tabPag.Controls.Add(welrozoPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(welrozoPanel);
                                    Control parentDTSTab = checkParentDTSTab(subPanel);
                                    if (parentDTSTab != null)
                                    {
                                        welrozoPanel.PanelDTSTabControl = (DTSTabControl)parentDTSTab.Parent;
                                        welrozoPanel.PanelDTSTabPage = (DTSTabPage)parentDTSTab;
                                    }
                                }
                            }
                            else if ("ObviTiaTraderEntry" == lay.EventID)
                            {
                                // ObviTia and Combination entry panels are one per workspace and
                                // take no id. The first lay creates the panel and later lays reuse
                                // it.
                                if (BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel == null)
                                {
                                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel = new ObviTiaTraderEntryPanel(lay,guid);
                                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.Dock = DockStyle.Fill;
                                }
                               
                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabControl = dtsTabCtrl;
                                            BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabPage = tabPag;
                                            tabPag.Controls.Add(BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel);
                                    Control parentDTSTab = checkParentDTSTab(subPanel);
                                    if (parentDTSTab != null)
                                    {
                                        BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabControl = (DTSTabControl)parentDTSTab.Parent;
                                        BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabPage = (DTSTabPage)parentDTSTab;
                                    }
                                }
                            }
                            else if ("CombinationTraderEntry" == lay.EventID)
                            {
                                if (BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel == null)
                                {
                                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel = new CombinationTraderEntryPanel(lay,guid);
                                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.Dock = DockStyle.Fill;
                                }
                               
                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabControl = dtsTabCtrl;
                                            BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabPage = tabPag;
                                            tabPag.Controls.Add(BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel);
                                    Control parentDTSTab = checkParentDTSTab(subPanel);
                                    if (parentDTSTab != null)
                                    {
                                        BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabControl = (DTSTabControl)parentDTSTab.Parent;
                                        BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabPage = (DTSTabPage)parentDTSTab;
                                    }
                                }
                            }

                        }
                        else if ("3" == lay.GraphOrTable)
                        {
                            // Code "3": the first ReportConfig whose ReportID equals the lay's
                            // gets a CustomerAccountQuery; the break keeps it to one control per
                            // lay, and no match adds nothing.
                            foreach (ReportConfig report in BaseForm.GetSingleXmlPart(guid).ReportConfigList)
                            {
                                if (report.ReportID == lay.ReportID)
                                {
                                    CustomerAccountQuery cusAccountQuery = new CustomerAccountQuery(report, guid);
                                    cusAccountQuery.Dock = DockStyle.Fill;
                                    if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                    {
                                        foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                        {
                                            if (tabPag.Index == lay.TabPageIndex)
                                            {
                                                tabPag.Controls.Add(cusAccountQuery);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        subPanel.Controls.Add(cusAccountQuery);
                                    }
                                    break;
                                }
                            }
                        }
                        else if ("4" == lay.GraphOrTable)
                        {
                            // Code "4": a nested WorkSpacePanel built from the lay's own form
                            // description. Its subID chains the outer names, e.g. "S.F.A.X.7" for
                            // subID S, form F, window A, sub X and lay 7.
                            if (lay.FormInfo != null && lay.FormInfo.SplitterInfoTree != null)
                            {
                                WorkSpacePanel wp = new WorkSpacePanel(subID+"." + subFormID + "." + subPanelWindName + "." +sub.SubID+"."+ lay.LayID, guid);
                                wp.SubFormID = lay.FormInfo.WorkSpacePart.FormID;
                                wp.ShowSplitter = lay.FormInfo.WorkSpacePart.ShowSplitter;
                                FormSubInfo wpInfo = new FormSubInfo();
                                wpInfo.SubsInfoDic = lay.FormInfo.Subs;
                                // A fresh FormSubInfo is stored under the nested form's id,
                                // replacing any entry with that key, so nested forms sharing a
                                // FormID share one slot in AllFormSubInfoDic.
                                BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[wp.SubFormID] = wpInfo;
                                wp.Dock = DockStyle.Fill;
                                if (sub.CustomTabControl != null && dtsTabCtrl != null)
                                {
                                    foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                    {
                                        if (tabPag.Index == lay.TabPageIndex)
                                        {
                                            tabPag.Controls.Add(wp);
                                        }
                                    }
                                }
                                else
                                {
                                    subPanel.Controls.Add(wp);
                                }
                                // SetLayout runs only after the nested panel is placed and docked,
                                // so InitSubWind's percentages start from the size it has in its
                                // host.
                                wp.SetLayout(lay.FormInfo.SplitterInfoTree);
                            }
                        }
                        else if ("5" == lay.GraphOrTable)//已经过时，保留以防老的脚本调用
                        {
                        }
                        else if ("6" == lay.GraphOrTable)
                        {
                            // Code "6": a CustomerControlEvent given a new empty dictionary and
                            // brought to the front of its host.
                            Dictionary<string, string> tmpDictionary = new Dictionary<string, string>();
                            CustomerControlEvent customerControlEvent = new CustomerControlEvent(lay, tmpDictionary, guid);
                            customerControlEvent.Dock = DockStyle.Fill;
                            if (sub.CustomTabControl != null && dtsTabCtrl != null)
                            {
                                foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                {
                                    if (tabPag.Index == lay.TabPageIndex)
                                    {
                                        tabPag.Controls.Add(customerControlEvent);
                                    }
                                }
                            }
                            else
                            {
                                subPanel.Controls.Add(customerControlEvent);
                            }
                            customerControlEvent.BringToFront();
                        }
                        else if ("7" == lay.GraphOrTable)
                        {
                            // Code "7" lays are collected, not placed. With LayGroups only the
                            // first group's ids are gathered, and only while layList is still
                            // empty, so the current lay is included only if that group lists it;
                            // without groups every code "7" lay is added in config order.
                            if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                            {
                                if (layList.Count == 0)
                                {
                                    LayGroup layGroup = sub.LayGroup[0];
                                    for (int i = 0; i < layGroup.Value.Split(';').Length; i++)
                                    {
                                        if (layGroup.Value.Split(';')[i].Length > 0)
                                        {
                                            string splitvar = layGroup.Value.Split(';')[i];
                                            int LayID = Convert.ToInt32(splitvar.Substring(0, layGroup.Value.Split(';')[i].Length));
                                            foreach (Lay SetLayit in sub.Lay)
                                            {
                                                if (SetLayit.LayID == LayID)
                                                {
                                                    layList.Add(SetLayit);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else 
                            {
                                layList.Add(lay);
                            }
                        }
                        else if ("8" == lay.GraphOrTable)
                        {
                            // Code "8": a DTSTreeControl initialised from the lay before placement
                            // and told to start fetching data once placed; like code "0" it
                            // reports refreshes to this panel's callbacks.
                            DTSTreeControl cesTop = new DTSTreeControl();
                            cesTop.Guid = guid;
                            cesTop.LayInformation = lay;
                            cesTop.InitTree();
                            cesTop.AddRefreshGraph(this.cdgv_RefreshGraph);
                            cesTop.AddRefreshTable(this.cdgv_RefreshTable);
                            cesTop.Dock = DockStyle.Fill;
                            if (sub.CustomTabControl != null && dtsTabCtrl != null)
                            {
                                foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                {
                                    if (tabPag.Index == lay.TabPageIndex)
                                    {
                                        tabPag.Controls.Add(cesTop);
                                    }
                                }
                            }
                            else
                            {
                                subPanel.Controls.Add(cesTop);
                            }
                            cesTop.StartGetData();
                        }
                        else if ("9" == lay.GraphOrTable)
                        {
                            // Code "9": a DTSWebControl initialised from the lay and brought to
                            // the front of its host.
                            DTSWebControl customerBrowser = new DTSWebControl();
                            customerBrowser.Guid = guid;
                            customerBrowser.LayInformation = lay;
                            customerBrowser.InitWeb();
                            customerBrowser.Dock = DockStyle.Fill;
                            if (sub.CustomTabControl != null && dtsTabCtrl != null)
                            {
                                foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                {
                                    if (tabPag.Index == lay.TabPageIndex)
                                    {
                                        tabPag.Controls.Add(customerBrowser);
                                    }
                                }
                            }
                            else
                            {
                                subPanel.Controls.Add(customerBrowser);
                            }
                            customerBrowser.BringToFront();
                        }
                        else if ("13" == lay.GraphOrTable)//客户端自定义协作开发图形
                        {
                            #region 仅提供协作方灵活开发接口，不提供内置图形了
                            // Code "13": the control instance comes from lay.Chart itself, so the
                            // lay has to carry one; it receives the lay and guid before Init.
                            CustomerChart customerChart = lay.Chart;
                            customerChart.LayInformation = lay;
                            customerChart.Guid = guid;
                            customerChart.Init();
                            customerChart.Dock = DockStyle.Fill;
                            if (sub.CustomTabControl != null && dtsTabCtrl != null)
                            {
                                foreach (DTSTabPage tabPag in dtsTabCtrl.TabPages)
                                {
                                    if (tabPag.Index == lay.TabPageIndex)
                                    {
                                        tabPag.Controls.Add(customerChart);
                                    }
                                }
                            }
                            else
                            {
                                subPanel.Controls.Add(customerChart);
                            }
                            #endregion
                        }
                    }
                    // The chart object is built only when code "7" lays were collected.
                    if (layList.Count > 0)
                    {
                        ToolStrip toolMenu = null;
                        bool hideDropDownMenu = false;
                        foreach (Lay lay in sub.Lay)
                        {
                            if (lay.ShowMenu)
                            {
                                // One toolbar per sub, made by the first lay with ShowMenu, which
                                // also supplies HideDropDownMenu; every ShowMenu lay with a Graph
                                // adds its items, including lays that are not in layList.
                                if (toolMenu == null)
                                {
                                    toolMenu = GetDefaultGraphToolStrip();
                                    toolMenu.Dock = DockStyle.Top;
                                    subPanel.Controls.Add(toolMenu);
                                    toolMenu.BringToFront();
                                    hideDropDownMenu = lay.HideDropDownMenu;
                                }
                                if (lay.Graph != null)
                                {
                                    if (toolMenu != null)
                                    {
                                        // CreateDict groups the items under their parents, then
                                        // AddMenu builds the toolbar items from that map.
                                        AddMenu(CreateDict(lay.Graph.MenuItems, toolMenu));
                                    }
                                }
                            }
                        }
                        // The chart object is named after the sub's SubID and carries the toolbar
                        // (null when no lay has ShowMenu), the workspace id, the sub and the
                        // graph-cache flag from the XML workspace part.
                        ChartGraphObj chartObj = new ChartGraphObj();
                        chartObj.Name = sub.SubID;

                        chartObj.HideDropDownMenu = hideDropDownMenu;
                        chartObj.MenuBar = toolMenu;
                        chartObj.Guid = this.guid;
                        chartObj.UseCache = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.UseGraphCache;
                        chartObj.WorkSpaceID = subFormID;
                        chartObj.RelateSub = sub;

                        chartObj.Dock = DockStyle.Fill;
                        subPanel.BackColor = Color.Yellow;
                        subPanel.Controls.Add(chartObj);

                        // Brought to the front over any other Fill-docked content the lays added
                        // to this panel.
                        chartObj.BringToFront();

                        //图形初始化
                        chartObj.InitEvent();

                        // Chart panels are added in layList order, after InitEvent and before
                        // SetMainGraph picks the main graph.
                        foreach (Lay tmpLay in layList)
                        {
                            chartObj.AddChartPanelByLay(tmpLay);
                        }
                        //主图图形面板，注意，不支持多主图，存在多个的话会显示最后一个。
                        chartObj.SetMainGraph();
                        chartObj.AddLocalSavedIndicator();
                        chartObj.InitRightMenuItem();
                        // Outside the DTSServerRunSS mode the chart registers through
                        // RegisterSS4PureLua; in that mode it starts receiving graph data unless
                        // the handler reports an L2C strategy, in which case neither is started
                        // here.
                        if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode != LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                        {
                            chartObj.RegisterSS4PureLua();
                        }
                        else
                        {   
                            if (!BaseForm.GetSystemDataHandler(guid).IsL2CStrategy()) {
                                chartObj.StartReceiveGraphData();
                            }
                        }
                    }
                    //主图图形面板
                    if (mainStockChart != null)
                    {
                        // The shared stock chart joins the panel last and is brought to front, so
                        // it sits above the chart object and the lay controls; Init runs once it
                        // has a parent.
                        subPanel.Controls.Add(mainStockChart);
                        mainStockChart.Init();

                        mainStockChart.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// 创建格式化的Dictionary菜单结构
        /// </summary>
        /// <param name="list">菜单</param>
        /// <param name="menu">工具栏</param>
        public Dictionary<CustomerMenuItem,List<CustomerMenuItem>> CreateDict(List<CustomerMenuItem> list, ToolStrip menu)
        {
            // Builds a parent-to-children map for AddMenu: a root entry, whose Items are the
            // toolbar's own items, then one entry per menu item. Each item is attached under the
            // first key, in the dictionary's enumeration order, whose GroupID equals its
            // ParentItemID; top-level items therefore need the ParentItemID matching the root's
            // GroupID, which keeps its constructed value here, and an item matching no key is left
            // out.
            CustomerMenuItem rootItem = new CustomerMenuItem();
            rootItem.ParentItemID = -1;
            rootItem.Items = menu.Items;
            Dictionary<CustomerMenuItem, List<CustomerMenuItem>> test = new Dictionary<CustomerMenuItem, List<CustomerMenuItem>>();
            test.Add(rootItem, new List<CustomerMenuItem>());
            foreach (CustomerMenuItem item in list)
            {
                test.Add(item, new List<CustomerMenuItem>());
            }


            // Example: item A with GroupID 1 and item B with ParentItemID 1 give A a child list
            // holding B, while B is also a key with an empty list.
            foreach (CustomerMenuItem item in list)
            {
                foreach(CustomerMenuItem itemm in test.Keys)
                {
                    if (item.ParentItemID == itemm.GroupID)
                    {
                        test[itemm].Add(item);
                        break;
                    }
                }
            }
            return test;
        }

        /// <summary>
        /// 将菜单按层次添加到工具栏中
        /// </summary>
        /// <param name="dict">分层后的菜单列表</param>
        public void AddMenu(Dictionary<CustomerMenuItem, List<CustomerMenuItem>> dict)
        {
            // Walks the keys in enumeration order and creates each child as a toolbar item inside
            // its parent's Items. A non-root key receives Items only when it is itself added as a
            // child, so the map works when each parent precedes its children, which CreateDict's
            // order (root first, then list order) gives when the list has parents before children.
            foreach (CustomerMenuItem item in dict.Keys)
            {
                foreach (CustomerMenuItem item2 in dict[item])
                {
                    // IsNeedDropIcon selects a ToolStripDropDownButton, otherwise a
                    // ToolStripMenuItem. Both keep the trimmed Onclick script in Tag, and Click is
                    // wired to item_Click only when that script is non-empty; a null Onclick
                    // throws at Trim.
                    if (item2.IsNeedDropIcon)
                    {
                        ToolStripDropDownButton toolStripDropDown = new ToolStripDropDownButton();
                        toolStripDropDown.Text = item2.MenuItemText;
                        toolStripDropDown.Image = item2.Icon;
                        
                        toolStripDropDown.Name = item2.MenuItemText;
                        toolStripDropDown.BackColor = item2.Bgcolor;
                        toolStripDropDown.Tag = item2.Onclick.Trim();
                        toolStripDropDown.TextImageRelation = TextImageRelation.TextBeforeImage;
                        if (toolStripDropDown.Tag.ToString() != "")
                        {
                            toolStripDropDown.Click += new EventHandler(item_Click);
                        }
                        item.Items.Add(toolStripDropDown);
                        // The new item is fetched back by Name, which is MenuItemText;
                        // ToolStripItemCollection's string indexer returns the first item with
                        // that name, so siblings sharing a text share the first one's drop-down
                        // list for their children.
                        item2.Items = ((ToolStripDropDownButton)item.Items[item2.MenuItemText]).DropDownItems;
                    }
                    else
                    {
                        ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                        toolStripMenuItem.Text = item2.MenuItemText;
                        toolStripMenuItem.Image = item2.Icon;
                        
                        toolStripMenuItem.Name = item2.MenuItemText;
                        toolStripMenuItem.BackColor = item2.Bgcolor;
                        toolStripMenuItem.Tag = item2.Onclick.Trim();
                        toolStripMenuItem.TextImageRelation = TextImageRelation.TextBeforeImage;
                        if (toolStripMenuItem.Tag.ToString() != "")
                        {
                            toolStripMenuItem.Click += new EventHandler(item_Click);
                        }
                        item.Items.Add(toolStripMenuItem);
                        item2.Items = ((ToolStripMenuItem)item.Items[item2.MenuItemText]).DropDownItems;
                    }
                    
                }
            }
        }

        /// <summary>
        /// 菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void item_Click(object sender, EventArgs e)
        {

            // The clicked item's Tag holds the Lua script set by AddMenu. The loop reads
            // ValidInput on each RegTextBox placed directly in this panel and swallows any
            // exception, and the finally block runs the script through the dialog workspace's
            // ExecuteLua, passing this panel, whether or not that loop threw, as long as the
            // workspace exists.
            ToolStripItem sen = sender as ToolStripItem;
            string luaScript = sen.Tag.ToString();
            try
            {
                //检查是否主界面中有文本框，需要取值
                foreach (Control o in Controls)
                {
                    if (o is RegTextBox)
                    {
                        bool input = (o as RegTextBox).ValidInput;
                    }
                }
            }
            catch (Exception)
            {
                //执行错误表示脚本中无列表使用方不允许值录入
            }
            finally
            {
                //无过滤客户端脚本执行
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, luaScript);
                }
            }
        }

        /// <summary>
        /// 获取工具栏
        /// </summary>
        /// <returns></returns>
        public ToolStrip GetDefaultGraphToolStrip()
        {
            // A plain ToolStrip with its grip hidden; InitLay docks it to the top of the sub
            // panel.
            ToolStrip ts = new ToolStrip();
            ts.GripStyle = ToolStripGripStyle.Hidden;
            return ts;
        }

        //检查subPanel是否在DTSTab控件中
        private Control checkParentDTSTab(Control panel)
        {
            // Climbs the parent chain starting at panel.Parent, so the panel itself is never
            // returned, and yields the first DTSTabPage ancestor, or null once past the top. E.g.
            // a sub panel inside this WorkSpacePanel inside a DTSTabPage returns that page.
            if (panel != null)
            {
                if (panel.Parent is DTSTabPage)
                {
                    return panel.Parent;
                }
                else
                {
                    panel = panel.Parent;
                    return checkParentDTSTab(panel);
                }
            }
            else
            {
                return null;
            }
        }

        private void cdgv_RefreshGraph(string receiverScope, Dictionary<int, string> pararmeter)
        {
            // Callback registered by code "0" and code "8" controls. It resolves the receiver
            // scope into workspace, sub and lay ids, then for each listed sub panel refreshes the
            // stock chart of the matching group and rebuilds the ChartGraphObj; an empty scope
            // does nothing.
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = GetScopeDic(receiverScope);
            FormSubInfo info = null;
            if (scopeDic == null)
            {
                return;
            }
            foreach (string workSpace in scopeDic.Keys)
            {
                Dictionary<string, List<int>> subDic = scopeDic[workSpace];

                if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(workSpace))
                {
                    info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[workSpace];
                }

                if (info != null)
                {
                    foreach (string subId in subDic.Keys)
                    {
                        CustomPanel subPanel = null;
                        if (info.SubPanelDic.ContainsKey(subId))
                        {
                            subPanel = info.SubPanelDic[subId];

                        }
                        if (subPanel != null)
                        {
                            Sub sub = null;
                            if (info.SubsInfoDic.ContainsKey(subId))
                            {
                                sub = info.SubsInfoDic[subId];
                            }
                            if (sub != null)
                            {
                                // groupID is the GroupID of the first LayGroup whose numeric ids
                                // all appear in the scope's lay list, or 0 when none does. E.g.
                                // scope lays [3, 5] with groups "3;5" (GroupID 1) and "3;7"
                                // (GroupID 2) picks 1; pieces that are not numbers are ignored, so
                                // a group with no numeric ids matches any scope.
                                int groupID = 0;
                                if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                                {
                                    foreach (LayGroup sg in sub.LayGroup)
                                    {
                                        bool b = true;
                                        string[] values = sg.Value.Split(';');
                                        if (values != null && values.Length > 0)
                                        {
                                            foreach (string v in values)
                                            {
                                                if (DTSTools.IsNumber(v))
                                                {
                                                    int intV = 0;
                                                    int.TryParse(v, out intV);
                                                    if (!subDic[subId].Contains(intV))
                                                    {
                                                        b = false;
                                                        break;
                                                    }
                                                }

                                            }
                                        }
                                        if (b)
                                        {
                                            groupID = sg.GroupID;
                                            break;
                                        }
                                    }
                                }

                                foreach (Control contrl in subPanel.Controls)
                                {
                                    if (contrl is CustomStockChart)
                                    {
                                        CustomStockChart customerChart = contrl as CustomStockChart;

                                        if (customerChart != null)
                                        {
                                            // Every stock chart hides its series form; the one
                                            // with the chosen GroupID is refreshed with the server
                                            // time and the parameters, and the others stop their
                                            // timers.
                                            customerChart.ChartSeriesForm.Hide();
                                            if (customerChart.GroupID == groupID)
                                            {
                                                if (!customerChart.msMenu.Visible)
                                                {
                                                    // With the menu strip hidden, the inner chart is
                                                    // resized to cover the whole chart.
                                                    customerChart.axStockChartX.Size = new Size(customerChart.Width, customerChart.Height);
                                                }
                                                customerChart.ServerDateTime = LuaFrameWork.CallBackClass.GetServerDateTime();
                                                customerChart.RefreshGraph(pararmeter);
                                            }
                                            else
                                            {
                                                customerChart.StopTimer();
                                            }
                                        }
                                    }
                                    else if (contrl is ChartGraphObj)//图形区
                                    {
                                        ChartGraphObj chartObj = contrl as ChartGraphObj;
                                        List<Lay> layList = new List<Lay>();
                                        if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                                        {
                                            // LayGroup is indexed by the GroupID value rather than
                                            // searched, so the right group is read only while each
                                            // GroupID equals its position in the list; GroupID 1
                                            // reads the second entry, and with no match groupID 0
                                            // reads the first.
                                            LayGroup layGroup = sub.LayGroup[groupID];
                                            for (int i = 0; i < layGroup.Value.Split(';').Length; i++)
                                            {
                                                if (layGroup.Value.Split(';')[i].Length > 0)
                                                {
                                                    string t = layGroup.Value.Split(';')[i];
                                                    int layID = Convert.ToInt32(t.Substring(0, layGroup.Value.Split(';')[i].Length));
                                                    foreach (Lay SetLayit in sub.Lay)
                                                    {
                                                        if (SetLayit.LayID == layID)
                                                        {
                                                            layList.Add(SetLayit);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without groups the lays are every code "7" lay, the
                                            // same set InitLay collected.
                                            foreach (Lay SetLayit in sub.Lay)
                                            {
                                                if (SetLayit.GraphOrTable == "7")
                                                {
                                                    layList.Add(SetLayit);
                                                }
                                            }
                                        }
                                        if (layList.Count > 0)
                                        {
                                            // The whole rebuild runs inside the lock returned by
                                            // GetLock4DicStock, so other code locking that object
                                            // waits until the panels are back. Indicator values
                                            // saved before RemoveAllChartPanel are added back
                                            // after RefreshGraph.
                                            lock (chartObj.GetLock4DicStock())
                                            {
                                                chartObj.Name = (sub.SubID);
                                                
                                                //0915  刷新之前保存用户指标对应的printvalue
                                                chartObj.SaveLocalSavedIndicator();

                                                chartObj.RemoveAllChartPanel();
                                                foreach (Lay tmpLay in layList)
                                                {
                                                    chartObj.AddChartPanelByLay(tmpLay);
                                                }
                                                chartObj.Pararmeter = pararmeter;
                                                chartObj.SetMainGraph();
                                                chartObj.GroupID = groupID;
                                                
                                                chartObj.InitRightMenuItem();
                                                chartObj.RefreshGraph();
                                                chartObj.AddLocalSavedIndicator();
                                                // Outside DTSServerRunSS the chart registers again
                                                // through RegisterSS4PureLua; in that mode it starts
                                                // receiving graph data.
                                                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode != LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                                                {
                                                    chartObj.RegisterSS4PureLua();
                                                }
                                                else
                                                {
                                                    chartObj.StartReceiveGraphData();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void cdgv_RefreshTable(string receiverScope, Dictionary<string, string> pararmeter)
        {
            // Same scope resolution as cdgv_RefreshGraph, but only CDGVLayPanels are touched:
            // those directly in a listed sub panel, or directly in a page of a DTSTabControl that
            // sits directly in it, and only when their LayID is in that sub's list from the scope.
            // Deeper nesting is not searched.
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = GetScopeDic(receiverScope);
            FormSubInfo info = null;
            if (scopeDic == null)
            {
                return;
            }
            foreach (string workSpace in scopeDic.Keys)
            {
                Dictionary<string, List<int>> subDic = scopeDic[workSpace];
                if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(workSpace))
                {
                    info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[workSpace];
                }

                if (info != null)
                {
                    foreach (string subId in subDic.Keys)
                    {
                        CustomPanel subPanel = null;
                        if (info.SubPanelDic.ContainsKey(subId))
                        {
                            subPanel = info.SubPanelDic[subId];

                        }

                        if (subPanel != null)
                        {


                            if (subPanel.Controls != null && subPanel.Controls.Count > 0)
                            {
                                if (subPanel.Controls != null && subPanel.Controls.Count > 0)
                                {
                                    // E.g. scope "A.3" refreshes only the table of lay 3 in sub A
                                    // of the current workspace.
                                    List<int> layIdList = subDic[subId];

                                    foreach (Control c in subPanel.Controls)
                                    {
                                        if (c is DTSTabControl)
                                        {
                                            DTSTabControl tabControl = (DTSTabControl)c;
                                            if (tabControl.TabPages.Count > 0)
                                            {
                                                foreach (DTSTabPage page in tabControl.TabPages)
                                                {
                                                    foreach (Control tabC in page.Controls)
                                                    {
                                                        if (tabC is CDGVLayPanel)
                                                        {
                                                            int id = ((CDGVLayPanel)tabC).GetLayID();
                                                            if (layIdList.Contains(id))
                                                            {
                                                                ((CDGVLayPanel)tabC).RefreshTableByParameter(pararmeter);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (c is CDGVLayPanel)
                                        {
                                            int id = ((CDGVLayPanel)c).GetLayID();
                                            if (layIdList.Contains(id))
                                            {
                                                ((CDGVLayPanel)c).RefreshTableByParameter(pararmeter);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// 获取关注的对象，主要用于过滤不用刷新的对象主要包含工作名称 子实例 布局标识
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            // Parses a ';'-separated scope into workspace, then sub, then lay ids. Two-part
            // entries "sub.lay" belong to the dialog workspace's current WorkSpaceID, three-part
            // entries "ws.sub.lay" name their workspace, and entries with one part or more than
            // three are skipped. E.g. with current workspace W1, "A.3;A.5;W2.B.7" gives {W1: {A:
            // [3, 5]}, W2: {B: [7]}}.
            Dictionary<string, Dictionary<string, List<int>>> rtnDic = new Dictionary<string, Dictionary<string, List<int>>>();
            // Without a system data handler the result is an empty dictionary, not null, so
            // callers find nothing to refresh.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                string[] arry = receiverScope.Split(';');

                if (arry != null && arry.Length > 0)
                {
                    foreach (string scope in arry)
                    {
                        string[] values = scope.Split('.');
                        if (values != null && values.Length > 1)
                        {
                            if (values.Length == 2) //与当前工作区同屏
                            {
                                Dictionary<string, List<int>> wsDic = null;
                                if (rtnDic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                {
                                    wsDic = rtnDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID];
                                }
                                else
                                {
                                    wsDic = new Dictionary<string, List<int>>();
                                    rtnDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = wsDic;
                                }
                                string subID = values[0];
                                // The lay part has to be an integer or int.Parse throws, and a
                                // repeated lay id is listed twice.
                                int layID = int.Parse(values[1]);
                                if (wsDic.ContainsKey(subID))
                                {
                                    List<int> layIdList = wsDic[subID];
                                    layIdList.Add(layID);
                                }
                                else
                                {
                                    List<int> layIdList = new List<int>();
                                    layIdList.Add(layID);
                                    wsDic[subID] = layIdList;
                                }
                            }
                            else if (values.Length == 3)//与其他工作区同屏
                            {
                                string workspaceID = values[0];
                                Dictionary<string, List<int>> wsDic = null;
                                if (rtnDic.ContainsKey(workspaceID))
                                {
                                    wsDic = rtnDic[workspaceID];
                                }
                                else
                                {
                                    wsDic = new Dictionary<string, List<int>>();
                                    rtnDic[workspaceID] = wsDic;
                                }
                                string subID = values[1];
                                int layID = int.Parse(values[2]);
                                if (wsDic.ContainsKey(subID))
                                {
                                    List<int> layIdList = wsDic[subID];
                                    layIdList.Add(layID);
                                }
                                else
                                {
                                    List<int> layIdList = new List<int>();
                                    layIdList.Add(layID);
                                    wsDic[subID] = layIdList;
                                }
                            }
                        }
                    }
                }
            }
            return rtnDic;
        }

        #region 组件设计器产生var			
        /// <summary>
        /// Disposes the LuaTools of each sub panel whose Sub has a script, the same condition under
        /// which InitLay created them. Any exception there is logged and swallowed, and the finally
        /// block still disposes components and the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(subFormID))
                {
                    FormSubInfo info = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[subFormID];
                    if (info != null)
                    {
                        //清除子窗体的lua脚本
                        foreach (string subPanelWindName in info.SubPanelDic.Keys)
                        {
                            if (info.SubsInfoDic.ContainsKey(subPanelWindName))
                            {//找到对应节点
                                CustomPanel subPanel = info.SubPanelDic[subPanelWindName];
                                Sub sub = info.SubsInfoDic[subPanelWindName];
                                if (sub.LuaScript != null && sub.LuaScript.Length > 0)
                                {
                                    subPanel.LuaTools.Dispose();
                                }
                            }
                        }
                    }
                }
               
            }
            catch (Exception e)
            {
                this.log.Error(e);
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
        private System.ComponentModel.IContainer components = null;
        private EventHandler axStockChartX_OnLButtonDown_Event;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkSpacePanel
            // 
            this.ResumeLayout(false);

        }
        #endregion

    }
}
