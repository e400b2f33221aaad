/*
 * Draws a trend line fixed by two points, each stored as an x-scale key plus a price value. Init
 * places both points at the clicked price on the bar under the mouse and the bar before it.
 * JudgeSelect hit-tests the cross-hair, BeginMove picks a drag mode and snapshots both points, and
 * Move applies the drag from that snapshot. LineParam turns the points into y = kx + h in pixel
 * coordinates; it returns null when both points share an x. Draw then renders either the line
 * extended across the panel or a plain vertical segment.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace DonetStock
{
    /// <summary>
    /// 两点直线
    /// </summary>
    public class PaintLineTrend : PaintLineBase
    {
        #region 构造函数

        public PaintLineTrend()
        {
            this.LineType = PaintLineType.Trend;
            PlName_zh = "两点直线";
        }

        #endregion

        /// <summary>
        /// 初始化当前指标
        /// </summary>
        /// <param name="mp">类型为Point,鼠标按下时坐标点(相对于控件) </param>
        /// <returns>布尔类型,成功为真，否则为假</returns>
        public override bool Init(Point mp)
        {
            // With no rows, there is no bar to attach the line to, and Init fails.
            int uBound = this.CgInstance.DataSource.Rows.Count;
            if (uBound > 0)
            {
                int preKIndex = this.CgInstance.GetMouseOverIndex();
                //在有数据的范围内
                if (preKIndex >= 0 && preKIndex <= this.CgInstance.LastVisibleRecord - 1)
                {
                    // The mouse bar must be inside the visible data and have a predecessor, so the
                    // first record can never start a line.
                    int curKIndex = preKIndex;
                    int preKIndex2 = curKIndex - 1;
                    if (preKIndex2 >= 0)
                    {
                        ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];
                        //左边
                        DataRow preKRow = this.CgInstance.DataSource.Rows[preKIndex2];
                        //右边
                        DataRow curKRow = this.CgInstance.DataSource.Rows[curKIndex];

                        string preKKey = preKRow[this.CgInstance.XScaleField].ToString();
                        string curKKey = curKRow[this.CgInstance.XScaleField].ToString();

                        this.PointList.Clear();

                        //当前值
                        double pValue = this.CgInstance.GetValueByPoint(mp);
                        // Both points share the mouse's price, so the new line starts out
                        // horizontal across two adjacent bars.
                        this.PointList.Add(new PaintLineBase.PointValue(0, preKKey, pValue));
                        this.PointList.Add(new PaintLineBase.PointValue(1, curKKey, pValue));
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否是可选中状态
        /// </summary>
        /// <returns>布尔类型,是为真，否为假</returns>
        public override bool JudgeSelect()
        {
            // With no points, nothing can be hit.
            if (this.PointList.Count == 0)
            {
                return false;
            }

            //检查包括起始点,上下范围内都有效
            Point mp = this.CgInstance.GetCrossHairPoint();
            double[] param = LineParam();
            if (param != null)
            {
                // For a sloped line, the vertical pixel distance from the cross-hair to y = kx + h
                // must be within 5 line widths. With width 1, that is ±5 px anywhere along the
                // extended line, not only between the points.
                if (mp.Y - (param[0] * mp.X + param[1]) >= this.LineWidth * -5 && (mp.Y - (param[0] * mp.X + param[1]) <= this.LineWidth * 5))
                {
                    return true;
                }
            }
            else
            {
                // A null from LineParam means both points share an x. The hit test then needs the
                // mouse X near that x and the mouse Y near either endpoint.
                float preY = this.CgInstance.GetY(this.OwnedPanelID, this.PointList[0].Value, null);
                float curY = this.CgInstance.GetY(this.OwnedPanelID, this.PointList[1].Value, null);
                int preKIndex;
                // Every point lookup in this class subtracts 1 from GetRecordByTime before calling
                // GetX, so any new lookup must follow the same offset.
                preKIndex = this.CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
                float preX = this.CgInstance.GetX(preKIndex);
                if (mp.X >= preX - this.LineWidth * 5 && mp.X <= preX + this.LineWidth * 5)
                {
                    if ((mp.Y >= preY - this.LineWidth * 5) && (mp.Y <= preY + this.LineWidth * 5))
                    {
                        return true;
                    }
                    else if (mp.Y >= curY - this.LineWidth * 5 && mp.Y <= curY + this.LineWidth * 5)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 开始拖放时执行的内容
        /// </summary>
        public override void BeginMove()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }
            //记住拖放初始点
            Point mp = this.CgInstance.GetCrossHairPoint();
            // Move measures the drag from this start point and from the BeginMoveValue snapshot
            // below, so offsets do not build up between mouse events.
            this.BeginMovePoint = mp;
            //默认为整体拖动
            this.MoveType = 0;

            int preKIndex;
            int curKIndex;
            preKIndex = this.CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            curKIndex = this.CgInstance.GetRecordByTime(this.PointList[1].Key) - 1;
            float preX = this.CgInstance.GetX(preKIndex);
            float curX = this.CgInstance.GetX(curKIndex);
            float preY = this.CgInstance.GetY(this.OwnedPanelID, this.PointList[0].Value, null);
            float curY = this.CgInstance.GetY(this.OwnedPanelID, this.PointList[1].Value, null);

            double[] param = LineParam();
            // A sloped line lets an endpoint be grabbed within ±2.5 widths of its x (modes 1 and
            // 2). A vertical line chooses by y within ±5 widths (modes 3 and 4). Anything else
            // stays mode 0, a whole-line drag.
            if (param != null)//线性拖动
            {
                if (mp.X >= preX - this.LineWidth * 2.5 && mp.X <= preX + this.LineWidth * 2.5)
                {
                    this.MoveType = 1;
                }
                else if (mp.X >= curX - this.LineWidth * 2.5 && mp.X <= curX + this.LineWidth * 2.5)
                {
                    this.MoveType = 2;
                }
            }
            else
            {
                if (mp.Y >= preY - this.LineWidth * 5 && mp.Y <= preY + this.LineWidth * 5)
                {
                    this.MoveType = 3;
                }
                else if (mp.Y >= curY - this.LineWidth * 5 && mp.Y <= curY + this.LineWidth * 5)
                {
                    this.MoveType = 4;
                }
            }

            //水平双箭头，表示左右拖动
            if (this.MoveType == 0)
            {
                this.CgInstance.Cursor = Cursors.Hand;
            }
            else
            {
                this.CgInstance.Cursor = Cursors.SizeWE;
            }

            // This is a snapshot of both points as they were when the drag began, used by mode 0
            // as its base.
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(this.PointList[0]);
            this.BeginMoveValue.Add(this.PointList[1]);
        }

        /// <summary>
        /// 拖放时执行的内容
        /// </summary>
        public override void Move()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }

            // Clamping happens only inside the vertical bounds check, so a cross-hair in the title
            // or calendar area leaves the points unchanged.
            int curKIndex = this.CgInstance.GetMouseOverIndex();
            Point mp = this.CgInstance.GetCrossHairPoint();
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];

            //确保鼠标箭头在面板区域内
            if (mp.Y >= cp.Rect.Y + cp.TitleHeight)
            {
                // The lower bound keeps the cross-hair above the calendar scale and its bottom
                // margin.
                if (mp.Y <= cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
                {
                    if (curKIndex < 0)
                    {
                        curKIndex = 0;
                    }
                    // This keeps the index in [0, LastVisibleRecord−1] so the row lookup below
                    // stays in range.
                    if (curKIndex > this.CgInstance.LastVisibleRecord - 1)
                    {
                        curKIndex = this.CgInstance.LastVisibleRecord - 1;
                    }
                    switch (this.MoveType)
                    {
                        case 0://整体拖动
                            // Pixel movement converts to a price change. For example, dragging 50
                            // px down in a 200 px workspace with range 100 to 120 gives
                            // 50/200×(100−120) = −5. Screen Y grows downward, hence min minus max.
                            double delvalue = (double)(mp.Y - this.BeginMovePoint.Y) / this.CgInstance.GetWorkSpaceY(this.OwnedPanelID) * (this.CgInstance.DicChartPanel[this.OwnedPanelID].MinValue[0] - this.CgInstance.DicChartPanel[this.OwnedPanelID].MaxValue[0]);
                            int preKOriginIndex = 0;
                            int curKOriginIndex = 0;
                            int preKIndex = 0;
                            int curKIndex2 = 0;
                            preKOriginIndex = this.CgInstance.GetIndexByPoint(this.BeginMovePoint);
                            curKOriginIndex = this.CgInstance.GetIndexByPoint(mp);

                            // Both snapshot points shift by the same bar offset between the start
                            // and current mouse positions, then each is clamped to the visible
                            // records.
                            preKIndex = this.CgInstance.GetRecordByTime(this.BeginMoveValue[0].Key) + curKOriginIndex - preKOriginIndex - 1;
                            curKIndex2 = this.CgInstance.GetRecordByTime(this.BeginMoveValue[1].Key) + curKOriginIndex - preKOriginIndex - 1;
                            if (preKIndex < 0)
                            {
                                preKIndex = 0;
                            }
                            else if (preKIndex > this.CgInstance.LastVisibleRecord - 1)
                            {
                                preKIndex = this.CgInstance.LastVisibleRecord - 1;
                            }
                            if (curKIndex2 < 0)
                            {
                                curKIndex2 = 0;
                            }
                            else if (curKIndex2 > this.CgInstance.LastVisibleRecord - 1)
                            {
                                curKIndex2 = this.CgInstance.LastVisibleRecord - 1;
                            }
                            this.PointList[0] = new PaintLineBase.PointValue(0, this.CgInstance.DataSource.Rows[preKIndex][this.CgInstance.XScaleField].ToString(), this.BeginMoveValue[0].Value + delvalue);
                            this.PointList[1] = new PaintLineBase.PointValue(1, this.CgInstance.DataSource.Rows[curKIndex2][this.CgInstance.XScaleField].ToString(), this.BeginMoveValue[1].Value + delvalue);
                            break;
                        case 1://调整起始值
                        case 3:
                            // Modes 1 and 3 move the first point to the bar and price under the
                            // mouse; modes 2 and 4 move the second.
                            this.PointList[0] = new PaintLineBase.PointValue(0, this.CgInstance.DataSource.Rows[curKIndex][this.CgInstance.XScaleField].ToString(), this.CgInstance.GetMouseOverValue());
                            break;
                        case 2://调整终值
                        case 4:
                            this.PointList[1] = new PaintLineBase.PointValue(0, this.CgInstance.DataSource.Rows[curKIndex][this.CgInstance.XScaleField].ToString(), this.CgInstance.GetMouseOverValue());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 计算线的参数值
        /// </summary>
        /// <returns>该直线的K 和 H 是直线方程y=kx+h</returns>
        public override double[] LineParam()
        {
            return LineParam(this.PointList);
        }

        /// <summary>
        /// 计算线的参数值
        /// </summary>
        /// <returns>该直线的K 和 H 是直线方程y=kx+h</returns>
        public double[] LineParam(List<PaintLineBase.PointValue> pList)
        {
            // An empty list has no line.
            if (pList.Count == 0)
            {
                return null;
            }
            float preY;							//相对整个DisplayPanel
            float curY;							//相对整个DisplayPanel
            int preKIndex;
            int curKIndex;
            preY = this.CgInstance.GetY(this.OwnedPanelID, pList[0].Value, null);
            curY = this.CgInstance.GetY(this.OwnedPanelID, pList[1].Value, null);
            preKIndex = this.CgInstance.GetRecordByTime(pList[0].Key) - 1;
            curKIndex = this.CgInstance.GetRecordByTime(pList[1].Key) - 1;
            float preX = this.CgInstance.GetX (preKIndex);
            float curX = this.CgInstance.GetX (curKIndex);
            double k = 0;
            // Equal x values would divide by zero, so null signals a vertical line. For example,
            // (100, 50) and (200, 150) give k = 1 and h = 50 − 100 = −50.
            if ((curX - preX) != 0)
            {
                k = (curY - preY) / (curX - preX);
                double h = preY - (k * preX);              //为方程 y=kx+h 中的h
                return new double[] { k, h };
            }
            return null;
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="g">GDI+绘图操作Graphics类</param>
        public override void Draw(Graphics g, List<PaintLineBase.PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel cp = this.CgInstance.DicChartPanel[this.OwnedPanelID];
            // GetY gives a display-wide y. Subtracting the panel top, title height and top margin
            // makes it relative to the panel's drawing area.
            float preY = this.CgInstance.GetY(this.OwnedPanelID, pList[0].Value, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float curY = this.CgInstance.GetY(this.OwnedPanelID, pList[1].Value, null) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

            int preKIndex = this.CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int curKIndex = this.CgInstance.GetRecordByTime(pList[1].Key) - 1;
            Brush brush = new SolidBrush(curColor);
            Pen pen = new Pen(brush);
            pen.Width = this.LineWidth;
            if (this.LineStyle != null)
            {
                pen.DashPattern = this.LineStyle;
            }
            //计算直线参数
            double[] param = LineParam(pList);
            double k = 0;
            double h = 0;
            if (param != null)
            {
                k = param[0];
                h = param[1];
            }
            // X values are made panel-relative by removing LeftPixSpace.
            float preX = this.CgInstance.GetX(preKIndex) - this.CgInstance.LeftPixSpace;
            float curX = this.CgInstance.GetX(curKIndex) - this.CgInstance.LeftPixSpace;
            //绘制选中节点控件
            if (this.Selected)
            {
                // When selected, each endpoint gets a filled square 5 widths wide, centred on the
                // point.
                g.FillRectangle(brush, new RectangleF(preX - this.LineWidth * 2.5f, preY - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(curX - this.LineWidth * 2.5f, curY - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
            }
            // k and h are in display-wide coordinates, so the end points are computed at display x
            // and then shifted by the same offsets as the endpoints. The result spans the whole
            // chart width.
            float x1 = this.CgInstance.LeftPixSpace;
            float y1 = (float)(((x1) * k) + h);
            float x2 = this.CgInstance.GetNoChipTransverseWidth() + this.CgInstance.LeftPixSpace;
            float y2 = (float)(((x2) * k) + h);
            // A vertical line cannot be extended by the equation, so only the segment between its
            // two points is drawn.
            if (param == null)
            {
                g.DrawLine(pen, preX, preY, curX, curY);
            }
            else
            {
                g.DrawLine(pen, x1 - this.CgInstance.LeftPixSpace
                    , (y1 - cp.Rect.Y - cp.TitleHeight - cp.TopMargin)
                    , (x2 - this.CgInstance.LeftPixSpace)
                    , (y2 - cp.Rect.Y - cp.TitleHeight - cp.TopMargin));
            }

            // The pen and brush are created on every call and released here.
            pen.Dispose();
            brush.Dispose();
        }
    }
}
