/*
 * Builds a chart control from script tables. One constructor takes a single key-to-value table,
 * and the other takes separate X and Y tables that may hold one or several series. Both convert
 * the data to numbers, timestamps or labels, bind it to the chart, round the axis bounds outward,
 * apply an options table and save the resulting bounds. Afterwards the side panel lets the user
 * edit the visible range, reset it, and change a chosen series' type, width, colour and name. Each
 * of those changes finds the series by the name shown in the series box. A right-click menu saves
 * the chart as an image, and callers check IsSucceed to learn whether anything was plotted.
 */
namespace StrategyStudio.Dialogs {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DesignView.CustomControls;
    using LuaInterface;

    /// <summary>
    /// Chart panel fed from script tables. It plots one or more series and keeps the plotted bounds
    /// in ChartSizeList so the range boxes and the reset button can restore them.
    /// </summary>
    public class PlotChart : BaseControl {
        /// <summary>
        /// Counts save prompts. Once it is at least 1 and a path has been chosen, Save writes
        /// straight to localFilePath without asking.
        /// </summary>
        private int Savetime;
        /// <summary>
        /// Path of the file last chosen in the save dialog. It stays empty until a file is actually
        /// chosen.
        /// </summary>
        private string localFilePath = "";
        /// <summary>
        /// Set to true only at the end of a data constructor, after points are bound and the axes
        /// are set. Every early return and every caught error leaves it false.
        /// </summary>
        public bool IsSucceed = false;
        private System.ComponentModel.IContainer components;
        private Chart chart1;
        /// <summary>
        /// Applies the range typed in the four boxes through button1_Click.
        /// </summary>
        private Button btnOK;
        private Label label6;
        private TextBox YendValue;
        private Label label7;
        private TextBox YstartValue;
        private Label label5;
        private TextBox XendValue;
        private Label label4;
        private TextBox XstartValue;
        /// <summary>
        /// The two-table constructor disables this box and groupBox1 when X and Y lengths differ,
        /// which locks the whole side panel.
        /// </summary>
        private GroupBox ChartGroupBox;
        private GroupBox groupBox1;
        private Button btnColorChanged;
        private Label label8;
        /// <summary>
        /// Holds one item per series, and each item's text equals that series' name. Every
        /// side-panel action and every option passes this text to chart1.Series[name], so the box
        /// and the series names must be kept in step.
        /// </summary>
        private ComboBox SeriesItemcomboBox;
        private Label ChartTypeLab;
        private Label YValue;
        /// <summary>
        /// Its six designer items are labels that ChangeStyle accepts.
        /// </summary>
        private ComboBox ChartTypecomboBox;
        /// <summary>
        /// One dialog instance is reused, so it opens with the colour chosen last time.
        /// </summary>
        private ColorDialog colorDialog;
        private Color loResultColor;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Set by the two-table constructor when X values are category labels. Later checks then
        /// pick the label array for the length tests and for binding.
        /// </summary>
        private bool IsStringValue = false;
        /// <summary>
        /// Set when X values are yyyyMMddHHmmss timestamps. The two flags come from different
        /// branches, so at most one of them is set.
        /// </summary>
        private bool IsTimeValue = false;
        /// <summary>
        /// Holds the designer items "1" to "5", which its handler maps to border widths.
        /// </summary>
        private ComboBox LineWidthcomboBox;
        private Button btnReset;
        /// <summary>
        /// The order is fixed at xmin, xmax, ymin, ymax, X view size, Y view size. The range button
        /// and the reset button read these by index.
        /// </summary>
        private List<double> ChartSizeList = new List<double>();
        private Button btnChangeLineName;
        private Panel pnlRight;
        /// <summary>
        /// Attached to the chart as its right-click menu. Save and Save As in it share the path and
        /// counter fields.
        /// </summary>
        private ContextMenuStrip SaveContextMenuStrip;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem SaveAsToolStripMenuItem;
        /// <summary>
        /// Both data constructors chain here first, so the designer controls, including Series1 and
        /// ChartArea1, exist before any data is bound.
        /// </summary>
        public PlotChart() {
            InitializeComponent();
        }

        /// <summary>
        /// The range boxes get the same key filter, and shortcuts are turned off so text pasted in
        /// cannot get past the filter. Line width stays disabled until a line-like chart type is
        /// picked.
        /// </summary>
        private void PlotChart_Load(object sender, EventArgs e) {
            // This replaces the 600 by 300 minimum from InitializeComponent. Load runs after a
            // data constructor has already filled the control.
            this.MinimumSize = new Size(500, 200);
            XstartValue.KeyPress += XstartValue_KeyPress;
            YendValue.KeyPress += YendValue_KeyPress;
            XendValue.KeyPress += XendValue_KeyPress;
            YstartValue.KeyPress += YstartValue_KeyPress;

            XstartValue.ShortcutsEnabled = false;
            XendValue.ShortcutsEnabled = false;
            YstartValue.ShortcutsEnabled = false;
            YendValue.ShortcutsEnabled = false;
            // Because Load runs after the constructors, this also undoes any enabling done by a
            // type option.
            LineWidthcomboBox.Enabled = false;
        }

