using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 滚动类型
    /// </summary>
    public enum ScrollType
    {
        None,
        ScrollLeft,
        ScrollRight,
        ZoomIn,
        ZoomOut,
    }

    /// <summary>
    /// 标记类型
    /// </summary>
    public enum MarkType
    {
        /// <summary>
        /// 上箭头
        /// </summary>
        UpArrow,

        /// <summary>
        /// 下箭头
        /// </summary>
        DownArrow,

        /// <summary>
        /// 上无尾箭头
        /// </summary>
        UpArrowWithOutTail,

        /// <summary>
        /// 下无尾箭头
        /// </summary>
        DownArrowWithOutTail,

        /// <summary>
        /// 左箭头
        /// </summary>
        LeftArrow,

        /// <summary>
        /// 右箭头
        /// </summary>
        RightArrow,

        /// <summary>
        /// 圆圈
        /// </summary>
        Cycle,

        /// <summary>
        /// 上线
        /// </summary>
        UpLine,

        /// <summary>
        /// 下线
        /// </summary>
        DownLine,

        // 买卖信号、价格信号与文字标记(ChartGraphObj)
        blueBox, redbox, LightCoral, WhiteCircle, BlueCircle, upTriangle, downTriangle, redarrow,
        UplineArrowWithLabel, DownArrowWithLabel, Text, Text2, TextInRect, TextInRoundRect,
    }

    /// <summary>
    /// Distinguishes marks anchored at one point, at two points, or at several points.
    /// </summary>
    public enum MarkStatus
    {
        SinglePoint,
        Normal = SinglePoint,
        DoublePoint,
        MultiPoint,
        blueboxandarrow = DoublePoint
    }

    /// <summary>
    /// 蜡烛线风格
    /// </summary>
    public enum CandleType
    {
        Standard,
        American,
        ThreeD,
        Large,
        None = Standard, Candle = Standard, CandleStick = Standard, Bar = American,
    }

    /// <summary>
    /// 画线类型
    /// </summary>
    public enum PaintLineType
    {
        Trend,//趋势线
        Segment,//线段
        Horizontal,//水平线
        Vertical,//垂直线
        Ellipse,//椭圆
        Rectangle,//矩形
        Triangle,//三角型
        UpArrow,//向上箭头
        DownArrow,//向下箭头
        Percent,//百分比线
        PeriodicLine,//周期线
        PriceTag,//价格标签
        SpeedResistanceLines,//速度阻力线
        FibonacciEllipse,//斐波纳契椭圆
        FibonacciFanLines,//斐波纳契扇形线
        FibonacciTimeZones,//斐波纳契时间周期线
        GannLine,//江恩线
        GannBox,//江恩盒子
        GannGrid,//江恩网格
        GoldenRatioLine,//黄金分割线
        WaveRuler,//波浪标尺
        TimeRuler,//时间标尺
        SineLine,//正弦线
        LinearRegressionLine,//线性回归线
        LinearRegressionBand,//线性回归带
        LinearRegressionChannel,//线性回归通道
    }

    /// <summary>
    /// K 线的系列类型
    /// </summary>
    public enum SeriesType
    {
        Candle,
        CandleSeries = Candle,
        Bar,
        Line,
        Signal,
    }

    /// <summary>
    /// UnderLine is an alternative way of rendering the decimal part of axis labels.
    /// </summary>
    public enum DecimalStyle
    {
        Standard,
        Common = Standard,
        UnderLine,
        None = Standard
    }

    /// <summary>
    /// 画线的拖动方式(PaintLineBase.MoveType)
    /// </summary>
    public static class DragLineType
    {
        public const int DragAll = 0;
    }
    
    //十字线移动样式
    public enum CrossStyle
    {
        Follow,//跟随
        Click,//点击
    }

    /// <summary>
    /// 柱形类型
    /// </summary>
    public enum BarType
    {
        Line,//线条
        Bar,//普通柱形
        ThreeD,//3D柱形
        None = Bar, Bar50 = Bar,
    }

    /// <summary>
    /// Each member names the indicator that AddIndicator creates. Appending new members at the end
    /// keeps the existing numeric values unchanged.
    /// </summary>
    public enum IndicatorType
    {
        MA,
        SMA,
        EMA,
        KDJ,
        MACD,
        BOLL,
        WR,
        BIAS,
        SD,
        BS,
        ROC,
        RSI,
        SAR,
        CCI,
        BBI,
        SLOWKD,
        ATR,
        DMI,
        TRIX,
        ASI,
        PSY,
        OBV,
        OSC,
        MTM,
        DMA,
        WVAD,
        DDI,
        PBX,
        VR,
        DPO,
        MASS,
        PVI,
        NVI,
        LWR,
        ADTM,
        CHAIKIN,
        LC,
        LJDSMA,
        LJDSAR,
    }
}
