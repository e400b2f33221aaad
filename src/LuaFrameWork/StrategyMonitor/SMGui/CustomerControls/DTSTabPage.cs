/*
 * A Panel used as a tab page that paints a solid border in TabLineColor and records each control
 * added to it in ControlList. Index, PageIndex and DisplayTab are plain stored values the page
 * never reads itself; only changing TabLineColor triggers a repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 标签页面
    /// </summary>
    [ToolboxItem(false)]
    public class DTSTabPage : Panel
    {
        /// <summary>
        /// Filled by the ControlAdded handler in insertion order; nothing here removes entries, so
        /// a control taken off the page stays listed.
        /// </summary>
        public List<Control> ControlList = new List<Control>();
        /// <summary>
        /// 选项卡的索引
        /// </summary>
        private int index;
       
        /// <summary>
        /// 选项卡分隔线的颜色
        /// </summary>
        private Color tabLineColor = new System.Drawing.Color();

        /// <summary>
        /// 选项卡整理时的真整个索引 临时存储
        /// </summary>
        private int pageIndex;

        /// <summary>
        /// 选项卡显示
        /// 存储某个浮动窗体上某个选项卡的显示状态
        /// </summary>
        private bool displayTab = true;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true; base.Dispose runs in the finally
            // either way.
            try
            {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// These styles paint through a back buffer and repaint fully on every resize, so the
        /// border drawn in OnPaint follows the new size without flicker or stale lines.
        /// </summary>
        public DTSTabPage()
        {
            //双缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();

            // Subscribing in the constructor means every child added afterwards is recorded in
            // ControlList.
            this.ControlAdded += new ControlEventHandler(DTSTabPage_ControlAdded);
        }

        void DTSTabPage_ControlAdded(object sender, ControlEventArgs e)
        {
            ControlList.Add(e.Control);
        }

        /// <summary>
        /// 选项卡的索引
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        /// <summary>
        ///TabPage页面真正的index
        /// </summary>
        [Browsable(false)]
        public int PageIndex
        {
            get
            {
                return this.pageIndex;
            }
            set
            {
                this.pageIndex = value;
            }
        }

        /// <summary>
        /// 选项卡分割线的颜色
        /// </summary>
        [Browsable(false)]
        public Color TabLineColor
        {
            get
            {
                return this.tabLineColor;
            }
            set
            {
                this.tabLineColor = value;
                // Invalidate shows the new colour at once; setting the other properties changes
                // nothing on screen.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 选项卡是否显示;
        /// 也可用做存储窗体上某个选项卡的显示状态
        /// </summary>
        [Browsable(false)]
        public bool DisplayTab
        {
            get
            {
                return this.displayTab;
            }
            set
            {
                displayTab = value;
            }
        }

        /// <summary>
        /// 重载:绘制边框
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            // Drawn after base.OnPaint so it lies over the background; the rectangle covers the
            // whole Size from the origin, and until TabLineColor is set the colour is the default
            // Color value.
            ControlPaint.DrawBorder(g, new Rectangle(0, 0, Size.Width, Size.Height), tabLineColor, ButtonBorderStyle.Solid);
        }
    }
}
