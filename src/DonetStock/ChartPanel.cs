/*
 * Holds the state of one chart panel rather than drawing it: its left and right vertical scales,
 * its horizontal scale, a name-keyed set of series, user paint lines, a tip series, per-key Y
 * ranges, its rectangle and its pens, brushes and font. Every property reads or replaces its
 * backing field directly, with no checks. The pens and brushes live until the finalizer disposes
 * whichever instances the fields hold at that point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace DonetStock
{
    /// <summary>
    /// 主面板
    /// </summary>
    public class ChartPanel
    {
        #region variable
        /// <summary>
        /// Both vertical scales and the horizontal scale are built when the panel is built, so they
        /// are non-null until a setter replaces them.
        /// </summary>
        VerticalScale leftYScale = new VerticalScale();//左垂直刻度
        VerticalScale rightYScale = new VerticalScale();//右垂直刻度
        HorizontalScale calenderScale = new HorizontalScale();//横向刻度

        bool isMain = true;
        /// <summary>
        /// White pen of the default width of 1, used for the cross hair; CrossHair_Pen can replace
        /// it.
        /// </summary>
        private Pen crossHair_Pen = new Pen(Color.White);//十字线
        int maxTitleLine = 3;

        int gridInterval = 3;//横向网格高度
        private bool userDefinedTitle = false;
        List<UserDefinedTitle> titleFieldList = new List<UserDefinedTitle>();
        private string panelTitle = string.Empty;
        private bool showGrid = true;
        /// <summary>
        /// The Y range is kept per int key, so several scales can hold their own maximum and
        /// minimum; the constructor seeds key 0 only.
        /// </summary>
        Dictionary<int, double> maxValue = new Dictionary<int, double>();
        Dictionary<int, double> minValue = new Dictionary<int, double>();
        Rectangle rect = new Rectangle();
        /// <summary>
        /// Series are keyed by name, and dictionary keys are unique, so two series in one panel
        /// cannot share a name.
        /// </summary>
        private Dictionary<string, BaseSeries> seriesDic = new Dictionary<string, BaseSeries>();
        private List<PaintLineBase> paintLineList = new List<PaintLineBase>();
        ChartTip eventTipSeries = new ChartTip();
        List<string> yScaleField = new List<string>();

        #endregion 

        #region constructor function
        public ChartPanel()
        {
            // panelBorder_Pen and grid_Pen are declared further down, but field initializers run
            // before the constructor body, so both pens already exist when their dash style is set
            // here.
            panelBorder_Pen.DashStyle = DashStyle.Dash;
            grid_Pen.DashStyle = DashStyle.Dash;
            
            // Seeding key 0 with 0 for both bounds means a lookup of scale 0 finds a 0..0 range
            // instead of throwing KeyNotFoundException before any data has set real bounds.
            maxValue[0] = 0;
            minValue[0] = 0;
        }

        /// <summary>
        /// Runs on the finalizer thread at a time set by the garbage collector. The null checks are
        /// needed because the public setters accept null for any of these pens and brushes.
        /// </summary>
        ~ChartPanel()
        {
            if (panelBorder_Pen != null)
            {
                panelBorder_Pen.Dispose();
            }
            if (titleFont_Brush != null)
            {
                titleFont_Brush.Dispose();
            }
            if (grid_Pen != null)
            {
                grid_Pen.Dispose();
            }
            if (crossHair_Pen != null)
            {
                crossHair_Pen.Dispose();
            }
            if (bgBrush != null)
            {
                bgBrush.Dispose();
            }
        }
        #endregion

        #region 属性
        public VerticalScale LeftYScale
        {
            get { return leftYScale; }
            set { leftYScale = value; }
        }

        public VerticalScale RightYScale
        {
            get { return rightYScale; }
            set { rightYScale = value; }
        }

        public HorizontalScale CalenderScale
        {
            get { return calenderScale; }
            set { calenderScale = value; }
        }

        public bool IsMain
        {
            get { return isMain; }
            set { isMain = value; }
        }

        public Pen CrossHair_Pen
        {
            get { return crossHair_Pen; }
            set { crossHair_Pen = value; }
        }

        public int MaxTitleLine
        {
            get { return maxTitleLine; }
            set { maxTitleLine = value; }
        }
        
        public int GridInterval
        {
            get { return gridInterval; }
            set { gridInterval = value; }
        }

        public List<UserDefinedTitle> TitleFieldList
        {
            get { return titleFieldList; }
            set { titleFieldList = value; }
        }

        public bool UserDefinedTitle
        {
            get { return userDefinedTitle; }
            set { userDefinedTitle = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class ties it to the key the panel is held under.
        /// </summary>
        private int panelID; //在panelList的键

        public int PanelID
        {
            get { return panelID; }
            set { panelID = value; }
        }
        
        /// <summary>
        /// Plain int with a default of 0; this class does not range-check it or use it in any
        /// calculation.
        /// </summary>
        private int verticalPercent; //高度

        public int VerticalPercent
        {
            get { return verticalPercent; }
            set { verticalPercent = value; }
        }

        public string PanelTitle
        {
            get { return panelTitle; }
            set { panelTitle = value; }
        }
        
        public bool ShowGrid
        {
            get { return showGrid; }
            set { showGrid = value; }
        }
        
        /// <summary>
        /// Y坐标的最大值,每个左右坐标都有自己的
        /// </summary>
        [Browsable(false)]
        public Dictionary<int, double> MaxValue
        {
            get
            {
                return maxValue;
            }
            // Assigning a new dictionary drops the key-0 entry the constructor seeded, unless the
            // new dictionary has its own key 0.
            set
            {
                maxValue = value;
            }
        }
        
        /// <summary>
        /// Y坐标的最小值
        /// </summary>
        [Browsable(false)]
        public Dictionary<int, double> MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
            }
        }

        /// <summary>
        /// 当前面板区域大小
        /// </summary>
        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }
        
        /// <summary>
        /// 保存所有 Series
        /// </summary>
        public Dictionary<string, BaseSeries> SeriesDic
        {
            get
            {
                return seriesDic;
            }
            set
            {
                seriesDic = value; ;
            }
        }
        
        /// <summary>
        /// 用户画线
        /// </summary>
        public List<PaintLineBase> PaintLineList
        {
            get { return paintLineList; }
            set { paintLineList = value; }
        }
        
        /// <summary>
        /// 消息炸弹显示
        /// </summary>
        public ChartTip EventTipSeries
        {
            get { return eventTipSeries; }
            set { eventTipSeries = value; }
        }

        public List<string> YScaleField
        {
            get
            {
                return yScaleField;
            }
            set
            {
                yScaleField = value;
            }
        }

        #endregion

        #region Draw
        //面板绘制

        Color bgBeginColor = Color.Black;
        Color bgEndColor = Color.Black;
        /// <summary>
        /// This brush is created black on its own, and the BgBeginColor and BgEndColor setters only
        /// store colors, so changing them does not change this brush.
        /// </summary>
        Brush bgBrush = new SolidBrush(Color.Black);
        public Color BgBeginColor
        {
            get { return bgBeginColor; }
            set { bgBeginColor = value; }
        }

        public Color BgEndColor
        {
            get { return bgEndColor; }
            set { bgEndColor = value; }
        }

        public Brush BgBrush
        {
            get { return bgBrush; }
            set { bgBrush = value; }
        }

        public Pen PanelBorder_Pen
        {
            get { return panelBorder_Pen; }
            set { panelBorder_Pen = value; }
        }

        public Brush TitleFont_Brush
        {
            get { return titleFont_Brush; }
            set { titleFont_Brush = value; }
        }

        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        public Pen Grid_Pen
        {
            get { return grid_Pen; }
            set { grid_Pen = value; }
        }

        /// <summary>
        /// 标题区高度
        /// </summary>
        float titleHeight = 30.0f;
        /// <summary>
        /// Browsable(true) lets a property grid show this value, while MaxValue and MinValue are
        /// hidden with Browsable(false).
        /// </summary>
        [Browsable(true)]
        public float TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }

        //版块边框
        Pen panelBorder_Pen = new Pen(Color.SkyBlue);

        /// <summary>
        /// 标题字体颜色
        /// </summary>
        Brush titleFont_Brush = new SolidBrush(Color.White);

        /// <summary>
        /// 图表标题字体
        /// </summary>
        Font titleFont = new Font("New Times Roman", 9.0f);

        //grid横线
        Pen grid_Pen = new Pen(Color.FromArgb(100, Color.Red));
        #endregion

        /// <summary>
        /// Defaults to 0 and is only stored by this class.
        /// </summary>
        float topMargin;
        public float TopMargin
        {
            get
            {
                return topMargin;
            }
            set
            {
                topMargin = value;
            }
        }

        /// <summary>
        /// Null until a Chips object is assigned, so any reader has to handle a panel without
        /// chips.
        /// </summary>
        Chips chipsSeries;
        public Chips ChipsSeries
        {
            get { return chipsSeries; }
            set { chipsSeries = value; }
        }

        /// <summary>
        /// Defaults to false and is only stored here.
        /// </summary>
        bool isMultipleCandle = false;
        public bool IsMultipleCandle
        {
            get { return isMultipleCandle; }
            set { isMultipleCandle = value; }
        }

        /// <summary>
        /// Defaults to true, so the right-click menu is allowed until this is set to false.
        /// </summary>
        bool canShowRightMenu = true;
        public bool CanShowRightMenu
        {
            get { return canShowRightMenu; }
            set { canShowRightMenu = value; }
        }
    }
}
