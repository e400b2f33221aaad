/*
 * Draws a gauge in the middle of the chart control: a pie or ring whose sweep grows with Value
 * between Minimum and Maximum, coloured and labelled by the first entry of ColorRangeList that
 * contains Value. Paint switches to high-quality smoothing on entry and back to default on exit,
 * and draws nothing in between unless Visible is true and some range matches. The fill is the
 * range colour at alpha 90 of 255 with a 2 px opaque outline. In pie style the outline is a full
 * ellipse when Value equals Maximum and otherwise a pie one degree wider than the fill.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    /// <summary>
    /// 这是一个仪表盘，属于ChartContral上的一个控件，包含以下功能：
    /// 1、根据当前数值划分区间，分区间显示不同的颜色。
    /// 2、能够显示进度条。
    /// </summary>
    public class Progress
    {
        /// <summary>
        /// 构造函数，初始化相关数据
        /// </summary>
        public Progress()
        {

        }

        #region Fields
        /// <summary>
        /// 最大值，默认是100
        /// </summary>
        private int maximum = 100;

        /// <summary>
        /// 最小值，默认是0
        /// </summary>
        private int minimum;

        /// <summary>
        /// 当前值
        /// </summary>
        private int value;

        /// <summary>
        /// 颜色区间列表
        /// </summary>
        private List<Range> colorRangeList = new List<Range>();

        /// <summary>
        /// 是否显示进度条
        /// </summary>
        private bool visible;

        /// <summary>
        /// 宽度
        /// </summary>
        private int width = 100;

        /// <summary>
        /// 高度
        /// </summary>
        private int height = 100;

        /// <summary>
        /// 显示类型
        /// </summary>
        private StyleType style = StyleType.Round;        
        #endregion

        #region Public Propertis
        /// <summary>
        /// 最大值
        /// </summary>
        public int Maximum
        {
            get { return this.maximum; }
            // The Minimum and Maximum setters do not re-clamp Value, so changing the bounds after
            // Value can leave it outside them.
            set { this.maximum = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public int Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public int Value
        {
            get { return this.value; }
            set
            {
                // Clamping happens only here, against the bounds current at assignment. Example:
                // with Minimum 0 and Maximum 100, assigning 130 stores 100 and assigning -5 stores
                // 0.
                if (value < this.minimum)
                    value = this.minimum;
                if (value > this.maximum)
                    value = this.maximum;
                this.value = value;
            }
        }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }


        /// <summary>
        /// 颜色区间列表
        /// </summary>
        public List<Range> ColorRangeList
        {
            // Searched in list order with both ends inclusive, so where two ranges overlap the
            // earlier one wins, and a Value outside every range draws nothing.
            get { return this.colorRangeList; }
            set { this.colorRangeList = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// style
        /// </summary>
        public StyleType Style
        {
            get { return this.style; }
            set { this.style = value; }
        }
        #endregion

        #region 类：颜色区间
        /// <summary>
        /// 带有单词的颜色区间
        /// </summary>
        public class Range
        {
            /// <summary>
            /// 颜色区间
            /// </summary>
            /// <param name="beginValue">开始值</param>
            /// <param name="endValue">结束值</param>
            /// <param name="rangeColor">区间颜色</param>
            /// <param name="word">输出单词</param>
            /// <param name="wordFont">单词字体</param>
            public Range(int beginValue, int endValue, Color rangeColor, string word, Font wordFont)
            {
                this.beginValue = beginValue;
                this.endValue = endValue;
                this.rangeColor = rangeColor;
                this.word = word;
                this.wordFont = wordFont;
            }

            //开始值
            private int beginValue;
            /// <summary>
            /// 开始值
            /// </summary>
            public int BeginValue
            {
                get { return this.beginValue; }
                set { this.beginValue = value; }
            }

            //结束值
            private int endValue;
            /// <summary>
            /// 结束值
            /// </summary>
            public int EndValue
            {
                get { return this.endValue; }
                set { this.endValue = value; }
            }

            //区间颜色
            private Color rangeColor = Color.Red;
            /// <summary>
            /// 区间颜色
            /// </summary>
            public Color RangeColor
            {
                get { return this.rangeColor; }
                set { this.rangeColor = value; }
            }

            //单词
            private string word = string.Empty;
            /// <summary>
            /// 单词
            /// </summary>
            public string Word
            {
                get { return this.word; }
                set { this.word = value; }
            }

            //单词字体
            private Font wordFont = new Font(CommonMethod.GetDefaultFontFamily(),12F,FontStyle.Bold);
            /// <summary>
            /// 单词字体
            /// </summary>
            public Font WordFont
            {
                get { return this.wordFont; }
                set { this.wordFont = value; }
            }    
        }
        #endregion

        #region 枚举：显示风格
        /// <summary>
        /// 显示风格枚举
        /// </summary>
        public enum StyleType
        {
            /// <summary>
            /// 饼状
            /// </summary>
            Pie,
            /// <summary>
            /// 环状
            /// </summary>
            Round
        }
        #endregion

        #region 目的：把数据通过GDI接口画到Image上，由Image对象进行刷新
        /// <summary>
        /// 把状态表示特性通过GDI接口画到Image上
        /// </summary>
        /// <param name="g">GDI句柄</param>
        /// <param name="cg">ChartGraph控件实例</param>
        public void Paint(Graphics g, ChartGraph cg)
        {
            //消除锯齿
            g.SmoothingMode = SmoothingMode.HighQuality;

            //可见才画
            if (this.Visible)
            {
                //进度条占据的矩形
                Rectangle rect = new Rectangle(cg.Width / 2 - this.Width / 2, cg.Height / 2 - this.Height / 2, this.Width, this.Height);

                //查找当前值所在的范围
                foreach (Range range in this.ColorRangeList)
                {
                    //定位到识别当前值的范围上
                    if (this.Value >= range.BeginValue && this.Value <= range.EndValue)
                    {
                        //找到当前值所在的范围，并按照当前值的大小画出进度状态
                        //获取范围对应的颜色
                        Color color = range.RangeColor;

                        //需要输出的字符串
                        StringBuilder word = new StringBuilder();
                        // The label is two lines: the range's word, then Value followed by a
                        // percent sign. The number shown is Value itself, not its share of the
                        // span: with Minimum 0 and Maximum 200, a Value of 50 reads 50% while the
                        // arc covers 90 degrees.
                        word.Append(range.Word + "\r\n");
                        word.Append(this.Value.ToString() + "%");

                        //填充笔刷
                        Brush brush = new SolidBrush(Color.FromArgb(90, color));

                        //绘制笔刷
                        Pen pen = new Pen(color, 2);

                        //顺时针画 100% 饼状图
                        int start = 270;
                        // Sweep is Value minus Minimum over the span times 360. Example: Min 0,
                        // Max 100, Value 25 gives 90 degrees clockwise from
                        // 270 (top). If Maximum equals Minimum the span is zero and the double
                        // division gives infinity or NaN, which Convert.ToInt32 rejects with an
                        // exception.
                        int sweep = Convert.ToInt32((double)(this.Value - this.Minimum) / (double)(this.Maximum - this.Minimum) * 360);

                        //圆所在的矩形（缩小一个像素，否则绘制椭圆的时候最右侧和最下侧的边界线会显示不全）
                        Rectangle floatRect = new Rectangle(rect.X, rect.Y, rect.Width - 2, rect.Height - 2);

                        //判断环形图，显示的风格是否为环状
                        if (this.Style == StyleType.Round)
                        {
                            //创建环状
                            GraphicsPath bigGp = new GraphicsPath();
                            // Ring style: the pie slice over the full rectangle minus an ellipse
                            // inset 20 px on every side of floatRect. With the default 100 by 100
                            // size, floatRect is 98 by 98 and the hole is 58 by 58, so the ring is
                            // about 20 px thick.
                            bigGp.AddPie(rect, start, sweep);
                            GraphicsPath littleGp = new GraphicsPath();
                            littleGp.AddEllipse(new Rectangle(floatRect.X + 20, floatRect.Y + 20, floatRect.Width - 40, floatRect.Height - 40));
                            Region littleRegion = new Region(littleGp);
                            Region bigRegion = new Region(bigGp);
                            // Exclude cuts the inner ellipse out of the slice region, so
                            // FillRegion paints only the ring segment.
                            bigRegion.Exclude(littleRegion);

                            //填充环
                            g.FillRegion(brush, bigRegion);
                            //绘制大椭圆
                            g.DrawEllipse(pen, floatRect);
                            //绘制小椭圆
                            g.DrawEllipse(pen, new Rectangle(floatRect.X + 20, floatRect.Y + 20, floatRect.Width - 40, floatRect.Height - 40));
                            //释放资源
                            littleGp.Dispose();
                            bigGp.Dispose();
                            bigRegion.Dispose();
                            littleRegion.Dispose();
                        }
                        else
                        {
                            //填充饼状图
                            g.FillPie(brush, rect, start, sweep);

                            //绘制辅助线
                            if (this.Value == this.Maximum)
                            {
                                //显示0%-100%
                                g.DrawEllipse(pen, floatRect);
                            }
                            else
                            {
                                //绘制圆圈
                                g.DrawPie(pen, floatRect, start, sweep + 1);
                            }
                        }

                        //绘制当前值的字体特性，占用两行
                        Font wordFont = range.WordFont;                        

                        //创建字符定位对象
                        StringFormat format = new StringFormat();
                        // The brush, pen and StringFormat are created per paint and disposed
                        // below; the font belongs to the Range and is not disposed here.
                        format.Alignment = StringAlignment.Center;

                        //测量文字尺寸，垂直居中绘制
                        SizeF sizef = g.MeasureString(word.ToString(), wordFont);
                        // The gauge rectangle and this text are both centred on cg.Width / 2 and
                        // cg.Height / 2 with integer division; for a 400 by 300 control and the
                        // default size, the rectangle starts at (150, 100). Alignment Center
                        // centres the text on the given X, and subtracting half the measured
                        // height centres it vertically.
                        g.DrawString(word.ToString(), wordFont, Brushes.White, new PointF(cg.Width / 2, cg.Height / 2 - sizef.Height / 2), format);

                        //消除GDI 中的Memory Leak
                        brush.Dispose();
                        pen.Dispose();
                        format.Dispose();

                        //跳出此次循环
                        break;
                    }
                }
            }

            //重新设置
            g.SmoothingMode = SmoothingMode.Default;
        }
        #endregion
    }
}
