/*
 * An owner-drawn tab header label that sits inside a DTSTabControl parent. A click calls
 * SelectTab, which sets the parent's selected index and page index, recolours every header with
 * the parent's selected or normal colours, and raises the matching page. When the selection
 * actually changes, it also closes the drop-downs of event controls on every page, and it always
 * records the selection in the shared XmlHandler. OnPaint resizes the label to fit its text and
 * traces a rounded outline for the selected tab or a plain rectangle otherwise, shaped by the
 * parent's head style. It then fills that shape, adds a hover gradient on unselected tabs and
 * draws the text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;
using UserDesign.SMGui.Utils;


namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    [ToolboxItem(false)]
    public class DTSTab : System.Windows.Forms.Label
    {
        /// <summary>
        /// Position of this header among the parent's tabs; SelectTab copies it into the parent's
        /// SelectedIndex.
        /// </summary>
        private int index;
        private HeadStyle tabHeadStyle;
        private int tabWidth;
        private int tabHeight;
        /// <summary>
        /// Page this header selects; comparing it with the parent's SelectedPageIndex decides
        /// colour, z-order and outline shape.
        /// </summary>
        private int pageIndex;
        private bool topMost;
        private string vkKey = string.Empty;
        private bool displayTab = true;
        /// <summary>
        /// Both colours start as Red and are later assigned by SelectTab from the parent's selected
        /// or normal colour settings.
        /// </summary>
        private Color tabBgColor = Color.Red;
        private Color tabFgColor = Color.Red;
        /// <summary>
        /// Set by the mouse enter and leave handlers; OnPaint draws the hover band only while this
        /// is true and the tab is not selected.
        /// </summary>
        private bool isMouseOver = false;

        public DTSTab()
        {
            // Double buffering, painting only in WM_PAINT and user paint together let OnPaint draw
            // the entire header itself.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;

            this.Click += new EventHandler(this.DTSTab_Click);
            // Transparent defaults mean only what OnPaint draws is seen; the real fill and text
            // colours come from tabBgColor and tabFgColor.
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.Transparent;

            InitializeComponent();

            this.MouseLeave += new EventHandler(DTSTab_MouseLeave);
            this.MouseEnter += new EventHandler(DTSTab_MouseEnter);
            this.MouseMove += new MouseEventHandler(DTSTab_MouseMove);
        }
        private void DTSTab_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void DTSTab_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.IsMouseOver = false;
            // Repaints so that the hover band is removed.
            this.Invalidate();
        }

        private void DTSTab_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            this.IsMouseOver = true;
            // Repaints so that the hover band is shown.
            this.Invalidate();
        }

        [Browsable(false)]
        public bool TopMost
        {
            get { return topMost; }
            set { topMost = value; }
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
            get { return pageIndex; }
            set { pageIndex = value; }
        }

        [Browsable(false)]
        public HeadStyle TabHeadStyle
        {
            get { return tabHeadStyle; }
            set
            {
                tabHeadStyle = value;
                // A head style change repaints at once; the other setters here do not invalidate.
                Invalidate();
            }
        }

        public int TabWidth
        {
            get { return tabWidth; }
            set { tabWidth = value; }
        }
        public int TabHeight
        {
            get { return tabHeight; }
            set { tabHeight = value; }
        }
        
        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }
        public bool DisplayTab
        {
            get { return displayTab; }
            set { displayTab = value; }
        }
        public Color TabBgColor
        {
            get { return tabBgColor; }
            set { tabBgColor = value; }
        }
        public Color TabFgColor
        {
            get { return tabFgColor; }
            set { tabFgColor = value; }
        }
        public bool IsMouseOver
        {
            get { return isMouseOver; }
            set { isMouseOver = value; }
        }

        public void DTSTab_Click(object sender, EventArgs e)
        {
            SelectTab();
        }

        private bool popupFlag = false;
        public bool PopupFlag
        {
            get { return popupFlag; }
            set { popupFlag = value; }
        }

        /// <summary>
        /// 用以选择Tab页
        /// </summary>
        public void SelectTab()
        {
            DTSTabControl parent = Parent as DTSTabControl;
            // Records whether the selection really changes, so the drop-down closing below runs
            // only on an actual switch.
            bool ifSwitching = false;
            if (parent.SelectedIndex != this.index)
            {
                ifSwitching = true;
            }
            parent.SelectedIndex = this.index;
            parent.SelectedPageIndex = this.pageIndex;
            // Each header whose page index matches the selected page is raised, focused and given
            // the selected colours; every other header gets the normal colours.
            foreach (DTSTab tab in parent.Tabs)
            {                
                if (tab.pageIndex == parent.SelectedPageIndex)
                {
                    tab.BringToFront();
                    tab.Focus();
                    tab.tabBgColor = parent.SelectedBgColor;
                    tab.tabFgColor = parent.SelectedFgColor;
                }
                else
                {
                    tab.tabBgColor = parent.BgColor;
                    tab.tabFgColor = parent.FgColor;
                }
            }
            // The selected page is raised. When switching, every page, not only the selected one,
            // has the drop-downs of its CustomerControlEvent children closed.
            foreach (DTSTabPage page in parent.TabPages)
            {
                if (page.PageIndex == parent.SelectedPageIndex)
                    page.BringToFront();
                if (ifSwitching)
                {
                    foreach (Control control in page.Controls)
                    {
                        if (control is CustomerControlEvent)
                        {
                            (control as CustomerControlEvent).tsdd.Close();
                        }
                    }
                }
            }
            parent.ShowTab();
            // Removing any existing entry first keeps one entry per tab control identifier. For
            // example, identifier T1 with selected index 2 is stored as T1|2.
            if (XmlHandler.GetInstance4XML().SelSMPos.ContainsKey(parent.CustomTabControl.Identifier))
            {
                XmlHandler.GetInstance4XML().SelSMPos.Remove(parent.CustomTabControl.Identifier);
            }
            XmlHandler.GetInstance4XML().SelSMPos.Add(parent.CustomTabControl.Identifier, parent.CustomTabControl.Identifier + "|" + parent.SelectedIndex.ToString());
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            GraphicsPath path = new GraphicsPath();
            // The label is resized on every paint to its text size plus padding. For example, text
            // measuring 40.2 by 13.6 gives a 50 by 22 label, because Convert.ToInt32 rounds to 40
            // and 14.
            SizeF sizef = pe.Graphics.MeasureString(this.Text, this.Font);   //计算出标签文字的大小
            this.Size = new Size(Convert.ToInt32(sizef.Width) + 10, Convert.ToInt32(sizef.Height) + 8);  //设定标签的大小
            
            DTSTabControl parent = Parent as DTSTabControl;
            // Unselected headers start 4 pixels lower than the selected outline, whose top edge is
            // at 0, so the selected tab stands taller.
            Rectangle rect = new Rectangle(1, 4, Size.Width - 2, Size.Height);
            // R is passed to AddArc as the arc's bounding width and height, so the rounded corners
            // have a radius of 5.
            int R = 10;  //边框弧度
            Point point = new Point(5,9);   //文字的显示位置
            int offset = 1;
            int offsetClipWidth = 1;
            int offsetClipHeight = -1;
            
            // Top style, selected: rounded top corners and a square bottom, traced from the
            // top-left arc round to the left edge and closed. Any head style other than Top or
            // Bottom leaves the path empty, so only the hover band and the text are drawn.
            if (parent.TabHeadStyle == HeadStyle.Top)
            {
                if (parent.SelectedPageIndex == PageIndex)
                {
                    path.AddArc(offset, 0, R, R, 180, 90);
                    path.AddLine(R + offset, 0, Size.Width - offsetClipWidth - R, 0);
                    path.AddArc(Size.Width - offsetClipWidth - R, 0, R, R, 270, 90);
                    path.AddLine(Size.Width - offsetClipWidth, R, Size.Width - offsetClipWidth, Size.Height);
                    path.AddLine(Size.Width - offsetClipWidth, Size.Height, offset, Size.Height);
                    path.AddLine(offset, Size.Height, offset, R);
                    path.CloseFigure();
                    point.Y = 7;
                }
                else
                {
                    path.AddRectangle(rect);
                }
            }
            else
            {
                if (parent.TabHeadStyle == HeadStyle.Bottom)
                {
                    // Bottom style, selected: the mirrored shape with rounded bottom corners,
                    // raised by offsetClipHeight, which is one pixel.
                    if (parent.SelectedPageIndex == PageIndex)
                    {
                        path.AddLine(Size.Width - offsetClipWidth, 0, Size.Width - offsetClipWidth, Size.Height - R + offsetClipHeight);
                        path.AddArc(Size.Width - offsetClipWidth - R, Size.Height - R + offsetClipHeight, R, R, 0, 90);
                        path.AddLine(Size.Width - offsetClipWidth - R, Size.Height + offsetClipHeight, R + offset, Size.Height + offsetClipHeight);
                        path.AddArc(offset, Size.Height - R + offsetClipHeight, R + offset, R, 90, 90);
                        path.AddLine(offset, Size.Height - R, offset, 0);
                        path.AddLine(offset, 0, Size.Width - R - offsetClipWidth, 0);
                        path.CloseFigure();
                        point.Y = 7;
                    }
                    else
                    {
                        // Bottom style, unselected: the rectangle moves to the top edge and is 4
                        // pixels shorter, and the text is placed at y 5.
                        point.Y = 5;
                        rect.Y = 0;
                        rect.Height = rect.Height - 4;
                        path.AddRectangle(rect);
                    }
                }
            }
            
            
            Graphics graphics = pe.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The outline colour is the reverse of the tab control's container background, as
            // given by DTSTools.GetReverseColor.
            SolidBrush backroundColorBrush = new SolidBrush(DTSTools.GetReverseColor(parent.Parent.BackColor));
            Pen backroundColorPen = new Pen(backroundColorBrush, 1);   //环绕整个容器的线
            
            Brush brush;
            brush = new SolidBrush(this.tabBgColor);
            graphics.FillPath(brush, path);



            // The hover band is drawn only on unselected tabs. Its gradient runs vertically from
            // the top to roughly half the label's height and is painted into the lower half of
            // rect; for the Bottom style the band shifts down slightly.
            if (this.IsMouseOver && parent.SelectedPageIndex != PageIndex)
            {
                int x = this.Width/2;
                int y = this.Height / 2;
                float realY = rect.Y;
                if (parent.TabHeadStyle == HeadStyle.Bottom)
                {
                    y -= 2;
                    realY += 1.3f;
                }
                // When each channel of the foreground colour is below 20, a fixed ARGB colour
                // replaces the foreground as the gradient's end colour.
                if (tabFgColor.R < 20 && tabFgColor.G < 20 && tabFgColor.B < 20)
                {
                    brush = new LinearGradientBrush(new Point(x, 0), new Point(x, y), tabBgColor, Color.FromArgb(255, 255, 208));
                     
                }
                else
                {
                    brush = new LinearGradientBrush(new Point(x, 0), new Point(x, y), tabBgColor, tabFgColor);
                    
                }

                graphics.FillRectangle(brush, rect.X + 0f, realY + rect.Height / 2, rect.Width, rect.Height/2);
            }
            
            
            graphics.DrawPath(backroundColorPen, path);
            brush.Dispose();
            backroundColorBrush.Dispose();
            backroundColorPen.Dispose();
            path.Dispose();
            // The text is drawn last so it sits on top of the fill and outline, at the point
            // chosen for this style and selection.
            graphics.DrawString(this.Text, this.Font, new SolidBrush(tabFgColor), point);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Also detaches any context menu when disposing.
            if (disposing)
            {
                ContextMenuStrip = null;
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
