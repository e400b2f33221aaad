/*
 * Implements a chart drawing tool defined by two anchors in PointList, each an x-scale key and a
 * price value. The first anchor is the centre, and its distance to the second sets five circle
 * radii at 23.6%, 38.2%, 50%, 61.8% and 100%. LineParam turns the anchors into pixel coordinates
 * plus those radii, and JudgeSelect, BeginMove and Draw all work from its array. Init places both
 * anchors on the clicked spot. BeginMove records which handle is under the crosshair and snapshots
 * the anchors, and Move then rewrites PointList from that snapshot on each mouse step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DonetStock
{
    /// <summary>
    /// 斐波那契圆画线工具
    /// </summary>
    public class PaintLineFibonacciEllipse : PaintLineBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PaintLineFibonacciEllipse()
            : base()
        {
            LineType = PaintLineType.FibonacciEllipse;
            PlName_zh = "斐波那契圆";
        }
        /// <summary>
        /// 判断画线工具是否被选中
        /// </summary>
        /// <returns>选中返回TRUE，没选中返回FALSE</returns>
        public override bool JudgeSelect()
        {
            // An empty PointList means Init has not placed the anchors; LineParam reads pList[1],
            // so two points are expected beyond this check.
            if (PointList.Count == 0)
            {
                return false;
            }

            double[] d = LineParam();

            Point mp = CgInstance.GetCrossHairPoint();
            float x1 = (float)d[0];
            float y1 = (float)d[1];
            float x2 = (float)d[2];
            float y2 = (float)d[3];

            // Each anchor has a square handle 5 × LineWidth wide centred on it; with LineWidth 2
            // it reaches 5 pixels either way.
            RectangleF rect1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rect2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            if (rect1.Contains(mp) || rect2.Contains(mp))
            {
                return true;
            }

            // The crosshair offset from the centre is compared with each radius by squared length,
            // so no square root is needed.
            PointF p = new PointF(mp.X - x1, mp.Y - y1);
            float xy2 = p.X * p.X + p.Y * p.Y;
            // Indexes 4 to 8 of LineParam's array are the five radii, from 23.6% of the distance
            // up to the full distance.
            for (int i = 4; i < d.Length; i++)
            {
                float r = (float)d[i];
                // A squared-length ratio of 0.9 to 1.1 means the distance is within about 5% of
                // the radius: for radius 100, 94.9 to 104.9 pixels hits. If both anchors share a
                // pixel every radius is 0, the division gives Infinity or NaN, neither passes, and
                // only the handles can select.
                if (xy2 / (r * r) >= 0.9 && xy2 / (r * r) <= 1.1)//判断x,y属性在圆上
                {
                    return true;
                }
            }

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

            double[] d = LineParam();
            float x1 = (float)d[0];
            float y1 = (float)d[1];
            float x2 = (float)d[2];
            float y2 = (float)d[3];
            RectangleF rect1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rect2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            // The centre handle is tested first, so when the two handles overlap, as right after
            // Init, a drag grabs anchor 0.
            if (rect1.Contains(mp))
            {
                MoveType = 1;
                CgInstance.Cursor = Cursors.SizeNS;
            }
            else if (rect2.Contains(mp))
            {
                MoveType = 2;
                CgInstance.Cursor = Cursors.SizeNS;
            }
            else
            {
                MoveType = 0;
                CgInstance.Cursor = Cursors.Hand;
            }
            // The snapshot gives Move a fixed start, so whole-tool drags are measured from the
            // press point instead of accumulating step by step.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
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
            // Crosshair positions in the panel's title strip or below the calendar scale leave the
            // anchors unchanged.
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
            // mouseindex is kept within 0 to LastVisibleRecord - 1 before the single-handle cases
            // use it as a row index.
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
                    // The sign flips because screen Y grows downward: with a 200-pixel work area
                    // spanning 10 to 20, dragging 20 pixels down gives 20 / 200 × (10 − 20) = −1.
                    double dy = mp.Y - BeginMovePoint.Y;//Y轴变化的象素值
                    double max = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                    double min = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                    double dValue = dy / CgInstance.GetWorkSpaceY(OwnedPanelID) * (min - max);

                    int BeginMouseIndex = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int CurrentMouseIndex = CgInstance.GetIndexByPoint(mp);
                    // Both anchors shift by the record count the crosshair moved; the trailing -1
                    // is the same GetRecordByTime offset LineParam uses, and the results are
                    // clamped to the table's rows.
                    int index1 = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (CurrentMouseIndex - BeginMouseIndex) - 1;
                    int index2 = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (CurrentMouseIndex - BeginMouseIndex) - 1;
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

                    // New keys are read from XScaleField of the shifted rows, so each anchor stays
                    // on an actual record.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index1][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + dValue);
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[index2][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + dValue);
                }
                break;
            case 1:
                {
                    // Case 1 moves only the centre and case 2 only the edge anchor, each to the
                    // crosshair's record and value.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseindex][CgInstance.XScaleField].ToString(), mouseValue);
                }
                break;
            case 2:
                {
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseindex][CgInstance.XScaleField].ToString(), mouseValue);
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
            return LineParam(PointList);
        }
        /// <summary>
        /// 获取画线工具参数
        /// </summary>
        /// <returns>参数数组</returns>
        public double[] LineParam(List<PointValue> pList)
        {
            // Null for an empty list; JudgeSelect, BeginMove and Draw all check Count before
            // calling.
            if (pList.Count == 0)
            {
                return null;
            }

            ChartGraph cg = CgInstance;

            int index1 = cg.GetRecordByTime(pList[0].Key) - 1;
            int index2 = cg.GetRecordByTime(pList[1].Key) - 1;
            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            float y1 = CgInstance.GetY(OwnedPanelID, pList[0].Value);
            float y2 = CgInstance.GetY(OwnedPanelID, pList[1].Value);

            //两点之间的距离
            double d = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

            //四个比例
            double d1 = d * 0.236;
            double d2 = d * 0.382;
            double d3 = d * 0.5;
            double d4 = d * 0.618;

            // Layout: x1, y1, x2, y2 in chart pixels, then the four ratio radii, then the full
            // distance.
            double[] param = new double[9];
            param[0] = x1;
            param[1] = y1;
            param[2] = x2;
            param[3] = y2;
            param[4] = d1;
            param[5] = d2;
            param[6] = d3;
            param[7] = d4;
            param[8] = d;

            return param;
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
                // An empty table returns false with nothing added; otherwise the clicked index is
                // clamped to 0..nRecords − 1 and both anchors start identical.
                int index = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), nRecords - 1));
                double Value = CgInstance.GetValueByPoint(mp);
                string x = CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString();
                PointList.Clear();
                PointList.Add(new PointValue(0, x, Value));
                PointList.Add(new PointValue(1, x, Value));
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

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Pen p = new Pen(curColor);//画笔
            Brush b = new SolidBrush(curColor);//笔刷
            // The connecting segment is always dashed; the pen's pattern is changed only
            // afterwards, for the circles.
            p.DashStyle = DashStyle.Dash;//虚线
            p.Width = LineWidth;

            double[] d = LineParam(pList); //参数数组

            // LineParam gives chart coordinates; removing LeftPixSpace and the panel's top, title
            // height and top margin re-bases them on the panel's plotting area.
            float x1 = (float)d[0] - CgInstance.LeftPixSpace;
            float y1 = (float)d[1] - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float x2 = (float)d[2] - CgInstance.LeftPixSpace;
            float y2 = (float)d[3] - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

            g.DrawLine(p, x1, y1, x2, y2);//两点之间的线段

            float d1 = (float)d[4];
            float d2 = (float)d[5];
            float d3 = (float)d[6];
            float d4 = (float)d[7];
            float d5 = (float)d[8];
            // Radii under 4 pixels are raised to 4 so the circles stay visible when the anchors
            // are close or equal.
            d1 = d1 >= 4 ? d1 : 4;
            d2 = d2 >= 4 ? d2 : 4;
            d3 = d3 >= 4 ? d3 : 4;
            d4 = d4 >= 4 ? d4 : 4;
            d5 = d5 >= 4 ? d5 : 4;
            p.Width = LineWidth;
            if (LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }
            else
            {
                p.DashStyle = DashStyle.Solid;
            }

            g.DrawEllipse(p, x1 - d1, y1 - d1, d1 * 2, d1 * 2);
            g.DrawEllipse(p, x1 - d2, y1 - d2, d2 * 2, d2 * 2);
            g.DrawEllipse(p, x1 - d3, y1 - d3, d3 * 2, d3 * 2);
            g.DrawEllipse(p, x1 - d4, y1 - d4, d4 * 2, d4 * 2);
            g.DrawEllipse(p, x1 - d5, y1 - d5, d5 * 2, d5 * 2);

            if (Selected == true)//画线工具如果被选中
            {
                // The filled squares match the hit areas used by JudgeSelect and BeginMove.
                g.FillRectangle(b, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }

            System.Drawing.Font font = new System.Drawing.Font("New Times Roman", 10);
            StringFormat sf = new StringFormat();
            SizeF sz;
            sz = g.MeasureString("23.6%", font, 1000, sf);
            // Each label sits left of the centre and just above its circle's top, placed from the
            // measured text size and the raised radius, so it lines up with the circle drawn.
            g.DrawString("23.6%", font, b, x1 - sz.Width, y1 - d1 - sz.Height);
            sz = g.MeasureString("38.2%", font, 1000, sf);
            g.DrawString("38.2%", font, b, x1 - sz.Width, y1 - d2 - sz.Height);
            sz = g.MeasureString("50.0%", font, 1000, sf);
            g.DrawString("50.0%", font, b, x1 - sz.Width, y1 - d3 - sz.Height);
            sz = g.MeasureString("61.8%", font, 1000, sf);
            g.DrawString("61.8%", font, b, x1 - sz.Width, y1 - d4 - sz.Height);
            sz = g.MeasureString("100%", font, 1000, sf);
            g.DrawString("100%", font, b, x1 - sz.Width, y1 - d5 - sz.Height);

            p.Dispose();
            sf.Dispose();
            b.Dispose();
        }
    }
}
