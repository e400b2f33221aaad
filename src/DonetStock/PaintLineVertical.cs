/*
 * Draws a vertical line tool that is anchored to one chart record by that row's x-scale field text
 * and spans the owning panel's full height. Init stores that single point from the mouse position,
 * and JudgeSelect hit-tests the pointer against the line's x. BeginMove and Move let the user drag
 * the line to another record. Draw turns the stored key back into a record index and an x
 * coordinate, which lets the line follow its record as the chart scrolls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 垂直线
    /// </summary>
    public class PaintLineVertical:PaintLineBase
    {
        public PaintLineVertical()
        {
            // Sets the line type and the Chinese display name the tool is shown under.
            LineType = PaintLineType.Vertical;
            PlName_zh = "垂直线";
        }

        /// <summary>
        /// 初始化点集参数
        /// </summary>
        /// <param name="mp">点击的原始点击点</param>
        /// <returns></returns>
        public override bool Init(Point mp)
        {
            // Returns false when there are no rows or the mouse is not over a visible record;
            // otherwise PointList is replaced by exactly one point.
            int rowCount = CgInstance.DataSource.Rows.Count;
            if (rowCount > 0)
            {
                int pos = CgInstance.GetMouseOverIndex();
                if (pos < 0 || pos > CgInstance.LastVisibleRecord - 1)
                {
                    return false;
                }
                int dataSourcePos = pos;
                ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
                System.Data.DataRow dr = CgInstance.DataSource.Rows[dataSourcePos];
                string key = dr[CgInstance.XScaleField].ToString();
                PointList.Clear();
                // The value is kept alongside the key, but Draw uses only the key because the line
                // has no height of its own.
                double value = CgInstance.GetValueByPoint(mp);
                PointList.Add(new PointValue(0, key, value));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断是否被选中
        /// </summary>
        /// <returns></returns>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            {
                return false;
            }
            Point locMp = CgInstance.GetCrossHairPoint();
            int pos = CgInstance.GetRecordByTime(PointList[0].Key) - 1;
            float x = CgInstance.GetX(pos);
            // The pointer selects the line within 2.5 line widths on either side: with LineWidth
            // 2, anywhere within 5 pixels of x.
            if (locMp.X >= x - LineWidth * 2.5f && locMp.X <= x + LineWidth * 2.5f)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 开始移动
        /// </summary>
        public override void BeginMove()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point locMp = CgInstance.GetCrossHairPoint();
            // The start point and a copy of the anchor are saved so the drag can be related to
            // where it began; DragAll moves the whole line.
            BeginMovePoint = locMp;
            MoveType = DragLineType.DragAll;
            CgInstance.Cursor = Cursors.Hand;
            BeginMoveValue.Clear();
            BeginMoveValue.Add(PointList[0]);
        }

        /// <summary>
        /// 移动
        /// </summary>
        public override void Move()
        {
            if (PointList.Count == 0)
            {
                return;
            }
            Point mp = CgInstance.GetCrossHairPoint();
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];

            // Pointer positions above the panel's content, over the title, or below it, over the
            // calendar scale and its margin, leave the line where it is.
            if (mp.Y < cp.Rect.Y + cp.TitleHeight)
            {
                return;
            }
            if (mp.Y > cp.Rect.Bottom - cp.CalenderScale.Height - cp.CalenderScale.BottomMargin)
            {
                return;
            }

            int pos = CgInstance.GetMouseOverIndex();
            double value = CgInstance.GetMouseOverValue();
            // The record index is clamped to 0..LastVisibleRecord-1, so dragging past either end
            // pins the line to the first or last visible record.
            if (pos < 0)
            {
                pos = 0;
            }
            if (pos > CgInstance.LastVisibleRecord - 1)
            {
                pos = CgInstance.LastVisibleRecord - 1;
            }
            PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[pos][CgInstance.XScaleField].ToString(), value);
        }

        /// <summary>
        /// 特殊参数
        /// </summary>
        /// <returns></returns>
        public override double[] LineParam()
        {
            // A vertical line needs no extra parameters beyond its anchor point.
            return null;
        }

        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
            {
                return;
            }
            ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
            // The record is found again from its key on every draw; x is that record's GetX
            // shifted left by LeftPixSpace.
            int pos = CgInstance.GetRecordByTime(pList[0].Key) - 1;
            float x = CgInstance.GetX(pos) - CgInstance.LeftPixSpace;
            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = (float)LineWidth;
            // A null LineStyle leaves the pen solid; otherwise the dash pattern is applied.
            if (LineStyle != null)
            {
                p.DashPattern = LineStyle;
            }
            // The line runs from y 0 to the panel's work space height.
            g.DrawLine(p, x, 0, x, (float)CgInstance.GetWorkSpaceY(OwnedPanelID));
            p.Dispose();
            b.Dispose();
        }
    }
}
