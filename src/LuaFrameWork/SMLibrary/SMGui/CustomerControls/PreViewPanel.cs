/*
 * Builds a read-only preview of a workspace layout inside a WinForms panel, from XML text. The
 * constructor registers a fresh SystemDataHanlder in the shared BaseForm.DicSystemDataHanlder
 * under a new GUID string. loadFromXml parses the XML, rewrites that GUID into a key whose second
 * ◎-separated part is the workspace ID, and registers a DialogWorkSpace for it. It then calls
 * InitPanel, which runs InitSubWind, InitLay and InitControlEvent in that order. InitSubWind turns
 * the splitter tree into nested CustomPanels, InitLay fills each panel with grids, charts,
 * trader-entry panels and other content according to each Lay's GraphOrTable code, and
 * InitControlEvent wires the mouse and resize handlers that draw a yellow border around the
 * clicked panel. All shared state is reached through BaseForm accessors keyed by the guid field,
 * so every step depends on guid already being in its final form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;

using StrategyMonitor.SMGui.Utils;
using StockMonitor.Controls;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;

namespace SMLibrary.SMGui.CustomerControls
{
    /// <summary>
    /// 由CustomPanel修改而成的控件
    /// </summary>
    public class PreViewPanel : Panel
    {
        #region "全局变量"
        /// <summary>
        /// Holds a plain GUID string until loadFromXml succeeds, then the rewritten key with ◎
        /// separators. Every BaseForm lookup in this class passes this value, so it must not change
        /// after layout is built.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Created by the constructor and registered in BaseForm.DicSystemDataHanlder; loadFromXml
        /// later gives it the XmlHandler that parses the workspace text.
        /// </summary>
        private SystemDataHanlder systemDataHandler;
        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Replaced by the sub panel that ends up hosting a stock chart, either the grouped charts
        /// or the single chart built in InitLay; when several sub panels have charts, the last one
        /// processed wins.
        /// </summary>
        protected CustomPanel stockChartPanel = new CustomPanel();
        /// <summary>
        /// Maps a LayGroup GroupID to its CustomStockChart, or key 0 to the single ungrouped chart.
        /// InitLay clears it first, and only the first chart seen for a key is kept, so a later
        /// duplicate GroupID is built and shown but not recorded here.
        /// </summary>
        public Dictionary<int, CustomStockChart> stockChartDic = new Dictionary<int, CustomStockChart>();
        /// <summary>
        /// 分隔条锁定
        /// </summary>
        protected bool lockSplitter = false;
        /// <summary>
        /// Get WorkSpaceID
        /// </summary>
        /// <returns>string</returns>
        public string GetWorkSpaceID
        {
            // Returns the second ◎-separated segment of guid; for example, "k◎W1◎x" gives "W1".
            // Before loadFromXml rewrites guid it holds no ◎ and the result is empty, so every
            // AllFormSubInfoDic lookup keyed by it finds nothing and the layout methods return
            // early.
            get
            {
                if (this.guid.IndexOf("◎") != -1)
                    return this.guid.Split('◎')[1];
                return string.Empty;
            }
        }
        #endregion

        #region "构造函数"

        /// <summary>
        /// InitializeComponent runs first so the components container exists before anything else.
        /// </summary>
        public PreViewPanel()
        {
            InitializeComponent();

            // A fresh GUID per instance keeps each preview's handler separate in the shared
            // dictionary.
            this.guid = Guid.NewGuid().ToString();
            // The false argument is passed through to SystemDataHanlder unchanged.
            this.systemDataHandler = new SystemDataHanlder(false);
            this.systemDataHandler.Guid = this.guid;
            // BaseForm.DicSystemDataHanlder is static and shared, so writes are made under a lock
            // on the dictionary itself; any code that touches it must lock the same object for
            // this to hold.
            lock (BaseForm.DicSystemDataHanlder)
            {
                // The indexer adds the entry or replaces one already stored under the same key.
                BaseForm.DicSystemDataHanlder[guid] = this.systemDataHandler;
            }
        }
        #endregion

        /// <summary>
        /// Only defers to Panel; all borders in this class are drawn outside the paint cycle with
        /// CreateGraphics.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        
        #region "方法"

        /// <summary>
        /// Entry point: it must run once on a new instance before InitPanel has anything to build.
        /// If XmlHandlerReLoad(-1) returns false, nothing else happens and the panel stays empty.
        /// </summary>
        public void loadFromXml(string xmlTxt)
        {
            //保存 workSpaceTempGuid 临时GUID, 用于对话框管理
            systemDataHandler.XmlHandler = new XmlHandler(guid.ToString());
            // Removes only "\r\n" pairs; a bare "\n" or "\r" is left in the text.
            systemDataHandler.XmlHandler.CurrentXMLTXT = xmlTxt.Replace("\r\n", "");
            if (systemDataHandler.XmlHandler.XmlHandlerReLoad(-1))
            {
                // The window handle is included in the new key, and reading this.Handle creates
                // the handle if it does not exist yet. After this line guid holds the composite
                // key, so all later BaseForm calls use it.
                guid = StringHandler.GetFormatParameters(guid, systemDataHandler.MainWorkSpaceID, this.Handle);
                // The DialogWorkSpace is built from the XML node that BaseForm returns for the new
                // key.
                DialogWorkSpace dialogWorkSpace = new DialogWorkSpace(BaseForm.GetSingleXmlPart(guid).ObjectXmlNode);
                dialogWorkSpace.Guid = guid;
                // The rewritten guid must contain a ◎ separator, otherwise Split gives one element
                // and indexing [1] throws IndexOutOfRangeException.
                dialogWorkSpace.WorkSpaceID = guid.Split('◎')[1];
                // Stored under the same key in the handler's DicDialogWorkSpace; the rest of this
                // class reaches the workspace only through BaseForm.GetDialogWorkSpace(guid).
                BaseForm.GetSystemDataHandler(guid).DicDialogWorkSpace[guid] = dialogWorkSpace;
                // Must load before InitPanel, which reads the workspace's SplitterInfoTree, Subs
                // and WorkSpaceID.
                dialogWorkSpace.LoadDataFromXml();
                InitPanel();
            }
        }
        #region "初始化总Panel"
        /// <summary>
        /// 初始化总Panel
        /// </summary>
        public void InitPanel()
        {
            // Without a registered handler there is no workspace to read, so the panel stays
            // empty.
            if (BaseForm.GetSystemDataHandler(guid) == null)
                return;
            //初始化主区域Panel的属性以及元素
            lockSplitter = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.LockSplitter;
            // Runs before any content is built so that controls created later in InitLay can see
            // the workspace's event popup list.
            BaseForm.GetDialogWorkSpace(guid).GetEventPopupList();
            // A fresh FormSubInfo replaces any earlier entry for the workspace, so SubPanelDic
            // starts empty and InitSubWind refills it.
            FormSubInfo singleFormInfo = new FormSubInfo();
            // When the XML has no WorkSpaceID the new info is never stored. Later methods look it
            // up by GetWorkSpaceID, taken from guid, so the layout is only built when this ID and
            // the one inside guid are the same string.
            if (BaseForm.GetSingleXmlPart(guid).WorkSpacePart.WorkSpaceID != null)
            {
                BaseForm.GetDialogWorkSpace(guid).WorkSpaceID = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.WorkSpaceID;
                //设置默认数据
                BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = singleFormInfo;
            }
            TreeNode treeNode = BaseForm.GetDialogWorkSpace(guid).SplitterInfoTree;
            // Gives InitLay the Sub definitions that it matches against the panel IDs InitSubWind
            // collects.
            singleFormInfo.SubsInfoDic = BaseForm.GetDialogWorkSpace(guid).Subs;

            // Only a root node whose Tag is a SplitterInfo is laid out; any other root leaves the
            // panel empty and wires no events.
            if (treeNode != null && treeNode.Tag != null && treeNode.Tag is SplitterInfo)
            {
                SplitterInfo rootNodeSplitterInfo = treeNode.Tag as SplitterInfo;
                treeNode.Checked = true;

                // The root node and its SplitterInfo are renamed to the workspace ID, which forms
                // the first segment of every dotted node name built in InitSubWind and InitLay.
                rootNodeSplitterInfo.NodeName = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID;
                treeNode.Text = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID;

                // The root SplitterInfo owns a ready-made CustomPanel; docking it to Fill makes it
                // take the whole preview area.
                CustomPanel rootPanel = rootNodeSplitterInfo.SubPanel;

                rootPanel.Guid = guid;
                rootPanel.Dock = DockStyle.Fill;
                this.Controls.Add(rootPanel);
                //初始化子窗体
                this.InitSubWind(treeNode);

                //初始化指定LAY的显示属性
                this.InitLay();

                //初始化事件
                this.InitControlEvent();
            }
        }
        #endregion
        #region "初始窗口设置"

        /// <summary>
        /// 为每个子控件添加鼠标事件
        /// </summary>
        /// <param name="parentControl"></param>
        private void InitSubControlEvent(Control parentControl)
        {
            if (parentControl.Controls != null && parentControl.Controls.Count > 0)
            {
                foreach (Control control in parentControl.Controls)
                {
                    control.MouseDown += new MouseEventHandler(control_MouseDown);
                    control.MouseMove += new MouseEventHandler(subControl_MouseMove);

                    //如果还包含子控件，递归调用该方法
                    InitSubControlEvent(control);
                }
            }
        }

        /// <summary>
        /// Any mouse move over a control other than a ChartGraphObj resets this panel's cursor to
        /// the default.
        /// </summary>
        private void subControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is ChartGraphObj == false)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Must run after InitLay so that the content controls exist when InitSubControlEvent walks
        /// each sub panel. It returns early when the handler or this workspace's FormSubInfo is
        /// missing.
        /// </summary>
        protected void InitControlEvent()
        {
            if (BaseForm.GetSystemDataHandler(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[this.GetWorkSpaceID];

            // The outer panel's Resize uses the same handler as the sub panels, so any size change
            // re-fits content in every sub panel.
            this.Resize += new EventHandler(panel_Resize);

            foreach (string key in singleFormInfo.SubPanelDic.Keys)
            {
                CustomPanel customPanel = singleFormInfo.SubPanelDic[key];
                // The sub panel itself and, through InitSubControlEvent, every control inside it
                // report clicks to control_MouseDown, so a click anywhere selects the sub panel
                // that holds it.
                customPanel.MouseDown += new MouseEventHandler(control_MouseDown);
                customPanel.Resize += new EventHandler(panel_Resize);
                InitSubControlEvent(customPanel);
            }
        }

        /// <summary>
        /// Clears every sub panel's surface with its background colour, which removes the yellow
        /// border drawn on an earlier click, then lets SetPanelLine find the sub panel that
        /// contains the clicked control and draw its border.
        /// </summary>
        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            if (BaseForm.GetSystemDataHandler(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[this.GetWorkSpaceID];
            foreach (CustomPanel panel in singleFormInfo.SubPanelDic.Values)
            {
                // The border is drawn straight onto the control surface and not kept, so clearing
                // it here only erases the pixels; a later repaint of the panel also removes it.
                Graphics graphics = panel.CreateGraphics();
                graphics.Clear(panel.BackColor);
                graphics.Dispose();
            }
            this.SetPanelLine(sender as Control);
        }

        /// <summary>
        /// Re-fits tab controls and stock charts that sit directly in each sub panel to the panel
        /// size minus 2 pixels. For example, a 300×200 panel gives a 298×198 child. Controls of
        /// other types and controls nested inside tab pages are not resized here.
        /// </summary>
        private void panel_Resize(object sender, EventArgs e)
        {
            // Resize can fire before loadFromXml has registered the workspace, so both lookups are
            // checked before use.
            if (BaseForm.GetSystemDataHandler(guid) == null || BaseForm.GetDialogWorkSpace(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[this.GetWorkSpaceID];
            foreach (CustomPanel panel in singleFormInfo.SubPanelDic.Values)
            {
                // Clearing the surface also erases any selection border, so a resize drops the
                // yellow outline until the next click.
                Graphics graphics = panel.CreateGraphics();
                graphics.Clear(panel.BackColor);
                foreach (Control control in panel.Controls)
                {
                    if (control is DTSTabControl)
                    {
                        DTSTabControl tabControl = control as DTSTabControl;
                        tabControl.Size = new Size(panel.Width - 2, panel.Height - 2);
                    }
                    if (control is CustomStockChart)
                    {
                        CustomStockChart sockChart = control as CustomStockChart;
                        sockChart.Size = new Size(panel.Width - 2, panel.Height - 2);
                    }
                }
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Sets Selected on exactly one registered sub panel, the one passed in, using reference
        /// equality, and clears it on all others. It then draws a one-pixel yellow solid border
        /// around that panel's full client rectangle.
        /// </summary>
        private void DrawPanelLine(CustomPanel panel)
        {
            if (BaseForm.GetSystemDataHandler(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[GetWorkSpaceID];
            // The Graphics comes from the target panel, so the border is drawn in its client area
            // and disappears on its next repaint.
            Graphics graphics = panel.CreateGraphics();
            foreach (CustomPanel subPanel in singleFormInfo.SubPanelDic.Values)
            {
                if (subPanel == panel)
                {
                    subPanel.Selected = true;
                }
                else
                {
                    subPanel.Selected = false;
                }
            }
            ControlPaint.DrawBorder(graphics, new Rectangle(0, 0, panel.Width, panel.Height), Color.Yellow, ButtonBorderStyle.Solid);
            graphics.Dispose();
        }

        /// <summary>
        /// Climbs the Parent chain from the clicked control until it reaches a CustomPanel
        /// registered in SubPanelDic, then draws that panel's border. For example, a click on a
        /// grid inside a tab page inside sub panel "A" goes grid → page → tab control → A. If the
        /// top is reached (Parent is null) or control is null, nothing is drawn.
        /// </summary>
        public void SetPanelLine(Control control)
        {
            if (BaseForm.GetSystemDataHandler(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[GetWorkSpaceID];
            CustomPanel panel = control as CustomPanel;
            // A CustomPanel that is not in SubPanelDic, such as a panel nested inside content, is
            // passed over and the search keeps climbing.
            if (panel != null && singleFormInfo.SubPanelDic.ContainsValue(panel))
            {
                this.DrawPanelLine(panel);
                return;
            }
            if (control != null)
                this.SetPanelLine(control.Parent);
        }

        /// <summary>
        /// Click handler for the chart surface inside grouped stock charts, wired in InitLay. It
        /// does the same clear-and-highlight as control_MouseDown, but it does not check the
        /// handler first, so a missing workspace makes GetDialogWorkSpace(guid) the failing call.
        /// </summary>
        protected void axStockChartX_OnLButtonDown(object sender, System.EventArgs e)
        {
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[GetWorkSpaceID];
            foreach (CustomPanel panel in singleFormInfo.SubPanelDic.Values)
            {
                Graphics graphics = panel.CreateGraphics();
                graphics.Clear(panel.BackColor);
                graphics.Dispose();
            }
            this.SetPanelLine(sender as Control);
        }

        /// <summary>
        /// Builds all content for every sub panel. First it resets the workspace's per-layout
        /// registries (visibility map, trader-entry panels, event panels, chart dictionary) so a
        /// repeated call starts from empty and does not reuse panels from an earlier run. A sub
        /// panel gets content only when SubsInfoDic holds a Sub with the same ID.
        /// </summary>
        protected void InitLay()
        {
            if (BaseForm.GetSystemDataHandler(guid) == null || BaseForm.GetDialogWorkSpace(guid) == null)
                return;
            BaseForm.GetDialogWorkSpace(guid).DicPanelVisible.Clear();
            // Reads saved per-node check states from the ini file for this guid; a saved value
            // overrides the XML VisibleSetting when the tree nodes' check marks are set.
            IniFileTools iniObj = new IniFileTools(guid);
            BaseForm.GetDialogWorkSpace(guid).CurrentJSPTraderEntryPanel = null;
            BaseForm.GetDialogWorkSpace(guid).CurrentStandardTraderEntryPnl = null;
            BaseForm.GetDialogWorkSpace(guid).CurrentStandardTraderEntryPnlBS = null;
            BaseForm.GetDialogWorkSpace(guid).SubLayPanel.Clear();

            // Each trader-entry dictionary is created when missing and always emptied, so reuse by
            // EntryID below happens only between Lays processed in this same call.
            if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict == null)
            {
                BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict = new Dictionary<string, StandardTraderEntryPanel>();
            }
            BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.Clear();

            if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict == null)
            {
                BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict = new Dictionary<string, StandardTraderEntryPanelBS>();
            }
            BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.Clear();

            if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict == null)
            {
                BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict = new Dictionary<string, WELROZOTraderEntryPanel1>();
            }
            BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.Clear();
            BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel = null;
            BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel = null;

            // Cleared here because the chart-building branches below add to it only when a key is
            // absent.
            stockChartDic.Clear();
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[GetWorkSpaceID];
            Dictionary<string, CustomPanel> subControls = singleFormInfo.SubPanelDic;
            Dictionary<string, Sub> subsControl = singleFormInfo.SubsInfoDic;
            foreach (string subID in subControls.Keys)
            {
                // Sub panels with no matching Sub keep their default look and stay empty.
                if (subsControl.ContainsKey(subID)) //容器Panel存在对应数据
                {
                    CustomPanel subCustomPanel = subControls[subID];
                    // The black colour is overwritten on the next line by the Sub's BgColor.
                    subCustomPanel.BackColor = Color.Black;
                    Sub subObj = subsControl[subID];
                    subCustomPanel.BackColor = subObj.BgColor;

                    DTSTabControl tabcontrol = null;

                    TreeNode rootTreeNode = BaseForm.GetDialogWorkSpace(guid).SplitterInfoTree;
                    // Node names follow the "WorkSpaceID.subID" pattern set in InitSubWind, so
                    // this finds the tree node created for this sub panel there.
                    string treeNodeName = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID + "." + subID;
                    TreeNode subTreeNode = DTSTools.GetTNByName(rootTreeNode, treeNodeName);
                    bool checkValue = true;
                    string checkValueStr = string.Empty;
                    bool visibleSetting = true;
                    // A null VisibleSetting counts as visible. "0" means hidden and any other
                    // value means visible.
                    if (subObj.VisibleSetting != null)
                    {
                        visibleSetting = subObj.VisibleSetting == "0" ? false : true;
                    }
                    // Only the first value seen for a node name is stored, so the XML default is
                    // recorded once and never overwritten here.
                    if (BaseForm.GetDialogWorkSpace(guid).DicPanelVisible.ContainsKey(treeNodeName) == false)
                    {
                        BaseForm.GetDialogWorkSpace(guid).DicPanelVisible.Add(treeNodeName, visibleSetting);
                    }
                    // The check state prefers the saved ini value and falls back to the XML value.
                    // For example, VisibleSetting "1" with ini value "0" stores true in
                    // DicPanelVisible but leaves the node unchecked. With no VisibleSetting the
                    // node is always checked.
                    if (subObj.VisibleSetting != null)
                    {
                        if (iniObj.GetSingleValue(treeNodeName, out checkValueStr))
                        {
                            checkValue = checkValueStr == "0" ? false : true;
                        }
                        else
                        {
                            checkValue = subObj.VisibleSetting == "0" ? false : true;
                        }

                    }
                    subTreeNode.Checked = checkValue;
                    TreeNode subNodeMenu = null;
                    // A menu node is built only for subs whose visibility can be toggled, that is,
                    // those with a VisibleSetting. Its Tag is the same dotted path as the tree
                    // node name.
                    if (subObj.VisibleSetting != null)
                    {
                        subNodeMenu = new TreeNode();
                        subNodeMenu.Tag = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID + "." + subID;
                        subNodeMenu.Text = subID;
                        subNodeMenu.Checked = checkValue;
                    }

                    //容器中存在TabControl
                    if (subObj.CustomTabControl != null && subObj.CustomTabControl.CustomTabPage != null && subObj.CustomTabControl.CustomTabPage.Count > 0)
                    {
                        CustomTabControl customTabControl = subObj.CustomTabControl;
                        tabcontrol = new DTSTabControl(guid);
                        if (customTabControl.Name != null && customTabControl.Name.Length > 0)
                        {
                            tabcontrol.Name = customTabControl.Name;
                        }
                        tabcontrol.BgColor = customTabControl.BgColor;
                        tabcontrol.FgColor = customTabControl.TitleFont.Color;
                        tabcontrol.SelectedBgColor = customTabControl.SelectedBgColor;
                        tabcontrol.SelectedFgColor = customTabControl.SelectedFgColor;
                        tabcontrol.TabBgColor = customTabControl.TabBgColor;
                        // Bottom is the default. TOP, LEFT and RIGHT are matched
                        // case-insensitively through ToUpper, and any other text keeps Bottom.
                        tabcontrol.TabHeadStyle = HeadStyle.Bottom;
                        if (customTabControl.TabHeadStyle != null)
                        {
                            switch (customTabControl.TabHeadStyle.ToUpper())
                            {
                                case "TOP":
                                    tabcontrol.TabHeadStyle = HeadStyle.Top;
                                    break;
                                case "LEFT":
                                    tabcontrol.TabHeadStyle = HeadStyle.Left;
                                    break;
                                case "RIGHT":
                                    tabcontrol.TabHeadStyle = HeadStyle.Right;
                                    break;
                            }
                        }
                        tabcontrol.TabLineColor = customTabControl.TabLineColor;
                        tabcontrol.TitleFont = StringHandler.ProcessCustomFont(customTabControl.TitleFont);
                        // The explicit size and location are replaced by Dock Fill once the
                        // control is parented.
                        tabcontrol.Size = new Size(subCustomPanel.Width - 2, subCustomPanel.Height - 2);
                        tabcontrol.Dock = DockStyle.Fill;
                        tabcontrol.Location = new Point(1, 1);
                        tabcontrol.ShowBar = true;
                        tabcontrol.ControlEventName = customTabControl.ControlEventObject;
                        tabcontrol.ControlEventPosition = customTabControl.ControlEventPosition;

                        //customTabControl中的所有TABPAGE 先按INDEX排序
                        customTabControl.CustomTabPage.Sort(new TabPagesCompare());
                        foreach (CustomTabPage customTabPage in customTabControl.CustomTabPage)
                        {
                            // A non-blank VkKey is appended to the tab title in parentheses and
                            // passed on; for example, title "Quote" with VkKey "F2" shows
                            // "Quote(F2)". A null or blank key passes an empty string.
                            if (customTabPage.VkKey == null || customTabPage.VkKey.Trim() == "")
                            {
                                tabcontrol.AddTabPages(customTabPage.Index, customTabPage.Name, customTabPage.Title, "", customTabPage.TopMost, customTabPage.Onclick);
                            }
                            else
                            {
                                tabcontrol.AddTabPages(customTabPage.Index, customTabPage.Name, customTabPage.Title + "(" + customTabPage.VkKey + ")", customTabPage.VkKey, customTabPage.TopMost, customTabPage.Onclick);
                            }
                            TreeNode tabPageTreeNode = new TreeNode();
                            SplitterInfo splitterInfo = new SplitterInfo();
                            // Tab page nodes are named "WorkSpaceID.subID.Index", one level below
                            // the sub's node. The same name is the key in DicPanelVisible and in
                            // the ini file.
                            splitterInfo.NodeName = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID + "." + subID + "." + customTabPage.Index;
                            tabPageTreeNode.Tag = splitterInfo;
                            tabPageTreeNode.Text = customTabPage.Title;

                            bool subcheckValue = true;
                            string subcheckValueStr = string.Empty;
                            bool subvisibleSetting = true;
                            // Same visibility rule as for the sub: null counts as visible and "0"
                            // hides. The ini value wins over the XML value when one is saved.
                            if (customTabPage.VisibleSetting != null)
                            {
                                subvisibleSetting = customTabPage.VisibleSetting == "0" ? false : true;
                            }
                            if (BaseForm.GetDialogWorkSpace(guid).DicPanelVisible.ContainsKey(splitterInfo.NodeName) == false)
                            {
                                BaseForm.GetDialogWorkSpace(guid).DicPanelVisible.Add(splitterInfo.NodeName, subvisibleSetting);
                            }
                            if (customTabPage.VisibleSetting != null)
                            {
                                if (iniObj.GetSingleValue(splitterInfo.NodeName, out subcheckValueStr))
                                {
                                    subcheckValue = subcheckValueStr == "0" ? false : true;
                                }
                                else
                                {
                                    subcheckValue = customTabPage.VisibleSetting == "0" ? false : true;
                                }
                            }
                            tabPageTreeNode.Checked = subcheckValue;
                            subTreeNode.Nodes.Add(tabPageTreeNode);

                            // A menu entry for the page is made only when both the page and its
                            // sub have a VisibleSetting, since otherwise subNodeMenu is null.
                            if (customTabPage.VisibleSetting != null && subNodeMenu != null)
                            {
                                TreeNode menuPageTreeNode = new TreeNode();
                                menuPageTreeNode.Tag = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID + "." + subID + "." + customTabPage.Index;
                                menuPageTreeNode.Text = customTabPage.Title;
                                menuPageTreeNode.Checked = subcheckValue;
                                subNodeMenu.Nodes.Add(menuPageTreeNode);
                            }

                        }

                        // ShowTab runs after every page is added, and the tab control is parented
                        // only then.
                        tabcontrol.ShowTab();
                        subCustomPanel.Controls.Add(tabcontrol);
                    }

                    // Collects all Lays with GraphOrTable "1" in this sub that have no LayGroup
                    // into one shared chart, which is shown after the loop.
                    CustomStockChart singleChartGraph = null;
                    // Lays with GraphOrTable "7" are gathered here and turned into one
                    // ChartGraphObj after the loop.
                    List<Lay> tempLayList = new List<Lay>();

                    foreach (Lay layInfo in subObj.Lay)
                    {
                        // The PlotChart check does not depend on GraphOrTable, so a Lay with a
                        // PlotChart also goes through the GraphOrTable branches below and can add
                        // a second control.
                        if (layInfo.PlotChart != null)
                        {
                            var myPlotChart = layInfo.PlotChart;
                            // IsSubChart "0" builds a PlotChart and "1" a PlotSubChart; any other
                            // value builds neither.
                            if (myPlotChart.IsSubChart == "0")
                            {
                                if (string.IsNullOrEmpty(myPlotChart.Name))
                                    myPlotChart.Name = "PlotChart";

                                if (string.IsNullOrEmpty(myPlotChart.ObjectGuid))
                                    myPlotChart.ObjectGuid = "";

                                PlotChart plotChart = new PlotChart(myPlotChart.Name.ToString(), myPlotChart.ObjectGuid);
                                plotChart.Dock = DockStyle.Fill;
                                if (!string.IsNullOrEmpty(myPlotChart.Name))
                                {
                                    plotChart.Name = myPlotChart.Name;
                                }
                                // Like the other content types, the plot chart goes only to the
                                // tab page whose Index equals the Lay's TabPageIndex.
                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    // Placement rule used by every branch: when a tab control
                                    // exists, the control goes to each page whose Index equals the
                                    // Lay's TabPageIndex. If no page matches, the control is
                                    // created but never parented. A WinForms control has one
                                    // parent, so a second matching page takes it from the first.
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            tabPage.Controls.Add(plotChart);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(plotChart);
                                }
                            }
                            else if (myPlotChart.IsSubChart == "1")
                            {
                                if (string.IsNullOrEmpty(myPlotChart.Name))
                                    myPlotChart.Name = "PlotSubChart";

                                if (string.IsNullOrEmpty(myPlotChart.ObjectGuid))
                                    myPlotChart.ObjectGuid = "";

                                PlotSubChart plotSubChart = new PlotSubChart(myPlotChart.Name.ToString(), myPlotChart.ObjectGuid);
                                plotSubChart.Dock = DockStyle.Fill;
                                if (!string.IsNullOrEmpty(myPlotChart.Name))
                                {
                                    plotSubChart.Name = myPlotChart.Name;
                                }
                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            tabPage.Controls.Add(plotSubChart);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(plotSubChart);
                                }
                            }

                        }

                        // A table Lay builds a grid panel keyed as "{WorkSpaceID}SubID"; for
                        // example, workspace "W1" and sub "S2" give "{W1}S2".
                        if (layInfo.GraphOrTable == "0") //表格
                        {
                            // The full-screen item is given the sub ID as its Tag so whatever
                            // handles it can find the owning panel. It is appended to the
                            // right-click menu of each CustomerDataGridView that sits directly in
                            // the grid panel.
                            ToolStripMenuItem item7 = new ToolStripMenuItem();
                            item7.Text = "全屏显示";
                            item7.Tag = subID;
                            CDGVLayPanel graphPanel = new CDGVLayPanel(layInfo, "{"+GetWorkSpaceID+"}"+subObj.SubID, guid); 
                            // The tab index is set on the inner grid, not on the wrapper panel, so
                            // keyboard tab order reaches the grid itself.
                            SetControlTabIndex(layInfo, graphPanel.Cdgv);
                            graphPanel.Dock = DockStyle.Fill;

                            if (subObj.CustomTabControl != null && tabcontrol != null)
                            {
                                foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                {
                                    if (tabPage.Index == layInfo.TabPageIndex)
                                    {
                                        tabPage.Controls.Add(graphPanel);
                                    }
                                }
                            }
                            else
                            {
                                subCustomPanel.Controls.Add(graphPanel);
                            }
                            if (graphPanel.Controls.Count > 0)
                            {
                                foreach (Control cc in graphPanel.Controls)
                                {
                                    if (cc is CustomerDataGridView)
                                    {
                                        (cc as CustomerDataGridView).rightMenu.Items.Add(item7);
                                    }
                                }
                            }
                        }
                        else if (layInfo.GraphOrTable == "1") //图形
                        {
                            // With LayGroups, every group becomes its own CustomStockChart the
                            // first time a graph Lay is met. The break at the end then leaves the
                            // Lay loop, so Lays listed after this one in the sub are not built at
                            // all.
                            if (subObj.LayGroup != null && subObj.LayGroup.Count != 0)
                            {
                                foreach (LayGroup layGroup in subObj.LayGroup)
                                {
                                    #region 加载股票图
                                    ToolStripMenuItem item7 = new ToolStripMenuItem();
                                    item7.Name = "MenuItemFillOrRevert";
                                    item7.Text = "全屏显示";
                                    item7.Tag = subID;
                                    CustomStockChart stockChart = new CustomStockChart(guid);
                                    stockChart.Size = new Size(subCustomPanel.Width - 2, subCustomPanel.Height - 2);
                                    stockChart.GroupID = layGroup.GroupID;
                                    stockChart.BackColor = Color.Black;
                                    stockChart.Sub = subObj;
                                    // A group without a display bar hides the chart's menu strip
                                    // and docks the chart surface to fill the whole control.
                                    stockChart.msMenu.Visible = layGroup.DisplayBar;
                                    stockChart.Dock = DockStyle.Fill;
                                    if (!layGroup.DisplayBar) ////如果图表区域没有工具条 则显示的图表区域大小为panel的区域大小
                                    {
                                        stockChart.axStockChartX.Dock = DockStyle.Fill;
                                    }
                                    // The chart surface starts hidden; its click is routed to
                                    // axStockChartX_OnLButtonDown so the owning sub panel gets
                                    // highlighted.
                                    stockChart.axStockChartX.Visible = false;
                                    stockChart.axStockChartX.OnLButtonDown += new EventHandler(axStockChartX_OnLButtonDown);
                                    // The group's Value is a ';'-separated list of LayIDs. "3;5;"
                                    // splits into "3", "5" and "", the empty entry is skipped, and
                                    // the Lays with IDs 3 and 5 are attached. A non-numeric entry
                                    // makes Convert.ToInt32 throw FormatException.
                                    for (int i = 0; i < layGroup.Value.Split(';').Length; i++)
                                    {
                                        if (layGroup.Value.Split(';')[i].Length > 0)
                                        {
                                            int layID = Convert.ToInt32(layGroup.Value.Split(';')[i].Substring(0, layGroup.Value.Split(';')[i].Length));

                                            foreach (Lay eachLay in subObj.Lay)
                                            {
                                                if (eachLay.LayID == layID)
                                                {
                                                    stockChart.Lay.Add(layID, eachLay);
                                                }
                                            }
                                        }
                                    }
                                    // Grouped charts are initialised before being parented, unlike
                                    // the single chart below, which is parented first.
                                    stockChart.Init();
                                    subCustomPanel.Controls.Add(stockChart);

                                    if (!stockChartDic.ContainsKey(layGroup.GroupID))
                                    {
                                        stockChartDic.Add(layGroup.GroupID, stockChart);
                                    }
                                    // Each new chart is brought to the front, so the last group
                                    // ends up on top of the others in the same panel.
                                    stockChart.BringToFront();
                                    //获取区域中右键菜单对应的菜单
                                    ToolStripSeparator splitItem = new ToolStripSeparator();
                                    stockChart.cmsChart.Items.Add(splitItem);
                                    stockChart.cmsChart.Items.Add(item7);
                                    #endregion
                                }
                                this.stockChartPanel = subCustomPanel;
                                break;
                            }
                            else
                            {
                                // Without LayGroups, only the first graph Lay creates the shared
                                // chart. It always has its menu hidden and its surface docked to
                                // fill.
                                if (singleChartGraph == null)
                                {

                                    #region 加载股票图
                                    singleChartGraph = new CustomStockChart(guid);
                                    singleChartGraph.Size = new Size(subCustomPanel.Width - 2, subCustomPanel.Height - 2);
                                    singleChartGraph.GroupID = 0;
                                    singleChartGraph.BackColor = Color.Black;
                                    singleChartGraph.Sub = subObj;
                                    singleChartGraph.msMenu.Visible = false;
                                    singleChartGraph.Dock = DockStyle.Fill;
                                    if (!singleChartGraph.msMenu.Visible) ////如果图表区域没有工具条 则显示的图表区域大小为panel的区域大小
                                    {
                                        singleChartGraph.axStockChartX.Dock = DockStyle.Fill;
                                    }
                                    singleChartGraph.axStockChartX.Visible = false;
                                    #endregion
                                }
                            }
                            if (singleChartGraph != null)
                            {
                                // Graph Lays are stored by LayID with the indexer, so a later Lay
                                // with the same ID replaces the earlier one.
                                singleChartGraph.Lay[layInfo.LayID] = layInfo;
                            }
                        }
                        else if (layInfo.GraphOrTable == "2")//事件
                        {
                            if ("StandardTraderEntry" == layInfo.EventID)
                            {
                                // Trader-entry panels are shared by EntryID, falling back to
                                // EventID when EntryID is blank. Two Lays with the same key get
                                // the same panel, and the later one's placement wins because a
                                // control has a single parent.
                                string entryMapKey = layInfo.EntryID;
                                if (entryMapKey == null || entryMapKey.Trim() == "")
                                {
                                    entryMapKey = layInfo.EventID;
                                }
                                StandardTraderEntryPanel stdTraderEntryPanelTmp = null;

                                // An entry present but null is replaced with a new panel, so a
                                // stored null never reaches Controls.Add.
                                if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(entryMapKey))
                                {
                                    stdTraderEntryPanelTmp = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryMapKey];
                                    if (stdTraderEntryPanelTmp == null)
                                    {
                                        stdTraderEntryPanelTmp = new StandardTraderEntryPanel(layInfo, guid);
                                        stdTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryMapKey] = stdTraderEntryPanelTmp;
                                    }
                                }
                                else
                                {
                                    stdTraderEntryPanelTmp = new StandardTraderEntryPanel(layInfo, guid);
                                    stdTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryMapKey] = stdTraderEntryPanelTmp;
                                }

                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            // The panel is told which tab control and page host it
                                            // before it is added to that page.
                                            stdTraderEntryPanelTmp.PanelDTSTabControl = tabcontrol;
                                            stdTraderEntryPanelTmp.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(stdTraderEntryPanelTmp);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(stdTraderEntryPanelTmp);
                                }

                            }
                            else if ("StandardTraderEntryBS" == layInfo.EventID)
                            {
                                // Same sharing rule as StandardTraderEntry, kept in a separate
                                // dictionary for the BS panel type.
                                string entryMapKey = layInfo.EntryID;
                                if (entryMapKey == null || entryMapKey.Trim() == "")
                                {
                                    entryMapKey = layInfo.EventID;
                                }
                                StandardTraderEntryPanelBS stdTraderEntryPanelTmp = null;

                                if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(entryMapKey))
                                {
                                    stdTraderEntryPanelTmp = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryMapKey];
                                    if (stdTraderEntryPanelTmp == null)
                                    {
                                        stdTraderEntryPanelTmp = new StandardTraderEntryPanelBS(layInfo, guid);
                                        stdTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryMapKey] = stdTraderEntryPanelTmp;
                                    }
                                }
                                else
                                {
                                    stdTraderEntryPanelTmp = new StandardTraderEntryPanelBS(layInfo, guid);
                                    stdTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryMapKey] = stdTraderEntryPanelTmp;
                                }

                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            stdTraderEntryPanelTmp.PanelDTSTabControl = tabcontrol;
                                            stdTraderEntryPanelTmp.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(stdTraderEntryPanelTmp);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(stdTraderEntryPanelTmp);
                                }

                            }

                            else if ("WELROZOTraderEntry" == layInfo.EventID)
                            {
                                // Same sharing rule again, with its own dictionary for
                                // WELROZOTraderEntryPanel1.
                                string entryMapKey = layInfo.EntryID;
                                if (entryMapKey == null || entryMapKey.Trim() == "")
                                {
                                    entryMapKey = layInfo.EventID;
                                }
                                WELROZOTraderEntryPanel1 welrozoTraderEntryPanelTmp = null;

                                if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(entryMapKey))
                                {
                                    welrozoTraderEntryPanelTmp = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryMapKey];
                                    if (welrozoTraderEntryPanelTmp == null)
                                    {
                                        welrozoTraderEntryPanelTmp = new WELROZOTraderEntryPanel1(layInfo, guid);
                                        welrozoTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                        BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryMapKey] = welrozoTraderEntryPanelTmp;
                                    }
                                }
                                else
                                {
                                    welrozoTraderEntryPanelTmp = new WELROZOTraderEntryPanel1(layInfo, guid);
                                    welrozoTraderEntryPanelTmp.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryMapKey] = welrozoTraderEntryPanelTmp;
                                }


                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            welrozoTraderEntryPanelTmp.PanelDTSTabControl = tabcontrol;
                                            welrozoTraderEntryPanelTmp.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(welrozoTraderEntryPanelTmp);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(welrozoTraderEntryPanelTmp);
                                }
                            }
                            else if ("ObviTiaTraderEntry" == layInfo.EventID)
                            {
                                // Only one ObviTia panel exists per workspace, whatever the EntryID.
                                // Every ObviTia Lay reuses it.
                                if (BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel == null)
                                {
                                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel = new ObviTiaTraderEntryPanel(layInfo, guid);
                                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.Dock = DockStyle.Fill;
                                }
                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabControl = tabcontrol;
                                            BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel);
                                }
                            }
                            else if ("CombinationTraderEntry" == layInfo.EventID)
                            {
                                // Only one combination panel exists per workspace, as with ObviTia
                                // above.
                                if (BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel == null)
                                {
                                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel = new CombinationTraderEntryPanel(layInfo, guid);
                                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.Dock = DockStyle.Fill;
                                }
                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabControl = tabcontrol;
                                            BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel);
                                }
                            }

                            else
                            {
                                // Other event Lays get one EventPanel per "SubID#LayID" label; for
                                // example, sub "S2" and Lay 4 give "S2#4". The panel is created
                                // once and then reused from SubLayPanel.
                                string label = subObj.SubID + "#" + layInfo.LayID;
                                if (BaseForm.GetDialogWorkSpace(guid).SubLayPanel == null)
                                {
                                    BaseForm.GetDialogWorkSpace(guid).SubLayPanel = new Dictionary<string, EventPanel>();
                                }
                                EventPanel eventPanel = null;
                                if (!BaseForm.GetDialogWorkSpace(guid).SubLayPanel.ContainsKey(label))
                                {
                                    eventPanel = new EventPanel(layInfo.EventID, guid);
                                    eventPanel.Dock = DockStyle.Fill;
                                    BaseForm.GetDialogWorkSpace(guid).SubLayPanel[label] = eventPanel;
                                    eventPanel.BackColor = SystemColors.Control;
                                }
                                else
                                {
                                    eventPanel = BaseForm.GetDialogWorkSpace(guid).SubLayPanel[label];
                                }
                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {

                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            eventPanel.PanelDTSTabControl = tabcontrol;
                                            eventPanel.PanelDTSTabPage = tabPage;
                                            tabPage.Controls.Add(eventPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(eventPanel);
                                }
                            }
                        }
                        else if (layInfo.GraphOrTable == "3")
                        {
                            // A report Lay shows the first ReportConfig whose ReportID matches;
                            // the break stops after it. If none matches, nothing is added.
                            foreach (ReportConfig report in BaseForm.GetSingleXmlPart(guid).ReportConfigList)
                            {
                                if (report.ReportID == layInfo.ReportID)
                                {
                                    CustomerAccountQuery frmAccQuery = new CustomerAccountQuery(report, guid);
                                    frmAccQuery.Dock = DockStyle.Fill;

                                    if (subObj.CustomTabControl != null && tabcontrol != null)
                                    {
                                        foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                        {
                                            if (tabPage.Index == layInfo.TabPageIndex)
                                            {
                                                tabPage.Controls.Add(frmAccQuery);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        subCustomPanel.Controls.Add(frmAccQuery);
                                    }
                                    break;
                                }
                            }

                        }
                        else if (layInfo.GraphOrTable == "4")
                        {
                            //子窗体之子窗体的处理


                            if (layInfo.FormInfo.SplitterInfoTree != null)
                            {
                                // A nested form is built as a child WorkSpacePanel named
                                // "SubID.LayID". Its FormSubInfo is stored in the shared
                                // AllFormSubInfoDic under its FormID, replacing any entry already
                                // there.
                                WorkSpacePanel childPanel = new WorkSpacePanel(subObj.SubID + "." + layInfo.LayID, guid);
                                childPanel.SubFormID = layInfo.FormInfo.WorkSpacePart.FormID;
                                childPanel.ShowSplitter = layInfo.FormInfo.WorkSpacePart.ShowSplitter;
                                childPanel.LockSplitter = layInfo.FormInfo.WorkSpacePart.LockSplitter;

                                FormSubInfo childFormInfo = new FormSubInfo();
                                childFormInfo.SubsInfoDic = layInfo.FormInfo.Subs;

                                BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[childPanel.SubFormID] = childFormInfo;
                                childPanel.Dock = DockStyle.Fill;

                                if (subObj.CustomTabControl != null && tabcontrol != null)
                                {
                                    foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                    {
                                        if (tabPage.Index == layInfo.TabPageIndex)
                                        {
                                            tabPage.Controls.Add(childPanel);
                                        }
                                    }
                                }
                                else
                                {
                                    subCustomPanel.Controls.Add(childPanel);
                                }

                                // SetLayout runs only after the child is parented and docked, so
                                // it lays out inside a panel that already has its final parent.
                                childPanel.SetLayout(layInfo.FormInfo.SplitterInfoTree);

                                // The child form's own splitter tree is attached under this sub's
                                // tree node, so the workspace tree shows the nested layout.
                                subTreeNode.Nodes.Add(layInfo.FormInfo.SplitterInfoTree);

                                if (childPanel.VisibleTreeNodeList != null && subNodeMenu != null)
                                {
                                    foreach (TreeNode childNode in childPanel.VisibleTreeNodeList)
                                    {
                                        subNodeMenu.Nodes.Add(childNode);
                                    }
                                }

                            }
                        }
                        else if (layInfo.GraphOrTable == "6") //自定义控件
                        {
                            // The custom control is given an empty attribute dictionary, so it
                            // works only from the Lay and guid.
                            Dictionary<string, string> attDict = new Dictionary<string, string>();
                            CustomerControlEvent customControl = new CustomerControlEvent(layInfo, attDict, guid);
                            customControl.Dock = DockStyle.Fill;
                            if (subObj.CustomTabControl != null && tabcontrol != null)
                            {
                                foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                {
                                    if (tabPage.Index == layInfo.TabPageIndex)
                                    {
                                        tabPage.Controls.Add(customControl);
                                    }
                                }
                            }
                            else
                            {
                                subCustomPanel.Controls.Add(customControl);
                            }
                        }
                        else if (layInfo.GraphOrTable == "7") //股票图
                        {

                            // With LayGroups only the first group's Value is used, and only while
                            // tempLayList is empty. Once one "7" Lay has filled the list, later
                            // "7" Lays in the sub add nothing. Without groups, each "7" Lay adds
                            // itself.
                            if (subObj.LayGroup != null && subObj.LayGroup.Count != 0)
                            {
                                if (tempLayList.Count == 0)
                                {
                                    LayGroup layGroup = subObj.LayGroup[0];
                                    for (int i = 0; i < layGroup.Value.Split(';').Length; i++)
                                    {
                                        if (layGroup.Value.Split(';')[i].Length > 0)
                                        {
                                            int layID = Convert.ToInt32(layGroup.Value.Split(';')[i].Substring(0, layGroup.Value.Split(';')[i].Length));

                                            foreach (Lay eachLay in subObj.Lay)
                                            {
                                                if (eachLay.LayID == layID)
                                                {
                                                    tempLayList.Add(eachLay);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                tempLayList.Add(layInfo);
                            }

                        }
                        else if (layInfo.GraphOrTable == "8") //树
                        {
                            DTSTreeControl newtree = new DTSTreeControl();
                            newtree.Guid = guid;
                            newtree.LayInformation = layInfo;
                            // The tree is initialised before it is parented, but StartGetData runs
                            // only after it is placed.
                            newtree.InitTree();
                            newtree.Dock = DockStyle.Fill;
                            if (subObj.CustomTabControl != null && tabcontrol != null)
                            {
                                foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                {
                                    if (tabPage.Index == layInfo.TabPageIndex)
                                    {
                                        tabPage.Controls.Add(newtree);
                                    }
                                }
                            }
                            else
                            {
                                subCustomPanel.Controls.Add(newtree);
                            }
                            newtree.StartGetData();
                        }
                        else if (layInfo.GraphOrTable == "9") //web
                        {
                            DTSWebControl newweb = new DTSWebControl();
                            newweb.Guid = guid;
                            newweb.LayInformation = layInfo;
                            // The web control is initialised before it is placed and brought to
                            // the front afterwards, so it sits above other controls in the same
                            // host.
                            newweb.InitWeb();
                            newweb.Dock = DockStyle.Fill;
                            if (subObj.CustomTabControl != null && tabcontrol != null)
                            {
                                foreach (DTSTabPage tabPage in tabcontrol.TabPages)
                                {
                                    if (tabPage.Index == layInfo.TabPageIndex)
                                    {
                                        tabPage.Controls.Add(newweb);
                                    }
                                }
                            }
                            else
                            {
                                subCustomPanel.Controls.Add(newweb);
                            }
                            newweb.BringToFront();
                        }
                    }
                    //添加所有已创建好的并且没有添加到主窗口的图形控件
                    if (tempLayList.Count > 0)
                    {
                        #region 批量创建图形控件

                        ToolStrip cstrip = null;
                        bool hideDropDownMenu = false;
                        // The menu strip is created for the first Lay with ShowMenu and docked to
                        // the top; that Lay also sets HideDropDownMenu. Every Lay in the sub with
                        // ShowMenu and a Graph adds its items to the same strip, not just Lays
                        // from tempLayList.
                        foreach (Lay lay in subObj.Lay)
                        {
                            if (lay.ShowMenu)
                            {
                                if (cstrip == null)
                                {
                                    cstrip = GetDefaultGraphToolStrip();//创建菜单
                                    cstrip.Dock = DockStyle.Top;
                                    subCustomPanel.Controls.Add(cstrip);
                                    cstrip.BringToFront();
                                    hideDropDownMenu = lay.HideDropDownMenu;
                                }
                                if (lay.Graph != null && cstrip != null)
                                {
                                    AddMenu(CreateDict(lay.Graph.MenuItems, cstrip));
                                }
                            }

                        }

                        ChartGraphObj graphObj = new ChartGraphObj();
                        graphObj.MenuBar = cstrip;
                        graphObj.HideDropDownMenu = hideDropDownMenu;
                        graphObj.UseCache = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.UseGraphCache;
                        graphObj.RelateSub = subObj;
                        graphObj.Name = subObj.SubID;
                        graphObj.Guid = guid;
                        graphObj.Dock = DockStyle.Fill;
                        subCustomPanel.Controls.Add(graphObj);
                        // WinForms docks controls from the back of the z-order to the front.
                        // Bringing the Fill chart to the front makes it docked last, so it takes
                        // the space left below the top strip.
                        graphObj.BringToFront();
                        // InitEvent runs before any chart panel is added, and SetMainGraph runs
                        // only after every Lay has been added.
                        graphObj.InitEvent();

                        foreach (Lay lay in tempLayList)
                        {
                            graphObj.AddChartPanelByLay(lay);
                        }
                        graphObj.SetMainGraph();
                        #endregion
                    }


                    if (singleChartGraph != null) //股票图展示
                    {
                        #region 展示股票图
                        ToolStripMenuItem MenuItemFillOrRevert = new ToolStripMenuItem();

                        MenuItemFillOrRevert.Name = "MenuItemFillOrRevert";
                        MenuItemFillOrRevert.Text = "全屏显示";
                        MenuItemFillOrRevert.Tag = subID;
                        // The single chart is parented before Init, the reverse of the grouped
                        // charts. It is recorded under key 0 in stockChartDic unless that key is
                        // already taken.
                        subCustomPanel.Controls.Add(singleChartGraph);
                        singleChartGraph.Init();
                        if (!stockChartDic.ContainsKey(0))
                        {
                            stockChartDic.Add(0, singleChartGraph);
                        }
                        singleChartGraph.BringToFront();
                        //获取区域中右键菜单对应的菜单
                        ToolStripSeparator splitItem = new ToolStripSeparator();
                        // A separator and the full-screen item go at the end of the chart's
                        // context menu; the item's Tag carries the sub ID.
                        singleChartGraph.cmsChart.Items.Add(splitItem);
                        singleChartGraph.cmsChart.Items.Add(MenuItemFillOrRevert);
                        this.stockChartPanel = subCustomPanel;

                        #endregion
                    }
                }
            }


        }
        /// <summary>
        /// 此处的字典分开处理。首先把菜单作为一个字典的对象的Key值，菜单的子项作为该菜单的值，
        /// 然后将其他的项目包装成一个菜单对象，如此便构成 菜单对象：子菜单集合
        /// </summary>
        public Dictionary<CustomerMenuItem, List<CustomerMenuItem>> CreateDict(List<CustomerMenuItem> list, ToolStrip menu)
        {
            CustomerMenuItem mm = new CustomerMenuItem();
            // -1 marks the root as having no parent of its own.
            mm.ParentItemID = -1;
            mm.Items = menu.Items;
            Dictionary<CustomerMenuItem, List<CustomerMenuItem>> dict = new Dictionary<CustomerMenuItem, List<CustomerMenuItem>>();
            dict.Add(mm, new List<CustomerMenuItem>());
            foreach (CustomerMenuItem item in list)
            {
                dict.Add(item, new List<CustomerMenuItem>());
            }
            foreach (CustomerMenuItem item in list)
            {
                foreach (CustomerMenuItem parentItem in dict.Keys)
                {
                    if (item.ParentItemID == parentItem.GroupID)
                    {
                        dict[parentItem].Add(item);
                        break;
                    }
                }
            }
            return dict;
        }
        /// <summary>
        /// Turns each parent's child list into toolstrip items inside parentMenu.Items. It then
        /// points each child's Items at its new control's DropDownItems, so the child's own
        /// children can go there. A parent's Items exists only after the parent itself is placed,
        /// so parents must be reached before their children in the dictionary. MenuItemText must
        /// also be unique among siblings, because the new control is found again by that name.
        /// </summary>
        public void AddMenu(Dictionary<CustomerMenuItem, List<CustomerMenuItem>> dict)
        {
            ToolStripDropDownButton ddi = null;
            ToolStripMenuItem mi = null;
            foreach (CustomerMenuItem parentMenu in dict.Keys)
            {
                foreach (CustomerMenuItem item in dict[parentMenu])
                {
                    // IsNeedDropIcon chooses a drop-down button; otherwise a plain menu item is
                    // made. Both store the trimmed Onclick Lua in Tag, so Onclick must not be
                    // null.
                    if (item.IsNeedDropIcon)
                    {
                        ddi = new ToolStripDropDownButton();
                        ddi.Text = item.MenuItemText;
                        ddi.Image = item.Icon;
                        ddi.Name = item.MenuItemText;
                        ddi.BackColor = item.Bgcolor;
                        ddi.Tag = item.Onclick.Trim();
                        ddi.TextImageRelation = TextImageRelation.TextBeforeImage;
                        // A click handler is attached only when there is Lua to run, so items with
                        // an empty Onclick do nothing on click.
                        if (ddi.Tag.ToString() != "")
                        {
                            ddi.Click += new EventHandler(item_Click);
                        }
                        parentMenu.Items.Add(ddi);
                        // Looked up by Name, which was set to MenuItemText, so the first sibling
                        // with that text receives the item's sub-items.
                        item.Items = ((ToolStripDropDownButton)parentMenu.Items[item.MenuItemText]).DropDownItems;
                    }
                    else
                    {
                        mi = new ToolStripMenuItem();
                        mi.Text = item.MenuItemText;
                        mi.Image = item.Icon;
                        mi.Name = item.MenuItemText;
                        mi.BackColor = item.Bgcolor;
                        mi.Tag = item.Onclick.Trim();
                        mi.TextImageRelation = TextImageRelation.TextBeforeImage;
                        if (mi.Tag.ToString() != "")
                        {
                            mi.Click += new EventHandler(item_Click);
                        }
                        parentMenu.Items.Add(mi);
                        item.Items = ((ToolStripMenuItem)parentMenu.Items[item.MenuItemText]).DropDownItems;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the Lua stored in the clicked item's Tag through the workspace's ExecuteLua, with
        /// this panel as the context. Any exception from the ValidInput reads on direct RegTextBox
        /// children is swallowed, and the finally block still runs the Lua when the workspace
        /// exists.
        /// </summary>
        public void item_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            string lua = item.Tag.ToString();

            try
            {
                foreach (Control control in this.Controls)
                {
                    if (control is RegTextBox)
                    {
                        bool valid = (control as RegTextBox).ValidInput;
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                    BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, lua);
            }
        }

        /// <summary>
        /// Only a positive ControlTabIndex is applied; zero or a negative value keeps the control's
        /// default tab index.
        /// </summary>
        private void SetControlTabIndex(Lay layInfo, Control control)
        {
            if (layInfo.ControlTabIndex > 0)
            {
                control.TabIndex = layInfo.ControlTabIndex;
            }
        }
        /// <summary>
        /// Every graph menu strip starts empty with its grip hidden; AddMenu fills it later.
        /// </summary>
        public ToolStrip GetDefaultGraphToolStrip()
        {
            return new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        }


        private void horizontalSplitterBar_MouseHover(object sender, EventArgs e)
        {
            // The sender must be an SMSplitter or the cast throws InvalidCastException.
            SMSplitter bar = (SMSplitter)sender;
            bar.Cursor = Cursors.HSplit;
        }

        private void vertiaclSplitterBar_MouseHover(object sender, EventArgs e)
        {
            SMSplitter bar = (SMSplitter)sender;
            bar.Cursor = Cursors.VSplit;
        }

        /// <summary>
        /// 初始化子窗体的显示
        /// </summary>
        /// <param name="parentNode"></param>
        protected void InitSubWind(TreeNode parentNode)
        {
            // Returns only when both lookups fail; the workspace lookup on the next line is used
            // even if just the handler is missing.
            if (BaseForm.GetSystemDataHandler(guid) == null && BaseForm.GetDialogWorkSpace(guid) == null)
                return;
            if (BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(this.GetWorkSpaceID) == false)
                return;
            FormSubInfo singleFormInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[this.GetWorkSpaceID];
            Dictionary<string, CustomPanel> subControls = singleFormInfo.SubPanelDic;
            CustomPanel parentPanel = (parentNode.Tag as SplitterInfo).SubPanel;
            parentPanel.Guid = guid;
            int subPanelIndex = 0;
            if (parentNode.Nodes != null && parentNode.Nodes.Count > 0)
            {
                parentPanel.IsTopCP = true;
                foreach (TreeNode eachNode in parentNode.Nodes)
                {

                    SplitterInfo splitterInfo = eachNode.Tag as SplitterInfo;
                    // Names follow "WorkSpaceID.WndID", the pattern InitLay uses to find each sub
                    // panel's tree node.
                    splitterInfo.NodeName = BaseForm.GetDialogWorkSpace(guid).WorkSpaceID + "." + splitterInfo.WndID;
                    eachNode.Checked = true;

                    CustomPanel subPanel = splitterInfo.SubPanel;
                    subPanel.Guid = guid;
                    subPanel.TreeNode = eachNode;

                    if (subControls.ContainsKey(splitterInfo.WndID))
                    {
                        subControls[splitterInfo.WndID] = subPanel;
                    }
                    else
                    {
                        subControls.Add(splitterInfo.WndID, subPanel);
                    }
                    int rowIndex = splitterInfo.RowIndex;
                    int colIndex = splitterInfo.ColIndex;
                    string rowHeight = splitterInfo.RowHeight;
                    string colWidth = splitterInfo.ColWidth;

                    // RowHeight and ColWidth are percentage strings of the parent size, cut down
                    // by integer division. For example, a parent of 800×600 with "25%" and "50%"
                    // gives a 200×300 child. A value that is not a whole number after removing "%"
                    // makes int.Parse throw FormatException.
                    int withRowHeight = parentPanel.Size.Height * int.Parse(rowHeight.Replace("%", "")) / 100;
                    int withColHeight = parentPanel.Size.Width * int.Parse(colWidth.Replace("%", "")) / 100;

                    subPanel.Size = new Size(withColHeight, withRowHeight);
                    // Only leaf panels get the 1-pixel padding, which leaves room for the yellow
                    // selection border.
                    if (eachNode.GetNodeCount(false) == 0)
                    {
                        subPanel.Padding = new Padding(1);
                    }
                    // PanelIndex counts children in tree order from 0, and CpList keeps them in
                    // the same order.
                    subPanel.PanelIndex = subPanelIndex;
                    subPanel.ParentCP = parentPanel;
                    parentPanel.CpList.Add(subPanel);
                    parentPanel.Controls.Add(subPanel);

                    subPanelIndex++;
                    // Under a horizontal parent the children are docked to the top one after
                    // another, each brought to the front. Because docking runs from back to front,
                    // tree order becomes top-to-bottom order, and the last child fills the rest.
                    if ((parentNode.Tag as SplitterInfo).Orientation == Orientation.Horizontal)
                    {
                        subPanel.OrientType = Orientation.Vertical;
                        SMSplitter horizontalSplitterBar = null;
                        //创建分隔块区域
                        if (parentNode.FirstNode != eachNode && BaseForm.GetSingleXmlPart(guid).WorkSpacePart.ShowSplitter)
                        {
                            horizontalSplitterBar = new SMSplitter();
                            horizontalSplitterBar.Cursor = Cursors.HSplit;
                            horizontalSplitterBar.BackColor = Color.LightGray;
                            horizontalSplitterBar.Height = 3;
                            horizontalSplitterBar.SizeChanged += new EventHandler(horizontalSplitterBar_SizeChanged);

                            parentPanel.Controls.Add(horizontalSplitterBar);
                            horizontalSplitterBar.Dock = DockStyle.Top;
                            horizontalSplitterBar.BringToFront();
                            if (lockSplitter)
                            {
                                // A locked layout keeps its bars visible but disabled.
                                horizontalSplitterBar.Enabled = false;
                            }
                        }
                        // Every child except the last is docked to the top at its computed height;
                        // the last one fills whatever space remains.
                        if (eachNode.NextNode != null)
                        {
                            subPanel.Dock = DockStyle.Top;
                            subPanel.SpBar = horizontalSplitterBar;
                            subPanel.BringToFront();
                        }
                        else
                        {
                            subPanel.Dock = DockStyle.Fill;
                            subPanel.SpBar = horizontalSplitterBar;
                            subPanel.BringToFront();
                        }
                    }
                    else if ((parentNode.Tag as SplitterInfo).Orientation == Orientation.Vertical)
                    {


                        // Under a vertical parent the children are docked to the left one after
                        // another, in tree order, with the last child filling the rest.
                        subPanel.OrientType = Orientation.Horizontal;
                        //创建分隔块区域
                        SMSplitter verticalSplitterBar = null;
                        if (parentNode.FirstNode != eachNode && BaseForm.GetSingleXmlPart(guid).WorkSpacePart.ShowSplitter)
                        {
                            verticalSplitterBar = new SMSplitter();
                            verticalSplitterBar.Cursor = Cursors.VSplit;
                            // Whenever a bar is created, the child's own SplitterInfo is switched
                            // to Horizontal. That changes how the recursive call below stacks that
                            // child's children: top to bottom.
                            splitterInfo.Orientation = Orientation.Horizontal;
                            verticalSplitterBar.BackColor = Color.LightGray;
                            // Vertical bars are 3 pixels wide and placed between neighbouring
                            // children in the same way as the horizontal bars.
                            verticalSplitterBar.Width = 3;
                            verticalSplitterBar.SizeChanged += new EventHandler(vertiaclSplitterBar_SizeChanged);

                            parentPanel.Controls.Add(verticalSplitterBar);
                            verticalSplitterBar.Dock = DockStyle.Left;
                            verticalSplitterBar.BringToFront();
                            if (lockSplitter)
                            {
                                verticalSplitterBar.Enabled = false;
                            }
                        }
                        if (eachNode.NextNode != null)
                        {
                            subPanel.Dock = DockStyle.Left;
                            subPanel.SpBar = verticalSplitterBar;
                            subPanel.BringToFront();
                        }
                        else
                        {
                            subPanel.Dock = DockStyle.Fill;
                            subPanel.SpBar = verticalSplitterBar;
                            subPanel.BringToFront();
                        }
                    }


                    // The recursion runs after this child's size is set, so the child's children
                    // compute their percentages from that size, not from its final docked size.
                    InitSubWind(eachNode);
                }
            }
        }


        private void vertiaclSplitterBar_MouseMove(object sender, MouseEventArgs e)
        {
            SMSplitter bar = (SMSplitter)sender;
            bar.Cursor = Cursors.VSplit;
        }

        private void horizontalSplitterBar_MouseMove(object sender, MouseEventArgs e)
        {
            SMSplitter bar = (SMSplitter)sender;
            bar.Cursor = Cursors.HSplit;
        }


        /// <summary>
        /// Puts the height back to 3 pixels whenever the bar's size changes, so docking never
        /// changes its thickness.
        /// </summary>
        private void horizontalSplitterBar_SizeChanged(object sender, EventArgs e)
        {
            SMSplitter bar = (SMSplitter)sender;
            bar.Height = 3;
        }

        /// <summary>
        /// Same as the horizontal case, but the width is kept at 3 pixels.
        /// </summary>
        private void vertiaclSplitterBar_SizeChanged(object sender, EventArgs e)
        {
            SMSplitter bar = (SMSplitter)sender;
            bar.Width = 3;
        }
        #endregion

        #endregion

        /// <summary>
        /// Disposes the components container only when disposing is true; Panel's Dispose then
        /// releases child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
