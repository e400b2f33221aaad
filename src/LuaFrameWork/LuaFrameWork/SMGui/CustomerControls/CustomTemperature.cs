/*
 * Draws a vertical thermometer-style bar control in Windows Forms, with an optional title, a
 * rounded background bar, coloured value bands and an optional scale. The bands come from a list
 * of TemperatureInfo ranges. Each band is filled from its lower bound up to the smaller of its
 * upper bound and the current value, and is clipped to the rounded bar; a second pass does the
 * same for a second current value. GetYPixValue maps a value between 0 and MaxValue onto the bar's
 * pixel height below the title, and TitleHeight feeds both that mapping and the layout. Settings
 * come either from property setters or, through the EventCondition constructor, from
 * ec.TemProperty and ec.Font; MaxValue should be set before the current values, because their
 * setters clamp against it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using UserDesign.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// Only the setters for MaxValue, StepValue, CurValue and CurValueTwo call Invalidate; the
    /// colour, width, title and scale setters do not, so changes to those appear only on the next
    /// repaint.
    /// </summary>
    public class CustomTemperature : Control
    {
        /// <summary>
        /// 事件条件
        /// </summary>
        private EventCondition ec = null;

        /// <summary>
        /// 整个体温计的标识ID(组件的GUID)
        /// </summary>
        private string guid = string.Empty;

        /// <summary>
        /// 请求数据的id号
        /// </summary>
        private int requestID = -1;

        /// <summary>
        /// 字体颜色
        /// </summary>
        private Color fColor = Color.Black;

        /// <summary>
        /// 体温计标题
        /// </summary>
        private string title = string.Empty;

        /// <summary>
        /// 体温计控件上下边距
        /// </summary>
        private int marginTopBottom = 6;

        /// <summary>
        /// 体温计显示的区域
        /// </summary>
        private RectangleF rectTemp = new RectangleF();

        /// <summary>
        /// 体温计基本背景边框颜色
        /// </summary>
        private Color borderColor = Color.Gray;

        /// <summary>
        /// 体温计基本背景颜色
        /// </summary>
        private Color bgColor = SystemColors.Control;

        /// <summary>
        /// 体温计显示宽度
        /// </summary>
        private int barWidth = 20;
        
        /// <summary>
        /// 最大值
        /// </summary>
        private double maxValue;

        /// <summary>
        /// 当前值
        /// </summary>
        private double curValue;

        /// <summary>
        /// 当前值2
        /// </summary>
        private double curValueTwo;

        /// <summary>
        /// 体温计各温度显示范围的值(格式为: 20,30,40,60,100,200)
        /// </summary>
        private string stepValue = string.Empty;

        /// <summary>
        /// 体温计显示范围的值
        /// </summary>
        private List<TemperatureInfo> tiList = new List<TemperatureInfo>();

        /// <summary>
        /// 是否显示刻度
        /// </summary>
        private bool showScale = false;

        /// <summary>
        /// 刻度范围(像素大小)
        /// </summary>
        private float scaleWidth = 20;

        /// <summary>
        /// 默认构造
        /// </summary>
        public CustomTemperature()
        {
            // InitializeComponent only creates the components container that Dispose releases.
            this.InitializeComponent();

            // With UserPaint and AllPaintingInWmPaint the control paints itself entirely in the
            // Paint handler, and OptimizedDoubleBuffer draws off-screen first, so the frequent
            // Invalidate calls from the value setters do not flicker.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Under this constructor ec stays null until Ec is set, yet the MouseDown handler
            // reads ec on every left double click.
            Paint += new PaintEventHandler(CustomTemperature_Paint);
            MouseDown += new MouseEventHandler(CustomTemperature_MouseDown);

            this.HandleCreated += new EventHandler(CustomTemperature_HandleCreated);
        }

        /// <summary>
        /// 根据条件构造
        /// </summary>
        /// <param name="eventCondition"></param>
        public CustomTemperature(EventCondition eventCondition)
        {
            this.InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            Paint += new PaintEventHandler(CustomTemperature_Paint);
            MouseDown += new MouseEventHandler(CustomTemperature_MouseDown);

            this.HandleCreated += new EventHandler(CustomTemperature_HandleCreated);

            ec = eventCondition;

            // InitTemperature reads ec straight away, so this constructor needs a non-null
            // condition with TemProperty.
            this.InitTemperature();
        }

        /// <summary>
        /// 初始化体温计
        /// </summary>
        private void InitTemperature()
        {
            // tiList takes the same list object as ec.TemProperty.TiList, so AddTemperatureInfo
            // and the StepValue setter change that list too.
            this.title = ec.TemProperty.Title;
            this.tiList = ec.TemProperty.TiList;

            // Without ec.Font the control keeps its inherited Font and the black fColor.
            if (ec.Font != null)
            {
                this.fColor = ec.Font.Color;
                // Italic and Bold are OR-ed onto Regular, which is zero, so with both flags set
                // the result is Italic | Bold.
                FontStyle fs = FontStyle.Regular;
                if (ec.Font.Italic)
                {
                    fs = fs | FontStyle.Italic;
                }
                if (ec.Font.Bold)
                {
                    fs = fs | FontStyle.Bold;
                }
                this.Font = new Font(ec.Font.Type, ec.Font.Size, fs);
            }

            //边框颜色
            this.BorderColor = ec.TemProperty.BorderColor;

            //基本背景颜色
            this.BgColor = ec.TemProperty.BgColor;

            //宽度
            this.BarWidth = ec.TemProperty.BarWidth;

            //最大值
            this.MaxValue = ec.TemProperty.MaxValue;

            //是否显示刻度
            this.ShowScale = ec.TemProperty.ShowScale;

            //刻度范围
            this.ScaleWidth = ec.TemProperty.ScaleWidth;
        }

        #region 字段 属性

        private void CustomTemperature_HandleCreated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 控件ID
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// 鼠标下按时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomTemperature_MouseDown(object sender, MouseEventArgs e)
        {
            //变量联动外部事件
            if (e.Clicks == 2 && e.Button == MouseButtons.Left && ec.ReferenceInEvent != null && ec.ReferenceInEvent.EventID.StartsWith("InEvent."))
            {
                // IndexOf finds the first dot, so for an EventID of "InEvent.A.B" the index is 7
                // and Substring(8, 11 - 7 - 1) yields "A.B".
                int index = ec.ReferenceInEvent.EventID.IndexOf(".");
                string id = ec.ReferenceInEvent.EventID.Substring(index + 1, ec.ReferenceInEvent.EventID.Length - index - 1);
            }
        }

        /// <summary>
        /// 事件条件
        /// </summary>
        public EventCondition Ec
        {
            get { return this.ec; }
            set { this.ec = value; }
        }

        /// <summary>
        /// 体温计标题颜色
        /// </summary>
        public Color FColor
        {
            get { return this.fColor; }
            set { this.fColor = value; }
        }

        /// <summary>
        /// 体温计标题
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// 根据四个点获取闭环区域
        /// </summary>
        /// <param name="cornerRadius"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public GraphicsPath GetGraphicsPath(int cornerRadius, Rectangle rect)
        {
            // Builds a closed rounded rectangle from four quarter-circle arcs of diameter 2 ×
            // cornerRadius, going clockwise from the top-left, joined by straight edges;
            // CloseFigure joins the last edge back to the first arc. The caller owns and disposes
            // the returned path, and the paint handler passes a radius of 4.
            GraphicsPath gp = new GraphicsPath();

            // The arcs sweep 90° each, starting at 180° at the top-left, 270° at the top-right, 0°
            // at the bottom-right and 90° at the bottom-left. Within one figure GDI+ joins each
            // segment to the previous end point with a straight line, so line ends that differ
            // from arc ends are bridged rather than leaving gaps.
            gp.AddArc(rect.X, rect.Y, (cornerRadius * 2), (cornerRadius * 2), 180, 90);
            gp.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - (cornerRadius * 2), rect.Y);

            gp.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y, (cornerRadius * 2), (cornerRadius * 2), 270, 90);
            gp.AddLine(rect.Right, rect.Y + (cornerRadius * 2), rect.Right, rect.Y + rect.Height - (cornerRadius * 2));

            gp.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y + rect.Height - (cornerRadius * 2), (cornerRadius * 2), (cornerRadius * 2), 0, 90);
            gp.AddLine(rect.Right - (cornerRadius * 2), rect.Bottom, rect.X + (cornerRadius * 2), rect.Bottom);

            gp.AddArc(rect.X, rect.Bottom - (cornerRadius * 2), (cornerRadius * 2), (cornerRadius * 2), 90, 90);
            gp.AddLine(rect.X, rect.Bottom - (cornerRadius * 2), rect.X, rect.Y + (cornerRadius * 2));

            gp.CloseFigure();

            return gp;
        }

        /// <summary>
        /// 标题高度
        /// </summary>
        public float TitleHeight
        {
            get
            {
                // A new Graphics is created on every read and disposed after measuring; the paint
                // handler and GetYPixValue read this property many times per paint.
                using (Graphics g = this.CreateGraphics())

                if (title != null && title.Length > 0)
                {
                    // The result is the measured height of the title in the current Font, or 0 for
                    // a null or empty title, so the bar starts directly below the text.
                    return g.MeasureString(title, this.Font).Height;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 绘制体温计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomTemperature_Paint(object sender, PaintEventArgs e)
        {
            // The drawing order matters. First the title and background fill, then the bands and
            // scale for curValue, then the bands and scale for curValueTwo over them, and last the
            // border outline, so the outline stays visible on top of every band.
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
 
            // One StringFormat and one text brush serve every label; every GDI object created in
            // this handler is disposed before it returns.
            StringFormat stringFormat = new StringFormat();
            Brush brush = new SolidBrush(this.FColor);

            //绘制标题
            if (title != null && title.Length > 0)
            {
                SizeF sizeF = g.MeasureString(title, this.Font);
                // The title is centred horizontally at y = 0; for a Width of 100 and a text width
                // of 40, it starts at x = 30.
                g.DrawString(title, this.Font, brush, new PointF((this.Width - sizeF.Width) / 2, 0));
            }
 
            //一体温计的基本背景边框
            Pen whitePen = new Pen(borderColor);
            Brush whiteBrush = new SolidBrush(bgColor);

            //startX是显示有刻度时候体温计的起始位置
            float startX = 0;
            // With a scale, the bar shifts right by scaleWidth so that the left margin holds the
            // tick labels; without one, it starts at x = 0.
            if (showScale)
            {
                startX = scaleWidth;
            }

            // The background bar runs from marginTopBottom below the title to marginTopBottom
            // above the bottom edge; for Height 200, margin 6 and no title, that is y = 6 with
            // height 188. TitleHeight is truncated to int here but kept as float in rectTemp and
            // GetYPixValue, so the two can differ by less than a pixel.
            GraphicsPath gp = GetGraphicsPath(4, new Rectangle((int)startX, marginTopBottom + (int)TitleHeight, this.barWidth, this.Height - marginTopBottom * 2 - (int)TitleHeight));

            g.FillPath(whiteBrush, gp);

            //显示的温度区域
            rectTemp = new RectangleF(startX, marginTopBottom + TitleHeight, this.barWidth, this.Height - marginTopBottom * 2 - TitleHeight);

            //绘制显示的温度
            for (int i = 0; i < tiList.Count; i++)
            {
                TemperatureInfo ti = tiList[i];

                // Each band is filled from DownValue up to the lower of UpValue and curValue; for
                // a band of 20–40 with curValue 30, the fill stops at 30.
                double upValue = ti.UpValue;
                //当超过当前值的时候只显示到当前值
                if (ti.UpValue > curValue)
                {
                    upValue = curValue;
                }

                float y = (float)GetYPixValue(upValue);
                float curBarWidth = this.barWidth;

                // GetYPixValue grows downward, so DownValue's y minus the clipped upper y is the
                // band's pixel height. For Height 200, margin 6, no title and maxValue 100, a band
                // of 20–30 gives 156.4 − 137.6 = 18.8 pixels.
                float height = (float)GetYPixValue(ti.DownValue) - (float)GetYPixValue(upValue);

                if (!showScale)
                {
                    startX = 0;
                }

                RectangleF rect = new RectangleF(startX, y, curBarWidth, height);
                Brush b = new SolidBrush(ti.TempColor);

                GraphicsPath gpTemp = new GraphicsPath();
                gpTemp.AddRectangle(rect);

                // Intersecting the band rectangle with the rounded background path keeps the
                // band's square corners inside the rounded ends of the bar.
                Region reg = new Region(gpTemp);
                reg.Intersect(gp);

                g.FillRegion(b, reg);

                reg.Dispose();
                gpTemp.Dispose();

                //获取刻度值(有刻度的时候才显示)
                if (showScale)
                {
                    // With ShowScale on, each band's UpValue gets a 6-pixel tick on the left of
                    // the bar. The label is rounded to the band's Digit places, right-aligned
                    // against the tick and vertically centred on it.
                    SizeF sizeF = g.MeasureString(this.GetValueByDigit(ti.UpValue, ti.Digit, true), this.Font, 1000, stringFormat);

                    g.DrawLine(whitePen, scaleWidth, (float)GetYPixValue(ti.UpValue), scaleWidth - 6, (float)GetYPixValue(ti.UpValue));
                    g.DrawString(this.GetValueByDigit(ti.UpValue, ti.Digit, true), this.Font, brush, new PointF(scaleWidth - sizeF.Width - 6, (float)GetYPixValue(ti.UpValue) - (sizeF.Height / 2)), stringFormat);

                    // The current value gets a tick and label on the right side only from a band
                    // whose range contains it. At a shared boundary, such as 30 in bands 20–30 and
                    // 30–40, both bands match and the label is drawn twice in the same place.
                    if (curValue >= ti.DownValue && curValue <= ti.UpValue)
                    {
                        sizeF = g.MeasureString(this.GetValueByDigit(curValue, ti.Digit, true), this.Font, 1000, stringFormat);

                        g.DrawLine(whitePen, scaleWidth + barWidth, (float)GetYPixValue(curValue), scaleWidth + barWidth + 6, (float)GetYPixValue(curValue));
                        g.DrawString(GetValueByDigit(curValue, ti.Digit, true), this.Font, brush, new PointF(scaleWidth + barWidth + 6, (float)GetYPixValue(curValue) - (sizeF.Height / 2)), stringFormat);
                    }
                }

                b.Dispose();
            }

            //绘制显示的温度
            for (int i = 0; i < tiList.Count; i++)
            {
                // This pass repeats the band fill and scale for curValueTwo with the same band
                // colours, so the visible fill reaches the larger of curValue and curValueTwo, and
                // the left-side ticks are drawn again at the same positions.
                TemperatureInfo ti = tiList[i];

                double upValue = ti.UpValue;
                //当超过当前值2的时候只显示到当前值2
                if (ti.UpValue > curValueTwo)
                {
                    upValue = curValueTwo;
                }

                float y = (float)GetYPixValue(upValue);
                float curBarWidth = this.barWidth;

                float height = (float)GetYPixValue(ti.DownValue) - (float)GetYPixValue(upValue);

                if (!showScale)
                {
                    startX = 0;
                }

                RectangleF rect = new RectangleF(startX, y, curBarWidth, height);
                Brush b = new SolidBrush(ti.TempColor);

                GraphicsPath gpTemp = new GraphicsPath();
                gpTemp.AddRectangle(rect);

                Region reg = new Region(gpTemp);
                reg.Intersect(gp);

                g.FillRegion(b, reg);

                reg.Dispose();
                gpTemp.Dispose();

                //获取刻度值(有刻度的时候才显示)
                if (showScale)
                {
                    SizeF sizeF = g.MeasureString(this.GetValueByDigit(ti.UpValue, ti.Digit, true), this.Font, 1000, stringFormat);

                    g.DrawLine(whitePen, scaleWidth, (float)GetYPixValue(ti.UpValue), scaleWidth - 6, (float)GetYPixValue(ti.UpValue));
                    g.DrawString(this.GetValueByDigit(ti.UpValue, ti.Digit, true), this.Font, brush, new PointF(scaleWidth - sizeF.Width - 6, (float)GetYPixValue(ti.UpValue) - (sizeF.Height / 2)), stringFormat);

                    if (curValueTwo >= ti.DownValue && curValueTwo <= ti.UpValue)
                    {
                        sizeF = g.MeasureString(this.GetValueByDigit(curValueTwo, ti.Digit, true), this.Font, 1000, stringFormat);

                        // The label for the second value uses the same x as the first, so the two
                        // labels share the right margin.
                        g.DrawLine(whitePen, scaleWidth + barWidth, (float)GetYPixValue(curValueTwo), scaleWidth + barWidth + 6, (float)GetYPixValue(curValueTwo));
                        g.DrawString(GetValueByDigit(curValueTwo, ti.Digit, true), this.Font, brush, new PointF(scaleWidth + barWidth + 6, (float)GetYPixValue(curValueTwo) - (sizeF.Height / 2)), stringFormat);
                    }
                }

                b.Dispose();
            }

            brush.Dispose();

            // The border is drawn after all fills, with the same pen used for the ticks.
            g.DrawPath(whitePen, gp);

            gp.Dispose();
            whitePen.Dispose();
            whiteBrush.Dispose();
            stringFormat.Dispose();
        }

        /// <summary>
        /// 体温计基本背景边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                this.borderColor = value;
            }
        }

        /// <summary>
        /// 体温计基本背景颜色
        /// </summary>
        public Color BgColor
        {
            get { return this.bgColor; }
            set
            {
                this.bgColor = value;
            }
        }

        /// <summary>
        /// 根据温度值获取温度值像素高度的Y坐标
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double GetYPixValue(double value)
        {
            // With maxValue 0, every value maps to y = 0, the top edge, and the division below is
            // never reached.
            if (maxValue == 0)
            {
                return 0;
            }

            // Let H be Height − 2·marginTopBottom − TitleHeight; then y = H − value/maxValue·H +
            // marginTopBottom + TitleHeight, so 0 lands at the bar's bottom and maxValue at its
            // top. For Height 200, margin 6, no title and maxValue 100, H = 188 and value 50 gives
            // 188 − 94 + 6 = 100. Values outside 0..maxValue are not clamped here.
            double y = (this.Height - marginTopBottom * 2 - this.TitleHeight) - value / maxValue * (this.Height - marginTopBottom * 2 - this.TitleHeight) + marginTopBottom + this.TitleHeight;

            return y;
        }

        /// <summary>
        /// 体温计显示宽度
        /// </summary>
        public int BarWidth
        {
            get { return barWidth; }
            set
            {
                this.barWidth = value;
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double MaxValue
        {
            get { return maxValue; }
            set
            {
                this.maxValue = value;

                // Changing the maximum repaints but does not re-clamp the stored curValue or
                // curValueTwo, so lowering it leaves them above the new maximum until they are set
                // again.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 体温计各温度显示范围的值(格式为: 20,30,40,60,100,200)
        /// 参考体温计3结构 -60,-40;-39,-30;-29,-20;-19,-10;-9,10;11,20;21,30;31,40;41,60
        /// </summary>
        public string StepValue
        {
            get { return stepValue; }
            set 
            {
                this.stepValue = value;

                // Entries are split on semicolons, empty ones are dropped, and each is parsed as
                // an upper bound. The ranges are chained: the first starts at 0 and each next one
                // starts at the previous upper bound, so "20;30;40" gives 0–20, 20–30 and 30–40.
                string[] splitMsg = stepValue.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                List<double[]> tempList = new List<double[]>();

                for (int i = 0; i < splitMsg.Length; i++)
                {
                    double stepMsg = Convert.ToDouble(splitMsg[i]);

                    if (i == 0)
                    {
                        tempList.Add(new double[] { 0, stepMsg });
                    }
                    else
                    {
                        tempList.Add(new double[] { tempList[i - 1][1], stepMsg });
                    }
                }

                // Ranges are assigned to the tiList entries by position, overwriting their
                // DownValue and UpValue in place. There must be at least as many values as
                // entries, because tempList[i] is read for every entry; extra values are ignored.
                for (int i = 0; i < this.tiList.Count; i++)
                {
                    this.tiList[i].DownValue = tempList[i][0];
                    this.tiList[i].UpValue = tempList[i][1];
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public double CurValue
        {
            get { return curValue; }
            set
            {
                // The value is clamped to 0..maxValue using the maximum in effect at the time of
                // the call. With maxValue 100, 150 becomes 100 and −5 becomes 0; while maxValue is
                // still 0, every positive value becomes 0.
                this.curValue = value;

                //只能为正数或者0
                if (this.curValue < 0)
                {
                    this.curValue = 0;
                }
                //超过最大值的时候设置为最大值
                else if (this.curValue > maxValue)
                {
                    this.curValue = maxValue;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// 当前值2
        /// </summary>
        public double CurValueTwo
        {
            get { return curValueTwo; }
            set
            {
                // Clamped the same way as CurValue, against the current maxValue.
                this.curValueTwo = value;

                //只能为正数或者0
                if (this.curValueTwo < 0)
                {
                    this.curValueTwo = 0;
                }
                //超过最大值的时候设置为最大值
                else if (this.curValueTwo > maxValue)
                {
                    this.curValueTwo = maxValue;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示刻度
        /// </summary>
        public bool ShowScale
        {
            get { return showScale; }
            set
            {
                this.showScale = value;
            }
        }

        /// <summary>
        /// 刻度范围(像素大小)
        /// </summary>
        public float ScaleWidth
        {
            get { return scaleWidth; }
            set 
            {
                this.scaleWidth = value; 
            }
        }

        /// <summary>
        /// 增加显示温度信息
        /// </summary>
        /// <param name="ti"></param>
        public void AddTemperatureInfo(TemperatureInfo ti)
        {
            // Appends to the list that InitTemperature may have taken from ec.TemProperty. The new
            // band gets no bounds from StepValue until that setter runs again, and nothing is
            // repainted.
            tiList.Add(ti);
        }

        /// <summary>
        /// 根据描述显示的小数位数显示数值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="digit"></param>
        /// <param name="round">round(true)表示四舍五入; round(false)表示截取</param>
        /// <returns></returns>
        public string GetValueByDigit(double value, int digit, bool round)
        {
            if (!round)
            {
                //截取
                StringBuilder sb = new StringBuilder();
                // Truncation works on the text of value.ToString(). The integer part is copied,
                // then digit characters after the '.' are taken one by one, padding with '0' past
                // the end; 3.14159 with digit 2 gives "3.14", and 2.5 with digit 3 gives "2.500".
                string valueMsg = value.ToString();
                if (valueMsg.IndexOf(".") != -1)
                {
                    sb.Append(valueMsg.Substring(0, valueMsg.IndexOf(".")));
                    // With digit 0 no '.' is written, so 3.9 truncates to "3".
                    if (digit > 0)
                    {
                        sb.Append(".");
                    }
                    for (int i = 0; i < digit; i++)
                    {
                        int index = valueMsg.IndexOf(".") + (i + 1);
                        if (index <= valueMsg.Length - 1)
                        {
                            sb.Append(valueMsg.Substring(index, 1));
                        }
                        else
                        {
                            sb.Append("0");
                        }
                    }
                }
                else
                {
                    // Text without a '.', such as "5", is kept and digit zeros are appended: digit
                    // 2 gives "5.00", and digit 0 gives "5".
                    sb.Append(valueMsg);
                    if (digit > 0)
                    {
                        sb.Append(".");
                    }
                    for (int i = 0; i < digit; i++)
                    {
                        sb.Append("0");
                    }
                }
                return sb.ToString();
            }
            else
            {
                //四舍五入
                StringBuilder frontFormat = new StringBuilder();
                // Rounding builds a custom numeric format of "0" followed, when digit > 0, by '.'
                // and digit zeros. For example, "0.00" for digit 2 turns 3.146 into "3.15" and 7
                // into "7.00", while digit 0 gives a whole number.
                frontFormat.Append("0");
                if (digit > 0)
                {
                    frontFormat.Append(".");
                    for (int i = 0; i < digit; i++)
                    {
                        frontFormat.Append("0");
                    }
                }
                return value.ToString(frontFormat.ToString());
            }
        }

        #endregion

        #region 组件设计器生成的代码
        //需要使用组件设计器变量。
        private System.ComponentModel.IContainer components = null;

        /// 清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not on the
            // finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
