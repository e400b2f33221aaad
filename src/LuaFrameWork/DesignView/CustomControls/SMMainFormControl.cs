/*
 * Hosts the design preview and turns toolbox drops into edits of the structure tree. The
 * constructor wires a CustomPanelFactory into a LayoutManager, and Reload then builds the root
 * WorkSpacePanel and its sub layouts from the layout data held by the XmlHandler.GetInstance4XML()
 * singleton. Built panels are kept by form or workspace ID, and ReloadSplitter, ReLoadSub, ReSet
 * and RealDispose rebuild or tear them down. On a drop, the handle of the window under the cursor
 * is matched against the recorded sub panels and controls to find the target form and sub. The
 * handler then selects the matching tree node and calls tree, editor or MainForm handlers
 * according to the dropped control kind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DesignView.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using System.Runtime.InteropServices;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using System.Drawing;
using ScintillaNet;
using System.Reflection;
using log4net;

namespace DesignView.CustomControls
{
    public partial class SMMainFormControl : BaseControl
    {
        /// <summary>
        /// One logger for the declaring type, resolved through reflection so the name follows the
        /// class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 定义系统的API函数

        /// <summary>
        /// Callback signature for EnumChildWindows; under Win32 a false return stops the
        /// enumeration.
        /// </summary>
        public delegate bool CallBack(IntPtr hwnd, int lParam);


        /// <summary>
        /// Returns the handle of the window at a screen point; the drop handler passes
        /// Cursor.Position, which is already in screen coordinates.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr WindowFromPoint(Point p);

        /// <summary>
        /// SendMessage overload taking plain integer message parameters.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(
            IntPtr hwnd,    //目标窗口的句柄
            int wMsg,   //msge常量
            int wParam,   //第一个消息参数，根据情况填入
            int lParam   //第二个消息参数，根据情况填入
        );
        /// <summary>
        /// ANSI SendMessage overload that passes a string as lParam, for text messages.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, string lParam);

        /// <summary>
        /// Finds a child window by class name and/or window title, starting after hwndChildAfter.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Calls the callback once for each child window of hWndParent, passing lParam through.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int EnumChildWindows(IntPtr hWndParent, CallBack lpfn, int lParam);
        //获取文本

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int32 GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, Int32 nMaxCount);

        /// <summary>
        /// Returns the parent or owner of a window; the drop handler chains it up to four levels
        /// from the hit window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// Standard Win32 message that sets a window's text.
        /// </summary>
        public static int WM_SETTEXT = 0x000C;
        /// <summary>
        /// Standard Win32 message that reads a window's text.
        /// </summary>
        public static int WM_GETTEXT = 0x000D;
        #endregion

        /// <summary>
        /// Editor that OnSave forwards to; it must be assigned before a save is triggered, because
        /// OnSave does not check it for null.
        /// </summary>
        private XmlEditorControl m_xmlEditorControl;
        /// <summary>
        /// Root workspace panel built by InitLayoutFromXML; ReSet sets it back to null.
        /// </summary>
        private WorkSpacePanel wsPanel;

        /// <summary>
        /// Same factory instance that is handed to layoutManager, so both create panels the same
        /// way.
        /// </summary>
        private CustomPanelFactory customPanelFactory;
        /// <summary>
        /// Public, and the drop handler reads its xmlHandler.AllFormSubInfo to locate drop targets.
        /// </summary>
        public LayoutManager layoutManager;
        /// <summary>
        /// Filled by InitLayoutFromXML; ReSet disposes the panels and empties it.
        /// </summary>
        private Dictionary<string, WorkSpacePanel> allWorkSpacePanel; //一个核心功能中的所有SM及其弹出窗口

        /// <summary>
        /// Plain accessor pair with no validation; OnSave depends on it being set.
        /// </summary>
        public XmlEditorControl xmlEditorControl
        {
            set { m_xmlEditorControl = value; }
            get { return m_xmlEditorControl; }
        }

        /// <summary>
        /// 该控件范围内的所有窗口,key:workspace或Form的ID, value:对应的WorkSpacePanel
        /// </summary>
        public Dictionary<string, WorkSpacePanel> AllWorkSpacePanel
        {
            set { allWorkSpacePanel = value; }
            get { return allWorkSpacePanel; }
        }

        /// <summary>
        /// The order matters: InitializeComponent must run first, because the renderer assignments
        /// and mainPanel.AllowDrop below touch controls that it creates.
        /// </summary>
        public SMMainFormControl()
            : base()
        {
            this.InitializeComponent();
            //设置主控件和主工具栏的菜单渲染器
            mainToolStrip.Renderer = mainContextMenuStrip.Renderer = new MenuRender();
            //设置菜单工具栏渲染器
            toolStrip.Renderer = mainToolStrip.Renderer;
            // Removes any context menu from the preview surface.
            this.ContextMenuStrip = null;

            customPanelFactory = new CustomPanelFactory();
            layoutManager = new LayoutManager();
            // Clears the selection positions kept on the shared XML singleton, so a new preview
            // does not inherit a previous one's selection.
            XmlHandler.GetInstance4XML().SelSMPos.Clear();
            // Links the factory to the layout manager before any layout is built.
            layoutManager.CustomPanelFactory = this.customPanelFactory;

            allWorkSpacePanel = new Dictionary<string, WorkSpacePanel>();

            // Without AllowDrop the DragEnter, DragOver and DragDrop handlers wired in
            // InitializeComponent never fire.
            this.mainPanel.AllowDrop = true;
            // Stores this instance in a static field on MainForm, so the most recently constructed
            // control is the one registered there.
            StrategyStudio.MainForms.MainForm.smMainFormControl = this;//注册设计视图单例, as XmlEditorControl registers itself
        }

        /// <summary>
        /// Adds a new root panel to mainPanel without removing existing children; ReSet or ClearUI
        /// empty mainPanel.
        /// </summary>
        public void Reload()
        {
            InitLayoutFromXML();
        }
        private void InitLayoutFromXML()
        {
            // The root panel is created from the splitter XML node with a null parent, then filled
            // from the singleton's WorkSpacePart.
            wsPanel = customPanelFactory.CreateWorkSpacePanel(XmlHandler.GetInstance4XML().SplitterInfoXmlNode, null);
            wsPanel.Dock = DockStyle.Fill;
            wsPanel.SubFormID = XmlHandler.GetInstance4XML().WorkSpacePart.WorkSpaceID;
            wsPanel.WorkSpacePart = XmlHandler.GetInstance4XML().WorkSpacePart;
            wsPanel.ShowSplitter = XmlHandler.GetInstance4XML().WorkSpacePart.ShowSplitter;
            wsPanel.LockSplitter = XmlHandler.GetInstance4XML().WorkSpacePart.LockSplitter;
            wsPanel.ObjectXmlNode = XmlHandler.GetInstance4XML().SplitterInfoXmlNode;
            // Registered only with a non-null ID; the indexer overwrites any earlier panel kept
            // under the same ID.
            if (wsPanel.SubFormID != null)
            {
                allWorkSpacePanel[wsPanel.SubFormID] = wsPanel;
            }

            // MainPanel is assigned before InitFrameWind and InitLay, which run after it.
            layoutManager.MainPanel = wsPanel;
            this.mainPanel.Controls.Add(wsPanel);

            // The FormSubInfo is stored in AllFormSubInfo under the workspace ID; ReLoadSub and
            // the drop handler look subs up through that dictionary.
            FormSubInfo fsi = new FormSubInfo(); //只是需要一个地方存储所有的子WorkSpace信息，WorkSpace窗体本身不需要
            fsi.SubsInfoDic = XmlHandler.GetInstance4XML().WorkSpacePart.Subs;
            XmlHandler.GetInstance4XML().AllFormSubInfo[XmlHandler.GetInstance4XML().WorkSpacePart.WorkSpaceID] = fsi;
            layoutManager.FormSubInfo = fsi;
            // The frame is built from the splitter node first, and then InitLay loads the sub
            // contents described by fsi.
            layoutManager.InitFrameWind(XmlHandler.GetInstance4XML().SplitterInfoXmlNode, (CustomPanel)wsPanel, true);
            layoutManager.InitLay(fsi);
        }
        /// <summary>
        /// Does nothing unless the ID is known both to the XML data and to allWorkSpacePanel, so
        /// after ReSet it is a no-op until Reload runs again.
        /// </summary>
        public void ReloadSplitter(string id)
        {
            if (XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.ContainsKey(id) && allWorkSpacePanel.ContainsKey(id))
            {
                layoutManager.ReloadSplitter(id, allWorkSpacePanel[id]);
            }
        }


        /// <summary>
        /// 清除SM界面上所有控件
        /// </summary>
        public void ClearUI()
        {
            // Removes the children from mainPanel without disposing them, then forces a garbage
            // collection; wsPanel and allWorkSpacePanel are left untouched.
            this.mainPanel.Controls.Clear();
            GC.Collect();
        }

        /// <summary>
        /// 将SM断开重置
        /// </summary>
        public override void ReSet()
        {
            // Teardown order: dispose mainPanel's children, clear it, dispose each registered
            // panel, dispose the root, then reset the shared state. The IsDisposed checks skip
            // panels that an earlier step already disposed, such as the root, which is also a
            // child of mainPanel.
            base.ReSet();
            //断开前台面板和数据模型的连接
            DisposeAllControl(this.mainPanel);
            mainPanel.Controls.Clear();

            //断开自已的子WorkSpace
            foreach (WorkSpacePanel theWSPanel in allWorkSpacePanel.Values)
            {
                if (theWSPanel != null)
                    if (!theWSPanel.IsDisposed)
                        theWSPanel.Dispose();
            }
            //断开自己的WorkSpace
            if (this.wsPanel != null)
                if (!this.wsPanel.IsDisposed)
                    this.wsPanel.Dispose();

            // With the dictionary empty and wsPanel null, ReloadSplitter finds nothing until
            // Reload rebuilds the layout.
            allWorkSpacePanel.Clear();
            this.wsPanel = null;
            layoutManager.Reset();
        }
        /// <summary>
        /// 释放signalmainform的所有资源
        /// </summary>
        private void DisposeAllControl(Control parentControl)
        {
            // Disposes only direct children; nested controls are left to each child's own Dispose.
            foreach (Control control in parentControl.Controls)
            {
                if (control != null)
                    if (!control.IsDisposed)
                        control.Dispose();
            }
        }

        /// <summary>
        /// Same teardown as ReSet, but it also disposes mainPanel and the control itself; unlike
        /// ReSet, it neither clears allWorkSpacePanel nor nulls wsPanel.
        /// </summary>
        public void RealDispose()
        {
            //释放signalmainform的所有资源
            DisposeAllControl(this.mainPanel);

            if (mainPanel != null)
                if (!mainPanel.IsDisposed)
                    mainPanel.Dispose();

            //断开自已的子WorkSpace
            foreach (WorkSpacePanel theWSPanel in allWorkSpacePanel.Values)
            {
                if (theWSPanel != null)
                    if (!theWSPanel.IsDisposed)
                        theWSPanel.Dispose();
            }
            //断开自己的WorkSpace
            if (this.wsPanel != null)
                if (!this.wsPanel.IsDisposed)
                    this.wsPanel.Dispose();

            layoutManager.Reset();

            base.Dispose(true);
        }
        /// <summary>
        /// 重新加载某个子窗体或窗格
        /// </summary>
        public void ReLoadSub(string id, Sub sub)
        {
            //重新加载界面
            FormSubInfo wsi = XmlHandler.GetInstance4XML().AllFormSubInfo[id];
            // The new Sub is stored before the panel check, so its data is updated even when no
            // panel exists yet. An id missing from AllFormSubInfo makes the indexer above throw
            // KeyNotFoundException.
            wsi.SubsInfoDic[sub.SplitterWndID] = sub;
            if (!wsi.SubPanelDic.ContainsKey(sub.SplitterWndID))
            {
                return;
            }
            CustomPanel cpl = wsi.SubPanelDic[sub.SplitterWndID];
            // Runs backwards because disposing a WinForms control removes it from its parent's
            // collection, and iterating from the end keeps the remaining indexes valid.
            for (int i = cpl.Controls.Count - 1; i >= 0; i--)
            {
                cpl.Controls[i].Dispose();
            }
            cpl.Controls.Clear();
            //根据子窗体信息重新加载各个控件
            layoutManager.LoadSub(sub, cpl);
        }

        /// <summary>
        /// Forwards the save to the assigned editor, with the editor itself as sender.
        /// </summary>
        public override void OnSave(object sender, EventArgs e)
        {
            m_xmlEditorControl.OnSave(m_xmlEditorControl, null);
        }

        /// <summary>
        /// This view contributes no extra tool strips.
        /// </summary>
        public override List<ToolStrip> GetToolStrips()
        {
            return null;
        }

        /// <summary>
        /// Loads no object into the property grid and passes this control as the context.
        /// </summary>
        public override void OnActive()
        {
            base.OnActive();
            MainForm.propertyGridControl.LoadObject(null, this);

        }


        /// <summary>
        /// Resolves the drop target in two passes, then branches on the dropped kind. Pass one
        /// compares the hit window with each sub panel's handle, and a match means an empty sub
        /// region (IsSameModle 0). Pass two reads the window text and checks tab pages, grids,
        /// charts and other controls, where a match means an occupied sub (IsSameModle 1).
        /// </summary>
        private void mainPanel_DragDrop(object sender, DragEventArgs e)
        {
            // Selects the "AllWorkspace" node first, so SelectedNode starts from a known node
            // before the target path is looked up.
            GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, "AllWorkspace");
            mainPanel.Cursor = System.Windows.Forms.Cursors.Default;
            Point pt = System.Windows.Forms.Cursor.Position;
            // WindowFromPoint returns the deepest visible window, often a nested child control,
            // which is why later checks also compare the window's ancestors.
            IntPtr hWnd = WindowFromPoint(pt);
            string strText = string.Empty;//获得的窗体Text
            string CurrentGrid = string.Empty;
            string CurrentForm = string.Empty;
            string CurrentSpliter = string.Empty;
            string FormNodepath = string.Empty;
            string SplitterWndFramesNodepath = string.Empty;
            string WorkpaceNodepath = string.Empty;
            // IsForm becomes 0 when the target is found in WorkSpaceOrFormDic. IsSameModle marks a
            // hit on an existing control, and SameModleTabIndex comes from the hit window's text.
            int IsForm = 1;
            int IsSameModle = 0;
            int SameModleTabIndex = 0;
            IntPtr subchildhandle = (IntPtr)0;
            // Every loop level checks CurrentGrid and stops searching as soon as any pass has set
            // it.
            for (int i = 0; i < layoutManager.xmlHandler.AllFormSubInfo.Count; i++)
            {
                if (CurrentGrid != "")
                    break;
                foreach (string currentform in layoutManager.xmlHandler.AllFormSubInfo.Keys)
                {
                    if (CurrentGrid != "")
                        break;
                    foreach (var panel in layoutManager.xmlHandler.AllFormSubInfo[currentform].SubPanelDic.Keys)
                    {
                        if (CurrentGrid != "")
                            break;
                        subchildhandle = layoutManager.xmlHandler.AllFormSubInfo[currentform].SubPanelDic[panel].Handle;
                        if (subchildhandle == hWnd)
                        {
                            IsSameModle = 0;
                            CurrentGrid = panel;
                            CurrentForm = currentform;
                            break;
                        }
                    }

                }
            }
            // Second pass, run only when no sub panel matched directly.
            if (CurrentGrid == "")
            {
                StringBuilder strbTaoBaoName = new StringBuilder(200);
                // Reads at most 200 characters of the hit window's title.
                GetWindowText(hWnd, strbTaoBaoName, 200);
                // The title is split on '|' into identifier, tab index and tab page name. For
                // example, "T1|2|P" matches a tab control whose Identifier is "T1" on its page
                // named "P", which gives SameModleTabIndex 2 and IsSameModle 0.
                strText = strbTaoBaoName.ToString().Trim().TrimEnd().TrimStart();
                for (int i = 0; i < layoutManager.xmlHandler.AllFormSubInfo.Count; i++)
                {
                    if (CurrentGrid != "")
                        break;
                    foreach (string currentform in layoutManager.xmlHandler.AllFormSubInfo.Keys)
                    {
                        if (CurrentGrid != "")
                            break;
                        foreach (var panel in layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic.Keys)
                        {
                            if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomTabControl != null)
                            {
                                if (CurrentGrid != "")
                                    break;
                                for (int m = 0; m < layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomTabControl.TabPages.Count; m++)
                                {
                                    if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomTabControl.Identifier == strText.Split('|')[0])
                                    {
                                        if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomTabControl.TabPages[m].Name == strText.Split('|')[2])
                                        {
                                            CurrentGrid = panel;
                                            CurrentForm = currentform;
                                            IsSameModle = 0;
                                            SameModleTabIndex = Convert.ToInt16(strText.Split('|')[1]);
                                            break;
                                        }
                                    }
                                    // The tab page handle is compared with the hit window and with
                                    // up to four of its ancestors, so a drop on a control nested
                                    // inside the page still counts as that page.
                                    subchildhandle = layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomTabControl.SMTabControlObject.TabPages[m].Handle;
                                    if (subchildhandle == hWnd || subchildhandle == GetParent(hWnd) || subchildhandle == GetParent(GetParent(hWnd)) || subchildhandle == GetParent(GetParent(GetParent(hWnd))) || subchildhandle == GetParent(GetParent(GetParent(GetParent(hWnd)))))
                                    {
                                        IsSameModle = 1;
                                        CurrentGrid = panel;
                                        CurrentForm = currentform;
                                        break;
                                    }
                                }
                                // Grids are checked here only when no tab page matched.
                                if (CurrentGrid == "")
                                    for (int m = 0; m < layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay.Count; m++)
                                    {
                                        if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay[m].CDGVLayPanel != null)
                                        {
                                            if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay[m].CDGVLayPanel.Cdgv.Handle == hWnd)
                                            {
                                                IsSameModle = 1;
                                                CurrentGrid = panel;
                                                CurrentForm = currentform;
                                                break;
                                            }
                                        }
                                    }
                                if (CurrentGrid == "" && layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomerControlEvent != null)
                                {
                                    subchildhandle = layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomerControlEvent.Handle;
                                    if (subchildhandle == hWnd || subchildhandle == GetParent(hWnd) || subchildhandle == GetParent(GetParent(hWnd)) || subchildhandle == GetParent(GetParent(GetParent(hWnd))) || subchildhandle == GetParent(GetParent(GetParent(GetParent(hWnd)))))
                                    {
                                        IsSameModle = 1;
                                        CurrentGrid = panel;
                                        CurrentForm = currentform;
                                        break;
                                    }
                                }
                            }
                            // These checks run for every sub, whether or not it has a tab control:
                            // a grid, then a chart, then a custom control or its ancestors, then a
                            // tree control. Each match marks the sub as occupied.
                            for (int m = 0; m < layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay.Count; m++)
                            {
                                if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay[m].CDGVLayPanel != null)
                                {
                                    if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].Lay[m].CDGVLayPanel.Cdgv.Handle == hWnd)
                                    {
                                        IsSameModle = 1;
                                        CurrentGrid = panel;
                                        CurrentForm = currentform;
                                        break;
                                    }
                                }
                            }
                            if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].ChartGraphObj != null)
                            {
                                if (((Control)layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].ChartGraphObj).Handle == hWnd)
                                {
                                    IsSameModle = 1;
                                    CurrentGrid = panel;
                                    CurrentForm = currentform;
                                    break;
                                }
                            }
                            if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomerControlEvent != null)
                            {
                                subchildhandle = layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].CustomerControlEvent.Handle;
                                if (subchildhandle == hWnd || subchildhandle == GetParent(hWnd) || subchildhandle == GetParent(GetParent(hWnd)) || subchildhandle == GetParent(GetParent(GetParent(hWnd))) || subchildhandle == GetParent(GetParent(GetParent(GetParent(hWnd)))))
                                {
                                    IsSameModle = 1;
                                    CurrentGrid = panel;
                                    CurrentForm = currentform;
                                    break;
                                }
                            }
                            if (layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].DTSTreeControl != null)
                            {
                                if (((Control)layoutManager.xmlHandler.AllFormSubInfo[currentform].SubsInfoDic[panel].DTSTreeControl).Handle == hWnd)
                                {
                                    IsSameModle = 1;
                                    CurrentGrid = panel;
                                    CurrentForm = currentform;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The target is a workspace if its ID is a key of WorkSpaceOrFormDic, and a form
            // otherwise; an empty CurrentForm therefore takes the Form branch.
            IsForm = 1;
            foreach (string workspacepart in layoutManager.xmlHandler.WorkSpaceOrFormDic.Keys)
            {
                if (workspacepart == CurrentForm)
                {
                    IsForm = 0;
                    break;
                }
            }
            if (IsForm == 1)
            {
                // Example: form "F1" and sub "S2" give "Form(F1)\\Sub(S2)", which GetSubNodeText
                // resolves to the node "Sub(S2)" whose parent's text is "Form(F1)".
                CurrentSpliter = "Form(" + CurrentForm + ")\\Sub(" + CurrentGrid + ")";
                SplitterWndFramesNodepath = "Form(" + CurrentForm + ")\\SplitterWndFrames";
                FormNodepath = "Form(" + CurrentForm + ")";
            }
            else
            {
                CurrentSpliter = "WorkSpace(" + CurrentForm + ")\\Sub(" + CurrentGrid + ")";
                SplitterWndFramesNodepath = "WorkSpace(" + CurrentForm + ")\\SplitterWndFrames";
                FormNodepath = "WorkSpace(" + CurrentForm + ")";
            }
            // An empty structure tree means no project is open, so the drop is refused before the
            // drag data is read.
            if (MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes.Count == 0)
            {
                MessageBox.Show("请首先创建一个新项目或打开一个新项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            object namedata = e.Data.GetData(typeof(System.String));
            // The drag text is split on ':', and its third field is the control kind; for example,
            // "XmlSubNode:a:TabControl" gives "TabControl".
            string name = namedata.ToString().Split(':')[2];
            XmlHandler.GetInstance4XML().ToolBoxControlSelectedTag = e.Data.GetData(typeof(System.String)).ToString();
            // The target sub and tab index are stored on the singleton for the tree operations
            // called below.
            XmlHandler.GetInstance4XML().UserMouseSelectSubName = CurrentGrid;
            XmlHandler.GetInstance4XML().UserMouseSelectTabePageIndex = SameModleTabIndex;
            GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, CurrentSpliter);
            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.ExpandAll();
            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Focus();
            // The kind is matched case-insensitively here, while the later checks against
            // "TabControl" and "Form" compare it exactly.
            switch (name.ToLower())
            {
                // Selects the target's SplitterWndFrames node, then runs MainForm's menu handler
                // against that selection.
                case "splitter"://增加删格
                    MainForm.xmlStuctureTreeControl.XmlStructureTreeView.ExpandAll();
                    MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Focus();
                    GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, "AllWorkspace");
                    GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, SplitterWndFramesNodepath);
                    MainForm.Instance.testToolStripMenuItem_Click(null, null);
                    break;
                // When a sub was hit but its node isn't selected, the form node is selected, a sub
                // is added through the tree's menu handler, and the target sub node is selected
                // again.
                case "tabcontrol":
                    if (MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode.Text != "Sub(" + CurrentGrid + ")" && CurrentGrid != "")
                    {
                        GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, FormNodepath);//展开父节点
                        MainForm.xmlStuctureTreeControl.addSubToolStripMenuItem_Click(null, null);//先增加子节点
                        GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, CurrentSpliter);//展开主节点
                        MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Focus();
                    }
                    // A hit on an existing control refuses the drop.
                    if (IsSameModle == 1)//同类模块，如果不在子节点上就不替换
                    {
                        MessageBox.Show("目标窗口上已经有控件，不允许重复增加控件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    // A non-zero tab index taken from the window title means a tab control is
                    // already there.
                    if (name == "TabControl" && SameModleTabIndex != 0)
                    {
                        MessageBox.Show("目标窗口上已经有同类控件，不允许重复增加控件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    // Adds the tab control node under the selected sub, saves the current editor
                    // and calls its tsbReuse_Click, then reselects the sub node.
                    if (CurrentGrid != "")
                    {
                        XmlTreeViewControl.TheInstance.AddNewTabControl(((CustomTreeNode)MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);
                        XmlEditorControl curXmlEditorControl = MainForm.Instance.CurrentXmlEditorControl;
                        curXmlEditorControl.OnSave(curXmlEditorControl, null);
                        curXmlEditorControl.tsbReuse_Click(curXmlEditorControl, null);
                        GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, CurrentSpliter);//展开主节点
                        MainForm.xmlStuctureTreeControl.XmlStructureTreeView.ExpandAll();
                        MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Focus();
                    }
                    // Called even when CurrentGrid is empty.
                    MainForm.Instance.autoSelSmMainFormControl(this);
                    break;
                // The tree node is looked up by the dropped kind's name, and a new dialog entry is
                // added there.
                case "ineventlist":
                    CustomTreeNode node = MainForm.xmlStuctureTreeControl.FindNode(name);
                    XmlTreeViewControl.TheInstance.AddNewInDialog(node.XmlTreeViewNode4Structure, node);
                    break;
                // The tree node is looked up by name, and a control panel event is added there.
                case "controlevent":
                    CustomTreeNode node2 = MainForm.xmlStuctureTreeControl.FindNode(name);
                    XmlTreeViewControl.TheInstance.AddControlPanelEvent(node2.XmlTreeViewNode4Structure, node2);
                    break;
                default:
                    {
                        // Dropping "Form" onto a form target is refused; workspace paths start
                        // with "WorkSpace(" and do not contain "Form(".
                        if (FormNodepath.Contains("Form(") && name == "Form")//根据选出的Form来判断是否已有Form控件
                        {
                            MessageBox.Show("目标窗口上已经有同类控件，不允许重复增加控件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        // With no target sub, IsSameModle is still 0 here, because every pass that
                        // sets it to 1 also sets CurrentGrid; control then reaches the final
                        // message.
                        if (CurrentGrid == "" && SameModleTabIndex == 0)
                        {
                            if (IsSameModle == 1)//同类模块，如果不在子节点上就不替换
                            {
                                MessageBox.Show("目标窗口上已经有控件，不允许重复增加控件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                        }
                        else if (MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode.Text != "Sub(" + CurrentGrid + ")")
                        {
                            GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, FormNodepath);//展开父节点
                            MainForm.xmlStuctureTreeControl.addSubToolStripMenuItem_Click(null, null);//先增加子节点
                            GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, CurrentSpliter);//展开主节点
                            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Focus();
                        }
                        // Only a drop on an empty sub region adds a layout node; every other path
                        // ends at the refusal message below.
                        if (CurrentGrid != "" && IsSameModle == 0)//在子节点中拖拉
                        {
                            GetSubNodeText(MainForm.xmlStuctureTreeControl.XmlStructureTreeView.Nodes, CurrentSpliter);//展开主节点
                            XmlTreeViewControl.TheInstance.AddNewLay(((CustomTreeNode)MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode).XmlTreeViewNode4Structure);//加表格控件属性节点
                            MainForm.Instance.autoSelSmMainFormControl(this);
                            break;
                        }
                        MessageBox.Show("目标窗口上已经有控件，不允许重复增加控件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
        }

        /// <summary>
        /// Searches depth-first, visiting a node's children before the node itself. With a
        /// "Parent\\Child" path, only the first two segments are used, and both the node text and
        /// its parent's text must match. The break only ends the current level, so the last match
        /// in traversal order becomes SelectedNode.
        /// </summary>
        public void GetSubNodeText(TreeNodeCollection tnc, string subname)
        {
            foreach (TreeNode tn in tnc)
            {
                if (tn.Nodes.Count != 0)
                {
                    GetSubNodeText(tn.Nodes, subname);
                }
                if (subname.Contains("\\"))
                {
                    if (tn.Text == subname.Split('\\')[1])
                    {
                        if (tn.Parent.Text == subname.Split('\\')[0])
                        {
                            MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode = tn;
                            break;
                        }
                    }
                }
                else
                {
                    if (tn.Text == subname)
                    {
                        MainForm.xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode = tn;//为工具条中的点击增加tag名称
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Move is allowed only for string data whose first ':' field is "XmlSubNode"; any other
        /// data gets None, and no drop is raised.
        /// </summary>
        private void mainPanel_DragEnter(object sender, DragEventArgs e)
        {
            string metadata = e.Data.GetData(typeof(System.String)) as string;
            if (metadata != null && metadata.Split(':')[0] == "XmlSubNode")
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Repeats the DragEnter test on every move, so the effect stays consistent for the whole
        /// drag.
        /// </summary>
        private void mainPanel_DragOver(object sender, DragEventArgs e)
        {
            string metadata = e.Data.GetData(typeof(System.String)) as string;
            if (metadata != null && metadata.Split(':')[0] == "XmlSubNode")
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
