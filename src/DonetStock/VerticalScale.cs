/*
 * Holds the drawing settings for a vertical price scale: number format (decimal style, tick step
 * and digits) and the pens, brushes and fonts used for normal and highlighted labels. Every value
 * has a default and can be replaced through its property.
 */
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 垂直刻度类
    /// </summary>
    public class VerticalScale
    {
        public VerticalScale()
        {
            
        }

        /// <summary>
        /// Disposes whichever brushes and pens the properties hold when the object is finalized, so
        /// objects passed to those setters end up disposed here; an object replaced by a setter is
        /// not disposed then. The two fonts are not disposed here.
        /// </summary>
        ~VerticalScale()
        {
            if(tip_Brush != null)
            {
                tip_Brush.Dispose();
            }
            if(tipFont_Brush != null)
            {
                tipFont_Brush.Dispose();
            }
            if(tipFont_Pen != null)
            {
                tipFont_Pen.Dispose();
            }
            if(scalePen != null)
            {
                scalePen.Dispose();
            }
            if(font_Brush != null)
            {
                font_Brush.Dispose();
            }
        }

        /// <summary>
        /// 小数点样式
        /// </summary>
        private DecimalStyle decimalStyle;
        public DecimalStyle DecimalStyle
        {
            get { return decimalStyle; }
            set { decimalStyle = value; }
        }

        /// <summary>
        /// 每格间隔的实际股价
        /// </summary>
        private double tick = 0.01;
        /// <summary>
        /// Price step of one scale interval, 0.01 by default.
        /// </summary>
        public double Tick
        {
            get { return tick; }
            set { tick = value; }
        }

        /// <summary>
        /// 最终格式化数字小数位
        /// </summary>
        private int digit = 2;
        /// <summary>
        /// Number of decimal places for the final formatted labels, 2 by default.
        /// </summary>
        public int Digit
        {
            get { return digit; }
            set { digit = value; }
        }

        /// <summary>
        /// 刻度线画笔
        /// </summary>
        private Pen scalePen = new Pen(Color.Red);
        public Pen ScalePen
        {
            get { return scalePen; }
            set { scalePen = value; }
        }

        /// <summary>
        /// 高亮刻度背景画刷
        /// </summary>
        private Brush tip_Brush = new SolidBrush(Color.FromArgb(100, Color.Red));
        /// <summary>
        /// The default highlight background is semi-transparent red, so the scale behind it stays
        /// visible.
        /// </summary>
        public Brush Tip_Brush
        {
            get { return tip_Brush; }
            set { tip_Brush = value; }
        }

        /// <summary>
        /// 高亮刻度文字画线
        /// </summary>
        private Pen tipFont_Pen = new Pen(Color.White);
        public Pen TipFont_Pen
        {
            get { return tipFont_Pen; }
            set { tipFont_Pen = value; }
        }

        /// <summary>
        /// 高亮刻度文字画刷
        /// </summary>
        private Brush tipFont_Brush = new SolidBrush(Color.White);
        public Brush TipFont_Brush
        {
            get { return tipFont_Brush; }
            set { tipFont_Brush = value; }
        }

        /// <summary>
        /// 高亮刻度文字字体
        /// </summary>
        private Font tipFont = new Font("New Times Roman", 10, FontStyle.Bold);
        /// <summary>
        /// Highlighted labels use a bold 10-point font, one point larger than the normal 9-point
        /// label font.
        /// </summary>
        public Font TipFont
        {
            get { return tipFont; }
            set { tipFont = value; }
        }

        /// <summary>
        /// 刻度文字画刷
        /// </summary>
        private Brush font_Brush = new SolidBrush(Color.White);
        public Brush Font_Brush
        {
            get { return font_Brush; }
            set { font_Brush = value; }
        }

        /// <summary>
        /// 刻度文字字体
        /// </summary>
        private Font font = new Font("New Times Roman", 9);
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }
    }
}
