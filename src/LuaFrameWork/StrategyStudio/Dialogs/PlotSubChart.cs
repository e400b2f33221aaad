/*
 * Divides one Chart control into a grid of chart areas, plots Lua tables into them, and provides a
 * side panel to restyle a series, set an area's axis range and save the chart as an image. The
 * two-argument constructor builds one area and one legend per grid cell. It tags each area with
 * its row, column and ordinal and places it in percent coordinates; the plot methods find their
 * target area by matching that tag against the requested row and column. PlotXChart runs on the
 * caller's thread, while PlotXY queues PlotXYChart onto MainForm's thread with BeginInvoke. Both
 * record each plotted area's computed axis range in CtScoList, keyed by area index, which the
 * range boxes and the reset button read back. An optional Lua options table is flattened by
 * Analyticparameters into comma-joined strings that ChangeStyle4Options, ChangeStyle and
 * changeColor apply to each new series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DesignView.CustomControls;
using StrategyStudio.MainForms;
using Charttype = System.Windows.Forms.DataVisualization.Charting.SeriesChartType;
using LuaInterface;
using System.Collections;

namespace StrategyStudio.Dialogs
{
    public partial class PlotSubChart : BaseControl
    {
        /// <summary>
        /// Grid size given to the two-argument constructor. The layout there divides by both, so
        /// each must be at least 1; zero makes the integer division throw DivideByZeroException.
        /// </summary>
        int col, row;
        /// <summary>
        /// Set to true only at the end of the two-argument constructor, once the grid of areas
        /// exists; the parameterless constructor leaves it false.
        /// </summary>
        public bool Isfunded = false;
        /// <summary>
        /// Set while PlotXYChart parses X values that are plain text labels; it then decides which
        /// X list the Y count is checked against and bound to.
        /// </summary>
        private bool IsStringValue = false;
        /// <summary>
        /// Same role as IsStringValue for X text that parses as yyyyMMddHHmmss dates; at most one
        /// of the two is true for an area.
        /// </summary>
        private bool IsTimeValue = false;
        /// <summary>
        /// Counts saves started through SaveImg. SaveAsToolStripMenuItem_Click opens the dialog
        /// while it is below 1, and the other menu item resets it to 0.
        /// </summary>
        private int Savetime = 0;
        /// <summary>
        /// Path chosen in the last save dialog; once set, the quick-save item writes to it again
        /// without asking.
        /// </summary>
        private string localFilePath;

        List<Chart> CtList = new List<Chart>();
        List<double> CtSizeList = new List<double>();
        /// <summary>
        /// Axis range recorded per plotted area, keyed by the area's index in chart1.ChartAreas: X
        /// minimum, X maximum, Y minimum, Y maximum, then the X and Y ScaleView.Size read before
        /// the range was applied. Entries go in with Add, so an area can receive one plot through
        /// these methods; a second plot into it throws ArgumentException.
        /// </summary>
        Dictionary<int, double[]> CtScoList = new Dictionary<int, double[]>();
        /// <summary>
        /// Title texts already placed by the main option. A text in this list is not placed again,
        /// so two areas cannot show the same title text.
        /// </summary>
        List<string> titleslist = new List<string>();
        /// <summary>
        /// Leaves the single designer area without a Tag. The plot methods call Tag.ToString() on
        /// every area, so plotting needs the two-argument constructor.
        /// </summary>
        public PlotSubChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a rows by columns grid of chart areas inside the one chart. The areas are
        /// numbered row by row from 1, and each has its own legend docked outside it.
        /// </summary>
        public PlotSubChart(int rows,int columns)
        {
            row = rows;
            col = columns;
            InitializeComponent();

            // Tag format is "row,column,ordinal". The designer area is always cell 1,1, and the
            // plot methods parse the first two parts to find their target.
            this.chart1.ChartAreas[0].Tag = "1,1,1";
            // Legends are paired with areas by position in their collections, so the designer
            // legend belongs to the designer area.
            this.chart1.Legends[0].IsDockedInsideChartArea = false;
            this.chart1.Legends[0].DockedToChartArea = this.chart1.ChartAreas[0].Name;

            // Cell count. Ordinal 1 is the designer area, so the loop below adds ordinals 2 to
            // rows*columns, and a 1 by 1 grid adds nothing.
            int SeriesNum = columns * rows;
            if (SeriesNum > 1)
            {
                for (int i = 2; i < SeriesNum + 1; i++)
                {
                    int r = 0, c = 0;
                    // Turns a 1-based ordinal into row and column, filling each row left to right.
                    // With 3 columns, ordinal 3 gives 3 % 3 == 0, so row 3 / 3 = 1 and column 3;
                    // ordinal 4 gives row 4 / 3 + 1 = 2 and column 4 % 3 = 1.
                    if (i % columns == 0)
                    {
                        r = i / columns;
                        c = columns;
                    }
                    else
                    {
                        r = i / columns + 1;
                        c = i % columns;
                    }
                    


                    // Tag text for this cell; in a 3-column grid, ordinal 4 yields "2,1,4".
                    StringBuilder sb = new StringBuilder();
                    sb = sb.AppendFormat("{0},{1},{2}", r, c, i);
                    string tabstr = sb.ToString();

                    // Each extra area is styled like the designer area, with default axis titles
                    // that the xlab and ylab options overwrite and a transparent cursor selection.
                    ChartArea chartarea = new ChartArea();
                    chartarea.Tag = tabstr;

                    chartarea.AxisX.LineColor = System.Drawing.Color.Silver;
                    chartarea.AxisX.MajorGrid.Interval = 0D;
                    chartarea.AxisX.MajorGrid.IntervalOffset = 0D;
                    chartarea.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    chartarea.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    chartarea.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
                    chartarea.AxisX.MajorTickMark.Interval = 0D;
                    chartarea.AxisX.MajorTickMark.IntervalOffset = 0D;
                    chartarea.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    chartarea.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    chartarea.AxisX.Title = "Xlib";
                    chartarea.AxisX2.LineColor = System.Drawing.Color.Silver;
                    chartarea.AxisX2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
                    chartarea.AxisX2.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
                    chartarea.AxisX2.MinorGrid.LineColor = System.Drawing.Color.LightGray;
                    chartarea.AxisY.LineColor = System.Drawing.Color.LightGray;
                    chartarea.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
                    chartarea.AxisY.Title = "Ylib";
                    chartarea.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
                    chartarea.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Silver;

                    chartarea.BackColor = System.Drawing.Color.AliceBlue;
                    chartarea.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
                    chartarea.BorderColor = System.Drawing.Color.LightGray;

                    chartarea.CursorX.IsUserEnabled = true;
                    chartarea.CursorX.IsUserSelectionEnabled = true;
                    chartarea.CursorX.LineColor = System.Drawing.Color.WhiteSmoke;
                    chartarea.CursorX.SelectionColor = System.Drawing.Color.Transparent;
                    chartarea.CursorY.IsUserEnabled = true;
                    chartarea.CursorY.IsUserSelectionEnabled = true;
                    chartarea.CursorY.LineColor = System.Drawing.Color.WhiteSmoke;
                    chartarea.CursorY.SelectionColor = System.Drawing.Color.Transparent;

                    // Names continue the designer's ChartArea1 as ChartArea2, ChartArea3 and so
                    // on. Series, titles and the area list all refer to areas by this name.
                    chartarea.Name = string.Format("ChartArea{0}", i);

                    // The legend name ends in i + 1 rather than i, but only its position is used.
                    // Each legend is added in step with its area, which keeps Legends[k] paired
                    // with ChartAreas[k] for the plot methods.
                    Legend legend = new Legend();
                    legend.DockedToChartArea = chartarea.Name;
                    legend.IsDockedInsideChartArea = false;
                    legend.Name = "lgd" + (i + 1);
                    legend.Position.Auto = true;
                    chart1.Legends.Add(legend);
                    chart1.ChartAreas.Add(chartarea);
                }
            }
            // Area height and width in percent of the chart, after integer division. For a 2 by 2
            // grid, heightspace = (92 - 2) / 2 - 2 = 43 and widthspace = (80 - 2) / 2 - 2 = 37; a
            // 1 by 1 grid gives 89 and 77.
            int heightspace = (92 - row) / row - 2;
            int widthspace = (80 - col) / col - 2;


            // Places every area, including the designer one, by hand from its tag, so the chart's
            // automatic layout does not rearrange them.
            for (int i = 0; i < chart1.ChartAreas.Count; i++)
            {
                chart1.ChartAreas[i].Position.Auto = false;

                // The tag is parsed back into row, column and ordinal; only row and column affect
                // placement.
                string tabstring = this.chart1.ChartAreas[i].Tag.ToString();
                string[] tabstrings = tabstring.Split(',');
                int tabrow = Convert.ToInt32(tabstrings[0].ToString());
                int tabcolumns = Convert.ToInt32(tabstrings[1].ToString());
                int tabindex = Convert.ToInt32(tabstrings[2].ToString());

                // Top and left edges in percent. In a 2 by 2 grid, row 1 starts at 9 and row 2 at
                // 8 + 1 + (43 + 3) * 1 = 55, ending at 98. Column 1 starts at 3 and column 2 at 2
                // + 1 + (37 + 8) * 1 = 48, ending at 85, which leaves a strip on the right.
                int height = 8 + (row - 1) + (heightspace + 3) * (tabrow - 1);
                int width = 2 + (col - 1) + (widthspace + 8) * (tabcolumns - 1);

                chart1.ChartAreas[i].Position.X = float.Parse(width.ToString());
                chart1.ChartAreas[i].Position.Y = float.Parse(height.ToString());
                chart1.ChartAreas[i].Position.Height = float.Parse(heightspace.ToString());
                chart1.ChartAreas[i].Position.Width = float.Parse(widthspace.ToString());
            }

            // The side panel stays disabled until a plot has filled its series and area lists.
            groupBox1.Enabled = false;
            ChartGroupBox.Enabled = false;
            this.Isfunded = true;
        }

        /// <summary>
        /// Runs once when the control loads. It wires the numeric key filter to the four range
        /// boxes and keeps line width off until ChangeStyle gives a series a line-type chart.
        /// </summary>
        private void PlotSubChart_Load(object sender, EventArgs e)
        {

            this.MinimumSize = new Size(500, 200);
            this.XstartValue.KeyPress += new KeyPressEventHandler(XstartValue_KeyPress);
            this.YendValue.KeyPress += new KeyPressEventHandler(YendValue_KeyPress);
            this.XendValue.KeyPress += new KeyPressEventHandler(XendValue_KeyPress);
            this.YstartValue.KeyPress += new KeyPressEventHandler(YstartValue_KeyPress);

            // Turning shortcuts off also blocks the paste keys, so typed keys passing tb_KeyPress
            // are the only way text enters these boxes.
            XstartValue.ShortcutsEnabled = false;      //禁用右键菜单
            XendValue.ShortcutsEnabled = false;
            YstartValue.ShortcutsEnabled = false;
            YendValue.ShortcutsEnabled = false;
            // Enabled again only by ChangeStyle, for line, step-line and spline series.
            LineWidthcomboBox.Enabled = false;

        }
        #region "画图"

        /// <summary>
        /// Plots one Lua table into the area at the given 1-based row and column: each key becomes
        /// an X position and each value a Y value. Unlike PlotXY, it touches the controls directly,
        /// so it must be called on the UI thread.
        /// </summary>
        public void PlotXChart(LuaTable xMembers, object Options, int row, int colomn) //只有一个参数的时候，隐式传入y的值   
        {
            // Options stays null unless a LuaTable was passed; any other type is ignored.
            LuaTable table = null;
            if (Options != null)
            {
                table = Options as LuaTable;
            }
            double n = 0;
            if (double.TryParse(xMembers[1].ToString(), out n))
            {
                for (int i = 0; i < this.chart1.ChartAreas.Count; i++)
                {
                    string tabstring = this.chart1.ChartAreas[i].Tag.ToString();
                    string[] tabstrings = tabstring.Split(',');
                    int tabrow = Convert.ToInt32(tabstrings[0].ToString());
                    int tabcolumns = Convert.ToInt32(tabstrings[1].ToString());
                    int tabindex = Convert.ToInt32(tabstrings[2].ToString());

                    // Only the area whose tag matches both row and column gets a series; the other
                    // areas are left as they are.
                    if (colomn == tabcolumns && tabrow == row)
                    {
                        // Despite their names, yValues collects the table keys (X) and xValues the
                        // values (Y). yMin/yMax and xMin/xMax follow the same swap, and dicvalue
                        // below stores them in axis order.
                        List<double> yValues = new List<double>();
                        List<double> xValues = new List<double>();
                        // The key range starts at 0, so it always includes 0. Keys 1 to 10 give
                        // {0, 10}, which GetXYRange keeps as 0 to 10.
                        double yMax = 0, yMin = 0;
                        foreach (var value in xMembers.Keys)
                        {
                            double tv = Convert.ToDouble(value.ToString().Trim());
                            if (tv > yMax)
                            {
                                yMax = tv;
                            }

                            if (tv < yMin)
                            {
                                yMin = tv;
                            }
                            yValues.Add(tv);
                        }
                        double[] ScopeRange = { yMin, yMax };

                        ScopeRange = GetXYRange(ScopeRange);
                        yMin = ScopeRange[0];
                        yMax = ScopeRange[1];

                        // The value range starts from the first element rather than 0, so it need
                        // not include 0.
                        double xMax = Convert.ToDouble(xMembers[1].ToString());
                        double xMin = Convert.ToDouble(xMembers[1].ToString());
                        foreach (var value in xMembers.Values)
                        {
                            double tv = Convert.ToDouble(value.ToString().Trim());
                            if (tv > xMax)
                            {
                                xMax = tv;
                            }

                            if (tv < xMin)
                            {
                                xMin = tv;
                            }
                            xValues.Add(tv);

                        }
                        double[] ScopeRangex = { xMin, xMax };

                        ScopeRangex = GetXYRange(ScopeRangex);
                        xMin = ScopeRangex[0];
                        xMax = ScopeRangex[1];

                        // The series joins the chart before binding. Its legend is taken by the
                        // same index i as the area, which relies on the paired collections built
                        // by the constructor.
                        Series series1 = new Series();
                        series1.ChartArea = this.chart1.ChartAreas[i].Name;
                        this.chart1.Series.Add(series1);
                        series1.Legend = this.chart1.Legends[i].Name; //第一个图例和第一个图区一一对应
                        series1.Points.DataBindXY(yValues, new IEnumerable[] { xValues });

                        // The new series and its area are appended to the side-panel lists, which
                        // the property handlers use to find them by name.
                        SeriesItemcomboBox.Items.Add(series1.Name.ToString());
                        comboChartArea.Items.Add(this.chart1.ChartAreas[i].Name);

                        // ScaleView sizes are read before the new range is applied, and are stored
                        // for btnReset_Click to put back.
                        double xsize = this.chart1.ChartAreas[i].AxisX.ScaleView.Size;
                        double ysize = this.chart1.ChartAreas[i].AxisY.ScaleView.Size;

                        double[] dicvalue = { yMin, yMax, xMin, xMax, xsize, ysize };
                        // Recorded before SelectedIndex is set below. That selection raises
                        // comboChartArea_SelectedIndexChanged, which reads CtScoList for the first
                        // listed area; on the first plot, that is this area.
                        CtScoList.Add(i, dicvalue);

                        this.comboChartArea.SelectedIndex = 0;

                        //处理可灵活修改参数
                        int index = -1;
                        // Finds the new series' position by name, with the last match winning.
                        // ChangeStyle4Options works by position, not by the Series object.
                        for (int h = 0; h < (this.chart1.Series.Count); h++)
                        {
                            if (this.chart1.Series[h].Name.ToString() == series1.Name.ToString())
                            {
                                index = h;
                            }
                        }
                        int seriesindex = index;

                        string chartarea = series1.ChartArea;

                        // The X axis gets the key range and the Y axis the value range. The xlim
                        // and ylim options applied below then override these on the chart, while
                        // CtScoList keeps the computed values for the reset button.
                        this.chart1.ChartAreas[chartarea].AxisX.Minimum = Convert.ToDouble(dicvalue[0].ToString());
                        this.chart1.ChartAreas[chartarea].AxisX.Maximum = Convert.ToDouble(dicvalue[1].ToString());
                        this.chart1.ChartAreas[chartarea].AxisY.Minimum = Convert.ToDouble(dicvalue[2].ToString());
                        this.chart1.ChartAreas[chartarea].AxisY.Maximum = Convert.ToDouble(dicvalue[3].ToString());
                        this.chart1.ChartAreas[chartarea].AxisX.ScaleView.Size = Convert.ToDouble(dicvalue[4].ToString());
                        this.chart1.ChartAreas[chartarea].AxisY.ScaleView.Size = Convert.ToDouble(dicvalue[5].ToString());

                        if (table != null)
                        {
                            Dictionary<string, string> options = new Dictionary<string, string>();
                            Analyticparameters(table, options);
                            // Index 0 picks the first entry of each comma list (col, lwd, type,
                            // series) for this single series.
                            ChangeStyle4Options(seriesindex, options, chartarea, 0);
                        }
                        groupBox1.Enabled = true;
                        ChartGroupBox.Enabled = true;
                        // Selecting the first series restyles nothing by itself, as
                        // SeriesItemcomboBox has no change handler.
                        SeriesItemcomboBox.SelectedIndex = 0;
                    }

                }

            }
            else
            {
                // Reached when the first value does not parse as a number; nothing is plotted and
                // the panel stays as it was.
                MessageBox.Show("请检查获取的数据格式是否为数字!");
            }



        }

        /// <summary>
        /// Entry point for X–Y plots. It queues PlotXYChart on MainForm's UI thread with
        /// BeginInvoke and returns at once, so the plot happens later and its errors surface on
        /// that thread, not to this caller.
        /// </summary>
        public void PlotXY(LuaTable xMembers, LuaTable yMembers, object Options, int row, int colomn)
        {
            plotCt plotchart = new plotCt(this.PlotXYChart);
            MainForm.Instance.BeginInvoke(plotchart, new object[] { xMembers, yMembers, Options, row, colomn });
        }
        /// <summary>
        /// Plots Y data against X data in the area at the given row and column. X may be numbers, a
        /// table of numeric columns, numeric strings, yyyyMMddHHmmss date text or plain labels. Y
        /// may be one numeric list, giving one series, or a table of numeric columns, giving one
        /// series each.
        /// </summary>
        private void PlotXYChart(LuaTable xMembers, LuaTable yMembers, object Options, int row, int colomn)//需要两个参数
        {

            try
            {
                LuaTable table = null;
                if (Options != null)
                {
                    table = Options as LuaTable;
                }
                // Every area is scanned, and the tag match selects the target. Tags are unique
                // cells, so at most one area is plotted per call.
                for (int i = 0; i < this.chart1.ChartAreas.Count; i++)
                {
                    string tabstring = this.chart1.ChartAreas[i].Tag.ToString();
                    string[] tabstrings = tabstring.Split(',');
                    int tabrow = Convert.ToInt32(tabstrings[0].ToString());
                    int tabcolumns = Convert.ToInt32(tabstrings[1].ToString());
                    int tabindex = Convert.ToInt32(tabstrings[2].ToString());

                    if (colomn == tabcolumns && tabrow == row)
                    {
                        // X data lands in one of these lists according to its type: labels, dates
                        // or numbers, with one array per X column. The Y columns go to
                        // dimablevaluesfory.
                        List<string[]> valuesforx = new List<string[]>();
                        List<DateTime[]> datetimeValuesforx = new List<DateTime[]>();
                        List<double[]> diablevaluesforx = new List<double[]>();
                        List<double[]> dimablevaluesfory = new List<double[]>();

                        Dictionary<string, string> options = new Dictionary<string, string>();
                        IsStringValue = false;
                        IsTimeValue = false;
                        if (table != null)
                        {
                            Analyticparameters(table, options);
                        }
                        // From here, yMin and yMax hold the X-axis range and xMin and xMax the
                        // Y-axis range; dicvalue below stores them in axis order.
                        double yMax = 0, yMin = 0;
                        //x轴不管是多序列还是单序列
                        if (xMembers[1] is double) //LuaTable应该是一列,yValue可能是多列，也可能是单列
                        {
                            // Lua numbers arrive as double, so a numeric first element selects a
                            // single numeric X list.
                            List<double> xValues = new List<double>();
                            yMax = Convert.ToDouble(xMembers[1].ToString());
                            yMin = Convert.ToDouble(xMembers[1].ToString());
                            foreach (var value in xMembers.Values)
                            {
                                double tv = Convert.ToDouble(value.ToString().Trim());
                                if (tv > yMax)
                                {
                                    yMax = tv;
                                }

                                if (tv < yMin)
                                {
                                    yMin = tv;
                                }
                                xValues.Add(tv);
                            }
                            diablevaluesforx.Add(xValues.ToArray());
                            //For X轴的范围
                            double[] ScopeRange = { yMin, yMax };

                            ScopeRange = GetXYRange(ScopeRange);
                            yMin = ScopeRange[0];
                            yMax = ScopeRange[1];
                            
                        }
                        else if (xMembers[1] is LuaTable)//x轴传递进来的值是一个DataTable类型（多个序列）
                        {
                            // Several X columns, with xMembers[1..n] as tables. Each column's
                            // maximum and minimum go into yValues in pairs, and one overall range
                            // is taken from them. For columns {1,5} and {2,9}, yValues is
                            // [5,1,9,2], giving 1 to 9, which GetXYRange keeps as 1 to 9.
                            List<double> yValues = new List<double>();
                            for (int j = 1; j < xMembers.Values.Count + 1; j++) //Table[j]是j列的值
                            {
                                // Each column's first value seeds its own maximum and minimum;
                                // that value must be numeric.
                                double xMaxwithj = Convert.ToDouble((((LuaTable)xMembers[j]))[1].ToString());
                                double xMinwithj = Convert.ToDouble((((LuaTable)xMembers[j]))[1].ToString());
                                LuaTable ct2 = xMembers[j] as LuaTable;
                                List<double> xValueswithj = new List<double>();
                                foreach (var value in ct2.Values)
                                {
                                    double dt2 = Convert.ToDouble(value.ToString());
                                    if (dt2 > xMaxwithj)
                                    {
                                        xMaxwithj = dt2;
                                    }

                                    if (dt2 < xMinwithj)
                                    {
                                        xMinwithj = dt2;
                                    }
                                    xValueswithj.Add(dt2);
                                }
                                yValues.Add(xMaxwithj);
                                yValues.Add(xMinwithj);
                                diablevaluesforx.Add(xValueswithj.ToArray());
                            }
                            double xmaxvalue = yValues[0];
                            double xminvalue = yValues[0];
                            // Despite their names, xminvalue ends as the largest entry and
                            // xmaxvalue as the smallest; the two assignments after the loop put
                            // them in the right places.
                            for (int h = 0; h < yValues.Count; h++) //确定每列的最大值和最小值，但是每列的值可能还是不相等
                            {
                                if (yValues[h] > xminvalue)
                                {
                                    xminvalue = yValues[h];
                                }

                                if (yValues[h] < xmaxvalue)
                                {
                                    xmaxvalue = yValues[h];
                                }
                            }
                            yMax = xminvalue;
                            yMin = xmaxvalue;
                            double[] ScopeRange = { yMin, yMax };
                            ScopeRange = GetXYRange(ScopeRange);
                            yMin = ScopeRange[0];
                            yMax = ScopeRange[1];
                        }
                        else if (xMembers[1] is string) //无xvalue值的多序列
                        {                          
                            double firstXValue = 0;
                            DateTime t1 = DateTime.Now;

                            // Date detection looks only at the first element. Every later element
                            // must match the same format, or ParseExact throws into the catch
                            // below.
                            if (DateTime.TryParseExact(xMembers[1].ToString(), "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out t1))
                            {
                                List<DateTime> datetimeValues = new List<DateTime>();
                                foreach (var value in xMembers.Values)
                                {
                                    DateTime dt = DateTime.ParseExact(value.ToString().Trim(), "yyyyMMddHHmmss", null);
                                    datetimeValues.Add(dt);
                                }
                                datetimeValuesforx.Add(datetimeValues.ToArray());
                                // For dates the X range spans this area's earliest and latest
                                // values, and GetXYRange is skipped.
                                yMin = datetimeValues[0].ToOADate();
                                yMax = yMin;
                                // ToOADate gives the double the chart uses for DateTime X values,
                                // so the X range runs from the earliest to the latest entry.
                                foreach (DateTime d in datetimeValues)
                                {
                                    if (d.ToOADate() < yMin) yMin = d.ToOADate();
                                    if (d.ToOADate() > yMax) yMax = d.ToOADate();
                                }
                                // IsTimeValue and IsStringValue are fields, cleared for each area
                                // plotted and set to true here. Once set, they decide the binding
                                // and the count checks for this area's plot.
                                IsTimeValue = true;
                                
                            }
                            else if (double.TryParse(xMembers[1].ToString(), out firstXValue))
                            {
                                List<double> diableValues = new List<double>();
                                yMax = Convert.ToDouble(xMembers[1].ToString());
                                yMin = Convert.ToDouble(xMembers[1].ToString());
                                foreach (var value in xMembers.Values)
                                {
                                    double dt = Convert.ToDouble(value.ToString().Trim());
                                    if (dt > yMax)
                                    {
                                        yMax = dt;
                                    }

                                    if (dt < yMin)
                                    {
                                        yMin = dt;
                                    }
                                    diableValues.Add(dt);
                                }
                                diablevaluesforx.Add(diableValues.ToArray());

                                //For X轴的范围
                                double[] ScopeRange = { yMin, yMax };

                                ScopeRange = GetXYRange(ScopeRange);
                                yMin = ScopeRange[0];
                                yMax = ScopeRange[1];

                            }
                            else
                            {
                                // Any other text is kept as labels. Points are bound by position,
                                // and the count checks below compare Y against this list's length.
                                List<string> stringValues = new List<string>();
                                foreach (var value in xMembers.Values)
                                {
                                    string dt = value.ToString().Trim();
                                    stringValues.Add(dt);
                                }
                                valuesforx.Add(stringValues.ToArray());
                                // Labels leave the X range to the chart (NaN), as their points
                                // are placed by position.
                                yMin = double.NaN;
                                yMax = double.NaN;
                                IsStringValue = true;
                            }

                        }


                        //y轴如果有进来的话，进来或者全是值，或者全是table，如果都不是则是x轴进来是值，y轴进来的时候是对象，则会把y画在x值上，i+10
                        double xMax = 0;
                        double xMin = 0;

                        // Y as a single numeric list gives one series, which must have as many
                        // points as the first X list of the detected kind.
                        if (yMembers[1] is double)
                        {
                            List<double> xValues = new List<double>();
                            xMax = Convert.ToDouble((yMembers[1]).ToString());
                            xMin = Convert.ToDouble((yMembers[1]).ToString());
                            foreach (var value in yMembers.Values)
                            {
                                double tv = Convert.ToDouble(value.ToString().Trim());
                                if (tv > xMax)
                                {
                                    xMax = tv;
                                }

                                if (tv < xMin)
                                {
                                    xMin = tv;
                                }
                                xValues.Add(tv);
                            }
                            // On a count mismatch the method returns at once: the panel is
                            // disabled and no later area is reached.
                            if (IsStringValue)
                            {
                                if (xValues.Count != valuesforx[0].Length)
                                {
                                    MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                    ChartGroupBox.Enabled = false;
                                    this.groupBox1.Enabled = false;
                                    return;
                                }
                            }
                            else if (IsTimeValue)
                            {
                                if (xValues.Count != datetimeValuesforx[0].Length)
                                {
                                    MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                    ChartGroupBox.Enabled = false;
                                    this.groupBox1.Enabled = false;
                                    return;
                                }
                            }
                            else
                            {
                                // For numbers, only the first X column is compared and bound, even
                                // if X held several.
                                if (xValues.Count != diablevaluesforx[0].Length)
                                {

                                    MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                    ChartGroupBox.Enabled = false;
                                    this.groupBox1.Enabled = false;
                                    return;
                                }
                            }
                            
                            //For Y轴的范围
                            double[] ScopeRange = { xMin, xMax };

                            // The Y range is rounded outward; values 3 to 47, for example, become
                            // 2 to 48.
                            ScopeRange = GetXYRange(ScopeRange);
                            xMin = ScopeRange[0];
                            xMax = ScopeRange[1];

                            // Here ChartArea is set before the series joins the chart, and the
                            // legend is again taken by index i.
                            Series series1 = new Series();

                            series1.ChartArea = this.chart1.ChartAreas[i].Name;
                            comboChartArea.Items.Add(this.chart1.ChartAreas[i].Name);
                            series1.Legend = this.chart1.Legends[i].Name; //第一个图例和第一个图区一一对应
                            this.chart1.Series.Add(series1);
                            if (IsStringValue)
                            {
                                // The bound X type follows the flags set during X parsing: string
                                // labels, DateTime values or doubles.
                                series1.Points.DataBindXY(valuesforx[0], new IEnumerable[] { xValues });
                            }
                            else if (IsTimeValue)
                            {
                                series1.Points.DataBindXY(datetimeValuesforx[0], new IEnumerable[] { xValues });
                            }
                            else
                            {
                                series1.Points.DataBindXY(diablevaluesforx[0], new IEnumerable[] { xValues });
                            }

                            SeriesItemcomboBox.Items.Add(series1.Name.ToString());

                            double xsize = this.chart1.ChartAreas[i].AxisX.ScaleView.Size;
                            double ysize = this.chart1.ChartAreas[i].AxisY.ScaleView.Size;

                            double[] dicvalue = { yMin, yMax, xMin, xMax, xsize, ysize };
                            // Add throws if area i already has a range recorded; the catch below
                            // reports and rethrows the exception.
                            CtScoList.Add(i, dicvalue);

                            this.chart1.ChartAreas[i].AxisX.Minimum = Convert.ToDouble(dicvalue[0].ToString());
                            this.chart1.ChartAreas[i].AxisX.Maximum = Convert.ToDouble(dicvalue[1].ToString());
                            this.chart1.ChartAreas[i].AxisY.Minimum = Convert.ToDouble(dicvalue[2].ToString());
                            this.chart1.ChartAreas[i].AxisY.Maximum = Convert.ToDouble(dicvalue[3].ToString());
                            this.chart1.ChartAreas[i].AxisX.ScaleView.Size = Convert.ToDouble(dicvalue[4].ToString());
                            this.chart1.ChartAreas[i].AxisY.ScaleView.Size = Convert.ToDouble(dicvalue[5].ToString());

                            // On the first plot this raises comboChartArea_SelectedIndexChanged,
                            // loading the range boxes from the entry just added.
                            this.comboChartArea.SelectedIndex = 0;

                            //处理可灵活修改参数
                            if(table != null)
                            {
                                // Options apply after the computed range, so xlim and ylim win on
                                // the chart. The series is located by name, because
                                // ChangeStyle4Options needs its position.
                                int index = -1;
                                for (int h = 0; h < (this.chart1.Series.Count); h++)
                                {
                                    if (this.chart1.Series[h].Name.ToString() == series1.Name.ToString())
                                    {
                                        index = h;
                                    }
                                }
                                int seriesindex = index;
                                string chartarea = series1.ChartArea;
                                ChangeStyle4Options(seriesindex, options, chartarea, 0);
                            }
                            
                        }
                        else if (yMembers[1] is LuaTable)
                        {
                            // Names for the Y columns come from the series option. They are split
                            // without empty parts, so the trailing comma from Analyticparameters
                            // adds nothing: "a,b," gives ["a","b"].
                            string[] parameters = null;
                            if (table != null)
                            {
                                foreach (var option in options)  //多序列的对序列名称的特殊处理
                                {
                                    if (option.Key.ToString() == "series")
                                    {
                                        parameters = option.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    }
                                }
                            }
                               
                            List<double> yValues = new List<double>();
                            // Each Y column is a table read by index from 1 to the count. Its
                            // values are counted against the X data before the column is accepted.
                            for (int j = 1; j < yMembers.Values.Count + 1; j++) //Table[j]是j列的值
                            {
                                double xMaxwithj = Convert.ToDouble((((LuaTable)yMembers[j]))[1].ToString());
                                double xMinwithj = Convert.ToDouble((((LuaTable)yMembers[j]))[1].ToString());
                                LuaTable ct2 = yMembers[j] as LuaTable;
                                List<double> yValueswithj = new List<double>();
                                foreach (var value in ct2.Values)
                                {
                                    double dt2 = Convert.ToDouble(value.ToString());
                                    if (dt2 > xMaxwithj)
                                    {
                                        xMaxwithj = dt2;
                                    }

                                    if (dt2 < xMinwithj)
                                    {
                                        xMinwithj = dt2;
                                    }
                                    yValueswithj.Add(dt2);
                                }

                                if (IsStringValue)
                                {
                                    if (yValueswithj.Count != valuesforx[0].Length)
                                    {
                                        MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                        ChartGroupBox.Enabled = false;
                                        this.groupBox1.Enabled = false;
                                        return;
                                    }
                                }
                                else if (IsTimeValue)
                                {
                                    if (yValueswithj.Count != datetimeValuesforx[0].Length)
                                    {
                                        MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                        ChartGroupBox.Enabled = false;
                                        this.groupBox1.Enabled = false;
                                        return;
                                    }
                                }
                                else
                                {
                                    // With one numeric X column, every Y column is compared to it;
                                    // with several, Y column j must match X column j. With no
                                    // numeric X column, no check is made here.
                                    if (diablevaluesforx.Count == 1)
                                    {
                                        if (yValueswithj.Count != diablevaluesforx[0].Length)
                                        {
                                            MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            ChartGroupBox.Enabled = false;
                                            this.groupBox1.Enabled = false;
                                            return;
                                        }
                                    }
                                    else if (diablevaluesforx.Count > 1)
                                    {
                                        if (yValueswithj.Count != diablevaluesforx[j - 1].Length)
                                        {

                                            MessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            ChartGroupBox.Enabled = false;
                                            this.groupBox1.Enabled = false;
                                            return;
                                        }
                                    }
                                   
                                }
                                
                                // Per-column extremes are pooled in pairs, as for X columns, and
                                // the overall Y range is taken from them.
                                yValues.Add(xMaxwithj);
                                yValues.Add(xMinwithj);
                                dimablevaluesfory.Add(yValueswithj.ToArray());
                            }

                            // As for X columns, yminvalue ends as the largest entry and ymaxvalue
                            // as the smallest; the next assignments put them in place.
                            double ymaxvalue = yValues[0];
                            double yminvalue = yValues[0];
                            for (int h = 0; h < yValues.Count; h++) //确定每列的最大值和最小值，但是每列的值可能还是不相等
                            {
                                if (yValues[h] > yminvalue)
                                {
                                    yminvalue = yValues[h];
                                }

                                if (yValues[h] < ymaxvalue)
                                {
                                    ymaxvalue = yValues[h];
                                }
                            }

                            xMax = yminvalue;
                            xMin = ymaxvalue;
                            //For Y轴的范围
                            double[] ScopeRange = { xMin, xMax };

                            ScopeRange = GetXYRange(ScopeRange);
                            xMin = ScopeRange[0];
                            xMax = ScopeRange[1];

                            // The area is listed once here, whatever the number of Y columns.
                            comboChartArea.Items.Add(this.chart1.ChartAreas[i].Name);
                            //xlim
                            double xsize = this.chart1.ChartAreas[i].AxisX.ScaleView.Size;
                            double ysize = this.chart1.ChartAreas[i].AxisY.ScaleView.Size;
                            //正确定坐标轴范围

                            double[] dicvalue = { yMin, yMax, xMin, xMax, xsize, ysize };
                            // The range is recorded and applied before any series exists in this
                            // area; the series built below do not change it.
                            CtScoList.Add(i, dicvalue);

                            this.chart1.ChartAreas[i].AxisX.Minimum = Convert.ToDouble(dicvalue[0].ToString());
                            this.chart1.ChartAreas[i].AxisX.Maximum = Convert.ToDouble(dicvalue[1].ToString());
                            this.chart1.ChartAreas[i].AxisY.Minimum = Convert.ToDouble(dicvalue[2].ToString());
                            this.chart1.ChartAreas[i].AxisY.Maximum = Convert.ToDouble(dicvalue[3].ToString());
                            this.chart1.ChartAreas[i].AxisX.ScaleView.Size = Convert.ToDouble(dicvalue[4].ToString());
                            this.chart1.ChartAreas[i].AxisY.ScaleView.Size = Convert.ToDouble(dicvalue[5].ToString());

                            this.comboChartArea.SelectedIndex = 0;

                            // One shared X list of any kind: every Y column becomes a series over
                            // it. The continue below skips the pairwise case and moves on to the
                            // next area.
                            if (diablevaluesforx.Count == 1|| valuesforx.Count ==1 || datetimeValuesforx.Count == 1)
                            {
                                if (dimablevaluesfory.Count > 0)
                                {
                                    for (int j = 0; j < dimablevaluesfory.Count; j++)
                                    {
                                        // A name from the series option is set before the series
                                        // joins the chart; without one, the series keeps the name
                                        // it gets by default.
                                        Series series2 = new Series();

                                        if (table != null)
                                        {
                                            if (parameters != null && j < parameters.Length)
                                            {
                                                series2.Name = parameters[j].ToString();
                                            }
                                        }
                                        this.chart1.Series.Add(series2);
                                        // All series of one area share that area's legend, found
                                        // by the same index i.
                                        series2.Legend = this.chart1.Legends[i].Name; //第一个图例和第一个图区一一对应
                                        SeriesItemcomboBox.Items.Add(series2.Name.ToString()); //把每个序列名字的初始值传下去

                                        if (IsStringValue)
                                        {
                                            series2.Points.DataBindXY(valuesforx[0], new IEnumerable[] { dimablevaluesfory[j] });

                                        }
                                        else if (IsTimeValue)
                                        {
                                            series2.Points.DataBindXY(datetimeValuesforx[0], new IEnumerable[] { dimablevaluesfory[j] });
                                        }
                                        else
                                        {
                                            series2.Points.DataBindXY(diablevaluesforx[0], new IEnumerable[] { dimablevaluesfory[j] });
                                        }
                                        series2.ChartArea = this.chart1.ChartAreas[i].Name.ToString();

                                        //处理灵活修改属性
                                        if (table != null)
                                        {
                                            int index = -1;
                                            for (int h = 0; h < (this.chart1.Series.Count); h++)
                                            {
                                                if (this.chart1.Series[h].Name.ToString() == series2.Name.ToString())
                                                {
                                                    index = h;
                                                }
                                            }
                                            // paraindex j makes the j-th entry of col, lwd, type
                                            // and series apply to the j-th Y column. With col
                                            // {"red","blue"}, the second series turns blue.
                                            int paraindex = j;
                                            int seriesindex = index;
                                            string chartarea = series2.ChartArea;
                                            ChangeStyle4Options(seriesindex, options, chartarea, paraindex);
                                        }

                                    }
                                }
                                continue; //区分是跟数据集绑定的画图和跟图形索引绑定的画图
                            }
                            // Several numeric X columns, with X column j paired to Y column j.
                            // When the two counts differ, no series is added, although the area's
                            // range is already set.
                            if (diablevaluesforx.Count > 0 && dimablevaluesfory.Count > 0 && (diablevaluesforx.Count == dimablevaluesfory.Count))
                            {
                                for (int j = 0; j < dimablevaluesfory.Count; j++)
                                {
                                    Series series2 = new Series();

                                    if (table != null)
                                    {
                                        if (parameters != null && j < parameters.Length)
                                        {
                                            series2.Name = parameters[j].ToString();
                                        }
                                    }
                                    
                                    series2.Legend = this.chart1.Legends[i].Name; //第一个图例和第一个图区一一对应
                                    this.chart1.Series.Add(series2);
                                    SeriesItemcomboBox.Items.Add(series2.Name.ToString()); //把每个序列名字的初始值传下去
                                    // This pairwise binding uses only numeric X. Labels and dates
                                    // always reach the shared-X branch above, because each of
                                    // their lists holds a single array.
                                    series2.Points.DataBindXY(diablevaluesforx[j], new IEnumerable[] { dimablevaluesfory[j] });
                                    series2.ChartArea = this.chart1.ChartAreas[i].Name.ToString();

                                    //处理灵活修改属性
                                    if (table != null)
                                    {
                                        int index = -1;
                                        for (int h = 0; h < (this.chart1.Series.Count); h++)
                                        {
                                            if (this.chart1.Series[h].Name.ToString() == series2.Name.ToString())
                                            {
                                                index = h;
                                            }
                                        }
                                        int paraindex = j;
                                        int seriesindex = index;
                                        string chartarea = series2.ChartArea;
                                        ChangeStyle4Options(seriesindex, options, chartarea, paraindex);
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Y is neither a number nor a table. The method returns before the
                            // enabling lines at its end.
                            MessageBox.Show("您获取的数据格式有误，无法生成图表，请检查数据格式!");
                            return;
                        }

                    }
                }

                // Reached after the scan. SelectedIndex = 0 needs at least one listed series, so a
                // row and column with no plotted series end in an exception handled below.
                groupBox1.Enabled = true;
                ChartGroupBox.Enabled = true;
                SeriesItemcomboBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // The full exception text is shown, then rethrown. Since PlotXY uses BeginInvoke,
                // the rethrow lands on the UI thread, not on PlotXY's caller.
                MessageBox.Show(ex.ToString());
                throw;
            }
            return;

        }
        #endregion
        /// <summary>
        /// Widens [min, max] outward to multiples of a step that is one fifth of the largest power
        /// of ten not above the span. For {3, 47}: span 44, log10 1.64, floor 1, step 2; 3 / 2 =
        /// 1.5 floors to 1 and 47 / 2 = 23.5 ceils to 24, giving {2, 48}. The array is changed in
        /// place and also returned.
        /// </summary>
        private double[] GetXYRange(double[] ScopeRange)
        {  //转换为实际存在的XY进行坐标轴设置
            double tv1 = ScopeRange[0];
            double tv2 = ScopeRange[1];
            // When min equals max, log10(0) is negative infinity and both results come out NaN; a
            // max below the min, or a NaN input, does the same. A NaN axis limit leaves that axis
            // to the chart's automatic scaling.
            double log10Val = Math.Log10(tv2 - tv1);
            double intVal = Math.Floor(log10Val);
            double tbase = Math.Pow(10, -intVal);
            double ld = Math.Pow(10, intVal);

            // Multiplying by 5 * tbase divides by the step, and 0.2 * ld multiplies back by it.
            double tdmin = Math.Floor(tv1 * 5 * tbase) * 0.2 * ld;
            double tdmax = Math.Ceiling(tv2 * 5 * tbase) * 0.2 * ld;

            tv1 = tdmin;
            tv2 = tdmax;

            ScopeRange[0] = tdmin;
            ScopeRange[1] = tdmax;

            return ScopeRange;
        }
        /// <summary>
        /// Flattens the Lua options table into string entries and returns the same dictionary it
        /// fills. List options become their values joined with trailing commas, so col
        /// {"red","blue"} becomes "red,blue,". main, xlab and ylab become their value's text. Keys
        /// are matched case-insensitively after trimming, and unknown keys are skipped.
        /// </summary>
        private Dictionary<string, string> Analyticparameters(LuaTable parameters, Dictionary<string, string> options)
        {
            foreach (DictionaryEntry p in parameters)
            {
                string plotparameter = p.Key.ToString().ToUpper().Trim();
                //判断只支持以下几个属性

                switch (plotparameter)
                {
                    case "LWD":
                        StringBuilder sb = new StringBuilder();
                        // The list options need a table value; any other value leaves the cast
                        // result null and the foreach throws.
                        LuaTable lt = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in (LuaTable)lt)
                        {
                            // Each element's text is appended with a comma, in the table's
                            // enumeration order.
                            sb.Append(dt.Value.ToString() + ",");
                        }
                        // Add throws if the same option arrives twice under different casing, such
                        // as lwd and LWD.
                        options.Add("lwd", sb.ToString());
                        break; //线条的宽度

                    case "COL":
                        StringBuilder sb2 = new StringBuilder();
                        LuaTable lt2 = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in (LuaTable)lt2)
                        {
                            sb2.Append(dt.Value.ToString() + ",");
                        }
                        options.Add("col", sb2.ToString());
                        break; //线条的颜色

                    case "SERIES":
                        StringBuilder sb3 = new StringBuilder();
                        LuaTable lt3 = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in lt3)
                        {
                            sb3.Append(dt.Value.ToString() + ",");
                        }
                        options.Add("series", sb3.ToString());
                        break;  //线条名称

                    case "TYPE":
                        StringBuilder sb4 = new StringBuilder();
                        LuaTable lt4 = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in lt4)
                        {
                            sb4.Append(dt.Value.ToString() + ",");
                        }
                        options.Add("type", sb4.ToString());
                        break; //线条类型

                    case "XLIM":
                        StringBuilder sb5 = new StringBuilder();
                        LuaTable lt5 = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in lt5)
                        {
                            sb5.Append(dt.Value.ToString() + ",");
                        }
                        options.Add("xlim", sb5.ToString());
                        break; //x轴范围

                    case "YLIM":
                        StringBuilder sb6 = new StringBuilder();
                        LuaTable lt6 = p.Value as LuaTable;
                        foreach (DictionaryEntry dt in lt6)
                        {
                            sb6.Append(dt.Value.ToString() + ",");
                        }
                        options.Add("ylim", sb6.ToString());
                        break; //y轴范围
                    // Text options are taken whole, so a title may contain commas here;
                    // ChangeStyle4Options later ignores a title that commas split into more than
                    // one part.
                    case "MAIN":
                        StringBuilder sb7 = new StringBuilder();
                        sb7.Append(p.Value.ToString());
                        options.Add("main", sb7.ToString());
                        break; //标题
                    case "XLAB":
                        StringBuilder sb9 = new StringBuilder();
                        sb9.Append(p.Value.ToString());
                        options.Add("xlab", sb9.ToString());
                        break; //X轴坐标名称
                    case "YLAB":
                        StringBuilder sb8 = new StringBuilder();
                        sb8.Append(p.Value.ToString());
                        options.Add("ylab", sb8.ToString());
                        break; //Y轴坐标名称
                    default:
                        break;
                }
            }
            return options;
        }

        /// <summary>
        /// Sets the chart type of the series at the given position, from either a ChartTypecomboBox
        /// label or an English keyword matched case-insensitively, and enables the width list only
        /// for line-like types. An unknown text leaves the series as it was. A position of -1 makes
        /// the indexer throw, and the message box below reports it.
        /// </summary>
        private void ChangeStyle(int SelectSerieindex, string linestyle)
        {
            try
            {
                int i = SelectSerieindex;
                string Style = linestyle.ToUpper().Trim(); ;

                switch (Style)
                {
                    case "面积图":
                    case "AREA":
                        this.chart1.Series[i].ChartType = Charttype.Area;//面积图
                        LineWidthcomboBox.Enabled = false; 
                        break;
                    case "方线图":
                    case "STAIRS":
                        this.chart1.Series[i].ChartType = Charttype.StepLine;//方线图 
                        LineWidthcomboBox.Enabled = true;
                        break;
                    case "柱状图":
                    case "HIST":
                        this.chart1.Series[i].ChartType = Charttype.Column;//柱状图
                        LineWidthcomboBox.Enabled = false;  
                        break;
                    case "曲线图":
                    case "CURVE":
                        this.chart1.Series[i].ChartType = Charttype.Spline;//曲线图
                        LineWidthcomboBox.Enabled = true;
                        break;
                    case "折线图":
                    case "LINE":
                        this.chart1.Series[i].ChartType = Charttype.Line;//折线图
                        LineWidthcomboBox.Enabled = true; 
                        break;
                    case "散点图":
                    case "SCATTER":
                        this.chart1.Series[i].ChartType = Charttype.Point;//散点图
                        LineWidthcomboBox.Enabled = false; 
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }
        /// <summary>
        /// Sets one of eight named colors, matched case-insensitively; any other name leaves the
        /// color unchanged. There is no catch here, so an invalid position propagates to the
        /// caller.
        /// </summary>
        private void changeColor(int Seriesindex, string col)//改变线条的颜色
        {
            int Seindex = Seriesindex;

            switch (col.ToUpper().Trim())
            {
                case "YELLOW":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Yellow;
                    break;
                case "MAGENTA":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Magenta;
                    break;
                case "CYAN":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Cyan;
                    break;
                case "RED":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Red;
                    break;
                case "BLUE":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Blue;
                    break;
                case "GREEN":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Green;
                    break;
                case "BLACK":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.Black;
                    break;
                case "WHITE":
                    this.chart1.Series[Seindex].Color = System.Drawing.Color.White;
                    break;
            }

        }
        /// <summary>
        /// Applies parsed options to one new series and its area. paraindex selects which entry of
        /// col, lwd, type and series applies to this series, and an entry past the end of a list is
        /// skipped. xlim, ylim, xlab, ylab and main apply to the whole area, so with several series
        /// they are re-applied once per series.
        /// </summary>
        private void ChangeStyle4Options(int Seriesindex, Dictionary<string, string> optionpar, string ChartAreaName, int paraindex)
        {
            int i = Seriesindex;
            // Original name, kept so the series option can remove it from the series list after
            // renaming.
            string Para = this.chart1.Series[i].Name.ToString();//元字符串
            foreach (KeyValuePair<string, string> pair in optionpar)
            {
                // The title is placed only if it is one comma-free part and its text has not been
                // placed before.
                if (pair.Key.ToString() == "main")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (parameters.Length == 1 && !titleslist.Contains(parameters[0]))
                    {  //只用第一个根坐标轴绑定的标题
                        for (int c = 0; c < chart1.ChartAreas.Count; c++)
                        {
                            if (this.chart1.ChartAreas[c].Name == ChartAreaName)
                            {
                                // Area 0 reuses the designer's Title1; the other areas get a new
                                // Title docked outside them. With main "Price" on ChartArea3, a
                                // Title "Price" is added and docked to ChartArea3.
                                if (c == 0) //放在第一个坐标系里面
                                {
                                    this.chart1.Titles[0].Text = parameters[0];
                                    this.chart1.Titles[0].DockedToChartArea = this.chart1.ChartAreas[0].Name;
                                    this.chart1.Titles[0].IsDockedInsideChartArea = false;
                                    titleslist.Add(parameters[0]);
                                }
                                else
                                {
                                    this.chart1.Titles.Add(new Title(parameters[0]));

                                    // Docks every title with this text; the titleslist check above
                                    // means that is the one just added.
                                    for (int j = 0; j < this.chart1.Titles.Count; j++)
                                    {
                                        if (this.chart1.Titles[j].Text == parameters[0])
                                        {
                                            this.chart1.Titles[j].DockedToChartArea = this.chart1.ChartAreas[c].Name;
                                            this.chart1.Titles[j].IsDockedInsideChartArea = false;
                                            titleslist.Add(parameters[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // main shares no work with the other options, so the remaining checks are
                    // skipped for it.
                    continue;

                }
                if (pair.Key.ToString() == "xlab")
                {
                    // Axis titles go to the area holding this series.
                    this.chart1.ChartAreas[ChartAreaName].AxisX.Title = pair.Value.ToString();
                }
                if (pair.Key.ToString() == "ylab")
                {
                    this.chart1.ChartAreas[ChartAreaName].AxisY.Title = pair.Value.ToString();
                }
                if (pair.Key.ToString() == "type")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // A paraindex past the list leaves the type unchanged, so type {"line"} styles
                    // only the first series.
                    if (paraindex < parameters.Length)
                        ChangeStyle(Seriesindex, parameters[paraindex].ToString());

                }
                // The first two entries become the axis minimum and maximum. They override the
                // computed range on the chart but not in CtScoList, and fewer than two entries
                // throws.
                if (pair.Key.ToString() == "xlim")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    this.chart1.ChartAreas[ChartAreaName].AxisX.Minimum = Convert.ToDouble(parameters[0].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisX.Maximum = Convert.ToDouble(parameters[1].ToString());
                }
                if (pair.Key.ToString() == "ylim")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    this.chart1.ChartAreas[ChartAreaName].AxisY.Minimum = Convert.ToDouble(parameters[0].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisY.Maximum = Convert.ToDouble(parameters[1].ToString());

                }
                // Renaming moves the name to the end of the series list: the old name is removed
                // and the new one appended.
                if (pair.Key.ToString() == "series")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (paraindex < parameters.Length)
                    {
                        SeriesItemcomboBox.Items.Remove(Para);
                        SeriesItemcomboBox.Items.Add(parameters[paraindex].ToString());
                        this.chart1.Series[i].Name = parameters[paraindex].ToString();

                    }
                }
                if (pair.Key.ToString() == "col")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // col {"red"} colors only the first series of a multi-column plot; the later
                    // series keep their colors.
                    if (paraindex < parameters.Length)
                        changeColor(Seriesindex, parameters[paraindex]);

                }
                if (pair.Key.ToString() == "lwd")
                {
                    string[] parameters = pair.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Width text must be an integer. A Lua 2 arrives as "2", but 2.5 gives "2.5"
                    // and Convert.ToInt32 throws.
                    if (paraindex < parameters.Length)
                        this.chart1.Series[i].BorderWidth = Convert.ToInt32(parameters[paraindex].ToString());

                }
            }
        }
        #region 属性事件区

        
        /// <summary>
        /// Applies the chosen chart type to the series selected in SeriesItemcomboBox, defaulting
        /// either list to its first item when nothing is chosen. Setting
        /// ChartTypecomboBox.SelectedIndex here raises this handler again, which applies item 0
        /// before the outer call does the same.
        /// </summary>
        private void ChartTypecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            string seriename = null;
            string seriestyle = null;
           
            if (SeriesItemcomboBox.SelectedItem==null)
            {
                SeriesItemcomboBox.SelectedIndex = 0;
                seriename = SeriesItemcomboBox.SelectedItem.ToString();
            }
            else
            {
                seriename = SeriesItemcomboBox.SelectedItem.ToString();
            }

            if (ChartTypecomboBox.SelectedItem == null)
            {
                ChartTypecomboBox.SelectedIndex = 0;
                seriestyle = ChartTypecomboBox.SelectedItem.ToString();
            }
            else
            { 
                seriestyle = ChartTypecomboBox.SelectedItem.ToString();
            }

            //遍历整个字典找序列的位置
            int index = -1;
            // An unmatched name leaves index -1, which ChangeStyle reports through its catch.
            for (int i = 0; i < (this.chart1.Series.Count); i++)
            {
                if (this.chart1.Series[i].Name.ToString() == seriename.ToString())
                {
                    index = i;
                }
            }

            int s = index;
            ChangeStyle(s, seriestyle);
        }

        /// <summary>
        /// Sets the border width of the selected series from the width list; items "1" to "5" map
        /// to the same widths. The series is looked up by name, and a missing name throws into the
        /// catch.
        /// </summary>
        private void LineWidthcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            try
            {
                string seriename = null;
                string seriewidth = null;
                if (SeriesItemcomboBox.SelectedItem == null)
                {
                    SeriesItemcomboBox.SelectedIndex = 0;
                    seriename = SeriesItemcomboBox.SelectedItem.ToString();
                }
                else
                {
                    seriename = SeriesItemcomboBox.SelectedItem.ToString();
                }
                if (LineWidthcomboBox.SelectedItem == null)
                {
                    LineWidthcomboBox.SelectedIndex = 0;
                    seriewidth = LineWidthcomboBox.SelectedItem.ToString();
                }
                else
                {
                    seriewidth = LineWidthcomboBox.SelectedItem.ToString();
                }
                switch (seriewidth)
                {
                    case "1":
                        this.chart1.Series[seriename].BorderWidth = 1;
                        break;
                    case "2":
                        this.chart1.Series[seriename].BorderWidth = 2;
                        break;
                    case "3":
                        this.chart1.Series[seriename].BorderWidth = 3;

                        break;
                    case "4":
                        this.chart1.Series[seriename].BorderWidth = 4;

                        break;
                    case "5":
                        this.chart1.Series[seriename].BorderWidth = 5;
                        break;
                    default:
                        break;
                }
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
            

        }

        /// <summary>
        /// Loads the range boxes with the range recorded for the chosen area at plot time, not its
        /// current axis limits. An area with no entry leaves the boxes as they were.
        /// </summary>
        private void comboChartArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(comboChartArea.SelectedItem == null)
            {
                return;
            }
            int index = -1;
            for (int i = 0; i < (this.chart1.ChartAreas.Count); i++)
            {
                if (this.comboChartArea.SelectedItem.ToString() == this.chart1.ChartAreas[i].Name.ToString())
                {
                    index = i;
                }
            }

            // Keys are compared as text, which matches exactly when the integers are equal.
            foreach (KeyValuePair<int, double[]> pair in CtScoList)
            {
                if (pair.Key.ToString() == index.ToString())
                {
                    // Order in the stored array: X start, X end, Y start, Y end.
                    double[] xy = pair.Value;
                    XstartValue.Text = xy[0].ToString();
                    XendValue.Text = xy[1].ToString();
                    YstartValue.Text = xy[2].ToString();
                    YendValue.Text = xy[3].ToString();
                }
            }
        }

        /// <summary>
        /// Applies colorDialog.Color to the selected series once the dialog closes; the last
        /// applied color is kept in loResultColor.
        /// </summary>
        private void btnColorChanged_Click(object sender, EventArgs e)
        {
            string seriename = SeriesItemcomboBox.SelectedItem.ToString();
            colorDialog.ShowDialog();
            loResultColor = colorDialog.Color;
            //遍历整个字典找序列的位置
            int index = -1;
            for (int i = 0; i < (this.chart1.Series.Count); i++)
            {
                if (this.chart1.Series[i].Name.ToString() == seriename)
                {
                    index = i;
                }
            }
            this.chart1.Series[index].Color = loResultColor;


        }

        private void btnChangeLineName_Click(object sender, EventArgs e)
        {
            var newlinename = new ChangeLineName();
            newlinename.txtOldName.Text = SeriesItemcomboBox.SelectedItem.ToString();

            if (newlinename.ShowDialog() == DialogResult.OK)
            {
                string modelname = newlinename.txtNewName.Text;
                this.chart1.Series[newlinename.txtOldName.Text].Name = modelname;

                SeriesItemcomboBox.Items.Remove(SeriesItemcomboBox.SelectedItem);
                int serinum = SeriesItemcomboBox.Items.Count;
                    SeriesItemcomboBox.Items.Add(modelname);
                    SeriesItemcomboBox.SelectedIndex = serinum;
                
            }
           
        }

        /// <summary>
        /// Puts the selected area's axes back to the range and ScaleView sizes stored at plot time,
        /// undoing xlim, ylim and the OK button's limits, then refreshes the range boxes.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            string ChartAreaName = null;
            if (comboChartArea.SelectedItem == null)
            {
                return;
            }
            ChartAreaName = comboChartArea.SelectedItem.ToString();

            int chartarealen = -1;
            for (int a = 0; a < (this.chart1.ChartAreas.Count); a++)
            {
                if (comboChartArea.SelectedItem.ToString() == this.chart1.ChartAreas[a].Name.ToString())
                {
                    chartarealen = a;
                }
            }
            foreach (KeyValuePair<int, double[]> pair in CtScoList)
            {
                if (pair.Key.ToString() == chartarealen.ToString())
                {
                    double[] xy = pair.Value;
                    // The ScaleView sizes recorded before the plot set its range are written back
                    // as well.
                    this.chart1.ChartAreas[ChartAreaName].AxisX.Minimum = Convert.ToDouble(xy[0].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisX.Maximum = Convert.ToDouble(xy[1].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisY.Minimum = Convert.ToDouble(xy[2].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisY.Maximum = Convert.ToDouble(xy[3].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisX.ScaleView.Size = Convert.ToDouble(xy[4].ToString());
                    this.chart1.ChartAreas[ChartAreaName].AxisY.ScaleView.Size = Convert.ToDouble(xy[5].ToString());

                    XstartValue.Text = xy[0].ToString();
                    XendValue.Text = xy[1].ToString();
                    YstartValue.Text = xy[2].ToString();
                    YendValue.Text = xy[3].ToString();
                }
            }


        }

        /// <summary>
        /// Applies the four range boxes to the area chosen in comboChartArea, writing the values
        /// both as the cursor selection and as axis limits. They are not stored in CtScoList, so
        /// btnReset_Click returns to the plotted range.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string ChartAreaName = null;
            if (comboChartArea.SelectedItem == null)
            {
                return;
            }
            ChartAreaName = comboChartArea.SelectedItem.ToString();
            // An empty box stops here with a prompt before any parsing; the parse below refuses
            // the remaining bad input.
            if (string.IsNullOrEmpty(this.XstartValue.Text) || string.IsNullOrEmpty(this.XendValue.Text) ||
                string.IsNullOrEmpty(this.YstartValue.Text) || string.IsNullOrEmpty(this.YendValue.Text))
            {
                MessageBox.Show("请输入完整的X,Y范围！");
                return;
            }

            double XStart, XEnd, YStart, Yend;

            // Text that is no number (a lone '-') is refused. Start must be strictly below end on
            // both axes, so the first branches below are the ones taken.
            if (!double.TryParse(this.XstartValue.Text.ToString(), out XStart) || !double.TryParse(this.XendValue.Text.ToString(), out XEnd) || !double.TryParse(this.YstartValue.Text.ToString(), out YStart) || !double.TryParse(this.YendValue.Text.ToString(), out Yend)
                || XStart >= XEnd || YStart >= Yend)
            {
                MessageBox.Show("请输入完整的X,Y范围！");
                return;
            }

            chart1.ChartAreas[ChartAreaName].CursorX.SelectionStart = XStart;
            chart1.ChartAreas[ChartAreaName].CursorX.SelectionEnd = XEnd;
            chart1.ChartAreas[ChartAreaName].CursorY.SelectionStart = YStart;
            chart1.ChartAreas[ChartAreaName].CursorY.SelectionEnd = Yend;

            if (chart1.ChartAreas[ChartAreaName].CursorX.SelectionStart <= chart1.ChartAreas[ChartAreaName].CursorX.SelectionEnd)
            {
                chart1.ChartAreas[ChartAreaName].AxisX.Minimum = chart1.ChartAreas[ChartAreaName].CursorX.SelectionStart;
                chart1.ChartAreas[ChartAreaName].AxisX.Maximum = chart1.ChartAreas[ChartAreaName].CursorX.SelectionEnd;
            }
            else
            {
                chart1.ChartAreas[ChartAreaName].AxisX.Minimum = chart1.ChartAreas[ChartAreaName].CursorX.SelectionEnd;
                chart1.ChartAreas[ChartAreaName].AxisX.Maximum = chart1.ChartAreas[ChartAreaName].CursorX.SelectionStart;
            }

            if (chart1.ChartAreas[ChartAreaName].CursorY.SelectionStart <= chart1.ChartAreas[ChartAreaName].CursorY.SelectionEnd)
            {
                chart1.ChartAreas[ChartAreaName].AxisY.Minimum = chart1.ChartAreas[ChartAreaName].CursorY.SelectionStart;
                chart1.ChartAreas[ChartAreaName].AxisY.Maximum = chart1.ChartAreas[ChartAreaName].CursorY.SelectionEnd;
            }
            else
            {
                chart1.ChartAreas[ChartAreaName].AxisY.Minimum = chart1.ChartAreas[ChartAreaName].CursorY.SelectionStart;
                chart1.ChartAreas[ChartAreaName].AxisY.Maximum = chart1.ChartAreas[ChartAreaName].CursorY.SelectionEnd;
            }
        }

        /// <summary>
        /// Renames the selected series through the ChangeLineName dialog; the old name shown in
        /// that dialog is the key used to find the series.
        /// </summary>
        private void btnChangeName_Click(object sender, EventArgs e)
        {
            var newlinename = new ChangeLineName();
            newlinename.txtOldName.Text = SeriesItemcomboBox.SelectedItem.ToString();

            if (newlinename.ShowDialog() == DialogResult.OK)
            {
                string modelname = newlinename.txtNewName.Text;
                this.chart1.Series[newlinename.txtOldName.Text].Name = modelname;

                // Removing shortens the list by one, so serinum is the index the appended name
                // gets. With 3 names, removing one leaves 2, and the new name is selected at index
                // 2.
                SeriesItemcomboBox.Items.Remove(SeriesItemcomboBox.SelectedItem);
                int serinum = SeriesItemcomboBox.Items.Count;
                SeriesItemcomboBox.Items.Add(modelname);
                SeriesItemcomboBox.SelectedIndex = serinum;
            }
        }
        #endregion
        #region 保存的事件
        /// <summary>
        /// Handles the first menu item. The first time, or while no path is stored, it asks for a
        /// file through SaveImg; after that it rewrites the stored path as Jpeg with no dialog,
        /// whatever format was picked before.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(Savetime < 1 || string.IsNullOrEmpty(localFilePath))
            {
                SaveImg();
                // The counter rises even when the dialog is cancelled; the empty-path test above
                // then brings the dialog back next time.
                Savetime++;
            }
            else
            {
                chart1.SaveImage(this.localFilePath, ChartImageFormat.Jpeg);
                MessageBox.Show(this, "图片保存成功！", "信息提示");
            }
            
        }

        /// <summary>
        /// Handles the second menu item: it always asks for a new file, and the counter reset lets
        /// the first item reuse the new path afterwards.
        /// </summary>
        private void SaveAnoherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Savetime = 0;
            SaveImg();
            Savetime++;
        }
        /// <summary>
        /// Asks for a file and writes the chart in the format of the chosen filter; the extension
        /// of the file name plays no part. Any exception, including one from SaveImage, is shown in
        /// a message box rather than thrown.
        /// </summary>
        private void SaveImg()
        {
            try
            {
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = "Jpg 图片|*.jpg|Bmp 图片|*.bmp|Gif 图片|*.gif|Png 图片|*.png|emf  图片|*.emf";

                // FilterIndex counts from 1, so the switch below maps 1 to Jpeg, 2 to Bmp, 3 to
                // Gif, 4 to Png and 5 to Emf, in filter order.
                saveDlg.FilterIndex = 0;
                saveDlg.RestoreDirectory = true;

                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    // Stored before saving, so the quick-save item can reuse it even if the save
                    // below fails.
                    localFilePath = saveDlg.FileName.ToString();
                    int selectedFilterIndex = saveDlg.FilterIndex;
                    switch (selectedFilterIndex.ToString())
                    {
                        case "1":
                            chart1.SaveImage(this.localFilePath, ChartImageFormat.Jpeg);

                            break;
                        case "2":
                            chart1.SaveImage(this.localFilePath, ChartImageFormat.Bmp);

                            break;
                        case "3":
                            chart1.SaveImage(this.localFilePath, ChartImageFormat.Gif);

                            break;
                        case "4":
                            chart1.SaveImage(this.localFilePath, ChartImageFormat.Png);

                            break;
                        case "5":
                            chart1.SaveImage(this.localFilePath, ChartImageFormat.Emf);
                            break;
                        default:
                            break;
                    }
                    // Shown after the switch whichever branch ran.
                    MessageBox.Show(this, "图片保存成功！", "信息提示");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion


        #region 输入的事件区
        /// <summary>
        /// The four range boxes share one filter; the sender tells tb_KeyPress which box's text to
        /// check.
        /// </summary>
        private void YstartValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_KeyPress(sender, e);
        }

        private void XendValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_KeyPress(sender, e);
        }

        private void YendValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_KeyPress(sender, e);
        }

        private void XstartValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_KeyPress(sender, e);
        }


        /// <summary>
        /// Keeps range input to a signed decimal. Digits and backspace pass; '-' goes only into an
        /// empty box; '.' is allowed once, and neither first nor right after '-'. Typing -, 5, ., 2
        /// gives -5.2.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            //e.KeyChar从按键中获取当前输入的内容
            //将按键的内容存储到一个字符串
            string txt = ((TextBox)sender).Text;
            // \b允许输入退格键 '.'允许输入点 '-'允许输入负号
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.' && e.KeyChar != '-')
            {
                //表示执行了该操作 则不响应用户的此次设置
                //表示我们把这个事件给撤销了
                e.Handled = true;
            }
            else if (e.KeyChar == '-' && txt.Length > 0)
            {
                // The test is on the text length, not the caret, so '-' cannot be put in front of
                // digits already typed.
                e.Handled = true;
            }
            else if (e.KeyChar == '.')
            {
                //原text中 如果没有小数点并不是第一个字符 就允许输入 否则 不允许
                if (txt.IndexOf('.') >= 0 || txt.Length == 0)
                {
                    // Refuses a second '.', as in "1.5" plus '.', and a leading '.' in an empty
                    // box.
                    e.Handled = true;
                }
                else if (txt == "-")
                {
                    // Refuses "-.", so a digit must follow the sign before the point.
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '0' && txt == "-")
            {
                // After a lone '-' a '0' is refused, so "-0.5" cannot be typed while "-5" can.
                e.Handled = true;
            }
        }



        #endregion


        #region 非常重要的私有变量
        /// <summary>
        /// Last color applied through btnColorChanged_Click.
        /// </summary>
        Color loResultColor;
        /// <summary>
        /// Matches PlotXYChart's signature so PlotXY can hand it to BeginInvoke with the five
        /// arguments in order.
        /// </summary>
        private delegate void plotCt(LuaTable xMembers, LuaTable yMembers, object Options, int row, int colomn);
        #endregion

    }
}
