/*
 * Implements a time-ruler tool that measures how many records lie between two points on a chart
 * panel. It draws a horizontal line at the first point's level, broken by a centred "N(T)" count
 * label, plus a vertical bar at each endpoint. The bar runs between the two values
 * GetExtremValueByRecord gives for that record, widened to reach the ruler. Init drops both points
 * on the clicked record, and BeginMove picks an endpoint or the whole ruler and snapshots the
 * points. Move then updates PointList while keeping both values equal, and JudgeSelect and Draw
 * share LineParam to size the bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 时间尺画线工具
    /// </summary>
    public class PaintLineTimeRuler : PaintLineBase
    {
        public PaintLineTimeRuler()
        {
            LineType = PaintLineType.TimeRuler;
            PlName_zh = "时间尺";
        }

        /// <summary>
        /// 判断鼠标是否在本画线工具内
        /// </summary>
        /// <returns>是否在画线工具内</returns>
        public override bool JudgeSelect()
        {
            // A ruler with no points cannot be hit.
            if (PointList.Count == 0){
                return false;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            // The GetRecordByTime result minus one is the row index used throughout this class.
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key)-1;

            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            // param holds four values: the two GetExtremValueByRecord results for endpoint 1's
            // record, then the two for endpoint 2's.
            double[] param = LineParam();
            float ty1 = CgInstance.GetY(OwnedPanelID, param[0]);
            float ty2 = CgInstance.GetY(OwnedPanelID, param[1]);
            float ty3 = CgInstance.GetY(OwnedPanelID, param[2]);
            float ty4 = CgInstance.GetY(OwnedPanelID, param[3]);
            // Each bar's span is widened so it always reaches the endpoint's own y. Bar 1 covers
            // ty1..ty2 including y1, and bar 2 covers ty3..ty4 including y2.
            if (y1 < ty1) ty1 = y1;
            if (y1 > ty2) ty2 = y1;
            if (y2 < ty3) ty3 = y2;
            if (y2 > ty4) ty4 = y2;
            //判断端点1
            if (cp.X >= x1 - LineWidth * 2.5f && cp.X <= x1 + LineWidth * 2.5f && cp.Y >= ty1 - 2f && cp.Y <= ty2 + 2f){
                return true;
            }
            //判断端点2
            if (cp.X >= x2 - LineWidth * 2.5f && cp.X <= x2 + LineWidth * 2.5f && cp.Y >= ty3 - LineWidth * 2.5f && cp.Y <= ty4 + LineWidth * 2.5f){
                return true;
            }
            //判断线段
            if (cp.Y >= y1 - LineWidth * 2.5f && cp.Y <= y1 + LineWidth * 2.5f){
                float maxx, minx;
                maxx = x1 >= x2 ? x1 : x2;
                minx = x1 < x2 ? x1 : x2;
                if (cp.X >= minx - LineWidth * 2.5f && cp.X <= maxx + LineWidth * 2.5f){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 开始移动当前画线工具
        /// </summary>
        public override void BeginMove()
        {
            // BeginMove must run before Move, which relies on MoveType, BeginMovePoint and
            // BeginMoveValue set here.
            if (PointList.Count == 0){
                return;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            BeginMovePoint = cp;
            MoveType = 0;
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key)-1;
            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            // Only the small square at each endpoint's own point selects that endpoint, not the
            // whole bar; a press elsewhere moves the whole ruler.
            RectangleF r1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF r2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);

            // Endpoint 1 is checked first, so it wins when both squares cover the cursor, which
            // happens right after Init places both points together.
            if (r1.Contains(cp)){
                MoveType = 1;
                CgInstance.Cursor = System.Windows.Forms.Cursors.SizeNS;
            } else if (r2.Contains(cp)){
                MoveType = 2;
                CgInstance.Cursor = System.Windows.Forms.Cursors.SizeNS;
            } else{
                MoveType = 0;
                CgInstance.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            // The snapshot lets Move offset the ruler from its starting position rather than from
            // the previous step.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
        }

        /// <summary>
        /// 移动当前画线工具
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0){
                return;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];
            // Cursor positions in the title area or in the calendar scale strip are ignored, so
            // the ruler cannot be dragged off the plotting area.
            if (cp.Y < cPanel.Rect.Y + cPanel.TitleHeight){
                return;
            }
            if (cp.Y > cPanel.Rect.Bottom - cPanel.CalenderScale.Height - cPanel.CalenderScale.BottomMargin){
                return;
            }
            int index = CgInstance.GetMouseOverIndex();
            double value = CgInstance.GetMouseOverValue();
            // The hovered record is clamped to [0, LastVisibleRecord - 1] before an endpoint is
            // moved to it.
            if (index < 0){
                index = 0;
            }
            if (index > CgInstance.LastVisibleRecord - 1){
                index = CgInstance.LastVisibleRecord - 1;
            }
            switch(MoveType){
                case 0://移动整个画线段
                    //判断鼠标是否超过图表显示范围
                    //Y方向上移动的距离
                    float yDistance = cp.Y - BeginMovePoint.Y;
                    double dMax = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                    double dMin = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                    // The vertical drag in pixels becomes a value shift by scaling with the
                    // panel's value range over the workspace height. Dragging 20 px down on a 200
                    // px workspace showing 10 to 20 gives -1.
                    double dArea = yDistance / CgInstance.GetWorkSpaceY(OwnedPanelID) * (dMin - dMax);
                    //数据偏移部分
                    int b_index = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int c_index = CgInstance.GetIndexByPoint(cp);
                    // Both points shift by the same number of records, then each is clamped to the
                    // data rows. Unlike the sine line, both may end up on the same row.
                    int p1rindex = CgInstance.GetRecordByTime(BeginMoveValue[0].Key)+(c_index - b_index) - 1;
                    int p2rindex = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (c_index - b_index) - 1;
                    if (p1rindex < 0) p1rindex = 0;
                    if (p1rindex > CgInstance.DataSource.Rows.Count - 1) p1rindex = CgInstance.DataSource.Rows.Count - 1;
                    if (p2rindex < 0) p2rindex = 0;
                    if (p2rindex > CgInstance.DataSource.Rows.Count - 1) p2rindex = CgInstance.DataSource.Rows.Count - 1;
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[p1rindex][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + dArea);
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[p2rindex][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + dArea);
                    break;
                case 1://移动端点1
                    // Moving endpoint 1 also gives endpoint 2 the cursor value, so y1 and y2 stay
                    // equal and the ruler stays horizontal.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), value);
                    PointList[1] = new PointValue(1, PointList[1].Key, value);
                    break;
                case 2://移动端点2
                    // Moving endpoint 2 likewise copies the cursor value to endpoint 1.
                    PointList[1] = new PointValue(1,CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), value);
                    PointList[0] = new PointValue(0, PointList[0].Key, value);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Takes the point list as a parameter so Draw can size the bars from the list it is
        /// drawing, not only from PointList.
        /// </summary>
        public double[] LineParam(List<PointValue> pList)
        {
            if (pList.Count == 0){
                return null;
            }
            int index1 = CgInstance.GetRecordByTime(pList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key)-1;
            double p1m, p1x, p2m, p2x;
            // The record passed back is index + 1, the number GetRecordByTime originally returned.
            p1m = CgInstance.GetExtremValueByRecord(index1+1, OwnedPanelID, 0);
            p1x = CgInstance.GetExtremValueByRecord(index1+1, OwnedPanelID, 1);
            p2m = CgInstance.GetExtremValueByRecord(index2+1, OwnedPanelID, 0);
            p2x = CgInstance.GetExtremValueByRecord(index2+1, OwnedPanelID, 1);
            double[] param=new double[4];
            param[0] = p1m;param[1] = p1x;param[2] = p2m;param[3] = p2x;
            return param;
        }

        /// <summary>
        /// 计算画线工具的多个参数，并且将它们按照一定的排列规则存入一个数组，返回它
        /// </summary>
        /// <returns>包含画线工具各参数的数组。对于两个端点的画线工具，它是包含两个元素的数组，其中的第一个元素
        /// 表示第一个端点的值，第二个元素表示第二个端点的值</returns>
        public override double[] LineParam()
        {
            // Used by JudgeSelect, so hit-testing sees the same bar spans Draw computes from
            // PointList.
            return LineParam(PointList);
        }

        /// <summary>
        /// 待绘画线工具类初始化，在鼠标左键点击开始绘制一个新的画线工具时被调用
        /// </summary>
        /// <param name="mp">鼠标的位置</param>
        /// <returns>初始化是否成功</returns>
        public override bool Init(Point mp)
        {
            // Without data rows there is no key to store, and Init returns false.
            int recordCount = CgInstance.DataSource.Rows.Count;
            if (recordCount > 0){
                // The clicked index is clamped to [0, recordCount - 1]; clicking past the last bar
                // places the ruler on the last row.
                int index = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), recordCount - 1));
                double value = CgInstance.GetValueByPoint(mp);
                string key = CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString();
                PointList.Clear();
                // Both points start on the same record and value, so the count starts at 0 until
                // one endpoint is dragged apart.
                PointList.Add(new PointValue(0, key, value));
                PointList.Add(new PointValue(1,key, value));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 画线工具的绘制函数
        /// </summary>
        /// <param name="g">Graphics类型的图形接口</param>
        /// <param name="pList">相关的点的列表</param>
        /// <param name="curColor">绘制时使用的颜色（仅针对最简单的画线工具）</param>
        public override void Draw(Graphics g,List<PointValue> pList, Color curColor)
        {
            // An empty list means there is nothing to draw.
            if (pList.Count == 0){
                return;
            }
            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];
            // All y values are converted to panel-local coordinates by removing the panel's top,
            // title height and top margin; x values have LeftPixSpace removed.
            float y1 = CgInstance.GetY(OwnedPanelID, pList[0].Value) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            float y2 = CgInstance.GetY(OwnedPanelID, pList[1].Value) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            int index1 = CgInstance.GetRecordByTime(pList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key)-1;
            Brush b1 = new SolidBrush(curColor);
            // The lines use a pen at alpha 150, so they are partly transparent, while the label
            // and endpoint squares use the opaque brush.
            Pen p = new Pen(Color.FromArgb(150, curColor));
            p.Width = LineWidth;
            if (LineStyle != null){
                p.DashPattern = LineStyle;
            }
            float x1 =CgInstance.GetX(index1)-CgInstance.LeftPixSpace;
            float x2 =CgInstance.GetX(index2)-CgInstance.LeftPixSpace;
            double[] param = LineParam(pList);
            float ty1 = CgInstance.GetY(OwnedPanelID, param[0]) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            float ty2 = CgInstance.GetY(OwnedPanelID, param[1]) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            float ty3 = CgInstance.GetY(OwnedPanelID, param[2]) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            float ty4 = CgInstance.GetY(OwnedPanelID, param[3]) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            // Bars are widened to reach y1 and y2 in the same way as in JudgeSelect, so the drawn
            // and clickable spans match.
            if (y1 < ty1) ty1 = y1;
            if (y1 > ty2) ty2 = y1;
            if (y2 < ty3) ty3 = y2;
            if (y2 > ty4) ty4 = y2;
            g.DrawLine(p, x1, ty1, x1, ty2);
            g.DrawLine(p, x2, ty3, x2, ty4);
            //Draw Days Count
            int iDays = Math.Abs(index2 - index1);
            string s = iDays.ToString() + "(T)";
            Font font = new Font("New Times Roman", 10f);
            StringFormat sf = new StringFormat();
            // The label is measured so it can be centred on the midpoint at height y1 and the line
            // can leave a gap for it.
            SizeF sz = g.MeasureString(s, font, 1000, sf);
            g.DrawString(s, font, b1, new PointF((x2 + x1) / 2 - sz.Width / 2, y1 - sz.Height/2));
            // The horizontal line is drawn only when the endpoints are further apart than the
            // label width. It is drawn as two pieces from each end up to the label's edges, with
            // the branch handling x2 left of x1.
            if (Math.Abs(x1 - x2) > sz.Width){
                if (x2 >= x1){
                    g.DrawLine(p, x1, y1, (x2 + x1) / 2 - sz.Width / 2, y1);
                    g.DrawLine(p, (x2 + x1) / 2 + sz.Width / 2, y1, x2, y1);
                } else{
                    g.DrawLine(p, x2, y1, (x2 + x1) / 2 - sz.Width / 2, y1);
                    g.DrawLine(p, (x2 + x1) / 2 + sz.Width / 2, y1, x1, y1);
                }
            }

            // A selected ruler shows filled 5 × LineWidth squares at both endpoint points, the
            // same squares BeginMove uses to choose an endpoint.
            if (Selected){
                g.FillRectangle(b1, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b1, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }
            // The brush, pen and string format are created per call and released here.
            b1.Dispose();
            p.Dispose();
            sf.Dispose();
        }
    }
}
