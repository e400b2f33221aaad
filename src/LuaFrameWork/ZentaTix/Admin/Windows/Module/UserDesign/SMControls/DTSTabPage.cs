/*
 * A Panel used as a custom tab page that records, in ControlList, every child control added to it,
 * and paints a solid border in TabLineColor around its full area. Index, PageIndex and DisplayTab
 * are plain stored values hidden from the property grid. The double-buffering and ResizeRedraw
 * styles make the border redraw cleanly after each resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 自定义Tab页
    /// </summary>
    [ToolboxItem(false)]
    public class DTSTabPage : Panel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tab页索引
        /// </summary>
        private int index;
        /// <summary>
        /// Tab页之间边界色
        /// </summary>
        private Color tabLineColor;

        /// <summary>
        /// 切换Tab的时候是否显示对应的界面
        /// </summary>
        private bool displayTab = true;
        /// <summary>
        /// Tab页码
        /// </summary>
        private int pageIndex;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Detaching the ContextMenuStrip drops the page's reference to the menu without
            // disposing the menu itself.
            if (disposing)
            {
                this.ContextMenuStrip = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public DTSTabPage()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.InitializeComponent();
            // The handler is attached after InitializeComponent, so only controls added after
            // construction are recorded.
            this.ControlAdded += new ControlEventHandler(DTSTabPage_ControlAdded);
        }
        /// <summary>
        /// The handler only appends to this list; removing a child from Controls leaves its entry
        /// here.
        /// </summary>
        public List<Control> ControlList = new List<Control>();
        void DTSTabPage_ControlAdded(object sender, ControlEventArgs e)
        {
            this.ControlList.Add(e.Control);
        }
        [Browsable(false)]
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        [Browsable(false)]
        public int PageIndex
        {
            get
            {
                return pageIndex;
            }
            set
            {
                pageIndex = value;
            }
        }
        /// <summary>
        /// Tab页之间边界色
        /// </summary>
        [Browsable(false)]
        public Color TabLineColor
        {
            get { return tabLineColor; }
            // Invalidate makes the border repaint straight away in the new colour.
            set
            {
                tabLineColor = value;
                this.Invalidate();//强制重新绘制
            }
        }
        [Browsable(false)]
        public bool DisplayTab
        {
            get
            {
                return displayTab;
            }
            set
            {
                displayTab = value;
            }
        }
        /// <summary>
        /// The border is drawn after the base paint, so it sits on top of the background along the
        /// panel's outer edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Rectangle tabPageRectangle = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            ControlPaint.DrawBorder(g, tabPageRectangle, this.tabLineColor, ButtonBorderStyle.Solid);
        }
    }
}
