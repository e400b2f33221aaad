/*
 * Implements a two-point straight segment the user draws on a chart panel. Init drops a flat
 * segment spanning the bar under the pointer and the one before it, JudgeSelect tests whether the
 * pointer is on the line, BeginMove decides whether a drag moves the whole segment or one end and
 * snapshots the anchors, and Move applies each pointer position to that snapshot. Pixel positions
 * are recomputed from the anchors on every call through GetRecordByTime, GetX and GetY, and each
 * method here subtracts 1 from GetRecordByTime before passing it to GetX.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 两点线段
    /// </summary>
    public class PaintLineSegment : PaintLineBase
    {
        public PaintLineSegment()
        {
            LineType = PaintLineType.Segment;
            PlName_zh = "两点线段";
        }

        public override bool Init(Point mp)
        {
            int count = CgInstance.DataSource.Rows.Count;
            if (count > 0)
            {
                int mouseIndex = CgInstance.GetMouseOverIndex();
                // The pointer row must lie within 0 to LastVisibleRecord - 1; otherwise Init
                // returns false.
                if (mouseIndex >= 0 && mouseIndex <= CgInstance.LastVisibleRecord - 1)
                {
                    int tmpIndex = mouseIndex;
                    int prevTmpIndex = tmpIndex - 1;
                    // Row 0 is rejected because the segment also needs the previous row. Example:
                    // pointer on row 10 gives anchors at rows 9 and 10, both at the pointer's Y
                    // value, so the new segment is horizontal and one bar wide.
                    if (prevTmpIndex >= 0)
                    {
                        ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

                        DataRow prevDr = CgInstance.DataSource.Rows[prevTmpIndex];
                        DataRow dr = CgInstance.DataSource.Rows[tmpIndex];

                        //当前两点的X值
                        string prevKey = prevDr[CgInstance.XScaleField].ToString();
                        string key = dr[CgInstance.XScaleField].ToString();

                        // Old anchors are cleared only once a valid position is found; every false
                        // return leaves PointList as it was.
                        PointList.Clear();
                        double Yvalue = CgInstance.GetValueByPoint(mp);
                        //当前两点的Y值（mouseOver移动而来的一条X轴上的直线）
                        PointList.Add(new PointValue(0, prevKey, Yvalue));
                        PointList.Add(new PointValue(1, key, Yvalue));
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否选择(区域值判断)
        /// </summary>
        /// <returns>True or False</returns>
        public override bool JudgeSelect()
        {
            // Only an empty list is rejected; the code below reads PointList[1], so both anchors
            // are needed.
            if (PointList.Count == 0)
            {
                return false;
            }
            //鼠标处于绘画线的修改区域（一正两斜）
            Point p = CgInstance.GetCrossHairPoint();//鼠标点               
            double[] tmpP = LineParam();               
            // Despite their names, startX and endX hold the pixel Y of the two anchors from GetY,
            // while startXPix and endXPix hold their pixel X.
            float startX = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float endX = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);

            int startIndex = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(PointList[1].Key) - 1;

            // Unlike Draw, no LeftPixSpace or panel offset is subtracted, so these are compared
            // directly with the GetCrossHairPoint position.
            float startXPix = CgInstance.GetX(startIndex);
            float endXPix = CgInstance.GetX(endIndex);

            if (tmpP != null)
            {
                //有斜率
                double minX = (startXPix <= endXPix) ? startXPix : endXPix;
                double minY = (startX <= endX) ? startX : endX;
                double maxX = ((startXPix > endXPix) ? startXPix : endXPix);
                double maxY = ((startX > endX) ? startX : endX);


                // Sloped case: the pointer must fall in the bounding box padded by 2 times
                // LineWidth and lie within 5 times LineWidth vertically of y = a*x + b. Example
                // with LineWidth 1: a flat segment's box is only 4 px tall, so its effective
                // tolerance is 2 px, not 5.
                if (p.X >= minX - LineWidth*2 && p.X <= maxX + LineWidth*2 &&
                    p.Y >= minY - LineWidth*2 && p.Y <= maxY + LineWidth*2)
                {
                    if (p.Y - tmpP[0] * p.X - tmpP[1] >= -5 * LineWidth &&
                        p.Y - tmpP[0] * p.X - tmpP[1] <= 5 * LineWidth)
                    {
                        return true;
                    }
                }
            }
            else
            { //一条线
                // LineParam gave null, so both anchors share one pixel X; only points within 5
                // times LineWidth of either end count, so the middle of a long vertical segment
                // does not select it.
                if (p.X >= startXPix - LineWidth * 5 && p.X <= startXPix + LineWidth * 5)
                {
                    if ((p.Y >= startX - LineWidth * 5 && p.Y <= startX + LineWidth * 5) ||
                        (p.Y >= endX - LineWidth * 5 && p.Y <= endX + LineWidth * 5))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }

            Point p = CgInstance.GetCrossHairPoint();//鼠标点
            // The pointer position at drag start, from which Move measures a whole-line shift.
            BeginMovePoint = p;
            MoveType = 0;
            // MoveType 0 drags the whole line, 1 or 2 drags one end point, 3 or 4 is set for a
            // vertical segment. Move treats 3 and 4 like 1 and 2.
            int i1 = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int i2 = CgInstance.GetRecordByTime(PointList[1].Key) - 1;               
            float x1 = CgInstance.GetX(i1);
            float x2 = CgInstance.GetX(i2);
            float y1 = CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float y2 = CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);

            double[] tmpP = LineParam();
            if (tmpP != null)
            {
                //有斜率
                if (p.X >= x1 - LineWidth*2.5 && p.X <= x1 + LineWidth * 2.5)
                {
                    // End 1 is tested first, so when the pointer is within 2.5 times LineWidth of
                    // both ends, end 1 is chosen; anywhere else MoveType stays 0 and the whole
                    // line moves.
                    MoveType = 1;
                }
                else if (p.X >= x2 - LineWidth * 2.5 && p.X <= x2 + LineWidth * 2.5)
                {
                    MoveType = 2;
                }
            }
            else
            {
                // A vertical segment's ends share one X, so they are told apart by Y within 5
                // times LineWidth instead.
                if (p.Y >= y1 - LineWidth * 5 && p.Y <= y1 + LineWidth * 5)
                {
                    MoveType = 3;
                }
                else if (p.Y >= y2 - LineWidth * 5 && p.Y <= y2 + LineWidth * 5)
                {
                    MoveType = 4;
                }
            }
            // Hand marks a whole-line drag and SizeWE an endpoint drag.
            if (MoveType == 0)
            {
                CgInstance.Cursor = Cursors.Hand;
            }
            else
            {
                CgInstance.Cursor = Cursors.SizeWE;
            }

            // Taken after MoveType is chosen and before any Move, so every Move in this drag
            // starts from these two copies.
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);
        }

        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }

            int index = CgInstance.GetMouseOverIndex();//索引（目标位置）
            Point p = CgInstance.GetCrossHairPoint();//鼠标点
            //鼠标按下的操作(全局控制)

            //不允许鼠标出图像控件水平范围                
            ChartPanel cpi = CgInstance.DicChartPanel[OwnedPanelID];
            //不允许鼠标出图像区域垂直范围
            if (p.Y >= cpi.Rect.Y + cpi.TitleHeight)
            {
                // Moves apply only while the pointer is between the panel's title bar and its
                // calendar scale with bottom margin; outside that band the line keeps its last
                // position.
                if (p.Y <= cpi.Rect.Bottom - cpi.CalenderScale.Height - cpi.CalenderScale.BottomMargin)
                {
                    //指针边界控制
                    if (index < 0)
                    {
                        index = 0;
                    }
                    // Clamping keeps the Rows lookups in the endpoint cases inside 0 to
                    // LastVisibleRecord - 1.
                    if (index > CgInstance.LastVisibleRecord - 1)
                    {
                        index = CgInstance.LastVisibleRecord - 1;
                    }

                    switch (MoveType)
                    {
                        case 0://整体移动
                            double tmpYp = p.Y - BeginMovePoint.Y;
                            double maxYvalue = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                            double minYvalue = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];                           
                            // Pixel Y grows downward, hence the factor min - max. Example: panel
                            // range 100 to 110 over a 200 px work space, dragging 20 px down gives
                            // 20 / 200 * (100 - 110) = -1, so both anchors drop by 1.
                            double tmpY = (tmpYp / (CgInstance.GetWorkSpaceY(OwnedPanelID))) * (minYvalue - maxYvalue);//Y轴移动值   
                            int mp = CgInstance.GetIndexByPoint(BeginMovePoint);
                            int mindex = CgInstance.GetIndexByPoint(p);
                            // The bar shift mindex - mp is added to the snapshot's rows, not the
                            // current ones, so repeated Move calls in one drag do not accumulate.
                            // Each row is clamped separately below, so at the edge of the visible
                            // range one end can stop while the other keeps moving, changing the
                            // segment's width.
                            int beginMoveValueIndex1 = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (mindex - mp) - 1;
                            int beginMoveValueIndex2 = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (mindex - mp) - 1;
                            if (beginMoveValueIndex1 < 0)
                            {
                                beginMoveValueIndex1 = 0;
                            }
                            else if (beginMoveValueIndex1 > CgInstance.LastVisibleRecord - 1)
                            {
                                beginMoveValueIndex1 = CgInstance.LastVisibleRecord - 1;
                            }
                            if (beginMoveValueIndex2 < 0)
                            {
                                beginMoveValueIndex2 = 0;
                            }
                            else if (beginMoveValueIndex2 > CgInstance.LastVisibleRecord - 1)
                            {
                                beginMoveValueIndex2 = CgInstance.LastVisibleRecord - 1;
                            }
                            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[beginMoveValueIndex1][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + tmpY);
                            PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[beginMoveValueIndex2][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + tmpY);
                            break;
                        case 1://点1
                        case 3:
                            // Only this end is replaced, using the clamped pointer row and
                            // GetMouseOverValue; the other anchor stays put.
                            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), CgInstance.GetMouseOverValue());
                            break;
                        case 2://点2
                        case 4:
                            PointList[1] = new PointValue(0, CgInstance.DataSource.Rows[index][CgInstance.XScaleField].ToString(), CgInstance.GetMouseOverValue());
                            break;
                    }
                }
            }
        }

        public override double[] LineParam()
        {            
            return LineParam(PointList);//f(x) = ax + b [函数体: a , b]
        }

        public double[] LineParam(List<PointValue> pList)
        {
            // JudgeSelect and BeginMove treat any null result as the vertical-line case.
            if (pList.Count == 0)//值列表为空则返回 null
            {               
                return null;
            }

            float startX = CgInstance.GetY(OwnedPanelID, pList[0].Value, null);
            float endX = CgInstance.GetY(OwnedPanelID, pList[1].Value, null);

            int startIndex = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            float startXPix = CgInstance.GetX(startIndex);
            float endXPix = CgInstance.GetX(endIndex);
                        
            // Equal pixel X means a vertical line with no finite slope, so null is returned.
            if (endXPix - startXPix != 0)
            {
                //计算函数 a,b 值（表达式 y = ax + b;求截距）
                double a = (endX - startX) / (endXPix - startXPix);
                // Example: anchors at pixels (100, 50) and (120, 40) give a = (40 - 50) / (120 -
                // 100) = -0.5 and b = 50 - (-0.5 * 100) = 100.
                double b = startX - a * startXPix;
                return new double[] { a, b };
            }

            return null;
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel cpi = CgInstance.DicChartPanel[OwnedPanelID];
            // Y is made relative to the top of the panel's plot area, below its title bar and top
            // margin, and X below is made relative to LeftPixSpace, so this Graphics is drawn on
            // with that corner as its origin.
            float startX = CgInstance.GetY(OwnedPanelID, pList[0].Value, null) - cpi.Rect.Y - cpi.TitleHeight - cpi.TopMargin;
            float endX = CgInstance.GetY(OwnedPanelID, pList[1].Value, null) - cpi.Rect.Y - cpi.TitleHeight - cpi.TopMargin;

            int startIndex = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int endIndex = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            Brush br = new SolidBrush(curColor);
            Pen pen = new Pen(br);
            pen.Width = LineWidth;
            if (LineStyle != null)
            {
                pen.DashPattern = LineStyle;
            }

            //以当前图像显示出来的第一个元素计算左边位置
            float startXPix = CgInstance.GetX(startIndex) - CgInstance.LeftPixSpace;
            //以当前图像显示出来的第一个元素计算左边位置
            float endXPix = CgInstance.GetX(endIndex) - CgInstance.LeftPixSpace;

            //绘画Line
            g.DrawLine(pen, startXPix, startX, endXPix, endX);

            //绘画红色边框标识
            if (Selected)
            {                
                // Handles are squares 5 times LineWidth wide centred on each end, matching the 2.5
                // times LineWidth each side that BeginMove uses to pick an end of a sloped
                // segment.
                g.FillRectangle(br, new RectangleF(startXPix - LineWidth * 2.5f, startX - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5)); //绘画端点（红色）
                g.FillRectangle(br, new RectangleF(endXPix - LineWidth * 2.5f, endX - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));//绘画端点（红色）
            }

            pen.Dispose();
            br.Dispose();
        }
    }
}
