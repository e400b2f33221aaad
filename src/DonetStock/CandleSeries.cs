/*
 * Holds the settings for drawing a candlestick series. These are the column names for open, high,
 * low and close, the visible record range, the title-bar labels and colours, and the drawing
 * objects for up, middle and down parts. Assigning Up_Color, MiddleUp_Color, MiddleDown_Color or
 * Down_Color disposes the matching Pen or SolidBrush and builds a new one in that colour, so the
 * drawing objects follow the colour. The finalizer disposes whatever pens and brushes remain.
 * MarkValue carries named price levels for the series, such as cost, buy and sell prices.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DonetStock
{
    public class CandleSeries : BaseSeries
    {
        #region 构造和析构函数

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CandleSeries()
        {
            // Each drawing object is checked for null before Dispose, because the up and down pens
            // and brushes stay null until their colour setter has run at least once.
            if (this.upLine_Brush != null)
            {
                this.upLine_Brush.Dispose();
            }
            if (this.downLine_Brush != null)
            {
                this.downLine_Brush.Dispose();
            }
            if (this.middleUpLine_Pen != null)
            {
                this.middleUpLine_Pen.Dispose();
            }
            if (this.middleDownLine_Pen != null)
            {
                this.middleDownLine_Pen.Dispose();
            }
            if (this.upLine_Pen != null)
            {
                this.upLine_Pen.Dispose();
            }
            if (this.downLine_Pen != null)
            {
                this.downLine_Pen.Dispose();
            }
        }

        #endregion

        #region 内部参数


        private string highField;         //最高价字段
        private string openField;         //开盘价字段
        private string closeField;        //收盘价字段
        private string lowField;          //最低价字段
        private int maxRecord;            //当前面板当前显示区域的数据集的最大数据的索引
        private int minRecord;            //当前面板当前显示区域的数据集的最小数据的索引



        /// <summary>
        /// Both brushes and both outer pens below start as null, and only the Up_Color and
        /// Down_Color setters create them; code that draws before those colours are set gets null
        /// from UpLine_Brush, DownLine_Brush, UpLine_Pen and DownLine_Pen.
        /// </summary>
        private Brush upLine_Brush;       //K线上内径填充的笔刷Start-最后交易价Start>=0
        private Brush downLine_Brush;     //K线下内径填充的笔刷Start-最后交易价Start<0

        /// <summary>
        /// DisplayName can replace this array with any array, of any length or null, and the setter
        /// does no check.
        /// </summary>
        private string[] displayName = new string[] { "OPEN", "HIGH", "LOW", "CLOSE" }; //标题栏显示值的名称

        /// <summary>
        /// Unlike the up and down objects, the two middle pens exist from construction, in white,
        /// matching the default middle colours below.
        /// </summary>
        private Pen middleUpLine_Pen = new Pen(Color.White);//K线中图线画笔
        private Pen middleDownLine_Pen = new Pen(Color.White);//K线中图线画笔
        private Pen upLine_Pen;           //K线上外径画笔Start-最后交易价Start>=0
        private Pen downLine_Pen;         //K线下外径画笔Start-最后交易价Start<0

        /// <summary>
        /// With no initializer, these two hold Color.Empty until assigned, and the brushes and pens
        /// that depend on them do not exist yet.
        /// </summary>
        private Color up_Color;                        //K线上颜色
        private Color middleUp_Color = Color.White;    //K线中颜色
        private Color middleDown_Color = Color.White;  //K线中颜色
        private Color down_Color;                      //K线下颜色

        private Color openTitleColor = Color.White;    //开盘价标题栏颜色
        private Color highTitleColor = Color.Red;      //最高价标题栏颜色
        private Color lowTitleColor = Color.Orange;    //最低价标题栏颜色
        private Color closeTitleColor = Color.Yellow;  //收盘价标题栏颜色

        private CandleType candleType;     //K线图的类型(美国或者日本风格)

        private bool crossFlag;          //是否为叉线    

        private bool displayTitleField = true;  //是否显示标栏FIELD

        private bool displayMaxAndMinText = true; //是否显示最高价和最低价的文字

        #endregion

        #region 属性

        /// <summary>
        /// 高价字段
        /// </summary>
        public string HighField
        {
            get { return highField; }
            set { highField = value; }
        }

        /// <summary>
        /// 开盘价字段
        /// </summary>
        public string OpenField
        {
            get { return openField; }
            set { openField = value; }
        }

        /// <summary>
        /// 收盘价字段
        /// </summary>
        public string CloseField
        {
            get { return closeField; }
            set { closeField = value; }
        }

        /// <summary>
        /// 低价字段
        /// </summary>
        public string LowField
        {
            get { return lowField; }
            set { lowField = value; }
        }

        /// <summary>
        /// 标题栏显示值的名称
        /// </summary>
        public string[] DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// 最大记录
        /// </summary>
        public int MaxRecord
        {
            get { return maxRecord; }
            set { maxRecord = value; }
        }

        /// <summary>
        /// 最小记录
        /// </summary>
        public int MinRecord
        {
            get { return minRecord; }
            set { minRecord = value; }
        }

        /// <summary>
        /// K线上内径填充的笔刷Start-最后交易价Start>=0
        /// </summary>
        public Brush UpLine_Brush
        {
            // The setter stores the given brush without disposing the previous one. The brush then
            // belongs to the series: the next Up_Color assignment or the finalizer disposes it.
            get { return upLine_Brush; }
            set { upLine_Brush = value; }
        }

        /// <summary>
        /// K线下内径填充的笔刷Start-最后交易价Start&lt;0
        /// </summary>
        public Brush DownLine_Brush
        {
            get { return downLine_Brush; }
            set { downLine_Brush = value; }
        }

        /// <summary>
        /// K线中图线画笔
        /// </summary>
        public Pen MiddleUpLine_Pen
        {
            // Assigning a pen here does not update middleUp_Color, so MiddleUp_Color can report a
            // colour that differs from the pen actually held.
            get { return middleUpLine_Pen; }
            set { middleUpLine_Pen = value; }
        }

        /// <summary>
        /// K线中图线画笔
        /// </summary>
        public Pen MiddleDownLine_Pen
        {
            get { return middleDownLine_Pen; }
            set { middleDownLine_Pen = value; }
        }

        /// <summary>
        /// K线上外径画笔Start-最后交易价Start>=0
        /// </summary>
        public Pen UpLine_Pen
        {
            get { return upLine_Pen; }
            set { upLine_Pen = value; }
        }

        /// <summary>
        /// K线下外径画笔Start-最后交易价Start&lt;0
        /// </summary>
        public Pen DownLine_Pen
        {
            get { return downLine_Pen; }
            set { downLine_Pen = value; }
        }

        /// <summary>
        /// K线上颜色
        /// </summary>
        public Color Up_Color
        {
            get { return up_Color; }
            set
            {
                // The colour is stored first, then the old brush and pen are disposed and
                // replaced. Any reference a caller kept to the previous UpLine_Brush or UpLine_Pen
                // points to a disposed object after this runs.
                up_Color = value;
                //销毁
                if (this.upLine_Brush != null)
                {
                    this.upLine_Brush.Dispose();
                }
                this.upLine_Brush = new SolidBrush(value);
                //销毁
                if (this.upLine_Pen != null)
                {
                    this.upLine_Pen.Dispose();
                }
                this.upLine_Pen = new Pen(value);
            }
        }

        /// <summary>
        /// K线中颜色
        /// </summary>
        public Color MiddleUp_Color
        {
            get { return middleUp_Color; }
            set
            {
                // Only the pen is rebuilt here, because the middle part has no brush; the same
                // dispose-then-replace rule applies.
                middleUp_Color = value;
                //销毁
                if (this.middleUpLine_Pen != null)
                {
                    this.middleUpLine_Pen.Dispose();
                }
                this.middleUpLine_Pen = new Pen(value);
            }
        }

        /// <summary>
        /// K线中颜色
        /// </summary>
        public Color MiddleDown_Color
        {
            get { return middleDown_Color; }
            set
            {
                middleDown_Color = value;
                //销毁
                if (this.middleDownLine_Pen != null)
                {
                    this.middleDownLine_Pen.Dispose();
                }
                this.middleDownLine_Pen = new Pen(value);
            }
        }

        /// <summary>
        /// K线下颜色
        /// </summary>
        public Color Down_Color
        {
            get { return down_Color; }
            set
            {
                // This mirrors Up_Color: it disposes and rebuilds both the fill brush and the
                // outline pen for the down case.
                down_Color = value;
                //销毁
                if (this.downLine_Brush != null)
                {
                    this.downLine_Brush.Dispose();
                }
                this.downLine_Brush = new SolidBrush(value);
                //销毁
                if (this.downLine_Pen != null)
                {
                    this.downLine_Pen.Dispose();
                }
                this.downLine_Pen = new Pen(value);
            }
        }

        /// <summary>
        /// 开盘价标题栏颜色
        /// </summary>
        public Color OpenTitleColor
        {
            get { return openTitleColor; }
            set { openTitleColor = value; }
        }

        /// <summary>
        /// 最高价标题栏颜色
        /// </summary>
        public Color HighTitleColor
        {
            get { return highTitleColor; }
            set { highTitleColor = value; }
        }

        /// <summary>
        /// 最低价标题栏颜色
        /// </summary>
        public Color LowTitleColor
        {
            get { return lowTitleColor; }
            set { lowTitleColor = value; }
        }

        /// <summary>
        /// 收盘价标题栏颜色
        /// </summary>
        public Color CloseTitleColor
        {
            get { return closeTitleColor; }
            set { closeTitleColor = value; }
        }

        /// <summary>
        /// 是否显示标栏FIELD
        /// </summary>
        public bool DisplayTitleField
        {
            get { return displayTitleField; }
            set { displayTitleField = value; }
        }

        /// <summary>
        /// K线图的类型(美国或者日本风格)
        /// </summary>
        public CandleType CandleType
        {
            get { return candleType; }
            set { candleType = value; }
        }

        /// <summary>
        /// 是否为叉线
        /// </summary>
        public bool CrossFlag
        {
            get { return crossFlag; }
            set { crossFlag = value; }
        }

        /// <summary>
        /// 是否显示最高价和最低价的文字
        /// </summary>
        public bool DisplayMaxAndMinText
        {
            get { return displayMaxAndMinText; }
            set { displayMaxAndMinText = value; }
        }

        /// <summary>
        /// This starts empty and can be replaced whole through MarkValue, including with null; each
        /// entry maps a label to a price level.
        /// </summary>
        Dictionary<string, double> markValue = new Dictionary<string, double>();

        /// <summary>
        /// 标记值(持有的成本价、买入价、买出价)
        /// </summary>
        public Dictionary<string, double> MarkValue
        {
            get { return markValue; }
            set { markValue = value; }
        }
        #endregion

    }
}
