/*
 * Draws a stock chart as a Windows Forms container split into ChartPanel areas, and turns mouse,
 * wheel and key input into chart actions. These actions are zooming, crosshair placement, moving
 * selected series between panels, resizing panel heights and side margins, moving drawn lines and
 * handling floating DynamicDiv boxes. The constructor routes the control's own events to the
 * handlers. The handlers mostly change shared fields such as selectState, drawPart, hResizeFlag,
 * userResizePanel, crossOverIndex and isPrecinctMouseDown, then call CreateAndDrawGraph, DrawGraph
 * or RefreshGraph. A gesture starts in MouseDown, gets cursor feedback and movement in MouseMove,
 * and is finished in MouseUp. The visible window runs from firstVisibleRecord to LastVisibleRecord
 * over the DataSource rows, with AxisSpace pixels between records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Data;
using System.Runtime.InteropServices;

namespace DonetStock
{
    [ToolboxItem(true)]
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
        /// <summary>
        /// Win32 call that moves the screen cursor to the given screen coordinates.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SetCursorPos(int x, int y);

        /// <summary>
        /// Win32 call that confines the cursor to a rectangle in screen coordinates;
        /// MouserDownPrecinct builds such a rectangle from a panel's plotting area.
        /// </summary>
        [DllImport("user32")]
        static extern int ClipCursor(ref RECT lpRect);
        /// <summary>
        /// A second binding of the same ClipCursor entry point, taking a number in place of the
        /// RECT reference.
        /// </summary>
        [DllImport("user32", EntryPoint = "ClipCursor")]
        static extern int ClipCursorBynum(long l);

        /// <summary>
        /// Win32 call that fills the RECT with a window's bounds in screen coordinates, with the
        /// window handle passed as an int.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetWindowRect(int hwnd, ref RECT lpRect);

        /// <summary>
        /// x轴字段
        /// </summary>
        protected string xScaleField;

        /// <summary>
        /// 是否显示十字线,移动
        /// </summary>
        private bool showCrossHair = false;

        /// <summary>
        /// 存储数据源的DataTable。
        /// </summary>
        private DataTable dataSource = new System.Data.DataTable();

        /// <summary>
        /// x轴上两个点间的间距
        /// </summary>
        protected float axisSpace;

        /// <summary>
        /// 图像控制区域的左边界
        /// </summary>
        private int leftPixSpace = 0;

        /// <summary>
        /// 图像控制区域的右边界
        /// </summary>
        private int rightPixSpace = 0;

        /// <summary>
        /// 百分比X
        /// </summary>
        private int chipPercent;

        /// <summary>
        ///第一个可视记录的索引。
        /// </summary>
        protected int firstVisibleRecord = 0;

        /// <summary>
        /// 最后一个可视记录的索引。
        /// </summary>
        protected int lastVisibleRecord = 0;

        /// <summary>
        /// 指向记录的序号
        /// </summary>
        protected int crossOverIndex;

        /// <summary>
        /// 用一个Dictionary集合存储ChartPanel数组。
        /// </summary>
        protected Dictionary<int, ChartPanel> dicChartPanel = new Dictionary<int, ChartPanel>();

        /// <summary>
        /// 是否能拖动指标，子图
        /// </summary>
        protected bool canDragSeries = false;

        /// <summary>
        /// 是否要求能调整大小
        /// </summary>
        private bool canResizeV = true;
        /// <summary>
        /// Whether the left and right margin edges can be dragged; MouseMove shows the SizeWE
        /// cursor near them and MouseDown sets hResizeFlag.
        /// </summary>
        private bool canResizeH = true;

        /// <summary>
        /// 是否能使用鼠标滚轴放缩图表
        /// </summary>
        protected bool useScrollAddSpeed = false;

        /// <summary>
        /// 存储当前视图上绘制图像的指标集合类型。
        /// </summary>
        private List<BaseIndicator> indList = new List<BaseIndicator>();

        /// <summary>
        /// 记录鼠标上次移动的时间。
        /// </summary>
        protected DateTime lastMouseMoveTime = DateTime.Now;

        /// <summary>
        /// 用一个Dictionary集合存储每个Series显示数字的背景区域。
        /// </summary>
        protected Dictionary<RectangleF, BaseSeries> objectRectDic = new Dictionary<RectangleF, BaseSeries>();

        /// <summary>
        /// 是否锁定图表
        /// </summary>
        protected bool lockGraph = false;
        
        /// <summary>
        /// Stored and exposed through CrossMoveStyle, starting as Click.
        /// </summary>
        private CrossStyle crossMoveStyle = CrossStyle.Click; //十字线移动方式

        /// <summary>
        /// Floating boxes drawn over the chart. Both mouse handlers sort this list with
        /// JettonOrderCompare and then scan it from the end, so the element that sorts last gets
        /// the first chance at the pointer.
        /// </summary>
        private List<DynamicDiv> dynamicDivList = new List<DynamicDiv>();
        
        /// <summary>
        /// 十字线纵坐标
        /// </summary>
        protected int crossHair_y = -1;

        /// <summary>
        /// 鼠标坐标
        /// </summary>
        protected int mouse_x = -1, mouse_y = -1;

        /// <summary>
        /// 是否能显示右键菜单
        /// </summary>
        private bool canShowSeriesMenu = false;

        /// <summary>
        /// 用于避免picGraph的相关事件连续触发。
        /// </summary>
        protected object refresh_lock = new object();

        /// <summary>
        /// Text of the x-axis field in the last visible row, kept by the LastVisibleRecord setter,
        /// or empty when the table has no rows.
        /// </summary>
        protected string lastVisibleTimeKey = string.Empty;
        /// <summary>
        /// 当前滚动步长
        /// </summary>
        protected int currentScrollStep = 1;

        /// <summary>
        /// 是否显示光标
        /// </summary>
        private bool scrollCrossFlag = false;

        /// <summary>
        /// 缓冲条
        /// </summary>
        protected Progress progress = new Progress();

        /// <summary>
        /// 所处状态：0 拖动完成（缺省） 1多选 2掉头选择 3拖左下方的按钮
        /// </summary>
        protected int selectState = 0;

        /// <summary>
        /// 用户正在调整高度的ChartPanel
        /// </summary>
        protected ChartPanel userResizePanel;

        /// <summary>
        /// 鼠标框选是否按下
        /// </summary>
        protected bool isPrecinctMouseDown;

        /// <summary>
        /// 鼠标框选是否以右键松开
        /// </summary>
        protected bool isPrecinctMouseUp;

        /// <summary>
        /// 鼠标框选所在的ChartPanel
        /// </summary>
        protected ChartPanel cpPrecinct;

        /// <summary>
        /// 鼠标框选的起点
        /// </summary>
        protected Point beginPrecinctPoint = new Point();

        /// <summary>
        /// 鼠标框选的终点
        /// </summary>
        protected Point endPrecinctPoint = new Point();

        protected bool drawValuePanelFlag;

        protected bool refreshGraphFlag;

        /// <summary>
        /// 当前选中的画线
        /// </summary>
        internal PaintLineBase selectedPaintLine;

        private bool loopFlag = true;

        private IContainer components;

        /// <summary>
        /// The designer setup in InitializeComponent runs before any handler is attached. Every
        /// input and paint event of the control itself is then routed to the handlers below, so the
        /// chart needs no child control to receive input.
        /// </summary>
        public ChartGraph()
        {
            InitializeComponent();
            this.HandleCreated += new EventHandler(ChartGraph_HandleCreated);
            this.HandleDestroyed += new EventHandler(ChartGraph_HandleDestroyed);
            this.SizeChanged += new EventHandler(ChartGraph_SizeChanged);
            // Every repaint goes through CreateAndDrawGraph, so the whole chart is rebuilt on each
            // Paint event.
            this.Paint += new PaintEventHandler(PicGraph_Paint);
            // PreviewKeyDown is wired so that key presses reach the chart's own key handling.
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(PicGraph_PreviewKeyDown);
            this.KeyUp += new KeyEventHandler(ChartGraph_KeyUp);
            this.MouseMove += new MouseEventHandler(ChartGraph_MouseMove);
            this.MouseUp += new MouseEventHandler(ChartGraph_MouseUp);
            this.MouseDown += new MouseEventHandler(ChartGraph_MouseDown);
            this.MouseWheel += new MouseEventHandler(ChartGraph_MouseWheel);
        }

        #region 鼠标放缩ChartGraph部分

        /// <summary>
        /// 控件缩放的类型：1：放缩鼠标框定位 0：滚轴放缩 2：缩放界定
        /// </summary>
        private int zoomType = 0;

        /// <summary>
        /// 0 means no margin drag is in progress, 1 means the left margin edge was pressed and 2
        /// the right one. MouseDown sets it, MouseDown clears it on every press, and while it is
        /// nonzero MouseMove keeps the SizeWE cursor and asks for a partial redraw.
        /// </summary>
        private int hResizeFlag = 0;//:1: left 2:right

        /// <summary>
        /// 图表放大缩小时的刷新操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartGraph_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel does nothing while the chart is locked. A positive Delta zooms in; zero or
            // negative zooms out.
            if (!lockGraph)
            {
                if (e.Delta > 0)
                {
                    ZoomIn();
                }
                else
                {
                    ZoomOut();
                }
                // Zooming changes which records are visible, so the value range and the crosshair
                // record are recomputed before the chart is redrawn.
                SetVisibleExtremeValue();
                ResetCrossOverRecord();
                CreateAndDrawGraph();
                // Focus is taken back so that later key presses reach this control after wheel
                // use.
                this.Focus();
            }
        }

        /// <summary>
        /// 当前是不是最后一条记录在visible 状态：true 是
        /// </summary>
        protected bool lastRecordIsVisible = false;

        /// <summary>
        /// 是否检查显示ValuePanel滚动,
        /// </summary>
        protected bool checkShowValuePanelFlag = false;

        #endregion

        #region 功能操作部分.

        /// <summary>
        /// 获取绘制图像的BaseSeries对象
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public BaseSeries GetShapeByField(String field)
        {
            // Panels are walked in dictionary order and the series in each panel in their own
            // order, so the first match wins and later matches are never seen.
            foreach (ChartPanel chartPanel in dicChartPanel.Values)
            {
                foreach (BaseSeries series in chartPanel.SeriesDic.Values)
                {
                    // A candle answers to any of its four price fields, while every other series
                    // type answers only to its Name. For example, a field equal to a candle's
                    // CloseField returns that candle.
                    if (series.SeriesType == SeriesType.Candle)//对图形是K线的进行判断
                    {
                        CandleSeries item = series as CandleSeries;
                        if (item.OpenField == field || item.HighField == field || item.LowField == field || item.CloseField == field)
                        {
                            return series;
                        }
                    }
                    else
                    {
                        if (series.Name == field)//如果该shape不是K线.
                        {
                            return series;
                        }
                    }
                }
            }
            // No panel holds a series for the field.
            return null;
        }

        /// <summary>
        /// 获取包含图形Shape对象的ChartPanel对象
        /// </summary>
        /// <param name="shapeName"></param>
        /// <returns></returns>
        public ChartPanel GetDivByShape(String shapeName)
        {
            // The first panel whose SeriesDic has the name as a key is returned. MouseUp adds
            // series under their Name, so a series name finds its panel here.
            foreach (ChartPanel panel in dicChartPanel.Values)
            {
                if (panel.SeriesDic.ContainsKey(shapeName))//判断div是否对应图形Shape.
                {
                    return panel;
                }
            }
            // The name is in no panel.
            return null;
        }

        #endregion

        #region 移动鼠标操作部分

        /// <summary>
        /// 是否绘制十字线
        /// </summary>
        protected bool drawCrossHairFlag = false;

        /// <summary>
        /// 标识：图形部分重绘
        /// </summary>
        private bool drawPart = false;

        protected bool drawDragFrameFlag = false;

        /// <summary>
        /// Set by MouseUp when a dragged paint line is released, so the line is redrawn in its
        /// unselected state.
        /// </summary>
        protected bool drawPaintLineFlag = false;

        protected bool drawMouseScrollFlag = false;

        /// <summary>
        /// Runs for every pointer move. It first serves floating boxes, then redraws after a pause,
        /// then moves a dragged paint line or picks a resize cursor, and finally updates the
        /// crosshair.
        /// </summary>
        private void ChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // The per-record value index under the pointer is cleared on every move.
            this.vp_index = -1; //清空十字线每天的记录号
            // In crosshair mode any pending series-drag state is dropped, so the next MouseUp
            // moves no series.
            if (showCrossHair)
            {//划线状态才有位移！
                selectState = 0;
            }
            if (!lockGraph)//不锁定情况下的操作
            {
                // Floating boxes are handled only when the crosshair is hidden. A box that is
                // being moved gets EndMove with the pointer and the handler returns at once, so no
                // cursor or resize logic runs during that move.
                if (!showCrossHair)//没有十线情况下的操作
                {
                    //画布提示显示
                    dynamicDivList.Sort(new DynamicDiv.JettonOrderCompare());
                    // The scan starts from the end of the sorted list, so the topmost box is tried
                    // first. LastClickMp is cleared on every box visited before a moving one is
                    // found.
                    for (int i = dynamicDivList.Count - 1; i >= 0; i--)
                    {
                        DynamicDiv div = dynamicDivList[i];
                        div.LastClickMp = new Point();
                        if (div.MoveStatus > 0)
                        {
                            div.EndMove(e.Location);
                            drawPart = true;
                            return;
                        }
                    }
                    // Second pass: hovering over a visible box sets that box's cursor for the hit
                    // area and stops the handler, so chart cursors never override it.
                    for (int i = dynamicDivList.Count - 1; i >= 0; i--)
                    {
                        DynamicDiv div = dynamicDivList[i];
                        if (div.Visible)
                        {
                            int status = div.ClickStatus(e.Location);
                            if (status > 0)
                            {
                                this.Cursor = div.GetCursor(status);
                                return;
                            }
                        }
                    }
                }

                #region 鼠标移动时间检测
                // 1,000,000 ticks is 100 ms. The redraw happens only when the previous move was
                // more than 100 ms ago and some series is selected. Because the timestamp is
                // updated on every move, moves 20 ms apart never pass, while a move after a 150 ms
                // pause does.
                if (lastMouseMoveTime.AddTicks(1000000) < DateTime.Now)//一定是非连续的chipmove才能通过
                {
                    if (GetAllSelectedSeries().Count > 0)
                    {
                        DrawGraph();
                    }
                }
                lastMouseMoveTime = DateTime.Now;
                #endregion

                // Asks the drawing code to check the value panel again after this move.
                this.checkShowValuePanelFlag = true;

                #region 画线部分以及选择线部分
                // A paint line grabbed in MouseDown follows the pointer only while the left button
                // is held. Because this is the first branch of an if/else chain, no resize cursor
                // is chosen during such a drag.
                if (selectedPaintLine != null && e.Button == MouseButtons.Left)
                {
                    // The pointer must be between the top and bottom of the line's owning panel,
                    // both ends inclusive; outside that band the line stays where it is.
                    // OwnedPanelID must be a key of dicChartPanel.
                    if (e.Y >= dicChartPanel[selectedPaintLine.OwnedPanelID].Rect.Y && e.Y <= dicChartPanel[selectedPaintLine.OwnedPanelID].Rect.Bottom)//鼠标移动区域必须限制在子图内.
                    {
                        selectedPaintLine.Move();
                        drawPart = true;
                    }
                }
                #endregion
                else if (!showCrossHair && selectState == 0)
                {
                    // hasCursor records that a resize cursor was chosen, so later checks don't
                    // overwrite it. The Default cursor is set only when nothing else applied.
                    bool hasCursor = false;
                    #region 调整宽度
                    if (CanResizeH)
                    {
                        // Each margin edge has a 5-pixel band. For example, with Width 800 and
                        // rightPixSpace 60, the right band is x 738 to 742 inclusive. While a
                        // margin drag is in progress (hResizeFlag nonzero) the cursor stays SizeWE
                        // wherever the pointer is.
                        if (hResizeFlag != 0 || (e.X >= leftPixSpace - 2 && e.X <= leftPixSpace + 2) || (e.X >= this.Width - rightPixSpace - 2 && e.X <= this.Width - rightPixSpace + 2))
                        {
                            this.Cursor = Cursors.SizeWE;
                            hasCursor = true;
                        }
                    }
                    #endregion
                    #region 调整高度
                    if (!hasCursor && CanResizeV)//能够调整高度的时候
                    {
                        // When no panel is being resized, the panel borders are probed. While one
                        // is being resized, SizeNS is kept everywhere.
                        if (userResizePanel == null)//用户调整的chippanel为空.
                        {
                            // Panels are counted so that the panel enumerated last is skipped: its
                            // bottom edge is not a draggable border.
                            int visitedPanels = 0;
                            foreach (ChartPanel item in dicChartPanel.Values)
                            {
                                visitedPanels++;
                                if (visitedPanels == dicChartPanel.Count)//最后一个ChartPanel不允许调整大小.
                                {
                                    break;
                                }
                                // A 4-pixel band around the panel bottom. Rectangle.Contains
                                // excludes the bottom edge, so for Bottom 300 it covers y 298 to
                                // 301. The test uses GetCrossHairPoint rather than e.Location.
                                Rectangle rect = new System.Drawing.Rectangle(0, item.Rect.Bottom - 2, item.Rect.Width, 4);
                                if (rect.Contains(GetCrossHairPoint()))//拖动模式
                                {
                                    this.Cursor = Cursors.SizeNS;
                                    hasCursor = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            this.Cursor = Cursors.SizeNS;
                            hasCursor = true;//避免被其他cursor模式覆盖
                        }
                    }
                    #endregion
                    if (!hasCursor)
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            // This runs even when the chart is locked: any margin or panel-height drag in progress
            // asks for a partial redraw on each move.
            if (hResizeFlag > 0 || userResizePanel != null) drawPart = true;
            // In crosshair mode, the record index and the vertical position follow the pointer on
            // every move. scrollCrossFlag is cleared and a partial redraw is requested.
            if (showCrossHair)
            {
                crossOverIndex = GetMouseOverIndex();
                crossHair_y = GetCrossHairPoint().Y;
                scrollCrossFlag = false;
                drawPart = true; //十字线画子图
            }
        }

        #endregion

        #region 鼠标放松操作部分

        /// <summary>
        /// 记录鼠标是不是在某个ChartPanel的上方.
        /// </summary>
        protected int vp_index = -1;

        /// <summary>
        /// Finishes the gestures started in MouseDown, in this order: dropping dragged series on
        /// the panel under the pointer, refreshing if anything moved, ending the box selection,
        /// resizing panels, releasing a paint line and stopping box moves. The cursor is reset
        /// first.
        /// </summary>
        private void ChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;

            // The drop target is chosen from this point's Y.
            Point point = GetCrossHairPoint();
            // The box end is taken from Control.MousePosition converted to client coordinates, not
            // from e.Location. ZoomPrecinct reads it together with beginPrecinctPoint.
            endPrecinctPoint = this.PointToClient(System.Windows.Forms.Control.MousePosition);
            bool refreshFlag = false;

            //修改原来自身的layer,向上增加
            List<BaseSeries> selectedSeries = GetAllSelectedSeries();
            //选择拖动
            if (canDragSeries && selectState > 0 && !showCrossHair&&selectedSeries.Count>0)
            {
                // State 2 without a Ctrl multi-select press returns at once, so none of the later
                // steps in this handler run for that release.
                if (selectState == 2 && !isMultiSelect)
                {
                    return;
                }
                // The first selected series decides fatherPanelID, its current panel; if several
                // panels hold its name, the last one enumerated wins. Every other Selected series
                // in any panel is then added once to the list.
                BaseSeries selectedS = selectedSeries[0];
                int fatherPanelID = -1;
                foreach (ChartPanel cp in dicChartPanel.Values)//pcp板块
                {
                    if (cp.SeriesDic.ContainsKey(selectedS.Name))
                    {
                        fatherPanelID = cp.PanelID;
                    }
                    foreach (BaseSeries s in cp.SeriesDic.Values)//同一板块的图形
                    {
                        if (s.Selected)
                        {
                            if (!selectedSeries.Contains(s))
                            {
                                selectedSeries.Add(s);
                            }
                        }
                    }
                }
                // The target is any panel whose Rect contains the pointer's Y with both ends
                // inclusive. There is no break after a match, so a Y on a shared border is handled
                // for both panels.
                foreach (ChartPanel cp in dicChartPanel.Values)//cp板块
                {
                    if (point.Y >= cp.Rect.Y && point.Y <= cp.Rect.Y + cp.Rect.Height)//鼠标区域在该div区域内容
                    {
                        // In state 2, dropping on the first series' own panel stops the whole
                        // search, and nothing moves.
                        if (selectState == 2 && cp.PanelID == fatherPanelID)
                        {
                            break;//不能在自己所在的div中拖动
                        }
                        // In states 2 and 3, moved series are placed one above the highest ZOrder
                        // already in the target panel; in other states they get 0.
                        int zIndex = GetMaximalZOrder(cp.PanelID);//取得该div中shape的最大zorder

                        #region 选择的指标等拖到新区域来
                        foreach (BaseSeries s in selectedSeries)
                        {//选择的hape
                            // A MarkSeries is taken out of the first panel holding it, together
                            // with its YScaleField entry and its title, and is then added to the
                            // target. The ContainsKey check keeps the later Add from meeting a
                            // duplicate key.
                            if (s is MarkSeries)//多空指标
                            {
                                MarkSeries ms = s as MarkSeries;
                                if (!cp.SeriesDic.ContainsKey(ms.Name))//若不是自身所在的子图
                                {
                                    UserDefinedTitle title = null;
                                    foreach (ChartPanel otherPanel in dicChartPanel.Values)
                                    {
                                        if (otherPanel.SeriesDic.ContainsKey(ms.Name))
                                        {
                                            otherPanel.SeriesDic.Remove(ms.Name);//在其他子图中去掉这个指标
                                            //y轴上删除
                                            if (otherPanel.YScaleField.Contains(ms.Name))
                                            {
                                                otherPanel.YScaleField.Remove(ms.Name);
                                            }
                                            foreach (UserDefinedTitle item in otherPanel.TitleFieldList)
                                            {
                                                if (item.TargetSeriesField == ms.Name)
                                                {
                                                    // When several titles target the series, the last
                                                    // one in the list is the one moved.
                                                    title = item;
                                                }
                                            }
                                            if (title != null)
                                            {
                                                otherPanel.TitleFieldList.Remove(title);
                                            }
                                            break;
                                        }
                                    }
                                    // Offset and zoom go back to 0 and 1 when the series arrives
                                    // in a new panel.
                                    ms.OffSet = 0;
                                    ms.Zoom = 1;
                                    cp.SeriesDic.Add(ms.Name, ms);//将该shape添加进来
                                    cp.YScaleField.Add(ms.Name);
                                    if (title != null)
                                    {
                                        cp.TitleFieldList.Add(title);
                                    }
                                    if (selectState == 2 || selectState == 3)
                                        ms.ZOrder = zIndex + 1;
                                    else
                                        ms.ZOrder = 0;
                                    refreshFlag = true;
                                }
                            }
                            else if (s is LineSeries)//普通指标
                            {
                                // A LineSeries that belongs to an indicator in indList moves
                                // together with every series of that indicator. A line in no
                                // indicator moves alone.
                                LineSeries ls = s as LineSeries;
                                if (!cp.SeriesDic.ContainsKey(ls.Name))
                                {
                                    UserDefinedTitle title = null;
                                    BaseIndicator baseIndicator = null;
                                    List<UserDefinedTitle> indTitles = new List<UserDefinedTitle>();
                                    foreach (ChartPanel otherPanel in dicChartPanel.Values)
                                    {
                                        if (otherPanel.SeriesDic.ContainsKey(ls.Name))
                                        {
                                            // The first indicator whose Contains accepts the line
                                            // is used.
                                            foreach (BaseIndicator ind in this.indList)
                                            {
                                                if (ind.Contains(ls))
                                                {
                                                    baseIndicator = ind;
                                                    break;
                                                }
                                            }
                                            // Lone line: same steps as for a MarkSeries. The break
                                            // ends the panel search after the first source panel.
                                            if (baseIndicator == null)
                                            {
                                                if (otherPanel.YScaleField.Contains(ls.Name))
                                                {
                                                    otherPanel.YScaleField.Remove(ls.Name);
                                                }
                                                otherPanel.SeriesDic.Remove(ls.Name);
                                                foreach (UserDefinedTitle item in otherPanel.TitleFieldList)
                                                {
                                                    if (item.TargetSeriesField == ls.Name)
                                                    {
                                                        title = item;
                                                    }
                                                }
                                                if (title != null)
                                                {
                                                    otherPanel.TitleFieldList.Remove(title);
                                                }
                                                ls.OffSet = 0;
                                                ls.Zoom = 1;
                                                cp.SeriesDic.Add(ls.Name, ls);
                                                cp.YScaleField.Add(ls.Name);
                                                if (title != null)
                                                {
                                                    cp.TitleFieldList.Add(title);
                                                }
                                                if (selectState == 2 || selectState == 3)
                                                    ls.ZOrder = zIndex + 1;
                                                else
                                                    ls.ZOrder = 0;
                                                refreshFlag = true;
                                                break;
                                            }
                                            else
                                            {
                                                // The indicator's series are removed from the source
                                                // panel one by one, each with its YScaleField entry
                                                // and at most one title. The removed titles are
                                                // collected for the target.
                                                foreach (BaseSeries temp in baseIndicator.GetSeriesList())
                                                {
                                                    // Cleared for each series so that one series' title
                                                    // is never moved again under another.
                                                    title = null;
                                                    if (otherPanel.YScaleField.Contains(temp.Name))
                                                    {
                                                        otherPanel.YScaleField.Remove(temp.Name);
                                                    }
                                                    otherPanel.SeriesDic.Remove(temp.Name);
                                                    foreach (UserDefinedTitle item in otherPanel.TitleFieldList)
                                                    {
                                                        if (item.TargetSeriesField == temp.Name)
                                                        {
                                                            title = item;
                                                        }
                                                    }
                                                    if (title != null)
                                                    {
                                                        otherPanel.TitleFieldList.Remove(title);
                                                        indTitles.Add(title);
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // Every series of the indicator is added to the target with
                                    // neutral offset and zoom. SeriesDic.Add expects the target
                                    // panel to hold none of these names yet.
                                    if (baseIndicator != null)
                                    {
                                        foreach (BaseSeries temp in baseIndicator.GetSeriesList())
                                        {
                                            temp.OffSet = 0;
                                            temp.Zoom = 1;
                                            cp.SeriesDic.Add(temp.Name, temp);
                                            cp.YScaleField.Add(temp.Name);
                                            if (selectState == 2 || selectState == 3)
                                                temp.ZOrder = zIndex + 1;
                                            else
                                                temp.ZOrder = 0;
                                        }
                                        // Each title taken from the old panel is added once.
                                        foreach (UserDefinedTitle item in indTitles)
                                        {
                                            cp.TitleFieldList.Add(item);
                                        }
                                        refreshFlag = true;
                                    }
                                }
                            }
                            else if (s is BarSeries)
                            {
                                // BarSeries follows the MarkSeries steps, except that the title is
                                // added to the target before the series.
                                BarSeries bs = s as BarSeries;
                                if (!cp.SeriesDic.ContainsKey(bs.Name))
                                {
                                    UserDefinedTitle title = null;
                                    foreach (ChartPanel otherPanel in dicChartPanel.Values) //从其他子图中删除shape
                                    {
                                        if (otherPanel.SeriesDic.ContainsKey(bs.Name))
                                        {
                                            if (otherPanel.YScaleField.Contains(bs.Name))
                                            {
                                                otherPanel.YScaleField.Remove(bs.Name);
                                            }
                                            otherPanel.SeriesDic.Remove(bs.Name);
                                            foreach (UserDefinedTitle item in otherPanel.TitleFieldList)
                                            {
                                                if (item.TargetSeriesField == bs.Name)
                                                {
                                                    title = item;
                                                }
                                            }
                                            if (title != null)
                                            {
                                                otherPanel.TitleFieldList.Remove(title);
                                            }
                                            break;
                                        }
                                    }
                                    if (title != null)
                                    {
                                        cp.TitleFieldList.Add(title);//添加title进来
                                    }
                                    bs.OffSet = 0;
                                    bs.Zoom = 1;
                                    cp.SeriesDic.Add(bs.Name, bs);
                                    cp.YScaleField.Add(bs.Name);
                                    if (selectState == 2 || selectState == 3)
                                        bs.ZOrder = zIndex + 1;
                                    else
                                        bs.ZOrder = 0;
                                    refreshFlag = true;
                                }
                            }
                            //当是K的时候:
                            else if (s is CandleSeries)
                            {
                                // A candle is removed from every panel that holds it, not just the
                                // first one. Its four price fields are removed from YScaleField,
                                // along with every title aimed at any of those fields and every
                                // paint line whose BsName is the candle's name.
                                CandleSeries cs = s as CandleSeries;
                                if (!cp.SeriesDic.ContainsKey(cs.Name))//所拖的位置
                                {
                                    List<UserDefinedTitle> title = new List<UserDefinedTitle>();
                                    List<PaintLineBase> relatedpainlines = new List<PaintLineBase>();
                                    foreach (ChartPanel cp2 in dicChartPanel.Values) //从其他子图中删除shape
                                    {
                                        if (cp2.SeriesDic.ContainsKey(cs.Name))
                                        {
                                            if (cp2.YScaleField.Contains(cs.CloseField)) { cp2.YScaleField.Remove(cs.CloseField); }
                                            if (cp2.YScaleField.Contains(cs.HighField)) { cp2.YScaleField.Remove(cs.HighField); }
                                            if (cp2.YScaleField.Contains(cs.LowField)) { cp2.YScaleField.Remove(cs.LowField); }
                                            if (cp2.YScaleField.Contains(cs.OpenField)) { cp2.YScaleField.Remove(cs.OpenField); }

                                            cp2.SeriesDic.Remove(cs.Name);

                                            foreach (UserDefinedTitle item in cp2.TitleFieldList)
                                            {
                                                if (item.TargetSeriesField == cs.OpenField || item.TargetSeriesField == cs.HighField || item.TargetSeriesField == cs.LowField || item.TargetSeriesField == cs.CloseField)
                                                { title.Add(item); }
                                            }
                                            // Titles are removed after the scan, because removing
                                            // from a list while a foreach runs over it throws
                                            // InvalidOperationException.
                                            foreach (UserDefinedTitle item in title)
                                            {
                                                cp2.TitleFieldList.Remove(item);
                                            }

                                            // 移动K线的时候处理关联的线条
                                            foreach (PaintLineBase line in cp2.PaintLineList)
                                            {
                                                if (line.BsName != null && line.BsName.Length > 0 && line.BsName == cs.Name)
                                                {
                                                    relatedpainlines.Add(line);
                                                }
                                            }
                                            // Same two-step removal for the paint lines, for the
                                            // same reason.
                                            foreach (PaintLineBase line in relatedpainlines)
                                            {
                                                cp2.PaintLineList.Remove(line);
                                            }
                                        }
                                    }
                                    //所选择添加到新的位置中
                                    cs.OffSet = 0;
                                    cs.Zoom = 1;
                                    cp.SeriesDic.Add(cs.Name, cs);

                                    // All four price fields join the target's y-scale fields, in
                                    // the order Open, High, Close, Low.
                                    cp.YScaleField.Add(cs.OpenField);
                                    cp.YScaleField.Add(cs.HighField);
                                    cp.YScaleField.Add(cs.CloseField);
                                    cp.YScaleField.Add(cs.LowField);
                                    foreach (PaintLineBase line in relatedpainlines)
                                    {
                                        cp.PaintLineList.Add(line);
                                        // The lines follow the candle: their owning panel is
                                        // updated, so the bounds check in MouseMove uses the new
                                        // panel, and each gets a fresh ZOrder from
                                        // CommonMethod.GetNewNumber.
                                        line.OwnedPanelID = cp.PanelID;
                                        line.ZOrder = CommonMethod.GetNewNumber();
                                    }
                                    foreach (UserDefinedTitle item in title)
                                    {
                                        cp.TitleFieldList.Add(item);
                                    }

                                    if (selectState == 2 || selectState == 3)
                                        cs.ZOrder = zIndex + 1;
                                    else
                                        cs.ZOrder = 0;
                                    refreshFlag = true;
                                }
                            }
                        }
                        #endregion
                    }
                }
            }

            // The selection state returns to 0 on every release that reaches this point.
            selectState = 0;
            if (refreshFlag)
            {
                // The full refresh happens only when at least one series actually changed panel.
                RefreshGraph();
            }
            
            // Ends a box selection. A left-button box zooms to the box. A right-button box sets
            // isPrecinctMouseUp so the box stays drawn until ResetPrecinctMouseUp on a later
            // press. The box is drawn again and the cursor clip set at the press is released.
            if (this.isPrecinctMouseDown == true)
            {
                this.isPrecinctMouseDown = false;
                if (e.Button == MouseButtons.Left)
                {
                    ZoomPrecinct();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    this.isPrecinctMouseUp =true;
                }
                DrawMousePrecinct();
                UnLockCursor();//放弃鼠标
            }

            // Panel sizes are recomputed on every release, whether or not a border was dragged.
            this.ResizeChartPanel();
            // A dragged paint line is dropped here and flagged so it is redrawn.
            if (selectedPaintLine != null)
            {
                selectedPaintLine = null;
                drawPaintLineFlag = true;
            }
            // Every box still moving is stopped, so MouseMove no longer calls EndMove for it.
            foreach (DynamicDiv div in dynamicDivList)
            {
                if (div.MoveStatus > 0)
                {
                    div.MoveStatus = 0;
                    drawPart = true;
                }
            }
        }
        /// <summary>
        /// Set by a Ctrl left press that hits a series while dragging is allowed. MouseUp lets
        /// state 2 proceed only when it is true.
        /// </summary>
        private bool isMultiSelect = false;

        #endregion

        /// <summary>
        /// 缩放鼠标框框定的区域
        /// </summary>
        public void ZoomPrecinct()
        {
            // Box zoom applies only while AxisSpace is below 50; at 50 or more the box changes
            // nothing.
            if (this.AxisSpace < 50)
            {
                // One is added to each index so the bounds are one-based like firstVisibleRecord,
                // which the LastVisibleRecord setter reads as row lastVisibleRecord - 1. length
                // counts both ends: indices 10 and 14 give 5.
                int b_index = GetPrecinctIndexByPoint(beginPrecinctPoint) + 1;
                int e_index = GetPrecinctIndexByPoint(endPrecinctPoint) + 1;
                int length = Math.Abs(e_index - b_index) + 1;
                // totalLength is how many records fit at spacing 51 in the width without the chip
                // area, truncated. For example, 1020 pixels gives 20.
                int totalLength = (int)(GetNoChipTransverseWidth() / 51f);
                bool c = false;
                // When the box covers more than half of what fits at spacing 51 but not more than
                // all of it, the view snaps to spacing 51. It then ends at the box's right-hand
                // record and shows up to totalLength records. For example, with totalLength 20 and a box
                // from 35 to 48, the first record is 29 and the last is 48.
                if (length > totalLength / 2 && length <= totalLength)
                {
                    if (b_index < e_index)
                    {
                        this.firstVisibleRecord = Math.Max(1, e_index - totalLength + 1);
                        this.LastVisibleRecord = e_index;
                        
                    }
                    else
                    {
                        this.firstVisibleRecord = Math.Max(1, b_index - totalLength + 1);
                        this.LastVisibleRecord = b_index;

                    }
                    // 51 is odd, so the AxisSpace setter keeps it as it is.
                    this.AxisSpace = 51;
                    c = true;
                }
                else if (length > totalLength)
                {
                    // A box wider than totalLength becomes the exact visible range, with the
                    // spacing from GetPrecinctAxisSpace(length). A box of totalLength / 2 or fewer
                    // records changes nothing; with totalLength 20, a box of 10 is ignored.
                    if (b_index < e_index)
                    {
                        this.firstVisibleRecord = b_index;
                        this.LastVisibleRecord = e_index;
                    }
                    else
                    {
                        this.firstVisibleRecord = e_index;
                        this.LastVisibleRecord = b_index;
                    }
                    this.AxisSpace = GetPrecinctAxisSpace(length);
                    c = true;
                }
                // Only when the view changed: the value range, the crosshair record and the
                // crosshair position are recomputed, then the chart is redrawn.
                if (c == true)
                {
                    SetVisibleExtremeValue();
                    ResetCrossOverRecord();
                    LocateCrossHair();
                    CreateAndDrawGraph();
                }
            }
        }

        #region 鼠标按下操作部分

        /// <summary>
        /// Resets the per-press state, then routes the press. A locked chart only gets the No
        /// cursor. A hit on a floating box goes to that box. A single left press places the
        /// crosshair and then tries, in order, Ctrl multi-select, margin drag, panel-border drag,
        /// paint line, series selection and box zoom. A double left press toggles the crosshair. A
        /// right press starts a right-button box.
        /// </summary>
        private void ChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            isMultiSelect = false;
            Point point = GetCrossHairPoint();
            // The box start is recorded on every press; MouserDownPrecinct tests it.
            beginPrecinctPoint = point;
            userResizePanel = null;
            // Counted before anything clears the selection; the count later decides between a full
            // and a partial redraw.
            int selectedCount = GetAllSelectedSeries().Count;
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                // Any single left press drops the selected paint line before hit testing.
                ClearSelectedPaintLine();
            }
            hResizeFlag = 0;
            if (!lockGraph)
            {
                bool divClicked = false;
                // The same sort and reverse scan as in MouseMove, so the topmost visible box wins
                // the press.
                dynamicDivList.Sort(new DynamicDiv.JettonOrderCompare());
                DynamicDiv closedDiv = null;
                for (int i = dynamicDivList.Count - 1; i >= 0; i--)
                {
                    DynamicDiv div = dynamicDivList[i];
                    if (div.Visible)
                    {
                        int status = div.ClickStatus(e.Location);
                        if (status > 0)
                        {
                            divClicked = true;
                            // Any press on a box other than a single left click is swallowed:
                            // divClicked is set so the chart ignores it, but the box is unchanged.
                            if (e.Clicks != 1 || e.Button != MouseButtons.Left)
                            {
                                break;
                            }
                            // A fresh ZOrder brings the box to the front the next time the list is
                            // sorted.
                            div.ZOrder = CommonMethod.GetNewNumber();
                            div.LastClickMp = this.PointToClient(e.Location);
                            // Status 1 closes the box, which is removed after the scan so the list
                            // is not changed while it is being iterated. Status 11 neither closes
                            // nor moves it. Any other status saves the start points and pointer
                            // and starts a move that MouseMove continues.
                            if (status == 1)//关闭
                            {
                                closedDiv = div;
                            }
                            else if (status != 11)
                            {
                                div.SPOne = div.POne;
                                div.SPTwo = div.PTwo;
                                div.BMoveP = e.Location;
                                div.MoveStatus = status;
                            }
                            this.Cursor = div.GetCursor(status);
                            drawPart = true;
                            // Every control inside the hit box receives the click location.
                            foreach (BaseCtrl ctrl in div.Controls)
                            {
                                ctrl.OnClick(e.Location);
                            }
                            break;
                        }
                    }
                }
                if (closedDiv != null)
                {
                    dynamicDivList.Remove(closedDiv);
                    drawPart = true;
                }
                if (e.Button == MouseButtons.Left && !divClicked)
                {
                    if (e.Clicks == 1)
                    {
                        // A single left press outside any box moves the crosshair record and
                        // height to the pointer, even when the crosshair is hidden.
                        CrossOverIndex = GetMouseOverIndex();
                        crossHair_y = point.Y;
                        if (!showCrossHair)
                        {
                            if (Control.ModifierKeys == Keys.Control)//多选
                            {
                                // A Ctrl press counts only inside the plotting area, from the left
                                // margin to Width minus rightPixSpace minus the chip width.
                                // Selection mode 2 is used here, and isMultiSelect is set only
                                // when a series is hit and dragging is allowed.
                                if (e.Location.X >= leftPixSpace && e.Location.X <= this.Width - rightPixSpace - GetChipTransverseWidth())
                                {
                                    BaseSeries series = JudgeSelectSeries(CrossOverIndex, crossHair_y, 2, false);
                                    if (series != null && !showCrossHair && canDragSeries)
                                    {
                                        this.Cursor = Cursors.Hand;
                                        isMultiSelect = true;
                                    }
                                    CreateAndDrawGraph();
                                }
                            }
                            else
                            {
                                // Resizing has priority over selection: margin edges first
                                // (hResizeFlag 1 for left, 2 for right), then panel borders with
                                // the same 4-pixel band and last-panel rule as MouseMove.
                                bool resizing = false;
                                if (canResizeH)
                                {
                                    if (e.X >= leftPixSpace - 2 && e.X <= leftPixSpace + 2)
                                    {
                                        hResizeFlag = 1;
                                        resizing = true;
                                    }
                                    else if (e.X >= this.Width - rightPixSpace - 2 && e.X <= this.Width - rightPixSpace + 2)
                                    {
                                        hResizeFlag = 2;
                                        resizing = true;
                                    }
                                }
                                if (!resizing && canResizeV)
                                {
                                    int visitedPanels = 0;
                                    foreach (ChartPanel item in dicChartPanel.Values)
                                    {
                                        visitedPanels++;
                                        if (visitedPanels == dicChartPanel.Count)//最后一个ChartPanel不允许调整大小.
                                        {
                                            break;
                                        }
                                        Rectangle rect = new Rectangle(0, item.Rect.Bottom - 2, item.Rect.Width, 4);
                                        if (rect.Contains(point))
                                        {
                                            this.Cursor = Cursors.SizeNS;
                                            userResizePanel = item;
                                            resizing = true;
                                            break;
                                        }
                                    }
                                }
                                // With no resize, the paint lines of the panel under the pointer
                                // are tested. Every hit line gets a new ZOrder, and the last hit
                                // in the list becomes the selected line.
                                if (!resizing && e.Location.X >= leftPixSpace && e.Location.X <= this.Width - rightPixSpace - GetChipTransverseWidth())
                                {
                                    int panelID = GetMouseOverPanel();
                                    if (panelID != -1)
                                    {
                                        foreach (PaintLineBase line in dicChartPanel[panelID].PaintLineList)
                                        {
                                            if (line.JudgeSelect())
                                            {
                                                selectedPaintLine = line;
                                                line.ZOrder = CommonMethod.GetNewNumber();
                                            }
                                        }
                                    }
                                    if (selectedPaintLine != null)
                                    {
                                        selectedPaintLine.Selected = true;
                                        // Selecting a line clears any series selection; this needs
                                        // a full redraw only when series were selected.
                                        if (selectedCount != 0)
                                        {
                                            ClearSelectedSeries();
                                            CreateAndDrawGraph();
                                        }
                                        else
                                        {
                                            drawPart = true;
                                        }
                                        // The line starts its move here, so MouseMove can call
                                        // Move while the button is held.
                                        selectedPaintLine.BeginMove();
                                    }
                                    else
                                    {
                                        // Selection mode 1 is tried next. If nothing is hit and
                                        // nothing was selected, the press starts a left-button box
                                        // zoom.
                                        BaseSeries series = JudgeSelectSeries(crossOverIndex, crossHair_y, 1, false);
                                        if (series != null && !showCrossHair && canDragSeries)
                                        {
                                            this.Cursor = Cursors.Cross;
                                            CreateAndDrawGraph();
                                        }
                                        else if (userResizePanel == null)
                                        {
                                            if (selectedCount != 0)
                                            {
                                                CreateAndDrawGraph();
                                            }
                                            else
                                            {
                                                MouserDownPrecinct(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In crosshair mode a single click only requests a partial redraw of
                            // the moved crosshair.
                            drawPart = true;
                        }
                    }
                    else
                    {
                        // A multi-click toggles the crosshair and clears the series selection.
                        showCrossHair = !showCrossHair;
                        ClearSelectedSeries();
                        if (selectedCount != 0)
                        {
                            CreateAndDrawGraph();
                        }
                        else
                        {
                            drawPart = true;
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right && !divClicked)
                {
                    // A right press starts a box only in a panel that allows its right menu.
                    MouserDownPrecinct(false);
                }
            }
            else
            {
                // A locked chart ignores the press apart from showing the No cursor.
                this.Cursor = Cursors.No;
            }
            // Focus is taken on every press so key input follows the chart.
            this.Focus();
        }

        #endregion

        /// <summary>
        /// Clears any box left by an earlier right release, then finds the first panel whose
        /// plotting area contains the press point. That panel becomes the box owner, and the cursor
        /// is clipped to its plotting area.
        /// </summary>
        private void MouserDownPrecinct(bool isPrecinctLeftButton)
        {
            this.ResetPrecinctMouseUp();
            cpPrecinct = null;
            foreach (ChartPanel cp in dicChartPanel.Values)//pcp板块
            {
                // The plotting area is the panel Rect moved right by the left margin, narrowed by
                // both margins and shortened by the calendar scale height. For example, X 0 and
                // Width 800 with margins 50 and 60 give X 50 and Width 690, ending at 740.
                Rectangle rect = cp.Rect;
                rect.X += leftPixSpace;
                rect.Height -= cp.CalenderScale.Height;
                rect.Width -= leftPixSpace + rightPixSpace;
                if (rect.Contains(beginPrecinctPoint))//鼠标区域在该div区域内容
                {
                    // A left press always qualifies; a right press needs CanShowRightMenu on the
                    // panel.
                    if (isPrecinctLeftButton || cp.CanShowRightMenu)
                    {
                        cpPrecinct = cp;
                        isPrecinctMouseDown = true;
                        // Converting the screen origin gives the client origin negated.
                        // Subtracting it turns the client rectangle into screen coordinates for
                        // the clip: with the client origin at screen (100, 200), X 50 becomes left
                        // 151.
                        Point p = this.PointToClient(System.Drawing.Point.Empty);
                        ChartGraph.RECT r ;
                        r = new ChartGraph.RECT();
                        // Left and top are moved in by one pixel; right and bottom are not.
                        r.left = rect.X - p.X + 1;
                        r.top = rect.Y - p.Y + 1;
                        r.right = rect.X + rect.Width - p.X;
                        r.bottom = rect.Y + rect.Height - p.Y;
                        LockCursor(r);
                        // Only the first matching panel is used.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A box left visible by a right-button release is cleared once: the flag is reset and the
        /// box drawing runs again. Nothing happens when no such box is pending.
        /// </summary>
        public void ResetPrecinctMouseUp()
        {
            if (this.isPrecinctMouseUp == true)
            {
                this.isPrecinctMouseUp = false;
                DrawMousePrecinct();
            }
        }

        private void PicGraph_Paint(object sender, PaintEventArgs e)
        {
            // Each paint request rebuilds and draws the whole chart.
            CreateAndDrawGraph();
        }

        /// <summary>
        /// 控制指标是不是能够上下拖动
        /// </summary>
        public bool CanResizeV
        {
            get { return canResizeV; }
            set { canResizeV = value; }
        }

        /// <summary>
        /// 设置是不是能够调整图形宽度
        /// </summary>
        public bool CanResizeH
        {
            get { return canResizeH; }
            set { canResizeH = value; }
        }

        /// <summary>
        /// 返回x轴对应字段.
        /// </summary>
        public string XScaleField
        {
            get { return xScaleField; }
        }

        /// <summary>
        /// X的显示名.
        /// </summary>
        public string XScaleDisplayName
        {
            get
            {
                // An empty display name falls back to the field name, so setting it to
                // string.Empty restores the fallback. A null value is returned as null.
                if (xScaleDisplayName == string.Empty)
                {
                    return xScaleField;
                }
                return xScaleDisplayName;
            }
            set { xScaleDisplayName = value; }
        }
        private string xScaleDisplayName = string.Empty;

        /// <summary>
        /// 存储数据源的DataTable的属性。
        /// </summary>
        public DataTable DataSource
        {
            // Replacing the table doesn't adjust the visible record indexes; the LastVisibleRecord
            // setter reads the row count only when it is set.
            get { return dataSource; }
            set { dataSource = value; }
        }

        #region 指标显示操作部分

        /// <summary>
        /// 重要属性,控制是否有十字线.
        /// </summary>
        public bool ShowCrossHair
        {
            get { return showCrossHair; }
            set
            {
                // Only the flag changes; no redraw is triggered here.
                showCrossHair = value;
            }
        }

        /// <summary>
        /// x轴上两个点间的间距
        /// </summary>
        public float AxisSpace
        {
            get { return axisSpace; }
            set
            {
                // Even values above 1 are lowered by one, so 52 becomes 51 and 2 becomes 1. Odd
                // values and values of 1 or less are kept, and so are fractions such as 50.5,
                // whose remainder is 0.5.
                axisSpace = value;
                if (axisSpace > 1 && axisSpace % 2 == 0)
                {
                    axisSpace--;
                }
                
            }
        }

        /// <summary>
        /// 图像控制区域的左边界
        /// </summary>
        public int LeftPixSpace
        {
            get { return leftPixSpace; }
            set { leftPixSpace = value; }
        }

        /// <summary>
        /// 图像控制区域的右边界
        /// </summary>
        public int RightPixSpace
        {
            get { return rightPixSpace; }
            set { rightPixSpace = value; }
        }
        /// <summary>
        /// 百分比间距
        /// </summary>
        public int ChipPercent
        {
            get { return chipPercent; }
            set { chipPercent = value; }
        }

        /// <summary>
        ///第一个可视记录的索引。
        /// </summary>
        public int FirstVisibleRecord
        {
            get { return firstVisibleRecord; }
            set
            {
                // Stored without any clamping or check against the row count.
                firstVisibleRecord = value;
            }
        }

        /// <summary>
        /// 最后一个可视记录的索引。
        /// </summary>
        public int LastVisibleRecord
        {
            get { return lastVisibleRecord; }
            set
            {
                // The value is clamped to the row count and read as one-based. For example, with
                // 100 rows, setting 120 stores 100, the time key comes from row index 99, and
                // lastRecordIsVisible becomes true.
                lastVisibleRecord = value;
                if (lastVisibleRecord > this.dataSource.Rows.Count)
                {
                    lastVisibleRecord = this.dataSource.Rows.Count;
                }
                //记录最后可视的记录对应的时间
                if (this.dataSource.Rows.Count > 0)
                {
                    lastVisibleTimeKey = this.dataSource.Rows[lastVisibleRecord - 1][this.xScaleField].ToString();
                    if (lastVisibleRecord == this.dataSource.Rows.Count)
                    {
                        lastRecordIsVisible = true;
                    }
                    else
                    {
                        lastRecordIsVisible = false;
                    }
                }
                else
                {
                    // With no rows the time key is empty and the last record counts as visible.
                    lastVisibleTimeKey = string.Empty;
                    lastRecordIsVisible = true;
                }
            }
        }

        /// <summary>
        /// 指向记录的序号
        /// </summary>
        public int CrossOverIndex
        {
            get { return crossOverIndex; }
            set
            {
                crossOverIndex = value;
            }
        }
        /// <summary>
        /// 是否能拖动序列(子图)
        /// </summary>
        public bool CanDragSeries
        {
            get { return canDragSeries; }
            set { canDragSeries = value; }
        }

        /// <summary>
        /// 用一个Dictionary集合存储ChartPanel数组。
        /// </summary>
        public Dictionary<int, ChartPanel> DicChartPanel
        {
            // Panel enumeration order decides which panel has no draggable bottom border, so
            // replacing the dictionary can change that.
            get { return dicChartPanel; }
            set { dicChartPanel = value; }
        }

        /// <summary>
        /// 是否能使用鼠标滚轴放缩图表
        /// </summary>
        public bool UseScrollAddSpeed
        {
            get { return useScrollAddSpeed; }
            set { useScrollAddSpeed = value; }
        }

        /// <summary>
        /// Indicator Container .
        /// </summary>
        protected List<BaseIndicator> IndList
        {
            // MouseUp searches this list to move all series of an indicator together.
            get { return indList; }
            set { indList = value; }
        }

        /// <summary>
        /// 是不是锁定图表
        /// </summary>
        public bool LockGraph
        {
            // When true, MouseDown only shows the No cursor and the wheel does nothing. MouseMove
            // skips box, drag and cursor logic but still updates the crosshair and drag redraws.
            get { return lockGraph; }
            set { lockGraph = value; }
        }

        /// <summary>
        /// 浮动显示的Div集合
        /// </summary>
        public List<DynamicDiv> DynamicDivList
        {
            get
            {
                // The mouse handlers sort this list in place, so a caller holding it sees its
                // order change.
                return dynamicDivList;
            }
            set
            {
                dynamicDivList = value;
            }
        }

        /// <summary>
        /// 是否能显示图表右键菜单.
        /// </summary>
        public bool CanShowSeriesMenu
        {
            get { return canShowSeriesMenu; }
            set { canShowSeriesMenu = value; }
        }
        
        /// <summary>
        /// 十字线移动方式
        /// </summary>
        public CrossStyle CrossMoveStyle
        {
            get { return crossMoveStyle; }
            set { crossMoveStyle = value; }
        }

        #endregion

        #region 鼠标放缩ChartGraph部分

        /// <summary>
        /// 控件缩放的类型：1：放缩鼠标框定位 0：滚轴放缩 2：缩放界定
        /// </summary>
        public int ZoomType
        {
            get { return zoomType; }
            set { zoomType = value; }
        }

        /// <summary>
        /// 是否重绘菜单.
        /// </summary>
        private bool drawMenuFlag = false;

        private System.Drawing.Image imgGraph = null;

        private int spaceRecord;

        #endregion
    }
}
