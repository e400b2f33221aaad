/*
 * Draws and edits a golden-ratio tool on one chart panel. Two anchors, each a time key plus a
 * price value, are held in PointList. LineParam converts them to pixel Ys and interpolates four
 * levels between them. Draw renders six full-width horizontal lines labelled 0% to 100%, and
 * JudgeSelect hit-tests the crosshair against those lines. BeginMove decides what a drag changes
 * by setting MoveType: 0 or 1 moves one anchor, 2 moves the whole tool. Move then rewrites
 * PointList from the mouse, or from the offset to the snapshot taken in BeginMove. Init places
 * both anchors at the clicked point.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Collections.Generic;

namespace DonetStock
{
    public class PaintLineGoldenRatioLine:PaintLineBase
    {
        public PaintLineGoldenRatioLine()
        {
            LineType = PaintLineType.GoldenRatioLine;
            PlName_zh = "黄金分割线";
        }
        /// <summary>
        /// Returns true when the crosshair is inside the panel's plot area and within 2.5 line
        /// widths of any level line. On a hit it also moves both anchor keys to the time of the row
        /// at the centre of the visible range, keeping their values.
        /// </summary>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            {
                return false;
            }

            Point cp = CgInstance.GetCrossHairPoint();
            double[] pos = LineParam();
            float panelYMin, panelYMax;
            // The vertical hit area runs from below the title (less the top margin) down to just
            // above the calendar scale and its bottom margin.
            panelYMin = CgInstance.DicChartPanel[OwnedPanelID].Rect.Y + CgInstance.DicChartPanel[OwnedPanelID].TitleHeight - CgInstance.DicChartPanel[OwnedPanelID].TopMargin;
            panelYMax = CgInstance.DicChartPanel[OwnedPanelID].Rect.Bottom - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.Height - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.BottomMargin;
            if (cp.Y < panelYMin||cp.Y>panelYMax)
                return false;
            foreach(double pp in pos)
            {
                double p = (double)pp;
                // The tolerance scales with line width: LineWidth 2 accepts points within ±5 px of
                // a level.
                if (cp.Y >= (p - LineWidth * 2.5f) && cp.Y <= (p + LineWidth * 2.5f))
                {
                    int LastRowCount = CgInstance.DataSource.Rows.Count;
                    if (LastRowCount > 0)
                    {
                        int recordCount = CgInstance.LastVisibleRecord - CgInstance.FirstVisibleRecord;
                        // Example: with visible records 100 to 160, recordCount is 60, so the
                        // centre index is 100 − 1 + 30 = 129.
                        int CenterRecordIndex = CgInstance.FirstVisibleRecord - 1 + recordCount / 2;
                        ChartPanel DivWin = CgInstance.DicChartPanel[OwnedPanelID];

                        DataRow dr = CgInstance.DataSource.Rows[CenterRecordIndex];

                        string dt = dr[CgInstance.XScaleField].ToString();
                        double firstValue=PointList[0].Value;
                        double secondValue=PointList[1].Value;
                        // The anchors are rebuilt with their old values; only the shared time key
                        // changes.
                        PointList.Clear();

                        PointList.Add(new PointValue(0, dt, firstValue));
                        PointList.Add(new PointValue(1, dt, secondValue));
                    }
                    return true;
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
            Point cp = CgInstance.GetCrossHairPoint();
            // The crosshair point at drag start is kept as BeginMovePoint. Move's whole-tool case
            // measures its pixel offset from it.
            BeginMovePoint = cp;

            float firstPointY = CgInstance.GetY(OwnedPanelID, PointList[0].Value);
            float secondPointY = CgInstance.GetY(OwnedPanelID, PointList[1].Value);
            // The first anchor's record index is reduced by one, the same offset Draw uses when
            // placing the anchor handles.
            int firstPointX = CgInstance.GetRecordByTime( PointList[0].Key) - 1;
            int secondPointX = CgInstance.GetRecordByTime(PointList[1].Key);
            float noDataSpace = CgInstance.DicChartPanel[OwnedPanelID].Rect.Y + CgInstance.DicChartPanel[OwnedPanelID].TitleHeight - CgInstance.DicChartPanel[OwnedPanelID].TopMargin;
            float panelYMax = CgInstance.DicChartPanel[OwnedPanelID].Rect.Bottom - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.Height-CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.BottomMargin;
            float pointX = CgInstance.GetX(firstPointX);
            // Anchors are snapshotted at drag start. Move case 2 offsets these copies rather than
            // the current points, so repeated Move calls do not accumulate the shift.
            this.BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
            BeginMoveValue.Add(PointList[1]);

            MoveType = -1;

            // Both handles sit at the same X. The second anchor is tested first, so where the two
            // handles overlap it wins. A press away from both handles moves the whole tool.
            if (cp.X >= (pointX - LineWidth * 2.5f) && cp.X <= (pointX + LineWidth * 2.5f))
            {
                if (cp.Y >= (secondPointY - LineWidth * 2.5f) && cp.Y <= (secondPointY + LineWidth * 2.5f))
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    MoveType = 1;
                    return;
                }
                else if (cp.Y >= (firstPointY - LineWidth * 2.5f) && cp.Y <= (firstPointY + LineWidth * 2.5f))
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    MoveType = 0;
                    return;
                }
            }
            CgInstance.Cursor = Cursors.Hand;
            MoveType = 2;

        }

        /// <summary>
        /// 移动直线
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point cp = CgInstance.GetCrossHairPoint();
            // Move does nothing while the crosshair is above the title area or below the calendar
            // scale.
            if (cp.Y < CgInstance.DicChartPanel[OwnedPanelID].Rect.Y + CgInstance.DicChartPanel[OwnedPanelID].TitleHeight)
                return;
            if (cp.Y > CgInstance.DicChartPanel[OwnedPanelID].Rect.Bottom - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.Height - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.BottomMargin)
                return;

            int mouseIndex = CgInstance.GetMouseOverIndex();
            double mouseValue = CgInstance.GetMouseOverValue();
            // The mouse index is clamped into [0, LastVisibleRecord − 1] before it indexes the
            // table.
            if (mouseIndex < 0)
                mouseIndex = 0;
            if (mouseIndex > CgInstance.LastVisibleRecord - 1)
                mouseIndex = CgInstance.LastVisibleRecord - 1;
            switch (MoveType)
            {
                case 0:
                    // Dragging an anchor replaces both its time key and its value with the mouse's
                    // row time and price.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[mouseIndex][CgInstance.XScaleField].ToString(), mouseValue);
                    break;
                case 1:
                    PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[mouseIndex][CgInstance.XScaleField].ToString(), mouseValue);
                    break;
                case 2:
                    {

                        // In case 2, panelMin is filled from MaxValue and panelMax from MinValue,
                        // so the factor is negative and a downward drag lowers both values. For
                        // example, 50 px on a 500 px workspace with a range of 90 to 110 shifts
                        // both anchors by −2.
                        double movedY = cp.Y - BeginMovePoint.Y;
                        double panelMin = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                        double panelMax = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                        double valueMovedY = movedY / CgInstance.GetWorkSpaceY(OwnedPanelID) * (panelMax - panelMin);
                        // The keys come from the snapshot, so a whole-tool drag moves the tool
                        // only vertically.
                        PointList[0] = new PointValue(0, BeginMoveValue[0].Key, BeginMoveValue[0].Value + valueMovedY);
                        PointList[1] = new PointValue(1, BeginMoveValue[1].Key, BeginMoveValue[1].Value + valueMovedY);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns six pixel Ys: first anchor, 23.6%, 38.2%, 50%, 61.8%, second anchor. It returns
        /// null for an empty list, and otherwise reads two points. Each branch pair gives the same
        /// point, since 0.764 measured from the second anchor equals 0.236 from the first. Example:
        /// first Y 400 and second Y 200 give 352.8, 323.6, 300 and 276.4.
        /// </summary>
        public double[] LineParam(List<PointValue> pList)
        {
            if (pList.Count == 0)
            {
                return null;
            }
            float firstPointY = CgInstance.GetY(OwnedPanelID, pList[0].Value);
            float secondPointY = CgInstance.GetY(OwnedPanelID, pList[1].Value);
            float firstLeftY;
            if (firstPointY > secondPointY)
            {
                firstLeftY = firstPointY + (secondPointY - firstPointY) * 0.236f;
            }
            else
            {
                firstLeftY = secondPointY + (firstPointY - secondPointY) * 0.764f;
            }
            float secondLeftY;
            if (firstPointY > secondPointY)
            {
                secondLeftY = firstPointY + (secondPointY - firstPointY) * 0.382f;
            }
            else
            {
                secondLeftY = secondPointY + (firstPointY - secondPointY) * 0.618f;
            }
            float middleY;
            if (firstPointY > secondPointY)
            {
                middleY = firstPointY + (secondPointY - firstPointY) * 0.5f;
            }
            else
            {
                middleY = secondPointY + (firstPointY - secondPointY) * 0.5f;
            }
            float firstRightY;
            if (firstPointY > secondPointY)
            {
                firstRightY = firstPointY + (secondPointY - firstPointY) * 0.618f;
            }
            else
            {
                firstRightY = secondPointY + (firstPointY - secondPointY) * 0.382f;
            }

            double[] Result = new double[6];
            Result[0]=firstPointY;
            Result[1]=firstLeftY;
            Result[2]=secondLeftY;
            Result[3]=middleY;
            Result[4]=firstRightY;
            Result[5]=secondPointY;
            return Result;
        }
        public override double[] LineParam()
        {
            return LineParam(PointList);
        }

        /// <summary>
        /// Both anchors get the same key and value, so a fresh tool draws all six lines at one Y
        /// until an anchor is dragged. It returns false when the table is empty or the mouse is
        /// outside the visible records.
        /// </summary>
        public override bool Init(Point mp)
        {
            int row = CgInstance.DataSource.Rows.Count;
            if (row > 0)
            {
                int MouseIndex = CgInstance.GetMouseOverIndex();

                if (MouseIndex >= 0 && MouseIndex <= CgInstance.LastVisibleRecord - 1)
                {
                    ChartPanel DivWin = CgInstance.DicChartPanel[OwnedPanelID];
                    DataRow dr = CgInstance.DataSource.Rows[MouseIndex];
                    string dt = dr[CgInstance.XScaleField].ToString();

                    PointList.Clear();
                    double firstValue = CgInstance.GetValueByPoint(mp);
                    double secondValue = CgInstance.GetValueByPoint(mp);
                    PointList.Add(new PointValue(0, dt, firstValue));
                    PointList.Add(new PointValue(1, dt, secondValue));
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Anchor Ys are shifted into the panel-local frame by subtracting the panel's top, title
        /// height and top margin. The level Ys below are shifted the same way.
        /// </summary>
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel CeWin = this.CgInstance.DicChartPanel[OwnedPanelID];
            float firstY = CgInstance.GetY(OwnedPanelID, pList[0].Value) - CeWin.Rect.Y - CeWin.TitleHeight - CeWin.TopMargin;
            float secondY = CgInstance.GetY(OwnedPanelID, pList[1].Value) - CeWin.Rect.Y - CeWin.TitleHeight - CeWin.TopMargin;
            int firstIndex = CgInstance.GetRecordByTime( pList[0].Key) - 1;
            int secondIndex = CgInstance.GetRecordByTime(pList[1].Key);
            // The handle X uses the first anchor's record index minus one and LeftPixSpace, so
            // both handles share this single X.
            float leftPix = CgInstance.GetX(firstIndex) - CgInstance.LeftPixSpace;

            Brush myBrush = new SolidBrush(curColor);
            Pen myPen = new Pen(myBrush);
            myPen.Width = LineWidth;
            if (LineStyle != null)
                myPen.DashPattern = LineStyle;
            StringFormat stringFormat = new StringFormat();
            Font font = new Font("New Times Roman", 10);
            double[] yVals =LineParam(pList);
            // The labels follow LineParam's order, from the first anchor (0%) to the second
            // (100%).
            string[] noteStr = new string[] { "0.00%", "23.60%", "38.20%", "50.00%", "61.80%", "100.00%" };
            for(int rowIndex=0;rowIndex<yVals.Length;rowIndex++)
            {
                SizeF textRealRec = g.MeasureString(noteStr[rowIndex], font, 1000, stringFormat);

                float yy = (float)yVals[rowIndex] - CeWin.Rect.Y - CeWin.TitleHeight - CeWin.TopMargin;
                g.DrawLine(myPen, 0, yy, CgInstance.GetNoChipTransverseWidth(), yy);
                // Each label is right-aligned to the drawing width and placed just above its line.
                g.DrawString(noteStr[rowIndex], font, myBrush, CgInstance.GetNoChipTransverseWidth() - textRealRec.Width, yy - textRealRec.Height );
            }
            // When the tool is selected, square handles 5 line widths wide mark both anchors.
            if (Selected == true)
            {
                g.FillRectangle(myBrush, new RectangleF(leftPix - LineWidth * 2.5f, firstY - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
                g.FillRectangle(myBrush, new RectangleF(leftPix - LineWidth * 2.5f, secondY - LineWidth * 2.5f, LineWidth * 5, LineWidth * 5));
            }
            myBrush.Dispose();
            myPen.Dispose();
            stringFormat.Dispose();
        }

    }
}
