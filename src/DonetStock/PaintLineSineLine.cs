/*
 * Implements a sine-curve drawing tool for a chart panel. The tool is anchored by two PointValue
 * entries, each holding the X-scale field text of a data row and a value on the panel. Init places
 * both points when drawing starts, and JudgeSelect hit-tests the cursor against the endpoints and
 * the curve. BeginMove records which part was grabbed and snapshots the points; Move then rewrites
 * PointList from the cross-hair relative to that snapshot, and Draw renders the curve. Pixel
 * positions are rebuilt from the stored keys through CgInstance on every call, so the curve stays
 * attached to its records when the chart scrolls or rescales.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;

namespace DonetStock
{
    public class PaintLineSineLine : PaintLineBase
    {
        public PaintLineSineLine()
        {
            LineType = PaintLineType.TimeRuler;
            PlName_zh = "正弦线";
        }

        /// <summary>
        /// 判断鼠标是否在本画线工具内
        /// </summary>
        /// <returns>是否在画线工具内</returns>
        public override bool JudgeSelect()
        {
            // A tool with no points yet can never be hit.
            if (PointList.Count == 0){
                return false;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            // Screen coordinates are recomputed from the stored keys and values on each call. The
            // GetRecordByTime result minus one is used as the row index, the same offset Move and
            // Draw apply.
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key)-1;

            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            //判断端点
            RectangleF p1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF p2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            if (p1.Contains(cp) || p2.Contains(cp)){
                return true;
            }
            //判断线段
            double w = Math.PI * 2 / ((x2 - x1) * 4);
            PointF pf = PointF.Empty;
            // Samples one pixel at a time, from screen x 0 (i = -x1) to the width returned by
            // GetNoChipTransverseWidth, so the curve runs across the whole chart and not just
            // between the endpoints.
            for (float i = -x1; i <= CgInstance.GetNoChipTransverseWidth() - x1; i++){
                // The 0.5 and 2 factors cancel, so sy = (y2 - y1)·sin(i·w). At i = 0 the sample
                // sits on (x1, y1), and at i = x2 - x1, where sin = 1, it sits on (x2, y2).
                float sy = (float)((y2 - y1) * 0.5 * Math.Sin(i * w)) * 2;
                PointF curp = new PointF(i + x1, sy + y1);
                // The first sample has no previous point, so it is tested with an endpoint-sized
                // box around itself alone.
                if (i == -x1){
                    if (cp.X >= curp.X - LineWidth * 2.5f && cp.X <= curp.X + LineWidth * 2.5f && cp.Y >= curp.Y - LineWidth * 2.5f && cp.Y <= curp.Y + LineWidth * 2.5f){
                        return true;
                    }
                } else {
                    // Later samples test a rectangle spanning the segment from the previous
                    // sample, padded by about 2 px, so steep stretches of the curve stay
                    // clickable.
                    RectangleF rf = new RectangleF(pf.X - 2, pf.Y <= curp.Y ? pf.Y : curp.Y - 2, Math.Abs(curp.X - pf.X) + 4, Math.Abs(curp.Y - pf.Y) + 4);
                    if (rf.Contains(cp)){
                        return true;
                    }
                }
                // Remember this sample as the start of the next segment.
                pf = curp;
            }
            return false;
        }

        /// <summary>
        /// 开始移动当前画线工具
        /// </summary>
        public override void BeginMove()
        {
            // BeginMove must run before Move, because Move reads MoveType, BeginMovePoint and
            // BeginMoveValue set here.
            if (PointList.Count == 0){
                return;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            // The press position is kept so Move can measure the drag as an offset from where it
            // started.
            BeginMovePoint = cp;
            MoveType = 0;
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key)-1;
            float x1 = CgInstance.GetX(index1);
            float x2 = CgInstance.GetX(index2);
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            // A press on endpoint 1 sets MoveType 1, which lets Move reposition only that point.
            if (cp.X >= x1 - 2.5f * LineWidth && cp.X <= x1 + 2.5f * LineWidth && cp.Y >= y1 - 2.5f * LineWidth && cp.Y <= y1 + 2.5f * LineWidth){
                CgInstance.Cursor = System.Windows.Forms.Cursors.SizeNS;
                MoveType = 1;
            } else if (cp.X >= x2 - 2.5f * LineWidth && cp.X <= x2 + 2.5f * LineWidth && cp.Y >= y2 - 2.5f * LineWidth && cp.Y <= y2 + 2.5f * LineWidth){
                CgInstance.Cursor = System.Windows.Forms.Cursors.SizeWE;
                MoveType = 2;
            } else{
                MoveType = 0;
                CgInstance.Cursor = System.Windows.Forms.Cursors.Hand;
            }

            // The snapshot lets Move compute each step from the original points instead of adding
            // up offsets move by move.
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
            // Cursor positions above the plotting area (inside the title) are ignored.
            if (cp.Y < cPanel.Rect.Y + cPanel.TitleHeight){
                return;
            }
            // Cursor positions inside the calendar scale strip at the bottom of the panel are
            // ignored too.
            if (cp.Y > cPanel.Rect.Bottom - cPanel.CalenderScale.Height - cPanel.CalenderScale.BottomMargin){
                return;
            }
            int index = CgInstance.GetMouseOverIndex();
            double value = CgInstance.GetMouseOverValue();
            // The hovered record is clamped to [0, LastVisibleRecord - 1] before it is used to
            // move an endpoint.
            if (index < 0){
                index = 0;
            }
            if (index > CgInstance.LastVisibleRecord - 1){
                index = CgInstance.LastVisibleRecord - 1;
            }
            int index1 = CgInstance.GetRecordByTime(PointList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(PointList[1].Key)-1;
            switch(MoveType){
                case 0://移动整个画线段
                    //判断鼠标是否超过图表显示范围
                    //Y方向上移动的距离
                    float yDistance = cp.Y - BeginMovePoint.Y;
                    double dMax = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                    double dMin = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                    // The pixel drag becomes a value shift; it is negative for a downward drag
                    // because screen y grows downward. With a 200 px workspace, a range of 10 to
                    // 20 and a 20 px drag down, dArea = 20/200 × (10 - 20) = -1.
                    double dArea = yDistance / CgInstance.GetWorkSpaceY(OwnedPanelID) * (dMin - dMax);
                    //数据偏移部分
                    int b_index = CgInstance.GetIndexByPoint(BeginMovePoint);
                    int c_index = CgInstance.GetIndexByPoint(cp);
                    int p1rindex = CgInstance.GetRecordByTime(BeginMoveValue[0].Key)+(c_index - b_index) - 1;
                    int p2rindex = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (c_index - b_index) - 1;
                    // Each shifted index is clamped to the data rows, so dragging past either end
                    // pins that point to the first or last row.
                    if (p1rindex < 0) p1rindex = 0;
                    if (p1rindex > CgInstance.DataSource.Rows.Count - 1) p1rindex = CgInstance.DataSource.Rows.Count - 1;
                    if (p2rindex < 0) p2rindex = 0;
                    if (p2rindex > CgInstance.DataSource.Rows.Count - 1) p2rindex = CgInstance.DataSource.Rows.Count - 1;
                    // If clamping puts both points on the same row, the update is skipped, keeping
                    // the two endpoints on distinct records.
                    if (p2rindex == p1rindex) break;
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[p1rindex][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + dArea);
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[p2rindex][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + dArea);
                    break;
                case 1://移动端点1
                        // Endpoint 1 may only move to records before endpoint 2, so x1 < x2 holds
                        // and the period stays positive.
                        if (index >= index2){
                            break;
                        }
                        PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), value);
                    break;
                case 2://移动端点2
                        // Likewise, endpoint 2 must stay after endpoint 1.
                        if (index <= index1){
                            break;
                        }
                        PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), value);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 计算画线工具的多个参数，并且将它们按照一定的排列规则存入一个数组，返回它
        /// </summary>
        /// <returns>包含画线工具各参数的数组。对于两个端点的画线工具，它是包含两个元素的数组，其中的第一个元素
        /// 表示第一个端点的值，第二个元素表示第二个端点的值</returns>
        public override double[] LineParam()
        {
            // This tool returns null here; it derives no parameter array.
            return null;
        }

        /// <summary>
        /// 待绘画线工具类初始化，在鼠标左键点击开始绘制一个新的画线工具时被调用
        /// </summary>
        /// <param name="mp">鼠标的位置</param>
        /// <returns>初始化是否成功</returns>
        public override bool Init(Point mp)
        {
            // With no data rows nothing can be placed, and Init returns false.
            int recordCount = CgInstance.DataSource.Rows.Count;
            if (recordCount > 0){
                int index = CgInstance.GetMouseOverIndex();
                if (index < 0) return false;
                if (index > CgInstance.LastVisibleRecord-1) return false;
                int index2 = index;
                // Endpoint 2 goes to the hovered record and endpoint 1 a tenth of the maximum
                // visible record count earlier. With 100 visible records and the mouse on record
                // 50, the points are on records 40 and 50; with fewer than 10, the step is 0 and
                // Init fails.
                int index1 = index2 - CgInstance.GetMaxVisibleRecord() / 10;
                if (index1 < 0) return false;
                if (index1 == index2) return false;
                ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];
                DataRow dr1 = CgInstance.DataSource.Rows[index1];
                DataRow dr2 = CgInstance.DataSource.Rows[index2];
                string key1 = dr1[CgInstance.XScaleField].ToString();
                string key2 = dr2[CgInstance.XScaleField].ToString();
                PointList.Clear();
                double value2 = CgInstance.GetValueByPoint(mp);
                // Endpoint 1 is placed a quarter of the panel's value range above the mouse value;
                // for a range of 10 to 20 that is +2.5.
                double value1 = value2 + (cPanel.MaxValue[0] - cPanel.MinValue[0]) / 4;
                PointList.Add(new PointValue(0, key1, value1));
                PointList.Add(new PointValue(1, key2, value2));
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
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            // With an empty list there is nothing to draw.
            if (pList.Count == 0){
                return;
            }
            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            double value1; double value2;
            value1 = pList[0].Value; value2 = pList[1].Value;
            int index1 = CgInstance.GetRecordByTime(pList[0].Key)-1;
            int index2 = CgInstance.GetRecordByTime(pList[1].Key)-1;
            // Draw works in panel-local coordinates: LeftPixSpace and the panel's top, title
            // height and top margin are subtracted, unlike the cross-hair coordinates used by
            // JudgeSelect and BeginMove.
            float x1 =CgInstance.GetX(index1)-CgInstance.LeftPixSpace;
            float x2 =CgInstance.GetX(index2)-CgInstance.LeftPixSpace;
            float y1 = CgInstance.GetY(OwnedPanelID, value1) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            float y2 = CgInstance.GetY(OwnedPanelID, value2) - cPanel.Rect.Y - cPanel.TitleHeight - cPanel.TopMargin;
            // 系数为6.28=PI*2 可以自己把握大小
            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = LineWidth;
            // A non-null LineStyle becomes the pen's dash pattern; otherwise the line is solid.
            if (LineStyle != null){
                p.DashPattern = LineStyle;
            }
            List<PointF> pList2 = new List<PointF>();
            double w = Math.PI * 2 / ((x2 - x1) * 4);
            // When both endpoints share an x position, w would have a zero gap in its divisor, so
            // no curve is drawn, only the selection marks.
            if (x1 != x2){
                for (float i = -x1; i <= CgInstance.GetNoChipTransverseWidth() - x1; i++){
                    float sy = (float)((y2 - y1) * 0.5 * Math.Sin(i * w)) * 2;
                    pList2.Add(new PointF(i + x1, sy + y1));
                }
                PointF[] p2 = pList2.ToArray();
                g.DrawCurve(p, p2);
            } 
            
            // A selected tool shows filled 5 × LineWidth squares on both endpoints, matching the
            // hit boxes used by JudgeSelect.
            if (Selected){
                g.FillRectangle(b, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(b, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }
            // The brush and pen are created on every call and released here.
            b.Dispose();
            p.Dispose();
        }
    }
}