        /// <summary>
        /// Single-table form. Keys are the X values and values are the Y values, so every key and
        /// every value must convert to a number.
        /// </summary>
        public PlotChart(LuaTable xMembers, object Options):this() {
            // An Options value that is not a table becomes null through the as cast and is treated
            // as no options.
            LuaTable parameters = null;
            if (Options != null) parameters = Options as LuaTable;
            List<double> xdata = new List<double>();
            List<double> ydata = new List<double>();
            // Both bounds start at zero rather than at the first key, so the X range found here
            // always includes zero.
            double xmx = 0.0;
            double xmn = 0.0;
            // Keys are read through ToString, so number keys and numeric string keys both convert.
            // A non-numeric key throws out of this constructor, which has no catch.
            foreach (object value in xMembers.Keys) {
                double i = Convert.ToDouble(value.ToString().Trim());
                if (i > xmx) xmx = i;
                if (i < xmn) xmn = i;
                xdata.Add(i);
            }
            // Example: keys 1 to 5 give xmn 0 and xmx 5. The span of 5 gives a step of 1, so the
            // range stays 0 to 5. Keys 3 to 47 would give 0 to 47 before rounding, and 0 to 48
            // after.
            double[] ScopeRange = { xmn, xmx };
            GetXYRange(ScopeRange);
            xmn = ScopeRange[0];
            xmx = ScopeRange[1];
            double btValue = 0.0;
            // The value stored under key 1 decides whether the data counts as numeric. If it does
            // not parse, nothing is bound and IsSucceed stays false.
            if (double.TryParse(Convert.ToString(xMembers[1]), out btValue)) {
                // Y bounds are seeded from the value under key 1, so unlike X the Y range need not
                // include zero.
                double YMax = Convert.ToDouble(xMembers[1].ToString());
                double YMin = Convert.ToDouble(xMembers[1].ToString());
                // Pairing xdata[i] with ydata[i] relies on Keys and Values enumerating the table
                // in the same order.
                foreach (object value in xMembers.Values) {
                    // Values go through ToString and Trim, so a value such as " 12 " still
                    // converts.
                    double i = Convert.ToDouble(value.ToString().Trim());
                    if (i > YMax) YMax = i;
                    if (i < YMin) YMin = i;
                    ydata.Add(i);

                }
                double[] YScopeRange = { YMin, YMax };
                // The bounds are widened outward to round steps before the options run, so an xlim
                // or ylim given in the options replaces the rounded values outright.
                GetXYRange(YScopeRange);
                YMin = YScopeRange[0];
                YMax = YScopeRange[1];
                // Both arrays have one entry per table entry, and the designer series takes them
                // as X and Y.
                chart1.Series[0].Points.DataBindXY(xdata.ToArray(), ydata.ToArray());
                // The box receives the designer series' name and selects it, so the side panel
                // acts on that series at once.
                SeriesItemcomboBox.Items.Add(chart1.Series[0].Name.ToString());
                SeriesItemcomboBox.SelectedIndex = 0;
                // The view sizes are taken right after binding, before any limits are set, so a
                // reset goes back to this first view.
                double ChartSizeX = chart1.ChartAreas[0].AxisX.ScaleView.Size;
                double ChartSizeY = chart1.ChartAreas[0].AxisY.ScaleView.Size;

                chart1.ChartAreas[0].AxisX.IsMarginVisible = true;

                if (parameters != null) {
                    Dictionary<string, string> ops = new Dictionary<string, string>();
                    Analyticparameters(parameters, ops);
                    foreach (KeyValuePair<string, string> pair in ops) {
                        if (pair.Key.ToString() == "main") {
                            // Unlike the two-table form, main, xlab and ylab keep their full text
                            // here, commas included.
                            chart1.Titles.Add(new Title(pair.Value.ToString()));
                        }
                        else if (pair.Key.ToString() == "xlab") {
                            chart1.ChartAreas[0].AxisX.Title = pair.Value.ToString();
                        }
                        else if (pair.Key.ToString() == "ylab") {
                            chart1.ChartAreas[0].AxisY.Title = pair.Value.ToString();
                        }
                        else if (pair.Key.ToString() == "type") {
                            // Only the first entry of each list option is used, because this form
                            // has a single series.
                            string[] LineType = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                              ChangeStyle(chart1.Series[0].Name, LineType[0].ToString());
                        }
                        else if (pair.Key.ToString() == "xlim") {
                            string[] xlim = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // xlim needs at least two entries. The first two become the axis
                            // minimum and maximum and replace the rounded bounds. Example: xlim =
                            // {10, 20} arrives as "10,20," and splits into "10" and "20".
                            chart1.ChartAreas[0].AxisX.Minimum = Convert.ToDouble(xlim[0].ToString());
                            chart1.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(xlim[1].ToString());
                            xmn = Convert.ToDouble(xlim[0].ToString());
                            // xmn and xmx are replaced as well, so the range boxes and the saved
                            // bounds show the xlim values.
                            xmx = Convert.ToDouble(xlim[1].ToString());

                        }
                        else if (pair.Key.ToString() == "ylim") {
                            string[] ylim = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart1.ChartAreas[0].AxisY.Minimum = Convert.ToDouble(ylim[0].ToString());
                            chart1.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(ylim[1].ToString());
                            // As with xlim, YMin and YMax follow the ylim values into the boxes
                            // and into the saved bounds.
                            YMin = Convert.ToDouble(ylim[0].ToString());
                            YMax = Convert.ToDouble(ylim[1].ToString());
                        }
                        else if (pair.Key.ToString() == "series") {
                            string[] series = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // The combo box item is renamed along with the series, because other
                            // handlers look series up by the text shown in the box.
                            chart1.Series[0].Name = series[0].ToString();
                            SeriesItemcomboBox.Items[0] = chart1.Series[0].Name;
                        }
                        else if (pair.Key.ToString() == "col") {
                            string[] col = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // A colour name outside the eight that changeColor knows leaves the
                            // series colour as it is.
                            changeColor(chart1.Series[0].Name, col[0]);
                        }
                        else if (pair.Key.ToString() == "lwd") {
                            string[] lwd = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // The width is set directly, without the 1 to 5 limit of the width
                            // box.
                            chart1.Series[0].BorderWidth = Convert.ToInt32(lwd[0].ToString());
                        }
                    }
                }

                // These bounds are saved after the options are applied, so a reset returns to the
                // xlim or ylim the script asked for, not to the data extent.
                ChartSizeList.Add(xmn);
                ChartSizeList.Add(xmx);
                ChartSizeList.Add(YMin);
                ChartSizeList.Add(YMax);
                ChartSizeList.Add(ChartSizeX);
                ChartSizeList.Add(ChartSizeY);
               
                // The range boxes receive the same four bounds that were just saved, so the boxes
                // and a later reset agree.
                if (!string.IsNullOrEmpty(xmn.ToString()) || !string.IsNullOrEmpty(xmx.ToString()) || !string.IsNullOrEmpty(YMin.ToString()) || !string.IsNullOrEmpty(YMax.ToString())) {
                    XstartValue.Text = xmn.ToString();
                    XendValue.Text = xmx.ToString();
                    YstartValue.Text = YMin.ToString();
                    YendValue.Text = YMax.ToString();
                }
                // The axes are set again here so the rounded bounds still apply when no xlim or
                // ylim option was given.
                chart1.ChartAreas[0].AxisX.Minimum = xmn;
                chart1.ChartAreas[0].AxisX.Maximum = xmx;
                chart1.ChartAreas[0].AxisY.Minimum = YMin;
                chart1.ChartAreas[0].AxisY.Maximum = YMax;
                // IsSucceed is set only when data was bound and the axes were set.
                IsSucceed = true;
            }
            else {
                // Nothing is bound, the axes keep their defaults and ChartSizeList stays empty.
                MessageBox.Show("请检查获取数据是否为数字类型");

            }
            
        }
 

