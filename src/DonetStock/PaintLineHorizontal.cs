/*
 * Draws a user-placed horizontal line on one chart panel, defined by a single stored value. Init
 * records the value under the mouse, and JudgeSelect hit-tests the crosshair against the line's y
 * position. BeginMove and Move let the user drag the line vertically within the panel's plotting
 * area. Draw renders it across the panel width.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace DonetStock
{
    //水平线
    public class PaintLineHorizontal : PaintLineBase
    {
        #region 构造函数

        public PaintLineHorizontal()
            : base()
        {
            LineType = PaintLineType.Horizontal;
            PlName_zh = "水平线";
        }
        #endregion

        //初始化
        public override bool Init(Point mp)
        {
            // Without data rows there is nothing to place, so Init returns false and leaves
            // PointList untouched.
            int dataLength = CgInstance.DataSource.Rows.Count;

            if (dataLength > 0)
            {
                //面板
                ChartPanel curPanel = CgInstance.DicChartPanel[this.OwnedPanelID];

                this.PointList.Clear();
                //获取当前位置的值
                double vl = CgInstance.GetValueByPoint(mp);
                // A horizontal line needs only the value. PointList is cleared first, so it holds
                // at most one entry.
                this.PointList.Add(new PaintLineBase.PointValue(0, "", vl));

                return true;
            }
            else
            {
                return false;
            }
        }

        //判断是否可以选择
        public override bool JudgeSelect()
        {
            if (this.PointList.Count == 0) return false;

            //鼠标指针点
            Point mp = this.CgInstance.GetCrossHairPoint();
            float y = CgInstance.GetY(OwnedPanelID, this.PointList[0].Value, null);

            // The hit band is ±2.5 line widths around the line. Example: with width 2, the line is
            // selected when the crosshair is within 5 pixels above or below it.
            if (mp.Y >= y - LineWidth * 2.5f && mp.Y <= y + LineWidth * 2.5f) return true;
            else return false;
        }

        #region 移动图形

        //开始移动
        public override void BeginMove()
        {
            if (PointList.Count == 0) return;

            //鼠标指针点
            Point mp = CgInstance.GetCrossHairPoint();

            // Records where the drag started and the line's original point before any Move call
            // changes PointList.
            this.BeginMovePoint = mp;
            this.MoveType = 0;
            CgInstance.Cursor = Cursors.Hand;

            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(PointList[0]);
        }

        //移动中
        public override void Move()
        {
            if (PointList.Count == 0) return;

            //鼠标指针点
            Point mp = CgInstance.GetCrossHairPoint();

            //鼠标附着的面板
            ChartPanel curPanel = CgInstance.DicChartPanel[this.OwnedPanelID];

            //只允许上下移动
            //把鼠标限制在面板内
            if (mp.Y >= curPanel.Rect.Y + curPanel.TitleHeight)
            {
                // A new value is taken only while the crosshair lies between the title bar and the
                // top of the calendar scale; outside that band the line keeps its last value.
                if (mp.Y <= curPanel.Rect.Bottom - curPanel.CalenderScale.Height - curPanel.CalenderScale.BottomMargin)
                {
                    PointList[0] = new PointValue(0, "", CgInstance.GetMouseOverValue());
                }
            }
        }


        #endregion

        public override double[] LineParam()
        {
            // A horizontal line exposes no parameters, so callers receive null.
            return null;
        }

        #region 绘制

        //绘制图形
        public override void Draw(Graphics g, List<PaintLineBase.PointValue> pList, Color curColor)
        {
            if (pList.Count == 0) return;

            //线所在的面板
            ChartPanel curPanel = CgInstance.DicChartPanel[this.OwnedPanelID];
            // Converts the value's y coordinate into one measured from the top of the panel's
            // drawing area, below the title and the top margin.
            float txtY = CgInstance.GetY(OwnedPanelID, pList[0].Value, null) - curPanel.Rect.Y - curPanel.TitleHeight - curPanel.TopMargin;

            Brush b = new SolidBrush(curColor);
            Pen p = new Pen(b);
            p.Width = (float)LineWidth;
            if (LineStyle != null) p.DashPattern = LineStyle;
            // The line spans from x = 0 to the width returned by GetNoChipTransverseWidth.
            g.DrawLine(p, 0, txtY, CgInstance.GetNoChipTransverseWidth(), txtY);

            // The pen and brush are created on every Draw call and disposed here.
            p.Dispose();
            b.Dispose();
        }
        #endregion
    }
}
