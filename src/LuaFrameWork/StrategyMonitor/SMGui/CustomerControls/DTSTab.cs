/*
 * An owner-drawn label that serves as one tab header inside a DTSTabControl parent, and every
 * handler relies on that parent being present. A click selects the tab: it updates the parent's
 * selected index and page, recolours all sibling tabs, brings the matching page forward, records
 * known trader entry panels on the dialog workspace, then hands the OnClick text to the
 * workspace's ExecuteLua. When the workspace enables popup tabs, a double click moves the page's
 * controls into a reusable PopupForm, sized by panel type, and shows it. OnPaint sizes the tab to
 * its text and draws a rounded shape when selected or a plain rectangle otherwise, with rotated
 * text for Left and Right heads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using LuaFrameWork.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{
	/// <summary>
	/// Hidden from the designer toolbox; tabs are built in code because the constructor needs a
	/// workspace guid.
	/// </summary>
	[ToolboxItem(false)]
	public class DTSTab : Label
	{
		/// <summary>
		/// Compared with the parent's SelectedIndex in SelectTab and passed to HideTabPages on
		/// double click; pageIndex separately picks the TabPages entry this tab shows.
		/// </summary>
		private int index;
        private HeadStyle tabHeadStyle;
        private int tabWidth;
        private int tabHeight;
        private int pageIndex;
        /// <summary>
        /// Read on double click: 0 and 3 show the popup owned by the main form, any other value
        /// shows it unowned, and only 1 and 3 make it TopMost.
        /// </summary>
        private int topMost;
        /// <summary>
        /// Text handed to the workspace's ExecuteLua by RunLua after every click.
        /// </summary>
        private string onClick;
        /// <summary>
        /// Created on the first double click and reused on later ones, so the popup keeps its state
        /// between openings.
        /// </summary>
        public PopupForm popupForm;
        /// <summary>
        /// Set to true whenever the popup is shown; nothing in this class sets it back to false.
        /// </summary>
        private bool popupFlag = false;
        /// <summary>
        /// Toggled by MouseEnter and MouseLeave; OnPaint draws the hover gradient only while this
        /// is true and the tab is not the selected one.
        /// </summary>
        private bool isMouseOver=false;
        /// <summary>
        /// Key for every BaseForm lookup (system data handler, XML part, dialog workspace).
        /// </summary>
        private string guid = string.Empty;
        private string vkKey = string.Empty;

        private bool displayTab = true;

        /// <summary>
        /// Both colours stay red until SelectTab copies the selected or normal colours from the
        /// parent.
        /// </summary>
        private Color tabBgColor = Color.Red;
        private Color tabFgColor = Color.Red;

        /// <summary>
        /// Only OnPaint takes this lock, so it serialises painting alone.
        /// </summary>
        private volatile object objLock = new object();

        /// <summary>
        /// 必须声明。
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Sets up custom painting, wires click and hover handlers, and adds double-click popup
		/// support when the workspace allows it.
		/// </summary>
		public DTSTab(string guid)
		{
            this.guid = guid;

            //自定义绘制
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //双缓冲
            // With UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaint below rather
            // than in the Label's own text rendering.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            //设置透明效果，

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // AutoSize is off because OnPaint sets Size itself from the measured text on every
            // paint.
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;

            this.Click += new System.EventHandler(this.DTSTab_Click);

            // The popup handler is attached once, here; a workspace whose PopupTab flag changes
            // later does not add or remove it.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetSingleXmlPart(guid).WorkSpacePart.PopupTab)
                {
                    this.MouseDoubleClick += new MouseEventHandler(DTSTab_MouseDoubleClick);
                }
            }

            // The tab body and text are painted from tabBgColor and tabFgColor in OnPaint, not
            // from these Label colours.
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.Transparent;

			InitializeComponent();

            // Hover handlers are attached after InitializeComponent; only enter and leave do
            // anything.
            this.MouseLeave += new EventHandler(DTSTab_MouseLeave);
            this.MouseEnter += new EventHandler(DTSTab_MouseEnter);
            this.MouseMove += new MouseEventHandler(DTSTab_MouseMove);
		}

        private void DTSTab_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Restores the arrow cursor and repaints so the hover gradient disappears.
        /// </summary>
        private void DTSTab_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.isMouseOver = false;
            this.Invalidate();
        }

        /// <summary>
        /// Hand cursor and a repaint so OnPaint draws the hover gradient on an unselected tab.
        /// </summary>
        private void DTSTab_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            this.isMouseOver = true;
            this.Invalidate();
        }

        /// <summary>
        /// Browsable(false) keeps these layout values out of the property grid.
        /// </summary>
        [Browsable(false)]
        public int TopMost
        {
            get { return topMost; }
            set { topMost = value;}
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
         
        /// <summary>
        /// The setter repaints, but OnPaint reads the parent's TabHeadStyle, not this field.
        /// </summary>
        [Browsable(false)]
        public HeadStyle TabHeadStyle
        {
            get { return tabHeadStyle; }
            set
            {
                tabHeadStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// TabWidth and TabHeight are only stored; OnPaint derives the real size from the text.
        /// </summary>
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

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value;}
        }

        /// <summary>
        /// Click flow: select the tab first so the parent's SelectedPageIndex is current, then
        /// register panels, then run the OnClick script.
        /// </summary>
        public void  DTSTab_Click(object sender, EventArgs e)
        {
            this.SelectTab();

            DTSTabControl tmpTC = this.Parent as DTSTabControl;
            DTSTabPage tmpTP = tmpTC.TabPages[pageIndex];
            // Scans the selected page's controls and stores each recognised trader entry panel on
            // the workspace; if a page holds two of the same type, the last one wins.
            foreach (Control ctrl in tmpTC.TabPages[pageIndex].Controls)
            {
                if (ctrl is WELROZOTraderEntryPanel1)
                {
                    BaseForm.GetDialogWorkSpace(this.guid).CurrentJSPTraderEntryPanel = ctrl;
                }
                if (ctrl is StandardTraderEntryPanel)
                {
                    BaseForm.GetDialogWorkSpace(this.guid).CurrentStandardTraderEntryPnl = ctrl;
                }

                if (ctrl is StandardTraderEntryPanelBS)
                {
                    BaseForm.GetDialogWorkSpace(this.guid).CurrentStandardTraderEntryPnlBS = ctrl;
                }
            }
            // Runs after the panels are registered, so the script sees this page's panels as
            // current.
            this.RunLua();
        }

        /// <summary>
        /// Does nothing when no dialog workspace exists for the guid; a null OnClick is passed
        /// through as is.
        /// </summary>
        public void RunLua()
        {
            if (BaseForm.GetDialogWorkSpace(this.guid) != null)
            {
                BaseForm.GetDialogWorkSpace(this.guid).ExecuteLua(this, onClick);
            }
        }

        public bool PopupFlag
        {
            get { return popupFlag; }
            set { popupFlag = value; }
        }

        /// <summary>
        /// Detaches the page's contents into a separate window: hides the tab pages, moves every
        /// control into the popup, sizes it, shows it and applies the TopMost mode.
        /// </summary>
        private void DTSTab_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DTSTabControl tmpTabControl = this.Parent as DTSTabControl;

            // Pages are hidden before their controls are moved out; ShowTab at the end redraws the
            // tab strip.
            tmpTabControl.HideTabPages(this.index);

            DTSTabPage tmpPage = tmpTabControl.TabPages[this.pageIndex];

            if (this.popupForm == null)
            {
                //实例化Form
                this.popupForm = new PopupForm(tmpPage, guid);
            }
			bool topTitleIsDivided=false;
			System.Drawing.Size sizeTmp=new Size();
			int titleHeight = SystemInformation.CaptionHeight;
            // Copying to an array first is needed because adding a control to the popup removes it
            // from the page's collection, which would break a loop over that collection.
            Control[] pageCtrls = new Control[tmpTabControl.TabPages[this.pageIndex].Controls.Count];
            tmpTabControl.TabPages[this.pageIndex].Controls.CopyTo(pageCtrls, 0);
            foreach (Control ctrl in pageCtrls)
            {
                this.popupForm.Controls.Add(ctrl);
                ctrl.BringToFront();

				// These checks are independent ifs, so the last recognised panel in the page
				// decides the size; WELROZOTraderEntryPanel1 and StandardTraderEntryPanel also
				// become the popup's TraderEntryPnl.
				if(ctrl is WELROZOTraderEntryPanel )
				{
					sizeTmp = new Size(500, 410);
					topTitleIsDivided = true;
				}
                if (ctrl is WELROZOTraderEntryPanel1)
                {
                    popupForm.TraderEntryPnl = ctrl;
                    sizeTmp = new Size(351, 300);
                    topTitleIsDivided = true;
                }
                if (ctrl is ObviTiaTraderEntryPanel)
                {
                    sizeTmp = new Size(380, 300);
                    topTitleIsDivided = true;
                }
                if (ctrl is CombinationTraderEntryPanel)
                {
                    sizeTmp = new Size(380, 300);
                    topTitleIsDivided = true;
                }
                if (ctrl is StandardTraderEntryPanel)
                {
                    popupForm.TraderEntryPnl = ctrl;
                    sizeTmp = new Size(351, 300);
                    topTitleIsDivided = true;
                }
            }
			// Any recognised panel gives a fixed size and a FixedDialog border; otherwise the form
			// is the page size plus one caption height, e.g. a 400x300 page with a 23 px caption
			// gives 400x323.
			if(topTitleIsDivided)
			{
				//不含顶部title-bar
				this.popupForm.Size = sizeTmp;
				this.popupForm.FormBorderStyle = FormBorderStyle.FixedDialog;
			}
			else
			{
				//含顶部title-bar
                this.popupForm.Size = new System.Drawing.Size(tmpPage.Size.Width, tmpPage.Size.Height + titleHeight);
			}
            this.popupForm.Text = this.Text;
            // Show is skipped when the popup is already visible, but size, title and TopMost are
            // still reapplied.
            if (!this.popupForm.Visible)
            {
                if (this.topMost == 0 || this.topMost == 3)
                {
                    this.popupForm.Show(BaseForm.GetSystemDataHandler(this.guid).MainFormInstance);
                    this.popupFlag = true;
                }else
                {
                    this.popupForm.Show();
                    this.popupFlag = true;
                }
            }
            // Same mapping as above: 1 and 3 keep the popup above other windows, and every other
            // value, including unknown ones, clears TopMost.
            switch(this.topMost)
            {
                case 0:
                    this.popupForm.TopMost = false;
                    break;
                case 1:
                    this.popupForm.TopMost = true;
                    break;
                case 2:
                    this.popupForm.TopMost = false;
                    break;
                case 3:
                    this.popupForm.TopMost = true;
                    break;
                default:
                    this.popupForm.TopMost = false;
                    break;
            }
            
            tmpTabControl.ShowTab();
        }
        public Color TabBgColor
        {
            set
            {
                tabBgColor = value;
            }
            get
            {
                return tabBgColor;
            }
        }

        public Color TabFgColor
        {
            set
            {
                tabFgColor = value;
            }
            get
            {
                return tabFgColor;
            }
        }
        /// <summary>
        /// Makes this tab the selected one and restyles the whole strip; shared by clicks and
        /// callable from outside.
        /// </summary>
        public void SelectTab()
        {
            DTSTabControl tmpTabControl = this.Parent as DTSTabControl;
            // True only when the selection actually changes; only then are the dropdowns on the
            // pages closed.
            bool isClickTab = false; 
            //取消其他标签的选中状态
            if (tmpTabControl.SelectedIndex != this.index)
            {
                isClickTab = true;
            }
            // Both index and pageIndex are written to the parent, since tabs and pages are matched
            // by pageIndex below.
            tmpTabControl.SelectedIndex = this.index;

            tmpTabControl.SelectedPageIndex = this.pageIndex;//选中的TabPage
            // Every tab whose pageIndex equals the selected page gets the selected colours and is
            // brought forward and focused; all others get the normal colours.
            foreach (DTSTab tmpTab in tmpTabControl.Tabs)
            {
                if (tmpTab.pageIndex == tmpTabControl.SelectedPageIndex)
                {
                    tmpTab.BringToFront();
                    tmpTab.Focus();

                    tmpTab.tabBgColor = tmpTabControl.SelectedBgColor;
                    tmpTab.tabFgColor = tmpTabControl.SelectedFgColor;
                }
                else
                {
                    tmpTab.tabBgColor = tmpTabControl.BgColor;
                    tmpTab.tabFgColor = tmpTabControl.FgColor;
                }
            }
            // Brings the selected page to the front; on a real change it also closes the tsdd of
            // each CustomerControlEvent on every page, not just the one being left.
            foreach (DTSTabPage tmpTabPage in tmpTabControl.TabPages)//获取
            {
                if (tmpTabPage.PageIndex == tmpTabControl.SelectedPageIndex)
                {
                    tmpTabPage.BringToFront();
                }
                if (isClickTab)
                {
                    foreach (Control ctl in tmpTabPage.Controls)
                    {
                        if (ctl is CustomerControlEvent)
                        {
                            ((CustomerControlEvent)ctl).tsdd.Close();
                        }
                    }
                }
            }
            // Asks the parent to redraw the strip now that colours have been reassigned.
            tmpTabControl.ShowTab();
        }

        public bool IsMouseOver
        {
            get
            {
                return this.isMouseOver;
            }
            set
            {
                this.isMouseOver = value;
            }
        }

        /// <summary>
        /// Draws the tab from the parent's TabHeadStyle: Top and Bottom lay out horizontally,
        /// anything else is treated as a vertical Left or Right head.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            object objLock = this.objLock;
            // Only OnPaint takes this lock, so overlapping paints of this tab run one at a time.
            lock (objLock)
            {
                GraphicsPath rendPath = new GraphicsPath();
                
                DTSTabControl tmpTabControl = this.Parent as DTSTabControl;
                
                //绘制横向顶部
                if (tmpTabControl.TabHeadStyle == HeadStyle.Top || tmpTabControl.TabHeadStyle == HeadStyle.Bottom)
                {
                    SizeF sizeF = pe.Graphics.MeasureString(this.Text, this.Font);
                    // The size follows the text, e.g. text measured at 60x14 makes a 70x22 tab;
                    // setting Size here can trigger another layout and paint.
                    this.Size = new System.Drawing.Size(System.Convert.ToInt32(sizeF.Width) + 10, System.Convert.ToInt32(sizeF.Height) + 8);

                    //前景色文字
                    Rectangle rect = new Rectangle(1, 4, this.Size.Width - 2, this.Size.Height);
                    //曲线半径
                    int curveRadius = 10;
                    // Text origin; a selected tab moves the text to Y=7.
                    Point point = new Point(5, 9);

                    //起始点X坐标
                    int startX = 1;
                    //起始点Y坐标
                    int startY = 1;

                    //选中标签情况下高度变化
                    int height = -1;

                    if (tmpTabControl.TabHeadStyle == HeadStyle.Top)
                    {
                        if (tmpTabControl.SelectedPageIndex == this.PageIndex)
                        {
                            // Selected Top tab: two arcs round the top corners (curveRadius is
                            // used as the arc's width and height, so the corner radius is 5), and
                            // straight sides close the bottom. startY serves as the right-hand
                            // inset.
                            rendPath.AddArc(startX, 0, curveRadius, curveRadius, 180F, 90F);
                            rendPath.AddLine(curveRadius + startX, 0, this.Size.Width - startY - curveRadius, 0);
                            rendPath.AddArc(this.Size.Width - startY - curveRadius, 0, curveRadius, curveRadius, 270F, 90F);
                            rendPath.AddLine(this.Size.Width - startY, curveRadius, this.Size.Width - startY, this.Size.Height);
                            rendPath.AddLine(this.Size.Width - startY, this.Size.Height, startX, this.Size.Height);
                            rendPath.AddLine(startX, this.Size.Height, startX, curveRadius);
                            rendPath.CloseFigure();
                            point.Y = 7;
                        }
                        else
                        {
                            rendPath.AddRectangle(rect);
                        }
                    }
                    else if (tmpTabControl.TabHeadStyle == HeadStyle.Bottom)
                    {
                        if (tmpTabControl.SelectedPageIndex == this.PageIndex)
                        {
                            // Selected Bottom tab: the mirror image, with the rounded corners at
                            // the bottom edge.
                            rendPath.AddLine(this.Size.Width - startY, 0, this.Size.Width - startY, this.Size.Height - curveRadius + height);
                            rendPath.AddArc(this.Size.Width - startY - curveRadius, this.Size.Height - curveRadius + height, curveRadius, curveRadius, 0F, 90F);
                            rendPath.AddLine(this.Size.Width - startY - curveRadius, this.Size.Height + height, curveRadius + startX, this.Size.Height + height);
                            rendPath.AddArc(startX, this.Size.Height - curveRadius + height, curveRadius + startX, curveRadius, 90F, 90F);
                            rendPath.AddLine(startX, this.Size.Height - curveRadius, startX, 0);
                            rendPath.AddLine(startX, 0, this.Size.Width - curveRadius - startY, 0);
                            rendPath.CloseFigure();
                            point.Y = 7;
                        }
                        else
                        {
                            // An unselected Bottom tab starts at y=0 and loses 4 px of height, so
                            // it sits against the pages above it.
                            point.Y = 5;
                            rect.Y = 0;
                            rect.Height = rect.Height - 4;
                            rendPath.AddRectangle(rect);
                        }
                    }
                    //平滑模式
                    Graphics graph = pe.Graphics;
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    // The border colour is derived from the tab control's parent background by
                    // DTSTools.GetReverseColor.
                    SolidBrush forePen = new SolidBrush(DTSTools.GetReverseColor(tmpTabControl.Parent.BackColor));
                    Pen borderPen = new Pen(forePen, 1);
                    Brush brush = new SolidBrush(tabBgColor);
                    graph.FillPath(brush, rendPath);
                    brush.Dispose();

                    // Hover effect on an unselected tab: a vertical gradient over the lower half
                    // of the rectangle.
                    if (isMouseOver && tmpTabControl.SelectedPageIndex!=PageIndex)
                    {
                        
                        int x = this.Width / 2;
                        int y = this.Height / 2;
                        float aa = rect.Y;
                        if(tmpTabControl.TabHeadStyle==HeadStyle.Bottom)
                        {
                            y -= 2;
                            aa += 1.3F;
                        }
                        // When the foreground is near black (every channel under 20), the gradient
                        // ends in a fixed pale colour instead of the foreground.
                        if (tabFgColor.R < 20 && tabFgColor.G < 20 && tabFgColor.B < 20)
                        {
                            //渐变画刷
                            brush = new LinearGradientBrush(new Point(x, 0), new Point(x, y), tabBgColor, Color.FromArgb(255, 255, 208));
                        }
                        else
                        {
                            //渐变画刷
                            brush = new LinearGradientBrush(new Point(x, 0), new Point(x, y), tabBgColor, tabFgColor);
                        }
                        // Starts at rect.Y plus half the height (1.3 px lower for Bottom heads)
                        // and fills the lower half.
                        graph.FillRectangle(brush, rect.X, aa + rect.Height / 2, rect.Width, rect.Height / 2);
                    }

                    graph.DrawPath(borderPen, rendPath);
                    brush.Dispose();
                    forePen.Dispose();
                    borderPen.Dispose();
                    rendPath.Dispose();

                    // The text is drawn last, over the fill and the border, in tabFgColor.
                    SolidBrush nameBrush = new SolidBrush(tabFgColor);
                    graph.DrawString(this.Text, this.Font, nameBrush, point);
                    nameBrush.Dispose();
                }
                else
                {
                    SizeF sizeF = pe.Graphics.MeasureString(this.Text, this.Font);
                    // Vertical heads swap the measured dimensions: width comes from text height +
                    // 8 and height from text width + 10, e.g. 60x14 text gives a 22x70 tab.
                    this.Size = new System.Drawing.Size(System.Convert.ToInt32(sizeF.Height) + 8, System.Convert.ToInt32(sizeF.Width) + 10);

                    //垂直列表参数设置
                    //前景色文字
                    RectangleF rect = new RectangleF(1F, 1F, this.Size.Width - 4, this.Size.Height);
                    int curveRadius = 10;
                    // Text origin before rotation; a selected tab moves it to X=7.
                    Point point = new Point(9, 5);
                    //起始点X坐标
                    int startX = 1;
                    //起始点Y坐标
                    int startY = 1;
                    if (tmpTabControl.TabHeadStyle == HeadStyle.Left)
                    {
                        if (tmpTabControl.SelectedPageIndex == this.PageIndex)
                        {
                            // Selected Left tab: rounded corners on the left side, with a straight
                            // right edge that joins the page.
                            rendPath.AddArc(0, startY, curveRadius, curveRadius, 180F, 90F);
                            rendPath.AddLine(curveRadius, startY, this.Size.Width - curveRadius, startY);

                            rendPath.AddLine(this.Size.Width, startY, this.Size.Width, this.Size.Height - startX);
                            rendPath.AddLine(this.Size.Width, this.Size.Height - startX, curveRadius, this.Size.Height - startX);

                            rendPath.AddArc(0, this.Size.Height - curveRadius - startX, curveRadius, curveRadius, 90F, 90F);
                            rendPath.AddLine(0, curveRadius + startY, 0, this.Size.Height - curveRadius - startX);

                            rendPath.CloseFigure();
                            point.X = 7;
                        }
                        else
                        {
                            // An unselected Left tab is shifted 3 px right and shortened by 2 px.
                            rect.X = 3.0F;
                            rect.Height = rect.Height - 2.0F;
                            rendPath.AddRectangle(rect);
                        }
                    }
                    else if (tmpTabControl.TabHeadStyle == HeadStyle.Right)
                    {
                        if (tmpTabControl.SelectedPageIndex == this.pageIndex)
                        {
                            // Selected Right tab: the mirror image, with the rounded corners on
                            // the right side.
                            rendPath.AddLine(0, startY, this.Size.Width - curveRadius, startY);
                            rendPath.AddArc(this.Size.Width - curveRadius, startY, curveRadius, curveRadius, 270F, 90F);

                            rendPath.AddLine(this.Size.Width, curveRadius + startY, this.Size.Width, this.Size.Height - curveRadius - startX);
                            rendPath.AddArc(this.Size.Width - curveRadius, this.Size.Height - curveRadius - startX, curveRadius, curveRadius, 0F, 90F);

                            rendPath.AddLine(this.Size.Width - curveRadius, this.Size.Height - startX, 0, this.Size.Height - startX);
                            rendPath.AddLine(0, this.Size.Height - startX, 0, startY);
                            rendPath.CloseFigure();
                            point.X = 7;
                        }
                        else
                        {
                            // An unselected Right tab starts at x=0 and gets its own text offset.
                            point.X = 5;
                            point.Y = 2;
                            rect.X = 0.0F;
                            rect.Height = rect.Height - 2.0F;
                            rendPath.AddRectangle(rect);
                        }
                    }

                    //平滑模式 
                    Graphics graph = pe.Graphics;
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    //准备画刷
                    SolidBrush forePen = new SolidBrush(DTSTools.GetReverseColor(tmpTabControl.Parent.BackColor));
                    Pen borderPen = new Pen(forePen, 1);
                    Brush brush = new SolidBrush(tabBgColor);
                    graph.FillPath(brush, rendPath);
                    brush.Dispose();

                    // Vertical hover effect: a horizontal gradient over the right half of the
                    // rectangle, nudged for Right heads.
                    if (isMouseOver && tmpTabControl.SelectedPageIndex!=PageIndex)
                    {
                        int x = this.Width/2;
                        int y = this.Height/2;
                        float aa = rect.X;
                        if (tmpTabControl.TabHeadStyle == HeadStyle.Right)
                        {
                            x -= 2;
                            aa += 1.3F;
                        }
                        if (tabFgColor.R < 20 && tabFgColor.G < 20 && tabFgColor.B < 20)
                        {
                            brush = new LinearGradientBrush(new Point(0, y), new Point(x, y), tabBgColor, Color.FromArgb(255, 255, 208));
                        }
                        else
                        {
                            brush = new LinearGradientBrush(new Point(0, y), new Point(x, y), tabBgColor, tabFgColor);
                        }
                        graph.FillRectangle(brush, aa + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height);
                    }
                    graph.DrawPath(borderPen, rendPath);
                    brush.Dispose();
                    forePen.Dispose();
                    borderPen.Dispose();
                    rendPath.Dispose();

                    SolidBrush nameBrush = new SolidBrush(tabFgColor);
                    RectangleF recF = new RectangleF(0, 0, sizeF.Width, sizeF.Height);
                    // After the 90° rotation the x axis points down and the y axis points left, so
                    // the rectangle is moved to negative Y. E.g. point (9,5) with 60x14 text
                    // places it at (9,-19), which lands on screen at x 5..19, y 9..69, with the
                    // text reading downward.
                    recF.Offset(point.X, -recF.Height - point.Y);//两个参数:横与纵
                    graph.RotateTransform(90F);//注意这里旋转了90度
                    graph.DrawString(this.Text, this.Font, nameBrush, recF);
                    // Resets the rotation so later drawing on this Graphics is not rotated.
                    graph.ResetTransform();//必须
                    nameBrush.Dispose();
                }
            }
        }

        
		/// <summary>
		/// Disposes the components container when disposing is true, then always lets the Label
		/// base release its resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				
			}
			finally
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
		}

		/// <summary>
		/// Called from the constructor to create the empty container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
