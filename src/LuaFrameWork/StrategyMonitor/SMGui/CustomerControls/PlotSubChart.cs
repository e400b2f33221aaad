/*
 * Plots Lua table data into a grid of chart areas inside one Chart, and lets the user restyle
 * series, change each area's axis range and save the chart as an image. PlotSub must run first: it
 * builds the areas and tags each one "row,col,index", and PlotXChart and PlotXYChart parse that
 * tag to find the cell they were asked to draw in. The plot methods bind series, pad axis ranges
 * through GetXYRange, record each area's default range in CtScoList, and apply Lua options through
 * Analyticparameters and ChangeStyle4Options. The side-panel handlers find series by the names
 * listed in cbSerItem and areas by the names listed in cbCtArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using StrategyStudio.Dialogs;
using LuaInterface;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Collections;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 图像定时绘制
    /// </summary>
    public partial class PlotSubChart : UserControl
    {
        #region 变量声明
        /// <summary>
        /// Receives the guid passed to the two-argument constructor.
        /// </summary>
        string frmGuid = string.Empty;
        string frmName = string.Empty;
        List<System.Windows.Forms.DataVisualization.Charting.Chart> CtList = new List<System.Windows.Forms.DataVisualization.Charting.Chart>();
        List<double> CtSizeList = new List<double>();
        /// <summary>
        /// Default view of each plotted area, keyed by the area's index in chart.ChartAreas: X
        /// minimum, X maximum, Y minimum, Y maximum, then the X and Y ScaleView sizes read before
        /// the plot changed the axes. The plot methods fill it, comboChartArea_SelectedIndexChanged
        /// shows it in the range boxes, and btnReset_Click restores it. Entries are added with
        /// Dictionary.Add, so plotting a second time into the same area throws ArgumentException.
        /// </summary>
        Dictionary<int, double[]> CtScoList = new Dictionary<int, double[]>();
        /// <summary>
        /// Grid column count from PlotSub; the layout loop uses it for the width formula and the
        /// horizontal spacing.
        /// </summary>
        private int col;
        /// <summary>
        /// Grid row count from PlotSub; the layout loop uses it for the height formula and the
        /// vertical spacing.
        /// </summary>
        private int row;
        public bool isfounded = false;//判断chart对象是否已经生成成功
        /// <summary>
        /// Last color read from colorDialog, applied to the selected series.
        /// </summary>
        Color loResultColor;
        /// <summary>
        /// Title texts already placed by ChangeStyle4Options. A text found here is never placed
        /// again, even for a different area.
        /// </summary>
        List<string> titleslist = new List<string>();
        /// <summary>
        /// PlotXYChart clears this flag and isTimeVal for each matched area, and at most one of
        /// them becomes true. Together they choose strList or dateList over XList, both for binding
        /// and for the count checks.
        /// </summary>
        private bool isStrVal = false; //判断表格值是否为字符类型
        private bool isTimeVal = false; //判断表格值是否为时间类型
        /// <summary>
        /// Counts saves made through SaveImg. Zero makes the next Save click open the file dialog,
        /// and Save As resets it to zero before saving.
        /// </summary>
        private int Savetime = 0; //判断是否点击过保存过
        /// <summary>
        /// Path chosen in the last accepted save dialog; later Save clicks write JPEG straight to
        /// it.
        /// </summary>
        private string localFilePath; //保存文件为路径
        #endregion

        #region 构造函数
        /// <summary>
        /// Default constructor; frmGuid stays empty.
        /// </summary>
        public PlotSubChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the guid, then builds the controls through InitializeComponent.
        /// </summary>
        public PlotSubChart(string name, string guid)
        {
            this.Name = name;
            frmGuid = guid;
            InitializeComponent();
        } 




        #endregion

        #region 生成chart对象
        /// <summary>
        /// 生成chart对象
        /// </summary>
        public void PlotSub(int rows, int columns)
        {
            // Must run before either plot method, because they parse every area's Tag and the
            // single area made in InitializeComponent only gets its tag here. Rows and columns are
            // kept in fields for the layout formulas below.
            this.row = rows;
            this.col = columns;
            // Tag format is "row,col,cellNumber", with cells numbered from 1 left to right and
            // then top to bottom; the existing area is cell 1.
            this.chart.ChartAreas[0].Tag = "1,1,1";
            // The first legend is docked outside the first area, as the legends added below are
            // for their areas.
            this.chart.Legends[0].IsDockedInsideChartArea = false;
            this.chart.Legends[0].DockedToChartArea = this.chart.ChartAreas[0].Name;

            // For a 1 by 1 grid no areas are added and only the layout loop below runs.
            int cellCount = columns * rows;
            if (cellCount > 1)
            { 
                // Cell numbers start at 2 because cell 1 already exists.
                for (int i = 2; i < cellCount + 1; i++)
                {
                    int row;
                    int col;
                    // Maps the cell number to its 1-based row and column. With 3 columns, i = 6
                    // divides evenly and gives row 2, column 3; i = 5 gives row 5 / 3 + 1 = 2 and
                    // column 5 % 3 = 2.
                    if (i % columns == 0)
                    {
                        row = i / columns;
                        col = columns;
                    }
                    else
                    {
                        row = i / columns + 1;
                        col = i % columns;
                    }

                    StringBuilder sb = new StringBuilder();
                    // The text holds only digits and commas, so AppendFormat finds no format items
                    // and copies it unchanged; for i = 5 with 3 columns the tag is "2,2,5".
                    sb = sb.AppendFormat(row + "," + col + "," + i + "");
                    string tag = sb.ToString();
                    System.Windows.Forms.DataVisualization.Charting.ChartArea ca = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
                    ca.Tag = tag;
                    ca.AxisX.LineColor = System.Drawing.Color.Silver;
                    // An interval of zero with Auto interval types leaves grid and tick spacing to
                    // the chart.
                    ca.AxisX.MajorGrid.Interval = 0D;
                    ca.AxisX.MajorGrid.IntervalOffset = 0D;
                    ca.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    ca.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    ca.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
                    ca.AxisX.MajorTickMark.Interval = 0D;
                    ca.AxisX.MajorTickMark.IntervalOffset = 0D;
                    ca.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    ca.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    // Default axis titles; the xlab and ylab options replace them in
                    // ChangeStyle4Options.
                    ca.AxisX.Title = "Xlib";
                    ca.AxisX2.LineColor = System.Drawing.Color.Silver;
                    ca.AxisX2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
                    ca.AxisX2.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
                    ca.AxisX2.MinorGrid.LineColor = System.Drawing.Color.LightGray;
                    ca.AxisY.LineColor = System.Drawing.Color.LightGray;
                    ca.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
                    ca.AxisY.Title = "Ylib";
                    ca.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
                    ca.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Silver;
                    ca.BackColor = System.Drawing.Color.AliceBlue;
                    ca.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
                    ca.BorderColor = System.Drawing.Color.LightGray;
                    ca.CursorX.IsUserEnabled = true;
                    ca.CursorX.IsUserSelectionEnabled = true;
                    ca.CursorX.LineColor = System.Drawing.Color.WhiteSmoke;
                    // The selection is drawn transparent on added areas, so setting cursor
                    // selections to the typed range in button1_Click changes the axes without a
                    // visible band.
                    ca.CursorX.SelectionColor = System.Drawing.Color.Transparent;
                    ca.CursorY.IsUserEnabled = true;
                    ca.CursorY.IsUserSelectionEnabled = true;
                    ca.CursorY.LineColor = System.Drawing.Color.WhiteSmoke;
                    ca.CursorY.SelectionColor = System.Drawing.Color.Transparent;
                    // Names are "ChartArea" plus the cell number, so cell 5 is "ChartArea5". The
                    // plot methods list these names in cbCtArea, and the handlers find areas by
                    // them.
                    ca.Name = "ChartArea" + i + "";

                    
                    System.Windows.Forms.DataVisualization.Charting.Legend lgd = new System.Windows.Forms.DataVisualization.Charting.Legend();
                    lgd.DockedToChartArea = ca.Name;
                    lgd.IsDockedInsideChartArea = false;
                    // Legend names use the cell number plus one, so they do not follow the area
                    // numbering and code reaches legends by position instead. Each legend is added
                    // in the same pass as its area, so Legends[i] stays the legend docked to
                    // ChartAreas[i], which the plot methods rely on when assigning ser.Legend.
                    lgd.Name = "lgd" + (i + 1) + "";
                    lgd.Position.Auto = true;
                    chart.Legends.Add(lgd);
                    chart.ChartAreas.Add(ca);
                   
                }
            }
            // Sizes are percentages of the chart, computed with integer division from the grid
            // size. For 2 rows, height = (92 - 2) / 2 - 2 = 43; for 3 columns, width = (80 - 3) /
            // 3 - 2 = 23.
            int height = (92 - row) / row - 2;
            int width = (80 - col) / col - 2;
            // Lays out every area, including cell 1, from the row and column stored in its tag.
            for (int i = 0; i < chart.ChartAreas.Count; i++)
            {
                // Manual positions only take effect with Auto off; Position values are percentages
                // of the chart's size.
                chart.ChartAreas[i].Position.Auto = false;
                string tag = chart.ChartAreas[i].Tag.ToString();
                string[] para = tag.Split(',');
                int row = Convert.ToInt32(para[0].ToString());
                int col = Convert.ToInt32(para[1].ToString());
                int index = Convert.ToInt32(para[2].ToString());
                //初始图形界面的左下角位置纵坐标
                int ypoint = 8 + (this.row - 1) + ((height + 3) * (row - 1));
                //初始图形界面的左下角位置横坐标
                int xpoint = 2 + (this.col - 1) + ((width + 8) * (col - 1));
                // For 2 rows by 3 columns (height 43, width 23), the area at row 2, column 3 gets
                // Y = 8 + 1 + 46 = 55 and X = 2 + 2 + 31 * 2 = 64. It spans 64 to 87 across and 55
                // to 98 down. The integer positions pass through text only to become floats.
                chart.ChartAreas[i].Position.X = float.Parse(xpoint.ToString());
                chart.ChartAreas[i].Position.Y = float.Parse(ypoint.ToString());
                chart.ChartAreas[i].Position.Height = float.Parse(height.ToString());
                chart.ChartAreas[i].Position.Width = float.Parse(width.ToString());
                
            }
            // The style and range groups stay disabled until a plot method enables them after
            // binding data.
            gb.Enabled = false;
            gbCt.Enabled = false;
            this.isfounded = true;
        }
        #endregion
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotSubChart_Load(object sender, EventArgs e)
        {
 
            // Keeps the control at least 500 by 200 pixels.
            this.MinimumSize = new Size(500,200);
            // The four range boxes share one key filter, tb_KeyPress, through these forwarding
            // handlers.
            XstartValue.KeyPress += new KeyPressEventHandler(XstartValue_KeyPress);
            YendValue.KeyPress += new KeyPressEventHandler(YendValue_KeyPress);
            XendValue.KeyPress += new KeyPressEventHandler(XendValue_KeyPress);
            YstartValue.KeyPress += new KeyPressEventHandler(YstartValue_KeyPress);
            // With shortcuts off, the keyboard paste shortcuts and the box's context menu are
            // disabled, so text cannot be pasted in around the key filter.
            XstartValue.ShortcutsEnabled = false; 
            XendValue.ShortcutsEnabled = false; 
            YstartValue.ShortcutsEnabled = false; 
            YendValue.ShortcutsEnabled = false; 
            // Line width stays disabled until ChangeStyle picks a line, step or spline type, the
            // types for which it enables the box.
            cbLinewt.Enabled = false;
        }
        #region PlotXChart
        /// <summary>
        /// 解析数据绘制chart图像，x轴为数据序号
        /// </summary>
        /// <param name="xMembers">绘图数据数组</param>
        /// <param name="Options">绘图参数</param>
        public void PlotXChart(LuaTable xMembers, object Options,int row,int colomn)
        {
            //绘制参数
            LuaTable options = null;
            // A non-table Options value yields null here and is treated as no options.
            if (Options != null)
            {
                options = (Options) as LuaTable;
            }

            double xd = 0;
            if (!double.TryParse(xMembers[1].ToString(), out xd))
            {
                BaseMessageBox.Show("请检查获取的数据格式是否为数字!");
                return;
            }

            // Scans every area and plots only into those whose tag row and column equal the
            // requested ones.
            for (int i = 0; i < this.chart.ChartAreas.Count; i++)
            {
                string tag = this.chart.ChartAreas[i].Tag.ToString();
                string[] para = tag.Split(',');
                int Row = Convert.ToInt32(para[0].ToString());
                int Col = Convert.ToInt32(para[1].ToString());
                int Index = Convert.ToInt32(para[2].ToString());
                if (colomn == Col && Row == row)
                {
                    // Each key of the Lua table becomes an X value, so a plain sequence plots
                    // against its positions 1, 2, 3 and so on.
                    List<double> XData = new List<double>();
                    List<double> YData = new List<double>();
                    // The X bounds start at 0 rather than at the first key, so with positive keys
                    // the X range always includes 0. Keys 1 to 10 give 0 and 10, and GetXYRange
                    // keeps them at 0 and 10.
                    double CtMax = 0;
                    double CtMin = 0;
                    //x轴取数据的序号
                    foreach (var key in xMembers.Keys)
                    {
                        double xkey = Convert.ToDouble(key.ToString().Trim());
                        if (xkey > CtMax)
                        {
                            CtMax = xkey;
                        }
                        if (xkey < CtMin)
                        {
                            CtMin = xkey;
                        }
                        XData.Add(xkey);
                    }
                    double[] XScale = { CtMin, CtMax };
                    XScale = GetXYRange(XScale);
                    CtMin = XScale[0];
                    CtMax = XScale[1];

                    //y轴取数据的值
                    double CtMaxmum1 = Convert.ToDouble(xMembers[1].ToString());
                    double CtMinmum1 = Convert.ToDouble(xMembers[1].ToString());
                    foreach (var value in xMembers.Values)
                    {
                        double ykey = Convert.ToDouble(value.ToString().Trim());
                        if (ykey > CtMaxmum1)
                        {
                            CtMaxmum1 = ykey;
                        }
                        if (ykey < CtMinmum1)
                        {
                            CtMinmum1 = ykey;
                        }
                        YData.Add(ykey);
                    }
                    double[] YScale = { CtMinmum1, CtMaxmum1 };
                    YScale = GetXYRange(YScale);
                    CtMinmum1 = YScale[0];
                    CtMaxmum1 = YScale[1];

                    // The series is added to the chart before its legend, points and combo entry
                    // are set; the name it has after Add is what cbSerItem lists.
                    System.Windows.Forms.DataVisualization.Charting.Series ser = new System.Windows.Forms.DataVisualization.Charting.Series();
                    ser.ChartArea = this.chart.ChartAreas[i].Name;
                    this.chart.Series.Add(ser);
                    // Legends[i] is the legend docked to ChartAreas[i], as built in PlotSub.
                    ser.Legend = this.chart.Legends[i].Name;
                    ser.Points.DataBindXY(XData, YData);
                    this.cbSerItem.Items.Add(ser.Name.ToString());
                    this.cbCtArea.Items.Add(this.chart.ChartAreas[i].Name);
                    // The scale view sizes are read before the axes below change, so CtScoList
                    // keeps the area's view from before plotting for btnReset_Click.
                    double XscaleSize = this.chart.ChartAreas[i].AxisX.ScaleView.Size;
                    double YscaleSize = this.chart.ChartAreas[i].AxisY.ScaleView.Size;
                    double[] ScaleOffset = { CtMin, CtMax, CtMinmum1, CtMaxmum1, XscaleSize, YscaleSize };
                    // Recorded before cbCtArea selects index 0, so its SelectedIndexChanged
                    // handler finds this entry when it fills the range boxes. A second plot into
                    // the same area throws here.
                    CtScoList.Add(i, ScaleOffset);
                    this.cbCtArea.SelectedIndex = 0;

                    // Finds the series' position in chart.Series by name; if several series share
                    // the name, the last match wins.
                    int SelectSerieindex = -1;
                    for (int sitem = 0; sitem < this.chart.Series.Count; sitem++)
                    {
                        if (this.chart.Series[sitem].Name.ToString() == ser.Name.ToString())
                        {
                            SelectSerieindex = sitem;
                        }
                    }
                    int ind = SelectSerieindex;
                    string ChartAreaName = ser.ChartArea;
                    // The area is looked up again by name; it is the same area as ChartAreas[i].
                    this.chart.ChartAreas[ChartAreaName].AxisX.Minimum = Convert.ToDouble(ScaleOffset[0].ToString()); //最小值  
                    this.chart.ChartAreas[ChartAreaName].AxisX.Maximum = Convert.ToDouble(ScaleOffset[1].ToString()); //最大值  
                    this.chart.ChartAreas[ChartAreaName].AxisY.Minimum = Convert.ToDouble(ScaleOffset[2].ToString()); //最小值  
                    this.chart.ChartAreas[ChartAreaName].AxisY.Maximum = Convert.ToDouble(ScaleOffset[3].ToString()); //最大值  
                    this.chart.ChartAreas[ChartAreaName].AxisX.ScaleView.Size = Convert.ToDouble(ScaleOffset[4].ToString());
                    this.chart.ChartAreas[ChartAreaName].AxisY.ScaleView.Size = Convert.ToDouble(ScaleOffset[5].ToString());

                    //如果绘图参数是有lua传入，则根据传入参数调整绘图风格
                    if (options != null)
                    {
                        Dictionary<string, string> optionpar = new Dictionary<string, string>();
                        Analyticparameters(options, optionpar);
                        ChangeStyle4Options(ind, optionpar, ChartAreaName, 0);
                    }
                    // Enabling the panels and selecting the first listed series lets the style
                    // controls act on it.
                    this.gb.Enabled = true;
                    this.gbCt.Enabled = true;
                    this.cbSerItem.SelectedIndex = 0;
                }
            }
        }


        #endregion

        #region PlotXYChart
        /// <summary>
        /// 解析x,y数据绘制chart图像
        /// </summary>
        /// <param name="xMembers">x轴数据</param>
        /// <param name="yMembers">y轴数据</param>
        /// <param name="Options">绘图参数</param>
        public void PlotXYChart(LuaTable xMembers, LuaTable yMembers, object Options, int row, int colomn)
        {
            // Any exception below is shown in a message box and then rethrown to the caller.
            try
            {
                //绘制参数
                LuaTable options = null;
                if (Options != null)
                {
                    options = (Options) as LuaTable;
                }
                 
                    // Only areas whose tag matches row and colomn are plotted into.
                    for (int i = 0; i < this.chart.ChartAreas.Count; i++)
                    {
                        string tag = this.chart.ChartAreas[i].Tag.ToString();
                        string[] para = tag.Split(',');
                        int Row = Convert.ToInt32(para[0].ToString());
                        int Col = Convert.ToInt32(para[1].ToString());
                        int Index = Convert.ToInt32(para[2].ToString());
                        if (colomn == Col && Row == row)
                        {

                            
                            
                            // Each list holds one array per X or Y series. strList and dateList
                            // get at most one array; XList and YList get one per sub-table when
                            // the data is a table of tables.
                            List<string[]> strList = new List<string[]>();
                            List<DateTime[]> dateList = new List<DateTime[]>();
                            List<double[]> XList = new List<double[]>();
                            List<double[]> YList = new List<double[]>();
                            Dictionary<string, string> optionpar = new Dictionary<string, string>();
                            // Cleared for each matched area so the X kind found in an earlier call
                            // does not carry over.
                            isStrVal = false;
                            isTimeVal = false;

                            // Options are parsed before the data because the Y-table branch needs
                            // the series names up front.
                            if (options != null)
                            {
                                Analyticparameters(options, optionpar);
                            }
                            double CtMax = 0;
                            double CtMin = 0;
                            //当X轴数据是double类型
                            if (xMembers[1] is double)
                            {
                                List<double> XData = new List<double>();
                                // Numeric X: the bounds start from the first value and are then
                                // padded by GetXYRange.
                                CtMax = Convert.ToDouble(xMembers[1].ToString());
                                CtMin = Convert.ToDouble(xMembers[1].ToString());
                                foreach (var value in xMembers.Values)
                                {

                                    double ykey = Convert.ToDouble(value.ToString().Trim());
                                    if (ykey > CtMax)
                                    {
                                        CtMax = ykey;
                                    }
                                    if (ykey < CtMin)
                                    {
                                        CtMin = ykey;
                                    }
                                    XData.Add(ykey);
                                }

                                XList.Add(XData.ToArray());
                                double[] CtScale = { CtMin, CtMax };
                                CtScale = GetXYRange(CtScale);
                                CtMin = CtScale[0];
                                CtMax = CtScale[1];

                            }
                            //当X轴数据是luatable类型
                            else if (xMembers[1] is LuaTable)
                            {
                                List<double> XData = new List<double>();
                                for (int k = 1; k < xMembers.Values.Count + 1; k++)
                                {
                                    // A non-table element gives null and the next line throws,
                                    // which the catch reports.
                                    LuaTable luaTable = xMembers[k] as LuaTable;
                                    double CtMaxmum = Convert.ToDouble(luaTable[1].ToString());
                                    double CtMinmum = Convert.ToDouble(luaTable[1].ToString());
                                    List<double> Data = new List<double>();

                                    foreach (var value in luaTable.Values)
                                    {
                                        double ykey = Convert.ToDouble(value.ToString().Trim());
                                        if (ykey > CtMaxmum)
                                        {
                                            CtMaxmum = ykey;
                                        }
                                        if (ykey < CtMinmum)
                                        {
                                            CtMinmum = ykey;
                                        }
                                        Data.Add(ykey);
                                    }
                                    // Each sub-table contributes its own max and min, and the
                                    // overall extremes come from that list. For {{1,5},{2,9}} the
                                    // list holds 5, 1, 9, 2, giving 1 and 9 before padding.
                                    XData.Add(CtMaxmum);
                                    XData.Add(CtMinmum);
                                    XList.Add(Data.ToArray());

                                }
                                double Max = XData[0];
                                double Min = XData[0];
                                for (int q = 0; q < XData.Count; q++)
                                {
                                    if (XData[q] > Max)
                                    {
                                        Max = XData[q];
                                    }
                                    if (XData[q] < Min)
                                    {
                                        Min = XData[q];
                                    }
                                }
                                CtMax = Max;
                                CtMin = Min;
                                double[] CtScale = { CtMin, CtMax };
                                CtScale = GetXYRange(CtScale);
                                CtMin = CtScale[0];
                                CtMax = CtScale[1];

                            }//当x轴数据是string类型-生成strList
                            else if (xMembers[1] is string)
                            {

                                double ykey = 0;

                                DateTime yDate = DateTime.Now;

                                // The null provider means the current culture. Later values go
                                // through ParseExact and throw if any of them is not in the same
                                // format.
                                if (DateTime.TryParseExact(xMembers[1].ToString(), "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out yDate))
                                {
                                    List<DateTime> Data = new List<DateTime>();
                                    foreach (var value in xMembers.Values)
                                    {

                                        DateTime Date = DateTime.ParseExact(value.ToString().Trim(), "yyyyMMddHHmmss", null);
                                        Data.Add(Date);

                                    }
                                    dateList.Add(Data.ToArray());
                                    // Date X values take their range from this area's earliest
                                    // and latest values. These values are stored as the X reset
                                    // bounds.
                                    CtMin = Data[0].ToOADate();
                                    CtMax = CtMin;
                                    foreach (DateTime d in Data)
                                    {
                                        if (d.ToOADate() < CtMin) CtMin = d.ToOADate();
                                        if (d.ToOADate() > CtMax) CtMax = d.ToOADate();
                                    }
                                    // isTimeVal and isStrVal are fields, cleared for each area
                                    // plotted and set to true here. Once set, they decide the
                                    // branch and the count checks for this area's plot.
                                    isTimeVal = true;
                                }
                                else if (double.TryParse(xMembers[1].ToString(), out ykey))
                                {


                                    List<double> Data = new List<double>();
                                    CtMax = Convert.ToDouble(xMembers[1].ToString());
                                    CtMin = Convert.ToDouble(xMembers[1].ToString());
                                    foreach (var value in xMembers.Values)
                                    {

                                        double ykey1 = Convert.ToDouble(value.ToString().Trim());
                                        if (ykey1 > CtMax)
                                        {
                                            CtMax = ykey1;
                                        }
                                        if (ykey1 < CtMin)
                                        {
                                            CtMin = ykey1;
                                        }
                                        Data.Add(ykey1);
                                    }
                                    XList.Add(Data.ToArray());
                                    double[] CtScale = { CtMin, CtMax };
                                    CtScale = GetXYRange(CtScale);
                                    CtMin = CtScale[0];
                                    CtMax = CtScale[1];
                                }
                                else
                                {
                                    // Plain text is kept as labels; no numeric bounds are computed
                                    // for it.
                                    List<string> Data = new List<string>();
                                    foreach (var value in xMembers.Values)
                                    {
                                        string ykey2 = value.ToString().Trim();

                                        Data.Add(ykey2);

                                    }
                                    strList.Add(Data.ToArray());
                                    // Text X values leave the X range to the chart (NaN), as their
                                    // points are placed by position.
                                    CtMin = double.NaN;
                                    CtMax = double.NaN;
                                    isStrVal = true;
                                }
                            }

                            //当y轴是double类型数据时
                            double CtMaxmum1 = 0;
                            double CtMinmum1 = 0;
                            if (yMembers[1] is double)
                            {
                                List<double> yData = new List<double>();

                                CtMaxmum1 = Convert.ToDouble(yMembers[1].ToString());
                                CtMinmum1 = Convert.ToDouble(yMembers[1].ToString());

                                foreach (var value in yMembers.Values)
                                {

                                    double ykey3 = Convert.ToDouble(value.ToString().Trim());
                                    if (ykey3 > CtMaxmum1)
                                    {
                                        CtMaxmum1 = ykey3;
                                    }
                                    if (ykey3 < CtMinmum1)
                                    {
                                        CtMinmum1 = ykey3;
                                    }
                                    yData.Add(ykey3);
                                }

                                //判断是否为TimeVal类型，如果不是，判断x,y值元素个数是否相等
                                if (isStrVal)
                                {
                                    if (yData.Count != strList[0].Length)
                                    {
                                        BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                        this.gbCt.Enabled = false;
                                        this.gb.Enabled = false;
                                        return;
                                    }
                                }
                                else if (isTimeVal)
                                {
                                    if (yData.Count != dateList[0].Length)
                                    {
                                        BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                        this.gbCt.Enabled = false;
                                        this.gb.Enabled = false;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Numeric or table X: the single Y series must match the first
                                    // X array. If the X kind matched no branch above, XList is
                                    // empty and this indexing throws into the catch.
                                    if (yData.Count != XList[0].Length)
                                    {
                                        BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                        this.gbCt.Enabled = false;
                                        this.gb.Enabled = false;
                                        return;
                                    }
                                }

                                // Y is padded here; timestamp and text X already have their final
                                // bounds.
                                double[] CtScale = { CtMinmum1, CtMaxmum1 };
                                CtScale = GetXYRange(CtScale);
                                CtMinmum1 = CtScale[0];
                                CtMaxmum1 = CtScale[1];


                                System.Windows.Forms.DataVisualization.Charting.Series ser = new System.Windows.Forms.DataVisualization.Charting.Series();
                                ser.ChartArea = this.chart.ChartAreas[i].Name;
                                // The area is listed in cbCtArea once for each plot call that
                                // draws into it.
                                this.cbCtArea.Items.Add(this.chart.ChartAreas[i].Name);
                                // Legends[i] pairs with ChartAreas[i] as built in PlotSub.
                                ser.Legend = this.chart.Legends[i].Name;
                                this.chart.Series.Add(ser);
                                // Binding follows the X kind found above: labels, timestamps or
                                // numbers, always taken from the first X array.
                                if (isStrVal)
                                {
                                    ser.Points.DataBindXY(strList[0], yData);
                                }
                                else if (isTimeVal)
                                {
                                    ser.Points.DataBindXY(dateList[0], yData);
                                }
                                else
                                {
                                    ser.Points.DataBindXY(XList[0], yData);
                                }


                                // The combo lists the series' current name; a rename through the
                                // series option replaces this entry.
                                this.cbSerItem.Items.Add(ser.Name.ToString());
                                double XscaleSize = this.chart.ChartAreas[i].AxisX.ScaleView.Size;
                                double YscaleSize = this.chart.ChartAreas[i].AxisY.ScaleView.Size;
                                double[] ScaleOffset = { CtMin, CtMax, CtMinmum1, CtMaxmum1, XscaleSize, YscaleSize };
                                // As in PlotXChart, the entry must exist before cbCtArea selects
                                // index 0 so the range boxes can be filled. For text X the stored
                                // X bounds are NaN.
                                this.CtScoList.Add(i, ScaleOffset);
                                this.chart.ChartAreas[i].AxisX.Minimum = Convert.ToDouble(ScaleOffset[0].ToString()); //最小值  
                                this.chart.ChartAreas[i].AxisX.Maximum = Convert.ToDouble(ScaleOffset[1].ToString()); //最大值  
                                this.chart.ChartAreas[i].AxisY.Minimum = Convert.ToDouble(ScaleOffset[2].ToString()); //最小值  
                                this.chart.ChartAreas[i].AxisY.Maximum = Convert.ToDouble(ScaleOffset[3].ToString()); //最大值  
                                this.chart.ChartAreas[i].AxisX.ScaleView.Size = Convert.ToDouble(ScaleOffset[4].ToString());
                                this.chart.ChartAreas[i].AxisY.ScaleView.Size = Convert.ToDouble(ScaleOffset[5].ToString());

                                this.cbCtArea.SelectedIndex = 0;
                                //如果绘图参数是有lua传入，则根据传入参数调整绘图风格
                                if (options != null)
                                {
                                    int SelectSerieindex = -1;
                                    for (int sitem = 0; sitem < this.chart.Series.Count; sitem++)
                                    {
                                        if (this.chart.Series[sitem].Name.ToString() == ser.Name.ToString())
                                        {
                                            SelectSerieindex = sitem;
                                        }
                                    }
                                    int ind = SelectSerieindex;
                                    string ChartAreaName = ser.ChartArea;

                                    ChangeStyle4Options(ind, optionpar, ChartAreaName, 0);
                                }
                                
                            }
                            #region y是luatable类型
                            else if (yMembers[1] is LuaTable)
                            {
                                // Names come from the series option. The split drops the empty
                                // entry left by the trailing comma that Analyticparameters
                                // appends, so "a,b," gives a and b.
                                string[] serNames = null;
                                if (options != null)
                                {
                                    foreach (KeyValuePair<string, string> valp in optionpar)
                                    {
                                        if (valp.Key.ToString() == "series")
                                        {
                                            serNames = valp.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                        }
                                    }
                                }

                                List<double> yData = new List<double>();

                                // Each sub-table is one Y series. It is read by the keys 1 to
                                // Values.Count and checked against the matching X data before it
                                // is kept.
                                for (int p = 1; p < yMembers.Values.Count + 1; p++)
                                {
                                    LuaTable yobject = yMembers[p] as LuaTable;
                                    double CtMaxmum = Convert.ToDouble(yobject[1].ToString());
                                    double CtMinmum = Convert.ToDouble(yobject[1].ToString());



                                    List<double> Data = new List<double>();

                                    foreach (var value in yobject.Values)
                                    {
                                        double ykey4 = Convert.ToDouble(value.ToString().Trim());
                                        if (ykey4 > CtMaxmum)
                                        {
                                            CtMaxmum = ykey4;
                                        }
                                        if (ykey4 < CtMinmum)
                                        {
                                            CtMinmum = ykey4;
                                        }
                                        Data.Add(ykey4);
                                    }


                                    //判断是否为TimeVal类型，如果不是，判断x,y值元素个数是否相等
                                    if (isStrVal)
                                    {
                                        if (Data.Count != strList[0].Length)
                                        {
                                            BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            this.gbCt.Enabled = false;
                                            this.gb.Enabled = false;
                                            return;
                                        }
                                    }
                                   else if (isTimeVal)
                                    {
                                        if (Data.Count != dateList[0].Length)
                                        {
                                            BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            this.gbCt.Enabled = false;
                                            this.gb.Enabled = false;
                                            return;
                                        }
                                    }
                                    else if (XList.Count==1)
                                    {
                                        if (Data.Count != XList[0].Length)
                                        {
                                            BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            this.gbCt.Enabled = false;
                                            this.gb.Enabled = false;
                                            return;
                                        }
                                    
                                    }
                                   else if (XList.Count>1)
                                    {
                                        if (Data.Count != XList[p-1].Length)
                                        {
                                            BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                            this.gbCt.Enabled = false;
                                            this.gb.Enabled = false;
                                            return;
                                        }
                                    
                                    }

                                    // As for X tables, the overall Y bounds come from each series'
                                    // max and min.
                                    yData.Add(CtMaxmum);
                                    yData.Add(CtMinmum);
                                    YList.Add(Data.ToArray());
                                }
                                double Max1 = yData[0];
                                double Min1 = yData[0];
                                for (int q = 0; q < yData.Count; q++)
                                {
                                    if (yData[q] > Max1)
                                    {
                                        Max1 = yData[q];

                                    }
                                    if (yData[q] < Min1)
                                    {
                                        Min1 = yData[q];

                                    }
                                }

                                CtMaxmum1 = Max1;
                                CtMinmum1 = Min1;

                                double[] CtScale = { CtMinmum1, CtMaxmum1 };
                                CtScale = GetXYRange(CtScale);
                                CtMinmum1 = CtScale[0];
                                CtMaxmum1 = CtScale[1];


                                // The area and its default view are recorded once for all of its
                                // series.
                                this.cbCtArea.Items.Add(this.chart.ChartAreas[i].Name);
                                double XscaleSize = this.chart.ChartAreas[i].AxisX.ScaleView.Size;
                                double YscaleSize = this.chart.ChartAreas[i].AxisY.ScaleView.Size;
                                double[] ScaleOffset = { CtMin, CtMax, CtMinmum1, CtMaxmum1, XscaleSize, YscaleSize };
                                this.CtScoList.Add(i, ScaleOffset);
                                this.chart.ChartAreas[i].AxisX.Minimum = Convert.ToDouble(ScaleOffset[0].ToString()); //最小值  
                                this.chart.ChartAreas[i].AxisX.Maximum = Convert.ToDouble(ScaleOffset[1].ToString()); //最大值  
                                this.chart.ChartAreas[i].AxisY.Minimum = Convert.ToDouble(ScaleOffset[2].ToString()); //最小值  
                                this.chart.ChartAreas[i].AxisY.Maximum = Convert.ToDouble(ScaleOffset[3].ToString()); //最大值  
                                this.chart.ChartAreas[i].AxisX.ScaleView.Size = Convert.ToDouble(ScaleOffset[4].ToString());
                                this.chart.ChartAreas[i].AxisY.ScaleView.Size = Convert.ToDouble(ScaleOffset[5].ToString());

                                this.cbCtArea.SelectedIndex = 0;
                                // Shared X: one X array, of any kind, is reused for every Y
                                // series. A table of X series with a single sub-table also lands
                                // here.
                                if (XList.Count == 1 || strList.Count == 1 || dateList.Count == 1)
                                {


                                    if (YList.Count > 0)
                                    {
                                        for (int k = 0; k < YList.Count; k++)
                                        {
                                            System.Windows.Forms.DataVisualization.Charting.Series ser = new System.Windows.Forms.DataVisualization.Charting.Series();
                                            // Series take names from the series option by
                                            // position; past the end of that list a series keeps
                                            // its default name.
                                            if (options != null && serNames != null && k < serNames.Length)
                                            {


                                                ser.Name = serNames[k].ToString();
                                            }
                                            this.chart.Series.Add(ser);

                                            ser.Legend = this.chart.Legends[i].Name;
                                            this.cbSerItem.Items.Add(ser.Name.ToString());
                                            if (isStrVal)
                                            {
                                                ser.Points.DataBindXY(strList[0], YList[k]);
                                            }
                                            else if (isTimeVal)
                                            {
                                                ser.Points.DataBindXY(dateList[0], YList[k]);
                                            }
                                            else
                                            {
                                                ser.Points.DataBindXY(XList[0], YList[k]);
                                            }
                                            ser.ChartArea = this.chart.ChartAreas[i].Name.ToString();
                                            //如果绘图参数是有lua传入，则根据传入参数调整绘图风格
                                            if (options != null)
                                            {
                                                int SelectSerieindex = -1;
                                                for (int sitem = 0; sitem < this.chart.Series.Count; sitem++)
                                                {
                                                    if (this.chart.Series[sitem].Name.ToString() == ser.Name.ToString())
                                                    {
                                                        SelectSerieindex = sitem;
                                                    }
                                                }
                                                // k is the series' position within this area, so the
                                                // k-th entries of type, col, lwd and series go to
                                                // the k-th series. Seriesindex is its place in
                                                // chart.Series.
                                                int ind = k;
                                                int Seriesindex = SelectSerieindex;
                                                string ChartAreaName = ser.ChartArea;
                                                ChangeStyle4Options(Seriesindex, optionpar, ChartAreaName, ind);
                                            }
                                            
                                        }
                                        // Skips the paired branch below and moves on to the next
                                        // area in the outer loop.
                                        continue;
                                    }
                                }



                                // Paired X: the k-th X series plots against the k-th Y series. If
                                // the counts differ nothing is bound, although the area and its
                                // range were already recorded.
                                if (XList.Count > 0 && YList.Count > 0 && XList.Count == YList.Count)
                                {
                                    for (int k = 0; k < YList.Count; k++)
                                    {
                                        System.Windows.Forms.DataVisualization.Charting.Series ser = new System.Windows.Forms.DataVisualization.Charting.Series();
                                        if (options != null && serNames != null && k < serNames.Length)
                                        {

                                            ser.Name = serNames[k].ToString();
                                        }

                                        ser.Legend = this.chart.Legends[i].Name;
                                        this.chart.Series.Add(ser);
                                        this.cbSerItem.Items.Add(ser.Name.ToString());
                                        ser.Points.DataBindXY(XList[k], YList[k]);

                                        ser.ChartArea = this.chart.ChartAreas[i].Name.ToString();
                                        //如果绘图参数是有lua传入，则根据传入参数调整绘图风格
                                        if (options != null)
                                        {
                                            int SelectSerieindex = -1;
                                            for (int sitem = 0; sitem < this.chart.Series.Count; sitem++)
                                            {
                                                if (this.chart.Series[sitem].Name.ToString() == ser.Name.ToString())
                                                {
                                                    SelectSerieindex = sitem;
                                                }
                                            }
                                            int ind = k;
                                            int Seriesindex = SelectSerieindex;
                                            string ChartAreaName = ser.ChartArea;
                                            ChangeStyle4Options(Seriesindex, optionpar, ChartAreaName, ind);
                                        }
                                    }
                                }


                            }
                            #endregion

                            else
                            {
                                // Y data of any other kind stops the call with a message, and the
                                // panels keep their current state.
                                BaseMessageBox.Show("您获取的数据格式有误，无法生成图表，请检查数据格式!");
                                return;
                            }

                        }

                    }

                // Reached when no check returned early. If no area matched and no series has been
                // listed yet, selecting index 0 throws, and the catch shows and rethrows it.
                this.gb.Enabled = true;
                this.gbCt.Enabled = true;
                this.cbSerItem.SelectedIndex = 0;
            }
            catch (Exception E)
            {
                BaseMessageBox.Show(E.ToString());
                throw;
            }
        }
        #endregion

        #region GetXYRange
        /// <summary>
        /// 对绘制图像横，纵坐标进行偏移，偏移量随曲线集变化
        /// 确保图形界面美观
        /// </summary>
        /// <param name="ScopeRange"></param>
        /// <returns></returns>
        private double[] GetXYRange(double[] ScopeRange)
        {
            // Widens the range outward to multiples of one fifth of the span's power of ten. The
            // result is written back into the array it was given, which is also returned.
            double min = ScopeRange[0];
            double max = ScopeRange[1];
            // Worked example: min 3.7 and max 48.2 give a span of 44.5, Log10 of about 1.65, base
            // 1 and a step of 0.2 * 10 = 2. Floor(3.7 * 0.5) = 1 and Ceiling(48.2 * 0.5) = 25, so
            // the range becomes 2 to 50.
            double round = Math.Log10(max - min);
            // When min equals max the span is 0 and Log10 gives negative infinity, so both bounds
            // come out NaN and that axis is left to automatic scaling.
            double base1 = Math.Floor(round);
            double coefficient1 = Math.Pow(10, -base1);
            double coefficient2 = Math.Pow(10, base1);
            //为使线条上下不压线左右边界，对横纵坐标进行偏移
            double baseMin = Math.Floor(min * 5 * coefficient1) * 0.2 * coefficient2;
            double baseMax = Math.Ceiling(max * 5 * coefficient1) * 0.2 * coefficient2;
            min = baseMin;
            max = baseMax;
            ScopeRange[0] = baseMin;
            ScopeRange[1] = baseMax;
            return ScopeRange;
        }
        #endregion

        /// <summary>
        /// 解析绘图参数
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private Dictionary<string, string> Analyticparameters(LuaTable parameters, Dictionary<string, string> options)
        {
            // Keys are upper-cased and trimmed, so option names are case-insensitive; keys not
            // listed below are ignored. Results go into the caller's dictionary, which is also
            // returned.
            foreach (DictionaryEntry para in parameters)
            {
                string paraname = para.Key.ToString().ToUpper().Trim();
                switch (paraname)
                {
                    // The list options lwd, col, series, type, xlim and ylim must be Lua tables.
                    // Their values are joined as "v1,v2," with a trailing comma, which the
                    // consumers drop when splitting. A value that is not a table gives null here,
                    // and the foreach throws.
                    case "LWD":
                        {   // 线宽
                            StringBuilder lwd = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                lwd.Append(Item.Value.ToString() + ",");
                            }
                            // Dictionary.Add throws if the same option arrives twice, for example
                            // as both lwd and LWD.
                            options.Add("lwd", lwd.ToString());
                            break;
                        }
                    case "COL":
                        {   // 线条颜色
                            StringBuilder col = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                col.Append(Item.Value.ToString() + ",");
                            }
                            options.Add("col", col.ToString());
                            break;
                        }
                    case "SERIES":
                        {   // 线条名称
                            StringBuilder serName = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                serName.Append(Item.Value.ToString() + ",");
                            }
                            options.Add("series", serName.ToString());
                            break;
                        }
                    case "TYPE":
                        {   // 线条风格
                            StringBuilder type = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                type.Append(Item.Value.ToString() + ",");
                            }
                            options.Add("type", type.ToString());
                            break;
                        }
                    case "XLIM":
                        {   //x轴范围
                            StringBuilder xlim = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                xlim.Append(Item.Value.ToString() + ",");
                            }
                            options.Add("xlim", xlim.ToString());
                            break;
                        }
                    case "YLIM":
                        {   //y轴范围                            
                            StringBuilder ylim = new StringBuilder();
                            LuaTable Val = (para.Value) as LuaTable;
                            foreach (DictionaryEntry Item in Val)
                            {
                                ylim.Append(Item.Value.ToString() + ",");
                            }
                            options.Add("ylim", ylim.ToString());
                            break;
                        }
                    // The scalar options main, xlab and ylab keep the value's text as it is, but
                    // main is still split on commas later.
                    case "MAIN":
                        {   //图例
                            StringBuilder main = new StringBuilder();
                            main.Append(para.Value.ToString());
                            options.Add("main", main.ToString());
                            break;
                        }
                    case "XLAB":
                        {   //xlab
                            StringBuilder xlab = new StringBuilder();
                            xlab.Append(para.Value.ToString());
                            options.Add("xlab", xlab.ToString());
                            break;
                        }
                    case "YLAB":
                        {   //ylab
                            StringBuilder ylab = new StringBuilder();
                            ylab.Append(para.Value.ToString());
                            options.Add("ylab", ylab.ToString());
                            break;
                        }



                }
            }

            return options;
        }

        /// <summary>
        /// 改变图像样式
        /// </summary>
        /// <param name="SelectSerieindex"></param>
        /// <param name="linestyle"></param>
        private void ChangeStyle(int SelectSerieindex, string linestyle)
        {
            try
            {
                // Matches both the Chinese labels offered by cbCttype and the English keywords
                // accepted from Lua options; ToUpper only affects the English ones. An unknown
                // type leaves the series unchanged.
                int selectindex = SelectSerieindex;
                string type = linestyle.ToUpper().Trim();
                switch (type)
                {
                    case "面积图":
                    case "AREA":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
                        // Line width only applies to types drawn as lines, so the width box is
                        // enabled for step, spline and line and disabled for area, column and
                        // point.
                        this.cbLinewt.Enabled = false;

                        break;
                    case "方线图":
                    case "STAIRS":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
                        this.cbLinewt.Enabled = true;
                        break;
                    case "柱状图":
                    case "HIST":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                        this.cbLinewt.Enabled = false;
                        break;

                    case "曲线图":
                    case "CURVE":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
                        this.cbLinewt.Enabled = true;
                        break;
                    case "折线图":
                    case "LINE":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                        this.cbLinewt.Enabled = true;
                        break;
                    case "散点图":
                    case "SCATTER":
                        this.chart.Series[selectindex].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                        this.cbLinewt.Enabled = false;
                        break;

                }
            }
            catch (Exception E)
            {
                // An invalid series index, such as -1 from a name search that found nothing, ends
                // here as a message instead of an exception.
                BaseMessageBox.Show(E.Message);
            }

        }



        /// <summary>
        /// 改变线条颜色
        /// </summary>
        /// <param name="Seriesindex"></param>
        /// <param name="col"></param>
        private void changeColor(int Seriesindex, string col)
        {
            int index = Seriesindex;
            // Only these eight names are recognised, case-insensitively; any other name leaves the
            // color unchanged. Unlike ChangeStyle there is no catch, so an invalid index throws to
            // the caller.
            string Colname = col.ToUpper().Trim();
            switch (Colname)
            {

                case "YELLOW":
                    this.chart.Series[index].Color = Color.Yellow;
                    break;
                case "MAGENTA":
                    this.chart.Series[index].Color = Color.Magenta;
                    break;
                case "CYAN":
                    this.chart.Series[index].Color = Color.Cyan;
                    break;
                case "RED":
                    this.chart.Series[index].Color = Color.Red;
                    break;
                case "BLUE":
                    this.chart.Series[index].Color = Color.Blue;
                    break;
                case "GREEN":
                    this.chart.Series[index].Color = Color.Green;
                    break;
                case "BLACK":
                    this.chart.Series[index].Color = Color.Black;
                    break;
                case "WHITE":
                    this.chart.Series[index].Color = Color.White;
                    break;

            }
        }

        #region 根据输入的绘图参数调整chart图像样式
        /// <summary>
        /// 根据输入的绘图参数调整chart图像样式
        /// </summary>
        /// <param name="Seriesindex">绘制chart图像索引</param>
        /// <param name="optionpar">参数字典</param>
        /// <param name="ChartAreaName">Tag值</param>
        /// <param name="paraindex">变化索引</param>
        private void ChangeStyle4Options(int Seriesindex, Dictionary<string, string> optionpar, string ChartAreaName, int paraindex)
        {
            int index = Seriesindex;
            // Captured before the loop so the series rename below can remove the old name from
            // cbSerItem.
            string NowSerName = this.chart.Series[index].Name.ToString();
            // Applies every parsed option to one series and its area. paraindex picks which entry
            // of each list option belongs to this series, and a list shorter than paraindex + 1 is
            // skipped.
            foreach (KeyValuePair<string, string> val in optionpar)
            {
                if (val.Key.ToString() == "main")
                {
                    
                    // A title is placed only when main splits into exactly one entry, so a title
                    // containing a comma is not shown. Area 0 reuses the chart's first Title;
                    // other areas get a new Title docked to them.
                    string[] title = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (title.Length == 1)
                    {
                        if (!titleslist.Contains(title[0]))
                        {
                            for (int i = 0; i < this.chart.ChartAreas.Count; i++)
                            {
                                if (this.chart.ChartAreas[i].Name == ChartAreaName)
                                {
                                    if (i == 0)
                                    {
                                        this.chart.Titles[0].Text = title[0];
                                        this.chart.Titles[0].DockedToChartArea = this.chart.ChartAreas[0].Name;
                                        this.chart.Titles[0].IsDockedInsideChartArea = false;
                                        titleslist.Add(title[0]);
                                    }
                                    else
                                    {
                                        this.chart.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title(title[0]));
                                        // The new title is found again by its text and docked to
                                        // this area, and titleslist then blocks the same text on
                                        // any later area.
                                        for (int t = 0; t < this.chart.Titles.Count; t++)
                                        {
                                            if (this.chart.Titles[t].Text == title[0])
                                            {
                                                this.chart.Titles[t].DockedToChartArea = this.chart.ChartAreas[i].Name;
                                                this.chart.Titles[t].IsDockedInsideChartArea = false;
                                                titleslist.Add(title[0]);
                                            }

                                        }
                                    }

                                }
                            }
                        }
                    }
                    
                    
                }
                else if (val.Key.ToString() == "xlab")
                {
                    this.chart.ChartAreas[ChartAreaName].AxisX.Title = val.Value.ToString();
                }
                else if (val.Key.ToString() == "ylab")
                {
                    this.chart.ChartAreas[ChartAreaName].AxisY.Title = val.Value.ToString();
                }
                else if (val.Key.ToString() == "type")
                {
                    // type entries go through ChangeStyle, which also decides whether the width
                    // box is enabled.
                    string[] type = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (paraindex < type.Length)
                    {
                        this.ChangeStyle(Seriesindex, type[paraindex].ToString());
                    }

                }
                else if (val.Key.ToString() == "xlim")
                {
                    // xlim and ylim need at least two entries. Only the axis changes, so Reset
                    // still returns to the range stored in CtScoList.
                    string[] CtRange = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    this.chart.ChartAreas[ChartAreaName].AxisX.Minimum = Convert.ToDouble(CtRange[0].ToString());
                    this.chart.ChartAreas[ChartAreaName].AxisX.Maximum = Convert.ToDouble(CtRange[1].ToString());
                }
                else if (val.Key.ToString() == "ylim")
                {
                    string[] CtRange = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    this.chart.ChartAreas[ChartAreaName].AxisY.Minimum = Convert.ToDouble(CtRange[0].ToString());
                    this.chart.ChartAreas[ChartAreaName].AxisY.Maximum = Convert.ToDouble(CtRange[1].ToString());
                }
                else if (val.Key.ToString() == "series")
                {
                    string[] serNames = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    // Renaming moves the series' cbSerItem entry to the end of the list. In the
                    // Y-table branch the series already has this name, so the remove and add keep
                    // the same name.
                    if (paraindex < serNames.Length)
                    {
                        this.cbSerItem.Items.Remove(NowSerName);
                        this.cbSerItem.Items.Add(serNames[paraindex].ToString());
                        this.chart.Series[index].Name = serNames[paraindex].ToString();
                    }
   
                }
                else if (val.Key.ToString() == "col")
                {
                    string[] CtColor = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (paraindex < CtColor.Length)
                    {
                        this.changeColor(Seriesindex, CtColor[paraindex]);
                    }

                }
                else if (val.Key.ToString() == "lwd")
                {
                    string[] Lwd = val.Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (paraindex < Lwd.Length)
                    {
                        // BorderWidth takes the entry as an integer; text that is not an integer
                        // throws FormatException.
                        this.chart.Series[index].BorderWidth = Convert.ToInt32(Lwd[paraindex].ToString());
                    }

                }
            }
        }

        #endregion

        #region chart图像线型变化
        /// <summary>
        /// 更新chart图像线型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartTypecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Name=null;
            string Type = null;
            // With no series selected, the first one is chosen. The selected name is then searched
            // in chart.Series, the last match winning, and ChangeStyle applies the picked Chinese
            // label.
            if (this.cbSerItem.SelectedItem == null)
            {
                this.cbSerItem.SelectedIndex = 0;
                Name = this.cbSerItem.SelectedItem.ToString();
            }
            else
            {
                Name = this.cbSerItem.SelectedItem.ToString();
            }
            if (this.cbCttype.SelectedItem == null)
            {
                this.cbCttype.SelectedIndex = 0;
                Type = this.cbCttype.SelectedItem.ToString();
            }
            else
            {
                Type = this.cbCttype.SelectedItem.ToString();
            }
            int index = -1;
            for (int s = 0; s < this.chart.Series.Count; s++)
            {
                if (this.chart.Series[s].Name.ToString() == Name.ToString())
                {
                    index = s;
                }
            }
            // If the name is not found the index stays -1, and ChangeStyle reports the failure
            // from its catch.
            this.ChangeStyle(index, Type.ToString());
        }  
        #endregion
        #region 线型宽度变化
        /// <summary>
        /// 线型宽度变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LineWidthcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string seriesName=null;
                string width=null;
                // Uses the same fallback to the first series and first width as the type handler.
                // The series is then found by the name indexer, and an unknown name throws into
                // the catch.
                if (this.cbSerItem.SelectedItem == null)
                {
                    this.cbSerItem.SelectedIndex = 0;
                    seriesName = this.cbSerItem.SelectedItem.ToString();
                }
                else
                {
                    seriesName = this.cbSerItem.SelectedItem.ToString();
                }
                if (this.cbLinewt.SelectedItem == null)
                {
                    this.cbLinewt.SelectedIndex = 0;
                    width = this.cbLinewt.SelectedItem.ToString();
                }
                else
                {
                    width = this.cbLinewt.SelectedItem.ToString();
                }
                
                // The cases match the five items "1" to "5" set in InitializeComponent.
                switch (width)
                {
                    case "1":
                        this.chart.Series[seriesName].BorderWidth = 1;
                        break;
                    case "2":
                        this.chart.Series[seriesName].BorderWidth = 2;
                        break;
                    case "3":
                        this.chart.Series[seriesName].BorderWidth = 3;
                        break;
                    case "4":
                        this.chart.Series[seriesName].BorderWidth = 4;
                        break;
                    case "5":
                        this.chart.Series[seriesName].BorderWidth = 5;
                        break;

                }
            }
            catch (Exception E)
            {
                BaseMessageBox.Show(E.ToString());
            }
        }  
        #endregion
      

        #region 动态获取图形区域位置
        /// <summary>
        /// 动态获取图形区域位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboChartArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCtArea.SelectedItem == null)
            {
                return;
            }

            // Turns the selected name into the area's index, which is the key CtScoList uses.
            int ind = -1;
            for (int i = 0; i < this.chart.ChartAreas.Count; i++)
            {
                if (this.cbCtArea.SelectedItem.ToString() == this.chart.ChartAreas[i].Name.ToString())
                {
                    ind = i;
                }
            }
            // Keys are compared as text, which matches the int key directly. An area with no entry
            // leaves the boxes holding their previous text, and timestamp X bounds appear as OLE
            // Automation date numbers.
            foreach (KeyValuePair<int, double[]> item in this.CtScoList)
            {
                if (item.Key.ToString() == ind.ToString())
                {
                    double[] CtOval = item.Value;
                    XstartValue.Text = "" + CtOval[0] + "";
                    XendValue.Text = "" + CtOval[1] + "";
                    YstartValue.Text = "" + CtOval[2] + "";
                    YendValue.Text = "" + CtOval[3] + "";
                }
            }

        }
        #endregion

        #region 动态获取线条颜色
        /// <summary>
        /// 动态获取线条颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColorChanged_Click(object sender, EventArgs e)
        {
            // The selected series name is read before the dialog opens. The dialog's Color is read
            // after it closes and applied to the series found by that name, the last match
            // winning.
            string seriesname = this.cbSerItem.SelectedItem.ToString();
            colorDialog.ShowDialog();
            loResultColor = colorDialog.Color;
            int index = -1;
            for (int i = 0; i < this.chart.Series.Count; i++)
            {
                if (this.chart.Series[i].Name.ToString() == seriesname)
                {
                    index = i;
                }
            }
            this.chart.Series[index].Color = loResultColor;

        }
        #endregion

        #region 修改线条名称
        /// <summary>
        /// 修改线条名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeLineName_Click(object sender, EventArgs e)
        {
            ChangeLineName clName = new ChangeLineName();
            clName.txtOldName.Text = this.cbSerItem.SelectedItem.ToString();
            if (clName.ShowDialog() == DialogResult.OK)
            {
                string newName = clName.txtNewName.Text;
                this.chart.Series[clName.txtOldName.Text].Name = newName;
                this.cbSerItem.Items.Remove(this.cbSerItem.SelectedItem);
                int index = this.cbSerItem.Items.Count;

                this.cbSerItem.Items.Add(newName);
                this.cbSerItem.SelectedIndex = index;
            }
        }

        #endregion

        #region 重置按钮

        /// <summary>
        /// 重置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            string AreaName = null;
            if (cbCtArea.SelectedItem == null)
            {
                return;
            }
            AreaName = cbCtArea.SelectedItem.ToString();
            int ind = -1;
            for (int i = 0; i < this.chart.ChartAreas.Count; i++)
            {
                if (this.cbCtArea.SelectedItem.ToString() == this.chart.ChartAreas[i].Name.ToString())
                {
                    ind = i;
                }
            }
            // Restores both axis limits and both scale view sizes from CtScoList, then shows the
            // same limits in the range boxes. Ranges set by xlim, ylim or the OK button are
            // discarded.
            foreach (KeyValuePair<int, double[]> item in this.CtScoList)
            {
                if (item.Key.ToString() == ind.ToString())
                {
                    double[] CtOval = item.Value;
                    this.chart.ChartAreas[AreaName].AxisX.Minimum = Convert.ToDouble(CtOval[0].ToString());
                    this.chart.ChartAreas[AreaName].AxisX.Maximum = Convert.ToDouble(CtOval[1].ToString());
                    this.chart.ChartAreas[AreaName].AxisY.Minimum = Convert.ToDouble(CtOval[2].ToString());
                    this.chart.ChartAreas[AreaName].AxisY.Maximum = Convert.ToDouble(CtOval[3].ToString());
                    this.chart.ChartAreas[AreaName].AxisX.ScaleView.Size = Convert.ToDouble(CtOval[4].ToString());
                    this.chart.ChartAreas[AreaName].AxisY.ScaleView.Size = Convert.ToDouble(CtOval[5].ToString());
                    XstartValue.Text = "" + CtOval[0] + "";//起始值
                    XendValue.Text = "" + CtOval[1] + "";
                    YstartValue.Text = "" + CtOval[2] + "";
                    YendValue.Text = "" + CtOval[3] + "";
                }
            }
        }
        #endregion

        #region 动态改变Chart图像的坐标值和刻度返回值
        /// <summary>
        /// 动态改变Chart图像的坐标值和刻度返回值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            string Aname = null;
            if (cbCtArea.SelectedItem == null)
            {
                return;
            }
            Aname = cbCtArea.SelectedItem.ToString();
            // Empty, non-numeric, reversed and equal ranges all get the same message and leave the
            // axes unchanged.
            if (string.IsNullOrEmpty(XstartValue.Text) || string.IsNullOrEmpty(XendValue.Text) || string.IsNullOrEmpty(YstartValue.Text) || string.IsNullOrEmpty(YendValue.Text))
            {
                BaseMessageBox.Show("请输入完整的X,Y范围！");
                return;
            }


            double Xstart, Xend, Ystart, Yend;
            // double.TryParse uses the current culture. The key filter only lets in digits, one
            // '.' and a leading '-'.
            if (!double.TryParse(XstartValue.Text.ToString(), out Xstart) || !double.TryParse(XendValue.Text.ToString(), out Xend) || !double.TryParse(YstartValue.Text.ToString(), out Ystart) || !double.TryParse(YendValue.Text.ToString(), out Yend))
            {
                BaseMessageBox.Show("请输入完整的X,Y范围！");
                return;
            }
            if(Xstart>=Xend||Ystart>=Yend)
            {
                 BaseMessageBox.Show("请输入完整的X,Y范围！");
                 return;
            }
            // The typed range is set as the cursor selection and then as the axis limits. Values
            // are in axis units, so for a timestamp X axis they are OLE Automation date numbers,
            // as comboChartArea_SelectedIndexChanged shows them.
            this.chart.ChartAreas[Aname].CursorX.SelectionStart = Xstart;//极小值  
            this.chart.ChartAreas[Aname].CursorX.SelectionEnd = Xend; //极大值 
            this.chart.ChartAreas[Aname].CursorY.SelectionStart = Ystart; //极小值
            this.chart.ChartAreas[Aname].CursorY.SelectionEnd = Yend;//极大值

            if (this.chart.ChartAreas[Aname].CursorX.SelectionStart <= this.chart.ChartAreas[Aname].CursorX.SelectionEnd)
            {
                this.chart.ChartAreas[Aname].AxisX.Minimum = this.chart.ChartAreas[Aname].CursorX.SelectionStart;
                this.chart.ChartAreas[Aname].AxisX.Maximum = this.chart.ChartAreas[Aname].CursorX.SelectionEnd;
            }
            else
            {
                this.chart.ChartAreas[Aname].AxisX.Minimum = this.chart.ChartAreas[Aname].CursorX.SelectionEnd;
                this.chart.ChartAreas[Aname].AxisX.Maximum = this.chart.ChartAreas[Aname].CursorX.SelectionStart;
            }

             if (this.chart.ChartAreas[Aname].CursorY.SelectionStart <= this.chart.ChartAreas[Aname].CursorY.SelectionEnd)
             {
                 this.chart.ChartAreas[Aname].AxisY.Minimum = this.chart.ChartAreas[Aname].CursorY.SelectionStart;
                 this.chart.ChartAreas[Aname].AxisY.Maximum = this.chart.ChartAreas[Aname].CursorY.SelectionEnd;
             }
            else
            {
                this.chart.ChartAreas[Aname].AxisY.Minimum = this.chart.ChartAreas[Aname].CursorY.SelectionStart;
                this.chart.ChartAreas[Aname].AxisY.Maximum = this.chart.ChartAreas[Aname].CursorY.SelectionEnd;
            }
        }
        #endregion

        #region 修改文本框
        /// <summary>
        /// 修改文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeName_Click(object sender, EventArgs e)
        {
            // Opens ChangeLineName with the selected name filled in; nothing changes unless it
            // returns OK.
            ChangeLineName clName = new ChangeLineName();
            clName.txtOldName.Text = this.cbSerItem.SelectedItem.ToString();
            if (clName.ShowDialog() == DialogResult.OK)
            {
                string newName = clName.txtNewName.Text;
                // The series is found by its old name and renamed, its combo entry is removed, and
                // the new name is appended and selected. With items A, B, C and B selected,
                // removal leaves a count of 2, so the new name is added and selected at index 2.
                this.chart.Series[clName.txtOldName.Text].Name = newName;
                this.cbSerItem.Items.Remove(this.cbSerItem.SelectedItem);
                int index = this.cbSerItem.Items.Count;

                this.cbSerItem.Items.Add(newName);
                this.cbSerItem.SelectedIndex = index;
            }   
        }
        #endregion

        #region xy值输入类型判断
        /// <summary>
        /// Each range box forwards to tb_KeyPress.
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
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The rules check the whole current text, not the caret position or any selection.
            string tb_text = ((TextBox)sender).Text;
            // Setting Handled drops the key. Only digits, backspace, '.' and '-' pass this first
            // test.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
            {
                //只接受数字、删除控制、小数控制和小数点控制
                e.Handled = true;
            }
            else
            {
                // '-' is accepted only into an empty box, so it can only come first.
                if (e.KeyChar == '-' && tb_text.Length > 0)
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    // '.' is refused when the text already has one, is empty, or is just "-".
                    if (tb_text.IndexOf('.') >= 0 || tb_text.Length == 0)
                    {
                        e.Handled = true;
                    }
                    else if(tb_text=="-")
                    {
                        e.Handled = true;
                    }
                }
                else if (e.KeyChar == '0' && tb_text == "-")
                {
                    // '0' is refused right after a lone '-'. For example, with "-" typed, '0' and
                    // '.' are refused and '3' is accepted.
                    e.Handled = true;
                }

            }
        }
        #endregion

        #region 图片保存
        /// <summary>
        /// 保存图片为jpg格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first Save, or any Save with no stored path, opens the dialog through SaveImg.
            // Later clicks overwrite the stored path as JPEG and confirm with a message.
            if (Savetime < 1 || string.IsNullOrEmpty(this.localFilePath))
            {
                this.SaveImg();
                // Counted even when the dialog is cancelled; the empty-path test above then still
                // sends the next click to the dialog.
                Savetime++;
            }
            else
            {
               this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
               BaseMessageBox.Show("图片保存成功！", "信息提示");
            }
        }

        #endregion
        #region 图片另存为
        /// <summary>
        /// 图片另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveAnoherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save As always asks for a path: clearing the count forces the dialog, and the chosen
            // path becomes the one later Save clicks write to.
            this.Savetime = 0;
            this.SaveImg();
            Savetime++;
        }
        #endregion

        #region 图片保存
        /// <summary>
        /// 图片保存
        /// </summary>
        private void SaveImg()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                // Five filters, whose 1-based FilterIndex values 1 to 5 the switch below maps to
                // Jpeg, Bmp, Gif, Png and Emf.
                saveFileDialog1.Filter = "Jpg 图片|*.jpg|Bmp 图片|*.bmp|Gif 图片|*.gif|Png 图片|*.png|emf  图片|*.emf";
                saveFileDialog1.FilterIndex = 0;
                saveFileDialog1.RestoreDirectory = true;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The path is stored before the image is written, so later Save clicks reuse
                    // it.
                    this.localFilePath = saveFileDialog1.FileName.ToString();
                    int selFilterIndex = saveFileDialog1.FilterIndex;
                    switch (selFilterIndex.ToString())
                    {
                        case "1":
                            this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
                            break;
                        case "2":
                            this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Bmp);
                            break;
                        case "3":
                            this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Gif);
                            break;
                        case "4":
                            this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                            break;
                        case "5":
                            this.chart.SaveImage(this.localFilePath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Emf);
                            break;

                    }
                    BaseMessageBox.Show("图片保存成功！", "信息提示");
                }

            }
            catch (Exception ex)
            {
                // Failures while writing are shown as a message and not rethrown.
                BaseMessageBox.Show(ex.Message);
            }
           
        }
        #endregion


    }
}
