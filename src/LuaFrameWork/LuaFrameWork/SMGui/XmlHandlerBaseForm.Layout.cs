/*
 * Builds a window's panels from its layout workspace and tracks which panel is selected.
 * InitSubWind walks the splitter tree depth first, docking a CustomPanel per node and registering
 * it in the main FormSubInfo's SubPanelDic. InitLay then fills each registered panel whose Sub is
 * known and sets the tree's check state from the XML and the ini. SetPanelVisible hides the panels
 * left unchecked, and InitControlEvent hooks handlers on what InitLay placed, so both run after
 * InitLay. Mouse downs go through SetPanelLine, whose Selected flag MenuItemFillOrRevert_Click
 * falls back on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using StrategyMonitor.SMGui.Utils;
using StockMonitor.Controls;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The layout engine: the workspace of the layout XML (splitter tree, subs and their lays)
    /// built into the window's panels.
    /// </summary>
    public partial class XmlHandlerBaseForm
    {
        /// <summary>
        /// Every layout method works on this entry, keyed by the current workspace ID. It is null
        /// when the system data handler, the workspace or the entry is missing, and callers then do
        /// nothing.
        /// </summary>
        private FormSubInfo GetMainFormSubInfo()
        {
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            if (GetSystemDataHandler(Guid) == null || dws == null || !dws.AllFormSubInfoDic.ContainsKey(GetWorkSpaceID))
                return null;
            return dws.AllFormSubInfoDic[GetWorkSpaceID];
        }

        /// <summary>
        /// Builds the splitter tree under parentNode: each child node becomes a CustomPanel docked
        /// in its parent's panel, sized by its RowHeight/ColWidth percentages, with a splitter
        /// before every child but the first.
        /// </summary>
        protected void InitSubWind(TreeNode parentNode)
        {
            // Panels are registered in this entry's SubPanelDic, so without the main entry nothing
            // is built.
            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            CustomPanel parentPanel = (parentNode.Tag as SplitterInfo).SubPanel;
            parentPanel.Guid = Guid;
            // A leaf node only gets the Guid; panels and splitters are created only for the
            // children of nodes that have children.
            if (parentNode.Nodes == null || parentNode.Nodes.Count == 0)
                return;
            parentPanel.IsTopCP = true;
            bool showSplitter = GetSingleXmlPart(Guid).WorkSpacePart.ShowSplitter;
            int index = 0;
            foreach (TreeNode node in parentNode.Nodes)
            {
                SplitterInfo splitterInfo = node.Tag as SplitterInfo;
                // The name workspaceID.WndID is what InitLay and SetPanelVisible look up with
                // GetTNByName, so it must keep their nodeName format.
                splitterInfo.NodeName = GetDialogWorkSpace(Guid).WorkSpaceID + "." + splitterInfo.WndID;
                // The node starts checked; InitLay may overwrite this from the visibility
                // settings.
                node.Checked = true;
                CustomPanel subPanel = splitterInfo.SubPanel;
                subPanel.Guid = Guid;
                subPanel.TreeNode = node;
                subPanel.PanelIndex = index++;
                subPanel.ParentCP = parentPanel;
                parentPanel.CpList.Add(subPanel);
                // Every node, inner or leaf, is registered under its WndID; a repeated WndID
                // replaces the earlier panel in the map.
                info.SubPanelDic[splitterInfo.WndID] = subPanel;

                // The size is a percentage of the parent's current size with integer truncation,
                // e.g. a parent of 800x601 with RowHeight "33%" and ColWidth "100%" gives 800x198.
                // Both strings must parse as integers once "%" is removed.
                int height = parentPanel.Size.Height * int.Parse(splitterInfo.RowHeight.Replace("%", "")) / 100;
                int width = parentPanel.Size.Width * int.Parse(splitterInfo.ColWidth.Replace("%", "")) / 100;
                subPanel.Size = new Size(width, height);
                if (node.GetNodeCount(false) == 0)
                {
                    // Leaves keep a 1-pixel margin around their docked children, where
                    // SetPanelLine's yellow frame stays visible; this is also why tab controls and
                    // charts are sized 2 pixels smaller.
                    subPanel.Padding = new Padding(1);
                }
                parentPanel.Controls.Add(subPanel);

                // A horizontal parent stacks its children top to bottom, and any other parent
                // places them side by side; the child gets the opposite orientation for its own
                // children.
                bool horizontal = (parentNode.Tag as SplitterInfo).Orientation == Orientation.Horizontal;
                subPanel.OrientType = horizontal ? Orientation.Vertical : Orientation.Horizontal;
                SMSplitter splitterBar = null;
                // There is no splitter before the first child, and none at all when the workspace
                // hides splitters.
                if (parentNode.FirstNode != node && showSplitter)
                {
                    splitterBar = new SMSplitter();
                    splitterBar.BackColor = Color.LightGray;
                    if (horizontal)
                    {
                        splitterBar.Cursor = Cursors.HSplit;
                        splitterBar.Height = 3;
                        // The handler puts the bar's thickness back to 3 whenever its size
                        // changes.
                        splitterBar.SizeChanged += delegate { splitterBar.Height = 3; };
                    }
                    else
                    {
                        splitterBar.Cursor = Cursors.VSplit;
                        splitterBar.Width = 3;
                        splitterBar.SizeChanged += delegate { splitterBar.Width = 3; };
                    }
                    parentPanel.Controls.Add(splitterBar);
                    splitterBar.Dock = horizontal ? DockStyle.Top : DockStyle.Left;
                    splitterBar.BringToFront();
                    // A locked splitter stays visible but cannot be dragged.
                    splitterBar.Enabled = !lockSplitter;
                }
                // BringToFront puts each new control at the top of the z-order, and WinForms docks
                // in reverse z-order. Earlier children therefore dock first, then this splitter,
                // then this panel, and the last child fills the space left.
                subPanel.Dock = node.NextNode != null ? (horizontal ? DockStyle.Top : DockStyle.Left) : DockStyle.Fill;
                subPanel.SpBar = splitterBar;
                subPanel.BringToFront();
                subPanel.OrginalSize = subPanel.Size;
                // Depth first: the child's own children are laid out inside it right away.
                InitSubWind(node);
            }
        }

        /// <summary>
        /// A node is checked unless its visibility setting says "0"; a value saved in the ini for
        /// the node name wins over the XML.
        /// </summary>
        private bool GetCheckedValue(string visibleSetting, string nodeName, IniFileTools ini)
        {
            // DicPanelVisible keeps only the first XML visibility seen for a node name, with a
            // missing setting counting as visible; InitLay clears it before a rebuild.
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            if (!dws.DicPanelVisible.ContainsKey(nodeName))
            {
                dws.DicPanelVisible.Add(nodeName, visibleSetting != "0");
            }
            // A node with no visibility setting is always shown, and the ini is not consulted.
            if (visibleSetting == null)
                return true;
            string saved;
            // The ini value wins, e.g. XML "1" with a saved "0" gives false, while DicPanelVisible
            // still holds true.
            if (ini.GetSingleValue(nodeName, out saved))
                return saved != "0";
            return visibleSetting != "0";
        }

        /// <summary>
        /// A lay goes on the tab page with its TabPageIndex when its sub has tabs, else straight
        /// into the sub's panel.
        /// </summary>
        private void AddLayControl(Control control, Sub sub, DTSTabControl tabControl, CustomPanel subPanel, Lay lay)
        {
            // Both the Sub's tab definition and a built tab control are needed; a Sub whose page
            // list was empty has no tabControl, so its lays go straight into the panel.
            if (sub.CustomTabControl != null && tabControl != null)
            {
                foreach (DTSTabPage page in tabControl.TabPages)
                {
                    // A lay whose TabPageIndex matches no page is not placed anywhere.
                    if (page.Index == lay.TabPageIndex)
                    {
                        page.Controls.Add(control);
                        // An event panel brings its page forward when a table's menu item fills it.
                        if (control is EventPanel)
                        {
                            ((EventPanel)control).PanelDTSTabControl = tabControl;
                            ((EventPanel)control).PanelDTSTabPage = page;
                        }
                    }
                }
            }
            else
            {
                subPanel.Controls.Add(control);
            }
        }

        /// <summary>
        /// Fills every sub panel of the workspace with what its Sub describes: tabs, tables,
        /// charts, order-entry panels, event panels, reports, child workspaces, custom controls,
        /// trees and web views; and builds the visibility tree of the option dialog.
        /// </summary>
        protected void InitLay()
        {
            // Without a handler or a workspace nothing is built.
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            if (GetSystemDataHandler(Guid) == null || dws == null)
                return;
            // The per-workspace caches are emptied so GetEventLayPanel builds new panels for this
            // layout instead of returning ones from an earlier build.
            dws.DicPanelVisible.Clear();
            dws.CurrentJSPTraderEntryPanel = null;
            dws.CurrentStandardTraderEntryPnl = null;
            dws.CurrentStandardTraderEntryPnlBS = null;
            dws.SubLayPanel.Clear();
            if (dws.StandardTraderEntryPnlDict == null)
                dws.StandardTraderEntryPnlDict = new Dictionary<string, StandardTraderEntryPanel>();
            dws.StandardTraderEntryPnlDict.Clear();
            if (dws.StandardTraderEntryPnlBSDict == null)
                dws.StandardTraderEntryPnlBSDict = new Dictionary<string, StandardTraderEntryPanelBS>();
            dws.StandardTraderEntryPnlBSDict.Clear();
            if (dws.WelrozoTraderEntryPnlDict == null)
                dws.WelrozoTraderEntryPnlDict = new Dictionary<string, WELROZOTraderEntryPanel1>();
            dws.WelrozoTraderEntryPnlDict.Clear();
            dws.ObvitiaTraderEntryPanel = null;
            dws.CmbTraderEntryPanel = null;

            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            IniFileTools ini = new IniFileTools(Guid);
            string wsID = dws.WorkSpaceID;
            // Only subs that exist both as panels from InitSubWind and in the XML's SubsInfoDic
            // are filled.
            foreach (string subID in info.SubPanelDic.Keys)
            {
                if (!info.SubsInfoDic.ContainsKey(subID))
                    continue;
                CustomPanel subPanel = info.SubPanelDic[subID];
                Sub sub = info.SubsInfoDic[subID];
                // A sub with a Lua script gets its own LuaTools, bound to its panel.
                if (sub.LuaScript != null && sub.LuaScript.Length > 0)
                {
                    subPanel.LuaTools = new SMLibrary.SMGui.Utils.LuaTools(sub.LuaScript, Guid);
                    subPanel.LuaTools.SubPanel = subPanel;
                }
                subPanel.SubNodeInfo = sub;
                subPanel.BackColor = sub.BgColor;

                // nodeName has the workspaceID.subID form that InitSubWind gave the splitter
                // nodes.
                string nodeName = wsID + "." + subID;
                TreeNode subTreeNode = DTSTools.GetTNByName(dws.SplitterInfoTree, nodeName);
                bool subChecked = GetCheckedValue(sub.VisibleSetting, nodeName, ini);
                if (subTreeNode != null)
                    subTreeNode.Checked = subChecked;
                TreeNode menuNode = null;
                // Only subs with a visibility setting appear in the visibility menu, each as one
                // root node.
                if (sub.VisibleSetting != null)
                {
                    menuNode = new TreeNode(subID);
                    menuNode.Tag = nodeName;
                    menuNode.Checked = subChecked;
                    visibleTreeNodeList.Add(menuNode);
                }

                DTSTabControl tabControl = null;
                CustomTabControl customTab = sub.CustomTabControl;
                // A tab control is built only when the Sub defines at least one page.
                if (customTab != null && customTab.CustomTabPage != null && customTab.CustomTabPage.Count > 0)
                {
                    tabControl = new DTSTabControl(Guid);
                    if (customTab.Name != null && customTab.Name.Length > 0)
                        tabControl.Name = customTab.Name;
                    tabControl.BgColor = customTab.BgColor;
                    tabControl.FgColor = customTab.TitleFont.Color;
                    tabControl.SelectedBgColor = customTab.SelectedBgColor;
                    tabControl.SelectedFgColor = customTab.SelectedFgColor;
                    tabControl.TabBgColor = customTab.TabBgColor;
                    // Bottom is the default; "TOP", "LEFT" and "RIGHT" match in any letter case,
                    // and any other value keeps the heads at the bottom.
                    tabControl.TabHeadStyle = HeadStyle.Bottom;
                    switch (customTab.TabHeadStyle == null ? "" : customTab.TabHeadStyle.ToUpper())
                    {
                        case "TOP": tabControl.TabHeadStyle = HeadStyle.Top; break;
                        case "LEFT": tabControl.TabHeadStyle = HeadStyle.Left; break;
                        case "RIGHT": tabControl.TabHeadStyle = HeadStyle.Right; break;
                    }
                    tabControl.TabLineColor = customTab.TabLineColor;
                    tabControl.TitleFont = StringHandler.ProcessCustomFont(customTab.TitleFont);
                    tabControl.Size = new Size(subPanel.Width - 2, subPanel.Height - 2);
                    tabControl.Dock = DockStyle.Fill;
                    tabControl.Location = new Point(1, 1);
                    tabControl.ShowBar = true;
                    tabControl.ControlEventName = customTab.ControlEventObject;
                    tabControl.ControlEventPosition = customTab.ControlEventPosition;
                    // Pages are added in the order TabPagesCompare gives.
                    customTab.CustomTabPage.Sort(new TabPagesCompare());
                    foreach (CustomTabPage page in customTab.CustomTabPage)
                    {
                        // A shortcut key is shown after the title, e.g. title "Orders" with key
                        // "F2" shows "Orders(F2)"; a blank key shows the title alone.
                        bool noKey = page.VkKey == null || page.VkKey.Trim() == "";
                        tabControl.AddTabPages(page.Index, page.Name, noKey ? page.Title : page.Title + "(" + page.VkKey + ")", noKey ? "" : page.VkKey, page.TopMost, page.Onclick);
                        // Page node names extend the sub's, e.g. "WS1.S2" with page index 0 gives
                        // "WS1.S2.0". The page's check state comes from its own setting and ini
                        // entry.
                        string pageNodeName = nodeName + "." + page.Index;
                        bool pageChecked = GetCheckedValue(page.VisibleSetting, pageNodeName, ini);
                        SplitterInfo pageInfo = new SplitterInfo();
                        pageInfo.NodeName = pageNodeName;
                        TreeNode pageNode = new TreeNode(page.Title);
                        pageNode.Tag = pageInfo;
                        pageNode.Checked = pageChecked;
                        if (subTreeNode != null)
                            subTreeNode.Nodes.Add(pageNode);
                        // A page appears in the visibility menu only when both the page and its
                        // sub have a visibility setting.
                        if (page.VisibleSetting != null && menuNode != null)
                        {
                            TreeNode menuPageNode = new TreeNode(page.Title);
                            menuPageNode.Tag = pageNodeName;
                            menuPageNode.Checked = pageChecked;
                            menuNode.Nodes.Add(menuPageNode);
                        }
                    }
                    tabControl.ShowTab();
                    subPanel.Controls.Add(tabControl);
                }

                CustomStockChart mainStockChart = null;
                bool groupChartsBuilt = false;
                List<Lay> graphLays = new List<Lay>();
                foreach (Lay lay in sub.Lay)
                {
                    // This check is independent of GraphOrTable: a lay with IsSubChart "0" or "1"
                    // gets a plot control in addition to whatever its kind adds below, and other
                    // values add none.
                    if (lay.PlotChart != null && (lay.PlotChart.IsSubChart == "0" || lay.PlotChart.IsSubChart == "1"))
                    {
                        bool isSub = lay.PlotChart.IsSubChart == "1";
                        // A missing name defaults to the control's kind, and a missing ObjectGuid
                        // becomes an empty string.
                        if (string.IsNullOrEmpty(lay.PlotChart.Name))
                            lay.PlotChart.Name = isSub ? "PlotSubChart" : "PlotChart";
                        if (string.IsNullOrEmpty(lay.PlotChart.ObjectGuid))
                            lay.PlotChart.ObjectGuid = "";
                        Control plot = isSub ? (Control)new PlotSubChart(lay.PlotChart.Name, lay.PlotChart.ObjectGuid) : new PlotChart(lay.PlotChart.Name, lay.PlotChart.ObjectGuid);
                        plot.Dock = DockStyle.Fill;
                        plot.Name = lay.PlotChart.Name;
                        AddLayControl(plot, sub, tabControl, subPanel, lay);
                    }

                    // GraphOrTable picks what the lay becomes; values not handled below add
                    // nothing.
                    if (lay.GraphOrTable == "0")
                    {
                        // The table gets the scope string "{wsID}wsID.subID" and calls back into
                        // cdgv_RefreshGraph and cdgv_RefreshTable for linked refreshes.
                        CDGVLayPanel tablePanel = new CDGVLayPanel(lay, "{" + wsID + "}" + wsID + "." + subID, Guid);
                        tablePanel.AddRefreshGraph(this.cdgv_RefreshGraph);
                        tablePanel.AddRefreshTable(this.cdgv_RefreshTable);
                        tablePanel.Dock = DockStyle.Fill;
                        AddLayControl(tablePanel, sub, tabControl, subPanel, lay);
                    }
                    else if (lay.GraphOrTable == "1")
                    {
                        // With lay groups, the first "1" lay builds one chart per group holding
                        // that group's lays by ID, and the flag keeps later "1" lays from building
                        // them again. Example: groups 1 = "1;2" and 2 = "3" give two charts whose
                        // Lay maps hold lays 1 and 2, and lay 3.
                        if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                        {
                            foreach (LayGroup group in sub.LayGroup)
                            {
                                if (groupChartsBuilt)
                                    break;
                                CustomStockChart groupChart = NewStockChart(sub, subPanel, group.GroupID, group.DisplayBar);
                                foreach (string id in group.Value.Split(';'))
                                {
                                    // Empty pieces, such as the one after a trailing ";", are
                                    // skipped; every other piece must be an integer.
                                    if (id.Length == 0)
                                        continue;
                                    foreach (Lay groupLay in sub.Lay)
                                    {
                                        if (groupLay.LayID == Convert.ToInt32(id))
                                            groupChart.Lay[groupLay.LayID] = groupLay;
                                    }
                                }
                                // Init runs once the chart's Lay map is complete.
                                groupChart.Init();
                                subPanel.Controls.Add(groupChart);
                                groupChart.BringToFront();
                                groupChart.cmsChart.Items.Add(new ToolStripSeparator());
                            }
                            groupChartsBuilt = true;
                            continue;
                        }
                        // Without groups, all "1" lays share one chart with GroupID 0, which is
                        // added to the panel after the loop.
                        if (mainStockChart == null)
                            mainStockChart = NewStockChart(sub, subPanel, 0, false);
                        mainStockChart.Lay[lay.LayID] = lay;
                    }
                    else if (lay.GraphOrTable == "2")
                    {
                        // Entry panels can be shared between lays; see GetEventLayPanel.
                        Control entryPanel = GetEventLayPanel(lay, sub, dws);
                        AddLayControl(entryPanel, sub, tabControl, subPanel, lay);
                    }
                    else if (lay.GraphOrTable == "3")
                    {
                        // The first report whose ReportID matches becomes a query panel; no match
                        // adds nothing.
                        foreach (ReportConfig report in GetSingleXmlPart(Guid).ReportConfigList)
                        {
                            if (report.ReportID == lay.ReportID)
                            {
                                CustomerAccountQuery accountQuery = new CustomerAccountQuery(report, Guid);
                                accountQuery.Dock = DockStyle.Fill;
                                AddLayControl(accountQuery, sub, tabControl, subPanel, lay);
                                break;
                            }
                        }
                    }
                    else if (lay.GraphOrTable == "4")
                    {
                        if (lay.FormInfo != null && lay.FormInfo.SplitterInfoTree != null)
                        {
                            // The child workspace is named workspaceID.subID.layID. Its
                            // FormSubInfo is stored under the child's FormID in AllFormSubInfoDic,
                            // the map GetScopeControls searches by workspace ID.
                            WorkSpacePanel childPanel = new WorkSpacePanel(wsID + "." + subID + "." + lay.LayID, Guid);
                            childPanel.SubFormID = lay.FormInfo.WorkSpacePart.FormID;
                            childPanel.ShowSplitter = lay.FormInfo.WorkSpacePart.ShowSplitter;
                            childPanel.LockSplitter = lay.FormInfo.WorkSpacePart.LockSplitter;
                            FormSubInfo childInfo = new FormSubInfo();
                            childInfo.SubsInfoDic = lay.FormInfo.Subs;
                            dws.AllFormSubInfoDic[childPanel.SubFormID] = childInfo;
                            childPanel.Dock = DockStyle.Fill;
                            AddLayControl(childPanel, sub, tabControl, subPanel, lay);
                            childPanel.SetLayout(lay.FormInfo.SplitterInfoTree);
                            // The child's splitter tree is grafted under the sub's node, and its
                            // visibility nodes are appended to the sub's menu node when the sub
                            // has one.
                            if (subTreeNode != null)
                                subTreeNode.Nodes.Add(lay.FormInfo.SplitterInfoTree);
                            if (menuNode != null)
                            {
                                foreach (TreeNode childNode in childPanel.VisibleTreeNodeList)
                                    menuNode.Nodes.Add(childNode);
                            }
                        }
                    }
                    else if (lay.GraphOrTable == "6")
                    {
                        // The custom control is built with an empty parameter dictionary.
                        CustomerControlEvent customControl = new CustomerControlEvent(lay, new Dictionary<string, string>(), Guid);
                        customControl.Dock = DockStyle.Fill;
                        AddLayControl(customControl, sub, tabControl, subPanel, lay);
                        customControl.BringToFront();
                    }
                    else if (lay.GraphOrTable == "7")
                    {
                        // With lay groups, only the first group's lays, collected once, form the
                        // K-line area, whatever their own GraphOrTable; without groups every "7"
                        // lay is taken.
                        if (sub.LayGroup != null && sub.LayGroup.Count > 0)
                        {
                            if (graphLays.Count == 0)
                            {
                                foreach (string id in sub.LayGroup[0].Value.Split(';'))
                                {
                                    if (id.Length == 0)
                                        continue;
                                    foreach (Lay groupLay in sub.Lay)
                                    {
                                        if (groupLay.LayID == Convert.ToInt32(id))
                                            graphLays.Add(groupLay);
                                    }
                                }
                            }
                        }
                        else
                        {
                            graphLays.Add(lay);
                        }
                    }
                    else if (lay.GraphOrTable == "8")
                    {
                        // Trees, like tables, can trigger linked refreshes, and data loading
                        // starts only once the tree is placed.
                        DTSTreeControl tree = new DTSTreeControl();
                        tree.Guid = Guid;
                        tree.LayInformation = lay;
                        tree.InitTree();
                        tree.AddRefreshGraph(this.cdgv_RefreshGraph);
                        tree.AddRefreshTable(this.cdgv_RefreshTable);
                        tree.Dock = DockStyle.Fill;
                        AddLayControl(tree, sub, tabControl, subPanel, lay);
                        tree.StartGetData();
                    }
                    else if (lay.GraphOrTable == "9")
                    {
                        DTSWebControl web = new DTSWebControl();
                        web.Guid = Guid;
                        web.LayInformation = lay;
                        web.InitWeb();
                        web.Dock = DockStyle.Fill;
                        AddLayControl(web, sub, tabControl, subPanel, lay);
                        web.BringToFront();
                    }
                    else if (lay.GraphOrTable == "13")
                    {
                        // The chart control comes from the lay itself rather than being created
                        // here.
                        CustomerChart customerChart = lay.Chart;
                        customerChart.LayInformation = lay;
                        customerChart.Guid = Guid;
                        customerChart.Init();
                        customerChart.Dock = DockStyle.Fill;
                        AddLayControl(customerChart, sub, tabControl, subPanel, lay);
                    }
                }

                // After all lays are seen, the collected "7" lays get one shared ChartGraphObj.
                if (graphLays.Count > 0)
                {
                    AddChartGraph(sub, subPanel, graphLays, wsID);
                }
                // The main chart is added and initialised only now, when every "1" lay is in its
                // Lay map.
                if (mainStockChart != null)
                {
                    subPanel.Controls.Add(mainStockChart);
                    mainStockChart.Init();
                    mainStockChart.BringToFront();
                }
            }
        }

        private CustomStockChart NewStockChart(Sub sub, CustomPanel subPanel, int groupID, bool displayBar)
        {
            // The chart is two pixels smaller than the panel to match its 1-pixel padding, and
            // panel_Resize keeps that size in step.
            CustomStockChart chart = new CustomStockChart(Guid);
            chart.Size = new Size(subPanel.Width - 2, subPanel.Height - 2);
            chart.GroupID = groupID;
            chart.BackColor = Color.Black;
            chart.Sub = sub;
            chart.msMenu.Visible = displayBar;
            chart.Dock = DockStyle.Fill;
            // Without a menu bar the inner chart control fills the chart; it starts hidden in
            // either case.
            if (!displayBar)
                chart.axStockChartX.Dock = DockStyle.Fill;
            chart.axStockChartX.Visible = false;
            // A left click on the chart selects its sub panel, just like a mouse down elsewhere.
            chart.AddOnLButtonDownEvent(this.axStockChartX_OnLButtonDown);
            return chart;
        }

        /// <summary>
        /// The K-line area of a sub: one ChartGraphObj for all its "7" lays, under a tool strip
        /// merged from the menus of the lays that show one.
        /// </summary>
        private void AddChartGraph(Sub sub, CustomPanel subPanel, List<Lay> graphLays, string wsID)
        {
            ToolStrip toolMenu = null;
            bool hideDropDownMenu = false;
            // The strip is created on the first lay of the sub that shows a menu, which need not
            // be a "7" lay, and that lay's HideDropDownMenu applies to the whole area; later lays
            // only add their menus.
            foreach (Lay lay in sub.Lay)
            {
                if (!lay.ShowMenu)
                    continue;
                if (toolMenu == null)
                {
                    toolMenu = new ToolStrip();
                    toolMenu.GripStyle = ToolStripGripStyle.Hidden;
                    toolMenu.Dock = DockStyle.Top;
                    // The strip is brought to front before the chart, so under reverse z-order
                    // docking it takes the top edge and the chart fills the rest.
                    subPanel.Controls.Add(toolMenu);
                    toolMenu.BringToFront();
                    hideDropDownMenu = lay.HideDropDownMenu;
                }
                if (lay.Graph != null)
                {
                    AddGraphMenu(lay.Graph.MenuItems, toolMenu);
                }
            }
            ChartGraphObj chartObj = new ChartGraphObj();
            chartObj.Name = sub.SubID;
            chartObj.HideDropDownMenu = hideDropDownMenu;
            chartObj.MenuBar = toolMenu;
            chartObj.Guid = Guid;
            chartObj.UseCache = GetSingleXmlPart(Guid).WorkSpacePart.UseGraphCache;
            chartObj.WorkSpaceID = wsID;
            chartObj.RelateSub = sub;
            chartObj.Dock = DockStyle.Fill;
            subPanel.Controls.Add(chartObj);
            chartObj.BringToFront();
            // Events are hooked before any chart panel is added, and panels are added in graphLays
            // order before the main graph is set.
            chartObj.InitEvent();
            foreach (Lay lay in graphLays)
            {
                chartObj.AddChartPanelByLay(lay);
            }
            chartObj.SetMainGraph();
            chartObj.AddLocalSavedIndicator();
            chartObj.InitRightMenuItem();
            // The data source depends on the run mode: outside DTSServerRunSS the chart registers
            // through RegisterSS4PureLua. In that mode it starts receiving graph data unless the
            // strategy is an L2C one, which starts neither.
            if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode != LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                chartObj.RegisterSS4PureLua();
            }
            else if (!GetSystemDataHandler(Guid).IsL2CStrategy())
            {
                chartObj.StartReceiveGraphData();
            }
        }

        /// <summary>
        /// Menu items hang under the item whose GroupID is their ParentItemID (-1: the strip
        /// itself); a click runs the item's Onclick Lua.
        /// </summary>
        private void AddGraphMenu(List<CustomerMenuItem> list, ToolStrip menu)
        {
            // The root entry stands for the strip itself: its Items is the strip's item
            // collection.
            CustomerMenuItem root = new CustomerMenuItem();
            root.ParentItemID = -1;
            root.Items = menu.Items;
            List<CustomerMenuItem> parents = new List<CustomerMenuItem>();
            parents.Add(root);
            parents.AddRange(list);
            // For each parent in list order, the items placed under it are those whose
            // ParentItemID equals the GroupID of the first entry in parents with that GroupID; an
            // item with no such entry is never added.
            foreach (CustomerMenuItem parent in parents)
            {
                foreach (CustomerMenuItem item in list)
                {
                    if (parents.FindIndex(p => p.GroupID == item.ParentItemID) != parents.IndexOf(parent))
                        continue;
                    // Items marked as needing a drop icon become drop-down buttons, and the others
                    // become plain menu items.
                    ToolStripDropDownItem menuItem = item.IsNeedDropIcon ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
                    menuItem.Text = item.MenuItemText;
                    menuItem.Name = item.MenuItemText;
                    menuItem.Image = item.Icon;
                    menuItem.BackColor = item.Bgcolor;
                    // The trimmed Onclick text is the Lua run on click; an empty one gets no
                    // handler.
                    menuItem.Tag = item.Onclick.Trim();
                    menuItem.TextImageRelation = TextImageRelation.TextBeforeImage;
                    if (menuItem.Tag.ToString() != "")
                    {
                        menuItem.Click += delegate (object sender, EventArgs e)
                        {
                            if (GetDialogWorkSpace(Guid) != null)
                                GetDialogWorkSpace(Guid).ExecuteLua(this, (sender as ToolStripItem).Tag.ToString());
                        };
                    }
                    parent.Items.Add(menuItem);
                    // An item's DropDownItems become its Items only when the item is placed, so
                    // its own children land correctly only if the item comes after its parent in
                    // the list.
                    item.Items = menuItem.DropDownItems;
                }
            }
        }

        /// <summary>
        /// The order-entry panels are kept per workspace by EntryID (EventID when blank), ObviTia
        /// and Combination once per workspace, other events by "SubID#LayID".
        /// </summary>
        private Control GetEventLayPanel(Lay lay, Sub sub, DialogWorkSpace dws)
        {
            // A blank EntryID falls back to EventID, e.g. no EntryID with EventID
            // "StandardTraderEntry" gives the key "StandardTraderEntry".
            string entryID = (lay.EntryID == null || lay.EntryID.Trim() == "") ? lay.EventID : lay.EntryID;
            switch (lay.EventID)
            {
                case "StandardTraderEntry":
                    // A cached panel is reused, so lays with the same key share one instance;
                    // since a control has one parent, the last AddLayControl for it decides where
                    // it shows.
                    if (!dws.StandardTraderEntryPnlDict.ContainsKey(entryID) || dws.StandardTraderEntryPnlDict[entryID] == null)
                        dws.StandardTraderEntryPnlDict[entryID] = new StandardTraderEntryPanel(lay, Guid) { Dock = DockStyle.Fill };
                    return dws.StandardTraderEntryPnlDict[entryID];
                case "StandardTraderEntryBS":
                    if (!dws.StandardTraderEntryPnlBSDict.ContainsKey(entryID) || dws.StandardTraderEntryPnlBSDict[entryID] == null)
                        dws.StandardTraderEntryPnlBSDict[entryID] = new StandardTraderEntryPanelBS(lay, Guid) { Dock = DockStyle.Fill };
                    return dws.StandardTraderEntryPnlBSDict[entryID];
                case "WELROZOTraderEntry":
                    if (!dws.WelrozoTraderEntryPnlDict.ContainsKey(entryID) || dws.WelrozoTraderEntryPnlDict[entryID] == null)
                        dws.WelrozoTraderEntryPnlDict[entryID] = new WELROZOTraderEntryPanel1(lay, Guid) { Dock = DockStyle.Fill };
                    return dws.WelrozoTraderEntryPnlDict[entryID];
                // These two panels exist once per workspace, whatever the EntryID, and the first
                // lay that asks for one supplies its settings.
                case "ObviTiaTraderEntry":
                    if (dws.ObvitiaTraderEntryPanel == null)
                        dws.ObvitiaTraderEntryPanel = new ObviTiaTraderEntryPanel(lay, Guid) { Dock = DockStyle.Fill };
                    return dws.ObvitiaTraderEntryPanel;
                case "CombinationTraderEntry":
                    if (dws.CmbTraderEntryPanel == null)
                        dws.CmbTraderEntryPanel = new CombinationTraderEntryPanel(lay, Guid) { Dock = DockStyle.Fill };
                    return dws.CmbTraderEntryPanel;
            }
            // Other events get one EventPanel per sub and lay, keyed like "S1#3".
            string label = sub.SubID + "#" + lay.LayID;
            if (!dws.SubLayPanel.ContainsKey(label))
            {
                EventPanel eventPanel = new EventPanel(lay.EventID, Guid);
                eventPanel.Dock = DockStyle.Fill;
                eventPanel.BackColor = SystemColors.Control;
                dws.SubLayPanel[label] = eventPanel;
            }
            return dws.SubLayPanel[label];
        }

        /// <summary>
        /// Sub panels whose node is unchecked in the visibility tree are hidden.
        /// </summary>
        protected void SetPanelVisible()
        {
            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            DialogWorkSpace dws = GetDialogWorkSpace(Guid);
            foreach (string subID in info.SubPanelDic.Keys)
            {
                // This only hides panels: a checked node leaves the panel as it is, and a missing
                // node counts as shown.
                TreeNode node = DTSTools.GetTNByName(dws.SplitterInfoTree, dws.WorkSpaceID + "." + subID);
                if (node != null && !node.Checked)
                {
                    info.SubPanelDic[subID].Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows one sub panel again; CustomPanel.Visible shows its parents and docks it to fill.
        /// </summary>
        protected void setPanelVisible(string subID)
        {
            FormSubInfo info = GetMainFormSubInfo();
            if (info != null && info.SubPanelDic.ContainsKey(subID))
            {
                info.SubPanelDic[subID].Visible = true;
            }
        }

        /// <summary>
        /// "全屏显示" shows only the sub panel holding the menu's control; "还原显示" shows them all
        /// again. The item's text changes to the other action.
        /// </summary>
        public void MenuItemFillOrRevert_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            FormSubInfo info = GetMainFormSubInfo();
            if (item == null || info == null)
                return;
            if (item.Text == "全屏显示")
            {
                // The clicked panel is found by climbing from the context menu's source control,
                // and the innermost registered sub panel wins.
                Control source = item.Owner is ContextMenuStrip ? (item.Owner as ContextMenuStrip).SourceControl : null;
                string fullKey = null;
                for (Control c = source; c != null && fullKey == null; c = c.Parent)
                {
                    foreach (KeyValuePair<string, CustomPanel> kv in info.SubPanelDic)
                    {
                        if (kv.Value == c)
                            fullKey = kv.Key;
                    }
                }
                // Without a source panel, the panel SetPanelLine marked as selected is used; with
                // neither, nothing changes.
                foreach (KeyValuePair<string, CustomPanel> kv in info.SubPanelDic)
                {
                    if (fullKey == null && kv.Value.Selected)
                        fullKey = kv.Key;
                }
                if (fullKey == null)
                    return;
                // All panels are hidden first, then only the chosen one is shown again.
                foreach (CustomPanel panel in info.SubPanelDic.Values)
                {
                    panel.Visible = false;
                }
                setPanelVisible(fullKey);
                // fullScreenSubID records the filled sub, and revert resets it to empty.
                fullScreenSubID = fullKey;
                item.Text = "还原显示";
            }
            else if (item.Text == "还原显示")
            {
                // Revert shows every sub panel, including any that SetPanelVisible had hidden.
                foreach (CustomPanel panel in info.SubPanelDic.Values)
                {
                    panel.Visible = true;
                }
                fullScreenSubID = string.Empty;
                item.Text = "全屏显示";
            }
        }

        /// <summary>
        /// Must run after InitLay, so the controls InitLay placed in the sub panels get the mouse
        /// handlers too: a click on any of them marks its sub panel.
        /// </summary>
        protected void InitControlEvent()
        {
            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            // Panels also get the resize handler that keeps their tab control and chart sizes in
            // step.
            foreach (CustomPanel panel in info.SubPanelDic.Values)
            {
                panel.MouseDown += new MouseEventHandler(control_MouseDown);
                panel.Resize += new EventHandler(panel_Resize);
                InitSubControlEvent(panel);
            }
        }

        private void InitSubControlEvent(Control parentControl)
        {
            // Recurses through all descendants present now; controls added later get no handler.
            foreach (Control control in parentControl.Controls)
            {
                control.MouseDown += new MouseEventHandler(control_MouseDown);
                InitSubControlEvent(control);
            }
        }

        private void ClearPanelLines()
        {
            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            foreach (CustomPanel panel in info.SubPanelDic.Values)
            {
                // Panels without a handle are skipped, since CreateGraphics would otherwise create
                // one.
                if (!panel.IsHandleCreated)
                    continue;
                using (Graphics g = panel.CreateGraphics())
                {
                    // Clearing the whole surface removes the frame; the frame is drawn through
                    // CreateGraphics, so a repaint can also erase it.
                    g.Clear(panel.BackColor);
                }
            }
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            // Every frame is erased before the clicked control's panel is framed, so the previous
            // frame goes away.
            ClearPanelLines();
            SetPanelLine(sender as Control);
        }

        private void axStockChartX_OnLButtonDown(object sender, EventArgs e)
        {
            ClearPanelLines();
            SetPanelLine(sender as Control);
        }

        private void panel_Resize(object sender, EventArgs e)
        {
            CustomPanel panel = sender as CustomPanel;
            foreach (Control control in panel.Controls)
            {
                // Only tab controls and stock charts are resized by hand, kept 2 pixels smaller
                // for the 1-pixel padding; other children rely on docking.
                if (control is DTSTabControl || control is CustomStockChart)
                    control.Size = new Size(panel.Width - 2, panel.Height - 2);
            }
        }

        /// <summary>
        /// Climbs from the control to its sub panel, marks it as the selected one and frames it in
        /// yellow.
        /// </summary>
        public void SetPanelLine(Control control)
        {
            FormSubInfo info = GetMainFormSubInfo();
            if (info == null)
                return;
            // Climbs parents until it reaches a CustomPanel registered in SubPanelDic; a control
            // outside every sub panel changes nothing.
            for (Control c = control; c != null; c = c.Parent)
            {
                CustomPanel panel = c as CustomPanel;
                if (panel != null && info.SubPanelDic.ContainsValue(panel))
                {
                    foreach (CustomPanel subPanel in info.SubPanelDic.Values)
                    {
                        // Exactly one panel ends up Selected, and the fill command reads this flag
                        // when it has no source control.
                        subPanel.Selected = subPanel == panel;
                    }
                    using (Graphics g = panel.CreateGraphics())
                    {
                        // The frame covers the panel's full bounds.
                        ControlPaint.DrawBorder(g, new Rectangle(0, 0, panel.Width, panel.Height), Color.Yellow, ButtonBorderStyle.Solid);
                    }
                    return;
                }
            }
        }
    }
}