        /// <summary>
        /// Two-table form. xMembers may be a flat list of numbers, a list of numeric tables (one X
        /// array per series), or strings. Strings are read first as yyyyMMddHHmmss timestamps, then
        /// as numbers, and otherwise as category labels. yMembers may be a flat list or a list of
        /// tables, one per series. Any exception is shown as a message rather than passed to the
        /// caller.
        /// </summary>
        public PlotChart(LuaTable xMembers, LuaTable yMembers, object Options):this() {
            try {
                LuaTable parameters = null;
                if (Options != null) parameters = Options as LuaTable;
                // Depending on the kind of X data, X arrays go to xstringdatas for labels, xdatas
                // for timestamps or ydatas for numbers.
                List<string[]> xstringdatas = new List<string[]>();
                List<DateTime[]> xdatas = new List<DateTime[]>();
                // Numeric X arrays are collected in ydatas and the Y arrays in ydata. The binding
                // code below depends on this, so keep the two lists as they are.
                List<double[]> ydatas = new List<double[]>();
                List<double[]> ydata = new List<double[]>();
                double xmx = 0.0;
                double xmn = 0.0;
                // The type of the value under key 1 decides the format of the whole X table. Later
                // values are converted from their text, so a mix of numbers and numeric strings
                // still works.
                if (xMembers[1] is double) {
                    List<double> xdata = new List<double>();
                    // Bounds are seeded from the first value, so unlike the single-table form the
                    // range need not include zero.
                    xmx = Convert.ToDouble(xMembers[1].ToString());
                    xmn = Convert.ToDouble(xMembers[1].ToString());
                    foreach (object value in xMembers.Values) {
                        double i = Convert.ToDouble(value.ToString().Trim());
                        if (i > xmx) xmx = i;
                        if (i < xmn) xmn = i;
                        xdata.Add(i);
                    }
                    // The flat numeric X list becomes the first and only X array.
                    ydatas.Add(xdata.ToArray());
                    double[] ScopeRange = { xmn, xmx };
                    GetXYRange(ScopeRange);
                    xmn = ScopeRange[0];
                    xmx = ScopeRange[1];
                }
                else if (xMembers[1] is LuaTable) {
                    // Each inner table adds its own max and then its own min to xdata. The overall
                    // range is taken over those pairs, which gives the extent of all X arrays
                    // together.
                    List<double> xdata = new List<double>();
                    // Inner tables are read at keys 1 to Count, so the outer table must be a
                    // sequence without gaps.
                    for (int i = 1; i < xMembers.Values.Count + 1; i++) {
                        LuaTable lt = xMembers[i] as LuaTable;
                        double XMax = Convert.ToDouble(lt[1].ToString());
                        double XMin = Convert.ToDouble(lt[1].ToString());
                        List<double> mydata = new List<double>();
                        // Each inner table is walked through Values. Only its key 1 is read
                        // directly, to seed that table's bounds.
                        foreach (object value in lt.Values) {
                            double j = Convert.ToDouble(value.ToString().Trim());
                            if (j > XMax) XMax = j;
                            if (j < XMin) XMin = j;
                            mydata.Add(j);
                        }
                        xdata.Add(XMax);
                        xdata.Add(XMin);
                        ydatas.Add(mydata.ToArray());
                    }
                    // Example: X tables {1, 5} and {3, 9} push 5, 1, 9, 3, which gives min 1 and
                    // max 9 before rounding. The span of 8 then gives 1 to 9.
                    double XMin1 = xdata[0];
                    double XMax1 = xdata[0];
                    for (int i = 0; i < xdata.Count; i++) {
                        if (xdata[i] > XMax1) {
                            XMax1 = xdata[i];
                        }
                        if (xdata[i] < XMin1) {
                            XMin1 = xdata[i];
                        }
                    }
                    xmx = XMax1;
                    xmn = XMin1;
                    double[] XScopeRange = { xmn, xmx };
                    GetXYRange(XScopeRange);
                    xmn = XScopeRange[0];
                    xmx = XScopeRange[1];
                }
                else if (xMembers[1] is string) {
                    double btValue = 0.0;
                    DateTime time1 = DateTime.Now;
                    // Only the value under key 1 is tested against the format. Every later value
                    // goes through ParseExact, so one badly formed timestamp throws and ends in
                    // the catch below.
                    if (DateTime.TryParseExact(xMembers[1].ToString(), "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out time1)) {
                        List<DateTime> mystringdate = new List<DateTime>();
                        foreach (object value in xMembers.Values) {
                            DateTime i = DateTime.ParseExact(value.ToString().Trim(), "yyyyMMddHHmmss", null);
                            mystringdate.Add(i);
                        }
                        // Only one timestamp array is kept, and every series later shares it.
                        xdatas.Add(mystringdate.ToArray());
                        // Timestamp and label X values are not rounded. Their range comes from the
                        // axis view as it is before any points are bound.
                        xmn = chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                        xmx = chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                        // IsTimeValue sends the length checks and the binding to xdatas.
                        this.IsTimeValue = true;
                    }
                    else if (double.TryParse(xMembers[1].ToString(), out btValue)) {
                        List<double> xdata = new List<double>();
                        xmx = Convert.ToDouble(xMembers[1].ToString());
                        xmn = Convert.ToDouble(xMembers[1].ToString());
                        foreach (object value in xMembers.Values) {
                            double i = Convert.ToDouble(value.ToString().Trim());
                            if (i > xmx) xmx = i;
                            if (i < xmn) xmn = i;
                            xdata.Add(i);
                        }
                        ydatas.Add(xdata.ToArray());
                        double[] ScopeRange = { xmn, xmx };
                        GetXYRange(ScopeRange);
                        xmn = ScopeRange[0];
                        xmx = ScopeRange[1];
                    }
                    else {
                        // Values that are neither timestamps nor numbers are plotted as
                        // categories, in table order.
                        List<string> mystringdata = new List<string>();
                        foreach (object value in xMembers.Values) {
                            string value1 = value.ToString().Trim();
                            mystringdata.Add(value1);
                        }
                        xstringdatas.Add(mystringdata.ToArray());
                        xmn = chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                        xmx = chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                        this.IsStringValue = true;
                    }
                }

                double ymx = 0.0;
                double ymn = 0.0;
                // Flat Y list. Its length must equal the length of whichever X array was built. On
                // a mismatch the controls are disabled and IsSucceed stays false.
                if (yMembers[1] is double) {

                    List<double> ydatasms = new List<double>();
                    ymx = Convert.ToDouble(yMembers[1].ToString());
                    ymn = Convert.ToDouble(yMembers[1].ToString());
                    foreach (object value in yMembers.Values) {
                        double i = Convert.ToDouble(value.ToString().Trim());
                        if (i > ymx) ymx = i;
                        if (i < ymn) ymn = i;
                        ydatasms.Add(i);
                    }
                    // Example: Y values from 0.12 to 0.87 give a span of 0.75 and a step of 0.02.
                    // Floor of 6 and ceiling of 43.5 then give 0.12 to 0.88.
                    double[] ScopeRanges = { ymn, ymx };
                    GetXYRange(ScopeRanges);
                    ymn = ScopeRanges[0];
                    ymx = ScopeRanges[1];
                    ydata.Add(ydatasms.ToArray());
                    if (IsStringValue) {
                        // xstringdatas[0] is the only label array, because labels come only from a
                        // flat X table.
                        if (ydatasms.Count != xstringdatas[0].Length) {
                            MessageBox.Show(
                            "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                            ChartGroupBox.Enabled = false;
                            groupBox1.Enabled = false;
                            return;
                        }
                    }
                    else if (IsTimeValue) {
                        if (ydatasms.Count != xdatas[0].Length) {
                            MessageBox.Show(
                            "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                            ChartGroupBox.Enabled = false;
                            groupBox1.Enabled = false;
                            return;
                        }
                    }
                    else {
                        if (ydatasms.Count != ydatas[0].Length) {
                            MessageBox.Show(
                            "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                            ChartGroupBox.Enabled = false;
                            groupBox1.Enabled = false;
                            return;
                        }
                    }
                    // The flat form is always drawn as a 1-pixel line, which overrides the spline
                    // and width 2 set in the designer.
                    chart1.Series[0].ChartType = SeriesChartType.Line;
                    chart1.Series[0].BorderWidth = 1;
                    if (IsStringValue) {
                        chart1.Series[0].Points.DataBindXY(xstringdatas[0], ydata[0]);
                    }
                    else if (IsTimeValue) {
                        chart1.Series[0].Points.DataBindXY(xdatas[0], ydata[0]);
                    }
                    else {
                        // Numeric X values are kept in ydatas[0], so this binds X from ydatas and
                        // Y from ydata.
                        chart1.Series[0].Points.DataBindXY(ydatas[0], ydata[0]);
                    }
                    SeriesItemcomboBox.Items.Add(chart1.Series[0].Name.ToString());
                    // Selecting the first item lets the side panel act on Series1 right away.
                    SeriesItemcomboBox.SelectedIndex = 0;
                }
                else if (yMembers[1] is LuaTable) {
                    List<double> ydata1 = new List<double>();
                    // Y tables are read at keys 1 to Count, so the outer Y table must also be a
                    // sequence without gaps.
                    for (int i = 1; i < yMembers.Values.Count + 1; i++) {
                        LuaTable lt1 = yMembers[i] as LuaTable;
                        double YMax = Convert.ToDouble(lt1[1].ToString());
                        double YMin = Convert.ToDouble(lt1[1].ToString());
                        List<double> ydatasms = new List<double>();
                        foreach (object value in lt1.Values) {
                            double j = Convert.ToDouble(value.ToString().Trim());
                            if (j > YMax) YMax = j;
                            if (j < YMin) YMin = j;
                            ydatasms.Add(j);
                        }
                        if (IsStringValue) {
                            if (ydatasms.Count != xstringdatas[0].Length) {
                                MessageBox.Show(
                                "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                ChartGroupBox.Enabled = false;
                                groupBox1.Enabled = false;
                                return;
                            }
                        }
                        else if (IsTimeValue) {
                            if (ydatasms.Count != xdatas[0].Length) {
                                MessageBox.Show(
                                "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                ChartGroupBox.Enabled = false;
                                groupBox1.Enabled = false;
                                return;
                            }
                        }
                        else {
                            // With a single X array, every Y table must match it. With several X
                            // arrays, Y table i is checked against X array i.
                            if (ydatas.Count == 1) {
                                if (ydatasms.Count != ydatas[0].Length) {
                                    MessageBox.Show(
                                    "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                    ChartGroupBox.Enabled = false;
                                    groupBox1.Enabled = false;
                                    return;
                                }
                            }
                            else if (ydatas.Count > 1) {
                                // ydatas[i - 1] is the X array in the same position, because i
                                // counts Y tables from 1.
                                if (ydatasms.Count != ydatas[i - 1].Length) {
                                    MessageBox.Show(
                                    "请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                    ChartGroupBox.Enabled = false;
                                    groupBox1.Enabled = false;
                                    return;
                                }
                            }
                        }
                        // The max and min of each table are pushed as a pair, and the overall Y
                        // range is taken over all the pairs.
                        ydata1.Add(YMax);
                        ydata1.Add(YMin);
                        ydata.Add(ydatasms.ToArray());
                    }
                    double YMin1 = ydata1[0];
                    double YMax1 = ydata1[0];
                    for (int i = 0; i < ydata1.Count; i++) {
                        if (ydata1[i] > YMax1) {
                            YMax1 = ydata1[i];
                        }
                        if (ydata1[i] < YMin1) {
                            YMin1 = ydata1[i];
                        }
                    }
                    ymx = YMax1;
                    ymn = YMin1;
                    // Example: Y tables spanning 2 to 9 and -3 to 4 push 9, 2, 4, -3, giving -3 to
                    // 9. A span of 12 gives a step of 2, so the axis runs from -4 to 10.
                    double[] YScopeRange = { ymn, ymx };
                    GetXYRange(YScopeRange);
                    ymn = YScopeRange[0];
                    ymx = YScopeRange[1];
                    // Series[0] comes from the designer and takes the first Y array. Further
                    // series are created below.
                    if (IsStringValue) {

                        chart1.Series[0].Points.DataBindXY(xstringdatas[0], ydata[0]);
                    }
                    else if (IsTimeValue) {
                        chart1.Series[0].Points.DataBindXY(xdatas[0], ydata[0]);
                    }
                    else {
                        chart1.Series[0].Points.DataBindXY(ydatas[0], ydata[0]);
                    }
                    SeriesItemcomboBox.Items.Add(chart1.Series[0].Name.ToString());
                    SeriesItemcomboBox.SelectedIndex = 0;
                    // Type and width are set after binding and stay so unless the type or lwd
                    // option changes them.
                    chart1.Series[0].ChartType = SeriesChartType.Line;
                    chart1.Series[0].BorderWidth =1;
                    // When the X arrays are paired one to one with the Y arrays, series i uses its
                    // own X array. Otherwise every series shares the first X array, timestamp list
                    // or label list.
                    if (ydatas.Count > 1 && ydata.Count > 1 && ydatas.Count == ydata.Count) {
                        for (int i = 1; i < ydata.Count; i++) {
                            Series mySeriesOfdata1 = new Series();
                            // The names continue from the designer's "Series1", so they stay
                            // unique in the chart's name-keyed series collection.
                            mySeriesOfdata1.Name = "Series" + (i + 1);
                            mySeriesOfdata1.Tag = "Series" + (i + 1);
                            // The series is added before binding so that chart1.Series[i] refers
                            // to it. The index matches because series are appended in order after
                            // Series1.
                            this.chart1.Series.Add(mySeriesOfdata1);
                            if (!IsStringValue){
                                // In this branch numeric X arrays are paired by position, so
                                // series i takes X array ydatas[i] and Y array ydata[i].
                                chart1.Series[i].Points.DataBindXY(ydatas[i], ydata[i]);
                            }
                            else {
                              chart1.Series[i].Points.DataBindXY(xstringdatas[0], ydata[i]);
                            }
                            // Each new series is placed in the designer's single chart area, so
                            // all series share one pair of axes.
                            chart1.Series[i].ChartArea = chart1.ChartAreas[0].Name.ToString();
                            chart1.Series[i].ChartType = SeriesChartType.Line;
                            chart1.Series[i].BorderWidth = 1;
                            // Each new series is added to the combo box, since style, colour and
                            // width changes find a series by that text.
                            SeriesItemcomboBox.Items.Add(chart1.Series[i].Name.ToString());
                        }
                    }else if ((xdatas.Count == 1 || xstringdatas.Count ==1 || ydatas.Count == 1) && ydata.Count > 1 ) {
                      
                        // This branch covers a single X array, timestamp list or label list with
                        // several Y tables. Each extra series reuses that first X array.
                        for (int i = 1; i < ydata.Count; i++) {
                            Series mySeriesOfdata1 = new Series();
                            // Names continue from Series2 upward, and the Tag holds the same text.
                            mySeriesOfdata1.Name = "Series" + (i + 1);
                            mySeriesOfdata1.Tag = "Series" + (i + 1);
                            this.chart1.Series.Add(mySeriesOfdata1);
                            if (IsStringValue) {
                                chart1.Series[i].Points.DataBindXY(xstringdatas[0], ydata[i]);
                            }
                            else if (IsTimeValue) {
                                chart1.Series[i].Points.DataBindXY(xdatas[0], ydata[i]);
                            }
                            else {
                                chart1.Series[i].Points.DataBindXY(ydatas[0], ydata[i]);
                            }
                            chart1.Series[i].ChartArea = chart1.ChartAreas[0].Name.ToString();
                            chart1.Series[i].ChartType = SeriesChartType.Line;
                            chart1.Series[i].BorderWidth = 1;
                            // The new item is added but not selected, so the box keeps Series1
                            // selected.
                            SeriesItemcomboBox.Items.Add(chart1.Series[i].Name.ToString());
                        }
                    }
                }
                else {
                    // This path is taken when the value under key 1 of the Y table is neither a
                    // number nor a table. IsSucceed stays false.
                    MessageBox.Show("您获取的数据格式有误，无法生成图表，请检查数据格式!");
                    return;
                }
                // Options are applied after all series exist, because list options index series by
                // position. Entry j goes to series j, so a list longer than the series count
                // throws and ends in the catch.
                if (parameters != null) {
                    // ops is filled through Analyticparameters, which puts list options into
                    // comma-joined text that is split again below.
                    Dictionary<string, string> ops = new Dictionary<string, string>();
                    Analyticparameters(parameters, ops);
                    foreach (KeyValuePair<string, string> pair in ops) {
                        if (pair.Key.ToString() == "main") {
                            // A title, xlab or ylab containing a comma keeps only the text before
                            // the first comma.
                            string[] main = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart1.Titles.Add(new Title(main[0].ToString()));
                        }
                        else if (pair.Key.ToString() == "xlab") {
                            string[] xlab = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            chart1.ChartAreas[0].AxisX.Title = xlab[0].ToString();
                        }
                        else if (pair.Key.ToString() == "ylab") {
                            string[] ylab = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart1.ChartAreas[0].AxisY.Title = ylab[0].ToString();
                        }
                        else if (pair.Key.ToString() == "type") {
                            string[] LineType = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < LineType.Length; j++) {
                                // Series j gets type j. ChangeStyle also sets whether the width
                                // box is enabled, so the last type in the list decides that state.
                                ChangeStyle(chart1.Series[j].Name, LineType[j].ToString());
                            }
                        }
                        else if (pair.Key.ToString() == "xlim") {
                            string[] xlimys = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart1.ChartAreas[0].AxisX.Minimum = Convert.ToDouble(xlimys[0].ToString());
                            chart1.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(xlimys[1].ToString());
                            xmn = Convert.ToDouble(xlimys[0].ToString());
                            // xmn and xmx follow xlim so the boxes and the saved bounds show the
                            // requested limits instead of the rounded ones.
                            xmx = Convert.ToDouble(xlimys[1].ToString());
                        }
                        else if (pair.Key.ToString() == "ylim") {
                            string[] ylimys = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart1.ChartAreas[0].AxisY.Minimum = Convert.ToDouble(ylimys[0].ToString());
                            chart1.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(ylimys[1].ToString());
                            // ymn and ymx follow ylim in the same way.
                            ymn = Convert.ToDouble(ylimys[0].ToString());
                            ymx = Convert.ToDouble(ylimys[1].ToString());
                        }
                        else if (pair.Key.ToString() == "series") {
                            // Names are applied only when there are at least as many series as
                            // names. Matching combo items are removed first, and the new names are
                            // then added to the end of the box.
                            string[] series = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            if (chart1.Series.Count == series.Length) {
                                for (int j = 0; j < chart1.Series.Count; j++) {
                                    // k ends at the last combo item whose text equals the series'
                                    // current name.
                                    int k = -1;
                                    for (int h = 0; h < SeriesItemcomboBox.Items.Count; h++) {
                                        if (chart1.Series[j].Name == SeriesItemcomboBox.Items[h].ToString()) {
                                            k = h;
                                        }
                                    }
                                    SeriesItemcomboBox.Items.Remove(SeriesItemcomboBox.Items[k]);
                                }
                                // Series j takes name j. Since lookups go by name, later col and
                                // lwd options and the side panel use the new names.
                                for (int j = 0; j < series.Length; j++) {
                                    chart1.Series[j].Name = series[j];
                                    SeriesItemcomboBox.Items.Add(series[j]);
                                }
                            }
                            else if (chart1.Series.Count > series.Length) {
                                // With more series than names, only the first series.Length series
                                // are renamed. The rest keep names such as Series3.
                                for (int j = 0; j < series.Length; j++) {
                                    int k = -1;
                                    for (int h = 0; h < SeriesItemcomboBox.Items.Count; h++) {
                                        if (chart1.Series[j].Name == SeriesItemcomboBox.Items[h].ToString()) {
                                            k = h;
                                        }
                                    }
                                    SeriesItemcomboBox.Items.Remove(SeriesItemcomboBox.Items[k]);
                                }
                                for (int j = 0; j < series.Length; j++) {
                                    chart1.Series[j].Name = series[j];
                                    SeriesItemcomboBox.Items.Add(series[j]);
                                }
                            }
                        }
                        else if (pair.Key.ToString() == "col") {
                            string[] col = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < col.Length; j++) {
                                // Colour j goes to series j, and unknown colour names are skipped
                                // without an error.
                                changeColor(chart1.Series[j].Name, col[j]);
                            }
                        }
                        else if (pair.Key.ToString() == "lwd") {
                           
                            string[] lwd = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < lwd.Length; j++) {
                                // Widths are set directly, so any integer is accepted here, not
                                // only 1 to 5.
                                chart1.Series[j].BorderWidth = Convert.ToInt32(lwd[j].ToString());
                            }
                        }
                    }
                }
                // The view sizes are read after the options, unlike the single-table form, so a
                // reset restores the view as it stands after any xlim or ylim.
                double ChartSizeX = chart1.ChartAreas[0].AxisX.ScaleView.Size;
                double ChartSizeY = chart1.ChartAreas[0].AxisY.ScaleView.Size;
                chart1.ChartAreas[0].AxisX.IsMarginVisible = true;
                 ChartSizeList.Add(xmn);
                ChartSizeList.Add(xmx);
                ChartSizeList.Add(ymn);
                ChartSizeList.Add(ymx);
                ChartSizeList.Add(ChartSizeX);
                ChartSizeList.Add(ChartSizeY);
                // The range boxes show the same bounds that are saved for reset.
                if (!string.IsNullOrEmpty(xmn.ToString()) || !string.IsNullOrEmpty(xmx.ToString()) || !string.IsNullOrEmpty(ymn.ToString()) || !string.IsNullOrEmpty(ymx.ToString())) {
                    XstartValue.Text = xmn.ToString();
                    XendValue.Text = xmx.ToString();
                    YstartValue.Text = ymn.ToString();
                    YendValue.Text = ymx.ToString();
                }
                // The axes are set again so the rounded bounds apply when no xlim or ylim was
                // given, as in the single-table form.
                chart1.ChartAreas[0].AxisX.Minimum = xmn;
                chart1.ChartAreas[0].AxisX.Maximum = xmx;
                chart1.ChartAreas[0].AxisY.Minimum = ymn;
                chart1.ChartAreas[0].AxisY.Maximum = ymx;
                IsSucceed = true;

            }
            catch (Exception ex) {
                // ex.ToString includes the exception type, message and stack trace. IsSucceed
                // stays false because its only assignment in this constructor is the last
                // statement of the try.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Accepts eight colour names in any case, with spaces trimmed. Any other name leaves the
        /// series colour unchanged. The series is looked up by name, so the name must exist in the
        /// chart.
        /// </summary>
        private void changeColor(string SeriesName, string col) {
            // Example: " red " becomes "RED" after ToUpper and Trim and matches the red case.
            switch (col.ToUpper().Trim()) {
                case "YELLOW":
                    chart1.Series[SeriesName].Color = Color.Yellow;
                    break;
                case "MAGENTA":
                    chart1.Series[SeriesName].Color = Color.Magenta;
                    break;
                case "CYAN":
                    chart1.Series[SeriesName].Color = Color.Cyan;
                    break;
                case "RED":
                    chart1.Series[SeriesName].Color = Color.Red;
                    break;
                case "BLUE":
                    chart1.Series[SeriesName].Color = Color.Blue;
                    break;
                case "GREEN":
                    chart1.Series[SeriesName].Color = Color.Green;
                    break;
                case "BLACK":
                    chart1.Series[SeriesName].Color = Color.Black;
                    break;
                case "WHITE":
                    chart1.Series[SeriesName].Color = Color.White;
                    break;
            }
        }
        /// <summary>
        /// Accepts both the labels listed in ChartTypecomboBox and English keywords, compared in
        /// upper case. An unknown type leaves the series as it is. The width box is enabled only
        /// for line, step and spline types, since border width draws the line itself for those.
        /// </summary>
        private void ChangeStyle(string SelectSeries, string linestyle) {
            try {
                // ToUpper leaves the Chinese labels unchanged, so the box items match as they are,
                // and keywords such as "line" or " Line " match too.
                string Type = linestyle.ToUpper().Trim();
                switch (Type) {
                    case "面积图":
                    case "AREA":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.Area;
                        LineWidthcomboBox.Enabled = false;
                        break;
                    case "方线图":
                    case "STAIRS":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.StepLine;
                        LineWidthcomboBox.Enabled = true;
                        break;
                    case "柱状图":
                    case "HIST":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.Column;
                        LineWidthcomboBox.Enabled = false;
                        break;
                    case "曲线图":
                    case "CURVE":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.Spline;
                        LineWidthcomboBox.Enabled = true;
                        break;
                    case "折线图":
                    case "LINE":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.Line;
                        LineWidthcomboBox.Enabled = true;
                        break;
                    case "散点图":
                    case "SCATTER":
                        chart1.Series[SelectSeries].ChartType = SeriesChartType.Point;
                        LineWidthcomboBox.Enabled = false;
                        break;
                }
            }
            catch (Exception ex) {
                // Any error from the lookup or the assignment is shown as a message instead of
                // reaching the caller.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Option keys are compared without regard to case or surrounding spaces. Table-valued
        /// options are turned into comma-joined text with a trailing comma, which the callers drop
        /// by splitting with RemoveEmptyEntries. Because of this, a value that itself contains a
        /// comma splits into two entries. The same key in two casings maps to one entry, and
        /// Dictionary.Add then throws. Keys not listed here are ignored.
        /// </summary>
        private Dictionary<string, string> Analyticparameters(LuaTable parameters, Dictionary<string, string> options) {
            // Enumerating the LuaTable yields DictionaryEntry items, so both string and number
            // keys reach the switch through ToString.
            foreach (DictionaryEntry keyValuePair in parameters) {
                string key = keyValuePair.Key.ToString().ToUpper().Trim();
                switch (key) {
                    case "LWD":
                        StringBuilder lwd = new StringBuilder();
                        // List options expect a table, and each entry's value is appended in table
                        // order. Example: col = {"red", "blue"} becomes "red,blue,".
                        LuaTable lt_lwd = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_lwd) {
                            lwd.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("lwd", lwd.ToString());
                        break;
                    case "COL":
                        StringBuilder col = new StringBuilder();
                        LuaTable lt_col = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_col) {
                            col.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("col", col.ToString());
                        break;
                    case "SERIES":
                        StringBuilder series = new StringBuilder();
                        LuaTable lt_series = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_series) {
                            series.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("series", series.ToString());
                        break;
                    case "TYPE":
                        StringBuilder type = new StringBuilder();
                        LuaTable lt_type = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_type) {
                            type.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("type", type.ToString());
                        break;
                    case "XLIM":
                        StringBuilder xlim = new StringBuilder();
                        LuaTable lt_xlim = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_xlim) {
                            xlim.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("xlim", xlim.ToString());
                        break;
                    case "YLIM":
                        StringBuilder ylim = new StringBuilder();
                        LuaTable lt_ylim = keyValuePair.Value as LuaTable;
                        foreach (DictionaryEntry DE in lt_ylim) {
                            ylim.Append(DE.Value.ToString() + ",");
                        }
                        options.Add("ylim", ylim.ToString());
                        break;
                    case "MAIN":
                        StringBuilder main = new StringBuilder();
                        // Scalar options use the value's text as it is, so main = 5 becomes "5".
                        main.Append(keyValuePair.Value.ToString());
                        options.Add("main", main.ToString());
                        break;
                    case "XLAB":
                        StringBuilder xlab = new StringBuilder();
                        xlab.Append(keyValuePair.Value.ToString());
                        options.Add("xlab", xlab.ToString());
                        break;
                    case "YLAB":
                        StringBuilder ylab = new StringBuilder();
                        ylab.Append(keyValuePair.Value.ToString());
                        options.Add("ylab", ylab.ToString());
                        break;
                }
            }
            // The same dictionary that was passed in is returned, and callers read the filled
            // argument.
            return options;
        }
        #region   
        
        /// <summary>
        /// Rounds a [min, max] pair outward to multiples of a fifth of the power of ten below the
        /// span, and writes the result back into the array passed in. Example: min 3, max 47 gives
        /// a span of 44, whose step is 0.2 × 10 = 2, so the range becomes 2 to 48.
        /// </summary>
        private double[] GetXYRange(double[] ScopeRange) {
            // ScopeRange[0] must not exceed ScopeRange[1]. Every caller here builds the pair from
            // a running min and max.
            double min1 = ScopeRange[0];
            double max1 = ScopeRange[1];
            // A zero span (one point or a constant series) is widened by one each way, so Log10
            // gets a positive span and the bounds stay finite and apart.
            if (max1 == min1) { min1 -= 1; max1 += 1; }
            // The span sets the scale. Example: a span of 16.1 gives Log10 of about 1.2 and a
            // raiseTimes of 1.
            double max2Min = (max1 - min1);
            double log10Max = Math.Log10(max2Min);
            double raiseTimes = Math.Floor(log10Max);
            // temp2 scales values so the span falls between 1 and 10, and temp3 scales them back.
            // For a span of 0.75, raiseTimes is -1, temp2 is 10 and temp3 is 0.1.
            double temp2 = Math.Pow(10.0, 0 - raiseTimes);
            double temp3 = Math.Pow(10.0, raiseTimes);
            // Multiplying by 5 before Floor or Ceiling, and by 0.2 afterwards, makes the step a
            // fifth of the scale. Example: min -3.7 and max 12.4 give floor(-1.85) = -2, which
            // yields -4, and ceil(6.2) = 7, which yields 14.
            double tempLowLimit = (Math.Floor(min1 * 5.0 * temp2)) * 0.2 * temp3;
            double tempHighLimit = (Math.Ceiling(max1 * 5.0 * temp2)) * 0.2 * temp3;
            
            min1 = tempLowLimit;
            max1 = tempHighLimit;

            // The result is written into the caller's array, so callers read ScopeRange back
            // instead of using the return value.
            ScopeRange[0] = tempLowLimit;
            ScopeRange[1] = tempHighLimit;
            return ScopeRange;
        }
        #endregion 
        /// <summary>
        /// Both a series and a type must be selected. The change is made only to the series whose
        /// name is shown in SeriesItemcomboBox.
        /// </summary>
        private void ChartTypecomboBox_SelectedIndexChanged(object sender, EventArgs e) {
            string SelectSeries = null;
            string ChartType = null;
            if (SeriesItemcomboBox.SelectedItem == null) {
                return;
            }
            SelectSeries = SeriesItemcomboBox.SelectedItem.ToString();
            if (ChartTypecomboBox.SelectedItem == null) {
                return;
            }
            ChartType = ChartTypecomboBox.SelectedItem.ToString();
            // ChangeStyle also enables or disables the width box to suit the chosen type.
            ChangeStyle(SelectSeries, ChartType);
        }

        /// <summary>
        /// If nothing is selected, the first series and the first width ("1") are used, so the box
        /// must hold at least one item.
        /// </summary>
        private void LineWidthcomboBox_SelectedIndexChanged(object sender, EventArgs e) {
            string SelectSeries = null;
            string LineWidth = null;
            if (SeriesItemcomboBox.SelectedItem == null) {
                // SeriesItemcomboBox has no change handler attached, so selecting its first item
                // here only changes which series the width applies to.
                SeriesItemcomboBox.SelectedIndex = 0;
                SelectSeries = SeriesItemcomboBox.SelectedItem.ToString();
            }
            else {
                SelectSeries = SeriesItemcomboBox.SelectedItem.ToString();
            }
            if (LineWidthcomboBox.SelectedItem == null) {
                LineWidthcomboBox.SelectedIndex = 0;
                LineWidth = LineWidthcomboBox.SelectedItem.ToString();
            }
            else {
                LineWidth = LineWidthcomboBox.SelectedItem.ToString();
            }
            // Only the five item texts are handled, and any other text changes nothing.
            switch (LineWidth) {
                case "1":
                    chart1.Series[SelectSeries].BorderWidth = 1;
                    break;
                case "2":
                    chart1.Series[SelectSeries].BorderWidth = 2;
                    break;
                case "3":
                    chart1.Series[SelectSeries].BorderWidth = 3;
                    break;
                case "4":
                    chart1.Series[SelectSeries].BorderWidth = 4;
                    break;
                case "5":
                    chart1.Series[SelectSeries].BorderWidth = 5;
                    break;
            }
        }

        /// <summary>
        /// If any range box is blank, only the blank boxes are refilled from the saved bounds and
        /// the filled ones are not applied. The user has to press the button again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(XstartValue.Text) || string.IsNullOrEmpty(XendValue.Text) || string.IsNullOrEmpty(YstartValue.Text) || string.IsNullOrEmpty(YendValue.Text)) {
                if (string.IsNullOrEmpty(XstartValue.Text)) {
                    // A blank box resets only its own axis bound, taken from ChartSizeList, which
                    // a successful constructor filled.
                    chart1.ChartAreas[0].AxisX.Minimum = ChartSizeList[0];
                    XstartValue.Text = ChartSizeList[0].ToString().Trim();
                }
                if (string.IsNullOrEmpty(XendValue.Text)) {
                    chart1.ChartAreas[0].AxisX.Maximum = ChartSizeList[1];
                    XendValue.Text = ChartSizeList[1].ToString().Trim();
                }
                if (string.IsNullOrEmpty(YstartValue.Text)) {
                    chart1.ChartAreas[0].AxisY.Minimum = ChartSizeList[2];
                    YstartValue.Text = ChartSizeList[2].ToString().Trim();
                }
                if (string.IsNullOrEmpty(YendValue.Text)) {
                    chart1.ChartAreas[0].AxisY.Maximum = ChartSizeList[3];

                    YendValue.Text = ChartSizeList[3].ToString().Trim();
                }
                return;
            }
            else {
                double XsetMinimum, XsetMaximum, YsetMinimum, YsetMaximum;
                // Each box must parse as a number in the current culture, and start must be
                // strictly below end on both axes. Equal bounds such as X 0 to 0 are refused.
                if (!double.TryParse(XstartValue.Text.ToString(), out XsetMinimum) || !double.TryParse(XendValue.Text.ToString(), out XsetMaximum) || !double.TryParse(YstartValue.Text.ToString(), out YsetMinimum) || !double.TryParse(YendValue.Text.ToString(), out YsetMaximum)
                    || XsetMinimum >= XsetMaximum || YsetMinimum >= YsetMaximum) {
                    MessageBox.Show("请输入完整的X,Y范围！");
                    return;
                }
                // The values pass through the cursor selection so the chart's selection follows
                // the typed range. Start is already known to be below end, so the first branch of
                // each check applies.
                chart1.ChartAreas[0].CursorX.SelectionStart = XsetMinimum;
                chart1.ChartAreas[0].CursorX.SelectionEnd = XsetMaximum;
                chart1.ChartAreas[0].CursorY.SelectionStart = YsetMinimum;
                chart1.ChartAreas[0].CursorY.SelectionEnd = YsetMaximum;
                if (chart1.ChartAreas[0].CursorX.SelectionStart <= chart1.ChartAreas[0].CursorX.SelectionEnd) {
                    chart1.ChartAreas[0].AxisX.Minimum = chart1.ChartAreas[0].CursorX.SelectionStart;
                    chart1.ChartAreas[0].AxisX.Maximum = chart1.ChartAreas[0].CursorX.SelectionEnd;
                }
                else {
                    chart1.ChartAreas[0].AxisX.Minimum = chart1.ChartAreas[0].CursorX.SelectionEnd;
                    chart1.ChartAreas[0].AxisX.Maximum = chart1.ChartAreas[0].CursorX.SelectionStart;
                }
                if (chart1.ChartAreas[0].CursorY.SelectionStart <= chart1.ChartAreas[0].CursorY.SelectionEnd) {
                    chart1.ChartAreas[0].AxisY.Minimum = chart1.ChartAreas[0].CursorY.SelectionStart;
                    chart1.ChartAreas[0].AxisY.Maximum = chart1.ChartAreas[0].CursorY.SelectionEnd;
                }
                else {
                    chart1.ChartAreas[0].AxisY.Minimum = chart1.ChartAreas[0].CursorY.SelectionStart;
                    chart1.ChartAreas[0].AxisY.Maximum = chart1.ChartAreas[0].CursorY.SelectionEnd;
                }
            }
        }

        /// <summary>
        /// The colour is applied even if the dialog is cancelled, in which case the dialog's
        /// current colour is used.
        /// </summary>
        private void btnColorChanged_Click(object sender, EventArgs e) {
            if (SeriesItemcomboBox.SelectedItem == null) {
                return;
            }
            string SelectSeries = SeriesItemcomboBox.SelectedItem.ToString();
            colorDialog.ShowDialog();
            loResultColor = colorDialog.Color;
            // The chosen colour goes only to the series named in the box.
            chart1.Series[SelectSeries].Color = loResultColor;
        }

        /// <summary>
        /// Restores the bounds and view sizes saved when the chart was built. Values typed in the
        /// range boxes are overwritten.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e) {
            // This reads all six saved values, which each data constructor adds only when it
            // succeeds.
            chart1.ChartAreas[0].AxisX.Minimum = ChartSizeList[0];
            chart1.ChartAreas[0].AxisX.Maximum = ChartSizeList[1];
            chart1.ChartAreas[0].AxisY.Minimum = ChartSizeList[2];
            chart1.ChartAreas[0].AxisY.Maximum = ChartSizeList[3];
            // The view sizes are restored as well, so a changed view size returns to the saved
            // one.
            chart1.ChartAreas[0].AxisX.ScaleView.Size = ChartSizeList[4];
            chart1.ChartAreas[0].AxisY.ScaleView.Size = ChartSizeList[5];
            XstartValue.Text = ChartSizeList[0].ToString();
            XendValue.Text = ChartSizeList[1].ToString();
            YstartValue.Text = ChartSizeList[2].ToString();
            YendValue.Text = ChartSizeList[3].ToString();
        }

        /// <summary>
        /// The series is found by its old name. The new name is added to the end of the box and
        /// selected, so the order of the box changes.
        /// </summary>
        private void btnChangeLineName_Click(object sender, EventArgs e) {
            if (SeriesItemcomboBox.SelectedItem == null) {
                return;
            }
            // The rename dialog is shown modally with the current name filled in as the old name.
            ChangeLineName myChangeLineName = new ChangeLineName();
            myChangeLineName.txtOldName.Text = SeriesItemcomboBox.SelectedItem.ToString();
            if (myChangeLineName.ShowDialog() == DialogResult.OK) {
                string NewName = myChangeLineName.txtNewName.Text;
                // The old name is read back from the dialog's box, so if that box was edited, the
                // lookup uses the edited text.
                chart1.Series[myChangeLineName.txtOldName.Text].Name = NewName;
                SeriesItemcomboBox.Items.Remove(SeriesItemcomboBox.SelectedItem);
                // j is the item count after the removal, which is the index the new item gets when
                // it is added.
                int j = SeriesItemcomboBox.Items.Count;
                SeriesItemcomboBox.Items.Add(NewName);
                SeriesItemcomboBox.SelectedIndex = j;
            }
            else {
                return;
            }
        }

        /// <summary>
        /// Shared filter for the four range boxes. It allows digits, backspace (code 8), one '.',
        /// and '-' only as the first character typed into an empty box. '.' is refused at the start
        /// or right after '-', and '0' is refused right after a lone '-'.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e) {
            TextBox t = (TextBox)sender;
            string s = t.Text;
            #region
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-') {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '-') {
                // The checks look at the whole current text, not at the caret or a selection. A
                // '-' typed over a fully selected value is therefore refused too.
                if (s.Length > 0) {
                    e.Handled = true;
                    return;
                }

            }
            if (e.KeyChar == '.') // 小数点 
            {
                int i = s.IndexOf('.');
                if (s.IndexOf('.') >= 0) //已有小数点时不能再输入小数点
                {
                    e.Handled = true;
                    return;
                }
                if (s.Length == 0) // 如果没有字符输入，点号不可以输入
                {
                    e.Handled = true;
                    return;
                }
                if (s == "-") //如果已经输入了"-"就不可进输入"."
                {
                    e.Handled = true;
                    return;
                }
            }
            // Example: typing '-', '1', '.', '5' gives -1.5, with each key passing the checks
            // above.
            if (e.KeyChar == '0') {
                if (s == "-") {
                    e.Handled = true;
                    return;
                }
            }
            #endregion
        }
        /// <summary>
        /// Each range box forwards to the shared filter. PlotChart_Load attaches these four
        /// handlers.
        /// </summary>
        private void YstartValue_KeyPress(object sender, KeyPressEventArgs e) {

            tb_KeyPress(sender, e);
        }

        private void XendValue_KeyPress(object sender, KeyPressEventArgs e) {
            tb_KeyPress(sender, e);
        }

        private void YendValue_KeyPress(object sender, KeyPressEventArgs e) {
            tb_KeyPress(sender, e);
        }
        private void XstartValue_KeyPress(object sender, KeyPressEventArgs e) {
            tb_KeyPress(sender, e);
        }

        /// <summary>
        /// Once a file has been chosen, Save writes JPEG to the same path whatever format was
        /// picked first. Before that, it asks for a path like Save As.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Savetime >= 1 && !string.IsNullOrEmpty(localFilePath)) {
                this.chart1.SaveImage(localFilePath, ChartImageFormat.Jpeg);
                MessageBox.Show(this, "图片保存成功！", "信息提示");
            }
            else {
                SaveImg();
                // Savetime rises even when the dialog is cancelled. The non-empty path check then
                // keeps Save asking until a file is chosen.
                Savetime++;
            }
        }

        /// <summary>
        /// Save As always asks for a new path, and later Save clicks then write to that path.
        /// </summary>
        private void SaveAnoherToolStripMenuItem_Click(object sender, EventArgs e) {
            // Resetting the count before prompting makes this click ask for a path even when one
            // was chosen before.
            Savetime = 0;
            SaveImg();
            Savetime++;
        }
        /// <summary>
        /// FilterIndex is 1-based, so each case below matches a filter's position in the list.
        /// Assigning 0 still opens on the first filter.
        /// </summary>
        private void SaveImg() {
            try {
                // A new dialog is created each time. RestoreDirectory puts the working directory
                // back after the dialog closes.
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Jpg 图片|*.jpg|Bmp 图片|*.bmp|Gif 图片|*.gif|Png 图片|*.png|emf  图片|*.emf";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK) {
                    this.localFilePath = dialog.FileName.ToString();
                    // The format follows the chosen filter, not the file's extension. A name
                    // ending in .png saved with the first filter is written as JPEG.
                    switch (dialog.FilterIndex.ToString()) {
                        case "1":
                            this.chart1.SaveImage(localFilePath, ChartImageFormat.Jpeg);
                            break;
                        case "2":
                            this.chart1.SaveImage(localFilePath, ChartImageFormat.Bmp);
                            break;
                        case "3":
                            this.chart1.SaveImage(localFilePath, ChartImageFormat.Gif);
                            break;
                        case "4":
                            this.chart1.SaveImage(localFilePath, ChartImageFormat.Png);
                            break;
                        case "5":
                            this.chart1.SaveImage(localFilePath, ChartImageFormat.Emf);
                            break;
                        default:
                            break;
                    }
                    // The success message follows any chosen file once SaveImage returns. A
                    // failing SaveImage goes to the catch, which shows its message instead.
                    MessageBox.Show(this, "图片保存成功！", "信息提示");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        #region   Designer   节点代码   
        /// <summary>    
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改    
        /// 此方法的内容。    
        /// </summary>       
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.SaveContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.YendValue = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.YstartValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.XendValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.XstartValue = new System.Windows.Forms.TextBox();
            this.ChartGroupBox = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChangeLineName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LineWidthcomboBox = new System.Windows.Forms.ComboBox();
            this.btnColorChanged = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.SeriesItemcomboBox = new System.Windows.Forms.ComboBox();
            this.ChartTypeLab = new System.Windows.Forms.Label();
            this.YValue = new System.Windows.Forms.Label();
            this.ChartTypecomboBox = new System.Windows.Forms.ComboBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.pnlRight = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SaveContextMenuStrip.SuspendLayout();
            this.ChartGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.chart1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.MajorTickMark.Interval = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.Title = "Xlib";
            chartArea1.AxisX2.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY.Title = "Ylib";
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Silver;
            chartArea1.BackColor = System.Drawing.Color.AliceBlue;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BorderColor = System.Drawing.Color.LightGray;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.CursorX.SelectionColor = System.Drawing.Color.Transparent;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.CursorY.SelectionColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.ContextMenuStrip = this.SaveContextMenuStrip;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(990, 380);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            title1.Name = "Title1";
            this.chart1.Titles.Add(title1);
            // 
            // SaveContextMenuStrip
            // 
            this.SaveContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToolStripMenuItem,
            this.SaveAsToolStripMenuItem});
            this.SaveContextMenuStrip.Name = "SaveContextMenuStrip";
            this.SaveContextMenuStrip.Size = new System.Drawing.Size(137, 48);
            this.SaveContextMenuStrip.Text = "文件";
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.SaveToolStripMenuItem.Text = "图像保存";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // SaveAsToolStripMenuItem
            // 
            this.SaveAsToolStripMenuItem.Name = "SaveAsToolStripMenuItem";
            this.SaveAsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.SaveAsToolStripMenuItem.Text = "图像另存为";
            this.SaveAsToolStripMenuItem.Click += new System.EventHandler(this.SaveAnoherToolStripMenuItem_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(33, 67);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(44, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(83, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 27;
            this.label6.Text = "到";
            // 
            // YendValue
            // 
            this.YendValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.YendValue.Location = new System.Drawing.Point(106, 40);
            this.YendValue.Name = "YendValue";
            this.YendValue.Size = new System.Drawing.Size(36, 21);
            this.YendValue.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "Y轴:";
            // 
            // YstartValue
            // 
            this.YstartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.YstartValue.Location = new System.Drawing.Point(41, 40);
            this.YstartValue.Name = "YstartValue";
            this.YstartValue.Size = new System.Drawing.Size(36, 21);
            this.YstartValue.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(83, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 23;
            this.label5.Text = "到";
            // 
            // XendValue
            // 
            this.XendValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.XendValue.Location = new System.Drawing.Point(106, 14);
            this.XendValue.Name = "XendValue";
            this.XendValue.Size = new System.Drawing.Size(36, 21);
            this.XendValue.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "X轴:";
            // 
            // XstartValue
            // 
            this.XstartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.XstartValue.Location = new System.Drawing.Point(41, 14);
            this.XstartValue.Name = "XstartValue";
            this.XstartValue.Size = new System.Drawing.Size(36, 21);
            this.XstartValue.TabIndex = 20;
            // 
            // ChartGroupBox
            // 
            this.ChartGroupBox.Controls.Add(this.btnReset);
            this.ChartGroupBox.Controls.Add(this.btnOK);
            this.ChartGroupBox.Controls.Add(this.label6);
            this.ChartGroupBox.Controls.Add(this.XstartValue);
            this.ChartGroupBox.Controls.Add(this.YendValue);
            this.ChartGroupBox.Controls.Add(this.label4);
            this.ChartGroupBox.Controls.Add(this.label7);
            this.ChartGroupBox.Controls.Add(this.XendValue);
            this.ChartGroupBox.Controls.Add(this.YstartValue);
            this.ChartGroupBox.Controls.Add(this.label5);
            this.ChartGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ChartGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ChartGroupBox.Name = "ChartGroupBox";
            this.ChartGroupBox.Size = new System.Drawing.Size(149, 97);
            this.ChartGroupBox.TabIndex = 30;
            this.ChartGroupBox.TabStop = false;
            this.ChartGroupBox.Text = "显示范围";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(85, 67);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(47, 23);
            this.btnReset.TabIndex = 29;
            this.btnReset.Text = "复位";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnChangeLineName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.LineWidthcomboBox);
            this.groupBox1.Controls.Add(this.btnColorChanged);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.SeriesItemcomboBox);
            this.groupBox1.Controls.Add(this.ChartTypeLab);
            this.groupBox1.Controls.Add(this.YValue);
            this.groupBox1.Controls.Add(this.ChartTypecomboBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(149, 121);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "线条属性";
            // 
            // btnChangeLineName
            // 
            this.btnChangeLineName.Location = new System.Drawing.Point(80, 88);
            this.btnChangeLineName.Name = "btnChangeLineName";
            this.btnChangeLineName.Size = new System.Drawing.Size(63, 23);
            this.btnChangeLineName.TabIndex = 39;
            this.btnChangeLineName.Text = "修改名称";
            this.btnChangeLineName.UseVisualStyleBackColor = true;
            this.btnChangeLineName.Click += new System.EventHandler(this.btnChangeLineName_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "线条宽度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(88, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 38;
            // 
            // LineWidthcomboBox
            // 
            this.LineWidthcomboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LineWidthcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineWidthcomboBox.FormattingEnabled = true;
            this.LineWidthcomboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.LineWidthcomboBox.Location = new System.Drawing.Point(65, 59);
            this.LineWidthcomboBox.Name = "LineWidthcomboBox";
            this.LineWidthcomboBox.Size = new System.Drawing.Size(75, 20);
            this.LineWidthcomboBox.TabIndex = 37;
            this.LineWidthcomboBox.SelectedIndexChanged += new System.EventHandler(this.LineWidthcomboBox_SelectedIndexChanged);
            // 
            // btnColorChanged
            // 
            this.btnColorChanged.Location = new System.Drawing.Point(8, 88);
            this.btnColorChanged.Name = "btnColorChanged";
            this.btnColorChanged.Size = new System.Drawing.Size(65, 23);
            this.btnColorChanged.TabIndex = 35;
            this.btnColorChanged.Text = "颜色选择";
            this.btnColorChanged.UseVisualStyleBackColor = true;
            this.btnColorChanged.Click += new System.EventHandler(this.btnColorChanged_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 34;
            this.label8.Text = "线条列表";
            // 
            // SeriesItemcomboBox
            // 
            this.SeriesItemcomboBox.FormattingEnabled = true;
            this.SeriesItemcomboBox.Location = new System.Drawing.Point(65, 14);
            this.SeriesItemcomboBox.Name = "SeriesItemcomboBox";
            this.SeriesItemcomboBox.Size = new System.Drawing.Size(75, 20);
            this.SeriesItemcomboBox.TabIndex = 33;
            // 
            // ChartTypeLab
            // 
            this.ChartTypeLab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChartTypeLab.AutoSize = true;
            this.ChartTypeLab.Location = new System.Drawing.Point(10, 39);
            this.ChartTypeLab.Name = "ChartTypeLab";
            this.ChartTypeLab.Size = new System.Drawing.Size(53, 12);
            this.ChartTypeLab.TabIndex = 30;
            this.ChartTypeLab.Text = "线条类型";
            // 
            // YValue
            // 
            this.YValue.AutoSize = true;
            this.YValue.Location = new System.Drawing.Point(89, 49);
            this.YValue.Name = "YValue";
            this.YValue.Size = new System.Drawing.Size(0, 12);
            this.YValue.TabIndex = 32;
            // 
            // ChartTypecomboBox
            // 
            this.ChartTypecomboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChartTypecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChartTypecomboBox.FormattingEnabled = true;
            this.ChartTypecomboBox.Items.AddRange(new object[] {
            "折线图",
            "方线图",
            "曲线图",
            "柱状图",
            "面积图",
            "散点图"});
            this.ChartTypecomboBox.Location = new System.Drawing.Point(65, 36);
            this.ChartTypecomboBox.Name = "ChartTypecomboBox";
            this.ChartTypecomboBox.Size = new System.Drawing.Size(75, 20);
            this.ChartTypecomboBox.TabIndex = 31;
            this.ChartTypecomboBox.SelectedIndexChanged += new System.EventHandler(this.ChartTypecomboBox_SelectedIndexChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.groupBox1);
            this.pnlRight.Controls.Add(this.ChartGroupBox);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(990, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(149, 380);
            this.pnlRight.TabIndex = 33;
            // 
            // PlotChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.pnlRight);
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "PlotChart";
            this.Size = new System.Drawing.Size(1139, 380);
            this.Load += new System.EventHandler(this.PlotChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.SaveContextMenuStrip.ResumeLayout(false);
            this.ChartGroupBox.ResumeLayout(false);
            this.ChartGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
