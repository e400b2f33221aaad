/*
 * Implements a triangle drawing tool whose three vertices are held in PointList as x-scale keys
 * and price values. Each method turns keys into pixel X through GetRecordByTime minus one and
 * GetX, and values into pixel Y through GetY. JudgeSelect hit-tests the vertex squares and then
 * the three edges. BeginMove picks a vertex or the whole shape and snapshots the points, and Move
 * rewrites PointList from that snapshot while the mouse moves. Init starts with all three vertices
 * on the clicked spot, and Draw renders the edges and, when needed, vertex handles.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DonetStock
{
    /// <summary>
    /// 三角形画线工具
    /// </summary>
    public class PaintLineTriangle : PaintLineBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PaintLineTriangle()
            : base()
        {
            LineType = PaintLineType.Triangle;
            PlName_zh = "三角形";
        }
        /// <summary>
        /// 判断画线工具是否被选中
        /// </summary>
        /// <returns>选中返回TRUE，没选中返回FALSE</returns>
        public override bool JudgeSelect()
        {
            #region 判断是否被选中
            if (PointList.Count == 0)
            {
                return false;
            }

            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            //取出三个点的y坐标
            float x1;
            float x2;
            float x3;
            // x1 to x3 hold pixel Y values and d1 to d3 pixel X values, so below d is compared
            // with mp.X and x with mp.Y.
            x1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            x2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            x3 = CgInstance.GetY(OwnedPanelID, PointList[2].Value);

            //取出三个点的日子坐标
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            int index3 = CgInstance.GetRecordByTime(PointList[2].Key) - 1;

            //取出三个点的x坐标
            float d1 = CgInstance.GetX(index1);
            float d2 = CgInstance.GetX(index2);
            float d3 = CgInstance.GetX(index3);

            // A vertex is hit when the crosshair lies within LineWidth × 2.5 pixels of it on both
            // axes, the same square Draw fills as a handle.
            Point mp = CgInstance.GetCrossHairPoint();

            #region 判断三角形的三个顶点
            //判断三角形的第一个点
            if (mp.X >= d1 - LineWidth * 2.5f && mp.X <= d1 + LineWidth * 2.5f
                && mp.Y >= x1 - LineWidth * 2.5f && mp.Y <= x1 + LineWidth * 2.5f)
            {
                return true;
            }

            //判断三角形的第二个点
            if (mp.X >= d2 - LineWidth * 2.5f && mp.X <= d2 + LineWidth * 2.5f
                && mp.Y >= x2 - LineWidth * 2.5f && mp.Y <= x2 + LineWidth * 2.5f)
            {
                return true;
            }

            //判断三角形的第三个点
            if (mp.X >= d3 - LineWidth * 2.5f && mp.X <= d3 + LineWidth * 2.5f
                && mp.Y >= x3 - LineWidth * 2.5f && mp.Y <= x3 + LineWidth * 2.5f)
            {
                return true;
            }
            #endregion

            #region 判断三角形的线段

            #region 三角形的第一个线段
            // The result is used as slope param[0] and intercept param[1], so mp.X * param[0] +
            // param[1] is the edge's Y at the crosshair's X.
            double[] param = CommonMethod.GetLineParam(d1, x1, d2, x2);

            // The edge's bounding box limits the test to the segment rather than the whole line;
            // here it is widened by a fixed 2 pixels, for the other two edges by LineWidth × 2.5.
            float x0 = d1 <= d2 ? d1 : d2;
            float y0 = x1 <= x2 ? x1 : x2;
            float x3x = d1 > d2 ? d1 : d2;
            float y3 = x1 > x2 ? x1 : x2;

            if (mp.X >= x0 - 2 && mp.X <= x3x + 2 && mp.Y >= y0 - 2 && mp.Y <= y3 + 2)
            {
                if (param != null)
                {
                    // The crosshair is on the edge when its Y is within 5% of the predicted Y: at
                    // a predicted 200 pixels, 190 to 210 passes, so the band narrows for edges
                    // near the top.
                    if (mp.Y / (mp.X * param[0] + param[1]) >= 0.95 && mp.Y / (mp.X * param[0] + param[1]) <= 1.05)
                    {
                        return true;
                    }
                }
                else
                {
                    // With no line parameters the bounding-box test decides alone.
                    return true;
                }
            }
            #endregion

            #region 三角形的第二个线段
            // Second edge, from vertex 0 to vertex 2, with the same ratio test.
            param = CommonMethod.GetLineParam(d1, x1, d3, x3);
            
            x0 = d1 <= d3 ? d1 : d3;
            y0 = x1 <= x3 ? x1 : x3;
            x3x = d1 > d3 ? d1 : d3;
            y3 = x1 > x3 ? x1 : x3;
            
            if (mp.X >= x0 - LineWidth * 2.5f && mp.X <= x3x + LineWidth * 2.5f && mp.Y >= y0 - LineWidth * 2.5f && mp.Y <= y3 + LineWidth * 2.5f)
            {
                if (param != null)
                {
                    if (mp.Y / (mp.X * param[0] + param[1]) >= 0.95 && mp.Y / (mp.X * param[0] + param[1]) <= 1.05)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            #endregion

            #region 三角形的第三个线段
            // Third edge, from vertex 1 to vertex 2.
            param = CommonMethod.GetLineParam(d2, x2, d3, x3);

            x0 = d2 <= d3 ? d2 : d3;
            y0 = x2 <= x3 ? x2 : x3;
            x3x = d2 > d3 ? d2 : d3;
            y3 = x2 > x3 ? x2 : x3;

            if (mp.X >= x0 - LineWidth * 2.5f && mp.X <= x3x + LineWidth * 2.5f && mp.Y >= y0 - LineWidth * 2.5f && mp.Y <= y3 + LineWidth * 2.5f)
            {
                if (param != null)
                {
                    if (mp.Y / (mp.X * param[0] + param[1]) >= 0.95 && mp.Y / (mp.X * param[0] + param[1]) <= 1.05)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            #endregion
            #endregion
            #endregion

            return false;
        }
        /// <summary>
        /// 准备移动画线工具
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }

            Point mp = CgInstance.GetCrossHairPoint();
            BeginMovePoint = mp;
            MoveType = 0;


            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
            //取出三个点的y坐标
            float x1;
            float x2;
            float x3;
            x1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            x2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            x3 = CgInstance.GetY(OwnedPanelID, PointList[2].Value);

            //取出三个点的日子坐标
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            int index3 = CgInstance.GetRecordByTime(PointList[2].Key) - 1;

            //取出三个点的x坐标
            float d1 = CgInstance.GetX(index1);
            float d2 = CgInstance.GetX(index2);
            float d3 = CgInstance.GetX(index3);

            // Vertices are tested in order, so when they overlap, as straight after Init, the
            // first wins and MoveType is 1.
            if (mp.X >= d1 - LineWidth * 2.5f && mp.X <= d1 + LineWidth * 2.5f
                && mp.Y >= x1 - LineWidth * 2.5f && mp.Y <= x1 + LineWidth * 2.5f)
            {
                CgInstance.Cursor = Cursors.SizeWE;
                MoveType = 1;
            }
            else if (mp.X >= d2 - LineWidth * 2.5f && mp.X <= d2 + LineWidth * 2.5f
                && mp.Y >= x2 - LineWidth * 2.5f && mp.Y <= x2 + LineWidth * 2.5f)
            {
                CgInstance.Cursor = Cursors.SizeWE;
                MoveType = 2;
            }
            else if (mp.X >= d3 - LineWidth * 2.5f && mp.X <= d3 + LineWidth * 2.5f
                && mp.Y >= x3 - LineWidth * 2.5f && mp.Y <= x3 + LineWidth * 2.5f)
            {
                CgInstance.Cursor = Cursors.SizeWE;
                MoveType = 3;
            }
            else
            {
                // Anywhere else, including along an edge, starts a whole-shape move.
                CgInstance.Cursor = Cursors.Hand;
                MoveType = 0;
            }
            // Case 0 of Move offsets from this three-point snapshot, so PointList must hold three
            // entries here.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
            BeginMoveValue.Add(PointList[2]);
        }
        /// <summary>
        /// 移动画线工具
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }

            Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
            // Moves are ignored while the crosshair is over the panel title or below the calendar
            // scale.
            if (mp.Y < cp.Rect.Y + cp.TitleHeight)
            {
                return;
            }
            if (mp.Y > cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
            {
                return;
            }

            int mouseindex = CgInstance.GetMouseOverIndex();
            double mouseValue = CgInstance.GetMouseOverValue();
            if (mouseindex < 0)
            {
                mouseindex = 0;
            }
            if (mouseindex > CgInstance.LastVisibleRecord - 1)
            {
                mouseindex = CgInstance.LastVisibleRecord - 1;
            }

            switch (MoveType)
            {
            case 0:
                {
                    double dy = mp.Y - BeginMovePoint.Y;//Y轴变化的象素值
                    double max = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                    double min = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                    // With a 300-pixel work area spanning 50 to 80, a drag 30 pixels up gives −30
                    // / 300 × (50 − 80) = 3, raising every vertex by 3.
                    double dValue = dy / CgInstance.GetWorkSpaceY(OwnedPanelID) * (min - max);

                    int BeginMouseIndex = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int CurrentMouseIndex = CgInstance.GetIndexByPoint(mp);
                    // Every vertex shifts by the record count the crosshair crossed, and each is
                    // clamped on its own, so at the table's ends the shape narrows instead of
                    // stopping.
                    int index1 = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (CurrentMouseIndex - BeginMouseIndex) - 1;
                    int index2 = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (CurrentMouseIndex - BeginMouseIndex) - 1;
                    int index3 = CgInstance.GetRecordByTime(BeginMoveValue[2].Key) + (CurrentMouseIndex - BeginMouseIndex) - 1;
                    if (index1 < 0)
                    {
                        index1 = 0;
                    }
                    else if (index1 > CgInstance.DataSource.Rows.Count - 1)
                    {
                        index1 = CgInstance.DataSource.Rows.Count - 1;
                    }
                    if (index2 < 0)
                    {
                        index2 = 0;
                    }
                    else if (index2 > CgInstance.DataSource.Rows.Count - 1)
                    {
                        index2 = CgInstance.DataSource.Rows.Count - 1;
                    }
                    if (index3 < 0)
                    {
                        index3 = 0;
                    }
                    else if (index3 > CgInstance.DataSource.Rows.Count - 1)
                    {
                        index3 = CgInstance.DataSource.Rows.Count - 1;
                    }

                    // Keys are rebuilt from XScaleField of the target rows; each value adds the
                    // same dValue to its snapshot value.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index1][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + dValue);
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[index2][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + dValue);
                    PointList[2] = new PointValue(2, CgInstance.DataSource.Rows[index3][CgInstance.XScaleField].ToString(), BeginMoveValue[2].Value + dValue);
                }
                break;
            case 1:
                {
                    // A single vertex goes straight to the crosshair's record and value, using
                    // mouseindex as clamped above.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseindex][CgInstance.XScaleField].ToString(), mouseValue);
                }
                break;
            case 2:
                {
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseindex][CgInstance.XScaleField].ToString(), mouseValue);
                }
                break;
            case 3:
                {
                    PointList[2] = new PointValue(2, CgInstance.DataSource.Rows[mouseindex][CgInstance.XScaleField].ToString(), mouseValue);
                }
                break;
            }
        }
        /// <summary>
        /// 获取画线工具参数
        /// </summary>
        /// <returns>参数数组</returns>
        public override double[] LineParam()
        {
            return null;
        }
        /// <summary>
        /// 根据鼠标初始位置，初始化画线工具初始点
        /// </summary>
        /// <param name="mp">鼠标位置</param>
        /// <returns>可初始化返回TRUE，否则返回FALSE</returns>
        public override bool Init(Point mp)
        {
            int nRecords = CgInstance.DataSource.Rows.Count;
            if (nRecords > 0)
            {
                // An empty table returns false; otherwise the clicked index is clamped and all
                // three vertices start identical, so the triangle begins as one point.
                int index = System.Math.Max(0, System.Math.Min(CgInstance.GetIndexByPoint(mp), nRecords - 1));
                double Value = CgInstance.GetValueByPoint(mp);
                string x = CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString();
                PointList.Clear();
                PointList.Add(new PointValue(0, x, Value));
                PointList.Add(new PointValue(1, x, Value));
                PointList.Add(new PointValue(2, x, Value));
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 绘制画线工具
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="pList">点集合</param>
        /// <param name="curColor">线条颜色</param>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)//点集合为空直接退出
            {
                return;
            }
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            #region 把y值转化为y坐标
            // Y is re-based on the panel's plotting area by removing the panel top, title height
            // and top margin; X below removes LeftPixSpace.
            float y1 = CgInstance.GetY(OwnedPanelID, pList[0].Value) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float y2 = CgInstance.GetY(OwnedPanelID, pList[1].Value) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float y3 = CgInstance.GetY(OwnedPanelID, pList[2].Value) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            #endregion

            #region 获取对应的日子坐标
            int index1 = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key) - 1;
            int index3 = CgInstance.GetRecordByTime(pList[2].Key) - 1;
            #endregion

            #region 把日子坐标转化为x
            float d1 = CgInstance.GetX(index1) - CgInstance.LeftPixSpace;
            float d2 = CgInstance.GetX(index2) - CgInstance.LeftPixSpace;
            float d3 = CgInstance.GetX(index3) - CgInstance.LeftPixSpace;
            #endregion

            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = LineWidth;
            // Without a LineStyle the pen keeps its default solid style.
            if (LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }

            //画三角形的三条线段
            g.DrawLine(p, d1, y1, d2, y2);
            g.DrawLine(p, d1, y1, d3, y3);
            g.DrawLine(p, d2, y2, d3, y3);

            // Handles are also drawn when all three vertices share one pixel, so a freshly
            // initialised triangle with zero-length edges stays visible.
            if (Selected == true || (d1 == d2 && d2 == d3 && y1 == y2 && y2 == y3))
            {
                g.FillRectangle(b, new RectangleF(d1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b, new RectangleF(d2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b, new RectangleF(d3 - LineWidth * 2.5f, y3 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }
            p.Dispose();
            b.Dispose();
        }
    }
}
