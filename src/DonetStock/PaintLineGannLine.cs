/*
 * Implements a Gann fan drawing tool on a chart panel, stored as two points each keyed by an
 * x-scale time string and a y value. Each method maps those keys to pixels through the chart
 * instance: time to record index minus one to x, value to y. Init places both points at the mouse;
 * BeginMove decides whether a drag moves the first endpoint, the second, or the whole line, and
 * snapshots the points; Move then rebuilds the points from that snapshot on each mouse move.
 * JudgeSelect hit-tests the endpoint handles, the segment and eight fan rays, and Draw paints the
 * dashed segment, the rays and, when needed, the handles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    public class PaintLineGannLine : PaintLineBase
    {
        public PaintLineGannLine()
        {
            LineType = PaintLineType.GannLine;
            PlName_zh = "江恩线";
        }



        /// <summary>
        /// 判断当前鼠标位置是否包含在线段内
        /// </summary>
        /// <returns></returns>
        public override bool JudgeSelect()
        {
            // An empty point list means nothing has been placed yet, so nothing can be hit.
            if (PointList.Count == 0)
            {
                return false;                
            }
            System.Drawing.Point mp = this.CgInstance.GetCrossHairPoint();
            float y1 = this.CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float y2 = this.CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);
            // GetRecordByTime is reduced by one to give the row index GetX expects; BeginMove,
            // Move and Draw use the same conversion.
            int r1 = this.CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int r2 = this.CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            float x1 = this.CgInstance.GetX(r1);
            float x2 = this.CgInstance.GetX(r2);

            // Handle squares are 5 × LineWidth wide, centred on each endpoint; with LineWidth 2
            // that is 10 pixels, or 5 either side.
            RectangleF rect1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rect2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);

            if (rect1.Contains(mp) || rect2.Contains(mp))
            {
                return true;
            }

            // Eight fan targets: four on the vertical through the second endpoint at 0.875, 0.75,
            // 0.67 and 0.5 of the height from y2 toward y1, and four on the horizontal through it
            // at the same fractions of the width. With (x1, y1) = (0, 0) and (x2, y2) = (100, 80),
            // virtPoint0 is (100, 10) and virtPoint4 is (12.5, 80).
            PointF virtPoint0 = new PointF(x2, y2 - (y2 - y1) * 0.875f);
            PointF virtPoint1 = new PointF(x2, y2 - (y2 - y1) * 0.75f);
            PointF virtPoint2 = new PointF(x2, y2 - (y2 - y1) * 0.67f);
            PointF virtPoint3 = new PointF(x2, y2 - (y2 - y1) * 0.50f);
            PointF virtPoint4 = new PointF(x2 - (x2 - x1) * 0.875f, y2);
            PointF virtPoint5 = new PointF(x2 - (x2 - x1) * 0.75f, y2);
            PointF virtPoint6 = new PointF(x2 - (x2 - x1) * 0.67f, y2);
            PointF virtPoint7 = new PointF(x2 - (x2 - x1) * 0.50f, y2);
            PointF curPoint = new PointF(x1, y1);


            // Parameters of the line through both endpoints, used below as y = param[0] · x +
            // param[1].
            double[] param = CommonMethod.GetLineParam(x1, y1, x2, y2);

            float xLeft = x1 <= x2 ? x1 : x2;
            float yTop = y1 <= y2 ? y1 : y2;
            float xRight = x1 > x2 ? x1 : x2;
            float yBottom = y1 > y2 ? y1 : y2;

            // The segment test is limited to the endpoints' bounding box widened by 2 pixels on
            // each side.
            if (mp.X >= xLeft - 2 && mp.X <= xRight + 2 && mp.Y >= yTop - 2 && mp.Y <= yBottom + 2)
            {
                if (param != null)
                {
                    // The test is relative: the mouse y must be within 5% of the line's y at the
                    // mouse x, so at a predicted y of 200 anything from 190 to 210 counts, and the
                    // allowance narrows toward the top of the control.
                    if ((mp.Y / (mp.X * param[0] + param[1])) >= 0.95 && (mp.Y / (mp.X * param[0] + param[1])) <= 1.05)
                    {
                        return true;
                    }
                }
                else
                {
                    // When GetLineParam gives no parameters, any point inside the widened box
                    // counts as on the segment.
                    return true;
                }
            }


            List<PointF> points = new List<PointF>();
            points.AddRange(new PointF[]{virtPoint0,virtPoint1,virtPoint2,virtPoint3,virtPoint4,virtPoint5,virtPoint6,virtPoint7});

            // Rays are tested only on the side of the first endpoint that faces the second, with a
            // 2-pixel margin; there is no far bound, so a ray still counts beyond the second
            // endpoint.
            if ((x2 > x1 && mp.X >= x1 - 2) || (mp.X <= x1 + 2 && x2 < x1))
            {                
                for (int i = 0; i < points.Count; i++)
                {
                    double[] param2 = CommonMethod.GetLineParam(curPoint.X, curPoint.Y, points[i].X, points[i].Y);
                    if (param2 != null)
                    {
                        // Same 5% relative test as the segment, applied to each ray from the first
                        // endpoint through one fan target; rays without parameters are skipped.
                        if ((mp.Y / (mp.X * param2[0] + param2[1])) >= 0.95 && (mp.Y / (mp.X * param2[0] + param2[1])) <= 1.05)
                        {
                            return true;
                        }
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
            // The mouse position at drag start is the reference Move measures both pixel and index
            // offsets against.
            System.Drawing.Point mp = this.CgInstance.GetCrossHairPoint();
            BeginMovePoint = mp;

            MoveType = 0;
            float y1 = this.CgInstance.GetY(OwnedPanelID, PointList[0].Value, null);
            float y2 = this.CgInstance.GetY(OwnedPanelID, PointList[1].Value, null);
            int r1 = this.CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int r2 = this.CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            float x1 = this.CgInstance.GetX(r1);
            float x2 = this.CgInstance.GetX(r2);

            RectangleF rect1 = new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);
            RectangleF rect2 = new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5);

            // The first endpoint's handle wins when both squares contain the mouse.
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
                // Outside both handles the whole line is dragged, shown with a hand cursor.
                MoveType = 0;   
                CgInstance.Cursor = Cursors.Hand;
            }

            
            // Snapshot of both points, so Move offsets from the drag start instead of adding up
            // per-event changes.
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
            System.Drawing.Point mp = this.CgInstance.GetCrossHairPoint();
            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];
            // Mouse positions over the title strip, or below the plot area above the calendar
            // scale, are ignored and leave the points unchanged.
            if (mp.Y < panel.Rect.Y + panel.TitleHeight)
                return;

            if (mp.Y > panel.Rect.Bottom - panel.CalenderScale.Height - panel.CalenderScale.BottomMargin)
                return;

            // For endpoint drags the record under the mouse is clamped to 0 .. LastVisibleRecord −
            // 1.
            int endIndex = CgInstance.GetMouseOverIndex();
            double value = CgInstance.GetMouseOverValue();
            if(endIndex < 0)
            {
                endIndex = 0;
            }
            if(endIndex > CgInstance.LastVisibleRecord - 1)
            {
                endIndex = CgInstance.LastVisibleRecord - 1;
            }

            switch (MoveType)
            {
                case 0:
                    {
                        // Whole-line drag: the vertical pixel offset becomes a value offset, with
                        // (min − max) because screen y grows downward; with a 400-pixel work area,
                        // max 120 and min 100, dragging 40 pixels down gives 40 / 400 × (−20) =
                        // −2.
                        double pixOffset = mp.Y - BeginMovePoint.Y;

                        double maxValue = this.CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                        double minValue = this.CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                        double valOffset = (pixOffset / this.CgInstance.GetWorkSpaceY(OwnedPanelID)) * (minValue - maxValue);



                        // The horizontal shift is the change in record index from the start point
                        // to the current mouse, added to each snapshot point's row and clamped to
                        // the table's rows, so both points keep their spacing unless one reaches
                        // an end.
                        int beginIndex = this.CgInstance.GetIndexByPoint(BeginMovePoint);
                        int endIndex2 = this.CgInstance.GetIndexByPoint(mp);

                        int pointIndex0 = this.CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (endIndex2 - beginIndex) - 1;
                        int pointIndex1 = this.CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + (endIndex2 - beginIndex) - 1;


                        if (pointIndex0 < 0)
                        {
                            pointIndex0 = 0;
                        }
                        else if (pointIndex0 > this.CgInstance.DataSource.Rows.Count - 1)
                        {
                            pointIndex0 = this.CgInstance.DataSource.Rows.Count - 1;
                        }

                        if (pointIndex1 < 0)
                        {
                            pointIndex1 = 0;
                        }
                        else if (pointIndex1 > this.CgInstance.DataSource.Rows.Count - 1)
                        {
                            pointIndex1 = this.CgInstance.DataSource.Rows.Count - 1;
                        }

                        // Each point takes the x-scale text of its new row as its key and its
                        // snapshot value plus the offset as its value.
                        this.PointList[0] = new PointValue(0, this.CgInstance.DataSource.Rows[pointIndex0][this.CgInstance.XScaleField].ToString(), this.BeginMoveValue[0].Value + valOffset);
                        this.PointList[1] = new PointValue(1, this.CgInstance.DataSource.Rows[pointIndex1][this.CgInstance.XScaleField].ToString(), this.BeginMoveValue[1].Value + valOffset);

                    }
                    break;

                // Endpoint drag: only that point moves, to the record and value under the mouse.
                case 1:
                    {
                        this.PointList[0] = new PointValue(0, this.CgInstance.DataSource.Rows[endIndex][this.CgInstance.XScaleField].ToString(), value);
                    }
                    break;

                case 2:
                    {
                        this.PointList[1] = new PointValue(1, this.CgInstance.DataSource.Rows[endIndex][this.CgInstance.XScaleField].ToString(), value);
                    }
                    break;
            }

        }

        public override double[] LineParam()
        {
            // No line parameters are offered; the fan's geometry is computed inside JudgeSelect
            // and Draw.
            return null;
        }

        //新建线段
        public override bool Init(Point mp)
        {
            int recCount = this.CgInstance.DataSource.Rows.Count;
            // With no data, or a mouse outside the visible records, no line is created.
            if (recCount <= 0)
            {
                return false;
            }

            int i1 = this.CgInstance.GetMouseOverIndex();
            if (i1 < 0 || i1 > this.CgInstance.LastVisibleRecord - 1)
            {
                return false;
            }

            ChartPanel panel = CgInstance.DicChartPanel[OwnedPanelID];

            double value = CgInstance.GetValueByPoint(mp);
            System.Data.DataRow row = this.CgInstance.DataSource.Rows[i1];
            System.Data.DataRow row2 = this.CgInstance.DataSource.Rows[i1];

            string time0 = row[CgInstance.XScaleField].ToString();
            string time1 = row2[CgInstance.XScaleField].ToString();

            
            
            // Both points start at the same record and value, so the line has zero length; Draw
            // shows its handles in that state because x1 equals x2.
            PointList.Clear();
            PointList.Add(new PointValue(0, time0, value));
            PointList.Add(new PointValue(1, time1, value));
            return true;
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel panel = this.CgInstance.DicChartPanel[OwnedPanelID];
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Subtracting the panel top, title height and top margin here, and LeftPixSpace for x,
            // makes the coordinates relative to the panel's plot area.
            float y1 = this.CgInstance.GetY(OwnedPanelID, pList[0].Value, null) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;
            float y2 = this.CgInstance.GetY(OwnedPanelID, pList[1].Value, null) - panel.Rect.Y - panel.TitleHeight - panel.TopMargin;

            int r1 = this.CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int r2 = this.CgInstance.GetRecordByTime(pList[1].Key) - 1;

            Brush brush = new SolidBrush(curColor);
            // The connecting segment is drawn dashed at alpha 150, fainter than the fan rays.
            Pen pen = new Pen(Color.FromArgb(150, curColor));
            pen.Width = LineWidth;
            float x1 = this.CgInstance.GetX(r1) - CgInstance.LeftPixSpace;
            float x2 = this.CgInstance.GetX(r2) - CgInstance.LeftPixSpace;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            g.DrawLine(pen, x1, y1, x2, y2);
            pen.Dispose();
            pen = new Pen(curColor);            
            pen.Width = LineWidth;

            //线型
            if (LineStyle != null)
            {
                // LineStyle, when set, gives the rays a custom dash pattern.
                pen.DashPattern = LineStyle;
            }

            // Handles appear when selected and also for a zero-width line, such as one just
            // created by Init.
            if (Selected || x1==x2)
            {
                g.FillRectangle(brush, new RectangleF(x1 - LineWidth * 2.5f, y1 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(brush, new RectangleF(x2 - LineWidth * 2.5f, y2 - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }

            // The fan is skipped when the endpoints share an x or a y, since every fan target
            // would then lie on the segment's own line.
            if (x1 != x2 && y1 != y2)
            {
                PointF virtPoint0 = new PointF(x2, y2 - (y2 - y1) * 0.875f);
                PointF virtPoint1 = new PointF(x2, y2 - (y2 - y1) * 0.75f);
                PointF virtPoint2 = new PointF(x2, y2 - (y2 - y1) * 0.67f);
                PointF virtPoint3 = new PointF(x2, y2 - (y2 - y1) * 0.50f);
                PointF virtPoint4 = new PointF(x2 - (x2 - x1) * 0.875f, y2);
                PointF virtPoint5 = new PointF(x2 - (x2 - x1) * 0.75f, y2);
                PointF virtPoint6 = new PointF(x2 - (x2 - x1) * 0.67f, y2);
                PointF virtPoint7 = new PointF(x2 - (x2 - x1) * 0.50f, y2);
                PointF curPoint = new PointF(x1, y1);

                List<PointF> points = new List<PointF>();
                points.AddRange(new PointF[] { virtPoint0, virtPoint1, virtPoint2, virtPoint3, virtPoint4, virtPoint5, virtPoint6, virtPoint7 });

                for (int i = 0; i < points.Count; i++)
                {
                    double[] param2 = CommonMethod.GetLineParam(curPoint.X, curPoint.Y, points[i].X, points[i].Y);

                    float verticalX = 0;
                    float verticalY = 0;

                    // Each ray is extended to the edge it heads toward: the right edge at
                    // GetNoChipTransverseWidth when the second point is to the right, otherwise x
                    // = 0, where y is the intercept param2[1].
                    if (x2 > x1)
                    {
                        verticalY = (float)(param2[0] * CgInstance.GetNoChipTransverseWidth() + param2[1]);
                        verticalX = CgInstance.GetNoChipTransverseWidth();

                    }
                    else
                    {
                        verticalY = (float)(param2[1]);
                        verticalX = 0;
                    }


                    g.DrawLine(pen, curPoint.X,curPoint.Y,verticalX,verticalY);
                }
            }
            

            // The brush and the second pen are created on each call and disposed here.
            brush.Dispose();
            pen.Dispose();            
        }
    }
}
