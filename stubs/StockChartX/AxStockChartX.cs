// Stand-in for the StockChartX ActiveX chart control (AxSTOCKCHARTXLib.AxStockChartX), which
// cannot run here. Built into AxInterop.STOCKCHARTXLib with 002's event multicaster, through which
// it raises its events. Written from its callers in 018 (CustomStockChart, WorkSpacePanel): only
// the members they use. It keeps panels, series and their values by record (1-based, each record
// a Julian date), computes the indicator sub-series (Indicators.cs), answers the geometry calls
// and draws plainly: lines, volume bars, candles of the "<code>.open/.high/.low/.close" series.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    /// <summary>
    /// Unlike the AxHost wrapper that the ActiveX import tool generates, this class derives from
    /// Control. The generated wrapper throws InvalidActiveXStateException from its properties and
    /// methods until the ActiveX control is created. Here every member works right after
    /// construction, and OnPaint draws the chart in managed code.
    /// </summary>
    public class AxStockChartX : Control, ISupportInitialize
    {
        /// <summary>The value of a record that has none.</summary>
        public const double NullValue = -987654321d;

        private const int CalendarHeight = 20;
        private static readonly string[] CandleParts = { ".open", ".high", ".low", ".close" };

        private class Series
        {
            public string Name;
            public SeriesType Type;
            public int Panel;
            public List<double> Values = new List<double>();
            public Color Color = Color.White;
            public int Weight = 1;
            public Color UpColor = Color.Red;
            public Color DownColor = Color.Lime;
            public bool HasUpDownColors;
            public Indicator? Indicator;
            public string Source = "";
            public int[] Props = new int[5];
            public Series Owner;
            public int Output;
        }

        private class Panel
        {
            public int Y1 = -1;
            public double? FixedMax, FixedMin;
            public string Title = "", TitleColors = "";
            public double Tick;
            public int Precision = 2;
            public int YGridNumber = 4;
        }

        private readonly AxStockChartXEventMulticaster m_Events;
        private readonly List<double> m_Dates = new List<double>();
        private readonly Dictionary<string, Series> m_Series = new Dictionary<string, Series>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Panel> m_Panels = new List<Panel>();
        private readonly Dictionary<Series, double[][]> m_Computed = new Dictionary<Series, double[][]>();
        private int m_First, m_Last;
        private int m_MaxDisplayRecords = 100;
        private int m_ScaleWidth = 50;
        private Point? m_Cross;
        private Color m_CrossColor = Color.Gray;
        private Color m_XTextColor = Color.Silver, m_YTextColor = Color.Silver;

        public event EventHandler OnLButtonDown;
        public event EventHandler OnLButtonUp;
        public event EventHandler OnRButtonUp;
        public event EventHandler DoubleClickEvent;
        public event EventHandler Scroll;
        public event EventHandler ShowDialog;
        public event EventHandler HideDialog;
        public event EventHandler DialogCancel;
        public event _DStockChartXEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DStockChartXEvents_MouseWheelEventHandler MouseWheelEvent;
        public event _DStockChartXEvents_ItemRightClickEventHandler ItemRightClick;
        public event _DStockChartXEvents_UserDrawingCompleteEventHandler UserDrawingComplete;

        public AxStockChartX()
        {
            m_Events = new AxStockChartXEventMulticaster(this);
            ChartBackColor = Color.Black;
            ChartForeColor = Color.Silver;
            Gridcolor = Color.FromArgb(60, Color.Gray);
            UpColor = Color.Red;
            DownColor = Color.Lime;
            YGrid = true;
            CrossHairs = false;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
        }

        /// <summary>The designer's saved state; this chart keeps none, so null is fine.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public Color ChartBackColor { get; set; }
        public Color ChartForeColor { get; set; }
        public Color Gridcolor { get; set; }
        public Color UpColor { get; set; }
        public Color DownColor { get; set; }
        public bool XGrid { get; set; }
        public bool YGrid { get; set; }
        public bool CrossHairs { get; set; }
        public bool DisplayTitles { get; set; }
        public bool DisplayTitleBorder { get; set; }
        public bool ThreeDStyle { get; set; }
        public int BarWidth { get; set; }

        /// <summary>Where the value scale stands: 1 or 2 on the left, otherwise on the right.</summary>
        public int Alignment { get; set; }

        /// <summary>Empty pixels kept right of the last record.</summary>
        public int RightDrawingSpacePixels { get; set; }

        /// <summary>The panel the mouse was last over.</summary>
        public int CurrentPanel { get; set; }

        /// <summary>The drawing tool being drawn with; 0 when none.</summary>
        public int SelectedType { get; set; }

        public int RecordCount
        {
            get { return m_Dates.Count; }
        }

        public int MaxDisplayRecords
        {
            get { return m_MaxDisplayRecords; }
            set { m_MaxDisplayRecords = Math.Max(1, value); }
        }

        /// <summary>Until set, the view shows the newest MaxDisplayRecords records.</summary>
        public int LastVisibleRecord
        {
            get { return m_Last > 0 ? Math.Min(m_Last, RecordCount) : RecordCount; }
            set { m_Last = Math.Max(0, value); }
        }

        public int FirstVisibleRecord
        {
            get
            {
                int first = m_First > 0 ? m_First : LastVisibleRecord - MaxDisplayRecords + 1;
                return Math.Max(1, Math.Min(first, Math.Max(1, LastVisibleRecord)));
            }
            // A record after the last one is not taken (the view keeps its first record).
            set { if (value <= RecordCount) m_First = Math.Max(0, value); }
        }

        private bool ScaleOnLeft
        {
            get { return Alignment == 1 || Alignment == 2; }
        }

        private int WorkspaceLeft
        {
            get { return ScaleOnLeft ? m_ScaleWidth : 0; }
        }

        /// <summary>The x pixel where the records end, left of the right scale and space.</summary>
        public int WorkspaceRight
        {
            get { return Width - (ScaleOnLeft ? 0 : m_ScaleWidth) - RightDrawingSpacePixels; }
        }

        private double Spacing
        {
            get { return (double)Math.Max(1, WorkspaceRight - WorkspaceLeft) / Math.Max(1, LastVisibleRecord - FirstVisibleRecord + 1); }
        }

        public int AddChartPanel()
        {
            m_Panels.Add(new Panel());
            return m_Panels.Count - 1;
        }

        private Panel PanelAt(int panel)
        {
            while (m_Panels.Count <= panel)
            {
                m_Panels.Add(new Panel());
            }
            return m_Panels[Math.Max(0, panel)];
        }

        public void AddSeries(string name, SeriesType type, int panel)
        {
            PanelAt(panel);
            Series series = new Series { Name = name, Type = type, Panel = panel };
            series.Values.AddRange(Enumerable.Repeat(NullValue, m_Dates.Count));
            m_Series[name] = series;
            Invalidate();
        }

        /// <summary>
        /// Adds an indicator and the sub-series it produces (name plus " Signal", " %K", " TOP" ...).
        /// Its source symbol and periods follow with set_IndPropStr(name, 1, ...) and set_IndPropInt.
        /// </summary>
        public void AddIndicatorSeries(Indicator indicator, string name, int panel, bool userParams)
        {
            PanelAt(panel);
            Series owner = null;
            string[] outputs = Indicators.Outputs(indicator);
            for (int i = 0; i < outputs.Length; i++)
            {
                Series series = new Series { Name = name + outputs[i], Type = SeriesType.stLineChart, Panel = panel, Output = i };
                owner = owner ?? series;
                series.Owner = owner;
                m_Series[series.Name] = series;
            }
            owner.Indicator = indicator;
            m_Computed.Clear();
            Invalidate();
        }

        public void set_IndPropStr(string name, int property, string value)
        {
            Series series = Find(name);
            if (series != null && property == 1)
            {
                series.Source = value ?? "";
                m_Computed.Clear();
            }
        }

        public void set_IndPropInt(string name, int property, short value)
        {
            Series series = Find(name);
            if (series != null && property >= 0 && property < series.Props.Length)
            {
                series.Props[property] = value;
                m_Computed.Clear();
            }
        }

        /// <summary>Removes the series, and with an indicator all the sub-series it made.</summary>
        public void RemoveSeries(string name)
        {
            Series series = Find(name);
            if (series == null)
            {
                return;
            }
            foreach (Series s in m_Series.Values.Where(s => s == series || s.Owner == series).ToList())
            {
                m_Series.Remove(s.Name);
            }
            m_Computed.Clear();
            Invalidate();
        }

        /// <summary>Removes every series, and with them their panels and records.</summary>
        public void RemoveAllSeries()
        {
            m_Series.Clear();
            m_Panels.Clear();
            m_Dates.Clear();
            m_Computed.Clear();
            m_First = m_Last = 0;
            Invalidate();
        }

        /// <summary>Empties the series; once no series holds a value, the records go too.</summary>
        public void ClearValues(string name)
        {
            Series series = Find(name);
            if (series == null)
            {
                return;
            }
            for (int i = 0; i < series.Values.Count; i++)
            {
                series.Values[i] = NullValue;
            }
            if (m_Series.Values.All(s => s.Values.All(v => v == NullValue)))
            {
                m_Dates.Clear();
                foreach (Series s in m_Series.Values)
                {
                    s.Values.Clear();
                }
                m_First = m_Last = 0;
            }
            m_Computed.Clear();
        }

        /// <summary>
        /// Sets the series' value at the record of jdate, adding the record in date order when it
        /// is new. The feed in 018 that calls this is missing from the repository.
        /// </summary>
        public void AppendValue(string name, double jdate, double value)
        {
            Series series = Find(name);
            if (series == null)
            {
                return;
            }
            int index = m_Dates.BinarySearch(jdate);
            if (index < 0)
            {
                index = ~index;
                m_Dates.Insert(index, jdate);
                foreach (Series s in m_Series.Values.Where(s => s.Indicator == null && s.Owner == null))
                {
                    s.Values.Insert(index, NullValue);
                }
            }
            series.Values[index] = value;
            m_Computed.Clear();
        }

        /// <summary>The value of a 1-based record, NullValue when there is none.</summary>
        public double GetValue(string name, int record)
        {
            double[] values = ValuesOf(Find(name));
            return values == null || record < 1 || record > values.Length || double.IsNaN(values[record - 1]) ? NullValue : values[record - 1];
        }

        public double GetValueByJDate(string name, double jdate)
        {
            int index = m_Dates.BinarySearch(jdate);
            return index < 0 ? NullValue : GetValue(name, index + 1);
        }

        public double GetJDate(string name, int record)
        {
            return record < 1 || record > m_Dates.Count ? NullValue : m_Dates[record - 1];
        }

        /// <summary>Julian day number with the time of day as its fraction.</summary>
        public double ToJulianDate(int year, int month, int day, int hour, int minute, int second)
        {
            return new DateTime(year, month, day, hour, minute, second).ToOADate() + 2415018.5;
        }

        private static DateTime FromJulianDate(double jdate)
        {
            return DateTime.FromOADate(jdate - 2415018.5);
        }

        public double GetVisibleMaxValue(string name)
        {
            double[] visible = Visible(Find(name));
            return visible.Length == 0 ? NullValue : visible.Max();
        }

        public double GetVisibleMinValue(string name)
        {
            double[] visible = Visible(Find(name));
            return visible.Length == 0 ? NullValue : visible.Min();
        }

        public void set_SeriesColor(string name, int oleColor)
        {
            Series series = Find(name);
            if (series != null)
            {
                series.Color = ColorTranslator.FromOle(oleColor);
            }
        }

        public void set_SeriesWeight(string name, int weight)
        {
            Series series = Find(name);
            if (series != null)
            {
                series.Weight = Math.Max(1, weight);
            }
        }

        /// <summary>Bars of the series draw in up above zero and down below it.</summary>
        public void SetSeriesUpDownColors(string name, uint upColor, uint downColor)
        {
            Series series = Find(name);
            if (series != null)
            {
                series.UpColor = ColorTranslator.FromOle((int)upColor);
                series.DownColor = ColorTranslator.FromOle((int)downColor);
                series.HasUpDownColors = true;
            }
        }

        /// <summary>Removes a drawn object; this chart keeps series only, so only a series goes.</summary>
        public void RemoveObject(ObjectType objectType, string name)
        {
            RemoveSeries(name);
        }

        public int GetXPixel(int record)
        {
            return (int)(WorkspaceLeft + (record - FirstVisibleRecord + 0.5) * Spacing);
        }

        private int RecordAt(int x)
        {
            return FirstVisibleRecord + (int)Math.Floor((x - WorkspaceLeft) / Spacing);
        }

        public int GetYPixel(int panel, double value)
        {
            Rectangle area = PanelArea(panel);
            double max, min;
            Scale(panel, out max, out min);
            return (int)(area.Bottom - (value - min) / (max - min) * area.Height);
        }

        /// <summary>The value at pixel y of the current panel.</summary>
        public double GetYValueByPixel(int y)
        {
            Rectangle area = PanelArea(CurrentPanel);
            double max, min;
            Scale(CurrentPanel, out max, out min);
            return min + (area.Bottom - y) * (max - min) / Math.Max(1, area.Height);
        }

        public void SetYScale(int panel, double max, double min)
        {
            Panel p = PanelAt(panel);
            p.FixedMax = max;
            p.FixedMin = min;
        }

        /// <summary>The top pixel of the panel; the panel reaches down to the next one.</summary>
        public void set_PanelY1(int panel, int y)
        {
            PanelAt(panel).Y1 = y;
        }

        public void SetPanelTitle(int panel, string title, string colors)
        {
            Panel p = PanelAt(panel);
            p.Title = title ?? "";
            p.TitleColors = colors ?? "";
        }

        /// <summary>The panel's font as a LOGFONT; the titles here keep the control's font.</summary>
        public void SetPanelFont(int panel, byte[] logFont)
        {
        }

        public void SetPanelTick(int panel, double tick)
        {
            PanelAt(panel).Tick = tick;
        }

        public void SetPanelYGridNumber(int panel, int number)
        {
            PanelAt(panel).YGridNumber = Math.Max(1, number);
        }

        public void SetPanelYScalePrecision(int panel, short digits)
        {
            PanelAt(panel).Precision = Math.Max((short)0, digits);
        }

        public short CalendarDateFormat { get; private set; }

        /// <summary>0 shows times of day under the records, any other value dates.</summary>
        public void SetCalendarPanelDateFormat(short format)
        {
            CalendarDateFormat = format;
        }

        public void SetCalendarPanelFont(byte[] logFont)
        {
        }

        /// <summary>rightMargin is the width of the value scale.</summary>
        public void SetChartMargin(int rightMargin, int bottomMargin)
        {
            m_ScaleWidth = Math.Max(0, rightMargin);
        }

        public void SetXYTextColor(int xOleColor, int yOleColor)
        {
            m_XTextColor = ColorTranslator.FromOle(xOleColor);
            m_YTextColor = ColorTranslator.FromOle(yOleColor);
        }

        public void SetCrossHairsColor(int lineOleColor, int tipTextOleColor, int tipOleColor, byte[] tipFont)
        {
            m_CrossColor = ColorTranslator.FromOle(lineOleColor);
        }

        /// <summary>Puts the cross-hairs at x pixels right of the first visible record and at pixel y.</summary>
        public void OffsetShowDrawCrossHairs(int x, int y)
        {
            m_Cross = new Point(x + GetXPixel(FirstVisibleRecord) - WorkspaceLeft, y);
            Invalidate();
        }

        /// <summary>redraw 1 draws the chart again now; 0 leaves it to a later call.</summary>
        public void SetContrlUpdate(int enable, int redraw)
        {
            if (redraw != 0)
            {
                Invalidate();
            }
        }

        public void ScrollLeft(int records)
        {
            MoveView(-records);
        }

        public void ScrollRight(int records)
        {
            MoveView(records);
        }

        private void MoveView(int records)
        {
            int first = FirstVisibleRecord, last = LastVisibleRecord;
            int shift = Math.Max(1 - first, Math.Min(records, RecordCount - last));
            m_First = first + shift;
            m_Last = last + shift;
            Invalidate();
            m_Events.Scroll();
        }

        /// <summary>Shows records fewer, keeping the last visible one.</summary>
        public void ZoomIn(int records)
        {
            int last = LastVisibleRecord;
            m_Last = last;
            m_First = Math.Min(last, FirstVisibleRecord + Math.Max(0, records));
            Invalidate();
        }

        private Series Find(string name)
        {
            Series series;
            return name != null && m_Series.TryGetValue(name, out series) ? series : null;
        }

        /// <summary>The series' values by record, NaN where there is none; indicators computed.</summary>
        private double[] ValuesOf(Series series)
        {
            if (series == null)
            {
                return null;
            }
            if (series.Owner == null)
            {
                return series.Values.Select(v => v == NullValue ? double.NaN : v).ToArray();
            }
            double[][] outputs;
            if (!m_Computed.TryGetValue(series.Owner, out outputs))
            {
                string code = series.Owner.Source;
                if (code.EndsWith(".close", StringComparison.OrdinalIgnoreCase))
                {
                    code = code.Substring(0, code.Length - 6);
                }
                double[] close = ValuesOf(Find(code + ".close")) ?? ValuesOf(Find(code)) ?? new double[m_Dates.Count];
                double[] high = ValuesOf(Find(code + ".high")) ?? close;
                double[] low = ValuesOf(Find(code + ".low")) ?? close;
                outputs = Indicators.Compute(series.Owner.Indicator.Value, series.Owner.Props, high, low, close);
                m_Computed[series.Owner] = outputs;
            }
            return outputs[series.Output];
        }

        private double[] Visible(Series series)
        {
            double[] values = ValuesOf(series);
            if (values == null || values.Length == 0)
            {
                return new double[0];
            }
            int first = FirstVisibleRecord - 1, last = Math.Min(values.Length, LastVisibleRecord);
            return values.Skip(first).Take(Math.Max(0, last - first)).Where(v => !double.IsNaN(v)).ToArray();
        }

        private Rectangle PanelArea(int panel)
        {
            int count = Math.Max(1, m_Panels.Count);
            int height = Math.Max(1, Height - CalendarHeight);
            panel = Math.Max(0, Math.Min(panel, count - 1));
            int top = PanelTop(panel, count, height);
            int bottom = panel + 1 < count ? PanelTop(panel + 1, count, height) : height;
            return new Rectangle(WorkspaceLeft, top, Math.Max(1, WorkspaceRight - WorkspaceLeft), Math.Max(1, bottom - top));
        }

        private int PanelTop(int panel, int count, int height)
        {
            if (panel < m_Panels.Count && m_Panels[panel].Y1 >= 0)
            {
                return m_Panels[panel].Y1;
            }
            return panel == 0 ? 0 : height * panel / count;
        }

        private void Scale(int panel, out double max, out double min)
        {
            Panel p = PanelAt(panel);
            if (p.FixedMax.HasValue && p.FixedMin.HasValue && p.FixedMax.Value > p.FixedMin.Value)
            {
                max = p.FixedMax.Value;
                min = p.FixedMin.Value;
                return;
            }
            double[] all = m_Series.Values.Where(s => s.Panel == panel).SelectMany(Visible).ToArray();
            max = all.Length == 0 ? 1 : all.Max();
            min = all.Length == 0 ? 0 : all.Min();
            if (m_Series.Values.Any(s => s.Panel == panel && s.Type == SeriesType.stVolumeChart))
            {
                min = Math.Min(min, 0);
            }
            if (max <= min)
            {
                max = min + 1;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(ChartBackColor);
            int first = FirstVisibleRecord, last = LastVisibleRecord;
            for (int panel = 0; panel < m_Panels.Count; panel++)
            {
                Rectangle area = PanelArea(panel);
                if (area.Height < Font.Height)
                {
                    continue;   // a panel lower than its scale's text (one the next panel starts on) shows nothing
                }
                DrawScale(g, panel, area);
                foreach (Series series in m_Series.Values.Where(s => s.Panel == panel))
                {
                    if (series.Type == SeriesType.stCandleChart)
                    {
                        if (series.Name.EndsWith(".close", StringComparison.OrdinalIgnoreCase))
                        {
                            DrawCandles(g, panel, series.Name.Substring(0, series.Name.Length - 6), first, last);
                        }
                    }
                    else if (series.Type == SeriesType.stVolumeChart || series.HasUpDownColors)
                    {
                        DrawBars(g, panel, series, first, last);
                    }
                    else
                    {
                        DrawLine(g, panel, series, first, last);
                    }
                }
                DrawTitle(g, m_Panels[panel], area);
            }
            DrawCalendar(g, first, last);
            if (CrossHairs && m_Cross.HasValue)
            {
                using (Pen pen = new Pen(m_CrossColor))
                {
                    g.DrawLine(pen, m_Cross.Value.X, 0, m_Cross.Value.X, Height - CalendarHeight);
                    g.DrawLine(pen, 0, m_Cross.Value.Y, Width, m_Cross.Value.Y);
                }
            }
        }

        private void DrawScale(Graphics g, int panel, Rectangle area)
        {
            Panel p = m_Panels[panel];
            double max, min;
            Scale(panel, out max, out min);
            int x = ScaleOnLeft ? 2 : WorkspaceRight + RightDrawingSpacePixels + 2;
            using (Pen grid = new Pen(Gridcolor))
            using (Brush text = new SolidBrush(m_YTextColor))
            {
                g.DrawLine(grid, area.Left, area.Bottom - 1, Width, area.Bottom - 1);
                for (int i = 0; i <= p.YGridNumber; i++)
                {
                    double value = min + (max - min) * i / p.YGridNumber;
                    int y = GetYPixel(panel, value);
                    if (YGrid)
                    {
                        g.DrawLine(grid, area.Left, y, area.Right, y);
                    }
                    g.DrawString(value.ToString("F" + p.Precision, CultureInfo.InvariantCulture), Font, text, x, Math.Max(area.Top, Math.Min(area.Bottom - Font.Height, y - Font.Height / 2)));
                }
            }
        }

        private void DrawLine(Graphics g, int panel, Series series, int first, int last)
        {
            double[] values = ValuesOf(series);
            List<Point> points = new List<Point>();
            using (Pen pen = new Pen(series.Color, series.Weight))
            {
                for (int r = first; r <= last + 1; r++)
                {
                    if (r <= last && r <= values.Length && !double.IsNaN(values[r - 1]))
                    {
                        points.Add(new Point(GetXPixel(r), GetYPixel(panel, values[r - 1])));
                    }
                    else if (points.Count > 0)
                    {
                        if (points.Count > 1)
                        {
                            g.DrawLines(pen, points.ToArray());
                        }
                        points.Clear();
                    }
                }
            }
        }

        private void DrawBars(Graphics g, int panel, Series series, int first, int last)
        {
            double[] values = ValuesOf(series);
            int half = Math.Max(1, (int)(Spacing * 0.35));
            double max, min;
            Scale(panel, out max, out min);
            int zero = GetYPixel(panel, min <= 0 && max >= 0 ? 0 : min);
            for (int r = first; r <= last && r <= values.Length; r++)
            {
                double v = values[r - 1];
                if (double.IsNaN(v))
                {
                    continue;
                }
                int x = GetXPixel(r), y = GetYPixel(panel, v);
                Color color = series.HasUpDownColors ? (v >= 0 ? series.UpColor : series.DownColor) : series.Color;
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, x - half, Math.Min(y, zero), half * 2, Math.Max(1, Math.Abs(zero - y)));
                }
            }
        }

        private void DrawCandles(Graphics g, int panel, string code, int first, int last)
        {
            double[][] ohlc = CandleParts.Select(part => ValuesOf(Find(code + part))).ToArray();
            if (ohlc.Any(v => v == null))
            {
                return;
            }
            int half = Math.Max(1, (int)(Spacing * 0.35));
            for (int r = first; r <= last && r <= ohlc[3].Length; r++)
            {
                double open = ohlc[0][r - 1], high = ohlc[1][r - 1], low = ohlc[2][r - 1], close = ohlc[3][r - 1];
                if (double.IsNaN(open) || double.IsNaN(high) || double.IsNaN(low) || double.IsNaN(close))
                {
                    continue;
                }
                int x = GetXPixel(r);
                int top = GetYPixel(panel, Math.Max(open, close)), bottom = GetYPixel(panel, Math.Min(open, close));
                using (Pen pen = new Pen(close >= open ? UpColor : DownColor))
                {
                    g.DrawLine(pen, x, GetYPixel(panel, high), x, GetYPixel(panel, low));
                    if (close >= open)
                    {
                        g.FillRectangle(new SolidBrush(ChartBackColor), x - half, top, half * 2, Math.Max(1, bottom - top));
                        g.DrawRectangle(pen, x - half, top, half * 2, Math.Max(1, bottom - top));
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(DownColor))
                        {
                            g.FillRectangle(brush, x - half, top, half * 2 + 1, Math.Max(1, bottom - top));
                        }
                    }
                }
            }
        }

        /// <summary>The title's parts, split at ';', each in the colour of the same place in colors.</summary>
        private void DrawTitle(Graphics g, Panel panel, Rectangle area)
        {
            string[] parts = panel.Title.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] colors = panel.TitleColors.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            float x = area.Left + 2;
            for (int i = 0; i < parts.Length; i++)
            {
                int ole;
                Color color = i < colors.Length && int.TryParse(colors[i].Trim(), out ole) ? ColorTranslator.FromOle(ole) : ChartForeColor;
                using (Brush brush = new SolidBrush(color))
                {
                    g.DrawString(parts[i] + ";", Font, brush, x, area.Top + 1);
                }
                x += g.MeasureString(parts[i] + ";", Font).Width;
            }
        }

        private void DrawCalendar(Graphics g, int first, int last)
        {
            if (last < first || m_Dates.Count == 0)
            {
                return;
            }
            int step = Math.Max(1, (int)(80 / Spacing));
            using (Pen grid = new Pen(Gridcolor))
            using (Brush text = new SolidBrush(m_XTextColor))
            {
                for (int r = first; r <= last; r += step)
                {
                    int x = GetXPixel(r);
                    if (XGrid)
                    {
                        g.DrawLine(grid, x, 0, x, Height - CalendarHeight);
                    }
                    DateTime date = FromJulianDate(m_Dates[r - 1]);
                    g.DrawString(date.ToString(CalendarDateFormat == 0 ? "HH:mm" : "yyyy-MM-dd", CultureInfo.InvariantCulture), Font, text, x, Height - CalendarHeight + 3);
                }
            }
        }

        private int PanelAtY(int y)
        {
            for (int panel = m_Panels.Count - 1; panel > 0; panel--)
            {
                if (y >= PanelArea(panel).Top)
                {
                    return panel;
                }
            }
            return 0;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CurrentPanel = PanelAtY(e.Y);
            m_Cross = e.Location;
            if (CrossHairs)
            {
                Invalidate();
            }
            m_Events.MouseMove(e.X, e.Y, RecordAt(e.X));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            CurrentPanel = PanelAtY(e.Y);
            if (e.Button == MouseButtons.Left)
            {
                m_Events.OnLButtonDown();
            }
        }

        /// <summary>A right click on a series raises ItemRightClick with its name before OnRButtonUp.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                m_Events.OnLButtonUp();
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            int record = RecordAt(e.X);
            Series hit = m_Series.Values.Where(s => s.Panel == PanelAtY(e.Y)).FirstOrDefault(s =>
            {
                double v = GetValue(s.Name, record);
                return v != NullValue && Math.Abs(GetYPixel(s.Panel, v) - e.Y) <= 5;
            });
            if (hit != null)
            {
                ObjectType type = hit.Owner != null ? ObjectType.otIndicatorSeries
                    : hit.Type == SeriesType.stCandleChart ? ObjectType.otCandleSeries
                    : hit.Type == SeriesType.stVolumeChart ? ObjectType.otVolumeSeries : ObjectType.otLineSeries;
                m_Events.ItemRightClick(type, hit.Name, e.X, e.Y);
            }
            m_Events.OnRButtonUp();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            m_Events.DoubleClick();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            m_Events.MouseWheel(0, (short)e.Delta, (short)e.X, (short)e.Y);
        }

        // Raised through 002's multicaster, as the ActiveX control's events were.
        public void RaiseOnOnLButtonDown(object sender, EventArgs e) { if (OnLButtonDown != null) OnLButtonDown(sender, e); }
        public void RaiseOnOnLButtonUp(object sender, EventArgs e) { if (OnLButtonUp != null) OnLButtonUp(sender, e); }
        public void RaiseOnOnRButtonUp(object sender, EventArgs e) { if (OnRButtonUp != null) OnRButtonUp(sender, e); }
        public void RaiseOnDoubleClickEvent(object sender, EventArgs e) { if (DoubleClickEvent != null) DoubleClickEvent(sender, e); }
        public void RaiseOnScroll(object sender, EventArgs e) { if (Scroll != null) Scroll(sender, e); }
        public void RaiseOnShowDialog(object sender, EventArgs e) { if (ShowDialog != null) ShowDialog(sender, e); }
        public void RaiseOnHideDialog(object sender, EventArgs e) { if (HideDialog != null) HideDialog(sender, e); }
        public void RaiseOnDialogCancel(object sender, EventArgs e) { if (DialogCancel != null) DialogCancel(sender, e); }
        public void RaiseOnMouseMoveEvent(object sender, _DStockChartXEvents_MouseMoveEvent e) { if (MouseMoveEvent != null) MouseMoveEvent(sender, e); }
        public void RaiseOnMouseWheelEvent(object sender, _DStockChartXEvents_MouseWheelEvent e) { if (MouseWheelEvent != null) MouseWheelEvent(sender, e); }
        public void RaiseOnItemRightClick(object sender, _DStockChartXEvents_ItemRightClickEvent e) { if (ItemRightClick != null) ItemRightClick(sender, e); }
        public void RaiseOnUserDrawingComplete(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e) { if (UserDrawingComplete != null) UserDrawingComplete(sender, e); }

        // The multicaster forwards these too; nothing in the program listens for them.
        public void RaiseOnTrendLinePenetration(object sender, _DStockChartXEvents_TrendLinePenetrationEvent e) { }
        /// <summary>
        /// Like the line above, these bodies are empty. In the generated AxHost wrapper, each
        /// RaiseOn method raises a public event of the same name. Here they drop what the
        /// multicaster forwards, and the control declares no such events.
        /// </summary>
        public void RaiseOnSelectSeries(object sender, _DStockChartXEvents_SelectSeriesEvent e) { }
        public void RaiseOnDeleteSeries(object sender, _DStockChartXEvents_DeleteSeriesEvent e) { }
        public void RaiseOnPaintEvent(object sender, _DStockChartXEvents_PaintEvent e) { }
        public void RaiseOnItemLeftClick(object sender, _DStockChartXEvents_ItemLeftClickEvent e) { }
        public void RaiseOnItemDoubleClick(object sender, _DStockChartXEvents_ItemDoubleClickEvent e) { }
        public void RaiseOnItemMouseMove(object sender, _DStockChartXEvents_ItemMouseMoveEvent e) { }
        public void RaiseOnOnError(object sender, _DStockChartXEvents_OnErrorEvent e) { }
        public void RaiseOnMouseEnterEvent(object sender, EventArgs e) { }
        public void RaiseOnMouseExit(object sender, EventArgs e) { }
        public void RaiseOnShowInfoPanel(object sender, EventArgs e) { }
        public void RaiseOnZoom(object sender, EventArgs e) { }
        public void RaiseOnEnumIndicator(object sender, _DStockChartXEvents_EnumIndicatorEvent e) { }
        public void RaiseOnEnumPriceStyle(object sender, _DStockChartXEvents_EnumPriceStyleEvent e) { }
        public void RaiseOnClickEvent(object sender, EventArgs e) { }
        public void RaiseOnOnRButtonDown(object sender, EventArgs e) { }
        public void RaiseOnOnChar(object sender, _DStockChartXEvents_OnCharEvent e) { }
        public void RaiseOnOnKeyUp(object sender, _DStockChartXEvents_OnKeyUpEvent e) { }
        public void RaiseOnOnKeyDown(object sender, _DStockChartXEvents_OnKeyDownEvent e) { }
        public void RaiseOnEnumSeriesEvent(object sender, _DStockChartXEvents_EnumSeriesEvent e) { }
        public void RaiseOnSeriesMoved(object sender, _DStockChartXEvents_SeriesMovedEvent e) { }
        public void RaiseOnCustomIndicatorNeedData(object sender, _DStockChartXEvents_CustomIndicatorNeedDataEvent e) { }
    }
}
