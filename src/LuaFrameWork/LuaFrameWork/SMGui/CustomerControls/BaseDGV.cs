/*
 * A DataGridView subclass that holds the shared state for data-driven tables: a main DataTable
 * with its view and shadow copy guarded by lock objects, per-column format, condition and compute
 * dictionaries, click-action dictionaries, row buffers for highlighting and warning sounds, and a
 * message queue with a wait handle. InitializeComponent wires the grid's mouse, paint, format and
 * sort events and starts a 200 ms row timer. InitTable, initGrid and initHead then read the Table
 * definition in tableInformation to name the grid, register it with its dialog workspace, enable
 * double buffering, pick row and header fonts, colors and header height, and hook paint handlers
 * that frame selected rows. tableInformation must be set before any of those three run, since each
 * dereferences it, and InitTable also needs m_guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.Server;
using System.Resources;
using SMLibrary.SMGui.Utils;
using LuaFrameWork.LocalLuaVM;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        #region GlitterInRowAndSet
        // 日志
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //订阅与反订阅, 需要对这个值做累加计数
        protected int requestID = int.MinValue;
        /// <summary>
        /// Starts at int.MinValue; the getter and setter pass the field through unchecked, so any
        /// counting is left to callers.
        /// </summary>
        public int RequestID
        {
            get { return requestID; }
            set { requestID = value; }
        }
        //传入参数表的主键列表
        protected List<string> primaryKeyList = new List<string>();
        //传入参数集的主键列表
        protected List<string> detailPrimaryKeyList = new List<string>();

        //事件字典
        //双击事件
        protected Dictionary<string, List<CommonAction>> doubleClickDic = new Dictionary<string, List<CommonAction>>();
        //单击事件
        protected Dictionary<string, List<CommonAction>> singleClickDic = new Dictionary<string, List<CommonAction>>();
        //校验事件
        protected Dictionary<string, List<CommonAction>> checkBoxClickDic = new Dictionary<string, List<CommonAction>>();
        #endregion

        #region para
        //右键菜单
        //表头的菜单
        public ContextMenuStrip headerRightMenu = new ContextMenuStrip();
        //数据行的菜单
        public ContextMenuStrip rightMenu = new ContextMenuStrip();
        //被点击的是哪一列
        protected int colIndexOfRightMenu = -1;

        //列排序前的属性
        private string cdgvOldColumnName = string.Empty;
        private SortOrder cdgvSortOrder;
        protected List<string> visiableEventDialogList = new List<string>();
        // 表所在的DialogGUID
        protected string m_guid = String.Empty;

        // 行的默认字体与颜色
        private Font defaultFont;
        /// <summary>
        /// Set by initGrid from the configured row font color, or from ForeColor when no row font
        /// is configured.
        /// </summary>
        private Color defaultColor;
        // 表头的渐变色
        private GradientBrush headGradientColor;

        #region 数据存储属性
        // CommonData
        protected DataTable commonDT = new DataTable();
        // commonDT的视图
        protected DataView commonDV;
        // 为了不 lock commonDT 为其创造的影子
        protected DataTable dataTableDummy = new DataTable();
        //存储汇总信息的DataTable
        protected DataTable summaryDT = new DataTable();
        //存储明细信息的DataTable
        protected DataTable detailDT = new DataTable();
        // 每次更新数据的时候用到来暂存必将行的DT
        private DataTable neededUpdateRowDT = new DataTable();

        // 每次update的时候，行内容变更了，就会把这一行放到Dictionary中
        private Dictionary<string, BaseDGV.OldRowAndNewRow> oldRowAndNewRowDic = new Dictionary<string, BaseDGV.OldRowAndNewRow>();

        //需要以千分位形式展现出来的列
        private List<string> showCommaColumnsList = new List<string>();
        //需要特殊展示的类型
        private Dictionary<string, FormatType> columnFormatTypeDic = new Dictionary<string, FormatType>();
        // 密文显示字典
        private Dictionary<string, string> passwordCharDic = new Dictionary<string, string>();
        //计算列的定义
        protected Dictionary<string, ComputeField> computeFieldDic = new Dictionary<string, ComputeField>();
        /// <summary>
        /// Lists of TableCondition per string key; tableconditionlock below is a separate lock
        /// object, distinct from commonDTLockObj and dataTableDummyLockObj.
        /// </summary>
        protected Dictionary<string, List<TableCondition>> tableConditionDic = new Dictionary<string, List<TableCondition>>();
        private object tableconditionlock = new object();
        //排序的方法
        protected Dictionary<string, string> sortDataTypeDic = new Dictionary<string, string>();
        //下拉框的值
        protected Dictionary<string, List<string>> spinPropertyDic = new Dictionary<string, List<string>>();
        //高亮List
        private List<FilterInfo> highLightList = new List<FilterInfo>();
        //表头排序需求
        protected List<string> sortExclude = new List<string>();
        /// <summary>
        /// Paired with sortExclude above; this one maps a key to a bool, while sortExclude is a
        /// plain list of names.
        /// </summary>
        protected Dictionary<string, bool> sortInclude = new Dictionary<string, bool>();
        // 包括commonDT的写和读，等于有两把锁
        public object commonDTLockObj = new object();
        // dataTableDummy的锁
        protected object dataTableDummyLockObj = new object();
        #endregion

        protected LuaTools luaTools;

        //刷新线程是否在运行
        protected volatile bool isThreadRunning = false;

        //刷新表格的线程
        protected Thread updateDataThread;
        //创建一个委托
        private UpdateDataToTableDelegate m_UpdateDataDeleImp;

        //添加变色的能力
        private List<string> m_glitterFieldList;

        protected Thread updateGFRowThread = null;
        protected Thread updateSFRowThread = null;

        #region 新下单添加，表格新单闪烁
        /// <summary>
        /// Initialised to the construction time, not to a minimum value, so any elapsed-time check
        /// against it starts counting from grid creation.
        /// </summary>
        private DateTime m_last_threadUpdateData = DateTime.Now;
        private Dictionary<string, List<string>> m_Buffer_RowFilter = new Dictionary<string, List<string>>();
        #endregion

        #region 需要更新的高亮记录
        //表格的定义信息
        protected Table tableInformation;
        /// <summary>
        /// Each string key maps to a list of strings; neededUpdateSFRowDic below has the same
        /// shape.
        /// </summary>
        private Dictionary<string, List<String>> neededUpdateGFRowDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Nested map: an outer string key, then an inner string key to an int count or direction
        /// value.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> upDownDic = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>
        /// A single player created eagerly; spDic below keeps further players per string key.
        /// </summary>
        protected SoundPlayer player = new SoundPlayer();

        private Dictionary<string, List<String>> neededUpdateSFRowDic = new Dictionary<string, List<string>>();
        private List<string> existWarningSoundList = new List<string>();
        private Dictionary<string, SoundPlayer> spDic = new Dictionary<string, SoundPlayer>();
        //作为一个预存的缓冲区
        protected Dictionary<string, DataGridViewRow> dataDic = new Dictionary<string, DataGridViewRow>();
        /// <summary>
        /// Keyed by an int, each holding a queue of object arrays, so entries under one key are
        /// taken out in the order they were queued.
        /// </summary>
        private Dictionary<Int32, Queue<Object[]>> m_Buffer4FindDRInDTDic = new Dictionary<int, Queue<object[]>>();
        private Dictionary<string, DataGridViewRow> summaryRowDic = new Dictionary<string,DataGridViewRow>();
        #endregion

        #region 事件处理用到的队列
        protected Queue<object> m_toProcData = new Queue<object>();
        /// <summary>
        /// Created unsignaled (false), so any WaitOne on it blocks until Set is called.
        /// </summary>
        protected ManualResetEvent waitCommandProcComplete = new ManualResetEvent(false);
        /// <summary>
        /// volatile covers only reads and writes of the field reference; the Queue object itself
        /// has no built-in synchronization.
        /// </summary>
        protected volatile Queue<SSMessageContainer> m_SSMessageQueue = new Queue<SSMessageContainer>();
        private bool isBeep = false;
        // 为1的时候在DealCommandProc是会执行Dialog的事件，不然DealCommandProc不会执行那些事件
        protected volatile bool m_IsDealSSEvent_Event = false;
        protected WaitCallback m_SSEventMessageProc;

        private StrategyRunMode m_StrategyRunMode;
        #endregion

        // 图片缓存
        private Dictionary<string, Image> imageCache = new Dictionary<string, Image>();

        // 表格实现鼠标悬停时显示tips的效果
        private ToolTip tip = new ToolTip();
        //表格的过滤list
        private List<FilterInfo> filterList = new List<FilterInfo>();
        protected string refreshTableFilter = string.Empty;

        #endregion

        #region property
        /// <summary>
        /// This setter and the ones below replace the stored reference directly, so callers share
        /// the same collection objects the grid uses.
        /// </summary>
        public List<string> VisiableEventDialogList
        {
            get { return visiableEventDialogList; }
            set { visiableEventDialogList = value; }
        }

        public string M_guid
        {
            get { return m_guid; }
            set { m_guid = value; }
        }

        public Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        /// <summary>
        /// Setting this replaces commonDT only; commonDV is a separate field and is not rebuilt
        /// here.
        /// </summary>
        public DataTable CommonDT
        {
            get { return commonDT; }
            set { commonDT = value; }
        }

        public DataTable DataTableDummy
        {
            get { return dataTableDummy; }
            set { dataTableDummy = value; }
        }

        public DataView CommonDV
        {
            get { return commonDV; }
            set { commonDV = value; }
        }

        public Dictionary<string, ComputeField> ComputeFieldDic
        {
            get { return computeFieldDic; }
            set { computeFieldDic = value; }
        }

        public List<FilterInfo> HighLightList
        {
            get { return highLightList; }
            set { highLightList = value; }
        }
        #endregion

        #region event
        /// <summary>
        /// Delegate lists kept apart from the public RefreshTable and RefreshGraph events declared
        /// below.
        /// </summary>
        protected List<RefreshOtherGraph> RefreshGraphEvents = new List<RefreshOtherGraph>();
        protected List<RefreshOtherTable> RefreshOtherTableEvents = new List<RefreshOtherTable>();

        public event RefreshOtherTable RefreshTable;

        //刷新其他图形
        public event RefreshOtherGraph RefreshGraph;
        #endregion

        #region init grid
        public BaseDGV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid is added to the container before InitializeComponent, so disposing the
        /// container also disposes this grid.
        /// </summary>
        public BaseDGV(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrRow;

        /// <summary>
        /// components owns tmrRow, so disposing it stops and releases the timer before the base
        /// grid is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here with a 200 ms interval, so tmrRow_Tick starts firing as soon
        /// as the grid is created, before InitTable or initGrid run. BeginInit/EndInit and
        /// Suspend/ResumeLayout batch the setup so the grid does not lay out once per property
        /// change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrRow = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrRow
            // 
            this.tmrRow.Enabled = true;
            this.tmrRow.Interval = 200;
            this.tmrRow.Tick += new System.EventHandler(this.tmrRow_Tick);
            // 
            // RowTemplate
            // 
            this.RowTemplate.Height = 23;
            this.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.BaseDGV_CellValueChanged);
            this.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BaseDGV_CellMouseClick);
            this.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.BaseDGV_SortCompare);
            this.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.BaseDGV_CellMouseLeave);
            this.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BaseDGV_ColumnHeaderMouseClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BaseDGV_MouseClick);
            this.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BaseDGV_CellMouseDown);
            this.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.BaseDGV_CellFormatting);
            this.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.BaseDGV_CellMouseEnter);
            this.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.BaseDGV_CellPainting);
            this.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BaseDGV_CellMouseDoubleClick);
            this.CurrentCellDirtyStateChanged += new System.EventHandler(this.BaseDGV_CurrentCellDirtyStateChanged);
            this.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.BaseDGV_DataError);
            this.Resize += new System.EventHandler(this.BaseDGV_Resize);
            this.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.BaseDGV_CellContentClick);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected virtual void InitTable()
        {
            // A null table name becomes an empty string so Name is never null.
            this.Name = tableInformation.Name == null ? "" : tableInformation.Name;
            //把新生成的元素注册到Dialog的工作区
            (BaseForm.GetDialogWorkSpace(m_guid)).RegisterSSControlList.Add(this);

            // 设置DoubleBuffer表格滚动就不会闪烁
            SetStyle(ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint, true);
            // Applies the style bits just set; without it the double-buffer flags would not take
            // effect on the existing control.
            UpdateStyles();

            //重绘表格事件
            if (tableInformation.SelectedRowFrameWidth > 0)
            {
                // The frame handlers are attached only when the frame width is positive and a
                // frame color is set; otherwise rows paint with the default selection look.
                if (tableInformation.SelectedRowFrameColor != null)
                {
                    this.RowPostPaint += this.CustomerDataGridView_RowPostPaint;
                    this.RowPrePaint += this.CustomerDataGridView_RowPrePaint;
                    this.Scroll += this.CustomerDataGridView_Scroll;
                }
            }

            // With a multi-level header, any column width change repaints the whole grid so the
            // header cells line up again.
            if (tableInformation.GridMutiHead != null)
            {
                ColumnWidthChanged += CustomerDataGridView_ColumnWidthChanged;
            }
        }

        private void CustomerDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            log.Info("CustomerDataGridView_ColumnWidthChanged");
            Refresh();
        }

        //重绘表格，以便达到选中整行的效果
        #region 重绘表格
        private void CustomerDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The frame is as wide as the row, or as wide as the visible columns when they are
            // narrower. Example: a row 800 px wide with visible columns totalling 600 px gives a
            // 600 px frame, so it never reaches into the empty area on the right.
            int middleWidth = e.RowBounds.Width;

            if (Columns.GetColumnsWidth(DataGridViewElementStates.Visible) <= e.RowBounds.Width)
            {
                middleWidth = Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            }

            // The loop runs from the last column down to 0. first is overwritten at each visible
            // column and ends at the lowest visible index, while last is set only once, at the
            // highest. Example: columns 0 and 4 hidden, 1 to 3 visible, gives first = 1 and last =
            // 3.
            int first = -1;
            int last = -1;
            int k = Columns.Count - 1;
            for (; k >= 0; k--)
            {
                if (Columns[k].Visible)
                {
                    first = k;
                    if (last == -1)
                    {
                        last = k;
                    }
                }
            }

            // No visible column means there is no edge to frame.
            if (first == -1)
                return;

            // Each selected row's index is compared with the row being painted, so only selected
            // rows get a frame.
            for (int i = 0; i < SelectedRows.Count; i++)
            {
                if (e.RowIndex == SelectedRows[i].Index)
                {
                    // Left and right edges start at the full frame width and are dropped to 0 when
                    // that edge column is scrolled partly or fully out of view.
                    int leftStyle = tableInformation.SelectedRowFrameWidth;
                    int rightStyle = tableInformation.SelectedRowFrameWidth;
                    if (Rows[e.RowIndex].Cells[first].Displayed)
                    {
                        // With cutOverflow true the rectangle covers only the visible part of the
                        // column, so a width below the column's own width means it is clipped.
                        Rectangle rect = GetColumnDisplayRectangle(first, true);
                        if (rect.Width == Columns[first].Width)
                        {
                            //可见则显示边框
                        }
                        else if (first != last)
                        {
                            leftStyle = 0;          //部分显示则放弃边框   第一个
                        }
                    }
                    else if (first != last)
                    {
                        // The left edge is dropped only when first differs from last; with a
                        // single visible column the left edge stays, while the right edge still
                        // follows its own checks.
                        leftStyle = 0;      //左边没边框
                    }

                    if (Rows[e.RowIndex].Cells[last].Displayed)
                    {
                        Rectangle rect = GetColumnDisplayRectangle(last, true);
                        if (rect.Width == Columns[last].Width)
                        {
                            //可见则显示边框
                        }
                        else
                        {
                            rightStyle = 0;      //部分显示则放弃边框     最后一个
                        }
                    }
                    else
                    {
                        rightStyle = 0;
                    }

                    //绘制选中的框体
                    Graphics g = e.Graphics;
                    // Shifted one pixel right and narrowed by one pixel to fit inside the row
                    // bounds.
                    Rectangle rectangle = new Rectangle(e.RowBounds.X + 1, e.RowBounds.Y, middleWidth - 1, e.RowBounds.Height);
                    // Arguments run left, top, right, bottom; top and bottom always use the full
                    // frame width, while left and right use the values computed above.
                    ControlPaint.DrawBorder(g, rectangle, tableInformation.SelectedRowFrameColor, leftStyle, ButtonBorderStyle.Solid, tableInformation.SelectedRowFrameColor, tableInformation.SelectedRowFrameWidth, ButtonBorderStyle.Solid, tableInformation.SelectedRowFrameColor, rightStyle, ButtonBorderStyle.Solid, tableInformation.SelectedRowFrameColor, tableInformation.SelectedRowFrameWidth, ButtonBorderStyle.Solid);

                }
            }
        }
        private void CustomerDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Clearing the Focus part stops the dotted focus rectangle from being drawn over the
            // selection frame.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
            return;
        }

        private void CustomerDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Edge visibility depends on the scroll position, so the whole grid is repainted to
            // redraw frames with the current left and right edges.
            this.Invalidate();
        }
        #endregion

        protected virtual void initGrid()
        {
            RowHeadersVisible = false;
            AllowUserToResizeRows = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;

            // Color.Empty marks an unset color, so the grid keeps its default line color.
            if (tableInformation.GridLineColor != Color.Empty)
            {
                GridColor = tableInformation.GridLineColor;
            }

            FontStyle fontStyle = FontStyle.Regular;
            // The font is built from the configured type and size, with Bold and Italic OR-ed into
            // the style; without a row font, the grid's own Font and ForeColor are used.
            if (tableInformation.RowFont != null)
            {
                if (tableInformation.RowFont.Bold == true)
                    fontStyle |= FontStyle.Bold;
                if (tableInformation.RowFont.Italic == true)
                    fontStyle |= FontStyle.Italic;

                defaultFont = new System.Drawing.Font(tableInformation.RowFont.Type, tableInformation.RowFont.Size, fontStyle);
                defaultColor = tableInformation.RowFont.Color;
            }
            else
            {
                defaultFont = this.Font;
                defaultColor = this.ForeColor;
            }

            // Selection color precedence: the configured highlight color, otherwise the system
            // highlight for CustomerInputTable, otherwise black.
            if (tableInformation.HighLightRowColor != Color.Empty)
            {
                RowTemplate.DefaultCellStyle.SelectionBackColor = tableInformation.HighLightRowColor;
            }
            else if (this is CustomerInputTable)
            {
                RowTemplate.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            }
            else
            {
                RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Black;
            }

            if (tableInformation.AlternatingRowsDefaultCellStyleBackColor != Color.Empty)
            {
                AlternatingRowsDefaultCellStyle.BackColor = tableInformation.AlternatingRowsDefaultCellStyleBackColor;
            }

            if (tableInformation.HeadGradientColor != null)
                headGradientColor = tableInformation.HeadGradientColor;

            // Rows are selected whole; MultiSelect is first cleared and then set from the table
            // definition, so the configured value is what remains.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
            this.MultiSelect = tableInformation.MultiSelect;
        }

        protected void initHead()
        {
            // Header visual styles must be off, or the header BackColor set next would be ignored
            // in favour of the theme.
            this.EnableHeadersVisualStyles = false;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            ColumnHeadersDefaultCellStyle.BackColor = tableInformation.HeadingBackColor;

            FontStyle fontStyle = FontStyle.Regular;
            if (tableInformation.HeadingFont != null)
            {
                if (tableInformation.HeadingFont.Bold == true)
                    fontStyle |= FontStyle.Bold;
                if (tableInformation.HeadingFont.Italic == true)
                    fontStyle |= FontStyle.Italic;

                ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(tableInformation.HeadingFont.Type, tableInformation.HeadingFont.Size, fontStyle);
                ColumnHeadersDefaultCellStyle.ForeColor = tableInformation.HeadingFont.Color;
            }
            else
            {
                ColumnHeadersDefaultCellStyle.Font = this.Font;
                ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.WindowText;
            }

            // HeadingHeight below 0 keeps visible headers at their default height, 0 hides them,
            // and a positive value such as 30 shows them at exactly 30 pixels.
            if (tableInformation.HeadingHeight < 0)
                ColumnHeadersVisible = true;     //默认情况
            else if (tableInformation.HeadingHeight == 0)
                ColumnHeadersVisible = false;
            else
            {
                ColumnHeadersVisible = true;
                ColumnHeadersHeight = tableInformation.HeadingHeight;
            }

            // Resizing is disabled after the height is set, so the user cannot drag the header
            // height away from the configured value.
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        #endregion
    }
}
