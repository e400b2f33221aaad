/*
 * Hosts an ActiveX stock chart (AxStockChartX) below a MenuStrip inside a UserControl; this part
 * of the partial class declares state shared across the class, builds the menus, tears the control
 * down and exposes simple properties. InitializeComponent creates the chart, the File, View,
 * Color, Style and Drawing menus and the dialogs, and wires menu clicks to tsmi*_Click handlers.
 * The private fields hold display flags, chart layout numbers, two helper forms and three Thread
 * references. Dispose stops those threads before it clears the message lists and releases the
 * chart. The properties are plain get/set wrappers over fields, with no validation.
 */
namespace StrategyMonitor.SMGui.CustomerControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using AxSTOCKCHARTXLib;
    using STOCKCHARTXLib;
    using log4net;
    using LuaFrameWork.Server;
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui.Common;

    /// <summary>
    /// 显示K线图的控件。
    /// </summary>
    [ToolboxItem(true)]
    public partial class CustomStockChart : UserControl, IEventListener, IDisplayGUIData
    {
        #region 常量

        /// <summary>
        /// Private constants, so their values are fixed at compile time and visible only inside
        /// this class.
        /// </summary>
        private const int DEFAULT_SCALE_HIGH = 100;
        private const int SCALE_FONTSIZE = 15;
        private const int NONMSGDAY = 15;

        #endregion

        #region 数据字段

        /// <summary>股票图的横向空间占比</summary>
        private int paddingRightPec;
        /// <summary>股票图的纵向空间占比</summary>
        private int paddingBottomPec;
        /// <summary>K线组号</summary>
        private int groupID;
        /// <summary>对对应的Sub对象的引用 </summary>
        private StrategyMonitor.SMGui.Common.Sub sub;
        /// <summary>对布局组对象的引用</summary>
        private StrategyMonitor.SMGui.Common.LayGroup layGroup;
        /// <summary>当前控件主ID</summary>
        private string mainEventId;
        /// <summary>当前选中的索引</summary>
        private int selectedEventIndex = 0;
        /// <summary>是否有数据</summary>
        private bool hasKline;
        /// <summary>当前记录</summary>
        private int currentRecord;
        /// <summary>判断是否需要重绘</summary>
        private bool redrawGraph;
        /// <summary>是否有新消息</summary>
        private bool hasNewMsg;
        /// <summary>当前K线图的开始时间</summary>
        private double startDate;
        /// <summary>数据同步使用</summary>
        private double formerDate;
        /// <summary>当前K线图的索引</summary>
        private int currentIndex;
        /// <summary>是否是首次更新K线图</summary>
        private bool firstUpdateGraph;
        /// <summary>K线图对象类型 </summary>
        private STOCKCHARTXLib.ObjectType e_ObjectType;
        /// <summary>记录K线图是否可以更新</summary>
        private bool canbUpdate = true;
        /// <summary>是否稍后更新K线图</summary>
        [Browsable(false)]
        private bool waitToUpdate;
        /// <summary>是否增加了K线指标线 </summary>
        private bool appendIndicator;
        /// <summary>是否增加了普通线条 </summary>
        private bool appendLine;
        /// <summary>当前K线图使用的时间周期</summary>
        private int currentDateType;
        /// <summary>当前K线图右边的间距</summary>
        private int rightMargin = 70;
        /// <summary>是否是测试版本</summary>
        private bool isTestVersion;
        /// <summary> 默认的K线宽度 </summary>
        private double spaceRate;
        /// <summary>是否手动缩放K线图大小</summary>
        private bool userZoomGraph;
        /// <summary>X轴的间隔高度</summary>
        private int xScaleSpace;
        /// <summary>用于更新时存储记录条数的</summary>
        private int lastRecordCount;
        /// <summary>是否锁定菜单 </summary>
        private bool lockMenu;
        /// <summary>是否已经获得了对应的时间参考 </summary>
        private bool hasGetTimeKey;
        /// <summary>Y轴的像素</summary>
        private int yPixel;
        /// <summary>是否延后绘制标题 </summary>
        private bool waitToDrawTitle;
        /// <summary>控制K线图中的指标的窗体 </summary>
        private SetCycleForm setCycleForm;
        /// <summary>控制K线图的系列的颜色</summary>
        public ChartSeriesForm ChartSeriesForm;
        /// <summary>指标菜单</summary>
        private ToolStripMenuItem tsmiIndicator;
        /// <summary>设置自定义周期</summary>
        private ToolStripMenuItem tsmiCustomCycle;
        /// <summary>点击右键时，临时保存</summary>
        private CustomStockChart backCustomStockChart;
        /// <summary>锁定菜单</summary>
        private ToolStripMenuItem tsmiLockMenu;
        /// <summary>是否刷新K线图线程标志</summary>
        private bool graphLoopFlag = true;
        /// <summary> 
        /// 是否更新老信息线程标志
        /// </summary>
        private bool oldMsgLoopFlag = true;
        /// <summary>刷新数据的线程</summary>
        private System.Threading.Thread symbolThread;
        /// <summary>是否更新老消息线程</summary>
        private System.Threading.Thread oldMsgThread;
        /// <summary>绘制左上角的线程</summary>
        private System.Threading.Thread drawTitleThread;


        #endregion

        #region 事件句柄对象

        /// <summary>
        /// The chart event delegates are kept in fields so that RemoveEvent can unsubscribe the
        /// same instances that were attached.
        /// </summary>
        private EventHandler axStockChartX_OnRButtonUp_Event;

        private EventHandler axStockChartX_Scroll_Event;

        /// <summary>
        /// PreviewKeyDown is the standard Control event, which the ActiveX wrapper inherits through
        /// AxHost, so the WinForms delegate type is used here.
        /// </summary>
        private PreviewKeyDownEventHandler axStockChartX_PreviewKeyDown_Event;

        private EventHandler axStockChartX_DoubleClickEvent_Event;

        /// <summary>
        /// These fields use the wrapper's own delegate types, because those chart events pass
        /// event-argument objects defined by the ActiveX library rather than EventArgs.
        /// </summary>
        private AxSTOCKCHARTXLib._DStockChartXEvents_MouseMoveEventHandler axStockChartX_MouseMoveEvent_Event;

        private AxSTOCKCHARTXLib._DStockChartXEvents_ItemRightClickEventHandler axStockChartX_ItemRightClick_Event;

        private EventHandler axStockChartX_Resize_Event;

        private EventHandler axStockChartX_ShowDialog_Event;

        private EventHandler axStockChartX_HideDialog_Event;

        private EventHandler axStockChartX_DialogCancel_Event;

        private EventHandler axStockChartX_OnLButtonDown_Event;

        private EventHandler axStockChartX_OnLButtonUp_Event;

        private AxSTOCKCHARTXLib._DStockChartXEvents_UserDrawingCompleteEventHandler axStockChartX_UserDrawingComplete_Event;

        private AxSTOCKCHARTXLib._DStockChartXEvents_MouseWheelEventHandler axStockChartX_MouseWheelEvent_Event;

        #endregion

        /// <summary>保存K线图底下的空间</summary>
        private int bottomMargin;

        /// <summary>
        /// Releases this control in a fixed order: worker threads first, then chart event handlers,
        /// the helper forms, the message lists and the ActiveX chart, and the designer container
        /// and base class last. Each step runs even when an earlier one throws, because the failure
        /// is only logged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The outer catch only logs, so a failure while hiding forms or clearing lists skips
            // the remaining cleanup in this block. The finally block still disposes the container
            // and the base class.
            try
            {
                //释放线程
                try
                {
                    // The null check covers a control disposed before this worker was ever
                    // created, since a reference field starts as null.
                    if (symbolThread != null)
                    {
                        // Thread.Abort raises ThreadAbortException inside the worker at whatever
                        // point it has reached. A worker stopped in the middle of chart or list
                        // access can leave that state half-updated, which is why the lists are
                        // cleared and the chart disposed only after all three aborts.
                        symbolThread.Abort();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed so the method goes on to stop the next
                    // thread instead of leaving it running.
                    log.Error(ex);
                }
                // Each thread is stopped in its own try, so a failing Abort on one thread still
                // lets the others be stopped.
                try
                {
                    if (oldMsgThread != null)
                    {
                        // Calling Abort on a thread that has already finished does nothing, so a
                        // repeated Dispose passes through here without error.
                        oldMsgThread.Abort();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                // This is the same guarded pattern as the two blocks above, kept separate so a
                // failure on the title thread cannot stop the cleanup after it.
                try
                {
                    if (drawTitleThread != null)
                    {
                        drawTitleThread.Abort();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

                //释放组件加载
                try
                {
                    // Handlers are detached before the ActiveX chart is disposed, so no chart
                    // event reaches this control while it is being torn down.
                    RemoveEvent();
                }
                catch (Exception ex)
                {
                    // If RemoveEvent throws partway, some handlers may still be attached when the
                    // chart is disposed below. The failure is only logged.
                    log.Error(ex);
                }
                //释放窗体
                this.Hide();
                // The helper forms are separate windows and are not children of this control, so
                // they are closed here. The IsDisposed check avoids disposing a form the user has
                // already closed.
                if (this.ChartSeriesForm != null && !this.ChartSeriesForm.IsDisposed)
                {
                    // The form is hidden before it is disposed, so it leaves the screen before its
                    // handle is released.
                    this.ChartSeriesForm.Hide();
                    this.ChartSeriesForm.Dispose();
                }
                // On a repeated Dispose, the IsDisposed check also skips forms that the first call
                // already disposed.
                if (this.setCycleForm != null && !this.setCycleForm.IsDisposed)
                {
                    this.setCycleForm.Hide();
                    this.setCycleForm.Dispose();
                }

                // These lists are cleared after the threads that fill them have been aborted.
                // Clearing them earlier would let a still-running worker add entries again.
                allMsgList.Clear();
                // Both lists are cleared here, but the list objects stay alive, so any code still
                // holding a reference sees them as empty, not null.
                inHandleMsgList.Clear();
                //释放ActiveX控件
                if (this.axStockChartX != null)
                {
                    // The field is set to null after disposal so that later code checking it for
                    // null sees the chart as gone. Disposing it again would hit a released COM
                    // object.
                    this.axStockChartX.Dispose();
                    this.axStockChartX = null;
                }
            }
            catch (Exception ex)
            {
                // An exception reaching here skips the rest of the try block, such as chart
                // disposal if list clearing failed. The finally block below still runs.
                log.Error(ex);
            }
            finally
            {
                // The designer container is disposed only on an explicit Dispose, not during
                // finalization, which follows the standard dispose pattern. base.Dispose must stay
                // last because it disposes child controls this method still uses.
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                // 父类的Dispose要最后进行
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The ContextMenuStrip is created with this container as its owner, so components.Dispose
        /// in Dispose also releases cmsChart.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This menu is public and is created with no items and only a minimal size; its contents
        /// depend on whatever code fills it.
        /// </summary>
        public ContextMenuStrip cmsChart;
        /// <summary>控件的K线图，主要是数据的显示</summary>
        public AxStockChartX axStockChartX;
        /// <summary>自定义的K线图的菜单</summary>
        public MenuStrip msMenu;
        /// <summary>
        /// Menu items created, nested and captioned by InitializeComponent; the top-level order is
        /// tsmiFile, tsmiView, tsmiColor, tsmiStyle, tsmiDrawing.
        /// </summary>
        private ToolStripMenuItem tsmiView;
        private ToolStripMenuItem tsmiGrid;
        private ToolStripMenuItem tsmiXGrid;
        private ToolStripMenuItem tsmiYGrid;
        /// <summary>
        /// A single ColorDialog is created once in InitializeComponent and kept for the life of the
        /// control, so it can be reused rather than created per click.
        /// </summary>
        private ColorDialog colorDialog;
        private ToolStripMenuItem tsmiColor;
        private ToolStripMenuItem tsmiBackColor;
        private ToolStripMenuItem tsmiForeColor;
        private ToolStripMenuItem tsmiSeries;
        private ToolStripMenuItem tsmiUpLine;
        private ToolStripMenuItem tsmiDownLine;
        private ToolStripMenuItem tsmiGridColor;
        private ToolStripMenuItem tsmiSeriesColor;
        private ToolStripMenuItem tsmiSingleBackColor;
        private ToolStripMenuItem tsmiGradientColor;
        private ToolStripMenuItem tsmiGradientTop;
        private ToolStripMenuItem tsmiGradientBottom;
        private ToolStripMenuItem tsmiValueView;
        private ToolStripMenuItem tsmiValueViewSingleColor;
        private ToolStripMenuItem tsmiGraidentValueView;
        private ToolStripMenuItem tsmiValueViewGradientTop;
        private ToolStripMenuItem tsmiValueViewGradientBottom;
        private ToolStripMenuItem tsmiSingleBarColor;
        private ToolStripMenuItem tsmiStyle;
        private ToolStripMenuItem tsmiThreeDStyle;
        private ToolStripMenuItem tsmiBarStyle;
        private ToolStripMenuItem tsmiStandard;
        private ToolStripMenuItem tsmiCandlestand;
        private ToolStripMenuItem tsmiShowWideCandles;
        private ToolStripMenuItem tsmiDisplayDarvasBoxes;
        private ToolStripMenuItem tsmiSeriesUpDownColor;
        private ToolStripMenuItem tsmiScaleAlignment;
        private ToolStripMenuItem tsmiScaleAlignLeft;
        private ToolStripMenuItem tsmiScaleAlignRight;
        private ToolStripMenuItem tsmiRecordLabels;
        private ToolStripMenuItem tsmiSeperators;
        private ToolStripMenuItem tsmiLeftClickValuePanel;
        private ToolStripMenuItem tsmiDisplayCrossHair;
        private ToolStripMenuItem tsmiDrawing;
        private ToolStripMenuItem tsmiAddLine;
        private ToolStripMenuItem tsmiAddHorizontalLine;
        private ToolStripMenuItem tsmiAddText;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripMenuItem tsmiSaveChartBitmap;
        /// <summary>
        /// InitializeComponent presets FileName to the designer's default text, which the dialog
        /// shows as the initial file name unless it is changed before the dialog opens.
        /// </summary>
        private OpenFileDialog ofdFile;
        private ToolStripMenuItem tsmiZoomUserDefined;
        private ToolStripMenuItem tsmiResetZoom;
        /// <summary>
        /// The save dialog is created with default settings; nothing in InitializeComponent sets a
        /// filter or file name on it.
        /// </summary>
        private SaveFileDialog sfdFile;

        private EventHandler m_axStockChartX_OnLButtonDown_Event;

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomStockChart));
            this.cmsChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.axStockChartX = new AxSTOCKCHARTXLib.AxStockChartX();
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveChartBitmap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiXGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecordLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeperators = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLeftClickValuePanel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisplayCrossHair = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoomUserDefined = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSingleBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGradientColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGradientTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGradientBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiForeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSingleBarColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGridColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeriesColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiValueView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiValueViewSingleColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGraidentValueView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiValueViewGradientTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiValueViewGradientBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBarStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCandlestand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThreeDStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowWideCandles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisplayDarvasBoxes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeriesUpDownColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddHorizontalLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddText = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.sfdFile = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX)).BeginInit();
            this.msMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsChart
            // 
            this.cmsChart.Name = "cmsChart";
            this.cmsChart.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsChart.Size = new System.Drawing.Size(61, 4);
            // 
            // axStockChartX
            // 
            this.axStockChartX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axStockChartX.Enabled = true;
            this.axStockChartX.Location = new System.Drawing.Point(0, 25);
            this.axStockChartX.Name = "axStockChartX";
            this.axStockChartX.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axStockChartX.OcxState")));
            this.axStockChartX.Size = new System.Drawing.Size(323, 214);
            this.axStockChartX.TabIndex = 1;
            // 
            // msMenu
            // 
            this.msMenu.BackColor = System.Drawing.SystemColors.Control;
            this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiView,
            this.tsmiColor,
            this.tsmiStyle,
            this.tsmiDrawing});
            this.msMenu.Location = new System.Drawing.Point(0, 0);
            this.msMenu.Name = "msMenu";
            this.msMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.msMenu.Size = new System.Drawing.Size(323, 24);
            this.msMenu.TabIndex = 2;
            this.msMenu.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrint,
            this.tsmiSaveChartBitmap});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(41, 20);
            this.tsmiFile.Text = "文件";
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Size = new System.Drawing.Size(142, 22);
            this.tsmiPrint.Text = "打印";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiSaveChartBitmap
            // 
            this.tsmiSaveChartBitmap.Name = "tsmiSaveChartBitmap";
            this.tsmiSaveChartBitmap.Size = new System.Drawing.Size(142, 22);
            this.tsmiSaveChartBitmap.Text = "保存股票图像";
            this.tsmiSaveChartBitmap.Click += new System.EventHandler(this.tsmiSaveChartBitmap_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGrid,
            this.tsmiScaleAlignment,
            this.tsmiRecordLabels,
            this.tsmiSeperators,
            this.tsmiLeftClickValuePanel,
            this.tsmiDisplayCrossHair,
            this.tsmiZoomUserDefined,
            this.tsmiResetZoom});
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Size = new System.Drawing.Size(41, 20);
            this.tsmiView.Text = "外观";
            // 
            // tsmiGrid
            // 
            this.tsmiGrid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiXGrid,
            this.tsmiYGrid});
            this.tsmiGrid.Name = "tsmiGrid";
            this.tsmiGrid.Size = new System.Drawing.Size(142, 22);
            this.tsmiGrid.Text = "网格";
            // 
            // tsmiXGrid
            // 
            this.tsmiXGrid.Name = "tsmiXGrid";
            this.tsmiXGrid.Size = new System.Drawing.Size(112, 22);
            this.tsmiXGrid.Text = "显示X轴";
            this.tsmiXGrid.Click += new System.EventHandler(this.tsmiXGrid_Click);
            // 
            // tsmiYGrid
            // 
            this.tsmiYGrid.Name = "tsmiYGrid";
            this.tsmiYGrid.Size = new System.Drawing.Size(112, 22);
            this.tsmiYGrid.Text = "显示Y轴";
            this.tsmiYGrid.Click += new System.EventHandler(this.tsmiYGrid_Click);
            // 
            // tsmiScaleAlignment
            // 
            this.tsmiScaleAlignment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScaleAlignLeft,
            this.tsmiScaleAlignRight});
            this.tsmiScaleAlignment.Name = "tsmiScaleAlignment";
            this.tsmiScaleAlignment.Size = new System.Drawing.Size(142, 22);
            this.tsmiScaleAlignment.Text = "刻度位置";
            // 
            // tsmiScaleAlignLeft
            // 
            this.tsmiScaleAlignLeft.Name = "tsmiScaleAlignLeft";
            this.tsmiScaleAlignLeft.Size = new System.Drawing.Size(94, 22);
            this.tsmiScaleAlignLeft.Text = "左侧";
            this.tsmiScaleAlignLeft.Click += new System.EventHandler(this.tsmiScaleAlignLeft_Click);
            // 
            // tsmiScaleAlignRight
            // 
            this.tsmiScaleAlignRight.Name = "tsmiScaleAlignRight";
            this.tsmiScaleAlignRight.Size = new System.Drawing.Size(94, 22);
            this.tsmiScaleAlignRight.Text = "右侧";
            this.tsmiScaleAlignRight.Click += new System.EventHandler(this.tsmiScaleAlignRight_Click);
            // 
            // tsmiRecordLabels
            // 
            this.tsmiRecordLabels.Name = "tsmiRecordLabels";
            this.tsmiRecordLabels.Size = new System.Drawing.Size(142, 22);
            this.tsmiRecordLabels.Text = "记录号";
            this.tsmiRecordLabels.Click += new System.EventHandler(this.tsmiRecordLabels_Click);
            // 
            // tsmiSeperators
            // 
            this.tsmiSeperators.Name = "tsmiSeperators";
            this.tsmiSeperators.Size = new System.Drawing.Size(142, 22);
            this.tsmiSeperators.Text = "分割线";
            this.tsmiSeperators.Click += new System.EventHandler(this.tsmiSeperators_Click);
            // 
            // tsmiLeftClickValuePanel
            // 
            this.tsmiLeftClickValuePanel.Name = "tsmiLeftClickValuePanel";
            this.tsmiLeftClickValuePanel.Size = new System.Drawing.Size(142, 22);
            this.tsmiLeftClickValuePanel.Text = "价格窗体";
            this.tsmiLeftClickValuePanel.Click += new System.EventHandler(this.tsmiLeftClickValuePanel_Click);
            // 
            // tsmiDisplayCrossHair
            // 
            this.tsmiDisplayCrossHair.Name = "tsmiDisplayCrossHair";
            this.tsmiDisplayCrossHair.Size = new System.Drawing.Size(142, 22);
            this.tsmiDisplayCrossHair.Text = "十字线";
            this.tsmiDisplayCrossHair.Click += new System.EventHandler(this.tsmiDisplayCrossHair_Click);
            // 
            // tsmiZoomUserDefined
            // 
            this.tsmiZoomUserDefined.Name = "tsmiZoomUserDefined";
            this.tsmiZoomUserDefined.Size = new System.Drawing.Size(142, 22);
            this.tsmiZoomUserDefined.Text = "放大选中区域";
            this.tsmiZoomUserDefined.Click += new System.EventHandler(this.tsmiZoomUserDefined_Click);
            // 
            // tsmiResetZoom
            // 
            this.tsmiResetZoom.Name = "tsmiResetZoom";
            this.tsmiResetZoom.Size = new System.Drawing.Size(142, 22);
            this.tsmiResetZoom.Text = "重置缩放";
            this.tsmiResetZoom.Click += new System.EventHandler(this.tsmiResetZoom_Click);
            // 
            // tsmiColor
            // 
            this.tsmiColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBackColor,
            this.tsmiForeColor,
            this.tsmiSeries,
            this.tsmiGridColor,
            this.tsmiSeriesColor,
            this.tsmiValueView});
            this.tsmiColor.Name = "tsmiColor";
            this.tsmiColor.Size = new System.Drawing.Size(41, 20);
            this.tsmiColor.Text = "颜色";
            // 
            // tsmiBackColor
            // 
            this.tsmiBackColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSingleBackColor,
            this.tsmiGradientColor});
            this.tsmiBackColor.Name = "tsmiBackColor";
            this.tsmiBackColor.Size = new System.Drawing.Size(118, 22);
            this.tsmiBackColor.Text = "背景";
            // 
            // tsmiSingleBackColor
            // 
            this.tsmiSingleBackColor.Name = "tsmiSingleBackColor";
            this.tsmiSingleBackColor.Size = new System.Drawing.Size(94, 22);
            this.tsmiSingleBackColor.Text = "单一";
            this.tsmiSingleBackColor.Click += new System.EventHandler(this.tsmiSingleBackColor_Click);
            // 
            // tsmiGradientColor
            // 
            this.tsmiGradientColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGradientTop,
            this.tsmiGradientBottom});
            this.tsmiGradientColor.Name = "tsmiGradientColor";
            this.tsmiGradientColor.Size = new System.Drawing.Size(94, 22);
            this.tsmiGradientColor.Text = "渐变";
            // 
            // tsmiGradientTop
            // 
            this.tsmiGradientTop.Name = "tsmiGradientTop";
            this.tsmiGradientTop.Size = new System.Drawing.Size(118, 22);
            this.tsmiGradientTop.Text = "自上而下";
            this.tsmiGradientTop.Click += new System.EventHandler(this.tsmiGradientTop_Click);
            // 
            // tsmiGradientBottom
            // 
            this.tsmiGradientBottom.Name = "tsmiGradientBottom";
            this.tsmiGradientBottom.Size = new System.Drawing.Size(118, 22);
            this.tsmiGradientBottom.Text = "自下而上";
            this.tsmiGradientBottom.Click += new System.EventHandler(this.tsmiGradientBottom_Click);
            // 
            // tsmiForeColor
            // 
            this.tsmiForeColor.Name = "tsmiForeColor";
            this.tsmiForeColor.Size = new System.Drawing.Size(118, 22);
            this.tsmiForeColor.Text = "文字";
            this.tsmiForeColor.Click += new System.EventHandler(this.tsmiForeColor_Click);
            // 
            // tsmiSeries
            // 
            this.tsmiSeries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSingleBarColor,
            this.tsmiUpLine,
            this.tsmiDownLine});
            this.tsmiSeries.Name = "tsmiSeries";
            this.tsmiSeries.Size = new System.Drawing.Size(118, 22);
            this.tsmiSeries.Text = "K线";
            // 
            // tsmiSingleBarColor
            // 
            this.tsmiSingleBarColor.Name = "tsmiSingleBarColor";
            this.tsmiSingleBarColor.Size = new System.Drawing.Size(94, 22);
            this.tsmiSingleBarColor.Text = "指定";
            this.tsmiSingleBarColor.Click += new System.EventHandler(this.tsmiSingleBarColor_Click);
            // 
            // tsmiUpLine
            // 
            this.tsmiUpLine.Name = "tsmiUpLine";
            this.tsmiUpLine.Size = new System.Drawing.Size(94, 22);
            this.tsmiUpLine.Text = "阳线";
            this.tsmiUpLine.Click += new System.EventHandler(this.tsmiUpLine_Click);
            // 
            // tsmiDownLine
            // 
            this.tsmiDownLine.Name = "tsmiDownLine";
            this.tsmiDownLine.Size = new System.Drawing.Size(94, 22);
            this.tsmiDownLine.Text = "阴线";
            this.tsmiDownLine.Click += new System.EventHandler(this.tsmiDownLine_Click);
            // 
            // tsmiGridColor
            // 
            this.tsmiGridColor.Name = "tsmiGridColor";
            this.tsmiGridColor.Size = new System.Drawing.Size(118, 22);
            this.tsmiGridColor.Text = "网格";
            this.tsmiGridColor.Click += new System.EventHandler(this.tsmiGridColor_Click);
            // 
            // tsmiSeriesColor
            // 
            this.tsmiSeriesColor.Name = "tsmiSeriesColor";
            this.tsmiSeriesColor.Size = new System.Drawing.Size(118, 22);
            this.tsmiSeriesColor.Text = "指标";
            this.tsmiSeriesColor.Click += new System.EventHandler(this.tsmiSeriesColor_Click);
            // 
            // tsmiValueView
            // 
            this.tsmiValueView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiValueViewSingleColor,
            this.tsmiGraidentValueView});
            this.tsmiValueView.Name = "tsmiValueView";
            this.tsmiValueView.Size = new System.Drawing.Size(118, 22);
            this.tsmiValueView.Text = "价格窗体";
            // 
            // tsmiValueViewSingleColor
            // 
            this.tsmiValueViewSingleColor.Name = "tsmiValueViewSingleColor";
            this.tsmiValueViewSingleColor.Size = new System.Drawing.Size(94, 22);
            this.tsmiValueViewSingleColor.Text = "单一";
            this.tsmiValueViewSingleColor.Click += new System.EventHandler(this.tsmiValueViewSingleColor_Click);
            // 
            // tsmiGraidentValueView
            // 
            this.tsmiGraidentValueView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiValueViewGradientTop,
            this.tsmiValueViewGradientBottom});
            this.tsmiGraidentValueView.Name = "tsmiGraidentValueView";
            this.tsmiGraidentValueView.Size = new System.Drawing.Size(94, 22);
            this.tsmiGraidentValueView.Text = "渐变";
            this.tsmiGraidentValueView.Click += new System.EventHandler(this.tsmiValueViewGradientTop_Click);
            // 
            // tsmiValueViewGradientTop
            // 
            this.tsmiValueViewGradientTop.Name = "tsmiValueViewGradientTop";
            this.tsmiValueViewGradientTop.Size = new System.Drawing.Size(118, 22);
            this.tsmiValueViewGradientTop.Text = "自上而下";
            this.tsmiValueViewGradientTop.Click += new System.EventHandler(this.tsmiValueViewGradientTop_Click);
            // 
            // tsmiValueViewGradientBottom
            // 
            this.tsmiValueViewGradientBottom.Name = "tsmiValueViewGradientBottom";
            this.tsmiValueViewGradientBottom.Size = new System.Drawing.Size(118, 22);
            this.tsmiValueViewGradientBottom.Text = "自下而上";
            this.tsmiValueViewGradientBottom.Click += new System.EventHandler(this.tsmiValueViewGradientBottom_Click);
            // 
            // tsmiStyle
            // 
            this.tsmiStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBarStyle,
            this.tsmiThreeDStyle,
            this.tsmiShowWideCandles,
            this.tsmiDisplayDarvasBoxes,
            this.tsmiSeriesUpDownColor});
            this.tsmiStyle.Name = "tsmiStyle";
            this.tsmiStyle.Size = new System.Drawing.Size(41, 20);
            this.tsmiStyle.Text = "样式";
            // 
            // tsmiBarStyle
            // 
            this.tsmiBarStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStandard,
            this.tsmiCandlestand});
            this.tsmiBarStyle.Name = "tsmiBarStyle";
            this.tsmiBarStyle.Size = new System.Drawing.Size(160, 22);
            this.tsmiBarStyle.Text = "K线样式";
            // 
            // tsmiStandard
            // 
            this.tsmiStandard.Name = "tsmiStandard";
            this.tsmiStandard.Size = new System.Drawing.Size(106, 22);
            this.tsmiStandard.Text = "美国线";
            this.tsmiStandard.Click += new System.EventHandler(this.tsmiStandard_Click);
            // 
            // tsmiCandlestand
            // 
            this.tsmiCandlestand.Name = "tsmiCandlestand";
            this.tsmiCandlestand.Size = new System.Drawing.Size(106, 22);
            this.tsmiCandlestand.Text = "普通";
            this.tsmiCandlestand.Click += new System.EventHandler(this.tsmiCandlestand_Click);
            // 
            // tsmiThreeDStyle
            // 
            this.tsmiThreeDStyle.Name = "tsmiThreeDStyle";
            this.tsmiThreeDStyle.Size = new System.Drawing.Size(160, 22);
            this.tsmiThreeDStyle.Text = "三维显示";
            this.tsmiThreeDStyle.Click += new System.EventHandler(this.tsmiThreeDStyle_Click);
            // 
            // tsmiShowWideCandles
            // 
            this.tsmiShowWideCandles.Name = "tsmiShowWideCandles";
            this.tsmiShowWideCandles.Size = new System.Drawing.Size(160, 22);
            this.tsmiShowWideCandles.Text = "显示宽线柱";
            this.tsmiShowWideCandles.Click += new System.EventHandler(this.tsmiShowWideCandles_Click);
            // 
            // tsmiDisplayDarvasBoxes
            // 
            this.tsmiDisplayDarvasBoxes.Name = "tsmiDisplayDarvasBoxes";
            this.tsmiDisplayDarvasBoxes.Size = new System.Drawing.Size(160, 22);
            this.tsmiDisplayDarvasBoxes.Text = "Darvas箱体公式";
            this.tsmiDisplayDarvasBoxes.Click += new System.EventHandler(this.tsmiDisplayDarvasBoxes_Click);
            // 
            // tsmiSeriesUpDownColor
            // 
            this.tsmiSeriesUpDownColor.Name = "tsmiSeriesUpDownColor";
            this.tsmiSeriesUpDownColor.Size = new System.Drawing.Size(160, 22);
            this.tsmiSeriesUpDownColor.Text = "指标阴/阳线颜色";
            // 
            // tsmiDrawing
            // 
            this.tsmiDrawing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddLine,
            this.tsmiAddHorizontalLine,
            this.tsmiAddText});
            this.tsmiDrawing.Name = "tsmiDrawing";
            this.tsmiDrawing.Size = new System.Drawing.Size(41, 20);
            this.tsmiDrawing.Text = "绘图";
            // 
            // tsmiAddLine
            // 
            this.tsmiAddLine.Name = "tsmiAddLine";
            this.tsmiAddLine.Size = new System.Drawing.Size(130, 22);
            this.tsmiAddLine.Text = "添加线条";
            // 
            // tsmiAddHorizontalLine
            // 
            this.tsmiAddHorizontalLine.Name = "tsmiAddHorizontalLine";
            this.tsmiAddHorizontalLine.Size = new System.Drawing.Size(130, 22);
            this.tsmiAddHorizontalLine.Text = "添加水平线";
            this.tsmiAddHorizontalLine.Click += new System.EventHandler(this.tsmiAddHorizontalLine_Click);
            // 
            // tsmiAddText
            // 
            this.tsmiAddText.Name = "tsmiAddText";
            this.tsmiAddText.Size = new System.Drawing.Size(130, 22);
            this.tsmiAddText.Text = "添加文本框";
            this.tsmiAddText.Click += new System.EventHandler(this.tsmiAddText_Click);
            // 
            // ofdFile
            // 
            this.ofdFile.FileName = "openFileDialog1";
            // 
            // CustomStockChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msMenu);
            this.Controls.Add(this.axStockChartX);
            this.Name = "CustomStockChart";
            this.Size = new System.Drawing.Size(323, 241);
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX)).EndInit();
            this.msMenu.ResumeLayout(false);
            this.msMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 属性

        /// <summary>
        /// Not shown in the designer property grid. Values are stored as given, with no range
        /// check.
        /// </summary>
        [Browsable(false)]
        public int PaddingRightPec
        {
            get { return this.paddingRightPec; }
            set { this.paddingRightPec = value; }
        }

        /// <summary>
        /// Like PaddingRightPec, the setter only stores the number; nothing is recalculated on set,
        /// so a new value matters only when code next reads the field.
        /// </summary>
        [Browsable(false)]
        public int PaddingBottomPec
        {
            get { return this.paddingBottomPec; }
            set { this.paddingBottomPec = value; }
        }

        /// <summary>
        /// Browsable(false) only hides the property from the designer property grid; it does not
        /// stop the designer from serializing the value, which is what
        /// DesignerSerializationVisibility controls.
        /// </summary>
        [Browsable(false)]
        public int GroupID
        {
            get { return this.groupID; }
            set { this.groupID = value; }
        }

        /// <summary>
        /// The setter stores whatever it is given, null included, without any check.
        /// </summary>
        [Browsable(false)]
        public StrategyMonitor.SMGui.Common.Sub Sub
        {
            get { return this.sub; }
            set { this.sub = value; }
        }

        /// <summary>
        /// Being protected, this property can be used only from this class and classes derived from
        /// it, unlike the public properties around it.
        /// </summary>
        [Browsable(false)]
        protected LayGroup LayGroup
        {
            get { return this.layGroup; }
            set { this.layGroup = value; }
        }

        /// <summary>
        /// Any string, null or empty included, is stored unchanged; no lookup or event is triggered
        /// on set.
        /// </summary>
        [Browsable(false)]
        public string MainEventId
        {
            get { return this.mainEventId; }
            set { this.mainEventId = value; }
        }

        /// <summary>
        /// The field starts at 0 from its initializer; the setter does not check the value against
        /// any list or count, so a negative or out-of-range index is stored as given.
        /// </summary>
        [Browsable(false)]
        public int SelectedEventIndex
        {
            get { return this.selectedEventIndex; }
            set { this.selectedEventIndex = value; }
        }

        /// <summary>
        /// Reads and writes the interval field, which is declared in another part of this partial
        /// class.
        /// </summary>
        [Browsable(false)]
        public int Interval
        {
            // The getter and setter pass the value through unchanged, so a zero or negative
            // interval is stored without a check.
            get { return this.interval; }
            set { this.interval = value; }
        }

        #endregion
    }

}
