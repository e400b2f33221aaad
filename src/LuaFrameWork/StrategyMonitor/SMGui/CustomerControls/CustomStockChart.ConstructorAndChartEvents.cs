/*
 * Partial code of a WinForms user control that hosts an ActiveX stock chart and wires its mouse,
 * keyboard, context-menu and resize events. The constructor first checks the strategy run mode and
 * returns early if it does not match. Otherwise it sets up double-buffered painting and three
 * right-click delete menus, then starts three background loops. The event handlers share several
 * fields: currentRecord and yPixel hold the crosshair position, e_name and e_ObjectType hold the
 * last right-clicked item, and spaceRate holds the right blank space as a fraction of the
 * workspace. Zoom and scroll changes are made between SetContrlUpdate(1, 0) and SetContrlUpdate(1,
 * 1) calls on the chart.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;
using LuaFrameWork.SMGui;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using LuaInterface;
using LuaFrameWork;
using StrategyMonitor;
using Newtonsoft.Json.Linq;
using LuaFrameWork.Server;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class CustomStockChart : System.Windows.Forms.UserControl, IEventListener,IDisplayGUIData
    {

        #region Private Instance
        /// <summary>
        /// Settings and cursors for loading and scrolling bars; the two scroll steps are the record
        /// counts used by Shift/Ctrl plus Left or Right in axStockChartX_PreviewKeyDown.
        /// </summary>
        private int interval       = 1;
        private bool getOld        = true;
        private int leftScrollStep  = 5;
        private int rightScrollStep = 5;
        private string appendTimeKey = string.Empty;
        private string startTimeKey  = string.Empty;
        private string endTimeKey    = string.Empty;
        /// <summary>
        /// Suffixes appended to a symbol name to form its five bar series names; the keyboard
        /// crosshair code finds close prices by looking for ".close" inside a series name.
        /// </summary>
        private string[] barSeries   = new string[] { ".open", ".high", ".low", ".close", ".volume" };
        private bool isNew           = true;

        /// <summary>
        /// Name of the chart item last right-clicked, set by axStockChartX_ItemRightClick and read
        /// by the three delete menu handlers.
        /// </summary>
        private string e_name = "";
        /// <summary>
        /// Compared with e.KeyData.ToString() in axStockChartX_PreviewKeyDown, so it must hold the
        /// key name as the Keys enum prints it, for example "F5".
        /// </summary>
        private string vkKey_ChangeGraph = "";
        private string timeKeyField = string.Empty;

        private DateTime serverDateTime = DateTime.Now;

        private DateTime lastFirstDate    = DateTime.Now;

        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Symbols drawn on this chart, keyed by string; the crosshair code looks through their
        /// series, and the same dictionary instance is handed to ChartSeriesForm on double-click.
        /// </summary>
        public Dictionary<string, Symbol> DicSymbol = new Dictionary<string, Symbol>();
        /// <summary>
        /// Passed whole to the other chart's RefreshGraph when the switch key is pressed.
        /// </summary>
        public Dictionary<int, string> dicGraph = new Dictionary<int, string>();
        public Dictionary<int, Lay> Lay = new Dictionary<int, Lay>();
        private List<int> fixedDigitPane = new List<int>();
        /// <summary>
        /// Message lists shared with the loops started in the constructor; see msgLock.
        /// </summary>
        private List<SSMessageContainer> inHandleMsgList = new List<SSMessageContainer>();
        private List<SSMessageContainer> allMsgList = new List<SSMessageContainer>();
        /// <summary>
        /// Indicators on the chart keyed by their Name; mniDeleteIndicator_Click removes entries by
        /// that same key while holding msgLock.
        /// </summary>
        private Dictionary<string, IndicatorInfo> indicatorDic = new Dictionary<string, IndicatorInfo>();
        //<symbolued, <index, series>>，现阶段记录同一品种的ID索引同一股票对象，用于在股票换周期时重加载同一品种到不同图表上保证品种ID不变
        private List<string> symbolObjectList = new List<string>();

        /// <summary>
        /// One context menu per kind of deletable item, each holding a single "delete" entry; which
        /// one opens is chosen in axStockChartX_ItemRightClick.
        /// </summary>
        ContextMenu ctmDeleteSeries = new ContextMenu();
        ContextMenu ctmDeleteObject = new ContextMenu();
        ContextMenu ctmDeleteIndicator = new ContextMenu();

        MenuItem mniDeleteSeries = new MenuItem("删除");
        MenuItem mniDeleteObject = new MenuItem("删除");
        MenuItem mniDeleteIndicator = new MenuItem("删除指标");

        /// <summary>
        /// Lock object; indicator removal runs under it, so it cannot interleave with any other
        /// code that locks the same object.
        /// </summary>
        private object msgLock = new object();

        protected DateTime LastFirstDate
        {
            get { return lastFirstDate; }
            set { lastFirstDate = value; }
        }

        #endregion

        #region Protected Property
        /// <summary>
        /// Browsable(false) hides these properties from the designer's property grid; they only
        /// wrap the matching fields.
        /// </summary>
        [Browsable(false)]
        protected bool GetOld
        {
            get { return getOld; }
            set { getOld = value; }
        }
        [Browsable(false)]
        protected bool HasKline
        {
            get { return hasKline; }
            set { hasKline = value; }
        }

        [Browsable(false)]
        protected int LeftScrollStep
        {
            get { return leftScrollStep; }
            set { leftScrollStep = value; }
        }

        [Browsable(false)]
        protected int RightScrollStep
        {
            get { return rightScrollStep; }
            set { rightScrollStep = value; }
        }

        [Browsable(false)]
        protected int CurrentRecord
        {
            get { return currentRecord; }
            set { currentRecord = value; }
        }

        [Browsable(false)]
        protected bool RedrawGraph
        {
            get { return redrawGraph; }
            set { redrawGraph = value; }
        }

        [Browsable(false)]
        protected bool HasNewMsg
        {
            get { return hasNewMsg; }
            set { hasNewMsg = value; }
        }

        [Browsable(false)]
        protected double StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [Browsable(false)]
        protected string AppendTimeKey
        {
            get { return appendTimeKey; }
            set { appendTimeKey = value; }
        }

        [Browsable(false)]
        protected string StartTimeKey
        {
            get { return startTimeKey; }
            set { startTimeKey = value; }
        }

        [Browsable(false)]
        protected string EndTimeKey
        {
            get { return endTimeKey; }
            set { endTimeKey = value; }
        }

        [Browsable(false)]
        protected double FormerDate
        {
            get { return formerDate; }
            set { formerDate = value; }
        }

        [Browsable(false)]
        protected int CurrentIndex
        {
            get { return currentIndex; }
            set { currentIndex = value; }
        }

        [Browsable(false)]
        protected bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        [Browsable(false)]
        protected bool FirstUpdateGraph
        {
            get
            {
                return firstUpdateGraph;
            }
            set
            {
                firstUpdateGraph = value;
            }
        }

        [Browsable(false)]
        protected string E_name
        {
            get { return e_name; }
            set { e_name = value; }
        }

        /// <summary>
        /// 改变周期的按键
        /// </summary>
        [Browsable(true)]
        protected string VkKey_ChangeGraph
        {
            get { return vkKey_ChangeGraph; }
            set { vkKey_ChangeGraph = value; }
        }

        [Browsable(false)]
        protected ObjectType E_ObjectType
        {
            get { return e_ObjectType; }
            set { e_ObjectType = value; }
        }

        [Browsable(true)]
        protected string TimeKeyField
        {
            get { return timeKeyField; }
            set { timeKeyField = value; }
        }

        [Browsable(true)]
        public DateTime ServerDateTime
        {
            get { return serverDateTime; }
            set { serverDateTime = value; }
        }

        [Browsable(false)]
        protected bool CanbUpdate
        {
            get { return canbUpdate; }
            set { canbUpdate = value; }
        }

        protected bool WaitToUpdate
        {
            get { return waitToUpdate; }
            set { waitToUpdate = value; }
        }

        [Browsable(false)]
        protected bool AppendIndicator
        {
            get { return appendIndicator; }
            set { appendIndicator = value; }
        }

        [Browsable(false)]
        protected bool AppendLine
        {
            get { return appendLine; }
            set { appendLine = value; }
        }

        public int CurrentDateType
        {
            get { return currentDateType; }
            set { currentDateType = value; }
        }

        protected int RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        protected bool IsTestVersion
        {
            get { return isTestVersion; }
            set { isTestVersion = value; }
        }

        protected double SpaceRate
        {
            get { return spaceRate; }
            set { spaceRate = value; }
        }

        protected bool UserZoomGraph
        {
            get { return userZoomGraph; }
            set { userZoomGraph = value; }
        }

        protected int XScaleSpace
        {
            get { return xScaleSpace; }
            set { xScaleSpace = value; }
        }

        protected int LastRecordCount
        {
            get { return lastRecordCount; }
            set { lastRecordCount = value; }
        }

        protected bool LockMenu
        {
            get { return lockMenu; }
            set { lockMenu = value; }
        }

        protected bool HasGetTimeKey
        {
            get { return hasGetTimeKey; }
            set { hasGetTimeKey = value; }
        }

        protected int YPixel
        {
            get { return yPixel; }
            set { yPixel = value; }
        }

        public bool WaitToDrawTitle
        {
            get { return waitToDrawTitle; }
            set { waitToDrawTitle = value; }
        }

        /// <summary>
        /// Exposes the same dictionary that the delete-indicator handler edits, so outside callers
        /// see those removals.
        /// </summary>
        public Dictionary<string, IndicatorInfo> IndicatorDic
        {
            get { return indicatorDic; }
            set { indicatorDic = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public List<string> SeriesList
        {
            get { return seriesList; }
            set { seriesList = value; }
        }

        public bool GraphLoopFlag
        {
            get { return graphLoopFlag; }
            set { graphLoopFlag = value; }
        }

        public bool OldMsgLoopFlag
        {
            get { return oldMsgLoopFlag; }
            set { oldMsgLoopFlag = value; }
        }

        #endregion

        #region Private Instance
        /// <summary>
        /// Identifier passed to BaseForm to look up this chart's system data handler and dialog
        /// workspace, and passed on to the dialogs opened from the context menu.
        /// </summary>
        private string guid = string.Empty;
        private List<string> seriesList = new List<string>();
        #endregion

        #region Contructor
        /// <summary>
        /// 构造图
        /// </summary>
        public CustomStockChart(string guid)
        {
            // The guid must be stored before the run-mode check, because that check looks up the
            // data handler by this value.
            this.guid = guid;
            InitializeComponent();

            // In any other run mode, a message box is shown and the constructor returns at once,
            // so no paint styles, menus or background threads are set up for this instance.
            if (BaseForm.GetSystemDataHandler(this.guid).StrategyRunMode != LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("SM不再支持纯Lua策略使用1号控件，请在XML里用7号控件替换1号控件！");
                return;
            }
            // Double buffering, with all painting done in WM_PAINT by the control itself, reduces
            // flicker when the chart redraws often.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // 右键菜单初始化
            ctmDeleteObject.MenuItems.Add(mniDeleteObject);
            ctmDeleteSeries.MenuItems.Add(mniDeleteSeries);
            ctmDeleteIndicator.MenuItems.Add(mniDeleteIndicator);
            // Every menu entry's Click is bound here; the handlers act on e_name and e_ObjectType
            // as captured at the last right-click.
            mniDeleteObject.Click += new EventHandler(mniDeleteObject_Click);
            mniDeleteSeries.Click += new EventHandler(mniDeleteSeries_Click);
            mniDeleteIndicator.Click += new EventHandler(mniDeleteIndicator_Click);
            // The three loops run as background threads, so they do not keep the process alive
            // once the foreground threads end; they start only after the menus are built.
            symbolThread = new Thread(new ThreadStart(buildGraphLoop));
            symbolThread.IsBackground = true;
            symbolThread.Start();
            oldMsgThread = new Thread(new ThreadStart(buildOldMsgLoop));
            oldMsgThread.IsBackground = true;
            oldMsgThread.Start();
            drawTitleThread = new Thread(new ThreadStart(drawTitleLoop));
            drawTitleThread.IsBackground = true;
            drawTitleThread.Start();
        }


        /// <summary>
        /// Removes the indicator last right-clicked, if e_name still names one.
        /// </summary>
        private void mniDeleteIndicator_Click(object sender, EventArgs e)
        {
            cmsChart.Hide();
            int currentPanel = axStockChartX.CurrentPanel;
            IndicatorInfo indicatorInfo = JudgeExistsIndicator(e_name);
            if (indicatorInfo != null)
            {
                // The chart removal and the dictionary removal happen inside one lock, so code
                // holding msgLock never sees one done without the other.
                lock (msgLock)
                {
                    RemoveIndicator(indicatorInfo);
                    indicatorDic.Remove(indicatorInfo.Name);
                }
            }

        }

        // 删除系列
        private void mniDeleteSeries_Click(object sender, EventArgs e)
        {
            // Removes the series by its name, then sets waitToUpdate after the SetContrlUpdate(1,
            // 0) call.
            axStockChartX.RemoveSeries(e_name);
            axStockChartX.SetContrlUpdate(1, 0);
            waitToUpdate = true;
            cmsChart.Hide();
        }
        // 删除对象
        private void mniDeleteObject_Click(object sender, EventArgs e)
        {
            // Same as series deletion, but removes a drawn object using both its type and its
            // name.
            axStockChartX.RemoveObject(e_ObjectType, e_name);
            axStockChartX.SetContrlUpdate(1, 0);
            waitToUpdate = true;
            cmsChart.Hide();
        }

        //发生于鼠标右击图表某个对象上
        private void axStockChartX_ItemRightClick(object sender, _DStockChartXEvents_ItemRightClickEvent e)
        {
            // Any name that matches a series belonging to a symbol ends the handler before e_name
            // is changed, so those series cannot be deleted from this menu.
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (Symbol.SymbolSeries symbolSeries in symbol.AllSymbolSeries)
                {
                    if (e.name == symbolSeries.Series)
                    {
                        return;
                    }
                }
            }
            cmsChart.Hide();
            e_name = e.name;
            e_ObjectType = e.objectType;
            // The event gives coordinates inside the chart, so its Left and Top are added to turn
            // them into this control's coordinates, which ContextMenu.Show(this, point) expects.
            Point cursor = new Point(e.x + axStockChartX.Left, e.y + axStockChartX.Top);
            // Indicators are tested first, so an indicator name gets the indicator menu whatever
            // its object type.
            if (JudgeExistsIndicator(e_name) != null)
            {
                ctmDeleteIndicator.Show(this, cursor);
                return;
            }
            //判断右键点击的对象是否是Series是的话弹出删除菜单，反之删除对象菜单。
            if ((int)e.objectType == 500 || (int)e.objectType == 501 || (int)e.objectType == 502 || (int)e.objectType == 503 || (int)e.objectType == 497)
            {
                ctmDeleteSeries.Show(this, cursor);
            }
            else if ((int)e.objectType == 604 || (int)e.objectType == 604 || (int)e.objectType == 505 || (int)e.objectType == 504)
            {
                ctmDeleteObject.Show(this, cursor);
            }

        }

        //发生于鼠标移动到图表上时
        private void axStockChartX_MouseMoveEvent(object sender, _DStockChartXEvents_MouseMoveEvent e)
        {
            // Tracks the record under the mouse; the arrow-key crosshair moves in
            // axStockChartX_PreviewKeyDown start from this value.
            currentRecord = e.record;
            if (ChartSeriesForm.Visible)
            {
                // The pixel y is converted to a chart value so the series form can show the price
                // at the cursor; yPixel is kept as the fallback height for keyboard crosshair
                // moves.
                double yValue = axStockChartX.GetYValueByPixel(Convert.ToInt32(e.y));
                updateSeriesForm(yValue, true);
                yPixel = e.y;
            }
            if (axStockChartX.CrossHairs)
            {
                // Sets WaitToDrawTitle, and only while crosshairs are shown.
                WaitToDrawTitle = true;
            }
        }

        //发生于鼠标双击图表时
        private void axStockChartX_DoubleClickEvent(object sender, EventArgs e)
        {
            if (ChartSeriesForm != null)
            {
                // Double-click toggles the series form; showing it also turns on crosshairs and
                // gives the form the same symbol dictionary.
                if (!ChartSeriesForm.Visible)
                {
                    axStockChartX.CrossHairs = true;
                    ChartSeriesForm.DicSymbol = DicSymbol;
                    ChartSeriesForm.Show(this);
                    // Focus goes back to the chart so arrow keys reach
                    // axStockChartX_PreviewKeyDown rather than the newly shown form.
                    if (!axStockChartX.Focused)
                    {
                        axStockChartX.Focus();
                    }
                }
                else
                {
                    ChartSeriesForm.Hide();
                }
                WaitToDrawTitle = true;
            }
        }

        ///鼠标滚轮控制图表缩放
        private void axStockChartX_MouseWheelEvent(object sender, _DStockChartXEvents_MouseWheelEvent e)
        {
            axStockChartX.SetContrlUpdate(1, 0);
            int firstVisibleRecord = axStockChartX.FirstVisibleRecord;
            int lastVisibleRecord = axStockChartX.LastVisibleRecord;
            // Upper limit for the right blank space when scrolling down, taken as the chart's
            // WorkspaceRight minus its record count.
            int totalSpace = axStockChartX.WorkspaceRight - axStockChartX.RecordCount;
            int currentRecordCount = lastVisibleRecord - firstVisibleRecord;
            // The step grows with the visible record count: for records 20 to 59 the count is 39,
            // so the step is 10; counts from 200 up use 50.
            int recordStep = 10;
            if (currentRecordCount < 50)
            {
                recordStep = 10;
            }
            else if (currentRecordCount >= 50 && currentRecordCount < DEFAULT_SCALE_HIGH)
            {
                recordStep = 20;
            }
            else if (currentRecordCount >= DEFAULT_SCALE_HIGH && currentRecordCount < 200)
            {
                recordStep = 40;
            }
            else
            {
                recordStep = 50;
            }

            if (e.zDelta > 0)
            {
                //往上滚，缩小显示
                if (axStockChartX.RightDrawingSpacePixels - DEFAULT_SCALE_HIGH < 0)
                {
                    axStockChartX.RightDrawingSpacePixels = 0;
                    axStockChartX.ZoomIn((int)recordStep);
                    setYScale();
                }
                else
                {
                    axStockChartX.RightDrawingSpacePixels = axStockChartX.RightDrawingSpacePixels - DEFAULT_SCALE_HIGH;
                }
                // userZoomGraph is set only when there is data, so scrolling an empty chart does
                // not flag a user zoom.
                if (axStockChartX.RecordCount > 0)
                {
                    userZoomGraph = true;
                }
            }
            else
            {
                //往下滚，放大显示
                if (firstVisibleRecord == 1 && lastVisibleRecord == axStockChartX.RecordCount)
                {
                    axStockChartX.RightDrawingSpacePixels =
                        axStockChartX.RightDrawingSpacePixels + DEFAULT_SCALE_HIGH;
                }
                else
                {
                    // Half the step is added on each side and clamped to 1..RecordCount; with step
                    // 10, range 20..59 becomes 15..64, and a first record of 3 becomes 1.
                    if (firstVisibleRecord - ((int)recordStep / 2) < 1)
                    {
                        firstVisibleRecord = 1;
                    }
                    else
                    {
                        firstVisibleRecord -= (int)recordStep / 2;
                    }
                    if (lastVisibleRecord + ((int)recordStep / 2) > axStockChartX.RecordCount)
                    {
                        lastVisibleRecord = axStockChartX.RecordCount;
                    }
                    else
                    {
                        lastVisibleRecord += (int)recordStep / 2;
                    }
                    axStockChartX.FirstVisibleRecord = firstVisibleRecord;
                    axStockChartX.LastVisibleRecord = lastVisibleRecord;
                    axStockChartX.RightDrawingSpacePixels = 0;
                    setYScale();
                }
                // Blank space larger than totalSpace is cut back to totalSpace.
                if (axStockChartX.RightDrawingSpacePixels > 0 && axStockChartX.RightDrawingSpacePixels > totalSpace)
                {
                    axStockChartX.RightDrawingSpacePixels = totalSpace;
                }
                if (axStockChartX.RecordCount > 0)
                {
                    userZoomGraph = true;
                }
            }
            // The crosshair is moved to fit the new scale, and the Y scale is reset before updates
            // are turned back on.
            LocateCrossHair();
            setYScale();
            axStockChartX.SetContrlUpdate(1, 1);
        }

        ///键盘控制图表缩放，包括十字线定位
        private void axStockChartX_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            axStockChartX.SetContrlUpdate(1, 0);
            int firstVisibleRecord = axStockChartX.FirstVisibleRecord;
            int lastVisibleRecord = axStockChartX.LastVisibleRecord;
            // Here the blank-space limit comes from getWorkSpace() rather than WorkspaceRight as
            // in the wheel handler.
            int totalSpace = getWorkSpace() - axStockChartX.RecordCount;
            int currentRecordCount = lastVisibleRecord - firstVisibleRecord;
            int recordStep = 10;

            // Same step table as the mouse wheel, so Up and Down zoom exactly like wheel up and
            // wheel down.
            if (currentRecordCount < 50)
            {
                recordStep = 10;
            }
            else if (currentRecordCount >= 50 && currentRecordCount < DEFAULT_SCALE_HIGH)
            {
                recordStep = 20;
            }
            else if (currentRecordCount >= DEFAULT_SCALE_HIGH && currentRecordCount < 200)
            {
                recordStep = 40;
            }
            else
            {
                recordStep = 50;
            }
            // Shift or Ctrl with Left or Right scrolls by the larger configured steps, but only
            // when crosshairs are off and the view is not already at that end.
            if (e.Shift && e.KeyCode == Keys.Left || e.Control && e.KeyCode == Keys.Left)
            {
                if (firstVisibleRecord != 1 && !axStockChartX.CrossHairs)
                {
                    axStockChartX.ScrollLeft(leftScrollStep);
                }
            }
            else if (e.Shift && e.KeyCode == Keys.Right || e.Control && e.KeyCode == Keys.Right)
            {
                if (lastVisibleRecord != axStockChartX.RecordCount && !axStockChartX.CrossHairs)
                {
                    axStockChartX.ScrollRight(rightScrollStep);
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (axStockChartX.RightDrawingSpacePixels - DEFAULT_SCALE_HIGH < 0)
                {
                    axStockChartX.RightDrawingSpacePixels = 0;
                    axStockChartX.ZoomIn((int)recordStep);
                    setYScale();
                }
                else
                {
                    axStockChartX.RightDrawingSpacePixels = axStockChartX.RightDrawingSpacePixels - DEFAULT_SCALE_HIGH;
                }
                if (axStockChartX.RecordCount > 0)
                {
                    userZoomGraph = true;
                }
                LocateCrossHair();
                setYScale();

            }
            else if (e.KeyCode == Keys.Down)
            {
                if (firstVisibleRecord == 1 && lastVisibleRecord == axStockChartX.RecordCount)
                {
                    axStockChartX.RightDrawingSpacePixels =
                        axStockChartX.RightDrawingSpacePixels + DEFAULT_SCALE_HIGH;
                }
                else
                {
                    if (firstVisibleRecord - ((int)recordStep / 2) < 1)
                    {
                        firstVisibleRecord = 1;
                    }
                    else
                    {
                        firstVisibleRecord -= (int)recordStep / 2;
                    }
                    if (lastVisibleRecord + ((int)recordStep / 2) > axStockChartX.RecordCount)
                    {
                        lastVisibleRecord = axStockChartX.RecordCount;
                    }
                    else
                    {
                        lastVisibleRecord += (int)recordStep / 2;
                    }
                    axStockChartX.FirstVisibleRecord = firstVisibleRecord;
                    axStockChartX.LastVisibleRecord = lastVisibleRecord;
                    axStockChartX.RightDrawingSpacePixels = 0;
                    setYScale();
                }
                if (axStockChartX.RightDrawingSpacePixels > 0 && axStockChartX.RightDrawingSpacePixels > totalSpace)
                {
                    axStockChartX.RightDrawingSpacePixels = totalSpace;
                }
                if (axStockChartX.RecordCount > 0)
                {
                    userZoomGraph = true;
                }
                LocateCrossHair();
                setYScale();
            }
            else if (e.KeyCode == Keys.Left)
            {
                // With crosshairs on, Left moves the crosshair back one record; without them, it
                // scrolls the view left by one record.
                if (axStockChartX.CrossHairs)
                {
                    // The crosshair moves within the view while it is right of the first visible
                    // record; at the first visible record the view scrolls instead.
                    if (currentRecord > axStockChartX.FirstVisibleRecord)
                    {
                        // Pixel positions are read for the target record, the first visible record
                        // and the current record before currentRecord is changed.
                        int xPixel1 = axStockChartX.GetXPixel(currentRecord - 1);
                        int xPixel2 = axStockChartX.GetXPixel(axStockChartX.FirstVisibleRecord);
                        int xPixel = axStockChartX.GetXPixel(currentRecord);
                        currentRecord = currentRecord - 1;
                        // -1 means no height found yet; each symbol with a series on the current
                        // panel resets it, so the last such symbol in the dictionary decides the
                        // height.
                        int yPixel1 = -1;
                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            foreach (int i in symbol.DicAllSeries.Keys)
                            {
                                if (i == axStockChartX.CurrentPanel)
                                {
                                    // For a symbol with K-line series, the value of the last
                                    // ".close" series at the new record is used; the break then
                                    // ends only this symbol's panel loop.
                                    if (symbol.KlineSeries.Count > 0)
                                    {
                                        foreach (Symbol.SymbolSeries symbolSeries in symbol.KlineSeries)
                                        {
                                            if (symbolSeries.Series.IndexOf(".close") != -1)
                                            {
                                                if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                                {
                                                    yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                                }
                                                else
                                                {
                                                    yPixel1 = -1;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                    // A symbol without K-lines uses the first series on its main
                                    // panel; a null data value at the record gives -1.
                                    if (symbol.DicAllSeries[symbol.MainPanelID].SeriesList != null && symbol.DicAllSeries[symbol.MainPanelID].SeriesList.Count > 0)
                                    {
                                        Symbol.SymbolSeries symbolSeries = symbol.DicAllSeries[symbol.MainPanelID].SeriesList[0];
                                        if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                        {
                                            yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                            break;
                                        }
                                        else
                                        {
                                            yPixel1 = -1;
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                        // When no value is found, the crosshair keeps its current height.
                        if (yPixel1 < 0)
                        {
                            yPixel1 = yPixel;
                        }
                        // X is measured from the first visible record plus half the gap between
                        // the bars; with target 100, first 20 and current 110 this gives 100 - 20
                        // + 5 = 85. Alignment values 1 and 3 also add rightMargin.
                        if (axStockChartX.Alignment == 1 || axStockChartX.Alignment == 3)
                        {
                            axStockChartX.OffsetShowDrawCrossHairs(
                                xPixel1 - xPixel2 + (xPixel - xPixel1) / 2 + rightMargin, yPixel1);
                        }
                        else
                        {
                            axStockChartX.OffsetShowDrawCrossHairs(xPixel1 - xPixel2 + (xPixel - xPixel1) / 2,
                                                                   yPixel1);
                        }
                        yPixel = yPixel1;
                    }
                    else
                    {
                        // currentRecord does not go below 1, while the scroll by one record still
                        // runs.
                        if (currentRecord > 1)
                        {
                            currentRecord--;
                        }
                        axStockChartX.ScrollLeft(1);
                    }
                    // The series form is refreshed for the new record; y is passed as 0 here
                    // instead of a value from the mouse.
                    if (ChartSeriesForm.Visible)
                    {
                        updateSeriesForm(0, true);
                    }

                }
                else
                {
                    if (firstVisibleRecord != 1)
                    {
                        axStockChartX.ScrollLeft(1);
                    }
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                // With crosshairs on, Right advances one record; the branch depends on whether
                // there is blank space to the right of the last bar.
                if (axStockChartX.CrossHairs)
                {
                    if (axStockChartX.RightDrawingSpacePixels <= 0)
                    {
                        // At the last visible record the view scrolls one record, unless that
                        // record is the last in the data, where currentRecord is pinned to
                        // RecordCount.
                        if (currentRecord == lastVisibleRecord)
                        {
                            if (currentRecord < axStockChartX.RecordCount)
                            {
                                currentRecord = currentRecord + 1;
                                axStockChartX.ScrollRight(1);
                            }
                            else
                            {
                                currentRecord = axStockChartX.RecordCount;
                            }
                        }
                        else
                        {
                            // Otherwise the crosshair steps right inside the view, using the same
                            // height search and x offset as the Left key.
                            int xPixel1 = axStockChartX.GetXPixel(currentRecord + 1);
                            int xPixel2 = axStockChartX.GetXPixel(axStockChartX.FirstVisibleRecord);
                            int xPixel = axStockChartX.GetXPixel(currentRecord);
                            currentRecord = currentRecord + 1;
                            int yPixel1 = -1;
                            foreach (Symbol symbol in DicSymbol.Values)
                            {
                                foreach (int i in symbol.DicAllSeries.Keys)
                                {
                                    if (i == axStockChartX.CurrentPanel)
                                    {
                                        if (symbol.KlineSeries.Count > 0)
                                        {
                                            foreach (Symbol.SymbolSeries symbolSeries in symbol.KlineSeries)
                                            {
                                                if (symbolSeries.Series.IndexOf(".close") != -1)
                                                {
                                                    if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                                    {
                                                        yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                                    }
                                                    else
                                                    {
                                                        yPixel1 = -1;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                        if (symbol.DicAllSeries[symbol.MainPanelID].SeriesList != null && symbol.DicAllSeries[symbol.MainPanelID].SeriesList.Count > 0)
                                        {
                                            Symbol.SymbolSeries symbolSeries = symbol.DicAllSeries[symbol.MainPanelID].SeriesList[0];
                                            if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                            {
                                                yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                                break;
                                            }
                                            else
                                            {
                                                yPixel1 = -1;
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                            if (yPixel1 < 0)
                            {
                                yPixel1 = yPixel;
                            }
                            if (axStockChartX.Alignment == 1 || axStockChartX.Alignment == 3)
                            {
                                axStockChartX.OffsetShowDrawCrossHairs(
                                xPixel1 - xPixel2 + (xPixel - xPixel1) / 2 + rightMargin, yPixel1);
                            }
                            else
                            {
                                axStockChartX.OffsetShowDrawCrossHairs(xPixel1 - xPixel2 + (xPixel - xPixel1) / 2,
                                                                       yPixel1);
                            }
                            yPixel = yPixel1;
                        }
                    }
                    else
                    {
                        // With right blank space present, the crosshair may go beyond the last
                        // visible bar, so the step is taken without scrolling.
                        int xPixel1 = axStockChartX.GetXPixel(currentRecord + 1);
                        int xPixel2 = axStockChartX.GetXPixel(axStockChartX.FirstVisibleRecord);
                        int xPixel = axStockChartX.GetXPixel(currentRecord);
                        currentRecord = currentRecord + 1;
                        int yPixel1 = -1;
                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            foreach (int i in symbol.DicAllSeries.Keys)
                            {
                                if (i == axStockChartX.CurrentPanel)
                                {
                                    if (symbol.KlineSeries.Count > 0)
                                    {
                                        foreach (Symbol.SymbolSeries symbolSeries in symbol.KlineSeries)
                                        {
                                            if (symbolSeries.Series.IndexOf(".close") != -1)
                                            {
                                                if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                                {
                                                    yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                                }
                                                else
                                                {
                                                    yPixel1 = -1;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                    if (symbol.DicAllSeries[symbol.MainPanelID].SeriesList != null && symbol.DicAllSeries[symbol.MainPanelID].SeriesList.Count > 0)
                                    {
                                        Symbol.SymbolSeries symbolSeries = symbol.DicAllSeries[symbol.MainPanelID].SeriesList[0];
                                        if (axStockChartX.GetValue(symbolSeries.Series, currentRecord) != Convert.ToDouble((DataType)StockChartX_Const.cscDataNull))
                                        {
                                            yPixel1 = axStockChartX.GetYPixel(symbol.MainPanelID, axStockChartX.GetValue(symbolSeries.Series, currentRecord));
                                            break;
                                        }
                                        else
                                        {
                                            yPixel1 = -1;
                                            break;
                                        }
                                    }


                                }
                            }
                        }

                        if (yPixel1 < 0)
                        {
                            yPixel1 = yPixel;
                        }
                        // When the new crosshair x would pass getWorkSpace() plus rightMargin, the
                        // step is undone and the crosshair is not redrawn.
                        if (xPixel1 + (xPixel1 - xPixel) / 2 > getWorkSpace() + rightMargin)
                        {
                            currentRecord -= 1;
                        }
                        else if (axStockChartX.Alignment == 1 || axStockChartX.Alignment == 3)
                        {
                            axStockChartX.OffsetShowDrawCrossHairs(xPixel1 - xPixel2 + (xPixel - xPixel1) / 2 + rightMargin, yPixel1);
                        }
                        else
                        {
                            axStockChartX.OffsetShowDrawCrossHairs(xPixel1 - xPixel2 + (xPixel - xPixel1) / 2,
                                                                   yPixel1);
                        }
                        yPixel = yPixel1;

                    }
                    if (ChartSeriesForm.Visible)
                    {
                        updateSeriesForm(0, true);
                    }

                }
                else
                {
                    // Without crosshairs, Right scrolls one record unless the last record is
                    // already visible.
                    if (lastVisibleRecord != axStockChartX.RecordCount)
                    {
                        axStockChartX.ScrollRight(1);
                    }
                }
            }
            try
            {
                // When the configured switch key is pressed and another chart is set, this chart
                // hides its form, stops its timer and drops its context menu, while the other
                // chart reloads dicGraph, is sized 0 by 0 and takes focus.
                if (vkKey_ChangeGraph == e.KeyData.ToString() && backCustomStockChart != null)
                {
                    ChartSeriesForm.Hide();
                    StopTimer();
                    cmsChart.Hide();
                    this.ContextMenuStrip = null;
                    backCustomStockChart.RefreshGraph(dicGraph);
                    backCustomStockChart.Size = new Size(0, 0);
                    backCustomStockChart.axStockChartX.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors while switching are logged rather than thrown, so the update re-enable
                // and spaceRate step below still run.
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "axStockChartX_PreviewKeyDown", ex);
            }

            // spaceRate stores the blank space as a fraction of the workspace, for example 60 /
            // 600 = 0.1, so axStockChartX_Resize can keep the same proportion.
            if (axStockChartX.RightDrawingSpacePixels >= 0 && getWorkSpace() > 0)
            {
                this.spaceRate = ((double)axStockChartX.RightDrawingSpacePixels) / ((double)getWorkSpace());
            }
            axStockChartX.SetContrlUpdate(1, 1);
        }
        #endregion

        #region Contextmenu event handle
        /// <summary>
        /// 定制选项点击事件
        /// </summary>
        private void menuItemGui_Click(object sender, EventArgs e)
        {
            // Opens a dialog that is given this control, showing it non-modally with this control
            // as owner.
            ChangePositionOrSize changePositionOrSize = new ChangePositionOrSize(this);
            changePositionOrSize.Show(this);
        }

        /// <summary>
        /// 表格
        /// </summary>

        private void tsmiTable_Click(object sender, EventArgs e)
        {
            // The panel is read before the dialog is shown, so the table opens on the panel that
            // was current when the menu was used.
            int graph = this.axStockChartX.CurrentPanel;
            if (BaseForm.GetDialogWorkSpace(guid) != null)
            {
                MainForm mainForm = BaseForm.GetDialogWorkSpace(guid).FormInstance as MainForm;
                // The table dialog is set up only when it is hidden; clicking again while it is
                // open does nothing.
                if (!mainForm.customerTableViewDialog.Visible)
                {
                    mainForm.customerTableViewDialog.Show(mainForm);
                    mainForm.customerTableViewDialog.CurrentPanel = graph;
                    mainForm.customerTableViewDialog.GroupID = groupID;
                    setTableSource();
                }
            }
        }

        /// <summary>
        /// 弹出窗口设置固定周期
        /// </summary>
        private void tsmi_Click(object sender, EventArgs e)
        {
            // The clicked menu item's Tag must hold the Lay it stands for; the local variable
            // hides the Lay dictionary field.
            ToolStripMenuItem toolStrip = sender as ToolStripMenuItem;
            Lay Lay = (Lay)toolStrip.Tag;
            SetFixedCycleForm setFixedCycleForm = new SetFixedCycleForm(Lay, guid);
            setFixedCycleForm.CustomStockChart = this;
            setFixedCycleForm.Show(this);
        }

        /// <summary>
        /// 应用指标
        /// </summary>
        private void tsmiSingleIndicator_Click(object sender, EventArgs e)
        {

            // One indicator form opens for each Lay on the current panel across all symbols, and
            // none when no Lay is on that panel; the clicked item's text names the indicator.
            int panelId = axStockChartX.CurrentPanel;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (Lay lay in symbol.DicLay.Values)
                {
                    if (panelId == lay.CurrentPanel)
                    {
                        ToolStripMenuItem toolStrip = sender as ToolStripMenuItem;
                        LuaFrameWork.SMGui.CustomerControls.IndicatorForm customerIndicatorForm = new LuaFrameWork.SMGui.CustomerControls.IndicatorForm(guid, toolStrip.Text, this);
                        customerIndicatorForm.Show(this);
                    }
                }
            }
        }

        /// <summary>
        /// 自定义周期
        /// </summary>
        private void tsmiCustomCycle_Click(object sender, EventArgs e)
        {
            // A new SetCycleForm replaces the one stored in the field on every click.
            setCycleForm = new SetCycleForm();
            setCycleForm.CustomStockChart = this;
            setCycleForm.Show(this);
        }

        #endregion AxStockChartX event handle
        /// <summary>
        /// AxStockChartX 重新分配大小调整右边距
        /// </summary>
        private void axStockChartX_Resize(object sender, EventArgs e)
        {
            // The blank space is rescaled only when it is positive and a ratio has been recorded:
            // with spaceRate 0.1, a workspace that grows to 800 gets 80 pixels.
            if (axStockChartX.RightDrawingSpacePixels > 0 && getWorkSpace() > 0 && spaceRate > 0)
            {
                axStockChartX.RightDrawingSpacePixels = Convert.ToInt32((double)getWorkSpace() * spaceRate);
            }
        }

        /// <summary>
        /// 对话框关闭后允许更新
        /// </summary>
        private void axStockChartX_HideDialog(object sender, EventArgs e)
        {
            // canbUpdate is also cleared by axStockChartX_ShowDialog; the two handlers are its
            // only writers in this code.
            canbUpdate = true;
        }

        /// <summary>
        /// 对话框显示时暂停更新
        /// </summary>
        private void axStockChartX_ShowDialog(object sender, EventArgs e)
        {
            canbUpdate = false;
        }

    }
}
