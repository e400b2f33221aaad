/*
 * Maps chart records and values to pixel positions on the stacked chart panels, maps pixel
 * positions back to records and values, and adds, configures and removes the series and indicators
 * drawn on those panels. All series share one DataTable, dataSource, whose rows are keyed by a
 * time-key string in the xScaleField column. Values enter through SetValue, which finds or appends
 * the row for a time, re-sorts the table when a time arrives out of order, and then asks every
 * indicator in indList to recompute from that row onward. Horizontal positions come from
 * LeftPixSpace, AxisSpace and FirstVisibleRecord, with chipPercent of the width kept on the right
 * for the chips chart. Vertical positions come from each panel's MaxValue/MinValue per z-order and
 * the drawable height given by GetWorkSpaceY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DonetStock
{
    public partial class ChartGraph : ContainerControl, IChartGraph
    {
    #region 函数

        /// <summary>
        /// 设置一个记录的值，不按时间排序
        /// </summary>
        /// <param name="field">字段名</param>
        /// <param name="value">值</param>
        /// <param name="dateTime">DateTime对象</param>
        /// <returns>记录的位置，-1表示失败</returns>
        public int SetValueNoSort(string field, object value, DateTime dateTime)
        {
            // The column is never created here, so the series that owns the field must already
            // have added it (AddLine, AddBar and the others do); otherwise nothing is written and
            // -1 comes back.
            if (!dataSource.Columns.Contains(field))
            {
                return -1;
            }
            // The time is stored as its key string, the same form that SetValue later looks up
            // with Rows.Find.
            string key = CommonMethod.GetTimeKey(dateTime);

            // No lookup and no ordering check is done: the new row always goes after the existing
            // rows whatever its time, and only this field and the key are filled in.
            DataRow r = dataSource.NewRow();
            r[xScaleField] = key;
            r[field] = value;
            dataSource.Rows.Add(r);

            // The new row is the last one, so its index is Count - 1; for example, adding to a
            // table of 5 rows returns 4.
            return dataSource.Rows.Count - 1;
        }

        /// <summary>
        /// 设置一个记录的值
        /// </summary>
        /// <param name="field">字段名</param>
        /// <param name="value">值</param>
        /// <param name="dateTime">DateTime对象</param>
        /// <param name="setInd">是否要计算指标，如果此次仅是为了显示数据而不需要计算指标，则传入false</param>
        /// <returns>记录的位置，-1表示失败</returns>
        public int SetValue(string field, object value, DateTime dateTime, bool setInd)
        {
            // Same rule as SetValueNoSort: an unknown field column writes nothing and returns -1.
            if (!dataSource.Columns.Contains(field))
            {
                return -1;
            }
            string key = CommonMethod.GetTimeKey(dateTime);

            DataRow r = dataSource.Rows.Find(key);
            int pos = -1;
            if (r != null)
            {
                r[field] = value;
            }
            else
            {
                // This placeholder time is only compared when hadRows is true, and it is overwritten
                // with the last row's time before that happens.
                DateTime dt = DateTime.Now;
                // hadRows guards the time comparison below, because an empty table has no last
                // time to compare against.
                bool hadRows = false;
                if (dataSource.Rows.Count > 0)
                {
                    hadRows = true;
                    // The last row's key is turned back into a DateTime, so the new time can be
                    // compared with the latest time already stored.
                    dt = CommonMethod.GetDateTimeByTimeKey(dataSource.Rows[dataSource.Rows.Count - 1][xScaleField].ToString());
                }

                r = dataSource.NewRow();
                r[xScaleField] = key;
                r[field] = value;
                dataSource.Rows.Add(r);

                if (hadRows)
                {
                    // The new row was appended at the end. If its time is earlier than the
                    // previous last row, the table is rebuilt in key order. For example, with rows
                    // at 10:00 and 10:05, adding 10:02 first lands at index 2 and ends up at index
                    // 1 after the sort.
                    if (dateTime < dt)
                    {
                        //如果当前值比最后一个值的时间要小，则按时间重做排序
                        DataView dv = dataSource.DefaultView;
                        //对视图进行排序
                        dv.Sort = xScaleField + " ASC";
                        //替换表
                        dataSource = dv.ToTable();
                        // The sorted copy replaces dataSource. Its key is set here so that
                        // Rows.Find keeps working on the new table.
                        dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns[xScaleField] };
                        // The old DataRow belongs to the discarded table, so it is looked up again
                        // in the new one; otherwise IndexOf below would not find it.
                        r = dataSource.Rows.Find(key);
                    }
                }
            }


            // When setInd is false, pos stays -1 and no indicator runs; the index is still
            // returned through the last line.
            if (setInd)
            {
                pos = dataSource.Rows.IndexOf(r);

                //重新计算指标
                if (pos != -1)
                {
                    // changed is reset only once, before the loop. As soon as any indicator
                    // reports a change, the loop keeps going to the last row. It stops early only
                    // when no indicator changed anything at row pos itself.
                    bool changed = false;

                    // Indicators are recomputed from the touched row to the end, because later
                    // rows can depend on earlier ones. For example, updating row 7 of 10 with one
                    // indicator that returns true calls Set(7), Set(8) and Set(9).
                    for (int i = pos; i < dataSource.Rows.Count; i++)
                    {
                        DataRow row = dataSource.Rows[i];
                        foreach (BaseIndicator ind in indList)
                        {
                            // An exception from one indicator is swallowed, so the remaining
                            // indicators and rows are still processed and the caller still gets an
                            // index.
                            try
                            {
                                if (ind.Set(i, field))
                                {
                                    changed = true;
                                }
                            }
                            catch
                            { }
                        }

                        if (!changed)
                        {
                            break;
                        }
                    }
                }
            }

            if (pos != -1)
            {
                return pos;
            }

            // This path is reached when setInd is false or the row was not found, and it returns
            // the row's current position in the (possibly re-sorted) table.
            return dataSource.Rows.IndexOf(r);

        }

        /// <summary>
        /// 取得当前鼠标所在面板
        /// </summary>
        /// <returns>所在面板的PanelID,-1表示鼠标不在任何面板上</returns>
        public int GetCurrentPanel()
        {
            int currentPanelID;
            // Uses the stored crossHair_y instead of the live mouse position. Only Y is compared,
            // both panel edges count as inside, and the first panel in dictionary order that
            // matches wins, so a y lying exactly on the border of two panels goes to the one
            // enumerated first.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (crossHair_y >= child.Rect.Y && crossHair_y <= (child.Rect.Y + child.Rect.Height))
                {
                    currentPanelID = child.PanelID;
                    return currentPanelID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据一个点取得所在面板
        /// </summary>
        /// <returns>所在面板的PanelID,-1表示不在任何面板上</returns>
        public int GetPanelIDByPoint(Point mp)
        {
            int ID;
            // Same vertical test as GetCurrentPanel but for any given point; the X coordinate is
            // ignored.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (mp.Y >= child.Rect.Y && mp.Y <= (child.Rect.Y + child.Rect.Height))
                {
                    ID = child.PanelID;
                    return ID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 取得鼠标所在面板
        /// </summary>
        /// <returns>所在面板的PanelID,-1表示鼠标不在任何面板上</returns>
        public int GetMouseOverPanel()
        {
            int caseID;
            // Tests the clamped live mouse position from GetCrossHairPoint against each panel's
            // vertical span; -1 when the point lies in no panel.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                Point pt = GetCrossHairPoint();
                if (pt.Y >= child.Rect.Y && GetCrossHairPoint().Y <= (child.Rect.Y + child.Rect.Height))
                {
                    caseID = child.PanelID;
                    return caseID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据所在的记录位置pos获得横坐标
        /// </summary>
        /// <param name="pos">记录位置</param>
        public float GetX(int pos)
        {
            // Gives the centre of the record's slot. The + 1 - FirstVisibleRecord term means
            // FirstVisibleRecord counts from 1 while pos counts from 0. Example: LeftPixSpace 10,
            // AxisSpace 8, FirstVisibleRecord 1 gives pos 0 → 10 + 0 + 4 = 14 and pos 1 → 22.
            return 1.0f * LeftPixSpace + (pos + 1 - FirstVisibleRecord) * AxisSpace + AxisSpace / 2;
        }

        /// <summary>
        /// 根据y值计算纵坐标
        /// </summary>
        public float GetY(int panelID, double chartValue, BaseSeries bs)
        {
            // Returns 0 when the panel is unknown or when the panel's value range for the series'
            // z-order is flat.
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel p = dicChartPanel[panelID];
                int zOrder = 0;

                if (bs != null)
                {
                    // The series offset is added before scaling. Without a series, z-order 0 and
                    // no offset or zoom are used.
                    chartValue += bs.OffSet;
                    zOrder = bs.ZOrder;
                }

                double maxValue = 0;
                double minValue = 0;

                // The range comes from the panel's per-z-order maximum and minimum. A z-order with
                // no entry counts as 0.
                if (p.MaxValue.ContainsKey(zOrder))
                {
                    maxValue += p.MaxValue[zOrder];
                }

                if (p.MinValue.ContainsKey(zOrder))
                {
                    minValue += p.MinValue[zOrder];
                }

                if (bs != null)
                {
                    // Zoom multiplies the value only, not the range, so a zoom of 2 moves the
                    // point as if the value were twice as large.
                    chartValue *= bs.Zoom;
                }

                if ((maxValue - minValue) != 0)
                {
                    // Larger values sit higher. Example: max 20, min 10, value 15, work height
                    // 100, title 20, top margin 5, Rect.Y 0 → (20-15)/10*100 + 25 = 75.
                    return Convert.ToSingle((maxValue - chartValue) / (maxValue - minValue) * GetWorkSpaceY(p.PanelID) + p.TitleHeight + p.TopMargin + p.Rect.Y);
                } 
            }
            return 0;
        }

        /// <summary>
        /// 取得最大可见记录
        /// </summary>
        /// <returns></returns>
        public int GetMaxVisibleRecord()
        {
            // When the spacing is zero, the whole non-chip width is returned as the count instead
            // of dividing by zero. Example: 630 px at AxisSpace 8 → 78 records.
            if (axisSpace == 0)
            {
                return (int)GetNoChipTransverseWidth();
            }
            return (int)(GetNoChipTransverseWidth() / AxisSpace);
        }

        /// <summary>
        /// 根据记录数获得横坐标间距
        /// </summary>
        public float GetPrecinctAxisSpace(int records)
        {
            // Inverse of GetMaxVisibleRecord: the spacing that fits the given number of records in
            // the non-chip width, for example 630 / 90 = 7. With zero records the width itself
            // comes back, truncated to a whole number.
            if (records == 0)
            {
                return (int)GetNoChipTransverseWidth();
            }
            return (GetNoChipTransverseWidth() / records);
        }

        /// <summary>
        /// 取得鼠标在画布上的位置
        /// </summary>
        public Point GetCrossHairPoint()
        {
            int x, y;

            // The mouse position is turned into client coordinates, then clamped only if its y
            // lies inside some panel; a point outside every panel is returned unchanged.
            Point ppt = PointToClient(MousePosition);
            x = ppt.X;
            y = PointToClient(MousePosition).Y;
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (y >= child.Rect.Y && y <= (child.Rect.Y + child.Rect.Height))
                {
                    // Keeps y above the calendar scale band at the bottom of the control, measured
                    // from the control's full Height.
                    if (y > Height - child.CalenderScale.Height - child.CalenderScale.BottomMargin)
                    {
                        y = Height - child.CalenderScale.Height - child.CalenderScale.BottomMargin;
                    }

                    // Keeps x inside the drawing area: not left of leftPixSpace and not into the
                    // right margin or the chips area.
                    if (x < leftPixSpace)
                    {
                        x = leftPixSpace;
                    }

                    if (x > Width - this.rightPixSpace - GetChipTransverseWidth())
                    {
                        x = Width - rightPixSpace - (int)GetChipTransverseWidth();
                    }
                    break;
                }
            }
            return new Point(x, y);
        }

        /// <summary>
        /// 取得鼠标指向画布上的位置所对应的记录的位置
        /// </summary>
        /// <returns></returns>
        public int GetMouseOverIndex()
        {
            Point mp = GetCrossHairPoint();
            // Inverse of GetX, guarded against zero spacing with -1. Example with LeftPixSpace 10,
            // AxisSpace 8, FirstVisibleRecord 1: x = 22 → 12/8 = 1.5 → 1 + 1 - 1 → record 1 after
            // truncation by the int cast.
            if (AxisSpace == 0)
            {
                return -1;
            }

            return (int)((mp.X - this.leftPixSpace) / AxisSpace + firstVisibleRecord - 1);
        }

        /// <summary>
        /// 根据位置取得相应的记录位置
        /// </summary>
        /// <returns></returns>
        public int GetIndexByPoint(Point mp)
        {
            // Same slot arithmetic as GetMouseOverIndex for an arbitrary point, with no spacing
            // check and no clamping to the rows that exist.
            return (int)((mp.X - this.leftPixSpace) / AxisSpace + firstVisibleRecord - 1);
        }

        /// <summary>
        /// 根据位置取得相应的有效记录位置
        /// </summary>
        public int GetPrecinctIndexByPoint(Point mp)
        {
            // Only the upper end is clamped to the last row, and an empty or missing table gives
            // 0. An index below zero from a point left of the first slot is passed through.
            int lastValidBar = GetIndexByPoint(mp);

            if (dataSource == null || dataSource.Rows.Count == 0)
            {
                lastValidBar = 0;
            }
            else if (lastValidBar > dataSource.Rows.Count - 1)
            {
                lastValidBar = dataSource.Rows.Count - 1;
            }
            return lastValidBar;
        }

        /// <summary>
        /// 取得鼠标按下时的记录位置
        /// </summary>
        public int GetMouseDownIndex()
        {
            // Works on beginPrecinctPoint, the stored point from the mouse press, not on the
            // current mouse position.
            return GetPrecinctIndexByPoint(beginPrecinctPoint);
        }

        /// <summary>
        /// 取得鼠标弹起时的记录位置
        /// </summary>
        public int GetMouseUpIndex()
        {
            // Same as GetMouseDownIndex but on the stored endPrecinctPoint.
            return GetPrecinctIndexByPoint(endPrecinctPoint);
        }

        /// <summary>
        /// 取得十字光标的值
        /// </summary>
        public double GetCrossOverValue()
        {
            // Inverse of GetY for z-order 0 only, without series offset or zoom, at the stored
            // crossHair_y. Example: max 20, min 10, work height 100, title 20, margin 5, Rect.Y 0,
            // y 75 → 20 - 50*0.1 = 15. It needs an entry for z-order 0 in MaxValue and MinValue.
            Point mp = GetCrossHairPoint();

            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (crossHair_y >= child.Rect.Y && crossHair_y <= (child.Rect.Y + child.Rect.Height))
                {
                    // A panel with no drawable height is skipped, which avoids dividing by zero.
                    // If no panel qualifies, 0 is returned.
                    if (GetWorkSpaceY(child.PanelID) > 0)
                    {
                        double tmp = (child.MaxValue[0] - child.MinValue[0]) / GetWorkSpaceY(child.PanelID);
                        return (child.MaxValue[0] - (double)(crossHair_y - child.TitleHeight - child.TopMargin - child.Rect.Y) * tmp);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 取得鼠标指示点的值
        /// </summary>
        public double GetMouseOverValue()
        {
            // Same conversion as GetCrossOverValue but using the clamped live mouse y; z-order 0
            // only.
            Point mp = GetCrossHairPoint();
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (mp.Y >= child.Rect.Y && mp.Y <= (child.Rect.Y + child.Rect.Height))
                {
                    if (GetWorkSpaceY(child.PanelID) > 0)
                    {
                        double tmp = (child.MaxValue[0] - child.MinValue[0]) / GetWorkSpaceY(child.PanelID);
                        return (child.MaxValue[0] - (double)(mp.Y - child.TitleHeight - child.TopMargin - child.Rect.Y) * tmp);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 根据一个点取得所在的值
        /// </summary>
        public double GetValueByPoint(Point mp)
        {
            // Same value conversion for any point; the first panel containing its y with a
            // positive work height decides.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (mp.Y >= child.Rect.Y && mp.Y <= (child.Rect.Y + child.Rect.Height))
                {
                    if (GetWorkSpaceY(child.PanelID) > 0)
                    {
                        double tmp = (child.MaxValue[0] - child.MinValue[0]) / GetWorkSpaceY(child.PanelID);
                        return (child.MaxValue[0] - (double)(mp.Y - child.TitleHeight - child.TopMargin - child.Rect.Y) * tmp);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 取得除筹码分布图的区域宽度
        /// </summary>
        /// <returns></returns>
        public float GetNoChipTransverseWidth()
        {
            // Width left for the records after the chips share. Example: Width 1000, margins 50
            // and 50, chipPercent 30 → 900 * 70 / 100 = 630.
            if (chipPercent == 0)
            {
                return (float)(this.Width - leftPixSpace - rightPixSpace);
            }
            return (this.Width - leftPixSpace - rightPixSpace) * (100 - chipPercent) / 100;
        }

        /// <summary>
        /// 取得整个宽度
        /// </summary>
        /// <returns></returns>
        public float GetTransverseWidth()
        {
            // Full drawable width between the side margins, whatever share the chips take.
            return (float)(this.Width - leftPixSpace - rightPixSpace);
        }

        /// <summary>
        /// 取得筹码分布占据的宽度
        /// </summary>
        /// <returns></returns>
        public float GetChipTransverseWidth()
        {
            // Complement of GetNoChipTransverseWidth. With the same numbers, 900 * 30 / 100 = 270,
            // and 630 + 270 gives back 900.
            if (chipPercent == 0)
            {
                return 0;
            }
            return (this.Width - leftPixSpace - rightPixSpace) * chipPercent / 100;
        }

        /// <summary>
        /// 取得面板高度 以Y轴上的绘图区域的高度即(除去标题和日期栏的高度)计算
        /// </summary>
        public int GetWorkSpaceY(int panelID)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                // Panel height minus the calendar band, its bottom margin, the title and the top
                // margin. Example: 200 - 20 - 5 - 20 - 5 = 150. The result can be zero or
                // negative, which is why the value lookups check for > 0.
                return dicChartPanel[panelID].Rect.Height - dicChartPanel[panelID].CalenderScale.Height - dicChartPanel[panelID].CalenderScale.BottomMargin - (int)dicChartPanel[panelID].TitleHeight - (int)dicChartPanel[panelID].TopMargin;
            } 
            return 0;
        }

        /// <summary>
        /// 创建路径对象
        /// </summary>
        public PaintLineBase CreatePaintLine(PaintLineType type)
        {
            // Hands the request to PaintLineFactory; the chart keeps no state about the created
            // object.
            return PaintLineFactory.CreateInstance().CreatePaintLine(type);
        }

        /// <summary>
        /// 添加筹码分布图
        /// </summary>
        public Chips AddChips(string leftField, string rightField, int panelID)
        {
            Chips chips = null;
            // Returns null for an unknown panel. Otherwise it replaces any chips series already on
            // that panel.
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];
                // The first chips chart reserves 30% of the width when none was reserved yet.
                // chipPercent is shared by all panels, so this narrows the record area and changes
                // GetMaxVisibleRecord and GetCrossHairPoint for every panel.
                if (chipPercent == 0)
                {
                    chipPercent = 30;
                }
                chips = new Chips();
                chips.LeftField = leftField;
                chips.RightField = rightField;
                child.ChipsSeries = chips;
            }
            return chips;
        }

        /// <summary>
        /// 设置筹码
        /// </summary>
        public void SetChips(string title, Color yScaleColor, Color leftColor, Color rightColor, int panelID)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                // Does nothing until AddChips has been called for the panel. Each pen and brush is
                // disposed before it is replaced so the old GDI objects are released, and the left
                // and right colours are used for both the pen and the brush.
                if (child.ChipsSeries != null)
                {
                    Chips chips = child.ChipsSeries;
                    chips.Title = title;
                    chips.YScalePen.Dispose();
                    chips.YScalePen = new Pen(yScaleColor);
                    chips.LeftPen.Dispose();
                    chips.LeftPen = new Pen(leftColor);
                    chips.RightPen.Dispose();
                    chips.RightPen = new Pen(rightColor);
                    chips.LeftField_Brush.Dispose();
                    chips.LeftField_Brush = new SolidBrush(leftColor);
                    chips.RightField_Brush.Dispose();
                    chips.RightField_Brush = new SolidBrush(rightColor);
                }
            }
        }

        /// <summary>
        /// Calls Clear on the panel's chips series. Unknown panels and panels without chips are
        /// ignored.
        /// </summary>
        public void ClearChips(int panelID)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                if (child.ChipsSeries != null)
                {
                    Chips chips = child.ChipsSeries;
                    chips.Clear();
                }
            }
        }

        /// <summary>
        /// 为筹码分布图设置数值
        /// </summary>
        public void SetChipsValue(int panelID, string field, object yValue, object xValue)
        {
            // Both values are converted first, so a value that cannot become a double throws even
            // when the panel does not exist.
            double yv = Convert.ToDouble(yValue);
            double xv = Convert.ToDouble(xValue);
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                if (child.ChipsSeries != null)
                {
                    Chips chips = child.ChipsSeries;
                    // yValue is the dictionary key, so a second value at the same y overwrites the
                    // first. A field that matches neither side stores nothing but can still raise
                    // MaxValue below.
                    if (field == chips.LeftField)
                    {
                        chips.LeftValueDt[yv] = xv;
                    }
                    else if (field == chips.RightField)
                    {
                        chips.RightValueDt[yv] = xv;
                    }

                    // MaxValue only grows here and is the scale for GetChipX and GetChipXValue.
                    // For example, values 40, 100 and 60 leave it at 100.
                    if (xv > chips.MaxValue)
                    {
                        chips.MaxValue = xv;
                    }
                }
            }
        }

        /// <summary>
        /// 取得筹码的x坐标
        /// </summary>
        public float GetChipX(int panelID, double xValue, string field)
        {
            // Returns 0 for an unknown panel and the left edge of the chips area, x0, when the
            // field matches neither side.
            double xValueReturn = 0;
            if (dicChartPanel.ContainsKey(panelID))
            {
                double x0 = this.leftPixSpace + GetNoChipTransverseWidth();
                xValueReturn = x0;
                double partWidth = GetChipTransverseWidth() / 2;
                ChartPanel child = dicChartPanel[panelID];

                if (child.ChipsSeries != null)
                {
                    Chips chips = child.ChipsSeries;
                    if (field == chips.LeftField)
                    {
                        // Left-side values grow leftward from the middle of the chips area.
                        // Example: x0 680, chip width 270, MaxValue 200, value 100 → 680 + 135 -
                        // 67.5 = 747.5; the same value on the right side gives 882.5.
                        xValueReturn = x0 + partWidth - GetChipTransverseWidth() / 2 * xValue / chips.MaxValue;
                    }
                    else if (field == chips.RightField)
                    {
                        xValueReturn = x0 + partWidth + GetChipTransverseWidth() / 2 * xValue / chips.MaxValue;
                    }
                }
            }
            return Convert.ToSingle(xValueReturn);
        }

        /// <summary>
        /// 通过x坐标获得筹码的值
        /// </summary>
        public double GetChipXValue(int panelID, float xPos)
        {
            // Inverse of GetChipX. Returns 0 for an unknown panel, no chips, a zero MaxValue, or a
            // point outside the chips area.
            double reval = 0;
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel cp = dicChartPanel[panelID];
                Chips chips = cp.ChipsSeries;
                if (chips != null && chips.MaxValue != 0)
                {
                    double cw = GetChipTransverseWidth();
                    double x1 = this.leftPixSpace + GetNoChipTransverseWidth();
                    double x2 = x1 + cw / 2;
                    double x3 = x1 + cw;
                    // A point exactly on the middle line x2 matches neither branch and yields 0.
                    // Example: x 747.5 with x2 815, half width 135, MaxValue 200 →
                    // (815-747.5)/135*200 = 100.
                    if (xPos >= x1 && xPos < x2)
                    {
                        //计算左面的
                        reval = (x2 - xPos) / (cw / 2) * chips.MaxValue;
                    }
                    else if (xPos > x2 && xPos <= x3)
                    {
                        //计算右面的
                        reval = (xPos - x2) / (cw / 2) * chips.MaxValue;
                    }
                }
            }
            return reval;
        }

    #region 图形处理

        /// <summary>
        /// 添加K线图
        /// </summary>
        /// <param name="candleName">K线名</param>
        /// <param name="openfield">开盘价</param>
        /// <param name="highfield">某种数据字段（最高价）</param>
        /// <param name="lowfield">某种数据字段（最低价）</param>
        /// <param name="closefield">某种数据字段（收盘价）</param>
        /// <param name="panelID">图表区ID号</param>
        /// <param name="displayTitleField">是否显示标题栏中的相关数据</param>
        /// <returns>K线的CandleSeries数据结构</returns>
        public CandleSeries AddCandle(string candleName, string openfield, string highfield, string lowfield, string closefield, int panelID, bool displayTitleField)
        {
            // All four price fields are required; if any is null, nothing is created and null is
            // returned.
            if (openfield == null || highfield == null || lowfield == null || closefield == null)
            {
                return null;
            }
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];
                CandleSeries cs = new CandleSeries();
                cs = new CandleSeries();
                cs.Name = candleName;
                cs.OpenField = openfield;
                cs.HighField = highfield;
                cs.LowField = lowfield;
                cs.CloseField = closefield;

                // The four fields are appended to the panel's YScaleField list without a duplicate
                // check, so adding the same candle twice lists them twice.
                child.YScaleField.AddRange(new string[] { openfield, highfield, lowfield, closefield });

                cs.Down_Color = Color.SkyBlue;
                cs.Up_Color = Color.Red;
                cs.SeriesType = SeriesType.Candle;
                cs.DisplayTitleField = displayTitleField;

                // Missing columns are created with the DataColumn default type, string.
                if (!dataSource.Columns.Contains(openfield))
                {
                    DataColumn column = new DataColumn(openfield);
                    dataSource.Columns.Add(column);
                }

                if (!dataSource.Columns.Contains(highfield))
                {
                    DataColumn column = new DataColumn(highfield);
                    dataSource.Columns.Add(column);
                }

                if (!dataSource.Columns.Contains(lowfield))
                {
                    DataColumn column = new DataColumn(lowfield);
                    dataSource.Columns.Add(column);
                }

                if (!dataSource.Columns.Contains(closefield))
                {
                    DataColumn column = new DataColumn(closefield);
                    dataSource.Columns.Add(column);
                }


                // This check runs before the new candle is stored, so it only finds candles added
                // earlier. When a second candle arrives, the panel becomes multi-candle and the
                // first candle found gets its four "Source" columns, once.
                if (!child.IsMultipleCandle)
                {
                    foreach (BaseSeries bs in child.SeriesDic.Values)
                    {
                        if (bs is CandleSeries)
                        {
                            CandleSeries c = bs as CandleSeries;
                            child.IsMultipleCandle = true;
                            AddColumns(c.OpenField + "Source");
                            AddColumns(c.HighField + "Source");
                            AddColumns(c.LowField + "Source");
                            AddColumns(c.CloseField + "Source");
                            break;//多品种不管有多少根K线，只需要添加一组源数据即可
                        }
                    }
                }

                // Every candle added while the panel is multi-candle gets its own four "Source"
                // columns. For example, fields O and O2 lead to columns OSource and O2Source.
                if (child.IsMultipleCandle)
                {
                    AddColumns(openfield + "Source");
                    AddColumns(highfield + "Source");
                    AddColumns(lowfield + "Source");
                    AddColumns(closefield + "Source");
                }

                // Stored under its name, replacing any series of that name on this panel.
                child.SeriesDic[candleName] = cs;
                return cs;
            }
            return null;
        }

        /// <summary>
        /// Adds a string column only when none with that name exists, so repeated calls are
        /// harmless.
        /// </summary>
        private void AddColumns(string columnName)
        {
            if (!dataSource.Columns.Contains(columnName))
            {
                DataColumn column = new DataColumn(columnName);
                dataSource.Columns.Add(column);
            }
        }

        /// <summary>
        /// 设置K蜡线
        /// </summary>
        /// <param name="candleName">名称</param>
        /// <param name="upColor">涨的颜色</param>
        /// <param name="downColor">跌的颜色</param>
        /// <param name="middleUpColor">日内阴阳线的颜色(涨)</param>
        /// <param name="middleDownColor">日内阴阳线的颜色(跌)</param>
        /// <param name="tick">股票的最小变动单位</param>
        /// <param name="digit">小数位数</param>
        /// <param name="candleType">K蜡的类型</param>
        /// <param name="crossFlag">是否要显示大十字线 ，此参数用来解决当蜡烛之间的距离很小的时候显示大十字线</param>
        public void SetCandle(string candleName, Color upColor, Color downColor, Color middleUpColor, Color middleDownColor, double tick, int digit, CandleType candleType, bool crossFlag)
        {
            // Only the first panel holding a series of that name is updated, and that series has
            // to be a CandleSeries.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(candleName))
                {
                    CandleSeries cs = child.SeriesDic[candleName] as CandleSeries;
                    cs.Up_Color = upColor;
                    cs.Down_Color = downColor;
                    cs.MiddleUp_Color = middleUpColor;
                    cs.MiddleDown_Color = middleDownColor;
                    cs.CandleType = candleType;
                    cs.Tick = tick;
                    cs.Digit = digit;
                    cs.CrossFlag = crossFlag;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置K线标题
        /// </summary>
        public void SetCandleTitle(string candleName, string openTitle, string highTitle, string lowTitle, string closeTitle, Color openTitleColor, Color highTitleColor, Color lowTitleColor, Color closeTitleColor, bool displayTitle)
        {
            // There is no break here, so every panel with a series of that name is updated. The
            // titles are stored in the order open, high, low, close.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(candleName))
                {
                    CandleSeries cs = child.SeriesDic[candleName] as CandleSeries;
                    cs.OpenTitleColor = openTitleColor;
                    cs.HighTitleColor = highTitleColor;
                    cs.LowTitleColor = lowTitleColor;
                    cs.CloseTitleColor = closeTitleColor;
                    cs.DisplayName = new string[] { openTitle, highTitle, lowTitle, closeTitle };
                    cs.DisplayTitleField = displayTitle;
                }
            }
        }

        /// <summary>
        /// 设置事件提示的样式
        /// </summary>
        public void SetTipEvent(int panelID, Color infoBombColor, Color tipBgColor, Color tipTextColor)
        {
            // Expects the panel's EventTipSeries to exist; unknown panels are ignored.
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                child.EventTipSeries.InfoBombColor = infoBombColor;
                child.EventTipSeries.TipBgColor = tipBgColor;
                child.EventTipSeries.TipTextColor = tipTextColor;
            }
        }

        /// <summary>
        /// 设置事件提示名称和提示内容
        /// </summary>
        public void SetTipEvent(int panelID, string tipName, string tipContent, DateTime dateTime)
        {
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                List<object[]> list = null;

                // Tips are grouped by their exact DateTime, and later tips at the same time are
                // appended after earlier ones. Two calls at the same time leave a list of two
                // name/content pairs.
                if (child.EventTipSeries.TipDic.ContainsKey(dateTime))
                {
                    list = child.EventTipSeries.TipDic[dateTime];
                }
                if (list == null)
                {
                    list = new List<object[]>();
                }
                list.Add(new object[] { tipName, tipContent });
                child.EventTipSeries.TipDic[dateTime] = list;
            }
        }

        /// <summary>
        /// 添加标记对象
        /// </summary>
        public MarkSeries AddMark(int panelID, string name, string displayName, double tick, int digit, string markDescField, string markTypeField, string markDisplayField)
        {
            // Same as the full overload, with MarkStatus.SinglePoint as the mark status.
            return AddMark(panelID, name, displayName, tick, digit, markDescField, markTypeField, markDisplayField, MarkStatus.SinglePoint);
        }

        public MarkSeries AddMark(int panelID, string name, string displayName, double tick, int digit, string markDescField, string markTypeField, string markDisplayField, MarkStatus markStatus)
        {

            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                MarkSeries m = new MarkSeries();
                m.MarkDescField = markDescField;
                m.MarkDisplayField = markDisplayField;
                m.MarkTypeField = markTypeField;

                m.Name = name;
                m.DisplayName = displayName;

                m.SeriesType = SeriesType.Signal;

                m.Tick = tick;
                m.Digit = digit;
                m.MarkStatus = markStatus;

                // Four columns back the mark: description, type, display, and one named after the
                // series, which holds the value written by SetMarkValue. Each is added only when
                // missing.
                if (!dataSource.Columns.Contains(markDescField))
                {
                    dataSource.Columns.Add(markDescField);
                }

                if (!dataSource.Columns.Contains(markTypeField))
                {
                    dataSource.Columns.Add(markTypeField);
                }

                if (!dataSource.Columns.Contains(m.Name))
                {
                    dataSource.Columns.Add(m.Name);
                }

                if (!dataSource.Columns.Contains(markDisplayField))
                {
                    dataSource.Columns.Add(markDisplayField);
                }


                child.YScaleField.Add(m.Name);
                child.SeriesDic[name] = m;
                return m;
            }
            return null;
        }


        /// <summary>
        /// Uses the field names that MarkSeries holds by default instead of caller-supplied ones,
        /// and leaves MarkStatus at whatever MarkSeries starts with.
        /// </summary>
        public MarkSeries AddMark(int panelID, string name, string displayName, double tick, int digit)
        {

            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                MarkSeries m = new MarkSeries();

                m.Name = name;
                m.DisplayName = displayName;

                m.SeriesType = SeriesType.Signal;

                m.Tick = tick;
                m.Digit = digit;

                if (!dataSource.Columns.Contains(m.MarkTypeField))
                {
                    dataSource.Columns.Add(m.MarkTypeField);
                }

                if (!dataSource.Columns.Contains(m.MarkDescField))
                {
                    dataSource.Columns.Add(m.MarkDescField);
                }

                if (!dataSource.Columns.Contains(m.Name))
                {
                    dataSource.Columns.Add(m.Name);
                }

                if (!dataSource.Columns.Contains(m.MarkDisplayField))
                {
                    dataSource.Columns.Add(m.MarkDisplayField);
                }

                child.YScaleField.Add(m.Name);
                child.SeriesDic[name] = m;
                return m;
            }
            return null;
        }

        /// <summary>
        /// 设置标记
        /// </summary>
        public void SetMark(string name, MarkType markType, Color markColor)
        {
            // Stores one colour per mark type on the first panel that holds the name; that series
            // has to be a MarkSeries.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    (child.SeriesDic[name] as MarkSeries).DicMarkColor[markType] = markColor;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置双点标记的类型
        /// </summary>
        public void SetDoublePointType(string name, int type)
        {
            // Only types 0 to 3 are kept. Any other value falls back to 0, so 5 becomes 0.
            if (type < 0 || type > 3)
            {
                type = 0;
            }

            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    (child.SeriesDic[name] as MarkSeries).DoublePointType = type;
                    break;
                }
            }
        }

        /// <summary>
        /// 为标记图设置数值
        /// </summary>
        public void SetMarkValue(string name, double value, MarkType markType, string desc, int index)
        {
            // Value, type and description are written by record index through the SetValue
            // overload that takes an index, and only on the first panel holding the name.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    MarkSeries ms = child.SeriesDic[name] as MarkSeries;
                    SetValue(ms.Name, value, index);
                    SetValue(ms.MarkTypeField, markType, index);
                    SetValue(ms.MarkDescField, desc, index);


                    //在此处截取desc中的数据
                    if (ms.MarkStatus == MarkStatus.DoublePoint)
                    {
                        // For double-point marks, desc is read as "key:number" pairs separated by
                        // ';'. For example, "a:1.5;b:2" adds (index, 1.5) under key "a" and
                        // (index, 2) under key "b". Pieces without exactly one ':', with a blank
                        // side or with a non-numeric value are skipped. Keys are stored untrimmed,
                        // and calling again for the same index appends again.
                        foreach (string s in desc.Split(';'))
                        {
                            string[] vals2 = s.Split(':');
                            if (vals2.Length == 2)
                            {
                                double tempVal;
                                if (!string.IsNullOrEmpty(vals2[0].Trim()) &&
                                    !string.IsNullOrEmpty(vals2[1].Trim()) &&
                                    double.TryParse(vals2[1], out tempVal))
                                {
                                    if (!ms.MarkIndexValue.ContainsKey(vals2[0]))
                                    {
                                        ms.MarkIndexValue[vals2[0]] = new List<MarkSeries.DoubleMarkValue>();
                                    }

                                    ms.MarkIndexValue[vals2[0]].Add(new MarkSeries.DoubleMarkValue(index, tempVal));
                                }
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 设置柱状图
        /// </summary>
        /// <param name="name">条柱的名称</param>
        /// <param name="displayName">显示的名称</param>
        /// <param name="upColor">涨计柱的颜色</param>
        /// <param name="downColor">跌计柱的颜色</param>
        /// <param name="width">线的宽度</param>
        /// <param name="tick">最小变动单位</param>
        /// <param name="digit">小数位</param>
        /// <param name="barType">柱的类型</param>
        public void SetBar(string name, string displayName, Color upColor, Color downColor, int width, double tick, int digit, BarType barType)
        {
            // Only the first panel holding the name is updated, and that series has to be a
            // BarSeries.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    BarSeries bs = child.SeriesDic[name] as BarSeries;
                    bs.DisplayName = displayName;
                    bs.BarType = barType;
                    bs.LineWidth = width;
                    bs.Up_LineColor = upColor;
                    bs.Down_lineColor = downColor;
                    bs.Tick = tick;
                    bs.Digit = digit;
                    break;
                }
            }
        }

        /// <summary>
        /// There is no break here, so the targets are set on every panel holding a bar of that
        /// name.
        /// </summary>
        public void SetBarTarget(string name, string opentarget, string closetarget)
        {
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    BarSeries bs = child.SeriesDic[name] as BarSeries;
                    bs.OpenTarget = opentarget;
                    bs.CloseTarget = closetarget;
                }
            }
        }

        /// <summary>
        /// 设置线的显示名称
        /// </summary>
        public void SetLineDisplayName(string name, string displayName)
        {
            // Only the first panel holding the name is updated, and that series has to be a
            // LineSeries.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    LineSeries ls = child.SeriesDic[name] as LineSeries;
                    ls.DisplayName = displayName;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置线
        /// </summary>
        public void SetLine(string name, string displayName, Color lineColor, int width, double tick, int digit, System.Drawing.Drawing2D.DashStyle dashStyle)
        {

            // Width goes onto the existing pen. DashStyle.Custom is taken to mean "keep the
            // current dash style" and is not applied.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    LineSeries ls = child.SeriesDic[name] as LineSeries;
                    ls.LineColor = lineColor;
                    ls.LinePen.Width = width;
                    ls.DisplayName = displayName;
                    ls.Digit = digit;
                    ls.Tick = tick;

                    if (dashStyle != System.Drawing.Drawing2D.DashStyle.Custom)
                    {
                        ls.LinePen.DashStyle = dashStyle;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 设置线
        /// </summary>
        public void SetLine(string name, string displayName, Color lineColor, int width, double tick, int digit, System.Drawing.Drawing2D.DashStyle dashStyle, int startPos)
        {

            // Same as the other SetLine overload, and also sets StartPos.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (child.SeriesDic.ContainsKey(name))
                {
                    LineSeries ls = child.SeriesDic[name] as LineSeries;
                    ls.LineColor = lineColor;
                    ls.LinePen.Width = width;
                    ls.DisplayName = displayName;
                    ls.Digit = digit;
                    ls.Tick = tick;
                    ls.StartPos = startPos;

                    if (dashStyle != System.Drawing.Drawing2D.DashStyle.Custom)
                    {
                        ls.LinePen.DashStyle = dashStyle;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 添加柱状图
        /// </summary>
        public BarSeries AddBar(string name, int panelID)
        {
            // Up and down colours both start as Lime and the display name starts as the series
            // name; SetBar changes them. The data column is created as a string column if it is
            // missing.
            if (name == null)
            {
                return null;
            }
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                BarSeries bar = new BarSeries();
                bar.Up_LineColor = Color.Lime;
                bar.Down_lineColor = Color.Lime;
                child.YScaleField.Add(name);
                bar.Name = name;
                bar.SeriesType = SeriesType.Bar;
                bar.DisplayName = name;
                child.SeriesDic[name] = bar;

                if (!dataSource.Columns.Contains(name))
                {
                    DataColumn column = new DataColumn(name);
                    dataSource.Columns.Add(column);
                }
                return bar;
            }
            return null;
        }

        /// <summary>
        /// 添加线
        /// </summary>
        public LineSeries AddLine(string name, int panelID)
        {
            // The line starts yellow with its name as display name, and reuses an existing column
            // of the same name.
            if (name == null)
            {
                return null;
            }
            if (dicChartPanel.ContainsKey(panelID))
            {
                ChartPanel child = dicChartPanel[panelID];

                LineSeries line = new LineSeries();
                line.LineColor = Color.Yellow;
                line.Name = name;
                line.SeriesType = SeriesType.Line;
                child.YScaleField.Add(name);
                line.DisplayName = name;
                child.SeriesDic[name] = line;

                if (!dataSource.Columns.Contains(name))
                {
                    DataColumn column = new DataColumn(name);
                    dataSource.Columns.Add(column);
                }
                return line;
            }
            return null;
        }

        #endregion

    #region 指标

        /// <summary>
        /// 添加指标
        /// </summary>
        public BaseIndicator AddIndicator(IndicatorType indType)
        {
            // The factory can return null. Only a created indicator is linked back to this chart
            // through CgInstance and added to indList, the list that SetValue recomputes.
            BaseIndicator c = IndicatorFactory.CreateInstance().CreateIndicator(indType);
            if (c != null)
            {
                c.CgInstance = this;
                indList.Add(c);
            }

            return c;
        }

        /// <summary>
        /// 取得指标
        /// </summary>
        public BaseIndicator GetIndicator(IndicatorType indType)
        {
            // Returns a new indicator that is neither added to indList nor given CgInstance, so
            // SetValue never recomputes it.
            return IndicatorFactory.CreateInstance().CreateIndicator(indType);
        }

        #endregion

        /// <summary>
        /// 删除指定的序列，目前支持Line、Bar、Mark、K线
        /// </summary>
        /// <param name="obj">序列对象</param>
        /// <returns>是否变化</returns>
        public bool DeleteSeries(BaseSeries obj)
        {
            // The type is checked in the order line, bar, candle, mark. Any other series type
            // returns false. Only the first panel holding the name is changed.
            foreach (ChartPanel child in dicChartPanel.Values)
            {
                if (obj is LineSeries)
                {
                    LineSeries bs = obj as LineSeries;

                    if (child.SeriesDic.ContainsKey(bs.Name))
                    {
                        child.SeriesDic.Remove(bs.Name);
                        // Columns.Remove by name needs the column to exist. YScaleField entries
                        // and any candle "Source" columns are left in place.
                        dataSource.Columns.Remove(bs.Name);

                        return true;
                    }
                }

                else if (obj is BarSeries)
                {
                    BarSeries bs = obj as BarSeries;

                    if (child.SeriesDic.ContainsKey(bs.Name))
                    {
                        child.SeriesDic.Remove(bs.Name);
                        dataSource.Columns.Remove(bs.Name);

                        return true;
                    }
                }


                else if (obj is CandleSeries)
                {
                    CandleSeries bs = obj as CandleSeries;

                    if (child.SeriesDic.ContainsKey(bs.Name))
                    {
                        child.SeriesDic.Remove(bs.Name);

                        dataSource.Columns.Remove(bs.CloseField);
                        dataSource.Columns.Remove(bs.HighField);
                        dataSource.Columns.Remove(bs.LowField);
                        dataSource.Columns.Remove(bs.OpenField);

                        return true;
                    }
                }

                else if (obj is MarkSeries)
                {
                    MarkSeries ms = obj as MarkSeries;

                    if (child.SeriesDic.ContainsKey(ms.Name))
                    {
                        child.SeriesDic.Remove(ms.Name);
                        dataSource.Columns.Remove(ms.MarkTypeField);
                        dataSource.Columns.Remove(ms.Name);
                        dataSource.Columns.Remove(ms.MarkDescField);
                        dataSource.Columns.Remove(ms.MarkDisplayField);

                        return true;
                    }
                }
            }
            return false;
        }

    #endregion

        #region Other

        /// <summary>
        /// 绘制背景
        /// </summary>
        private void paintBackGround(Graphics g, ChartPanel cp)
        {
            // The panel is drawn from x = 1 with width minus 2, so the border stays inside the
            // control. Rect.X is not used.
            float x = 1.0f;
            float y = cp.Rect.Y;
            float w = cp.Rect.Width - 2;
            float h = cp.Rect.Height;
            // Width and height are kept at least 1, so a collapsed panel still gets a valid
            // rectangle.
            if (w < 1.0f) {
                w = 1.0f;
            } 
            if (h < 1.0f) {
                h = 1.0f;
            } 

            // The fill comes first so that the border drawn next is not covered by it.
            g.FillRectangle(cp.BgBrush, x, y,w, h);
            g.DrawRectangle(cp.PanelBorder_Pen, x, y, w, h); 
        }

        #endregion
    }

}
