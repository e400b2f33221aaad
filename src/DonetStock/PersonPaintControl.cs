/*
 * Defines three chart drawing tools (a percent ruler, Fibonacci time zones and a down-arrow
 * marker) and a styling holder for a bar series. Each tool keeps its anchor points in the
 * inherited PointList as PointValue entries. An entry's key is the XScaleField text of a
 * DataSource row, and GetRecordByTime(key) - 1 turns it back into a record index. Init creates the
 * points from a mouse position, and JudgeSelect hit-tests them against the crosshair. BeginMove
 * saves BeginMovePoint, BeginMoveValue and MoveType, which the percent and Fibonacci Move methods
 * read while dragging, so BeginMove must run first for those two. Draw renders any point list
 * through LineParam in panel-local coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;

namespace DonetStock
{
	/// <summary>
	/// Percent ruler with two points that share one time key; their values mark the 0% and 100%
	/// levels, and LineParam adds the 25%, 50% and 75% levels between them.
	/// </summary>
	public class PaintLinePercent:PaintLineBase
	{
		public PaintLinePercent()
		{
			this.LineType = PaintLineType.Percent;
			this.PlName_zh = "百分比线";
		}
		/// <summary>
		/// 选中与否判断
		/// </summary>
		/// <returns></returns>
        public override bool JudgeSelect()
        {
            // Both PointList[0] and PointList[1] are read below, so a non-empty list is expected
            // to hold exactly two points.
            if (PointList.Count == 0)
                return false;

            Point cp = CgInstance.GetCrossHairPoint();

            double[] retParam = LineParam();

            // The hit test only counts while the crosshair is inside the panel's plotting band:
            // below the title (less the top margin) and above the calendar scale and its bottom
            // margin.
            if (cp.Y >= CgInstance.DicChartPanel[OwnedPanelID].Rect.Y + CgInstance.DicChartPanel[OwnedPanelID].TitleHeight - CgInstance.DicChartPanel[OwnedPanelID].TopMargin
                && cp.Y <= CgInstance.DicChartPanel[OwnedPanelID].Rect.Bottom - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.Height - CgInstance.DicChartPanel[OwnedPanelID].CalenderScale.BottomMargin)
            {
                // retParam holds the pixel rows of the five levels, so selection depends only on
                // vertical distance, with a tolerance of 2.5 × LineWidth on each side; LineWidth 2
                // gives ±5 pixels.
                foreach (double r in retParam)
                {
                    double ret = (double)r;

                    if (cp.Y >= ret - this.LineWidth * 2.5f && cp.Y <= ret + this.LineWidth * 2.5f)
                    {
                        //锁定线的值为可视界范围的中间一点值
                        int RowsCOunt = CgInstance.DataSource.Rows.Count;
                        // On a hit, both points are re-keyed to the middle visible record and keep
                        // their values, which moves the handles to the centre column; with
                        // FirstVisibleRecord 11 and LastVisibleRecord 50, visibleCount is 39 and
                        // idx is 10 + 19 = 29. With no rows the hit is still reported and the
                        // points stay unchanged.
                        if (RowsCOunt > 0)
                        {
                            int visibleCount = CgInstance.LastVisibleRecord - CgInstance.FirstVisibleRecord;
                            int JudgeRecord = CgInstance.FirstVisibleRecord - 1 + visibleCount / 2;
                            int idx = JudgeRecord;

                            ChartPanel cp1 = CgInstance.DicChartPanel[OwnedPanelID];
                            DataRow dr = CgInstance.DataSource.Rows[idx];
                            string str = dr[CgInstance.XScaleField].ToString();
                            double p1, p2;
                            p1 = PointList[0].Value;
                            p2 = PointList[1].Value;
                            PointList.Clear();
                            PointList.Add(new PointValue(0, str, p1));
                            PointList.Add(new PointValue(1, str, p2));
                        }
                        return true;
                    }
                }
            }
            return false;
        }
		/// <summary>
		/// 开始移动
		/// </summary>
		public override void BeginMove()
		{
            if (this.PointList.Count == 0)
                return;
            // 记录十字光标当前位置
            System.Drawing.Point p = CgInstance.GetCrossHairPoint();
            // 百分比线只有一个后面的Key一致的点所以取点值

            this.BeginMovePoint = p;

            // y1 and y2 are the pixel rows of the two endpoint values, and py1 is the pixel column
            // of the shared key; an endpoint is grabbed within 2.5 × LineWidth of (py1, y1) or
            // (py1, y2).
            float y1 = CgInstance.GetY(this.OwnedPanelID, this.PointList[0].Value);
            float y2 = CgInstance.GetY(this.OwnedPanelID, this.PointList[1].Value);

            int x1 = CgInstance.GetRecordByTime(this.PointList[0].Key) - 1;
            int x2 = CgInstance.GetRecordByTime(this.PointList[1].Key);

            float py1 = CgInstance.GetX(x1);

            System.Drawing.Rectangle myPanelRect = CgInstance.DicChartPanel[this.OwnedPanelID].Rect;

            var panelTop = myPanelRect.Y;
            var panelTitleHeight = CgInstance.DicChartPanel[this.OwnedPanelID].TitleHeight;
            var panelMTopMargin = CgInstance.DicChartPanel[this.OwnedPanelID].TopMargin;
            var panelBtm = CgInstance.DicChartPanel[this.OwnedPanelID].Rect.Bottom;
            var panelCalenderScaleHeight = CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.Height;
            var panelCalenderScaleBottomMargin = CgInstance.DicChartPanel[this.OwnedPanelID].CalenderScale.BottomMargin;

            // 记录值
            this.BeginMoveValue.Clear();
            // Move case 2 offsets from this snapshot instead of from the current points, so
            // repeated Move calls during one drag do not compound.
            this.BeginMoveValue.Add(PointList[0]);
            this.BeginMoveValue.Add(PointList[1]);
            // 根据鼠标位置判断移动类型(百分比线的移动类型分０，１，２分别表示对应线的两个端点的移动和整条线的移动)
            this.MoveType = -1;
            // The y2 test runs first, so when both endpoints fall within tolerance (as right after
            // Init, when both values are equal) point 1 is dragged. A grab anywhere else,
            // including on a middle level, becomes a whole-line move.
            if (p.X >= py1 - this.LineWidth * 2.5f && p.X <= py1 + this.LineWidth * 2.5f)
            {
                if (p.Y >= y2 - this.LineWidth * 2.5f && p.Y <= y2 + this.LineWidth * 2.5f)
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    this.MoveType = 1;
                    return;
                }
                else if (p.Y >= y1 - this.LineWidth * 2.5f && p.Y <= y1 + this.LineWidth * 2.5f)
                {
                    CgInstance.Cursor = Cursors.SizeWE;
                    this.MoveType = 0;
                    return;
                }
            }
            CgInstance.Cursor = Cursors.Hand;
            this.MoveType = 2;

        }
        /// <summary>
        /// 移动
        /// </summary>
        public override void Move()
        {
            // An empty list means the tool was never initialised; nothing is moved.
            if (PointList.Count == 0)
                return;
            //鼠标位置
            System.Drawing.Point cu = CgInstance.GetCrossHairPoint();

            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];//取得面板
            //如果鼠标位置在主图内
            if (cu.Y >= cPanel.Rect.Y + cPanel.TitleHeight)
            {
                // Points only change while the crosshair is inside the panel band; outside it they
                // keep their last values.
                if (cu.Y <= cPanel.Rect.Bottom - cPanel.CalenderScale.Height - cPanel.CalenderScale.BottomMargin)
                {
                    //鼠标所对应的索引
                    int idx = CgInstance.GetMouseOverIndex();
                    //鼠标所对应的值
                    double val = CgInstance.GetMouseOverValue();
                    // idx is clamped to 0 … LastVisibleRecord - 1 before it indexes
                    // DataSource.Rows.
                    if (idx < 0)
                        idx = 0;
                    if (idx > CgInstance.LastVisibleRecord - 1)
                        idx = CgInstance.LastVisibleRecord - 1;
                    switch (MoveType)
                    {
                        // Any MoveType other than 0, 1 or 2 leaves the points untouched.
                        default:
                            return;
                        // Cases 0 and 1 give the dragged endpoint the hovered record's key as well
                        // as the hovered value; JudgeSelect later puts both keys back on the
                        // centre column.
                        case 0:
                            {
                                PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[idx][CgInstance.XScaleField].ToString(), val);
                            }
                            break;
                        case 1:
                            {
                                PointList[1] = new PointValue(1, CgInstance.DataSource.Rows[idx][CgInstance.XScaleField].ToString(), val);
                            }
                            break;
                        case 2:
                            {
                                // Converts the vertical pixel drag into a value offset. Pixel Y
                                // grows downward, so the factor (min − max) is negative: difY 20,
                                // workspace height 400, max 110 and min 90 give 20 / 400 × (−20) =
                                // −1. Both values drop by 1 and the snapshotted keys are kept.
                                double difY = cu.Y - BeginMovePoint.Y;
                                double top = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                                double bottm = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                                double reVal = difY / CgInstance.GetWorkSpaceY(OwnedPanelID) * (bottm - top);
                                PointList[0] = new PointValue(0, BeginMoveValue[0].Key, BeginMoveValue[0].Value + reVal);
                                PointList[1] = new PointValue(1, BeginMoveValue[1].Key, BeginMoveValue[1].Value + reVal);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
		/// 返回线对应的参数值
		/// </summary>
        public override double[] LineParam()
        {
            // Returns the five level rows for the stored points; Draw calls the overload with the
            // list it is given.
            return LineParam(this.PointList);
        }
        public double[] LineParam(List<PointValue> pList)
        {
            // Returns null for an empty list, which each caller rules out before calling.
            if (pList.Count == 0)
                return null;
            // Both ternary branches give the same results: y23 = y1 + (y2 − y1)/4, y_sum is the
            // midpoint and y13 = y1 + 3(y2 − y1)/4. The array therefore runs from y1 to y2 in
            // order: y1 300 and y2 100 give 300, 250, 200, 150, 100, matching the 0%–100% labels
            // in Draw.
            float y1 = CgInstance.GetY(this.OwnedPanelID, pList[0].Value);
            float y2 = CgInstance.GetY(this.OwnedPanelID, pList[1].Value);
            float y13, y23, y_sum;
            y23 = y1 <= y2 ? y1 + (y2 - y1) / 4 : y2 + (y1 - y2) * 3 / 4;
            y_sum = y1 <= y2 ? y1 + (y2 - y1) / 2 : y2 + (y1 - y2) / 2;
            y13 = y1 <= y2 ? y1 + (y2 - y1) * 3 / 4 : y2 + (y1 - y2) / 4;
            double[] y = new double[5] { y1, y23, y_sum, y13, y2 };
            return y;
        }

        public override bool Init(System.Drawing.Point mp)
        {
            int count = CgInstance.DataSource.Rows.Count;
            if (count > 0)
            {
                // Keys both points to the middle visible record, using the same arithmetic as
                // JudgeSelect.
                int visibleCount = CgInstance.LastVisibleRecord - CgInstance.FirstVisibleRecord;
                int JudgeRecord = CgInstance.FirstVisibleRecord - 1 + visibleCount / 2;
                int idx = JudgeRecord;
                ChartPanel cp = CgInstance.DicChartPanel[OwnedPanelID];
                DataRow dr = CgInstance.DataSource.Rows[idx];
                string str = dr[CgInstance.XScaleField].ToString();
                this.PointList.Clear();
                // Both values come from the same mouse point, so a new ruler starts with zero
                // height and all five levels on one row until an endpoint is dragged apart. Init
                // returns false when there are no rows.
                double retVal = CgInstance.GetValueByPoint(mp);
                double retVal2 = CgInstance.GetValueByPoint(mp);
                this.PointList.Add(new PointValue(0, str, retVal));
                this.PointList.Add(new PointValue(1, str, retVal2));
                return true;
            }
            return false;
        }
        public override void Draw(Graphics g, List<PointValue> pList, Color curColor)
        {
            if (pList.Count == 0)
                return;
            ChartPanel cp = CgInstance.DicChartPanel[this.OwnedPanelID];
            ChartGraph cg = CgInstance;
            int pid = this.OwnedPanelID;
            float y1 = cg.GetY(pid, pList[0].Value);
            float y2 = cg.GetY(pid, pList[1].Value);

            // Converts from chart to panel-local coordinates by subtracting the panel top, title
            // height and top margin; each level's y in the loop uses the same conversion.
            float top1 = y1 - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            float top2 = y2 - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
            int recordIdx = cg.GetRecordByTime(pList[0].Key) - 1;
            int recordIdx2 = cg.GetRecordByTime(pList[1].Key) - 1;
            // X of point 0's column, shifted by LeftPixSpace; it is used only to place the
            // selection handles.
            float left = (float)cg.GetX(recordIdx) - cg.LeftPixSpace;
            Brush penBrush = new SolidBrush(curColor);
            Pen myPen = new Pen(penBrush);
            myPen.Width = (float)this.LineWidth;
            if (this.LineStyle != null)
                myPen.DashPattern = this.LineStyle;
            StringFormat format = new StringFormat();
            Font font = new Font("New Times Roman", 10);
            double[] param = LineParam(pList);
            string[] percentX = new string[5] { "0.00%", "25.00%", "50.00%", "75.00%", "100.00%" };
            int i = 0;
            // Each level spans from x 0 to GetNoChipTransverseWidth, and its label is
            // right-aligned to that width and sits just above the line (y minus the text height).
            for (; i < param.Length; i++)
            {
                SizeF size = g.MeasureString(percentX[i], font, 1000, format);
                float y = (float)param[i] - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;
                g.DrawLine(myPen, 0, y, cg.GetNoChipTransverseWidth(), y);
                g.DrawString(percentX[i], font, penBrush, cg.GetNoChipTransverseWidth() - size.Width, y - size.Height);
            }
            if (this.Selected == true)
            {
                // The handles are squares of side 5 × LineWidth, centred on the two endpoints.
                g.FillRectangle(penBrush, new RectangleF((float)left - this.LineWidth * 2.5f, (float)top1 - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
                g.FillRectangle(penBrush, new RectangleF((float)left - this.LineWidth * 2.5f, (float)top2 - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));
            }
            penBrush.Dispose();
            myPen.Dispose();
            format.Dispose();
        }
	}
	/// <summary>
	/// Fibonacci time zones from one anchor point: vertical lines at the anchor record and at the
	/// anchor plus GetFibonacciValue(n) for n = 1, 2, …
	/// </summary>
	public class PaintLineFibonacciTimeZones:PaintLineBase
	{
        public PaintLineFibonacciTimeZones()
        {
            this.LineType = PaintLineType.FibonacciTimeZones;
            this.PlName_zh = "斐波那契时间周期线";
        }
        
		/// <summary>
		/// 选中与否判断
		/// </summary>
		/// <returns></returns>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
            return false;
            
            //取得十字光标当前位置
            System.Drawing.Point p = CgInstance.GetCrossHairPoint();
            //取得线的参数值
            double[] pValue = LineParam();
            // pValue holds record indexes, not pixels; each is truncated to int, and only visible
            // ones are tested. A hit is any crosshair X within 2.5 × LineWidth of a line's column,
            // at any height.
            foreach (double py in pValue)
            {
                int recordIdx = (int)py;
                if (recordIdx >= CgInstance.FirstVisibleRecord - 1 && recordIdx <= CgInstance.LastVisibleRecord - 1)
                {
                    //取得线的绘制位置
                    float px = CgInstance.GetX(recordIdx);
                    if (p.X >= px - this.LineWidth * 2.5f && p.X <= px + this.LineWidth * 2.5f)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
		/// <summary>
		/// 开始移动
		/// </summary>
		public override void BeginMove()
		{
            if (PointList.Count == 0)
                return;

            // 记录十字光标当前位置
            System.Drawing.Point p = CgInstance.GetCrossHairPoint();

            //取得Panel绘图区域
            System.Drawing.Rectangle myPanelRect = CgInstance.DicChartPanel[OwnedPanelID].Rect;

            this.BeginMovePoint = p;
            // This tool supports only a whole-tool move, so MoveType is always 0; the crosshair
            // and anchor are saved for Move.
            this.MoveType = 0;
            this.CgInstance.Cursor = Cursors.Hand;

            // 记录值
            this.BeginMoveValue.Clear();
                this.BeginMoveValue.Add(PointList[0]);
		}
		/// <summary>
		/// 移动
		/// </summary>
		public override void Move()
		{
            if (PointList.Count == 0)
                return;
            //鼠标位置
            System.Drawing.Point cu = CgInstance.GetCrossHairPoint();

            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];//取得面板
            //如果鼠标位置在主图内
            if (cu.Y >= cPanel.Rect.Y + cPanel.TitleHeight)
            {
                if (cu.Y <= cPanel.Rect.Bottom - cPanel.CalenderScale.Height - cPanel.CalenderScale.BottomMargin)
                {
                    //鼠标所对应的索引
                    int idx = CgInstance.GetMouseOverIndex();
                    //鼠标所对应的值
                    double val = CgInstance.GetMouseOverValue();
                    if (idx < 0)
                        idx = 0;
                    if (idx > CgInstance.LastVisibleRecord - 1)
                        idx = CgInstance.LastVisibleRecord - 1;
                    switch (MoveType)
                    {
                        default:
                            return;
                        case 0:
                            {
                                double difY = cu.Y - BeginMovePoint.Y;
                                double top = CgInstance.DicChartPanel[OwnedPanelID].MaxValue[0];
                                double bottm = CgInstance.DicChartPanel[OwnedPanelID].MinValue[0];
                                double reVal = difY / CgInstance.GetWorkSpaceY( OwnedPanelID) * (bottm - top);
			
                                // The horizontal shift is counted in records: the anchor's record
                                // at drag start, plus how many indexes the mouse has moved since
                                // then. Anchor record 30 and a drag from index 40 to 45 give 29 +
                                // 5 = 34, clamped to the DataSource row range rather than the
                                // visible range.
                                int idxBegin = CgInstance.GetIndexByPoint(BeginMovePoint);
                                int idxEnd = CgInstance.GetIndexByPoint(cu);

                                int recordIdx = CgInstance.GetRecordByTime(BeginMoveValue[0].Key) + (idxEnd - idxBegin) - 1;//BeginMoveValue就是取了moving时首个点的值
                                if (recordIdx < 0) recordIdx = 0;
                                else if (recordIdx > CgInstance.DataSource.Rows.Count - 1) recordIdx = CgInstance.DataSource.Rows.Count - 1;
                                // The value is also shifted by the vertical drag (same formula as
                                // the percent tool), though LineParam positions the lines from the
                                // key alone.
                                PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[recordIdx][CgInstance.XScaleField].ToString(), BeginMoveValue[0].Value + reVal);
                            }
                            break;
                    }
                }
            }
		}
		public double[] LineParam(List<PointValue> pList)
		{
			if(pList.Count == 0)
				return null;
            // Index of the anchor record; it is the first entry and the leftmost line.
            int theRecordIdx = CgInstance.GetRecordByTime(pList[0].Key) - 1;//这个值能确定斐波那契分割线的最左边的值
            double val = pList[0].Value;
            // fibonacciVal = 1 only serves the first loop test; each later test uses the value
            // fetched in the previous pass.
            int seqenceOrder = 1, fibonacciVal = 1;
            List<double> list = new List<double>();
			list.Add((double)theRecordIdx);
            
            // Because the test uses the previous offset, the last offset appended can lie beyond
            // LastVisibleRecord, and JudgeSelect and Draw drop such entries. With anchor 48 and
            // LastVisibleRecord 50, 48 + 1 + 1 = 50 passes and 48 + GetFibonacciValue(1) is added.
            // When anchor + 2 exceeds LastVisibleRecord, only the anchor is returned.
            while (theRecordIdx + 1 + fibonacciVal <= CgInstance.LastVisibleRecord)
            {
                fibonacciVal = CommonMethod.GetFibonacciValue(seqenceOrder);
                list.Add((double)(theRecordIdx + fibonacciVal));
                seqenceOrder++;
            }
			return list.ToArray();
		}
		/// <summary>
		/// 返回线对应的参数值
		/// </summary>
		public override double[] LineParam()
		{
			return LineParam(this.PointList);
		}
        
		public override bool Init(Point mp)
		{
			int count = CgInstance.DataSource.Rows.Count;
			if(count > 0)
			{
                // Clamps the record under the mouse to 0 … count - 1 before reading its key.
                int idx = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), count - 1));
                double retVal = CgInstance.GetValueByPoint(mp);
                string str = CgInstance.DataSource.Rows[idx][CgInstance.XScaleField].ToString();
				this.PointList.Clear();
				this.PointList.Add(new PointValue(0,str,retVal));
				return true;
			}
			return false;
		}
		public override void Draw(Graphics g,List<PointValue> pList,Color curColor)
		{
			if(pList.Count == 0) 
				return;
			 ChartPanel cp= CgInstance.DicChartPanel[this.OwnedPanelID];
			// Anti-aliasing is set on the caller's Graphics and is not reset afterwards.
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush penBrush = new SolidBrush(curColor);
			
			Pen myPen = new Pen(penBrush);
			myPen.Width = (float)this.LineWidth;
			if(this.LineStyle != null)
				myPen.DashPattern = this.LineStyle;
			double[] param = LineParam(pList);

            Font font = new Font("New Times Roman", 10);

            StringFormat format = new StringFormat();
            for (int i = 0; i < param.Length; i++)
            {
                int recordIdx = (int)param[i];
                // Lines outside the visible record range are skipped, including any trailing entry
                // that LineParam added past it.
                if (recordIdx >= CgInstance.FirstVisibleRecord - 1 && recordIdx <= CgInstance.LastVisibleRecord - 1)
                {
                    float x_Left = CgInstance.GetX(recordIdx) - this.CgInstance.LeftPixSpace;
                    // Each line runs from the panel-local top down to the panel's workspace
                    // height.
                    g.DrawLine(myPen, x_Left, 0, x_Left, CgInstance.GetWorkSpaceY(cp.PanelID));
                    // Only the anchor line gets a selection handle, placed at half the workspace
                    // height.
                    if (i == 0 && Selected)
                        g.FillRectangle(penBrush, new RectangleF((float)x_Left - this.LineWidth * 2.5f, this.CgInstance.GetWorkSpaceY(cp.PanelID) / 2f - this.LineWidth * 2.5f, this.LineWidth * 5, this.LineWidth * 5));

                    // Entry n ≥ 1 was placed at offset GetFibonacciValue(n), so labelling line i
                    // with GetFibonacciValue(i) shows each line's distance from the anchor; the
                    // anchor line shows GetFibonacciValue(0).
                    int Num = CommonMethod.GetFibonacciValue(i);//Panel顶部绘制Fibonacci值
                    g.DrawString(Num.ToString(), font, penBrush, x_Left, 0);
                }
            }
            format.Dispose();

            penBrush.Dispose();
            myPen.Dispose();
        }
        
	}
	/// <summary>
	/// Single-point marker drawn as the shared DownArrow mark shape at size 10.
	/// </summary>
	public class PaintLineDownArrow : PaintLineBase
	{
        public PaintLineDownArrow()
        {
            this.LineType = PaintLineType.DownArrow;
            this.PlName_zh = "标注↓";
        }
        
		/// <summary>
		/// 选中与否判断
		/// </summary>
		/// <returns></returns>
        public override bool JudgeSelect()
        {
            if (PointList.Count == 0)
                return false;

            // The hit area comes from GetSignaleMarkScope at the point's position in crosshair
            // coordinates; Draw builds the same shape after shifting it into panel-local
            // coordinates.
            int pIdxByTime = CgInstance.GetRecordByTime(PointList[0].Key) - 1;

            float px = CgInstance.GetX(pIdxByTime);
            float py = CgInstance.GetY(OwnedPanelID, this.PointList[0].Value);
            RectangleF rect = CommonMethod.GetSignaleMarkScope(px, py, 10,MarkType.DownArrow);
            Point p = CgInstance.GetCrossHairPoint();
            if (rect.Contains(p))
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
                return;
            // Only sets the cursor and a snapshot; Move does not read the snapshot and tracks the
            // crosshair directly.
            CgInstance.Cursor = Cursors.Hand;
            this.BeginMoveValue.Clear();
            this.BeginMoveValue.Add(PointList[0]);
        }
		/// <summary>
		/// 移动
		/// </summary>
		public override void Move()
		{
            if (PointList.Count == 0)
                return;
            System.Drawing.Point cu = CgInstance.GetCrossHairPoint();
            //判断释放一些超过容许范围的鼠标参数（超出画图界面的时候）
            ChartPanel cPanel = CgInstance.DicChartPanel[OwnedPanelID];//取得面板
            //如果鼠标位置在主图内
            if (cu.Y >= cPanel.Rect.Y + cPanel.TitleHeight)
                if (cu.Y <= cPanel.Rect.Bottom - cPanel.CalenderScale.Height - cPanel.CalenderScale.BottomMargin)
                {
                    //鼠标所对应的索引
                    int idx = CgInstance.GetMouseOverIndex();
                    //鼠标所对应的值
                    double val = CgInstance.GetValueByPoint(new Point(cu.X, cu.Y + 6));
                    // val is read 6 pixels below the crosshair; idx is clamped to 0 …
                    // LastVisibleRecord - 1 before indexing rows.
                    if (idx < 0)
                        idx = 0;
                    if (idx > CgInstance.LastVisibleRecord - 1)
                        idx = CgInstance.LastVisibleRecord - 1;
                    // The point is replaced by the hovered record's key and that value on every
                    // move, so the marker follows the mouse rather than keeping its offset from
                    // the grab point.
                    PointList[0] = new PointValue(0, CgInstance.DataSource.Rows[idx][CgInstance.XScaleField].ToString(), val);
                }
        }
        /// <summary>
		/// 返回线对应的参数值
		/// </summary>
        public override double[] LineParam()
        {
            // There are no derived parameters and this returns null, so code that calls LineParam
            // on this type must allow for null.
            return null;
        }
        
        public override bool Init(System.Drawing.Point mp)
        {
            int count = CgInstance.DataSource.Rows.Count;
            if (count > 0)
            {
                // Clamps the record under the mouse to 0 … count - 1 before reading its key.
                int idx = Math.Max(0, Math.Min(CgInstance.GetIndexByPoint(mp), count - 1));
                double retVal = CgInstance.GetValueByPoint(mp);
                string str = CgInstance.DataSource.Rows[idx][CgInstance.XScaleField].ToString();
                this.PointList.Clear();
                this.PointList.Add(new PointValue(0, str, retVal));
                return true;
            }
            return false;
        }
		public override void Draw(Graphics g,List<PointValue> pList,Color curColor)
		{
			if(pList.Count == 0) 
				return;
			ChartPanel cp= CgInstance.DicChartPanel[this.OwnedPanelID];
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush penBrush = new SolidBrush(curColor);
			
			Pen myPen = new Pen(penBrush);
			myPen.Width = (float)this.LineWidth;
			if(this.LineStyle != null)
				myPen.DashPattern = this.LineStyle;
            
            double val = pList[0].Value;
            int retIdx = CgInstance.GetRecordByTime(pList[0].Key)-1;

            // Shifts into panel-local coordinates: x by LeftPixSpace, y by the panel top, title
            // height and top margin.
            float px = CgInstance.GetX(retIdx) - CgInstance.LeftPixSpace;
            float py = CgInstance.GetY(OwnedPanelID,val) - cp.Rect.Y - cp.TitleHeight - cp.TopMargin;

            #region
            GraphicsPath path = CommonMethod.GetSignalMarkShape(px, py, 10, MarkType.DownArrow);
            g.FillPath(penBrush, path);
            if (this.Selected)
            {
                RectangleF rect = CommonMethod.GetSignaleMarkScope(px, py, 10, MarkType.DownArrow);
                // The selection outline is the hit rectangle widened by 1 pixel on each side and
                // made 1 pixel taller.
                g.DrawRectangle(myPen, rect.X - 1, rect.Y, rect.Width + 2, rect.Height + 1);
            }
            #endregion
           
            penBrush.Dispose();
            myPen.Dispose();
        }
	}
    /// <summary>
    /// Styling holder for a bar series; setting a colour rebuilds the matching brushes and pens.
    /// </summary>
    public class BarSeries : BaseSeries
    {
        public string OpenTarget { get => openTarget; set => openTarget = value; }
        public string CloseTarget { get => closeTarget; set => closeTarget = value; }

        /// <summary>
        /// These plain setters replace the stored object without disposing the previous one; the
        /// finalizer disposes whatever is stored when it runs.
        /// </summary>
        public Brush Up_TransparentBrush { get => up_TransparentBrush; set => up_TransparentBrush = value; }
        public Pen Up_Pen { get => up_Pen; set => up_Pen = value; }
        public Pen Down_Pen { get => down_Pen; set => down_Pen = value; }
        public Brush Up_LineBrush { get => up_lineBrush; set => up_lineBrush = value; }
        public Brush Down_lineBrush { get => down_lineBrush; set => down_lineBrush = value; }
        /// <summary>
        /// Up_LineColor reads back as the default Color (Color.Empty) until it is set.
        /// </summary>
        public Color Up_LineColor
        {
            get
            {
                return up_lineColor;
            }
            set
            {
                // Disposes and recreates three objects: a solid brush, a translucent brush with
                // alpha 100 of 255 for fills, and a pen at the default width of 1. LineWidth is
                // not applied here.
                up_lineColor = value;
                if (up_lineBrush != null)
                    up_lineBrush.Dispose();
                up_lineBrush = new SolidBrush(value);

                if (up_TransparentBrush != null)
                    up_TransparentBrush.Dispose();
                up_TransparentBrush = new SolidBrush(Color.FromArgb(100, value));

                if (up_Pen != null)
                    up_Pen.Dispose();
                up_Pen = new Pen(value);
            }
        }
        public Color Down_lineColor
        {
            get
            {
                return down_lineColor;
            }
            set
            {
                // Recreates only the solid brush (through the property) and the pen; there is no
                // translucent brush for the down colour.
                down_lineColor = value;
                if (down_lineBrush != null)
                    down_lineBrush.Dispose();
                Down_lineBrush = new SolidBrush(value);

                if (down_Pen != null)
                    down_Pen.Dispose();
                down_Pen = new Pen(value);
            }
        }

        public string DisplayName { get => displayName; set => displayName = value; }
        public BarType BarType { get => barType; set => barType = value; }
        public int LineWidth { get => lineWidth; set => lineWidth = value; }

        private string openTarget = String.Empty;//开始值
        private string closeTarget = String.Empty;//结束值
        /// <summary>
        /// The brushes and pens stay null until a colour is set or an object is assigned directly,
        /// so drawing code must not rely on them before that.
        /// </summary>
        private Brush up_TransparentBrush = null;//半透明笔刷，作用于填充 
        private Pen up_Pen = null;//实体上边框或所有边框
        private Pen down_Pen = null;//实体下边框
        private Brush up_lineBrush = null;//实体笔刷、折线、曲线画刷
        private Brush down_lineBrush = null;//实体笔刷、实体下边框画刷、折线、曲线画刷
        private string displayName = String.Empty;
        private BarType barType = BarType.Bar;
        private int lineWidth = 1;//边框宽度

        private Color up_lineColor;
        private Color down_lineColor;
        public BarSeries() : base() { }
        /// <summary>
        /// The finalizer disposes each non-null brush and pen still held by the fields.
        /// </summary>
        ~BarSeries()
        {
            if (up_lineBrush != null)
                up_lineBrush.Dispose();
            if (down_lineBrush != null)
                down_lineBrush.Dispose();
            if (up_TransparentBrush != null)
                up_TransparentBrush.Dispose();
            if (up_Pen != null)
                up_Pen.Dispose();
            if (down_Pen != null)
                down_Pen.Dispose();
        }
    }

}
