/*
 * Draws, for one selected chart row, how an amount is spread over price levels: price runs up the
 * panel and amount runs across it, shown per named section as horizontal bars or as filled
 * outlines. SetValue adds amounts into a section's Source, keyed by the row's x-scale field text,
 * and starts each new time by copying the nearest earlier time so every time holds a running
 * total. DrawToImage picks the crosshair row or the last visible row and copies that row's levels
 * into each section's temporary lists. It then takes amount and price ranges shared by all
 * sections and maps every level to a point inside Bounds. Levels below a section's target column
 * value use EarnColor, levels above use OverColor, and the parent's last click is labelled with
 * the amount and price under it. Sections must exist through AddJettonSection before SetValue
 * stores anything for them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    /// <summary>
    /// 筹码图形
    /// </summary>
    public class Jetton : BaseCtrl
    {
        /// <summary>
        /// 控点类
        /// </summary>
        public class JettonSection
        {
            /// <summary>
            /// 名字
            /// </summary>
            private string name = String.Empty;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// 跌颜色
            /// </summary>
            private Color overColor = Color.FromArgb(50, Color.Lime);
            /// <summary>
            /// Fill colour for levels above the target value; the default is lime with alpha 50.
            /// </summary>
            public Color OverColor
            {
                get { return overColor; }
                set { overColor = value; }
            }

            /// <summary>
            /// 涨颜色
            /// </summary>
            private Color earnColor = Color.FromArgb(150, Color.Red);
            /// <summary>
            /// Fill colour for levels below the target value, and for every level when Target is
            /// empty.
            /// </summary>
            public Color EarnColor
            {
                get { return earnColor; }
                set { earnColor = value; }
            }

            /// <summary>
            /// 参考信号
            /// </summary>
            private string target = string.Empty;
            /// <summary>
            /// Data source column whose value at the drawn row splits levels into the two colours;
            /// when it is set, levels outside that series' panel MinValue..MaxValue are also left
            /// out.
            /// </summary>
            public string Target
            {
                get { return target; }
                set { target = value; }
            }

            /// <summary>
            /// 数据源
            /// </summary>
            private Dictionary<string, SortedList<double, double>> source = new Dictionary<string, SortedList<double, double>>();
            /// <summary>
            /// Maps the x-scale field text of a row to a SortedList from price level to accumulated
            /// amount, so keys are kept in ascending price order.
            /// </summary>
            public Dictionary<string,SortedList<double, double>> Source
            {
                get { return source; }
                set { source = value; }
            }

            /// <summary>
            /// 临时值KEY
            /// </summary>
            private List<double> temporaryKey = new List<double>();
            /// <summary>
            /// Price levels for the row being drawn, rebuilt by every DrawToImage in ascending
            /// order because they come from a SortedList; index 0 is the lowest level.
            /// </summary>
            public List<double> TemporaryKey
            {
                get { return temporaryKey; }
                set { temporaryKey = value; }
            }

            /// <summary>
            /// 临时值
            /// </summary>
            private List<double> temporaryValue = new List<double>();
            /// <summary>
            /// Amounts matching TemporaryKey index for index; the two lists always have the same
            /// length.
            /// </summary>
            public List<double> TemporaryValue
            {
                get { return temporaryValue; }
                set { temporaryValue = value; }
            }

            /// <summary>
            /// 参考值
            /// </summary>
            private double temporaryTValue;
            /// <summary>
            /// Target column value at the drawn row, reset to 0 each draw and left at 0 when the
            /// section has no target or the cell is DBNull.
            /// </summary>
            public double TemporaryTValue
            {
                get { return temporaryTValue; }
                set { temporaryTValue = value; }
            }

            /// <summary>
            /// 绘画类型
            /// </summary>
            private JettonStyle style = JettonStyle.Fire;
            public JettonStyle Style
            {
                get { return style; }
                set { style = value; }
            }

            /// <summary>
            /// 阳绘图路径
            /// </summary>
            private GraphicsPath earnGp = null;
            /// <summary>
            /// Used only by the Bar style: DrawToImage builds the path while walking the levels,
            /// draws it and then disposes it and sets it back to null, so it is null between draws.
            /// </summary>
            public GraphicsPath EarnGp
            {
                get { return earnGp; }
                set { earnGp = value; }
            }

            /// <summary>
            /// 阴绘图路径
            /// </summary>
            private GraphicsPath overGp = null;
            public GraphicsPath OverGp
            {
                get { return overGp; }
                set { overGp = value; }
            }
        }

        /// <summary>
        /// Jetton样式
        /// </summary>
        public enum JettonStyle
        {
            /// <summary>
            /// One horizontal line from the panel edge per price level.
            /// </summary>
            Bar,
            /// <summary>
            /// Filled polygons whose outline joins the level points, one polygon per colour.
            /// </summary>
            Fire
        }

        /// <summary>
        /// 方向
        /// </summary>
        public enum Oriention
        {
            /// <summary>
            /// Lines start at the right edge of Bounds and grow leftward; the click label then
            /// counts amount down from the maximum.
            /// </summary>
            Left,
            /// <summary>
            /// Lines start at the left edge of Bounds and grow rightward.
            /// </summary>
            Right
        }

        /// <summary>
        /// 边界色
        /// </summary>
        private Color borderColor = Color.White;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        private Color bgColor = Color.SkyBlue;
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        private Color wordColor = Color.White;
        public Color WordColor
        {
            get { return wordColor; }
            set { wordColor = value; }
        }

        /// <summary>
        /// 空白比例
        /// </summary>
        private float xSpace = 25;
        /// <summary>
        /// Percentage of WorkSpaceX kept empty beyond the largest amount: with 25 and a width of
        /// 200, the largest amount reaches 150 pixels from the edge.
        /// </summary>
        public float XSpace
        {
            get { return xSpace; }
            set { xSpace = value; }
        }

        /// <summary>
        /// 左右方向
        /// </summary>
        private Oriention leftOrRight = Oriention.Right;
        public Oriention LeftOrRight
        {
            get { return leftOrRight; }
            set { leftOrRight = value; }
        }

        /// <summary>
        /// bounds
        /// </summary>
        public RectangleF Bounds
        {
            get
            {
                // Insets the parent's display rectangle by 4 pixels on each side, e.g. 100x50 at
                // (0,0) gives (4,4,92,42); a rectangle of 8 or less in either size yields a 1x1
                // box at its location instead.
                RectangleF r = Parent.DisplayRectangle;
                if(r.Width > 8 && r.Height > 8)
                {
                    return new RectangleF(r.Location.X + 4, r.Location.Y + 4, r.Size.Width - 8, r.Size.Height - 8);
                }
                else
                {
                    return new RectangleF(r.Location.X, r.Location.Y, 1, 1);
                }
            }
        }

        /// <summary>
        /// X
        /// </summary>
        public float WorkSpaceX
        {
            get
            {
                // The width is clamped at 0, so DrawToImage can test for a positive workspace
                // before dividing by it.
                float x = Bounds.Width;
                if (x < 0) { x = 0; } 
                return x;
            }
        }

        /// <summary>
        /// Y
        /// </summary>
        public float WorkSpaceY
        {
            get
            {
                float y = Bounds.Height;
                if (y < 0) { y = 0; }
                return y;
            }
        }

        /// <summary>
        /// 字典
        /// </summary>
        private Dictionary<string, JettonSection> dicJS = new Dictionary<string, JettonSection>();

        /// <summary>
        /// 添加展示控点
        /// </summary>
        /// <param name="name"></param>
        /// <param name="earnColor"></param>
        /// <param name="overColor"></param>
        /// <param name="target"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public JettonSection AddJettonSection(string name, Color earnColor, Color overColor, string target, JettonStyle style)
        {
            // A duplicate name returns null and leaves the existing section unchanged; callers
            // that ignore the result still add nothing.
            if (!dicJS.ContainsKey(name))
            {
                JettonSection p = new JettonSection();
                p.Name = name;
                p.EarnColor = earnColor;
                p.OverColor = overColor;
                p.Target = target;
                p.Style = style;
                dicJS[name] = p;

                return p;
            }

            return null;
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="pos"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string sectionName, int pos, double key, double value)
        {
            // Pos is a row index into cg.DataSource, key is a price level and value is added to
            // that level; a name without a section is ignored.
            ChartGraph cg = Parent.Cg;
            if(dicJS.ContainsKey(sectionName))
            {
                JettonSection js = dicJS[sectionName];
                DataRow dr = cg.DataSource.Rows[pos];
                string time = dr[cg.XScaleField].ToString();
                SortedList<double, double> lt = null;
                // The first value for a time starts a new distribution that copies the nearest
                // earlier row's distribution, so each time holds the running total up to that row.
                if(!js.Source.ContainsKey(time))
                {
                    lt = new SortedList<double, double>();
                    // Rows before pos without an entry are skipped until one with an entry is
                    // found.
                    if(js.Source.Count > 0)
                    {
                        // The copy is made only when the time is first seen, so amounts added
                        // later to an earlier time do not reach times that already exist; calls
                        // therefore need to come in ascending row order. Example: time A holds
                        // {10:5}; the first call for time B with key 11 and value 3 leaves B as
                        // {10:5, 11:3}.
                        for (int p = pos - 1; p >= 0; p--)
                        {
                            string prevTime = cg.DataSource.Rows[p][cg.XScaleField].ToString();
                            if (js.Source.ContainsKey(prevTime))
                            {
                                foreach(double d in js.Source[prevTime].Keys)
                                {
                                    lt[d] = js.Source[prevTime][d];
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        lt = new SortedList<double, double>();
                    }
                    js.Source[time] = lt;
                }
                else
                {
                    lt = js.Source[time];
                }

                if (lt.ContainsKey(key))
                {
                    // Negative values subtract, so an amount can be taken off a level as well as
                    // added.
                    lt[key] += value;
                }
                else
                {
                    lt[key] = value;
                }

                // A level whose total becomes exactly zero is removed, so it is neither listed nor
                // drawn.
                if (lt[key] == 0)
                {
                    lt.Remove(key);
                }
            }
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="g"></param>
        public override void DrawToImage(Graphics g)
        {
            // The background fill and the border are drawn first, so every later bar, polygon and
            // label lies on top of them.
            if (WorkSpaceX > 0 && WorkSpaceY > 0)
            {
                RectangleF r = Bounds;
                Brush bgb = new SolidBrush(bgColor);
                g.FillRectangle(bgb, r);
                bgb.Dispose();
                Pen borderPen = new Pen(borderColor);
                g.DrawRectangle(borderPen, r.X, r.Y, r.Width, r.Height);
                ChartGraph cg = Parent.Cg;
                if (cg.LastVisibleRecord > 0)
                {
                    // The row defaults to the last visible record, or to the crosshair index while
                    // the crosshair is shown, and is clamped to 0..LastVisibleRecord-1; e.g. 50
                    // visible records and a crosshair index of 60 give row 49.
                    int currentPos = cg.LastVisibleRecord - 1;
                    if(cg.ShowCrossHair)
                    {
                        currentPos = cg.CrossOverIndex;
                    }
                    if (currentPos < 0)
                    {
                        currentPos = 0;
                    }
                    if (currentPos >= cg.LastVisibleRecord)
                    {
                        currentPos = cg.LastVisibleRecord - 1;
                    }
                    string currentTime = cg.DataSource.Rows[currentPos][cg.XScaleField].ToString();
                    List<double> upDown = new List<double>();
                    List<double> downUp = new List<double>();
                    List<double> downTUp = new List<double>();
                    List<double> upTDown = new List<double>();
                    // maxUpDown and minUpDown bound the amount axis, while maxDownTUp and
                    // minUpTDown bound the price axis across all sections.
                    double maxUpDown = 0;
                    double minUpDown = 0;
                    double maxDownTUp = 0;
                    double minUpTDown = 0;
                    foreach (JettonSection js in dicJS.Values)
                    {
                        // Sections with no data at the selected time get empty temporary lists,
                        // so the drawing loop below draws nothing for them.
                        js.TemporaryTValue = 0;
                        js.TemporaryKey.Clear();
                        js.TemporaryValue.Clear();
                        if(js.Source.ContainsKey(currentTime))
                        {
                            if (js != null && js.Target.Length > 0)
                            {
                                // The target's series and panel give the price range currently
                                // shown, indexed by the series' ZOrder, so only levels inside it
                                // are kept.
                                BaseSeries sb = cg.GetShapeByField(js.Target);
                                ChartPanel cp = cg.GetDivByShape(sb.Name);
                                double maxValue = cp.MaxValue[sb.ZOrder];
                                double minValue = cp.MinValue[sb.ZOrder];
                                if(!(cg.DataSource.Rows[currentPos][js.Target] is DBNull))
                                {
                                    double tv = Convert.ToDouble(cg.DataSource.Rows[currentPos][js.Target]);
                                    js.TemporaryTValue = tv;
                                    foreach (double key in js.Source[currentTime].Keys)
                                    {
                                        double thisKey = (double)key;
                                        if(thisKey >= minValue && thisKey <= maxValue)
                                        {
                                            js.TemporaryKey.Add(thisKey);
                                            js.TemporaryValue.Add(js.Source[currentTime][thisKey]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (double key in js.Source[currentTime].Keys)
                                {
                                    double thisKey = (double)key;
                                    js.TemporaryKey.Add(thisKey);
                                    js.TemporaryValue.Add(js.Source[currentTime][thisKey]);
                                }
                            }
                            // Sections with no data at the row add nothing to these lists, so the
                            // shared ranges come only from sections that have values there.
                            upDown.Add(CommonMethod.GetHighValue(js.TemporaryValue));
                            downUp.Add(CommonMethod.GetLowValue(js.TemporaryValue));
                            if(js.TemporaryKey.Count > 0)
                            {
                                // Because keys are ascending, upTDown collects each section's
                                // highest level and downTUp its lowest.
                                upTDown.Add(js.TemporaryKey[js.TemporaryKey.Count - 1]);
                                downTUp.Add(js.TemporaryKey[0]);
                            }
                        }
                    }
                    maxUpDown = CommonMethod.GetHighValue(upDown);
                    minUpDown = CommonMethod.GetLowValue(downUp);
                    // Capping the minimum at 0 makes amounts scale from zero unless some amount is
                    // negative.
                    if (minUpDown > 0)
                    {
                        minUpDown = 0;
                    }
                    maxDownTUp = CommonMethod.GetHighValue(upTDown);
                    minUpTDown = CommonMethod.GetLowValue(downTUp);

                    // Both ranges must be non-zero because they are divisors below; a single price
                    // level or identical amounts therefore draw no shapes and no click label.
                    if (maxUpDown != minUpDown && maxDownTUp != minUpTDown)
                    {
                        foreach (JettonSection js in dicJS.Values)
                        {
                            List<PointF> lightGreenPt = new List<PointF>();
                            List<PointF> redPt = new List<PointF>();
                            for (int i = 0; i < js.TemporaryKey.Count; i++)
                            {
                                // 1 marks a level below the target value, 2 a level above it, and
                                // 0 a level equal to it, which is added to both colours; without a
                                // target every level stays 1.
                                int upOrDown = 1;
                                if (js != null && js.Target.Length > 0)
                                {
                                    if (js.TemporaryKey[i] > js.TemporaryTValue)
                                    {
                                        upOrDown = 2;
                                    }
                                    else if(js.TemporaryKey[i] == js.TemporaryTValue)
                                    {
                                        upOrDown = 0;
                                    }
                                }
                                // Price maps to height inside the box: with WorkSpaceY 100 and a
                                // level range of 10..20, level 15 gives y = 50. The point's Y
                                // subtracts y from the bottom, so higher prices appear higher up.
                                float y = (float)(WorkSpaceY * (js.TemporaryKey[i] - minUpTDown) / (maxDownTUp - minUpTDown));
                                // Amount maps to length: with WorkSpaceX 200, xSpace 25 and
                                // amounts 0..1000, amount 500 gives x = 200*0.75*0.5 = 75.
                                float x = (float)Math.Abs(WorkSpaceX * (100 - xSpace) / 100 * (js.TemporaryValue[i] - minUpDown) / (maxUpDown - minUpDown));
                                PointF temp = new PointF();
                                if (LeftOrRight == Oriention.Right)
                                {
                                    temp = new PointF(x + r.X + 1, r.Y + WorkSpaceY - y);
                                }
                                else
                                {
                                    temp = new PointF(r.X + WorkSpaceX - x, r.Y + WorkSpaceY - y);
                                }
                                if (js.Style == JettonStyle.Bar)
                                {
                                    if (upOrDown == 1 || upOrDown == 0)
                                    {
                                        if (js.EarnGp == null)
                                        {
                                            js.EarnGp = new GraphicsPath();
                                        }
                                        if (LeftOrRight == Oriention.Right)
                                        {
                                            js.EarnGp.AddLine(r.X + 1, temp.Y, temp.X, temp.Y);
                                        }
                                        else
                                        {
                                            js.EarnGp.AddLine(r.X + WorkSpaceX - 1, temp.Y, temp.X, temp.Y);
                                        }
                                        // Closing the figure after each line keeps every level a
                                        // separate segment instead of joining them into one
                                        // connected path.
                                        js.EarnGp.CloseFigure();
                                    }

                                    if (upOrDown == 2 || upOrDown == 0)
                                    {
                                        if (js.OverGp == null)
                                        {
                                            js.OverGp = new GraphicsPath();
                                        }
                                        if (LeftOrRight == Oriention.Right)
                                        {
                                            js.OverGp.AddLine(r.X + 1, temp.Y, temp.X, temp.Y);
                                        }
                                        else
                                        {
                                            js.OverGp.AddLine(r.X + WorkSpaceX - 1, temp.Y, temp.X, temp.Y);
                                        }
                                        js.OverGp.CloseFigure();
                                    }
                                }
                                else
                                {
                                    if (upOrDown == 1 || upOrDown == 0)
                                    {
                                        // Duplicates are skipped because two levels can map to the
                                        // same pixel point.
                                        if (!lightGreenPt.Contains(temp))
                                        {
                                            lightGreenPt.Add(temp);
                                        }
                                    }

                                    if (upOrDown == 2 || upOrDown == 0)
                                    {
                                        if (!redPt.Contains(temp))
                                        {
                                            redPt.Add(temp);
                                        }
                                    }
                                }
                            }

                            if (js.Style == JettonStyle.Fire)
                            {
                                // A polygon needs more than two level points; with fewer, that
                                // colour is not filled.
                                if (redPt.Count > 2)
                                {
                                    if (LeftOrRight == Oriention.Right)
                                    {
                                        if (lightGreenPt.Count > 0)
                                        {
                                            // Prepending the last earn point joins the upper
                                            // polygon to the top of the lower one, so the two
                                            // areas meet without a gap.
                                            redPt.Insert(0, lightGreenPt[lightGreenPt.Count - 1]);
                                        }
                                        // Edge points at the first and last level's heights close
                                        // the outline back to the edge the lines grow from.
                                        redPt.Insert(0, new PointF(r.X + 1, redPt[0].Y));
                                        redPt.Add(new PointF(r.X + 1, redPt[redPt.Count - 1].Y));
                                    }
                                    else
                                    {
                                        if (lightGreenPt.Count > 0)
                                        {
                                            redPt.Insert(0, lightGreenPt[lightGreenPt.Count - 1]);
                                        }
                                        redPt.Insert(0, new PointF(r.X + WorkSpaceX - 1, redPt[0].Y));
                                        redPt.Add(new PointF(r.X + WorkSpaceX - 1, redPt[redPt.Count - 1].Y));
                                    }
                                    Brush redB = new SolidBrush(js.OverColor);
                                    PointF[] redP = redPt.ToArray();
                                    g.FillPolygon(redB, redP);
                                    // The outline uses borderPen, which stays alive until the end
                                    // of the method.
                                    g.DrawPolygon(borderPen, redP);
                                    redB.Dispose();
                                }
                                if (lightGreenPt.Count > 2)
                                {
                                    if (LeftOrRight == Oriention.Right)
                                    {
                                        lightGreenPt.Insert(0, new PointF(r.X + 1, lightGreenPt[0].Y));
                                        lightGreenPt.Add(new PointF(r.X + 1, lightGreenPt[lightGreenPt.Count - 1].Y));
                                    }
                                    else
                                    {
                                        lightGreenPt.Insert(0, new PointF(r.X + WorkSpaceX - 1, lightGreenPt[0].Y));
                                        lightGreenPt.Add(new PointF(r.X + WorkSpaceX - 1, lightGreenPt[lightGreenPt.Count - 1].Y));
                                    }
                                    Brush greenB = new SolidBrush(js.EarnColor);
                                    PointF[] greenP = lightGreenPt.ToArray();
                                    g.FillPolygon(greenB, greenP);
                                    g.DrawPolygon(borderPen, greenP);
                                    greenB.Dispose();
                                }
                            }
                            else if (js.Style == JettonStyle.Bar)
                            {
                                // Each path is drawn once and then disposed, so the next draw
                                // starts from an empty path.
                                if (js.EarnGp != null)
                                {
                                    Pen en = new Pen(js.EarnColor);
                                    g.DrawPath(en, js.EarnGp);
                                    en.Dispose();
                                    js.EarnGp.Dispose();
                                    js.EarnGp = null;
                                }
                                if (js.OverGp != null)
                                {
                                    Pen en = new Pen(js.OverColor);
                                    g.DrawPath(en, js.OverGp);
                                    en.Dispose();
                                    js.OverGp.Dispose();
                                    js.OverGp = null;
                                }
                            }
                        }

                        // LastClickMp and Parent.Location are in the same coordinates, so
                        // subtracting the parent's location and the Bounds offset gives the
                        // click's position inside the box.
                        Point mp = Parent.LastClickMp;

                        RectangleF br = new RectangleF(Parent.Location, Parent.Size);
                        if(br.Contains(mp))
                        {
                            float xspace = mp.X - Parent.Location.X - Bounds.X;
                            float yspace = mp.Y - Parent.Location.Y - Bounds.Y;
                            double xValue = 0;
                            double yValue = 0;
                            if(leftOrRight == Oriention.Right)
                            {
                                // Both values scale the click offset over the whole box width and
                                // height, so x ignores the xSpace margin and y counts downward
                                // from maxDownTUp.
                                xValue = minUpDown + xspace / Bounds.Width * (maxUpDown - minUpDown);
                                yValue = maxDownTUp - yspace / Bounds.Height * (maxDownTUp - minUpTDown);
                            }
                            else
                            {
                                // With Left orientation the amount counts down from maxUpDown as
                                // the click moves right: width 200, offset 50 and amounts 0..1000
                                // give 750.
                                xValue = maxUpDown - xspace / Bounds.Width * (maxUpDown - minUpDown);
                                yValue = maxDownTUp - yspace / Bounds.Height * (maxDownTUp - minUpTDown);
                            }
                            // The label shows amount then price with two decimals, e.g.
                            // "750.00,12.34", centred horizontally on the click.
                            string value = xValue.ToString("0.00") + "," + yValue.ToString("0.00");
                            Font f = new Font(CommonMethod.GetDefaultFontFamily(), 9);
                            SizeF fs = g.MeasureString(value, f);
                            Brush Label_BrushBL = new SolidBrush(wordColor);
                            g.FillRectangle(Label_BrushBL, mp.X - Parent.Location.X + Bounds.X - 10, mp.Y - Parent.Location.Y + Bounds.X + Parent.TitleHeight - 5, 10, 10);
                            g.DrawString(value, f, Label_BrushBL, new PointF(mp.X - Parent.Location.X - fs.Width / 2 + Bounds.X, mp.Y - Parent.Location.Y - fs.Height / 2 + Parent.TitleHeight - 10));
                            Label_BrushBL.Dispose();
                        }
                    }
                }
                // The pen is released only here, after both styles and the click label have used
                // it.
                borderPen.Dispose();
            }
        }

        /// <summary>
        /// 被点击
        /// </summary>
        /// <param name="mp"></param>
        public override void OnClick(Point mp)
        {
            
        }
    }
}
