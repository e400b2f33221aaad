/*
 * Draws a vertical ruler at one bar, with eleven labelled horizontal ticks spaced between two
 * prices, and supports selecting, resizing and dragging it. Two points hold the state: point 0
 * sets the bar and the first tick, and point 1 sets the last tick. LineParam turns both prices
 * into screen Y values and interpolates nine ticks between them; JudgeSelect, BeginMove and Draw
 * all use those positions. BeginMove must precede Move, because it snapshots both points and the
 * mouse position and sets MoveType. MoveType decides whether Move changes one end's price or
 * shifts the whole ruler.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DonetStock
{
    public class PaintLineWaveRuler : PaintLineBase
    {
        public PaintLineWaveRuler()
        {
            this.LineType = PaintLineType.WaveRuler;
            this.PlName_zh = "波浪尺";
        }

        public override bool JudgeSelect()
        {
            //是否为空
            if (this.PointList.Count == 0)
            {
                return false;
            }
            Point curP = CgInstance.GetCrossHairPoint();
            // These are screen Y values, ordered from the first tick to the last.
            double[] lineParams = LineParam();//由画线参数得到的所有画线点的Y值

            //画线范围判断
            Rectangle divRect = CgInstance.DicChartPanel[this.OwnedPanelID].Rect;
            // This is the vertical band of the panel inside which a tick can be hit.
            float beginY = divRect.Y + CgInstance.DicChartPanel[this.OwnedPanelID].TitleHeight - CgInstance.DicChartPanel[this.OwnedPanelID].TopMargin;
            float endY = CgInstance.DicChartPanel[this.OwnedPanelID].Rect.Bottom
                - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.Height
                - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.BottomMargin;

            //X轴的位置
            //startY和endY是画线点的y最大值与最小值, 画在图上的时候实际X值并不是PointList[0]和PointList[1]的值，这2个点只是决定了线的点的高度，还需要根据这2个点决定该值是落在哪个柱子上了，
            int index = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;

            float lineX = CgInstance.GetX(index);
            // startY and endY2 are the smaller and larger of the first and last tick Y, so the
            // test works whether the ruler runs up or down.
            float startY = (float)lineParams[0] <= (float)lineParams[lineParams.Length - 1] ? (float)lineParams[0] : (float)lineParams[lineParams.Length - 1];
            float endY2 = (float)lineParams[0] >= (float)lineParams[lineParams.Length - 1] ? (float)lineParams[0] : (float)lineParams[lineParams.Length - 1];


            // First test: the crosshair is within 2.5 line widths of the vertical line and between
            // the end ticks, with the same slack.
            if (curP.X >= lineX - this.LineWidth * 2.5 && curP.X <= lineX + this.LineWidth * 2.5)
            {//先判断是否选择了最左侧的点
                if (curP.Y >= startY - this.LineWidth * 2.5 && curP.Y <= endY2 + this.LineWidth * 2.5)
                {
                    return true;
                }
            }
            //判断y轴的大小是否在画线范围
            if (curP.Y >= beginY && curP.Y <= endY)
            {
                //遍历每条折线
                foreach (double lTmp in lineParams)
                {
                    float ltY = (float)lTmp;
                    // Second test: the crosshair is within the 80-pixel tick span centred on the
                    // line and within 2.5 line widths of any tick. With LineWidth 2 that is 5
                    // pixels above or below a tick.
                    if (curP.X >= (lineX - 40) && curP.X <= (lineX + 40))
                    {
                        if (curP.Y >= ltY - this.LineWidth * 2.5 && curP.Y <= ltY + this.LineWidth * 2.5)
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
            Point curP = CgInstance.GetCrossHairPoint();
            //由画线参数得到的所有画线点的Y值
            this.BeginMovePoint = curP;
            double[] lineParams = LineParam();
            float lineY1 = CgInstance.GetY(this.OwnedPanelID, PointList[0].Value);
            // The last interpolated Y is exactly point 1's screen Y, so this is the handle of the
            // far end.
            float lineY2 = (float)lineParams[lineParams.Length - 1];

            //画线范围判断
            Rectangle divRect = CgInstance.DicChartPanel[this.OwnedPanelID].Rect;
            float beginY = divRect.Y + CgInstance.DicChartPanel[this.OwnedPanelID].TitleHeight + CgInstance.DicChartPanel[this.OwnedPanelID].TopMargin;
            float endY = CgInstance.DicChartPanel[this.OwnedPanelID].Rect.Bottom
                - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.Height
                - CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.BottomMargin;

            //X轴的位置
            int index_1 = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            int index_2 = CgInstance.GetRecordByTime(PointList[1].Key) - 1;
            float lineX = CgInstance.GetX(index_1);
            // Move offsets from this snapshot rather than from the current points, so repeated
            // Move calls during one drag do not add up.
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(PointList[0]);
            this.BeginMoveValue.Add(PointList[1]);
            // The value stays -1 until a case is chosen below; Move acts only on 0, 1 and 2.
            this.MoveType = -1;
            if (curP.X >= lineX - this.LineWidth * 2.5 && curP.X <= lineX + this.LineWidth * 2.5)
            {
                // Point 1's handle is tested before point 0's. When both ends coincide, as right
                // after Init, the drag therefore moves point 1.
                if (curP.Y >= lineY2 - this.LineWidth * 2.5 && curP.Y <= lineY2 + this.LineWidth * 2.5)
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    this.MoveType = 1;
                    return;
                }
                if (curP.Y >= lineY1 - this.LineWidth * 2.5 && curP.Y <= lineY1 + this.LineWidth * 2.5)
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    this.MoveType = 0;
                    return;
                }
            }
            //移动整个画线
            CgInstance.Cursor = Cursors.Hand;
            // Any other press on the ruler drags it whole.
            this.MoveType = 2;
        }

        public override void Move()
        {
            if (this.PointList.Count == 0)
            {
                return;
            }
            Point curMousePoint = CgInstance.GetCrossHairPoint();
            int curIndex = CgInstance.GetMouseOverIndex();
            double curMouseY = CgInstance.GetMouseOverValue();
            ChartPanel divCli = CgInstance.DicChartPanel[this.OwnedPanelID];

            if (curMousePoint.Y >= divCli.Rect.Y + divCli.TitleHeight)
            {
                if (curMousePoint.Y <= divCli.Rect.Bottom - divCli.CalenderScale.Height - divCli.CalenderScale.BottomMargin)
                {
                    if (curIndex < 0)
                    {
                        curIndex = 0;
                    }
                    if (curIndex > CgInstance.LastVisibleRecord - 1)
                    {
                        curIndex = CgInstance.LastVisibleRecord - 1;
                    }
                    // Cases 0 and 1 change only one end's price and keep its key, so resizing
                    // never moves the ruler to another bar.
                    switch (this.MoveType)
                    {
                        case 0:
                            this.PointList[0] = new PointValue(0,this.PointList[0].Key,curMouseY);
                            return;
                        case 1:
                            this.PointList[1] = new PointValue(1,this.PointList[1].Key, curMouseY);
                            return;
                        case 2:
                            //整体移动画线
                            int oriPointIndex = CgInstance.GetIndexByPoint(BeginMovePoint);
                            // The bar offset is the difference between the row under the current
                            // mouse and the row under the press point.
                            int curMouseIndex = CgInstance.GetIndexByPoint(curMousePoint);
                            double curMouseV = CgInstance.GetValueByPoint(curMousePoint);
                            int moveTmp = curMouseIndex - oriPointIndex;
                            float moveY = curMousePoint.Y - BeginMovePoint.Y;
                            double maxValue = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                            double minValue = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                            // The pixel offset becomes a price offset. Screen Y grows downward,
                            // hence the (min - max) factor. For example, a 400-pixel workspace, a
                            // range of 10 to 20 and moveY 40 give 40/400*(10-20) = -1, so both
                            // prices drop by 1.
                            double recordValueMove = ((double)moveY) / CgInstance.GetWorkSpaceY(OwnedPanelID) * (minValue - maxValue);
                            // The starting rows are shifted by the bar offset with the same
                            // minus-one conversion used elsewhere, then clamped to the table's
                            // rows.
                            int rIndex1 = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + moveTmp-1;
                            int rIndex2 = CgInstance.GetRecordByTime(BeginMoveValue[1].Key) + moveTmp-1;
                            
                            if (rIndex1 < 0)
                            {
                                rIndex1 = 0;
                            }
                            else if (rIndex1 > CgInstance.DataSource.Rows.Count - 1)
                            {
                                rIndex1 = CgInstance.DataSource.Rows.Count - 1;
                            }

                            if (rIndex2 < 0)
                            {
                                rIndex2 = 0;
                            }
                            else if (rIndex2 > CgInstance.DataSource.Rows.Count - 1)
                            {
                                rIndex2 = CgInstance.DataSource.Rows.Count - 1;
                            }

                           
                            // Both points take the keys of their shifted rows and their starting
                            // prices plus the same offset, so the ruler's height is kept.
                            this.PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[rIndex1][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + recordValueMove);
                            this.PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[rIndex2][CgInstance.XScaleField].ToString(), BeginMoveValue[1].Value + recordValueMove);
                            
                            break;
                    }
                }

            }
        }

        public double[] LineParam(List<PointValue> pList)
        {
           
            // An empty list gives null; with one point, pList[1] throws, so two points are needed.
            if (pList.Count == 0)
            {
                return null;
            }
            float fY = CgInstance.GetY(this.OwnedPanelID, pList[0].Value);
            float lY = CgInstance.GetY(this.OwnedPanelID, pList[1].Value);

            float y0 = fY;
            // Each tick is placed the same fraction of the way from the first point, whichever end
            // is higher. With fY 100 and lY 200, y1 ≈ 109.0. With fY 200 and lY 100, y1 = 100 +
            // 100*0.90985485 ≈ 191.0, which is 9.0 pixels from 200 toward 100.
            float y1 = fY <= lY ? (float)(fY + (float)(lY - fY) * 0.09014515) : (float)(lY + (float)(fY - lY) * 0.90985485);
            float y2 = fY <= lY ? (float)(fY + (lY - fY) * 0.14591291) : (float)(lY + (fY - lY) * 0.85408709);
            float y3 = fY <= lY ? (float)(fY + (lY - fY) * 0.19098549) : (float)(lY + (fY - lY) * 0.80901450);
            float y4 = fY <= lY ? (float)(fY + (lY - fY) * 0.23605804) : (float)(lY + (fY - lY) * 0.76394194);
            float y5 = fY <= lY ? (float)(fY + (lY - fY) * 0.38197097) : (float)(lY + (fY - lY) * 0.61802906);
            float y6 = fY <= lY ? (float)(fY + (lY - fY) * 0.52788390) : (float)(lY + (fY - lY) * 0.47211614);
            float y7 = fY <= lY ? (float)(fY + (lY - fY) * 0.61802906) : (float)(lY + (fY - lY) * 0.38197097);
            float y8 = fY <= lY ? (float)(fY + (lY - fY) * 0.76394194) : (float)(lY + (fY - lY) * 0.23605807);
            float y9 = fY <= lY ? (float)(fY + (lY - fY) * 0.90985480) : (float)(lY + (fY - lY) * 0.09014517);
            // The first and last entries are the two points' own screen Y values.
            float y10 = lY;


            return new double[] { y0, y1, y2, y3, y4, y5, y6, y7, y8, y9, y10 };
        }

        public override double[] LineParam()
        {
            return LineParam(this.PointList);
        }

        public override bool Init(Point mp)
        {
            int rCount = CgInstance.DataSource.Rows.Count;
            if (rCount <= 0)
            {
                return false;
            }
            // The row comes from the mouse-over index rather than from mp. A position outside the
            // visible records rejects the click.
            int index = CgInstance.GetMouseOverIndex();
            if (index < 0 || index > CgInstance.LastVisibleRecord - 1)
            {
                return false;
            }
            ChartPanel divCli = CgInstance.DicChartPanel[OwnedPanelID];
            DataRow rcur = CgInstance.DataSource.Rows[index];
            string key = rcur[CgInstance.XScaleField].ToString();//键值用时间,数据库的时间类型必须是DateTime或者TimeStamp或Date,time

            this.PointList.Clear();
            // Both points get the click's price and the same key, so a new ruler has zero height
            // until one end is dragged.
            double curValueX = CgInstance.GetValueByPoint(mp);
            double curValueY = CgInstance.GetValueByPoint(mp);
            this.PointList.Add(new PointValue(0, key, curValueX));
            this.PointList.Add(new PointValue(1, key, curValueY));

            return true;
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList == null)
            {
                return;
            }
            ChartPanel divCli = CgInstance.DicChartPanel[OwnedPanelID];

            //初始化颜色变量和画笔
            float lineY1 = CgInstance.GetY(OwnedPanelID, pList[0].Value);
            // The chart Y is converted to the panel's plotting area by subtracting its top, title
            // height and top margin; the same shift is applied to every Y drawn below.
            float lineY = lineY1 - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin;
            float lineY2 = CgInstance.GetY(OwnedPanelID, pList[1].Value);
            float y2_ = lineY2 - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin;

            int index_1 = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            int index_2 = CgInstance.GetRecordByTime(pList[1].Key) - 1;

            // The X position of point 0's bar, less the left margin, is used for the vertical line
            // and all ticks.
            float lineX = CgInstance.GetX(index_1)-CgInstance.LeftPixSpace;
            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = this.LineWidth;
            if (this.LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }
            StringFormat sf = new StringFormat();
            Font dxzscaleFont = new Font("New Times Roman", 10);
            //绘制线条
            double[] values = LineParam(pList);
            // Labels pair with values by index, and both arrays have eleven entries, which the
            // loop below relies on.
            string[] wordTag = new string[] { "0.00%", "23.60%", "38.20%", "50.00%", "61.80%", "100.00%", "138.20%", "161.80%", "200%", "238.20%", "261.80%" };
            g.DrawLine(p, lineX, (float)values[0] - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin, lineX, (float)values[values.Length - 1] - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin);

            int iw;
            for (iw = 0; iw < values.Length; iw++)
            {
                SizeF size = g.MeasureString(wordTag[iw], dxzscaleFont, 1000, sf);
                float y = (float)values[iw] - divCli.Rect.Y - divCli.TitleHeight - divCli.TopMargin;
                // Each tick spans 40 pixels to each side of the line, matching JudgeSelect's
                // horizontal range.
                g.DrawLine(p, lineX - 40, y, lineX + 40, y);
                // The label is drawn just above its tick, starting at the line.
                g.DrawString(wordTag[iw], dxzscaleFont, b, lineX, y - size.Height);
            }

            //绘制关键点
            if (this.Selected == true)
            {
                // The handles are squares 5 line widths wide, centred on the last tick and on
                // point 0. This matches the 2.5-width tolerances in JudgeSelect and BeginMove.
                g.FillRectangle(b, new RectangleF(lineX - this.LineWidth * 2.5f, (float)values[values.Length - 1] - divCli.TitleHeight - divCli.Rect.Y-divCli.TopMargin - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
                g.FillRectangle(b, new RectangleF(lineX - this.LineWidth * 2.5f, lineY - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
            }
            b.Dispose();
            p.Dispose();
            sf.Dispose();

        }

    }
}
