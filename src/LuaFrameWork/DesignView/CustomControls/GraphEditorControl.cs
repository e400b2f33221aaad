/*
 * Shows a sub's graph lays as horizontal pages, one control per lay group in pList, placed side by
 * side in containerPanel and slid into view by a timer. InitGraph(Sub) reads the groups and lays,
 * builds a ChartGraphObj for each page, then loads the optional toolbar at the top. Context-menu
 * handlers use lastClickPanelID and curLayGroup to find the lay under the cursor. They edit that
 * lay's model and XML node, rebuild the current page and reload the XML tree through ReCreateXml.
 * The dot strip, swipe gestures and Locate change curLayGroup, and timer1_Tick moves the strip to
 * match.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using log4net;
using System.Reflection;
using System.IO;

using UserDesign.SMGui.Common;
using System.Drawing.Drawing2D;

using StrategyStudio.MainForms;

using DonetStock;
using DesignView.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using DesignView.Util;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Pages and the sub's LayGroup list share one index, curLayGroup. A page is either a
    /// ChartGraphObj or a plain Panel placeholder that shows a hint until its first lay is added.
    /// </summary>
    public class GraphEditorControl : BaseControl
    {
        #region 字段

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Timer timer1;
        private Panel panel3;
        private Panel panel4;

        /// <summary>
        /// Page controls in display order, where page i sits at X = i × panel3.Width inside
        /// containerPanel. Most handlers index it with curLayGroup after checking only that it is
        /// not empty.
        /// </summary>
        List<Control> pList = new List<Control>();
        /// <summary>
        /// The sub being edited. The menu handlers change its Lay list, its LayGroup list and their
        /// XML nodes in place. InitGraph(Sub) must set it before any editing handler runs.
        /// </summary>
        UserDesign.SMGui.Common.Sub subInfo;
        public UserDesign.SMGui.Common.Sub SubInfo
        {
            get { return subInfo; }
            set { subInfo = value; }
        }
        /// <summary>
        /// Supplies the XML editor that ReCreateXml reloads. It must be assigned before any handler
        /// that ends in ReCreateXml is used.
        /// </summary>
        public SMMainFormControl smMainFormControl { get; set; }
        /// <summary>
        /// X of the last left press on the current chart page, in the pressed control's
        /// coordinates. chartGraph_MouseUp compares the release X with it to detect a swipe.
        /// </summary>
        int startPos;
        /// <summary>
        /// True while a press that began on a border between two chart panels is in progress, so
        /// the release saves panel heights instead of changing page.
        /// </summary>
        bool resizeflag = false;

        /// <summary>
        /// Strip that holds every page, 100 panel widths wide. Its X is zero or negative and
        /// decides which page is visible.
        /// </summary>
        Panel containerPanel;
        /// <summary>
        /// Next candidate lay ID handed out by GetNewLayID. It starts at 0 for each editor instance
        /// and only grows.
        /// </summary>
        int newLayId;
        /// <summary>
        /// Whether the graph toolbar is shown above the pages. When true, pages and the strip lose
        /// the toolbar's height.
        /// </summary>
        bool isShowMenu;
        bool isHideDropMenu;

        /// <summary>
        /// Panel ID of the chart panel under the cursor when the context menu last opened, or -1
        /// when the current page is a placeholder. The lay handlers look it up in DicStock and do
        /// nothing when it is absent.
        /// </summary>
        int lastClickPanelID = -1;

        DesignView.Factories.AddGraphCommandFactory addGraphCommandFactory;
        DesignView.Factories.DeleteGraphCommandFactory deleteGraphCommandFactory;
        /// <summary>
        /// Index of the current page in pList and in subInfo.LayGroup. It is -1 until InitGraph
        /// sets it to 0.
        /// </summary>
        int curLayGroup = -1;

        #endregion

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also stops the ticks that slide the pages.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && !IsDisposed)
            {
                // Each child control is disposed, including the panel tree that holds the pages.
                // The factory and sub references are dropped afterwards.
                foreach (Control ctrol in Controls)
                {
                    ctrol.Dispose();
                }
                addGraphCommandFactory = null;
                deleteGraphCommandFactory = null;
                SubInfo = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 fills the control. panel2 fills panel1 and keeps panel4, the 28-pixel dot strip,
        /// docked at its bottom. panel3 is anchored over the rest of that area and later receives
        /// containerPanel and the toolbar. timer1 starts enabled with a 5 ms interval and drives
        /// timer1_Tick. panel4's Paint event is wired to panel2_Paint, which draws the page dots.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.timer1 = new Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = SystemColors.AppWorkspace;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(9);
            this.panel1.Size = new Size(300, 300);
            this.panel1.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.AllowDrop = true;
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.BackColor = SystemColors.Control;
            this.panel3.Location = new Point(10, 9);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(281, 250);
            this.panel3.TabIndex = 7;
            this.panel3.DragOver += new DragEventHandler(this.panel3_DragOver);
            this.panel3.DragDrop += new DragEventHandler(this.panel3_DragDrop);
            this.panel3.DragEnter += new DragEventHandler(this.panel3_DragEnter);
            // 
            // panel2
            // 
            this.panel2.AllowDrop = true;
            this.panel2.BackColor = SystemColors.Control;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(9, 9);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(5);
            this.panel2.Size = new Size(282, 282);
            this.panel2.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.AllowDrop = true;
            this.panel4.BackColor = SystemColors.Control;
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(5, 249);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(272, 28);
            this.panel4.TabIndex = 0;
            this.panel4.Paint += new PaintEventHandler(this.panel2_Paint);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // GraphEditorControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GraphEditorControl";
            this.Size = new Size(300, 300);
            this.TabText = "图像编辑";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public GraphEditorControl()
        {
            InitializeComponent();
            // Applies the application's menu renderer to the context menu that every chart page
            // later shares.
            mainContextMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();
            // Builds the context menu items before any chart exists, so pages created later can
            // attach the finished menu.
            InitGraphEditor();
            // panel3 is raised above panel2 so the page area covers everything except the dot
            // strip.
            panel3.BringToFront();
            this.containerPanel = new Panel();
            this.containerPanel.Location = new Point(0, 0);
            panel3.Controls.Add(this.containerPanel);
            this.containerPanel.BringToFront();
            // The strip is made 100 panel widths wide so up to 100 pages fit side by side.
            // panel3_Resize keeps this ratio afterwards.
            this.containerPanel.Size = new Size(panel3.Width * 100, panel3.Height);
            // Resizing panel3 resizes containerPanel. containerPanel's own Resize handler then
            // re-lays every page through ResetLocation.
            panel3.Resize += new EventHandler(panel3_Resize);
            this.containerPanel.Resize += new EventHandler(containerPanel_Resize);
            panel4.Click += new EventHandler(panel4_Click);
            mainContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(mainContextMenuStrip_Opening);
            this.containerPanel.Paint += new PaintEventHandler(containerPanel_Paint);

            // The inherited save button is enabled here; OnSave below handles its click.
            saveToolStripButton.Enabled = true;
            saveToolStripButton.ToolTipText = "应用并关闭";

            
        }

        /// <summary>
        /// 右键菜单打开
        /// </summary>
        private void mainContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Records which chart panel the menu was opened over, matching only on the cursor's Y.
            // A panel is hit when Y lies between its top and its bottom, both included. Example:
            // panels spanning Y 0–199 and 200–399 with the cursor at Y 250 give the second panel's
            // ID. If no panel matches, lastClickPanelID keeps its previous value.
            if(pList.Count>0)
            {
                Control control = pList[curLayGroup];
                if(control is ChartGraphObj)
                {
                    // Cursor.Position is in screen coordinates, so it is converted into the
                    // chart's client space before it is compared with the panel rectangles.
                    Point pos = control.PointToClient(Cursor.Position);
                    foreach (ChartPanel cp in (control as ChartGraphObj).GetAllChartPanel().Values)
                    {
                        if(pos.Y>=cp.Rect.Y&&pos.Y<=cp.Rect.Y+cp.Rect.Height)
                        {
                            lastClickPanelID = cp.PanelID;
                            break;
                        }
                    }
                }
                else
                {
                    // Placeholder pages have no panels, and -1 makes the lay handlers skip their
                    // work.
                    lastClickPanelID = -1;
                }
            }
        }

        /// <summary>
        /// 调整图像所属组
        /// </summary>
        private void panel4_Click(object sender, EventArgs e)
        {
            // Hit-tests the click against the dot layout that panel2_Paint draws. Dots are 15
            // pixels apart and centred on panel4, and each hit box is 12×12, starting one pixel up
            // and left of its dot. Example: a width of 272 with 3 pages gives startX = 136 − 22 =
            // 114, so dot 1's box spans X 128–139.
            if (this.pList.Count > 0)
            {
                int y = 10;
                int startX = panel4.Width / 2 - pList.Count * 15 / 2;
                for (int i = 0; i < pList.Count; i++)
                {
                    Rectangle rect = new Rectangle(startX + i * 15 - 1, y - 1, 12, 12);
                    if (rect.Contains(panel4.PointToClient(Cursor.Position)))
                    {
                        // For a jump of several pages, Locate first snaps the strip to the page
                        // next to the target, on the side it comes from, so the timer animates
                        // only the last one-page slide. Example: going from page 0 to page 4 calls
                        // Locate(3), which puts the strip at −3 widths, and the timer then moves
                        // it to −4.
                        if (this.curLayGroup >= 0)
                        {
                            if (i > this.curLayGroup)
                            {
                                this.Locate(i - 1);
                            }
                            else if (i < this.curLayGroup)
                            {
                                this.Locate(i + 1);
                            }

                        }
                        this.curLayGroup = i;
                        panel4.Invalidate();
                        // The toolbar is reloaded because its items come from the stocks of the
                        // page that has just become current.
                        if (this.SubInfo != null)
                        {
                            LoadToolStrip(this.SubInfo);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 总容器尺寸发生变化
        /// </summary>
        private void containerPanel_Resize(object sender, EventArgs e)
        {
            // Pages are re-laid to the strip's new size, and panel2 is invalidated so the dot area
            // repaints.
            ResetLocation();
            panel2.Invalidate();
        }

        /// <summary>
        /// 总容器绘制
        /// </summary>
        private void containerPanel_Paint(object sender, PaintEventArgs e)
        {
            // Paints the backgrounds behind the pages, walking an X offset that grows by each
            // page's width. Placeholder pages get the Control colour over their whole area. Chart
            // pages get one band per chart panel, in that panel's BgBeginColor and at its vertical
            // position. Example: two pages 300 wide start at offsets 0 and 300.
            Graphics g = e.Graphics;
            int count = 0;
            Brush brush = new SolidBrush(SystemColors.Control);
            for (int i = 0; i < pList.Count; i++)
            {
                Control control = pList[i];
                if (control is Panel)
                {
                    g.FillRectangle(brush, new Rectangle(count, 0, control.Width, control.Height));
                }
                else if (control is ChartGraphObj)
                {
                    ChartGraphObj cgo = control as ChartGraphObj;
                    foreach (ChartPanel cp in cgo.GetAllChartPanel().Values)
                    {
                        Brush bgBrush = new SolidBrush(cp.BgBeginColor);
                        g.FillRectangle(bgBrush, new Rectangle(count, cp.Rect.Top, cp.Rect.Width, cp.Rect.Height));
                        bgBrush.Dispose();
                    }
                }
                // The offset assumes pages are packed left to right with no gap, which is how
                // ResetLocation places them.
                count+=control.Width;
            }
            brush.Dispose();
        }

        #region 由配置xml创建树形菜单
        /// <summary>
        /// 添加图
        /// </summary>
        private void AddGraphLayer(List<UserDesign.SMGui.Common.Lay> layList,LayGroup layGroup,int pos)
        {
            // Creates the chart page at slot pos, adds one chart panel per lay in list order and
            // appends the page to pList. Callers must therefore pass pos values in the order pages
            // are appended; InitGraph counts 0, 1, 2 and so on.
            lock (pList)
            {
                ChartGraphObj chartGraph = new ChartGraphObj();
                chartGraph.Size = new Size(panel3.Width, this.containerPanel.Height);
                chartGraph.Location = new Point(pos * panel3.Width, 0);
                this.containerPanel.Controls.Add(chartGraph);
                chartGraph.RelateSub = this.subInfo;
                chartGraph.InitEvent();
                chartGraph.BringToFront();



                foreach (Lay lay in layList)
                {
                    chartGraph.AddChartPanelByLay(lay);
                }

                // SetMainGraph, RefreshGraph and SendVirtualMsg run only after every lay has its
                // panel. The handlers that rebuild a page later repeat the same order.
                chartGraph.SetMainGraph();
                pList.Add(chartGraph);
                // Each chart page gets the shared context menu plus the mouse handlers that detect
                // swipes and border drags.
                chartGraph.ContextMenuStrip = mainContextMenuStrip;
                chartGraph.MouseDown += new MouseEventHandler(chartGraph_MouseDown);
                chartGraph.MouseUp += new MouseEventHandler(chartGraph_MouseUp);
                chartGraph.RefreshGraph();
                chartGraph.SendVirtualMsg();
            }
        }

        /// <summary>
        /// Ends a left single-click gesture that chartGraph_MouseDown began. After a border drag it
        /// saves the panel heights; otherwise it treats the horizontal movement between press and
        /// release as a swipe.
        /// </summary>
        private void chartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            lock (pList)
            {
                if (e.Button == MouseButtons.Left && e.Clicks == 1)
                {
                    if (!this.resizeflag)
                    {
                        if (sender is ChartGraphObj)
                        {
                            // With any series selected, the click belongs to series editing, so
                            // the page does not change.
                            if ((sender as ChartGraphObj).GetAllSelectedSeries().Count > 0)
                            {
                                return;
                            }
                        }
                        Point pos = e.Location;
                        // Releasing to the right of the press moves to the previous page, and
                        // releasing to the left moves to the next page, bounded by 0 and the last
                        // index. An equal X changes nothing. Example: a press at X 200 released at
                        // X 120 moves forward one page. Only curLayGroup and the dots change here;
                        // timer1_Tick slides the strip.
                        if (pos.X > this.startPos)
                        {
                            if (this.curLayGroup > 0)
                            {
                                this.curLayGroup--;
                                this.panel4.Invalidate();
                            }
                        }
                        else if (e.Location.X < this.startPos)
                        {
                            if (this.curLayGroup < this.pList.Count - 1)
                            {
                                this.curLayGroup++;
                                this.panel4.Invalidate();
                            }
                        }
                    }
                    else if (sender is ChartGraphObj)
                    {
                        ChartGraphObj chartGraph = sender as ChartGraphObj;
                        foreach (ChartPanel cp in chartGraph.GetAllChartPanel().Values)
                        {
                            // Each chart panel's VerticalPercent is stored as its lay's height,
                            // with the width fixed at 100. The position node is written so the XML
                            // matches the dragged sizes before the tree is reloaded.
                            chartGraph.DicStock[cp.PanelID].Lay.Size = new Size(100, cp.VerticalPercent);
                            chartGraph.DicStock[cp.PanelID].Lay.Position.WriteXmlNode();
                        }
                        ReCreateXml();
                    }
                }
                // Cleared on every release so the next press starts a fresh gesture.
                this.resizeflag = false;
            }
        }

        /// <summary>
        /// Detects a press on a border between chart panels of the current page. Each border is
        /// tested as a 4-pixel strip starting two pixels above a panel's bottom edge. Example: a
        /// bottom edge at Y 200 gives a hit range of Y 198–201. The count check stops the loop
        /// before the last panel, so the page's bottom edge never starts a resize.
        /// </summary>
        private void chartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                // The current page is checked, not the sender. On a placeholder page startPos is
                // therefore left unchanged.
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.CanResizeV)
                    {
                        int count = 0;
                        foreach (ChartPanel cp in chartGraph.GetAllChartPanel().Values)
                        {
                            count++;
                            if(count==chartGraph.GetAllChartPanel().Count)
                            {
                                break;
                            }

                            Rectangle nodeRect = new Rectangle(0, cp.Rect.Bottom - 2, cp.Rect.Width, 4);
                            if (nodeRect.Contains(e.Location))
                            {
                                this.resizeflag = true;
                                break;
                            }
                        }
                    }
                    (sender as Control).Cursor = Cursors.Hand;
                    this.startPos = e.Location.X;
                }
                
            }
        }
        /// <summary>
        /// 定位到某个lay
        /// </summary>
        /// <param name="laygroupID"></param>
        public void Locate(int laygroupID)
        {
            // Moves the strip at once, with no animation, to −(page width × index). Example: a
            // width of 300 and index 2 give X −600. The width is read from the target page, which
            // assumes all pages are as wide as ResetLocation makes them.
            int value = -pList[laygroupID].Size.Width * laygroupID;
            containerPanel.Location = new Point(value, this.containerPanel.Location.Y);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick moves containerPanel 100 pixels toward the current page's X and snaps to
            // it once the gap is 100 pixels or less. absValue is signed: target minus current X.
            // Example: with a width of 300 and a move from page 0 to page 1, the target is −300,
            // so X goes 0, −100, −200, then the gap is −100 and X snaps to −300.
            lock (pList)
            {
                if (this.pList.Count > 0)
                {
                    Point pos = this.containerPanel.Location;
                    int curValue = pos.X;
                    int locateValue = -pList[curLayGroup].Size.Width * curLayGroup;
                    int absValue = locateValue - curValue;
                    if (absValue != 0)
                    {
                        if (absValue >= -100 && absValue <= 100)
                        {
                            this.containerPanel.Location = new Point(locateValue, this.containerPanel.Location.Y);
                            absValue = 0;
                        }
                        else if (absValue > 0)
                        {
                            this.containerPanel.Location = new Point(containerPanel.Location.X + 100, this.containerPanel.Location.Y);
                        }
                        else if (absValue < 0)
                        {
                            this.containerPanel.Location = new Point(containerPanel.Location.X - 100, this.containerPanel.Location.Y);
                        }
                    }
                }
            }
        }

        //lay设定区域绘制
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            // Draws a placeholder page: a black border inset by one pixel and a red hint, centred,
            // that asks the user to right-click and add a Lay. The text is centred from its
            // measured size, so it stays centred at any panel size.
            Graphics g = e.Graphics;
            Font font = new Font("宋体", 10, FontStyle.Bold);
            Panel panel = sender as Panel;
            string text = "点击右键弹出快截菜单以添加Lay!";
            g.DrawRectangle(Pens.Black, new Rectangle(1, 1, panel.Width - 2, panel.Height - 2));
            SizeF sizef = g.MeasureString(text, font);
            g.DrawString(text, font, Brushes.Red, new PointF(panel.Width / 2 - sizef.Width / 2, panel.Height / 2 - sizef.Height / 2));
        }

        /// <summary>
        /// 重定位及重设尺寸
        /// </summary>
        public void ResetLocation()
        {
            // Places page i at X = i × panel3.Width and sizes each page to panel3, less the
            // toolbar height when the toolbar exists and is shown. Called after resizes and after
            // groups are added or removed, so pages stay packed with no gaps.
            lock (pList)
            {
                if (pList.Count > 0)
                {
                    for (int i = 0; i < pList.Count; i++)
                    {
                        Control control = this.pList[i];
                        control.Location = new Point(panel3.Width * i, 0);
                        if (this.graphToolStrip != null&&this.isShowMenu)
                        {
                            control.Size = new Size(panel3.Width, panel3.Height - graphToolStrip.Height);
                        }
                        else
                        {
                            control.Size = new Size(panel3.Width, panel3.Height);
                        }
                    }
                }
            }
        }
        #region 读取配置文件创建图形
        /// <summary>
        /// 根据配置初始化图形
        /// </summary>
        public void InitGraph()
        {
            // When groups exist, builds the pages in two passes. The first pass drops each group
            // that lists an ID without a graph lay (GraphOrTable "1" or "7"); the second creates
            // one page per remaining group. Without groups, every graph lay goes onto a single
            // page.
            if (subInfo.LayGroup.Count > 0)
            {
                if (subInfo.Lay.Count > 0)
                {
                    // The strip background takes the first lay's colour, and tsmiAddLay_Click
                    // later copies that colour into new lays.
                    containerPanel.BackColor = subInfo.Lay[0].BgColor;
                }
                int pos = 0;
                List<LayGroup> removeList = new List<LayGroup>();
                foreach (LayGroup layGroup in subInfo.LayGroup)
                {
                    string value = layGroup.Value;
                    // A group value is a ';'-separated ID list. Example: "3;5;" loses its trailing
                    // ';' and splits into "3" and "5". Empty entries, as in "3;;5", are skipped. A
                    // non-numeric entry makes Convert.ToInt32 throw.
                    if (value.EndsWith(";"))
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                    string[] layArray = value.Split(new char[] { ';' });
                    for (int j = 0; j < layArray.Length; j++)
                    {
                        if (layArray[j].Length > 0)
                        {
                            int layID = Convert.ToInt32(layArray[j]);
                            // Removal is assumed until a lay with this ID and GraphOrTable "1" or
                            // "7" is found. A single failing ID drops the whole group, so the
                            // break leaves the ID loop.
                            bool isRemove = true;
                            foreach (Lay lay in subInfo.Lay)
                            {
                                if (lay.LayID == layID)
                                {
                                    if (lay.GraphOrTable == "1"||lay.GraphOrTable=="7")
                                    {
                                        isRemove = false;
                                        break;
                                    }
                                }
                            }
                            if (isRemove)
                            {
                                removeList.Add(layGroup);
                                break;
                            }
                        }
                    }
                }

                // Groups are removed only after the loop, because removing from subInfo.LayGroup
                // while enumerating it would invalidate the enumerator. Only the model list
                // changes here; the groups' XML is left alone.
                if (removeList.Count > 0)
                {
                    foreach (LayGroup layGroup in removeList)
                    {
                        this.subInfo.LayGroup.Remove(layGroup);
                    }
                }

                // Each surviving group's lays are collected in the group's ID order. An ID that
                // matches several graph lays adds every one of them.
                foreach (LayGroup layGroup in subInfo.LayGroup)
                {
                    List<Lay> layList = new List<Lay>();
                    string value = layGroup.Value;
                    if (value.EndsWith(";"))
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                    string[] layArray = value.Split(new char[] { ';' });
                    for (int j = 0; j < layArray.Length; j++)
                    {
                        if (layArray[j].Length > 0)
                        {
                            int layID=Convert.ToInt32(layArray[j]);
                            foreach (Lay lay in subInfo.Lay)
                            {
                               if (lay.LayID==layID)
                               {
                                   if (lay.GraphOrTable == "1" || lay.GraphOrTable == "7")
                                   {
                                       layList.Add(lay);
                                   }
                               }
                            }
                        }
                    }
                    // pos++ gives each group the next page slot, so pList stays in the same order
                    // as subInfo.LayGroup.
                    AddGraphLayer(layList, layGroup, pos++);
                }
            }
            else
            {
                List<Lay> layList = new List<Lay>();
                foreach (Lay lay in subInfo.Lay)
                {
                    if (lay.GraphOrTable == "1" || lay.GraphOrTable == "7")
                    {
                        layList.Add(lay);
                    }
                }
                AddGraphLayer(layList, null, 0);
            }
            // The first page becomes current, so the strip's starting X of 0 already shows it.
            this.curLayGroup = 0;
            this.panel2.Invalidate();
        }
        #endregion
        #endregion

        #region 绘制总容器、比例尺及边框
        /// <summary>
        /// Keeps the strip 100 page widths wide and as tall as panel3, less the toolbar when it is
        /// shown. The Resize that follows on containerPanel re-lays the pages.
        /// </summary>
        private void panel3_Resize(object sender, EventArgs e)
        {
            if (this.graphToolStrip != null&&this.isShowMenu)
            {
                containerPanel.Size = new Size(panel3.Width * 100, panel3.Height-graphToolStrip.Height);
            }
            else
            {
                containerPanel.Size = new Size(panel3.Width * 100, panel3.Height);
            }
        }
        #endregion

        #region 构建右击（Lay、Shape、数据源）菜单
        /// <summary>
        /// Rebuilds the shared context menu from scratch. It has top-level entries for lays, lay
        /// groups, shapes, appearance (title, background, X axis and both Y axes), data source,
        /// actions, locating the lay in the XML tree and toolbar settings, each wired to a handler
        /// below. It also moves the save button to the front of mainToolStrip.
        /// </summary>
        private void InitGraphEditor()
        {
            mainContextMenuStrip.Items.Clear();
            #region Lay
            ToolStripMenuItem tsmiLay = new ToolStripMenuItem();
            tsmiLay.Name = "tsmiLay";
            tsmiLay.Text = "图层设置(Lay)";
            mainContextMenuStrip.Items.Add(tsmiLay);

            ToolStripMenuItem tsmiAddLay = new ToolStripMenuItem();
            tsmiAddLay.Name = "tsmiAddLay";
            tsmiAddLay.Text = "添加";
            tsmiLay.DropDownItems.Add(tsmiAddLay);
            tsmiAddLay.Click += new EventHandler(tsmiAddLay_Click);

            ToolStripMenuItem tsmiRemoveLay = new ToolStripMenuItem();
            tsmiRemoveLay.Name = "tsmiRemoveLay";
            tsmiRemoveLay.Text = "移除";
            tsmiLay.DropDownItems.Add(tsmiRemoveLay);
            tsmiRemoveLay.Click += new EventHandler(tsmiRemoveLay_Click);


            ToolStripMenuItem tsmiLayGroup = new ToolStripMenuItem();
            tsmiLayGroup.Name = "tsmiLayGroup";
            tsmiLayGroup.Text = "图层分组设置(LayGroup)";
            mainContextMenuStrip.Items.Add(tsmiLayGroup);

            ToolStripMenuItem tsmiAddLayGroup = new ToolStripMenuItem();
            tsmiAddLayGroup.Name = "tsmiAddLayGroup";
            tsmiAddLayGroup.Text = "添加组合";
            tsmiLayGroup.DropDownItems.Add(tsmiAddLayGroup);
            tsmiAddLayGroup.Click += new EventHandler(tsmiAddLayGroup_Click);

            ToolStripMenuItem tsmiRemoveLayGroup = new ToolStripMenuItem();
            tsmiRemoveLayGroup.Name = "tsmiAddLayGroup";
            tsmiRemoveLayGroup.Text = "移除组合";
            tsmiLayGroup.DropDownItems.Add(tsmiRemoveLayGroup);
            tsmiRemoveLayGroup.Click += new EventHandler(tsmiRemoveLayGroup_Click);
            #endregion

            #region Shape
            ToolStripMenuItem tsmiShapeEditor = new ToolStripMenuItem();
            tsmiShapeEditor.Name = "tsmiShapeEditor";
            tsmiShapeEditor.Text = "线条设置(Shape)";
            mainContextMenuStrip.Items.Add(tsmiShapeEditor);

            ToolStripMenuItem tsmiAddShape = new ToolStripMenuItem();
            tsmiAddShape.Name = "tsmiAddShape";
            tsmiAddShape.Text = "添加";
            tsmiShapeEditor.DropDownItems.Add(tsmiAddShape);
            tsmiAddShape.Click += new EventHandler(tsmiAddShape_Click);
            tsmiAddShape.DropDownOpening += new EventHandler(tsmiAddShape_DropDownOpening);


            ToolStripMenuItem tsmiModifyShape = new ToolStripMenuItem();
            tsmiModifyShape.Name = "tsmiModifyShape";
            tsmiModifyShape.Text = "修改";
            tsmiShapeEditor.DropDownItems.Add(tsmiModifyShape);
            tsmiModifyShape.Click += new EventHandler(tsmiModifyShape_Click);

            ToolStripMenuItem tsmiRemoveShape = new ToolStripMenuItem();
            tsmiRemoveShape.Name = "tsmiRemoveShape";
            tsmiRemoveShape.Text = "删除";
            tsmiShapeEditor.DropDownItems.Add(tsmiRemoveShape);
            tsmiRemoveShape.Click += new EventHandler(tsmiRemoveShape_Click);
            #endregion

            #region Appearance
            ToolStripMenuItem tsmiAppearance = new ToolStripMenuItem();
            tsmiAppearance.Name = "tsmiInterface";
            tsmiAppearance.Text = "外观";
            mainContextMenuStrip.Items.Add(tsmiAppearance);

            ToolStripMenuItem tsmiTitle = new ToolStripMenuItem();
            tsmiTitle.Name = "tsmiTitle";
            tsmiTitle.Text = "标题";
            tsmiAppearance.DropDownItems.Add(tsmiTitle);
            tsmiTitle.Click += new EventHandler(tsmiTitle_Click);

            ToolStripMenuItem tsmiBg = new ToolStripMenuItem();
            tsmiBg.Name = "tsmiBg";
            tsmiBg.Text = "背景边框及上下间距";
            tsmiAppearance.DropDownItems.Add(tsmiBg);
            tsmiBg.Click += new EventHandler(tsmiBg_Click);

            ToolStripMenuItem coordinate = new ToolStripMenuItem();
            coordinate.Name = "tsmiCoordinate";
            coordinate.Text = "坐标轴";
            tsmiAppearance.DropDownItems.Add(coordinate);

            ToolStripMenuItem tsmiX = new ToolStripMenuItem();
            tsmiX.Name = "tsmiX";
            tsmiX.Text = "X轴";
            coordinate.DropDownItems.Add(tsmiX);
            tsmiX.Click += new EventHandler(tsmiX_Click);


            ToolStripMenuItem tsmiLY = new ToolStripMenuItem();
            tsmiLY.Name = "tsmiLY";
            tsmiLY.Text = "左侧Y轴";
            coordinate.DropDownItems.Add(tsmiLY);
            tsmiLY.Click += new EventHandler(tsmiLY_Click);

            ToolStripMenuItem tsmiRY = new ToolStripMenuItem();
            tsmiRY.Name = "tsmiRY";
            tsmiRY.Text = "右侧Y轴";
            coordinate.DropDownItems.Add(tsmiRY);
            tsmiRY.Click += new EventHandler(tsmiRY_Click);
            #endregion

            #region Data Source
            //数据源菜单
            ToolStripMenuItem tsmiSource = new ToolStripMenuItem();
            tsmiSource.Name = "tsmiSource";
            tsmiSource.Text = "数据源配置...";
            mainContextMenuStrip.Items.Add(tsmiSource);
            tsmiSource.Click += new EventHandler(tsmiSource_Click);
            #endregion

            #region Action
            ToolStripMenuItem tsmiAction = new ToolStripMenuItem();
            tsmiAction.Name = "tsmiAction";
            tsmiAction.Text = "右键菜单配置...";
            mainContextMenuStrip.Items.Add(tsmiAction);
            tsmiAction.Click += new EventHandler(tsmiAction_Click);
            #endregion

            #region 定位到Xml
            ToolStripMenuItem tsmiLocateToXml = new ToolStripMenuItem();
            tsmiLocateToXml.Name = "tsmiLocateToXml";
            tsmiLocateToXml.Text = "定位到Xml";
            mainContextMenuStrip.Items.Add(tsmiLocateToXml);
            tsmiLocateToXml.Click += new EventHandler(tsmiLocateToXml_Click);
            #endregion

            ToolStripMenuItem tsmiSettingToolBar = new ToolStripMenuItem();
            tsmiSettingToolBar.Name = "tsmiSettingToolBar";
            tsmiSettingToolBar.Text = "设置ToolBar";
            mainContextMenuStrip.Items.Add(tsmiSettingToolBar);
            tsmiSettingToolBar.Click += new EventHandler(tsmiSettingToolBar_Click);

            mainToolStrip.Items.Insert(0, this.saveToolStripButton);
            mainToolStrip.Tag = "Table";
        }

        /// <summary>
        /// Opens the toolbar settings for the current chart page and, on OK, writes the choices
        /// into the lay models and their XML. The indicator and paint-line boxes start checked only
        /// if every stock on the page has that flag set. Example: one false among three stocks
        /// unchecks the box.
        /// </summary>
        private void tsmiSettingToolBar_Click(object sender, EventArgs e)
        {
            if (pList.Count > 0)
            {
                if (pList[this.curLayGroup] is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = pList[this.curLayGroup] as ChartGraphObj;
                    GraphToolBarSetting gtbs = new GraphToolBarSetting();
                    gtbs.IsShowMenu = this.isShowMenu;
                    gtbs.IsHideDropDown = this.isHideDropMenu;

                    bool isShowIndicator = true;
                    bool isShowPaintLine = true;
                    foreach (ChartGraphObj.Stock stock in chartGraph.DicStock.Values)
                    {
                        if (!stock.Lay.Graph.ShowIndicator)
                        {
                            isShowIndicator = false;
                        }
                        if (!stock.Lay.Graph.ShowPaintLine)
                        {
                            isShowPaintLine = false;
                        }
                    }
                    gtbs.IsShowIndicator = isShowIndicator;
                    gtbs.IsShowPaintLine = isShowPaintLine;
                    gtbs.DicStock = chartGraph.DicStock;

                    if (gtbs.ShowDialog() == DialogResult.OK)
                    {
                        this.isShowMenu = gtbs.IsShowMenu;
                        this.isHideDropMenu = gtbs.IsHideDropDown;
                        string strIsShowMenu = this.isShowMenu ? "1" : "0";
                        string strIsHideDropMenu = this.isHideDropMenu ? "1" : "0";
                        // ShowMenu and HideDropDownMenu are written to every lay of the sub as "1"
                        // or "0". Indicator, paint-line and action-menu values go only to lays
                        // that are on the current page and have a graph with a non-null action
                        // list.
                        if (this.subInfo != null&&this.subInfo.Lay!=null&&this.subInfo.Lay.Count>0)
                        {
                            foreach (Lay lay in this.subInfo.Lay)
                            {
                                lay.ShowMenu = this.isShowMenu;
                                lay.HideDropDownMenu = this.isHideDropMenu;
                                ChangeValue("ShowMenu", lay.ObjectXmlNode, strIsShowMenu);
                                ChangeValue("HideDropDownMenu", lay.ObjectXmlNode, strIsHideDropMenu);
                                foreach (ChartGraphObj.Stock stock in chartGraph.DicStock.Values)
                                {
                                    if (stock.Lay.LayID == lay.LayID)
                                    {
                                        if (lay.Graph != null && lay.Graph.GraphAction != null)
                                        {
                                            lay.Graph.ShowIndicator = gtbs.IsShowIndicator;
                                            lay.Graph.ShowPaintLine = gtbs.IsShowPaintLine;
                                            string strIsShowIndicator = gtbs.IsShowIndicator ? "1" : "0";
                                            string strIsShowPaintLine = gtbs.IsShowPaintLine ? "1" : "0";
                                            ChangeValue("ShowIndicator", lay.Graph.ObjectXmlNode, strIsShowIndicator);
                                            ChangeValue("ShowPaintLine", lay.Graph.ObjectXmlNode, strIsShowPaintLine);
                                            // Each action's right-click menu entry is written back
                                            // to its XML node from the model. A null or blank Icon
                                            // removes the Icon element instead of storing an empty
                                            // value.
                                            foreach (CommonAction ca in lay.Graph.GraphAction)
                                            {
                                                if (ca.RightMenuItem != null)
                                                {
                                                    string strShowInMenu = ca.RightMenuItem.ShowInMenu ? "1" : "0";
                                                    ChangeValue("ShowInMenu", ca.RightMenuItem.ObjectXmlNode, strShowInMenu);
                                                    ChangeValue("MenuItemText", ca.RightMenuItem.ObjectXmlNode, ca.RightMenuItem.MenuItemText);
                                                    if (ca.RightMenuItem.Icon!=null&&ca.RightMenuItem.Icon.Trim().Length > 0)
                                                    {
                                                        ChangeValue("Icon", ca.RightMenuItem.ObjectXmlNode, ca.RightMenuItem.Icon);
                                                    }
                                                    else
                                                    {
                                                        XmlNode node = SelectSingleXmlNode(ca.RightMenuItem.ObjectXmlNode, "Icon");
                                                        if (node!=null)
                                                        {
                                                            ca.RightMenuItem.ObjectXmlNode.RemoveChild(node);
                                                        }
                                                    }
                                                    ChangeValue("DisplayStyle", ca.RightMenuItem.ObjectXmlNode, ca.RightMenuItem.DisplayStyle);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The toolbar is reloaded and the XML tree refreshed before the sub's own
                        // toolbar control is updated from the current page's stocks.
                        this.LoadToolStrip(this.subInfo);
                        ReCreateXml();
                        this.subInfo.GraphToolStripControl.LoadMenuItem(this.isShowMenu, this.isHideDropMenu, chartGraph.DicStock);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the text of the named child element, matched ignoring case, or appends a new
        /// element when none exists. The new element comes from XmlHandler's document, so
        /// objectXmlNode must belong to that document, because XmlNode.AppendChild rejects a node
        /// created by another document.
        /// </summary>
        private void ChangeValue(string propertyName, XmlNode objectXmlNode, string newValue)
        {
            XmlNode node = SelectSingleXmlNode(objectXmlNode, propertyName);
            if (node!=null)
            {
                node.InnerText = newValue;
            }
            else
            {
                XmlNode xn = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, propertyName, "");
                xn.InnerText = newValue;
                objectXmlNode.AppendChild(xn);
            }
        }

        private XmlNode SelectSingleXmlNode(XmlNode parentNode, string childNodeName)
        {
            // The XPath translate call lower-cases each element name, and the argument is
            // lower-cased too, so matching ignores ASCII case. Example: "ShowMenu" matches
            // <showmenu> and <SHOWMENU>. Only direct children are searched, the first match is
            // returned and null means no match.
            XmlNode node = parentNode.SelectSingleNode("./*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') =" + "'" + childNodeName.ToLower() + "'" + "]");
            if (node!=null)
            {
                return node;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 右键菜单配置...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAction_Click(object sender, EventArgs e)
        {
            // Opens the action dialog for the lay behind the panel the menu was opened on. This
            // handler and the title, background, data-source, shape and axis handlers below share
            // one guard: a page must exist, it must be a chart, and DicStock must hold
            // lastClickPanelID. Otherwise the click does nothing.
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        GraphActionDialog dialog = new GraphActionDialog();
                        // Like the other lay dialogs, it is given this editor, the current page
                        // index and the lay to edit.
                        dialog.Cec = this;
                        dialog.CurGroupId = this.curLayGroup;
                        dialog.CurLay = stock.Lay;
                        dialog.InitInterface();
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 定位到Xml
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiLocateToXml_Click(object sender, EventArgs e)
        {
            // Selects the clicked lay's node in the main form's XML tree view, using the tree node
            // that was linked to the lay when it was added or loaded.
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        Lay curLay = stock.Lay;
                        MainForm.xmlTreeViewControl.SearchXmlNode(curLay.ObjectTreeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Disables the modify and remove entries among the sender's drop-down items, matched by
        /// Name. It enables them again only when the current chart page has exactly one selected
        /// series.
        /// </summary>
        private void tsmiAddShape_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmiShape = sender as ToolStripMenuItem;
            foreach (ToolStripMenuItem childItem in tsmiShape.DropDownItems)
            {
                if (childItem.Name == "tsmiModifyShape" || childItem.Name == "tsmiRemoveShape")
                {
                    childItem.Enabled = false;
                }
            }
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.GetAllSelectedSeries().Count == 1)
                    {
                        foreach (ToolStripMenuItem childItem in tsmiShape.DropDownItems)
                        {
                            if (childItem.Name == "tsmiModifyShape" || childItem.Name == "tsmiRemoveShape")
                            {
                                childItem.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the background, border and spacing dialog for the clicked lay, under the shared
        /// guard.
        /// </summary>
        private void tsmiBg_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        BackGroundDialog dialog = new BackGroundDialog();
                        dialog.Cec = this;
                        dialog.CurGroupId = this.curLayGroup;
                        dialog.CurLay = stock.Lay;
                        dialog.InitInterface();
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the data-source field dialog for the clicked lay, under the shared guard. The
        /// dialog's field cache is saved after its interface is initialised and before it is shown.
        /// </summary>
        private void tsmiSource_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        FieldDialog dialog = new FieldDialog();
                        dialog.ParentControl = this;
                        dialog.GroupID = this.curLayGroup;
                        dialog.Lay = stock.Lay;
                        dialog.InitInterface();
                        dialog.SaveFieldCache();
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the title dialog for the clicked lay, under the shared guard.
        /// </summary>
        private void tsmiTitle_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        GraphTitleDialog dialog = new GraphTitleDialog();
                        dialog.Cec = this;
                        dialog.CurGroupId = this.curLayGroup;
                        dialog.CurLay = stock.Lay;
                        dialog.InitInterface();
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Edits the shape behind the single selected series. BsShape maps that series to its
        /// Shape, and the dialog's visible panels are chosen by the shape's type. With no series or
        /// several series selected, a message asks the user to select a line first.
        /// </summary>
        private void tsmiModifyShape_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        if (chartGraph.GetAllSelectedSeries().Count == 1)
                        {
                            BaseSeries baseSeries = chartGraph.GetAllSelectedSeries()[0];
                            ShapeDialog dialog = new ShapeDialog();
                            dialog.ParentControl = this;
                            dialog.CreateNew = false;
                            dialog.CurShape = chartGraph.BsShape[baseSeries];
                            dialog.CurGroupID = this.curLayGroup;
                            dialog.CurLay = stock.Lay;
                            dialog.SetPanelVisible(dialog.CurShape.ShapeType);
                            dialog.InitInterface();
                            dialog.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("请选择线条后(右上角的图标)再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加线条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddShape_Click(object sender, EventArgs e)
        {
            // Opens the shape dialog in create mode for the clicked lay, with no current shape and
            // panel set 0. No series selection is needed.
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        ShapeDialog dialog = new ShapeDialog();
                        dialog.CreateNew = true;
                        dialog.ParentControl = this;
                        dialog.CurShape = null;
                        dialog.CurGroupID = this.curLayGroup;
                        dialog.CurLay = stock.Lay;
                        dialog.SetPanelVisible(0);
                        dialog.InitInterface();
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 移除线条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiRemoveShape_Click(object sender, EventArgs e)
        {
            // Removes the shape of the one selected series from the lay's model list and its node
            // from the graph XML. ResetLayGroup then rebuilds the page and reloads the XML tree.
            // Changing both the model and the XML keeps the rebuilt chart and the tree in
            // agreement.
            if(this.pList.Count>0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph=control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        if (chartGraph.GetAllSelectedSeries().Count == 1)
                        {
                            BaseSeries baseSeries = chartGraph.GetAllSelectedSeries()[0];
                            Shape shape = chartGraph.BsShape[baseSeries];
                            stock.Lay.Graph.Shape.Remove(shape);
                            // The shape's node must be a direct child of the graph node, because
                            // XmlNode.RemoveChild throws otherwise.
                            stock.Lay.Graph.ObjectXmlNode.RemoveChild(shape.ObjectXmlNode);
                            this.ResetLayGroup();
                        }
                        else
                        {
                            MessageBox.Show("请选择线条后(右上角的图标)再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 坐标轴右侧Y轴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiRY_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        // An empty CoordinateY is attached first when the graph has none, so the
                        // dialog always edits an object that the graph already holds.
                        if (stock.Lay.Graph.CoordinateRightY == null)//右Y轴
                        {
                            stock.Lay.Graph.CoordinateRightY = new CoordinateY();
                        }
                        CoordinateYDialog dialog = new CoordinateYDialog(stock.Lay, stock.Lay.Graph.CoordinateRightY);
                        dialog.ParentControl = this;
                        dialog.GroupID = this.curLayGroup;
                        dialog.LeftOrRight = false;//右Y轴
                        dialog.ShowDialog();
                    }
                }
            }
        }

        private void tsmiLY_Click(object sender, EventArgs e)
        {
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock = chartGraph.DicStock[this.lastClickPanelID];
                        // Same approach as the right-axis handler: a missing left axis is created
                        // before the dialog opens on it.
                        if (stock.Lay.Graph.CoordinateLeftY == null)//左Y轴
                        {
                            stock.Lay.Graph.CoordinateLeftY = new CoordinateY();
                        }
                        CoordinateYDialog dialog = new CoordinateYDialog(stock.Lay, stock.Lay.Graph.CoordinateLeftY);
                        dialog.ParentControl = this;
                        dialog.GroupID = this.curLayGroup;
                        dialog.LeftOrRight = true;//左Y轴
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 坐标轴X轴设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiX_Click(object sender, EventArgs e)
        {
            if(this.pList.Count>0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph=control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {
                        ChartGraphObj.Stock stock=chartGraph.DicStock[this.lastClickPanelID];
                        // A missing X axis is created on the graph first; the dialog is given only
                        // the lay.
                        if (stock.Lay.Graph.CoordinateX == null)
                        {
                            stock.Lay.Graph.CoordinateX = new CoordinateX();
                        }
                        CoordinateXDialog dialog = new CoordinateXDialog(stock.Lay);
                        dialog.ParentControl = this;
                        dialog.GroupID = this.curLayGroup;
                        dialog.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// 移除layGroup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tsmiRemoveLayGroup_Click(object sender, EventArgs e)
        {
            // Removes the current page together with its group. With one page or none it does
            // nothing, so at least one page always remains. It indexes subInfo.LayGroup by
            // curLayGroup and relies on pages and groups sharing indexes.
            lock (pList)
            {
                if (pList.Count > 1)
                {
                    Control control = pList[curLayGroup];
                    LayGroup layGroup = subInfo.LayGroup[this.curLayGroup];
                    // A group with no XML node (added but never given a lay) has no XML or lays
                    // to remove here.
                    if (layGroup.ObjectXmlNode != null)
                    {
                        layGroup.ObjectXmlNode.ParentNode.RemoveChild(layGroup.ObjectXmlNode);
                        // The group's lays are removed from the sub's XML and lay list as well.
                        // They are read from the group's Value, which removing its XML node does
                        // not change.
                        List<Lay> ldl = this.GetLayListOfGroup(this.curLayGroup);
                        foreach (Lay lay in ldl)
                        {
                            subInfo.ObjectXmlNode.RemoveChild(lay.ObjectXmlNode);
                            subInfo.Lay.Remove(lay);
                        }
                    }
                    subInfo.LayGroup.Remove(layGroup);
                    pList.Remove(control);
                    // The previous page becomes current. Example: with three pages, removing page
                    // 2 selects page 1, while removing page 0 keeps index 0, which now holds the
                    // former page 1. There is no Locate call; the timer slides to the new position
                    // once ResetLocation has repacked the pages.
                    curLayGroup--;
                    if (curLayGroup < 0)
                    {
                        curLayGroup = 0;
                    }
                    containerPanel.Controls.Remove(control);
                    ResetLocation();
                    panel4.Invalidate();
                    ReCreateXml();
                }
            }
        }

        /// <summary>
        /// 添加layGroup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tsmiAddLayGroup_Click(object sender, EventArgs e)
        {
            lock (pList)
            {
                // Appends an empty placeholder page with a matching LayGroup and makes it current.
                // The LayGroup gets no XML node here; tsmiAddLay_Click creates the group node when
                // the first lay is added.
                Panel panel = new Panel();
                
                panel.Size = new Size(panel3.Width, this.containerPanel.Height);
                this.containerPanel.Controls.Add(panel);
                panel.BackColor = SystemColors.Control;
                // Placeholder pages get the same mouse handlers as charts, so swipes over them
                // still end in chartGraph_MouseUp.
                panel.MouseDown += new MouseEventHandler(chartGraph_MouseDown);
                panel.MouseUp += new MouseEventHandler(chartGraph_MouseUp);
                pList.Add(panel);
                this.curLayGroup = pList.Count - 1;
                panel.BringToFront();
                panel.Paint += new PaintEventHandler(panel_Paint);
                panel4.Invalidate();
                this.ResetLocation();
                LayGroup layGroup = new LayGroup();
                subInfo.LayGroup.Add(layGroup);
            }
        }

        /// <summary>
        /// Returns the lays whose IDs appear in the group's ';'-separated Value. They come in
        /// subInfo.Lay order and are not filtered by GraphOrTable, and IDs are compared as strings.
        /// Example: Value "7;3;" with lays 3, 5 and 7 in that order gives [3, 7]. Returns an empty
        /// list when the sub has no groups; otherwise groupID must be a valid index.
        /// </summary>
        public List<Lay> GetLayListOfGroup(int groupID)
        {
            List<Lay> list = new List<Lay>();
            if (subInfo.LayGroup.Count > 0)
            {
                LayGroup layGroup = subInfo.LayGroup[groupID];
                String[] layIDList = layGroup.Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (Lay lay in subInfo.Lay)
                {
                    foreach (String layid in layIDList)
                    {
                        if (layid == lay.LayID.ToString())
                        {
                            list.Add(lay);
                            break;
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lays shown on a page: the group's lays when groups exist, otherwise every graph lay
        /// (GraphOrTable "1" or "7"). This is the same choice InitGraph makes for a sub without
        /// groups.
        /// </summary>
        private List<Lay> GetLayListOfPage(int groupID)
        {
            if (subInfo.LayGroup.Count > 0)
            {
                return GetLayListOfGroup(groupID);
            }
            List<Lay> list = new List<Lay>();
            foreach (Lay lay in subInfo.Lay)
            {
                if (lay.GraphOrTable == "1" || lay.GraphOrTable == "7")
                {
                    list.Add(lay);
                }
            }
            return list;
        }
        /// <summary>
        /// 移除lay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiRemoveLay_Click(object sender, EventArgs e)
        {
            // Removes the clicked lay from its group, from the sub's model and from the XML, then
            // rebuilds the page. If the page is left with no stocks, it is replaced by a
            // placeholder.
            if (this.pList.Count > 0)
            {
                Control control = this.pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph=control as ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(this.lastClickPanelID))
                    {

                        ChartGraphObj.Stock stock=chartGraph.DicStock[this.lastClickPanelID];
                        Lay curLay=stock.Lay;
                        if (this.subInfo.LayGroup.Count > this.curLayGroup)
                        {
                            // The ID is removed from the group's list and the remaining IDs are
                            // joined again with a trailing ';'. Example: "3;5;" minus 5 gives
                            // "3;", and removing 3 from that gives the empty string.
                            List<string> layIDs = new List<string>(this.subInfo.LayGroup[this.curLayGroup].Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
                            layIDs.RemoveAll(id => id == curLay.LayID.ToString());
                            this.subInfo.LayGroup[this.curLayGroup].Value = layIDs.Count > 0 ? string.Join(";", layIDs.ToArray()) + ";" : "";
                            this.subInfo.LayGroup[this.curLayGroup].SaveValueToXml();
                            // An emptied group's node is removed from the sub's LAYGROUP element.
                            // The LayGroup object stays in the list, so page and group indexes
                            // still line up.
                            if (this.subInfo.LayGroup[this.curLayGroup].Value.Length == 0)
                            {
                                foreach (XmlNode node in this.subInfo.ObjectXmlNode.ChildNodes)
                                {
                                    if (node.Name.ToUpper() == "LAYGROUP")
                                    {
                                        node.RemoveChild(this.subInfo.LayGroup[this.curLayGroup].ObjectXmlNode);
                                    }
                                }
                            }
                        }
                        this.subInfo.Lay.Remove(curLay);
                        if(curLay.ObjectXmlNode!=null)
                        this.subInfo.ObjectXmlNode.RemoveChild(curLay.ObjectXmlNode);
                        // The page is rebuilt from the remaining lays of the page. It is not
                        // patched panel by panel.
                        chartGraph.RemoveAllChartPanel();
                        List<Lay> ldl = this.GetLayListOfPage(this.curLayGroup);
                        foreach (Lay lay in ldl)
                        {
                            chartGraph.AddChartPanelByLay(lay);
                        }
                        chartGraph.SetMainGraph();
                        chartGraph.RefreshGraph();
                        chartGraph.SendVirtualMsg();
                        ReCreateXml();
                     }
                     // This check runs even when the clicked panel was not found, so a chart page
                     // that is already without stocks is also turned into a placeholder.
                     if (chartGraph.DicStock.Count == 0)
                     {
                                pList.Remove(control);
                                this.containerPanel.Controls.Remove(control);
                                Panel panel = new Panel();
                                panel.BackColor = SystemColors.Control;
                                panel.Paint += new PaintEventHandler(panel_Paint);
                                this.containerPanel.Controls.Add(panel);
                                // The placeholder goes back in at the same index, so later pages
                                // keep their positions and indexes.
                                pList.Insert(this.curLayGroup, panel);
                                if (this.graphToolStrip != null&&this.isShowMenu)
                                {
                                    panel.Size = new Size(this.panel3.Width, this.containerPanel.Height - graphToolStrip.Height);
                                }
                                else
                                {
                                    panel.Size = new Size(this.panel3.Width, this.containerPanel.Height);
                                }
                                panel.Location = new Point(this.curLayGroup * this.panel3.Width, 0);
                                panel.MouseDown += new MouseEventHandler(chartGraph_MouseDown);
                                panel.MouseUp += new MouseEventHandler(chartGraph_MouseUp);
                                if (this.subInfo.LayGroup.Count > this.curLayGroup)
                                {
                                    // XmlNode.RemoveAll clears the group node's children and
                                    // attributes, but the model keeps its reference to the node.
                                    this.subInfo.LayGroup[this.curLayGroup].ObjectXmlNode.RemoveAll();
                                }
                     }
                }
            }
        }

        public int GetNewLayID
        {
            // Post-increment returns the current counter and then advances it, so every read uses
            // up an ID even if the caller discards it.
            get { return newLayId++; }
        }

        /// <summary>
        /// 添加lay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddLay_Click(object sender, EventArgs e)
        {
            // Adds a new lay to the current page. From the menu, sender is the menu item; from a
            // drop, sender is the dropped string and e is null.
            if (this.pList.Count > 0)
            {
                Lay lay = new Lay();
                int layid = -1;
                bool idInUse;
                // IDs are drawn until one is not used by any lay of the sub. Example: with lays 0,
                // 1 and 3 and the counter at 0, IDs 0 and 1 are taken, 2 is used and the counter
                // ends at 3.
                do
                {
                    layid = this.GetNewLayID;
                    idInUse = false;
                    foreach (Lay l in subInfo.Lay)
                    {
                        if (layid == l.LayID)
                        {
                            idInUse = true;
                            break;
                        }
                    }
                }
                while (idInUse);

                // A page with no LayGroup of its own can only be edited while the sub's workspace
                // is the current one. Otherwise the user is told to switch workspaces and nothing
                // is added.
                if (this.subInfo.LayGroup.Count - 1 < this.curLayGroup
                    && this.subInfo.WorkSpaceOrFormID != XmlHandler.GetInstance4XML().CurrentWorkSpaceID)
                {
                    MessageBox.Show("当前 workSpace 不是图像所属于的 WorkSpace,请先关闭图像编辑器，然后在 'XML结构视图' " +
                                    "上按下 鼠标右键菜单项 '切换到当前WorkSpace'后再对本图像进行编辑。", "提示");
                    return;
                }
                // A drop goes ahead only if the fourth ':'-separated field of the dropped string,
                // with doubled backslashes collapsed, names an existing file under the application
                // folder. A null sender also stops here.
                if (sender == null || (sender is string && !File.Exists(Application.StartupPath + "\\" + sender.ToString().Split(':')[3].ToString().Replace(@"\\", @"\"))))
                {
                    return;
                }
                // When a group receives its first lay, its XML "group" node is created under the
                // sub's LayGroup element with empty value and align attributes. The group
                // therefore has an XML node before its Value is saved further down.
                if (this.subInfo.LayGroup.Count > this.curLayGroup && this.subInfo.LayGroup[this.curLayGroup].Value == string.Empty)
                {
                    XmlNode xmlnode = XmlHandler.GetInstance4XML().GetXmlNode(this.subInfo.ObjectXmlNode, "LayGroup");
                    XmlNode xmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("group", xmlnode);
                    this.subInfo.LayGroup[this.curLayGroup].ObjectXmlNode = xmlNode;
                    XmlAttribute xmlAttrib1 = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("value");
                    xmlAttrib1.Value = "";
                    xmlNode.Attributes.Append(xmlAttrib1);

                    XmlAttribute xmlAttrib2 = XmlHandler.GetInstance4XML().XmlDoc.CreateAttribute("align");
                    xmlAttrib2.Value = "";
                    xmlNode.Attributes.Append(xmlAttrib2);
                }
                //xml数据结构中对应一个lay节点
                this.subInfo.Lay.Add(lay);

                #region 树节点
                // A tree node labelled "Lay" is added under the sub's tree node and linked to the
                // lay, and tsmiLocateToXml_Click later searches for it.
                CustomTreeNode xmlTreeRootNode = new CustomTreeNode("Lay");
                this.SubInfo.ObjectTreeNode.Nodes.Add(xmlTreeRootNode);
                lay.ObjectTreeNode = xmlTreeRootNode;
                #endregion

                string newgraph = string.Empty;
                // Both paths load the same NewGraph template from the application folder; the
                // dropped file only decides whether the add goes ahead. newgraph records which
                // path was taken.
                if (sender.GetType().ToString() == "System.String")
                {
                    string path = Application.StartupPath + "\\" + sender.ToString().Split(':')[3].ToString().Replace(@"\\", @"\");
                    if (File.Exists(path) == true)
                    {
                        lay.LoadFromXml(Application.StartupPath + "\\" + DesignView.Util.Strings.NewGraph);
                        newgraph = "1";//重新载入一个新生成的标识
                    }
                }
                else
                {
                    lay.LoadFromXml(Application.StartupPath + "\\" + DesignView.Util.Strings.NewGraph);
                    newgraph = "0";
                }
                // The new lay takes the strip's background colour, and its ID and colour are
                // written into its XML node as well as the model.
                lay.BgColor = containerPanel.BackColor;
                XmlHandler.GetInstance4XML().SetXmlNodeValue(lay.ObjectXmlNode, "BgColor", ColorHandler.WriteColor(lay.BgColor));
                lay.LayID = layid;
                XmlHandler.GetInstance4XML().SetXmlNodeValue(lay.ObjectXmlNode, "LayID", lay.LayID.ToString());
                // A lay added from the menu starts with no shapes. Shape nodes are collected first
                // and removed afterwards, because removing them while enumerating the live
                // ChildNodes list would disturb the enumeration.
                if (newgraph == "0")
                {
                    lay.Graph.Shape.Clear();
                    List<XmlNode> shapeNodeCollection = new List<XmlNode>();
                    foreach (XmlNode node in lay.Graph.ObjectXmlNode.ChildNodes)
                    {
                        if (node.Name.ToUpper() == "SHAPE")
                        {
                            shapeNodeCollection.Add(node);
                        }
                    }

                    foreach (XmlNode node in shapeNodeCollection)
                    {
                        lay.Graph.ObjectXmlNode.RemoveChild(node);
                    }
                }
                // The lay's XML node is attached to the sub's node only after its ID, colour and
                // shapes have been set.
                this.subInfo.ObjectXmlNode.AppendChild(lay.ObjectXmlNode);


                if (this.addGraphCommandFactory == null)
                {
                    addGraphCommandFactory = new DesignView.Factories.AddGraphCommandFactory();
                }

                Control control = this.pList[this.curLayGroup];
                // A placeholder page becomes a chart. The lay's ID is appended to the group's
                // Value, the panel is removed, and a new ChartGraphObj is inserted at the same
                // index and position, sized for the toolbar when it is shown and holding only this
                // lay.
                if (!(control is ChartGraphObj))
                {
                    //将Panel转成ChartGraphObj
                    if (this.subInfo.LayGroup.Count > this.curLayGroup)
                    {
                        LayGroup layGroup = this.subInfo.LayGroup[this.curLayGroup];
                        layGroup.Value += lay.LayID + ";";
                        this.subInfo.LayGroup[this.curLayGroup].SaveValueToXml();
                    }
                    this.containerPanel.Controls.Remove(control);
                    pList.Remove(control);
                    control = new ChartGraphObj();
                    if (this.graphToolStrip != null&&this.isShowMenu)
                    {
                        control.Size = new Size(this.panel3.Width, this.containerPanel.Height - graphToolStrip.Height);
                    }
                    else
                    {
                        control.Size = new Size(this.panel3.Width, this.containerPanel.Height);
                    }
                    control.Location = new Point(this.curLayGroup * this.panel3.Width, 0);
                    this.containerPanel.Controls.Add(control);
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    this.pList.Insert(this.curLayGroup, chartGraph);
                    chartGraph.RelateSub = this.subInfo;
                    chartGraph.InitEvent();
                    chartGraph.BringToFront();

                    List<Lay> layList = new List<Lay>();
                    layList.Add(lay);

                    chartGraph.AddChartPanelByLay(lay);
                    
                    chartGraph.SetMainGraph();
                    
                    control.MouseDown += new MouseEventHandler(chartGraph_MouseDown);
                    control.MouseUp += new MouseEventHandler(chartGraph_MouseUp);
                    chartGraph.ContextMenuStrip = mainContextMenuStrip;
                    chartGraph.RefreshGraph();
                    chartGraph.SendVirtualMsg();
                }
                else
                {
                    // An existing chart gets the ID appended and is rebuilt from every lay of the
                    // page, in the same rebuild order tsmiRemoveLay_Click uses.
                    if (this.subInfo.LayGroup.Count > this.curLayGroup)
                    {
                        LayGroup layGroup = this.subInfo.LayGroup[this.curLayGroup];
                        layGroup.Value += lay.LayID + ";";
                        this.subInfo.LayGroup[this.curLayGroup].SaveValueToXml();
                    }
                    ChartGraphObj chartGraph = control as ChartGraphObj;
                    chartGraph.ContextMenuStrip = mainContextMenuStrip;
                    chartGraph.RemoveAllChartPanel();
                    List<Lay> ldl = this.GetLayListOfPage(this.curLayGroup);
                    foreach (Lay l in ldl)
                    {
                        chartGraph.AddChartPanelByLay(l);
                    }
                    chartGraph.SetMainGraph();
                    chartGraph.RefreshGraph();
                    chartGraph.SendVirtualMsg();
                }

                this.ReCreateXml();
            }
        }
        #endregion


        #region override
        /// <summary>
        /// 系统消息处理过程
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }
        #endregion


        /// <summary>
        /// Rebuilds the current chart page from its group's lays and then reloads the XML tree. The
        /// reload runs even when there are no pages.
        /// </summary>
        public void ResetLayGroup()
        {
            if (pList.Count > 0)
            {
                Control control = pList[this.curLayGroup];
                if (control is ChartGraphObj)
                {
                    ChartGraphObj chartGraph=control as ChartGraphObj;
                    chartGraph.RemoveAllChartPanel();

                    List<Lay> ldl = this.GetLayListOfGroup(this.curLayGroup);
                    foreach (Lay l in ldl)
                    {
                        chartGraph.AddChartPanelByLay(l);
                    }
                    chartGraph.SetMainGraph();
                    chartGraph.RefreshGraph();
                    chartGraph.SendVirtualMsg();
                }
            }
            ReCreateXml();
        }
        /// <summary>
        /// 使Xml树刷新
        /// </summary>
        public void ReCreateXml()
        {
            // Reloads the XML editor so its tree shows the node changes made by the handlers.
            // smMainFormControl must be set beforehand.
            this.smMainFormControl.xmlEditorControl.LoadXml();
        }

        /// <summary>
        /// Entry point for loading a sub. The pages are built first so that LoadToolStrip can seed
        /// the toolbar from the current page's stocks.
        /// </summary>
        public void InitGraph(UserDesign.SMGui.Common.Sub subInfo)
        {
            this.subInfo = subInfo;
            this.InitGraph();
            this.LoadToolStrip(subInfo);

        }

        #region Docking
        /// <summary>
        /// 菜单 保存按钮消息处理过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnSave(object sender, EventArgs e)
        {
            // The save button, whose tooltip says apply and close, runs the current XML editor's
            // reuse handler instead of saving here.
            XmlEditorControl xec=MainForm.Instance.CurrentXmlEditorControl;
            xec.tsbReuse_Click(xec, null);
        }
        #endregion
        
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws one dot per page on panel4, because this handler is wired to panel4's Paint.
            // The current page gets a filled 12-pixel circle and the others a 10-pixel outline, at
            // the positions panel4_Click hit-tests.
            lock (this.pList)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (this.pList.Count > 0)
                {
                    int y = 10;
                    int startX = panel4.Width / 2 - pList.Count * 15 / 2;
                    for (int i = 0; i < pList.Count; i++)
                    {
                        if (i == this.curLayGroup)
                        {
                            e.Graphics.FillEllipse(Brushes.Black, new Rectangle(startX + i * 15 - 1, y - 1, 12, 12));
                        }
                        else
                        {
                            e.Graphics.DrawEllipse(Pens.Black, new Rectangle(startX + i * 15, y, 10, 10));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Toolbar docked at the top of panel3. It is created on the first LoadToolStrip call and
        /// reused afterwards.
        /// </summary>
        GraphToolStrip graphToolStrip;
        /// <summary>
        /// Reads the menu flags from the lays and creates or reloads the toolbar with the current
        /// page's stocks, using an empty dictionary for placeholders. It then shows or hides the
        /// toolbar.
        /// </summary>
        private void LoadToolStrip(UserDesign.SMGui.Common.Sub subInfo)
        {
            // This loop only ever turns isShowMenu on; when no lay has ShowMenu, the previous
            // value stays. When several lays show the menu, the last of them sets isHideDropMenu.
            foreach (Lay lay in subInfo.Lay)
            {
                if (lay.ShowMenu)
                {
                    this.isShowMenu = true;
                    this.isHideDropMenu = lay.HideDropDownMenu;
                }
            }
            //初始化
            if (graphToolStrip == null)
            {
                if (this.pList != null &&
                    this.curLayGroup < this.pList.Count &&
                    this.pList[this.curLayGroup] is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = this.pList[this.curLayGroup] as ChartGraphObj;
                    graphToolStrip = new GraphToolStrip(this.isShowMenu, this.isHideDropMenu, chartGraph.DicStock);
                }
                else
                {
                    graphToolStrip = new GraphToolStrip(this.isShowMenu, this.isHideDropMenu, new Dictionary<int, ChartGraphObj.Stock>());
                }
                this.panel3.Controls.Add(graphToolStrip);
                graphToolStrip.Dock = DockStyle.Top;
                graphToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            }
            else
            {
                if (this.pList != null &&
                    this.curLayGroup < this.pList.Count &&
                    this.pList[this.curLayGroup] is ChartGraphObj)
                {
                    ChartGraphObj chartGraph = this.pList[this.curLayGroup] as ChartGraphObj;
                    graphToolStrip.LoadMenuItem(this.isShowMenu, this.isHideDropMenu, chartGraph.DicStock);
                }
                else
                {
                    graphToolStrip.LoadMenuItem(this.isShowMenu, this.isHideDropMenu, new Dictionary<int, ChartGraphObj.Stock>());
                }
            }

            // When the toolbar is shown, the strip moves down by the toolbar's height and shrinks
            // by the same amount. Setting the strip's size fires containerPanel_Resize, which
            // resizes the pages to match.
            if (this.isShowMenu)
            {
                graphToolStrip.Visible = true;
                this.containerPanel.Location = new Point(containerPanel.Location.X, graphToolStrip.Height);
                containerPanel.Size = new Size(panel3.Width * 100, panel3.Height - graphToolStrip.Height);
            }
            else
            {
                graphToolStrip.Visible = false;
                containerPanel.Location = new Point(containerPanel.Location.X, 0);
                containerPanel.Size = new Size(panel3.Width * 100, panel3.Height);
            }
        }

        /// <summary>
        /// Every drag over the page area is shown as droppable, whatever data it carries.
        /// </summary>
        private void panel3_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move; //使光标显示可以放下的形状
        }

        private void panel3_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void panel3_DragDrop(object sender, DragEventArgs e)
        {
            // Asks for confirmation, with Cancel as the default button. On OK the dropped string
            // is passed to tsmiAddLay_Click as its sender. GetData returns null for data that is
            // not a string, and tsmiAddLay_Click then returns at once.
            DialogResult dr=MessageBox.Show("功能开发中......\r\n   请静候佳音......\r\n预先体验可能会造成工作异常，是否要体验 ?",
                                            "提示",
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2);
            if(dr==DialogResult.OK)
            {
                e.Effect = DragDropEffects.Move;
                tsmiAddLay_Click(e.Data.GetData(typeof(System.String)),null);
            }
        }
    }
}
