// Stand-in for the chart elements of the MS Chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono leaves unimplemented. Written from its callers in 018 (StrategyMonitor PlotChart,
// PlotSubChart, LuaFrameWork SMGui/Common/NewChart) and 024 (StrategyStudio PlotChart, PlotSubChart):
// only the types and members they use. Areas, series, legends and titles are kept in collections that
// are read by index and by name; series keep their points, which Chart.cs draws plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the element side of the chart control: enums, elements and the collections that
    /// hold them. Each collection finds an element by name, and gives an element added without a
    /// name the prefix plus the first free number, counting up from Count + 1. A
    /// ChartAreaCollection hands each inserted area its chart. That link lets the area collect the
    /// enabled series drawn in it, and lets its axes work out their range from those series'
    /// points. DataBindXY fills a series' points from parallel sequences of X and Y values. Several
    /// enums here list fewer members than the library's.
    /// </summary>
    public enum SeriesChartType { Point, Line, Spline, StepLine, Column, Area }

    public enum GradientStyle { None, TopBottom }

    public enum DateTimeIntervalType { Auto }

    public enum ChartValueType { Auto, String }

    public enum ChartImageFormat { Jpeg, Png, Bmp, Gif, Emf }

    // The layout readers (NewChart) parse these by name from their XML; no shipped layout names a member.
    public enum ChartDashStyle { }

    /// <summary>
    /// Unlike the library's enums of the same names, this one and the three after it have no
    /// members, so parsing any name into them throws ArgumentException.
    /// </summary>
    public enum ChartHatchStyle { }

    public enum ChartColorPalette { }

    public enum TickMarkStyle { }

    public enum LightStyle { }

    public enum CalloutStyle { }

    /// <summary>An element that a collection finds by its name.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }
    }

    /// <summary>Elements by index and by name; one added without a name gets the next free prefix + number.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly string prefix;

        internal ChartNamedElementCollection(string prefix)
        {
            this.prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                {
                    throw new ArgumentException("No chart element is named '" + name + "'.");
                }
                return item;
            }
        }

        internal T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = Count + 1;
                while (FindByName(prefix + n) != null)
                {
                    n++;
                }
                item.Name = prefix + n;
            }
            base.InsertItem(index, item);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        private readonly Chart chart;

        internal ChartAreaCollection(Chart chart) : base("ChartArea")
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection() : base("Series") { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection() : base("Legend") { }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection() : base("Title") { }
    }

    /// <summary>Place of an element in percent of the chart; Auto lets the chart lay it out.</summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis { area = this, isX = true };
            AxisY = new Axis { area = this };
            AxisX2 = new Axis { area = this, isX = true };
            AxisY2 = new Axis { area = this };
        }

        internal Chart chart;

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        public Axis AxisX2 { get; }

        public Axis AxisY2 { get; }

        public Cursor CursorX { get; } = new Cursor();

        public Cursor CursorY { get; } = new Cursor();

        public ElementPosition Position { get; } = new ElementPosition();

        public Color BackColor { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public Color BorderColor { get; set; }

        /// <summary>The enabled series drawn in this area: those naming it, and those naming none when it is the first.</summary>
        internal List<Series> SeriesOf()
        {
            List<Series> list = new List<Series>();
            if (chart == null)
            {
                return list;
            }
            foreach (Series series in chart.Series)
            {
                string name = string.IsNullOrEmpty(series.ChartArea) && chart.ChartAreas.Count > 0 ? chart.ChartAreas[0].Name : series.ChartArea;
                if (series.Enabled && name == Name)
                {
                    list.Add(series);
                }
            }
            return list;
        }
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }

        public bool IsUserSelectionEnabled { get; set; }

        public Color LineColor { get; set; }

        public Color SelectionColor { get; set; }

        public double SelectionStart { get; set; } = double.NaN;

        public double SelectionEnd { get; set; } = double.NaN;
    }

    public class LabelStyle
    {
        public Font Font { get; set; }

        public Color ForeColor { get; set; }
    }

    public class Grid
    {
        public double Interval { get; set; }

        public double IntervalOffset { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public Color LineColor { get; set; }

        public ChartDashStyle LineDashStyle { get; set; }

        public int LineWidth { get; set; } = 1;
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; }

        public float Size { get; set; } = 1;
    }

    /// <summary>An axis of an area; Minimum and Maximum are NaN until set, and then the points' range is used.</summary>
    public class Axis
    {
        internal ChartArea area;
        internal bool isX;

        public Axis()
        {
            ScaleView = new AxisScaleView { axis = this };
        }

        public string Name { get; set; }

        public string Title { get; set; } = string.Empty;

        public Font TitleFont { get; set; }

        public Color TitleForeColor { get; set; }

        public Color LineColor { get; set; }

        public ChartDashStyle LineDashStyle { get; set; }

        public int LineWidth { get; set; } = 1;

        public LabelStyle LabelStyle { get; set; } = new LabelStyle();

        public Grid MajorGrid { get; set; } = new Grid();

        public Grid MinorGrid { get; set; } = new Grid();

        public TickMark MajorTickMark { get; set; } = new TickMark();

        public double Interval { get; set; }

        public double Minimum { get; set; } = double.NaN;

        public double Maximum { get; set; } = double.NaN;

        public bool IsMarginVisible { get; set; }

        public AxisScaleView ScaleView { get; }

        /// <summary>The shown range: the set bounds, else the min/max of the area's points (NaN without points).</summary>
        internal void Range(out double min, out double max)
        {
            double lo = double.NaN, hi = double.NaN;
            if (area != null)
            {
                foreach (Series series in area.SeriesOf())
                {
                    foreach (DataPoint point in series.Points)
                    {
                        foreach (double v in isX ? new[] { point.XValue } : point.YValues)
                        {
                            if (double.IsNaN(v)) continue;
                            lo = double.IsNaN(lo) || v < lo ? v : lo;
                            hi = double.IsNaN(hi) || v > hi ? v : hi;
                        }
                    }
                }
            }
            min = double.IsNaN(Minimum) ? lo : Minimum;
            max = double.IsNaN(Maximum) ? hi : Maximum;
        }
    }

    public class AxisScaleView
    {
        internal Axis axis;

        /// <summary>
        /// Size is only stored here: ViewMinimum and ViewMaximum below ignore it and give the
        /// axis's whole range. In the library, a set Size narrows the view to that width.
        /// </summary>
        public double Size { get; set; } = double.NaN;

        /// <summary>
        /// Computed from the points on every read and not from a zoom state. For example, with
        /// Minimum unset and Y values 3, NaN and 7, ViewMinimum is 3 and ViewMaximum is 7.
        /// </summary>
        public double ViewMinimum
        {
            get { double min, max; axis.Range(out min, out max); return min; }
        }

        public double ViewMaximum
        {
            get { double min, max; axis.Range(out min, out max); return max; }
        }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }

        public int Inclination { get; set; }

        public bool IsClustered { get; set; }

        public bool IsRightAngleAxes { get; set; }

        public LightStyle LightStyle { get; set; }

        public int Perspective { get; set; }

        public int PointDepth { get; set; }

        public int PointGapDepth { get; set; }

        public int Rotation { get; set; }

        public int WallWidth { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public bool IsDockedInsideChartArea { get; set; }

        public string DockedToChartArea { get; set; }

        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class Title : ChartNamedElement
    {
        public Title()
        {
        }

        public Title(string text)
        {
            Text = text;
        }

        public string Text { get; set; } = string.Empty;

        public bool Visible { get; set; } = true;

        public Font Font { get; set; }

        public Color ForeColor { get; set; } = Color.Black;

        public Color BackColor { get; set; }

        public Color BackSecondaryColor { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public ChartHatchStyle BackHatchStyle { get; set; }

        public Color BorderColor { get; set; }

        public ChartDashStyle BorderDashStyle { get; set; }

        public int BorderWidth { get; set; } = 1;

        public Color ShadowColor { get; set; }

        public int ShadowOffset { get; set; }

        public ElementPosition Position { get; } = new ElementPosition();

        public string DockedToChartArea { get; set; }

        public bool IsDockedInsideChartArea { get; set; }
    }

    /// <summary>
    /// Empty here, whereas the library's Annotation base class carries position, anchoring and
    /// appearance members.
    /// </summary>
    public abstract class Annotation
    {
    }

    public class CalloutAnnotation : Annotation
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public CalloutStyle CalloutStyle { get; set; }
    }

    /// <summary>A point: X and its Y values; a text X is kept as the label, placed at its position (1, 2, ...).</summary>
    public class DataPoint
    {
        public double XValue { get; set; }

        public double[] YValues { get; set; } = new double[1];

        public string AxisLabel { get; set; } = string.Empty;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>Replaces the points by one a value of xValue, with the Y values taken from each yValues at the same place.</summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            List<object> xs = new List<object>();
            foreach (object x in xValue)
            {
                xs.Add(x);
            }
            List<List<object>> ys = new List<List<object>>();
            foreach (IEnumerable y in yValues)
            {
                List<object> list = new List<object>();
                foreach (object v in y)
                {
                    list.Add(v);
                }
                ys.Add(list);
            }
            for (int i = 0; i < xs.Count; i++)
            {
                DataPoint point = new DataPoint { YValues = new double[ys.Count] };
                object x = xs[i];
                if (x is DateTime)
                {
                    point.XValue = ((DateTime)x).ToOADate();
                }
                else if (x is string)
                {
                    point.XValue = i + 1;
                    point.AxisLabel = (string)x;
                }
                else
                {
                    point.XValue = Convert.ToDouble(x);
                }
                for (int j = 0; j < ys.Count; j++)
                {
                    point.YValues[j] = i < ys[j].Count ? Convert.ToDouble(ys[j][i]) : double.NaN;
                }
                Add(point);
            }
        }
    }

    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public DataPointCollection Points { get; } = new DataPointCollection();

        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;

        public string ChartArea { get; set; } = string.Empty;

        public string Legend { get; set; } = string.Empty;

        public Color Color { get; set; }

        public int BorderWidth { get; set; } = 1;

        public Color BorderColor { get; set; }

        public ChartDashStyle BorderDashStyle { get; set; }

        public Color BackSecondaryColor { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public ChartHatchStyle BackHatchStyle { get; set; }

        public Color ShadowColor { get; set; }

        public int ShadowOffset { get; set; }

        public ChartColorPalette Palette { get; set; }

        public ChartValueType XValueType { get; set; }

        public ChartValueType YValueType { get; set; }

        public string XValueMember { get; set; }

        public string YValueMembers { get; set; }

        public bool Enabled { get; set; } = true;

        public string Label { get; set; }

        public Color LabelBackColor { get; set; }

        public Color LabelBorderColor { get; set; }

        public ChartDashStyle LabelBorderDashStyle { get; set; }

        public int LabelBorderWidth { get; set; }

        public Color LabelForeColor { get; set; }

        public Font Font { get; set; }

        /// <summary>Custom properties by name.</summary>
        public string this[string name]
        {
            get { string value; return customProperties.TryGetValue(name, out value) ? value : null; }
            set { customProperties[name] = value; }
        }
    }
}
