/*
 * Draws a chart of candles, histogram bars and lines for one layout inside a Windows Forms
 * container control. The constructor reads the Lay settings into pens, brushes and series
 * descriptions, then fills a DataTable and a parallel list of time keys from a CSV file in the
 * startup folder. Drawing is shown in the window firstVisibleRecord..lastVisibleRecord (1-based,
 * inclusive), and setVisibleExtremeValue turns that window into the vertical range used by all
 * drawing. Mouse and arrow-key input on one chart is passed to every sibling DTSGraph under the
 * same parent. Changes set a shared flag that a 50 ms timer turns into a DrawGraph call on the UI
 * thread. WndProc makes the control's edges act as resize handles.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using System.Threading;

using System.Runtime.InteropServices;
using System.Timers;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 绘制k线图控件
    /// </summary>
    public class DTSGraph : ContainerControl
    {
        /// <summary>
        /// The order matters: lay and sub must be set before initFromXml reads them, and
        /// initFromXml must run before loadChartFromCSV, because loading needs timekeyField, the
        /// DataTable columns and the series fields that initFromXml sets up.
        /// </summary>
        public DTSGraph(Lay lay, Sub sub)
        {
            this.lay = lay;
            this.sub = sub;

            InitializeComponent();

            initFromXml();

            loadChartFromCSV(1);

            this.MouseMove += new MouseEventHandler(PicGraph_MouseMove);            
            this.MouseDoubleClick += new MouseEventHandler(PicGraph_MouseDoubleClick);
            this.Resize += new EventHandler(PicGraph_Resize);
            this.Paint += new PaintEventHandler(PicGraph_Paint);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(PicGraph_PreviewKeyDown);
            this.MouseDown += new MouseEventHandler(PicGraph_MouseDown);

            // A System.Timers.Timer raises Elapsed on a thread-pool thread, so timer_Elapsed only
            // marshals the redraw. Adding the timer to components means Dispose(true) also
            // disposes it.
            System.Timers.Timer t = new System.Timers.Timer(50);
            t.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            t.AutoReset = true;
            components.Add(t);
            t.Enabled = true;
        }

        #region 组件
        /// <summary>
        /// Holds the timer created in the constructor, so disposing the container stops redraw
        /// polling.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the container and the timer it holds. This happens only on explicit disposal,
        /// not on finalization.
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
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region 三方DLL
        /// <summary>
        /// Height in pixels of the strip under the plot that holds the x-axis line, ticks and time
        /// labels. Every vertical mapping ends at Height - PIXSPACE_BOTTOM.
        /// </summary>
        public const int PIXSPACE_BOTTOM = 25;
        /// <summary>
        /// Upper limit for axisSpace in ZoomIn. Zooming in stops once each record is 50 pixels
        /// wide.
        /// </summary>
        private const int HS_DRAW = 50;
        /// <summary>
        /// Rounding unit for the step chosen in gridScale. Steps are floored to a multiple of this
        /// value.
        /// </summary>
        private double m_fTick = 0.01;

        /// <summary>
        /// Used by PicGraph_MouseDown to turn a left click into a system move of the control.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        /// <summary>
        /// ReleaseCapture and SendMessage are the user32 entry points used to start that system
        /// move.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Non-client hit-test result codes. WndProc returns HT_BOTTOMRIGHT, HT_RIGHT, HT_BOTTOM,
        /// HT_LEFT and HT_TOP from this set.
        /// </summary>
        private const int HT_ERROR = -2;
        private const int HT_TRANSPARENT = -1;
        private const int HT_NOWHERE = 0;
        private const int HT_CLIENT = 1;
        private const int HT_CAPTION = 2;
        private const int HT_SYSMENU = 3;
        private const int HT_GROWBOX = 4;
        private const int HT_SIZE = 4;
        private const int HT_MENU = 5;
        private const int HT_HSCROLL = 6;
        private const int HT_VSCROLL = 7;
        private const int HT_MINBUTTON = 8;
        private const int HT_MAXBUTTON = 9;
        private const int HT_LEFT = 10;
        private const int HT_RIGHT = 11;
        private const int HT_TOP = 12;
        private const int HT_TOPLEFT = 13;
        private const int HT_TOPRIGHT = 14;
        private const int HT_BOTTOM = 15;
        private const int HT_BOTTOMLEFT = 16;
        private const int HT_BOTTOMRIGHT = 17;
        private const int HT_BORDER = 18;
        private const int HT_REDUCE = 8;
        private const int HT_ZOOM = 9;
        private const int HT_SIZEFIRST = 10;
        private const int HT_SIZELAST = 17;

        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        #endregion

        //xml合并文件
        private Lay lay;

        public Lay Lay
        {
            get { return lay; }
            set { lay = value; }
        }
        private Sub sub;
        public Sub Sub
        {
            get { return sub; }
            set { sub = value; }
        }
        //item类型
        private string timekeyField;
        
        //横轴时间序列
        private List<string> timeKeyList = new List<string>();
        
        public List<string> TimeKeyList
        {
            get { return timeKeyList; }
            set { timeKeyList = value; }
        }
        /// <summary>
        /// One column per lay.Condition entry, named after the condition. Row i holds the values
        /// for timeKeyList[i], so the two collections must stay the same length and order.
        /// </summary>
        private System.Data.DataTable dtAllMsg = new System.Data.DataTable();
                
        //十字光标开关
        private bool showCrossHair; //显示十字线

        /// <summary>
        /// When true, DrawCrossHair draws the reticle and tips. Double-click toggles it for every
        /// sibling chart at once.
        /// </summary>
        public bool ShowCrossHair
        {
            get { return showCrossHair; }
            set { showCrossHair = value; }
        }
        
        /// <summary>
        /// At most one candle series exists; initFromXml keeps the last candle shape it meets.
        /// Histograms and lines can be many, and each is read from one DataTable column.
        /// </summary>
        private CandleSeries candleSeries;
        private List<HistogramSeries> historamSeriesList = new List<HistogramSeries>();
        private List<LineSeries> lineSeriesList = new List<LineSeries>();
        
        private int axisSpace;
        /// <summary>
        /// Pixel width of one record slot on the x axis. Zoom changes it by one pixel within
        /// 1..HS_DRAW. Every x position and GetMaxVisibleRecord divide or multiply by it, so it
        /// must never be zero.
        /// </summary>
        public int AxisSpace
        {
            get { return axisSpace; }
            set { axisSpace = value; }
        }

        /// <summary>
        /// Counts the whole record slots that fit in the plot width. For example, width 600 with 50
        /// px on each side and AxisSpace 10 gives 500 / 10 = 50 records. Integer division drops a
        /// partial slot.
        /// </summary>
        public int GetMaxVisibleRecord()
        {
            int max = GetWorkSpaceX() / AxisSpace;
            return max;
        }

        /// <summary>
        /// Vertical range of the visible window, set by setVisibleExtremeValue. Drawing maps a
        /// value v to y = (maxValue - v) / (maxValue - minValue) * plotHeight + titleHeight.
        /// </summary>
        private double maxValue;
        private double minValue;

        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        //日期格式类别
        private int currentDateType = -1;

        /// <summary>
        /// Chooses how GetCalenderFormatTimeKey shortens a time key; it is copied from
        /// lay.CurrentDataType. 1 shows the year, 2 year/month, 3 or 4 month/day, and any other
        /// value hour:minute.
        /// </summary>
        public int CurrentDateType
        {
            get { return currentDateType; }
            set { currentDateType = value; }
        }
        //左右轴范围
        private int leftPixSpace;

        /// <summary>
        /// Returns 0 when the left scale is hidden, so layout math can use this getter without
        /// checking visibility. initFromXml also stores 0 in the field in that case, so code that
        /// reads the field directly agrees.
        /// </summary>
        public int LeftPixSpace
        {
            get 
            {
                if (!showLeftScale)
                {
                    return 0;
                }
                else
                {
                    return leftPixSpace;
                }                
            }
            set { leftPixSpace = value; }
        }

        private int rightPixSpace;

        /// <summary>
        /// Same rule as LeftPixSpace: the right margin counts only while the right scale is shown.
        /// </summary>
        public int RightPixSpace
        {
            get 
            {
                if (!ShowRightScale)
                {
                    return 0;
                }
                else
                {
                    return rightPixSpace; 
                }                
            }
            set { rightPixSpace = value; }
        }

        //左右轴区域显示开关
        private bool showRightScale;

        public bool ShowRightScale
        {
            get { return showRightScale; }
            set { showRightScale = value; }
        }
        private bool showLeftScale;

        public bool ShowLeftScale
        {
            get { return showLeftScale; }
            set { showLeftScale = value; }
        }

        public enum LineType
        {
            Dash = 0,
            Solid = 1
        }
        
        //可见区域最左边记录数
        private int firstVisibleRecord;

        /// <summary>
        /// 1-based number of the leftmost visible record. The row index is firstVisibleRecord - 1.
        /// </summary>
        public int FirstVisibleRecord
        {
            get { return firstVisibleRecord; }
            set { firstVisibleRecord = value; }
        }

        //可见区域最右边记录数
        private int lastVisibleRecord;

        /// <summary>
        /// 1-based number of the rightmost visible record, inclusive. With no data it is 0, so
        /// loops from firstVisibleRecord - 1 to lastVisibleRecord do nothing.
        /// </summary>
        public int LastVisibleRecord
        {
            get { return lastVisibleRecord; }
            set { lastVisibleRecord = value; }
        }

        //标题区域高度
        private float titleHeight;

        /// <summary>
        /// Height of the title band above the plot: 1.5 times the height of a space in the title
        /// font. It offsets every y coordinate and is subtracted in GetWorkSpaceY.
        /// </summary>
        public float TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }
        //强制画图标志
        private bool  fourceDraw_Flag;

        /// <summary>
        /// Redraw request flag. Input handlers and scroll/zoom set it; timer_Elapsed clears it and
        /// queues DrawGraph. Several requests within one 50 ms tick produce one redraw.
        /// </summary>
        public bool FourceDraw_Flag
        {
            get { return fourceDraw_Flag; }
            set { fourceDraw_Flag = value; }
        }
        /// <summary>
        /// Text shown in parentheses after the layout name in DrawTitle. When it is null or empty,
        /// nothing is drawn for it.
        /// </summary>
        private string currentInterval;

        public string CurrentInterval
        {
            get { return currentInterval; }
            set { currentInterval = value; }
        }
        //热键
        private string vkKey_ChangeGraph;
        
        /// <summary>
        /// For WM_NCHITTEST it reports resize edges: a 6 px bottom-right corner, then 4 px right,
        /// bottom, left and top bands. Other points go to the base handler. The corner is checked
        /// first so that it wins over the right and bottom bands.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x84)//0x84--NCHITTEST
            {
                int x, y;
                Point location;
                IntPtr l = m.LParam;
                // The low word is cast to short so a negative screen x keeps its sign. The high
                // word gives y.
                x = (short)(l.ToInt32() & 0xffff);
                y = (m.LParam.ToInt32() >> 16);
                // this.Left, Top, Width and Height are in the parent's client coordinates, so the
                // screen point is converted to that space first. Without a parent the raw screen
                // point is compared.
                if (this.Parent != null)
                {
                    location = this.Parent.PointToClient(new Point(x, y));
                }
                else
                {
                    location = new Point(x, y);
                }
                // Example: Left 100, Width 200, Top 50, Height 150 in parent coordinates. A point
                // at (297, 196) is ≥ 294 and ≥ 194, so it returns HT_BOTTOMRIGHT.
                if (location.X >= this.Left + this.Width - 6 &&
                    location.Y >= this.Top + this.Height - 6
                    )//判断点击是否在窗口右下角
                    m.Result = new IntPtr(HT_BOTTOMRIGHT);
                else
                {
                    if (location.X >= this.Left + this.Width - 4)
                        m.Result = new IntPtr(HT_RIGHT);//指定右内边距 4，可以自己修改
                    else
                    {
                        if (location.Y >= this.Top + this.Height - 4)
                            m.Result = new IntPtr(HT_BOTTOM);//指定下内边距 4，可以自己修改
                        else
                        {
                            if (location.X <= this.Left + 4)
                                m.Result = new IntPtr(HT_LEFT);//指定左内边距 4，可以自己修改
                            else
                            {
                                if (location.Y <= this.Top + 4)
                                    m.Result = new IntPtr(HT_TOP);
                                else
                                    base.WndProc(ref m);
                            }
                        }
                    }
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        #region 控件资源

        private Pen reticleLine_Pen;
        private Brush xtip_Brush;
        private Brush xtipFont_Brush;
        private Brush leftyTip_Brush;
        private Brush leftyTipFont_Brush;
        private Brush rightyTip_Brush;
        private Brush rightyTipFont_Brush;
        private Pen layBorder_Pen;
        private Brush layFont_Pen;
        private Pen coordinateX_Pen;
        private Brush coordinateXFont_Brush;
        private Pen leftY_Pen;
        private Pen leftGrid_Pen;
        private Brush leftYFont_Brush;
        private Pen rightY_Pen;
        private Pen rightGrid_Pen;
        private Brush rightYFont_Brush;
        
        #endregion

        #region 事件处理
        
        /// <summary>
        /// A single left click releases mouse capture and sends WM_SYSCOMMAND with SC_MOVE + 2, so
        /// the system moves the control with the mouse. Focus is taken on every click so that
        /// PreviewKeyDown receives the arrow keys.
        /// </summary>
        private void PicGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + 2, 0);
            }
            this.Focus();
        }

        /// <summary>
        /// Redraws through DrawGraph, which paints into its own buffered graphics instead of
        /// e.Graphics.
        /// </summary>
        private void PicGraph_Paint(object sender, PaintEventArgs e)
        {
            DrawGraph();

        }

        /// <summary>
        /// While the crosshair is on, every DTSGraph sharing this parent, including this one,
        /// recomputes the record under the mouse from the global cursor position and asks for a
        /// redraw. Linked charts therefore track the same pointer. The control must have a parent.
        /// </summary>
        private void PicGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (showCrossHair)
            {
                foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                {
                    DTSGraph ctrInterface = ctr as DTSGraph;
                    if (ctrInterface != null)
                    {
                        ctrInterface.crossOverRecord = ctrInterface.GetCrossOverRecord();

                        ctrInterface.FourceDraw_Flag = true;

                    }
                }
            }            
        }

        /// <summary>
        /// Toggles the crosshair on this chart, then copies the new state to every sibling
        /// DTSGraph. All linked charts switch on or off together, with their record under the
        /// cursor refreshed.
        /// </summary>
        private void PicGraph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                showCrossHair = !showCrossHair;                
                foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                {
                    DTSGraph ctrInterface = ctr as DTSGraph;
                    if (ctrInterface != null)
                    {
                        ctrInterface.ShowCrossHair = showCrossHair;
                        ctrInterface.crossOverRecord = ctrInterface.GetCrossOverRecord();
                        ctrInterface.FourceDraw_Flag = true;
                    }
                }
            }
        }

        /// <summary>
        /// A new width changes how many records fit. The window is reset to the newest records, the
        /// range is recomputed and the chart is redrawn at once on the UI thread.
        /// </summary>
        private void PicGraph_Resize(object sender, EventArgs e)
        {
            InitVisibleRecord();
            setVisibleExtremeValue();
            DrawGraph();
        }
        /// <summary>
        /// Arrow keys act on every DTSGraph under the same parent. Left and Right scroll one
        /// record; Up widens each slot (ZoomIn) and Down narrows it (ZoomOut). Each chart limits
        /// the change to its own data.
        /// </summary>
        private void PicGraph_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //处理方向键事件
            switch (e.KeyData)
            {
                case System.Windows.Forms.Keys.Left:
                    foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                    {
                        DTSGraph ctrInterface = ctr as DTSGraph;
                        if (ctrInterface != null)
                        {
                            ctrInterface.ScrollLeft(1);
                        }
                    }
                    break;
                case System.Windows.Forms.Keys.Right:
                    foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                    {
                        DTSGraph ctrInterface = ctr as DTSGraph;
                        if (ctrInterface != null)
                        {
                            ctrInterface.ScrollRight(1);
                        }
                    }
                    break;
                case System.Windows.Forms.Keys.Up:
                    foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                    {
                        DTSGraph ctrInterface = ctr as DTSGraph;
                        if (ctrInterface != null)
                        {
                            ctrInterface.ZoomIn(1);
                        }
                    }
                    break;
                case System.Windows.Forms.Keys.Down:
                    foreach (System.Windows.Forms.Control ctr in this.Parent.Controls)
                    {
                        DTSGraph ctrInterface = ctr as DTSGraph;
                        if (ctrInterface != null)
                        {
                            ctrInterface.ZoomOut(1);
                        }
                    }
                    break;
                
                default:
                    break;
            }            

            this.Focus();
        }
        /// <summary>
        /// Runs on a thread-pool thread. It does nothing unless a redraw was requested. The handle
        /// check is needed because BeginInvoke requires a created window handle, and it avoids
        /// posting to a disposed control.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (fourceDraw_Flag)
            {
                fourceDraw_Flag = false;
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new DrawDelegate(DrawGraph));
                }
            }
        }
        private delegate void DrawDelegate();

        #endregion

        #region 自定义方法
        #region 控件与工具条通信
        /// <summary>
        /// 获取要切换类别的热键
        /// </summary>
        public void GetChangeGraphKey()
        {
            // Copies the hotkey from the Sub action when one is present. Otherwise
            // vkKey_ChangeGraph keeps its previous value.
            if (sub != null && sub.SubAction!=null)
            {
                vkKey_ChangeGraph = sub.SubAction.VkKey;
            }
        }
        #endregion
       
        #region 算法部件
        
        /// <summary>
        /// Gives the cursor position in client coordinates, clamped to the plot. y is kept at or
        /// above the x-axis strip, and x is kept inside the left and right scales only when those
        /// scales are shown. Example: Height 300 gives y ≤ 275.
        /// </summary>
        public Point GetCrossHairPoint()
        {
            int x, y;

            Point point = PointToClient(Control.MousePosition);
            x = point.X;
            y = PointToClient(Control.MousePosition).Y;

            if (y > this.Height - PIXSPACE_BOTTOM)
            {
                y = this.Height - PIXSPACE_BOTTOM;
            }

            if (showLeftScale && x < leftPixSpace)
            {
                x = leftPixSpace;
            }

            if (showRightScale && x > this.Width - rightPixSpace)
            {
                x = this.Width - rightPixSpace;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Zero-based row index under the crosshair. It can fall outside the visible window, and
        /// DrawCrossHair then draws no tips.
        /// </summary>
        private int crossOverRecord;

        public int CrossOverRecord
        {
            get { return crossOverRecord; }
            set { crossOverRecord = value; }
        }

        /// <summary>
        /// Maps the crosshair x to a row index. Slot i spans LeftPixSpace + (i - first + 1) *
        /// AxisSpace ± AxisSpace/2, matching DrawSeries. Example: LeftPixSpace 50, AxisSpace 10,
        /// first 1, x 95 → 45 / 10 = 4, + 1 - 1 = index 4.
        /// </summary>
        public int GetCrossOverRecord()
        {
            return (GetCrossHairPoint().X - LeftPixSpace) / AxisSpace + firstVisibleRecord - 1;
        }
        /// <summary>
        /// Builds all drawing state from lay: colours, axis margins, pens and brushes, the series
        /// list, the date format, the DataTable columns and the title height. It must run before
        /// any data is loaded or drawn.
        /// </summary>
        private void initFromXml()//初始化控件样式,图标类型及数据和坐标轴
        {
            bool tag = true;
            //十字线
            GetChangeGraphKey();
           
            //控件样式
            Graph graph = lay.Graph;
            currentInterval = lay.CurrentInterval;

            BackColor = lay.BgColor;

            // The initial slot width comes from the x-axis pixel spacing in the layout.
            axisSpace = graph.CoordinateX.PixSpace;


            // A visible y axis reserves AxisSpace * 10 pixels. For example, AxisSpace 5 gives a 50
            // px margin. A missing or hidden axis reserves nothing, and its pens and brushes stay
            // null.
            if (graph.CoordinateLeftY !=null &&  graph.CoordinateLeftY.Visible)
            {
                showLeftScale = true;
                leftPixSpace = graph.CoordinateLeftY.AxisSpace*10;
            }
            else
            {
                showLeftScale = false;
                leftPixSpace = 0;
            }

            if (graph.CoordinateRightY!=null &&  graph.CoordinateRightY.Visible)
            {
                showRightScale = true;
                rightPixSpace = graph.CoordinateRightY.AxisSpace*10;
            }
            else
            {
                showRightScale = false;
                rightPixSpace =0;
            }

            // XFieldIndex holds a condition index, optionally followed by ';' and more text. Only
            // the first part is used: that condition's Name becomes the time-key column written by
            // loadChartFromCSV.
            if (graph.XFieldIndex != null && graph.XFieldIndex.Length > 0)
            {
                if (graph.XFieldIndex.IndexOf(';') != -1)
                {
                    timekeyField = lay.Condition[Convert.ToInt32(graph.XFieldIndex.Split(';')[0])].Name;

                }
                else
                {
                    timekeyField = lay.Condition[Convert.ToInt32(graph.XFieldIndex)].Name;
                }
            }                
                //color
            reticleLine_Pen = new Pen(new SolidBrush(lay.Graph.ReticleColor), 1);
            xtip_Brush = new SolidBrush(lay.Graph.CoordinateX.ReticleTip.TipColor);
            // The x tip text takes the left axis font colour when a left axis is defined, even when
            // the left scale is hidden. Otherwise it takes the x tip font colour.
            xtipFont_Brush = new SolidBrush(lay.Graph.CoordinateLeftY != null ? lay.Graph.CoordinateLeftY.Font.Color : lay.Graph.CoordinateX.ReticleTip.TipFont.Color);//x和左Y一致

            // Grid line types 0..4 map to solid, dash, dot, dash-dot and dash-dot-dot. Any other
            // value leaves the pen's default style.
            if (ShowLeftScale)
            {
                leftyTip_Brush = new SolidBrush(lay.Graph.CoordinateLeftY.ReticleTip.TipColor);
                leftyTipFont_Brush = new SolidBrush(lay.Graph.CoordinateLeftY.ReticleTip.TipFont.Color);
                leftYFont_Brush = new SolidBrush(lay.Graph.CoordinateLeftY.Font.Color);
                leftY_Pen = new Pen(new SolidBrush(lay.Graph.CoordinateLeftY.Color), 1);
                if (lay.Graph.CoordinateLeftY.Grid != null)
                {
                    leftGrid_Pen = new Pen(Color.FromArgb(lay.Graph.CoordinateLeftY.Grid.Alpha, lay.Graph.CoordinateLeftY.Grid.LineColor), lay.Graph.CoordinateLeftY.Grid.LineWidth);
                    // The grid pen colour takes the configured alpha, so the grid can be drawn
                    // translucent over the series.
                    switch (lay.Graph.CoordinateLeftY.Grid.LineType)
                    {
                        case 0: leftGrid_Pen.DashStyle = DashStyle.Solid;
                            break;
                        case 1: leftGrid_Pen.DashStyle = DashStyle.Dash;
                            break;
                        case 2: leftGrid_Pen.DashStyle = DashStyle.Dot;
                            break;
                        case 3: leftGrid_Pen.DashStyle = DashStyle.DashDot;
                            break;
                        case 4: leftGrid_Pen.DashStyle = DashStyle.DashDotDot;
                            break;
                        default:
                            break;
                    }
                }
            }

            if (ShowRightScale)
            {
                rightyTip_Brush = new SolidBrush(lay.Graph.CoordinateRightY.ReticleTip.TipColor);
                rightyTipFont_Brush = new SolidBrush(lay.Graph.CoordinateRightY.ReticleTip.TipFont.Color);
                rightYFont_Brush = new SolidBrush(lay.Graph.CoordinateRightY.Font.Color);
                rightY_Pen = new Pen(new SolidBrush(lay.Graph.CoordinateRightY.Color), 1);
                if (lay.Graph.CoordinateRightY.Grid != null)
                {
                    rightGrid_Pen = new Pen(Color.FromArgb(lay.Graph.CoordinateRightY.Grid.Alpha, lay.Graph.CoordinateRightY.Grid.LineColor), lay.Graph.CoordinateRightY.Grid.LineWidth);
                    switch (lay.Graph.CoordinateRightY.Grid.LineType)
                    {
                        case 0: rightGrid_Pen.DashStyle = DashStyle.Solid;
                            break;
                        case 1: rightGrid_Pen.DashStyle = DashStyle.Dash;
                            break;
                        case 2: rightGrid_Pen.DashStyle = DashStyle.Dot;
                            break;
                        case 3: rightGrid_Pen.DashStyle = DashStyle.DashDot;
                            break;
                        case 4: rightGrid_Pen.DashStyle = DashStyle.DashDotDot;
                            break;
                        default:
                            break;
                    }
                }
            }
            coordinateXFont_Brush = new SolidBrush(lay.Graph.CoordinateX.Font.Color);
            layFont_Pen = new SolidBrush(lay.DrawTxtfont.Color);
            coordinateX_Pen = new Pen(new SolidBrush(lay.Graph.CoordinateX.Color), 1);

            // Border pen is 2 px wide. Type 0 is solid and 1 is dashed; other values keep the
            // default. When the border is hidden the pen stays null, and DrawLayBorder checks the
            // same flag.
            if (lay.Border.IsDisplay)
            {
                layBorder_Pen = new Pen(lay.Border.Color, 2);
                switch (lay.Border.LineType)
                {
                    case 0: layBorder_Pen.DashStyle = DashStyle.Solid;
                        break;
                    case 1: layBorder_Pen.DashStyle = DashStyle.Dash;
                        break;
                    default:
                        break;
                }

            }
            //初始化graph series
            candleSeries = null;
            lineSeriesList = new List<LineSeries>();
            historamSeriesList = new List<HistogramSeries>();
            // Every shape takes its colours from DrawShapeElement and its data column from
            // DrawPointIndex. Each DrawPointIndex value's first ';' part is an index into
            // lay.Condition, whose Name is the DataTable column.
            foreach (Shape shape in graph.Shape)
            {
                switch (shape.ShapeType)
                {
                    case (int)Sub.ShapeType.line:
                        LineSeries lineSeries = new LineSeries();
                        lineSeries.LinePen = new Pen(shape.DrawShapeElement[0].LineColor, shape.DrawShapeElement[0].LineWidth);
                        // For lines and candle wicks, LineType false means solid and true means
                        // dashed; tag is always true.
                        bool linetype = shape.DrawShapeElement[0].LineType;
                        if (linetype == false)
                        {
                            lineSeries.LinePen.DashStyle = DashStyle.Solid;
                        }
                        else if (linetype==tag)
                        {
                            lineSeries.LinePen.DashStyle = DashStyle.Dash;
                        }
                        
                        DrawPointIndex dpIndex = shape.DrawPointIndex[0];
                        string field = lay.Condition[Convert.ToInt32(dpIndex.Value.Split(';')[0])].Name;

                        lineSeries.Field = field;
                        lineSeriesList.Add(lineSeries);
                        break;
                    // A histogram uses only a fill brush from element 0 and the first point index.
                    case (int)Sub.ShapeType.histogram:
                        HistogramSeries histogramSeries = new HistogramSeries();
                        histogramSeries.LineBrush = new SolidBrush(shape.DrawShapeElement[0].LineColor);

                        DrawPointIndex dpIndex1 = shape.DrawPointIndex[0];
                        string field1 = lay.Condition[Convert.ToInt32(dpIndex1.Value.Split(';')[0])].Name;

                        histogramSeries.Field = field1;
                        historamSeriesList.Add(histogramSeries);
                        break;
                    // A candle needs three shape elements: 0 for the wick pen and the body drawn
                    // when open equals close, 1 for rising bodies and 2 for falling ones. It also
                    // needs at least four point indexes, in the order open, high, low, close.
                    case (int)Sub.ShapeType.candle:

                        candleSeries = new CandleSeries();
                        candleSeries.MiddleLine_Pen = new Pen(shape.DrawShapeElement[0].LineColor, shape.DrawShapeElement[0].LineWidth);
                        bool candletype = shape.DrawShapeElement[0].LineType;
                        if (candletype == false)
                        {
                            candleSeries.MiddleLine_Pen.DashStyle = DashStyle.Solid;
                        }
                        else if (candletype == tag)
                        {
                            candleSeries.MiddleLine_Pen.DashStyle = DashStyle.Dash;
                        }
                        candleSeries.DownLine_Brush = new SolidBrush(shape.DrawShapeElement[2].LineColor);
                        candleSeries.MiddleLine_Brush = new SolidBrush(shape.DrawShapeElement[0].LineColor);
                        candleSeries.UpLine_Brush = new SolidBrush(shape.DrawShapeElement[1].LineColor);

                        List<string> fieldList = new List<string>();
                        foreach (DrawPointIndex dpIndex2 in shape.DrawPointIndex)
                        {
                            string fieldCandle = lay.Condition[Convert.ToInt32(dpIndex2.Value.Split(';')[0])].Name;
                            fieldList.Add(fieldCandle);
                        }
                        candleSeries.OpenField = fieldList[0];
                        candleSeries.HighField = fieldList[1];
                        candleSeries.LowField = fieldList[2];
                        candleSeries.CloseField = fieldList[3];
                        break;
                    default:
                        break;
                }
            }
            //init Date Type
            currentDateType = lay.CurrentDataType;
            
            //init DataTable
            this.dtAllMsg.Clear();
            // DataTable.Clear removes rows only. The columns added here, one per condition in
            // order, are what loadChartFromCSV and drawing index by name.
            foreach (Condition cd in lay.Condition)
            {
                DataColumn dc=new DataColumn(cd.Name);
                dtAllMsg.Columns.Add(dc);
            }
            // Title band height is measured once from the title font. A later font change does not
            // update it.
            titleHeight = this.CreateGraphics().MeasureString(" ", GetFontFromXml(lay.DrawTxtfont)).Height*1.5f;
        }
        /// <summary>
        /// Recomputes minValue and maxValue over the visible rows only, so the vertical scale
        /// follows scrolling and zoom. It is skipped when the plot has no width. An empty window
        /// yields 0 for both.
        /// </summary>
        private void setVisibleExtremeValue()
        {
            if (GetWorkSpaceX() > 0)//只选出可见区的值
            {
                // The 1-based inclusive window becomes the zero-based half-open range [first - 1,
                // last).
                int startIndex = firstVisibleRecord - 1;
                int endIndex = lastVisibleRecord;
                List<double> values = new List<double>();
                for (int index = startIndex; index < endIndex; index++)
                {
                    string timekey = timeKeyList[index];
                    DataRow dr = dtAllMsg.Rows[index];

                    // All four candle prices take part. A value that fails to parse counts as 0,
                    // because TryParse sets its out argument to 0 on failure.
                    if (candleSeries != null)
                    {
                        double open = 0;
                        double.TryParse (dr[candleSeries.OpenField].ToString(),out open);
                        double high =0;
                        double.TryParse(dr[candleSeries.HighField].ToString(), out high);
                        double low = 0;
                        double.TryParse(dr[candleSeries.LowField].ToString(), out low);
                        double close = 0;
                        double.TryParse(dr[candleSeries.CloseField].ToString(), out close);
                        values.Add(open);
                        values.Add(high);
                        values.Add(low);
                        values.Add(close);

                    }
                    // A histogram adds 0 and its value, so the range always includes the zero
                    // baseline that bars start from. Example: candle prices 9..12 and a bar of 500
                    // give min 0 and max 500.
                    foreach (HistogramSeries item in historamSeriesList)
                    {
                        if (dr[item.Field].ToString() != "")
                        {
                            double value = 0;
                            double.TryParse(dr[item.Field].ToString(), out value);
                            values.Add(0);
                            values.Add(value);
                        }
                    }
                    // A line adds only non-empty values, so gaps do not pull the range toward 0.
                    foreach (LineSeries item in lineSeriesList)
                    {
                        if (dr[item.Field].ToString() != "")
                        {
                            double value=0;
                            double.TryParse(dr[item.Field].ToString(), out value);                            
                            values.Add(value);
                        }
                    }
                }
                //设置最大最小值,当显示区无折线只有柱状图时用到
                maxValue = getHighValue(values);
                minValue = getLowValue(values);
            }
        }
        /// <summary>
        /// Turns the crosshair y back into a data value; it is the inverse of the drawing mapping.
        /// Example: max 100, min 0, plot height 200, titleHeight 20, y 120 → 100 - (120 - 20) * 0.5
        /// = 50. It returns 0 when the plot has no height.
        /// </summary>
        public double GetCurrentValue()
        {
            if (GetWorkSpaceY() > 0)
            {
                Point crossPoint = GetCrossHairPoint();
                double pixByVal = (MaxValue - MinValue) / GetWorkSpaceY();
                double intervalByQuotaion = MaxValue - (crossPoint.Y - titleHeight) * pixByVal;
                return intervalByQuotaion;
                
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Plot width between the shown y-axis margins.
        /// </summary>
        public int GetWorkSpaceX()
        {
            return (this.Width - LeftPixSpace - RightPixSpace);
        }
        /// <summary>
        /// Plot height between the title band and the x-axis strip. The title height is truncated
        /// to whole pixels here.
        /// </summary>
        public int GetWorkSpaceY()
        {
            return (this.Height - PIXSPACE_BOTTOM - (int)titleHeight);
        }
        /// <summary>
        /// Seeds with the first element and keeps the largest. An empty list returns 0.
        /// </summary>
        private double getHighValue(List<double> values)
        {
            double maxValue = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (i != 0)
                {
                    if (maxValue < values[i])
                    {
                        maxValue = values[i];
                    }
                }
                else
                {
                    maxValue = values[i];
                }
            }
            return maxValue;
        }
        /// <summary>
        /// Mirror of getHighValue, keeping the smallest. An empty list returns 0.
        /// </summary>
        private double getLowValue(List<double> values)
        {
            double minValue = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (i != 0)
                {
                    if (minValue > values[i])
                    {
                        minValue = values[i];
                    }
                }
                else
                {
                    minValue = values[i];
                }
            }
            return minValue;
        }
        
        #endregion

        #region 算法
        /// <summary>
        /// 根据当前日期格式标志位，返回序列值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetCalenderFormatTimeKey(string value)
        {
            string rtValue = string.Empty;
            // Time keys are expected as year, month, day, hour and minute digits, as
            // loadChartFromCSV builds them. The default case reads characters 8..11 and needs at
            // least 12 characters, otherwise Substring throws.
            switch (currentDateType)
            {
                case 1:
                    rtValue = value.Substring(0, 4);
                    break;
                case 2:
                    rtValue = value.Substring(0, 4) + "/"
                        + value.Substring(4, 2);
                    break;
                case 3:
                case 4:
                    rtValue = value.Substring(4, 2) + "/"
                        + value.Substring(6, 2);
                    break;
                default:
                    rtValue = value.Substring(8, 2) + ":"
                        + value.Substring(10, 2);
                    break;
            }
            return rtValue;
        }
        
        /// <summary>
        /// Shows every record when all of them fit; otherwise it shows the newest records that fit.
        /// Example: 120 records and room for 50 give last 120 and first 71.
        /// </summary>
        private void InitVisibleRecord()
        {
            int max = GetMaxVisibleRecord();
            
            // An empty list gives first 1 and last 0, an empty window that the drawing loops skip.
            if (timeKeyList.Count < max)
            {
                firstVisibleRecord = 1;
                lastVisibleRecord = timeKeyList.Count;
            }
            else
            {
                //加载最新数据
                lastVisibleRecord = timeKeyList.Count;
                firstVisibleRecord = lastVisibleRecord - max + 1;                
            }
        }

        #endregion

        #region 滚动

        /// <summary>
        /// Scrolls toward older records only when there is more data than fits and the window does
        /// not already start at record 1. The window width is kept, and a step past the start pins
        /// first at record 1.
        /// </summary>
        private void ScrollLeft(int step)
        {
            if (timeKeyList.Count > 1 && firstVisibleRecord > 1 && timeKeyList.Count > GetMaxVisibleRecord())
            {

                if ((firstVisibleRecord - step) >= 1)
                {
                    firstVisibleRecord -= step;
                    lastVisibleRecord -= step;
                }
                else
                {
                    lastVisibleRecord -= firstVisibleRecord;
                    firstVisibleRecord = 1;
                }
                // The range is recomputed before the redraw request so that the next frame scales
                // to the new window.
                setVisibleExtremeValue();

                fourceDraw_Flag = true;
            }
        }

        /// <summary>
        /// Scrolls toward newer records while the last record is not yet visible. Example: 120
        /// records, window 70..119 and step 5 would pass the end, so the window shifts by 1 to
        /// 71..120 and keeps its width.
        /// </summary>
        private void ScrollRight(int step)
        {
            if (timeKeyList.Count > 1 && lastVisibleRecord < timeKeyList.Count && timeKeyList.Count > GetMaxVisibleRecord())
            {
                if ((lastVisibleRecord + step) > timeKeyList.Count)
                {
                    firstVisibleRecord += timeKeyList.Count - lastVisibleRecord;
                    lastVisibleRecord = timeKeyList.Count;
                }
                else
                {
                    firstVisibleRecord += step;
                    lastVisibleRecord += step;
                }
                setVisibleExtremeValue();

                fourceDraw_Flag = true;
            }
        }

        /// <summary>
        /// Widens each slot by one pixel, up to HS_DRAW, so fewer records fit.
        /// </summary>
        private void ZoomIn(int step) //放大
        {
            if (axisSpace < HS_DRAW)
            {
                int oldGetMaxVisibleRecord = GetMaxVisibleRecord();
                bool newTag = false;
                // Notes whether every record was visible before the change. Such a window is
                // rebuilt from record 1 instead of being centred.
                if (timeKeyList.Count < oldGetMaxVisibleRecord)
                {
                    newTag = true;
                }
                axisSpace++;
                int newGetMaxVisibleRecord = GetMaxVisibleRecord();
                int differenceValue = oldGetMaxVisibleRecord - newGetMaxVisibleRecord;
                // When the records still fill the smaller capacity, the window is trimmed to it.
                // When they do not, the window is left as it was.
                if (timeKeyList.Count >= newGetMaxVisibleRecord)
                {
                    if (newTag)
                    {
                        firstVisibleRecord = 1;
                        lastVisibleRecord = newGetMaxVisibleRecord;
                    }
                    else
                    {

                        // Half of the lost capacity comes off the left, the rest off the right.
                        // Example: plot 500 px, slot 10 → 11 gives 50 → 45 records; first 71
                        // becomes 73 and last becomes 73 + 45 - 1 = 117.
                        firstVisibleRecord = firstVisibleRecord + differenceValue / 2;
                        lastVisibleRecord = firstVisibleRecord + newGetMaxVisibleRecord - 1;
                    }
                }

                setVisibleExtremeValue();
                fourceDraw_Flag = true;
            }
        }

        /// <summary>
        /// Narrows each slot by one pixel, down to 1, so more records fit, and spreads the extra
        /// capacity around the current window while keeping it inside 1..record count.
        /// </summary>
        private void ZoomOut(int step)
        {
            if (axisSpace > 1)
            {
                int oldGetMaxVisibleRecord = GetMaxVisibleRecord();
                axisSpace--;
                int newGetMaxVisibleRecord = GetMaxVisibleRecord();
                // Gain in capacity. Half goes to the left and the remainder to the right. Example:
                // plot 500 px, slot 10 → 9 gives 50 → 55, a gain of 5: 2 on the left and 3 on the
                // right.
                int differenceValue = newGetMaxVisibleRecord - oldGetMaxVisibleRecord;
                int newFirstVisibleRecord = firstVisibleRecord - differenceValue / 2;
                int newLastVisibleRecord = lastVisibleRecord + (differenceValue - differenceValue / 2);

                // When both ends would pass the data, every record is shown.
                if (newFirstVisibleRecord < 1 && newLastVisibleRecord > timeKeyList.Count)
                {
                    firstVisibleRecord = 1;
                    lastVisibleRecord = timeKeyList.Count;
                }
                else if (newFirstVisibleRecord < 1)
                {
                    lastVisibleRecord = lastVisibleRecord + differenceValue - (firstVisibleRecord - 1);
                    firstVisibleRecord = 1;
                    if (lastVisibleRecord > timeKeyList.Count)
                    {
                        lastVisibleRecord = timeKeyList.Count;
                    }
                }
                else if (newLastVisibleRecord > timeKeyList.Count)
                {
                    // When only the right end would pass the data, the whole gain goes to the
                    // left. Example: 120 records, window 71..120, gain 5 → first 71 - (5 - 0) = 66
                    // and last 120, which gives 55 records.
                    firstVisibleRecord = firstVisibleRecord - (differenceValue - (timeKeyList.Count - lastVisibleRecord));
                    lastVisibleRecord = timeKeyList.Count;
                    if (firstVisibleRecord < 1)
                    {
                        firstVisibleRecord = 1;
                    }
                }
                else
                {
                    firstVisibleRecord = newFirstVisibleRecord;
                    lastVisibleRecord = newLastVisibleRecord;
                }

                setVisibleExtremeValue();
                fourceDraw_Flag = true;
            }
        }

        #endregion

        #region 工具方法
        /// <summary>
        /// Turns the layout font description into a GDI+ Font. Bold and italic combine, and the
        /// size is scaled by 1.4. A new Font is created on every call.
        /// </summary>
        public Font GetFontFromXml(CustomFont customFont)
        {

            FontStyle newStyle = FontStyle.Regular;
            if (customFont.Bold && customFont.Italic)
            {
                newStyle = (FontStyle.Bold | FontStyle.Italic);
            }
            else if (customFont.Bold)
            {
                newStyle = FontStyle.Bold;
            }
            else if (customFont.Italic)
            {
                newStyle = FontStyle.Italic;
            }

            Font font = new System.Drawing.Font(customFont.Type.ToString(), customFont.Size * 1.4f, newStyle);

            return font;
        }

        /// <summary>
        /// Builds a custom numeric format with a fixed number of decimals. Digit 2 gives "0.00", so
        /// 3.14159 → "3.14". Digit 0 or less gives "0", which rounds to a whole number.
        /// </summary>
        public string GetValueByDigit(double value, int digit)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append("0");
            if (digit > 0)
            {
                stb.Append(".");
            }
            for (int index = 1; index <= digit; index++)
            {
                stb.Append("0");
            }
            return value.ToString(stb.ToString());
        }

        #endregion

        #region release pen/brush
        /// <summary>
        /// Disposes the pens and brushes built in initFromXml when the object is finalized. Each is
        /// checked for null because hidden axes or a hidden border leave theirs unset.
        /// </summary>
        ~DTSGraph()
        {
            if (reticleLine_Pen != null)
            {
                reticleLine_Pen.Dispose();
            }
            if (xtip_Brush != null)
            {
                xtip_Brush.Dispose();
            }
            if (xtipFont_Brush != null)
            {
                xtipFont_Brush.Dispose();
            }
            if (leftyTip_Brush != null)
            {
                leftyTip_Brush.Dispose();
            }
            if (leftyTipFont_Brush != null)
            {
                leftyTipFont_Brush.Dispose();
            }
            if (rightyTip_Brush != null)
            {
                rightyTip_Brush.Dispose();
            }
            if (rightyTipFont_Brush != null)
            {
                rightyTipFont_Brush.Dispose();
            }
            if (layBorder_Pen != null)
            {
                layBorder_Pen.Dispose();
            }
            if (layFont_Pen != null)
            {
                layFont_Pen.Dispose();
            }
            if (coordinateX_Pen != null)
            {
                coordinateX_Pen.Dispose();
            }
            if (coordinateXFont_Brush != null)
            {
                coordinateXFont_Brush.Dispose();
            }
            if (leftY_Pen != null)
            {
                leftY_Pen.Dispose();
            }
            if (leftGrid_Pen != null)
            {
                leftGrid_Pen.Dispose();
            }
            if (leftYFont_Brush != null)
            {
                leftYFont_Brush.Dispose();
            }
            if (rightY_Pen != null)
            {
                rightY_Pen.Dispose();
            }
            if (rightGrid_Pen != null)
            {
                rightGrid_Pen.Dispose();
            }
            if (rightYFont_Brush != null)
            {
                rightYFont_Brush.Dispose();
            }

        }
        #endregion

        #region 画图方法接口
        /// <summary>
        /// Draws the reticle and its axis tips on top of the finished frame. Any exception is
        /// caught and written to the console, so a bad tip does not stop the rest of the frame.
        /// </summary>
        public void DrawCrossHair(Graphics g)
        {
            try
            {
                Point crossPoint = GetCrossHairPoint();
                if (showCrossHair)
                {
                    // GetCrossHairPoint clamps y to the top of the x-axis strip, so the horizontal
                    // line is drawn only while the cursor is strictly above that strip.
                    if (crossPoint.Y < this.Height - PIXSPACE_BOTTOM)
                    {
                        g.DrawLine(reticleLine_Pen, LeftPixSpace, crossPoint.Y, this.Width - RightPixSpace, crossPoint.Y);
                    }
                    g.DrawLine(reticleLine_Pen, crossPoint.X, 0, crossPoint.X, this.Height - PIXSPACE_BOTTOM);

                    // Tips are drawn only when the stored record index is one of the visible rows,
                    // because timeKeyList is indexed with it below.
                    if (crossOverRecord >= firstVisibleRecord - 1 && crossOverRecord < lastVisibleRecord)
                    {
                        Font selectedFont = GetFontFromXml(lay.Graph.CoordinateX.ReticleTip.TipFont);

                        SizeF xsf = g.MeasureString(GetCalenderFormatTimeKey(timeKeyList[crossOverRecord]), selectedFont);
                        // The time tip is centred under the cursor, just below the x-axis line.
                        RectangleF xtipRectangle = new RectangleF(crossPoint.X - xsf.Width / 2, this.Height - PIXSPACE_BOTTOM + 1, xsf.Width, xsf.Height);
                        g.FillRectangle(xtip_Brush, xtipRectangle);
                        g.DrawString(GetCalenderFormatTimeKey(timeKeyList[crossOverRecord]), selectedFont, xtipFont_Brush, xtipRectangle);

                        // Both y tips show the same value taken from the cursor height, each
                        // formatted with its own axis's decimal count.
                        double currentYaxisValue = GetCurrentValue();

                        if (showLeftScale)
                        {
                            string ystr = GetValueByDigit(currentYaxisValue, lay.Graph.CoordinateLeftY.Digits);
                            Font yfont = GetFontFromXml(lay.Graph.CoordinateLeftY.ReticleTip.TipFont);
                            SizeF leftysf = g.MeasureString(ystr, yfont);
                            // The left tip ends at the left axis line and is vertically centred on
                            // the cursor.
                            RectangleF leftyRectangle = new RectangleF(LeftPixSpace - leftysf.Width, crossPoint.Y - leftysf.Height / 2, leftysf.Width, leftysf.Height);
                                                        
                            g.FillRectangle(leftyTip_Brush, leftyRectangle);
                            g.DrawString(ystr, yfont, leftyTipFont_Brush, leftyRectangle);
                        }
                        if (ShowRightScale)
                        {
                            string ystr = GetValueByDigit(currentYaxisValue, lay.Graph.CoordinateRightY.Digits);
                            Font yfont = GetFontFromXml(lay.Graph.CoordinateRightY.ReticleTip.TipFont);
                            SizeF rightysf = g.MeasureString(ystr, yfont);
                            // The right tip starts one pixel right of the right axis line.
                            RectangleF rightyRectangle = new RectangleF(this.Width - RightPixSpace + 1, crossPoint.Y - rightysf.Height / 2, rightysf.Width, rightysf.Height);
                            
                            g.FillRectangle(rightyTip_Brush, rightyRectangle);
                            g.DrawString(ystr, yfont, rightyTipFont_Brush, rightyRectangle);
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DrawCrossHair" + ex.Message);
            }
        }

        /// <summary>
        /// Outlines the whole control with the border pen when the layout asks for a border.
        /// </summary>
        private void DrawLayBorder(Graphics g)
        {
            if (lay.Border.IsDisplay)
            {
                
                g.DrawRectangle(layBorder_Pen, new Rectangle(0, 0, this.Width , this.Height ));
            }
        }
        /// <summary>
        /// Lays out the title left to right at y = 5, starting at the plot's left edge: layout
        /// name, "(interval)", then "field=value" pairs.
        /// </summary>
        private void DrawTitle(Graphics g)
        {
            
            float x = LeftPixSpace;
            Font font = GetFontFromXml(lay.DrawTxtfont);
            SizeF layFormulaSft =g.MeasureString(lay.LayName??"", font);
            // Each piece is drawn only if it ends before the right scale, but x advances either
            // way, so once one piece overflows every later piece is skipped too.
            if (x + layFormulaSft.Width <= this.Width - RightPixSpace)
            {
                g.DrawString(lay.LayName, font, layFont_Pen, new PointF(x, 5));
            }
            x = x + layFormulaSft.Width;
            if (currentInterval != null && currentInterval.Length>0) 
            {
                SizeF curIntervalSft = g.MeasureString("(" + currentInterval + ")", font);
               
                if (x + curIntervalSft.Width <= this.Width- RightPixSpace)
                {
                    g.DrawString("(" + currentInterval + ")", font, layFont_Pen, new PointF(x, 5));
                }
                x = x + curIntervalSft.Width;
            }

            // TitleTextFieldIndex is a ';'-separated list of condition indexes. Entries that
            // DTSTools.IsNumber rejects are skipped.
            if (lay.Graph.TitleTextFieldIndex!=null && lay.Graph.TitleTextFieldIndex.Length > 0)
            {
                string[] fieldArray = lay.Graph.TitleTextFieldIndex.Split(';');
                DataRow dr = null;
                // Values come from the last visible row, so the title follows scrolling. With no
                // data only "field=" is shown.
                if (dtAllMsg.Rows.Count > 0 && lastVisibleRecord > 0)
                {
                    string tmpTimeKey = timeKeyList[lastVisibleRecord - 1];
                    dr = dtAllMsg.Rows[lastVisibleRecord - 1];
                    
                }
                foreach (string item in fieldArray)
                {
                    if (DTSTools.IsNumber(item))
                    {
                        int tmpSeq =Convert.ToInt32(item);
                        string tmpField = lay.Condition[tmpSeq].Name;
                        string tmpTitleText = tmpField + "=";
                        if (dr != null && dtAllMsg.Columns.Contains(tmpField))
                        {
                            tmpTitleText += dr[tmpField];
                        }                        
                        SizeF tisf = g.MeasureString(tmpTitleText, font);
                        if (x + tisf.Width <= this.Width - RightPixSpace)
                        {
                            Color tmpTitleColor = lay.DrawTxtfont.Color;
                            g.DrawString(tmpTitleText, font, new SolidBrush(tmpTitleColor), new PointF(x, 5));
                        }
                        x = x + tisf.Width;
                    }                    
                }
            }
                
        }

        /// <summary>
        /// Draws the x-axis baseline and, for each shown y axis, its line, ticks, value labels and
        /// optional grid lines, using ticks from gridScale over the visible range.
        /// </summary>
        public void DrawScale(Graphics g)
        {
            double currentYValue = 0;
            double yaxisSpace = 0;
            int count = 0;
            
            // The baseline sits at the top of the x-axis strip and spans the full control width.
            if (this.Height >= PIXSPACE_BOTTOM)
            {
                g.DrawLine(coordinateX_Pen, 0, this.Height - PIXSPACE_BOTTOM, this.Width, this.Height - PIXSPACE_BOTTOM);
            }

            //画网格
            bool gridDraw = false;

            if (showLeftScale && leftPixSpace <= this.Width)
            {
                if (LeftPixSpace <= this.Width)
                {
                    g.DrawLine(leftY_Pen, leftPixSpace, 1, leftPixSpace, this.Height - PIXSPACE_BOTTOM);
                }
                Font tmpFont = GetFontFromXml(lay.Graph.CoordinateLeftY.Font);

                SizeF yScaleSft = g.MeasureString(" ", tmpFont);
                // Target tick count: how many font-height rows fit, times 40 / 30 in integer
                // arithmetic. Example: plot 200 px, row 15 px → 13 → 520 / 30 = 17.
                count = (int)(GetWorkSpaceY() / yScaleSft.Height) * 40 / 30;

                // gridScale fills currentYValue with the first tick at or below MinValue and
                // yaxisSpace with the tick step.
                gridScale(MinValue, MaxValue, count, ref currentYValue, ref yaxisSpace);
                int drawValueFlag = 0; //表示以第几个值为单位开始顺序画横线

                // Without a grid definition every second tick is labelled. Otherwise the grid's
                // Interval sets the spacing.
                int interval = 2;
                if (lay.Graph.CoordinateLeftY.Grid != null)
                {
                    interval = lay.Graph.CoordinateLeftY.Grid.Interval;
                }

                // Ticks at or below MinValue are stepped over without drawing, so the scale starts
                // inside the plot.
                while (currentYValue <= MaxValue)
                {
                    if (currentYValue > MinValue)
                    {
                        // Tick 0 is never a major tick. Every interval-th one after it gets a 10
                        // px tick, a label and possibly a grid line; the rest get a 5 px tick.
                        if (drawValueFlag != 0 && drawValueFlag % interval == 0)
                        {
                            yScaleSft = g.MeasureString(GetValueByDigit(currentYValue, lay.Graph.CoordinateLeftY.Digits), tmpFont);
                            // Tick y uses the same value-to-pixel mapping as the series. Example:
                            // max 100, min 0, plot 200, titleHeight 20, value 25 → 0.75 * 200 + 20
                            // = 170.
                            g.DrawLine(leftY_Pen, LeftPixSpace - 10, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight,
                                        LeftPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);

                            g.DrawString(GetValueByDigit(currentYValue, lay.Graph.CoordinateLeftY.Digits), tmpFont, leftYFont_Brush, new RectangleF(LeftPixSpace - 10 - yScaleSft.Width, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight - yScaleSft.Height / 2, yScaleSft.Width, yScaleSft.Height));

                            // gridDraw records that the left axis drew grid lines, so the right
                            // axis skips its own and they do not overlap.
                            if (lay.Graph.CoordinateLeftY.Grid != null && lay.Graph.CoordinateLeftY.Grid.Display)
                            {
                                gridDraw = true;
                                g.DrawLine(leftGrid_Pen, RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight, this.Width - RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);
                            }
                        }
                        else
                        {
                            g.DrawLine(leftY_Pen, LeftPixSpace - 5, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight,
                                        LeftPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);
                        }
                    }
                    currentYValue += yaxisSpace;
                    drawValueFlag += 1;
                }
            }

            // The right axis mirrors the left: ticks and labels go to the right of its line. It
            // recomputes ticks with its own font, overwriting the shared currentYValue and
            // yaxisSpace.
            if (showRightScale && rightPixSpace <= this.Width)
            {
                if ((this.Width - RightPixSpace) >= LeftPixSpace)
                {
                    g.DrawLine(rightY_Pen, this.Width - rightPixSpace, 1, this.Width - rightPixSpace, this.Height - PIXSPACE_BOTTOM);
                }
                
                Font tmpRightFont = GetFontFromXml(lay.Graph.CoordinateRightY.Font);
                SizeF yScaleRightSft = g.MeasureString(" ", tmpRightFont);
                count = (int)(GetWorkSpaceY() / yScaleRightSft.Height) * 40 / 30;

                gridScale(MinValue, MaxValue, count, ref currentYValue, ref yaxisSpace);
                int drawValueFlag = 0; //表示以第几个值为单位开始顺序画横线
                int interval = 2;
                if (lay.Graph.CoordinateRightY.Grid!=null)
                {
                    interval = lay.Graph.CoordinateRightY.Grid.Interval;
                }
                while (currentYValue <= MaxValue)
                {
                    if (currentYValue > MinValue)
                    {
                        if (drawValueFlag != 0 && drawValueFlag % interval == 0)
                        {
                            g.DrawLine(rightY_Pen, this.Width - RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight,
                                        this.Width - RightPixSpace + 10, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);

                            g.DrawString(GetValueByDigit(currentYValue, lay.Graph.CoordinateRightY.Digits),
                                tmpRightFont, rightYFont_Brush, new RectangleF(this.Width - RightPixSpace + 10,
                                (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight - yScaleRightSft.Height / 2, RightPixSpace, yScaleRightSft.Height));
                            // The right grid is drawn only when the left axis drew none.
                            if (!gridDraw && lay.Graph.CoordinateRightY.Grid != null && lay.Graph.CoordinateRightY.Grid.Display)
                            {
                                gridDraw = true;
                                g.DrawLine(rightGrid_Pen, RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight, this.Width - RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);
                            }
                        }
                        else
                        {
                            g.DrawLine(rightY_Pen, this.Width - RightPixSpace, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight,
                                        this.Width - RightPixSpace + 5, (float)(((MaxValue - currentYValue) / (MaxValue - MinValue)) * GetWorkSpaceY()) + titleHeight);
                        }
                    }
                    currentYValue += yaxisSpace;
                    drawValueFlag += 1;
                }
            }
        }
        /// <summary>
        /// Chooses a round tick step and start so that N - 1 steps cover [XMin, XMax]. On success
        /// it returns 1 with SMin and Step set; otherwise it returns 0 and they hold the last
        /// values tried.
        /// </summary>
        private int gridScale(double XMin, double XMax, int N, ref double SMin, ref double Step)
        {
            //!标度划分
            int ii, jj;
            // Candidate leading digits for a step, scaled by a power of ten: 10, 12, 15 … 150.
            int[] SOK = new int[15] { 10, 12, 15, 16, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150 };
            int NSOK = SOK.Length;
            int tag = 0; //用于判断xmin>xmax
            int errorNumber = 0;
            double Span, x1;
            double xTmp;

            //set XMax>XMin;
            if (XMin > XMax)
            {
                // The bounds are swapped so that XMin ≤ XMax.
                xTmp = XMin;
                XMin = XMax;
                XMax = xTmp;
            }


            // set XMax <> XMin
            if (XMin == XMax)
            {
                // An empty range is widened: from 0 it becomes 0..1, otherwise XMax gains a tenth
                // of |XMin|. Example: 50..50 → 50..55.
                if (XMin == 0)
                {
                    XMax = 1.0;
                }
                else
                {
                    XMax = XMin + Math.Abs(XMin) / 10.0;
                }
            }

            // set XMax be postive
            if (XMax <= 0)
            {
                // An all-negative range is mirrored to positive, and tag makes the result be
                // mirrored back before returning.
                tag = 1;
                xTmp = XMin;
                XMin = -XMax;
                XMax = -xTmp;
            }

            // set N>=2
            if (N < 2)
            {
                N = 2;
            }

            // The first pass tries N - 1 divisions. Each failed pass doubles the number of
            // divisions, for at most three passes.
            int nDiv = N - 1;

            // set final division
            for (ii = 0; ii < 3; ii++)
            {
                // The ideal step is scaled by powers of ten into 10..100, and n records the
                // exponent. Example: 0..100 with N 11 → span 10, x1 10, n 0.
                Span = (XMax - XMin) / nDiv;
                x1 = Span;
                int n = 0;
                while (x1 < 10)
                { x1 = x1 * 10.0; n = n - 1; }
                while (x1 > 100)
                { x1 = x1 / 10.0; n = n + 1; }
                // Finds the first candidate not smaller than the scaled span. The loop body is
                // empty; jj is the result.
                for (jj = 0; jj < NSOK && x1 > SOK[jj]; jj++) ;

                do
                {
                    // Tries this candidate and each larger one until the steps from the floored
                    // start reach XMax. Example above: step 10, SMin 0, 0 + 10 * 10 = 100 ≥ 100,
                    // accepted.
                    Step = SOK[jj] * Math.Pow(10, n);
                    if (m_fTick != 0.0)
                    {
                        Step = (Math.Floor(Step / m_fTick)) * m_fTick;
                    }
                    // The start is floored to a multiple of the step, so ticks fall on round
                    // values at or below XMin.
                    SMin = (Math.Floor(XMin / Step)) * Step;
                    double xMaxTmp = SMin + nDiv * Step;
                    if (XMax <= xMaxTmp)
                    {
                        if (tag == 1)
                        {
                            SMin = -xMaxTmp;
                        }
                        // Integer division: nDiv / (N - 1) is 1, 2 or 4 depending on the pass, so
                        // a later pass returns a step two or four times the tested one.
                        Step = Step * (nDiv / (N - 1));
                        errorNumber = 1;
                        return errorNumber;
                    }
                    jj++;
                } while (jj < NSOK);
                nDiv = 2 * nDiv;
            }
            return errorNumber;
        }

        /// <summary>
        /// Draws x-axis ticks and time labels, then candles, histogram bars and lines for each
        /// visible row. It uses the current maxValue and minValue, so setVisibleExtremeValue must
        /// have run for this window.
        /// </summary>
        public void DrawSeries(Graphics g)
        {
           int drawValueFlag = 0; //表示以第几个值为单位开始顺序画线;
           // Plot height. When it is not positive, candle drawing is skipped and only the axes
           // remain.
           float value = (this.Height - PIXSPACE_BOTTOM- titleHeight);//为0则只有坐标轴
           int startIndex = firstVisibleRecord - 1;
           int endIndex = lastVisibleRecord;
            // Nothing is drawn for an empty window (last 0) or an invalid first record.
            if (startIndex < 0 || endIndex < 1)
            {
                return ;
            }
            for (int index = startIndex; index < endIndex; index++)
            {
                string timeKey = timeKeyList[index];
                DataRow dr = dtAllMsg.Rows[index];

                // Slot centre for row index. Example: leftPixSpace 50, axisSpace 10, first 1,
                // index 4 → 50 + 5 * 10 - 5 = 95, which matches GetCrossOverRecord.
                float x = leftPixSpace + ((index + 2) - firstVisibleRecord) * axisSpace - axisSpace / 2;
                string str = GetCalenderFormatTimeKey(timeKeyList[index]);
                SizeF strSft = g.MeasureString(str, GetFontFromXml(lay.Graph.CoordinateX.Font));
                // The first visible record always gets a label and a 6 px tick.
                if (index == firstVisibleRecord - 1)
                {
                    g.DrawLine(coordinateX_Pen, x, this.Height - PIXSPACE_BOTTOM, x, this.Height - PIXSPACE_BOTTOM + 6);
                    g.DrawString(str, GetFontFromXml(lay.Graph.CoordinateX.Font), coordinateXFont_Brush, new PointF(x - strSft.Width / 2, this.Height - PIXSPACE_BOTTOM + 6));
                }
                // The label spacing is the offset of the first record whose centre is more than
                // the label width + 5 px from the plot's left edge. Example: centres 55, 65, 75,
                // 85 and label width 30 → offset 3, so offsets 3, 6, 9 … are labelled.
                if (x - LeftPixSpace > strSft.Width + 5 && drawValueFlag == 0)
                {
                    drawValueFlag = index - (firstVisibleRecord - 1);
                }

                // Labelled records get a 6 px tick; the others get a 3 px tick.
                if (drawValueFlag != 0 && (index - (firstVisibleRecord - 1)) % drawValueFlag == 0)
                {
                    g.DrawString(str, GetFontFromXml(lay.Graph.CoordinateX.Font), coordinateXFont_Brush, new PointF(x - strSft.Width / 2, this.Height - PIXSPACE_BOTTOM + 6));
                    g.DrawLine(coordinateX_Pen, x, this.Height - PIXSPACE_BOTTOM, x, this.Height - PIXSPACE_BOTTOM + 6);
                }
                else
                {
                    g.DrawLine(coordinateX_Pen, x, this.Height - PIXSPACE_BOTTOM, x, this.Height - PIXSPACE_BOTTOM + 3);
                }

                if (dr != null)
                {
                    if (candleSeries != null)//画蜡烛
                    {
                        double open =Convert.ToDouble(dr[candleSeries.OpenField]);
                        double high = Convert.ToDouble(dr[candleSeries.HighField]);
                        double low = Convert.ToDouble(dr[candleSeries.LowField]);
                        double close =Convert.ToDouble(dr[candleSeries.CloseField]);
                        if (value > 0)
                        {
                            // The wick runs from high to low at the slot centre.
                            g.DrawLine(candleSeries.MiddleLine_Pen, x, (float)((maxValue - high) / (maxValue - minValue)) * value + titleHeight, x, (float)((maxValue - low) / (maxValue - minValue)) * value + titleHeight);
                            // Rising or flat bars draw the body from close down to open; falling
                            // bars draw from open down to close. A zero-height body is drawn 1 px
                            // tall so a flat bar stays visible.
                            if (open <= close)
                            {
                                // Body width is axisSpace / 4 * 2 + 1, starting axisSpace / 4 left
                                // of centre. Example: axisSpace 10 → 5 px wide from x - 2.
                                RectangleF redRectangle = new RectangleF((int)x - axisSpace / 4, (float)((maxValue - close) / (maxValue - minValue)) * (value) + titleHeight, axisSpace / 4 * 2 + 1, (close - open) != 0 ? (float)((close - open) / (maxValue - minValue)) * value : 1);
                                if (open == close)
                                {
                                    g.FillRectangle(candleSeries.MiddleLine_Brush, redRectangle);
                                }
                                else
                                {
                                    g.FillRectangle(candleSeries.UpLine_Brush, redRectangle);
                                }
                            }
                            else
                            {
                                RectangleF greenRectangle = new RectangleF((int)x - axisSpace / 4, (float)((maxValue - open) / (maxValue - minValue)) * (value) + titleHeight, axisSpace / 4 * 2 + 1, (open - close) != 0 ? (float)((open - close) / (maxValue - minValue)) * value : 1);
                                g.FillRectangle(candleSeries.DownLine_Brush, greenRectangle);
                            }
                        }
                    }

                    foreach (HistogramSeries item in historamSeriesList)
                    {
                        if (dr[item.Field].ToString() != "")
                        {
                            double value1 = Convert.ToDouble(dr[item.Field]);
                            // Bars are scaled against maxValue alone, with zero at the bottom of
                            // the plot. Height is value / maxValue * plotHeight - 1, and empty
                            // cells draw nothing.
                            RectangleF redRectangle = new RectangleF((int)x - axisSpace / 4, (float)((maxValue - value1) / maxValue) * GetWorkSpaceY() + titleHeight, axisSpace / 4 * 2 + 1, (float)(value1 / maxValue) * GetWorkSpaceY() - 1);
                            g.FillRectangle(item.LineBrush, redRectangle);
                        }
                    }

                    for (int index1 = 0; index1 < lineSeriesList.Count; index1++)
                    {
                        LineSeries ls = lineSeriesList[index1];
                        PointF p1 = new PointF();
                        PointF p2 = new PointF();
                        if (dr[ls.Field].ToString() != "")
                        {
                            double tmpValue = Convert.ToDouble(dr[ls.Field]);
                            //只有一天数据
                            if (dtAllMsg.Rows.Count == 1)
                            {
                                // With a single row there is no previous point, so the value is
                                // shown as a short horizontal segment as wide as a candle body.
                                p1 = new PointF((int)x - axisSpace / 4, (float)((maxValue - tmpValue) / (maxValue - minValue)) * value + titleHeight);
                                p2 = new PointF((int)x - axisSpace / 4 + axisSpace / 4 * 2 + 1, (float)((maxValue - tmpValue) / (maxValue - minValue)) * value + titleHeight);
                            }
                            else
                            {
                                DataRow preDataRow = null;
                                // Searches back within the visible window for the nearest earlier
                                // row with a value in this column. The first visible value has no
                                // predecessor and draws nothing.
                                for (int preRecord = index - 1; preRecord >= startIndex; preRecord--)
                                {
                                    string preTimekey = timeKeyList[preRecord];
                                    DataRow preDr = dtAllMsg.Rows[preRecord];
                                    if (preDr[ls.Field].ToString() != "")
                                    {
                                        int preX = leftPixSpace + ((preRecord + 2) - firstVisibleRecord) * axisSpace - axisSpace / 2;
                                        double preTmpValue = Convert.ToDouble(preDr[ls.Field]);

                                        p1 = new PointF(preX, (float)((maxValue - preTmpValue) / (maxValue - minValue)) * value + titleHeight);

                                        // When rows were skipped, the previous value is carried
                                        // flat to the centre of slot index - 1. The segment to the
                                        // current point then starts from there.
                                        if (preRecord != index - 1)
                                        {
                                            int nextX = leftPixSpace + ((index + 1) - firstVisibleRecord) * axisSpace - axisSpace / 2;
                                            PointF p3 = new PointF(nextX, (float)((maxValue - preTmpValue) / (maxValue - minValue)) * value + titleHeight);

                                            g.DrawLine(ls.LinePen, p1, p3);

                                            p1 = new PointF(nextX, (float)((maxValue - preTmpValue) / (maxValue - minValue)) * value + titleHeight);

                                        }
                                        preDataRow = preDr;
                                        break;
                                    }
                                }

                                // The segment ends at the current slot centre; x is truncated to
                                // whole pixels.
                                p2 = new PointF((int)x, (float)((maxValue - tmpValue) / (maxValue - minValue)) * value + titleHeight);

                                if (preDataRow != null)
                                {
                                    g.DrawLine(ls.LinePen, p1, p2);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renders one full frame off-screen, then shows it at once. It is called from Paint,
        /// Resize and, via BeginInvoke, the timer, and must run on the UI thread.
        /// </summary>
        public void DrawGraph()
        {            
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            //申请新的显示窗口
            Rectangle rect = DisplayRectangle;
            // The buffer covers DisplayRectangle and targets a Graphics from CreateGraphics, so
            // Render writes straight to the control.
            BufferedGraphics viewGraphics = currentContext.Allocate(CreateGraphics(), rect);
            Graphics gr = viewGraphics.Graphics;

            gr.Clear(this.BackColor);
  
            DrawLayBorder(gr);
            DrawTitle(gr);
            DrawScale(gr);
            DrawSeries(gr);
            // The crosshair is drawn last so that it lies over the series.
            DrawCrossHair(gr);

             // Render copies the buffer to the screen; disposing it afterward frees the buffer
             // memory.
             viewGraphics.Render();
             viewGraphics.Dispose();
        }

        #endregion
        #endregion

        #region testData

        /// <summary>
        /// Reads the CSV file from the application's startup folder into timeKeyList and dtAllMsg,
        /// `record` times in a row, then sets the visible window. If the file is missing nothing is
        /// loaded.
        /// </summary>
        private void loadChartFromCSV(int record)
        {
            if (File.Exists(Application.StartupPath + "\\a0909.csv"))
            {
                int tmpAddTag = 0;
                // Each pass reopens the file and reads every line again, so `record` copies of the
                // file are appended.
                for (int index = 0; index < record; index++)
                {
                    FileStream fs = new FileStream(Application.StartupPath + "\\a0909.csv", FileMode.Open);
                    StreamReader sr = new StreamReader(fs);
                    sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    while (sr.Peek() > -1)
                    {
                        // Time keys do not come from the file. Each row gets the current time plus
                        // one more minute than the row before, across all passes.
                        DateTime tmpNewTimeKey = DateTime.Now.AddMinutes(tmpAddTag);
                        tmpAddTag++;
                        string str = tmpNewTimeKey.Month.ToString().Length == 1 ? "0" + tmpNewTimeKey.Month : tmpNewTimeKey.Month.ToString();
                        string str2 = tmpNewTimeKey.Day.ToString().Length == 1 ? "0" + tmpNewTimeKey.Day : tmpNewTimeKey.Day.ToString();

                        string str3 = tmpNewTimeKey.Hour.ToString().Length == 1 ? "0" + tmpNewTimeKey.Hour : tmpNewTimeKey.Hour.ToString();
                        string str4 = tmpNewTimeKey.Minute.ToString().Length == 1 ? "0" + tmpNewTimeKey.Minute : tmpNewTimeKey.Minute.ToString();
                        // The key is the year followed by two-digit month, day, hour and minute,
                        // the layout GetCalenderFormatTimeKey expects.
                        string tmpNewTimeKeyStr = tmpNewTimeKey.Year + str + str2 + str3 + str4;
                        timeKeyList.Add(tmpNewTimeKeyStr);
                        string[] tmpYMsg = sr.ReadLine().Split(',');
                        // Takes columns 3–9, 12, 14 and 15 of each line, so every line needs at
                        // least 16 comma-separated fields.
                        string[] otherField = new string[] { tmpYMsg[3], tmpYMsg[4], tmpYMsg[5], 
                            tmpYMsg[6], tmpYMsg[7], tmpYMsg[8], tmpYMsg[9], 
                            tmpYMsg[12], tmpYMsg[14], tmpYMsg[15] };
                        
                        DataRow tmpDR = dtAllMsg.NewRow();
                        tmpDR[timekeyField] = tmpNewTimeKeyStr;
                        int tmpFldCount = 0;
                        // Conditions take these ten values in order, wrapping around after the
                        // tenth. The time-key column is skipped but still uses up a position.
                        // timekeyField must name an existing column for the earlier assignment.
                        foreach (Condition condition in lay.Condition)
                        {                            
                            if (tmpFldCount >= otherField.Length)
                            {
                                tmpFldCount = 0;
                            }
                            if (condition.Name != timekeyField)
                            {
                                tmpDR[condition.Name] = otherField[tmpFldCount];                                
                            }
                            tmpFldCount++;
                        }

                        // Candle columns are overwritten with fields 3–6 as open, high, low,
                        // close, whatever the cyclic fill put there.
                        if (candleSeries != null)
                        {
                            tmpDR[candleSeries.OpenField] = tmpYMsg[3];
                            tmpDR[candleSeries.HighField] = tmpYMsg[4];
                            tmpDR[candleSeries.LowField] = tmpYMsg[5];
                            tmpDR[candleSeries.CloseField] = tmpYMsg[6];
                            
                        }
                        // Every histogram column gets field 12.
                        foreach (HistogramSeries item in historamSeriesList)
                        {
                            tmpDR[item.Field] = tmpYMsg[12];
                            
                        }
                        
                        dtAllMsg.Rows.Add(tmpDR);
                    }
                    sr.Dispose();
                    fs.Dispose();
                }

                // The window is set to the newest records once all rows are in. The extremes are
                // not computed here; they are computed on the first Resize.
                InitVisibleRecord();

            }
        }
        
        #endregion

        #region 辅助类
        /// <summary>
        /// Draw settings for one histogram: the DataTable column it reads and the brush for its
        /// bars.
        /// </summary>
        public class HistogramSeries
        {
            private string field;


            public string Field
            {
                get { return this.field; }
                set { this.field = value; }
            }
            
            private Brush lineBrush;

            public Brush LineBrush
            {
                get { return lineBrush; }
                set { lineBrush = value; }
            }
        }
        /// <summary>
        /// Draw settings for one line: the DataTable column it reads and the pen DrawSeries uses
        /// for its segments.
        /// </summary>
        public class LineSeries
        {
            private string field;

            public string Field
            {
                get { return this.field; }
                set { this.field = value; }
            }
            private PointF lastPoint;

            public PointF LastPoint
            {
                get { return lastPoint; }
                set { lastPoint = value; }
            }
            private Pen linePen;

            public Pen LinePen
            {
                get { return linePen; }
                set { linePen = value; }
            }
        }
        /// <summary>
        /// Draw settings for the candle series: the four price columns, the wick pen, and brushes
        /// for flat, rising and falling bodies.
        /// </summary>
        public class CandleSeries
        {
            private string highField;

            public string HighField
            {
                get { return highField; }
                set { highField = value; }
            }
            private string openField;

            public string OpenField
            {
                get { return openField; }
                set { openField = value; }
            }
            private string closeField;

            public string CloseField
            {
                get { return closeField; }
                set { closeField = value; }
            }
            private string lowField;

            public string LowField
            {
                get { return lowField; }
                set { lowField = value; }
            }
            private Pen middleLine_Pen;

            public Pen MiddleLine_Pen
            {
                get { return middleLine_Pen; }
                set { middleLine_Pen = value; }
            }
            private Brush middleLine_Brush;

            public Brush MiddleLine_Brush
            {
                get { return middleLine_Brush; }
                set { middleLine_Brush = value; }
            }
            private Brush upLine_Brush;

            public Brush UpLine_Brush
            {
                get { return upLine_Brush; }
                set { upLine_Brush = value; }
            }

            private Brush downLine_Brush;

            public Brush DownLine_Brush
            {
                get { return downLine_Brush; }
                set { downLine_Brush = value; }
            }
            
        }
        #endregion
    }
}
