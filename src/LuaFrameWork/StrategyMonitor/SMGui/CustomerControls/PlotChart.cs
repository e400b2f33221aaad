/*
 * Draws data that arrives from Lua as tables on a WinForms chart, with numeric, text-label or
 * timestamp X values. A side panel and a context menu let the user change the chart's look and
 * save it as an image. A caller makes one call to PlotXChart or PlotXYChart, which parses the
 * tables, widens the axis ranges through GetXYRange, binds the points, applies an options table
 * that Analyticparameters flattens into comma-joined strings, and records the starting ranges in
 * ctSizeList. The range buttons read ctSizeList back, and the style, colour, width and rename
 * handlers act on the series whose name is selected in cbxSer, so cbxSer entries must match
 * chart.Series names exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LuaInterface;
using System.Windows.Forms.DataVisualization.Charting;
using StrategyMonitor.SMGui.CustomerControls;
using System.Text;
using System.Drawing;
using StrategyStudio.Dialogs;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

/*  绘图控件 x,y都是一维表
 *  使用时：x,y格式需要相同，否则绘制不成功。
 * **/
namespace StrategyMonitor.SMGui.CustomerControls
{
    public class PlotChart : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The designer gives this chart a single ChartArea, a legend and one series named Series1.
        /// All later code addresses ChartAreas[0] and Series[0] by position, so it depends on that
        /// first area and first series being present.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox Yend;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox Ystart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Xend;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox Xstart;
        private System.Windows.Forms.GroupBox gbCt;
        private System.Windows.Forms.GroupBox gb;
        private System.Windows.Forms.Button btnColorChanged;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Holds the series names that the type, width, colour and rename handlers use as keys into
        /// chart.Series. Picking an entry raises no handler, so choosing a series does not update
        /// the type or width combo boxes to match it.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxSer;
        private System.Windows.Forms.Label lbCttype;
        private System.Windows.Forms.Label YValue;
        /// <summary>
        /// The Chinese labels in this list are passed unchanged to ChangeStyle, which matches them
        /// directly because ToUpper leaves them as they are.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxCttype;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The entries "1" to "5" are matched as text in LineWidthcomboBox_SelectedIndexChanged, so
        /// any entry added here also needs a case there.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxLinewt;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnChangeLineName;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.ContextMenuStrip cmsSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;

        /// <summary>
        /// Together with localFilePath, this counter decides whether the Save menu item opens a
        /// dialog or writes straight to the last chosen path.
        /// </summary>
        private int saveTime = 0;//保存次数
        /// <summary>
        /// Set only when the SaveImg dialog returns OK, so a cancelled dialog leaves the previous
        /// path, or null, in place.
        /// </summary>
        private string localFilePath;//本地保存路径

        private String frmGuid = String.Empty;
        private String frmName = String.Empty;
        /// <summary>
        /// Set only at the very end of a plot method, after the axes have been set. An early return
        /// or a caught exception leaves it unchanged.
        /// </summary>
        public Boolean isSucceed = false;//判断绘图控件是否第一次显示，true为已显示，false为未显示
        /// <summary>
        /// Filled only by the plot methods and read by index in button1_Click and btnReset_Click.
        /// Pressing OK with an empty box, or pressing Reset, before any successful plot reads an
        /// empty list and throws ArgumentOutOfRangeException.
        /// </summary>
        List<double> ctSizeList = new List<double>();

        /// <summary>
        /// Set by PlotXYChart when the X values are plain text labels. It then makes every binding
        /// step use xstrList instead of the numeric list.
        /// </summary>
        Boolean isStrVal = false;
        /// <summary>
        /// Set by PlotXYChart when the X values parse as yyyyMMddHHmmss timestamps. It then makes
        /// binding use xTimeArray.
        /// </summary>
        Boolean isTimeVal = false;
        /// <summary>
        /// Keeps the colour last taken from colorDialog. Only btnColorChanged_Click reads or writes
        /// it.
        /// </summary>
        Color loResCol;

        /// <summary>
        /// The name and guid are stored before InitializeComponent runs. The guid field is not read
        /// anywhere else in this class.
        /// </summary>
        public PlotChart(String name, string guid)
        {
            this.Name = name;
            frmGuid = guid;
            this.InitializeComponent();
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Builds a layout with the chart filling the left side and pnlRight docked on the right,
        /// holding the range group and the line-property group. Cursor selection is enabled on both
        /// axes with a transparent selection colour. In the context menu, the plain save item is
        /// wired to SaveAsToolStripMenuItem_Click and the save-as item to
        /// SaveAnoherToolStripMenuItem_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.cmsSave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.Yend = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Ystart = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Xend = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Xstart = new System.Windows.Forms.TextBox();
            this.gbCt = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.gb = new System.Windows.Forms.GroupBox();
            this.btnChangeLineName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxLinewt = new System.Windows.Forms.ComboBox();
            this.btnColorChanged = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxSer = new System.Windows.Forms.ComboBox();
            this.lbCttype = new System.Windows.Forms.Label();
            this.YValue = new System.Windows.Forms.Label();
            this.cbxCttype = new System.Windows.Forms.ComboBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.pnlRight = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.cmsSave.SuspendLayout();
            this.gbCt.SuspendLayout();
            this.gb.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.chart.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.MajorTickMark.Interval = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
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
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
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
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ContextMenuStrip = this.cmsSave;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "chart";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Spline;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(990, 380);
            this.chart.TabIndex = 2;
            this.chart.Text = "chart1";
            title1.Name = "Title1";
            this.chart.Titles.Add(title1);
            // 
            // cmsSave
            // 
            this.cmsSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSave,
            this.tsmiSaveAs});
            this.cmsSave.Name = "SaveContextMenuStrip";
            this.cmsSave.Size = new System.Drawing.Size(137, 48);
            this.cmsSave.Text = "文件";
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(136, 22);
            this.tsmiSave.Text = "图像保存";
            this.tsmiSave.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(136, 22);
            this.tsmiSaveAs.Text = "图像另存为";
            this.tsmiSaveAs.Click += new System.EventHandler(this.SaveAnoherToolStripMenuItem_Click);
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
            // Yend
            // 
            this.Yend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Yend.Location = new System.Drawing.Point(106, 40);
            this.Yend.Name = "Yend";
            this.Yend.Size = new System.Drawing.Size(36, 21);
            this.Yend.TabIndex = 26;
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
            // Ystart
            // 
            this.Ystart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Ystart.Location = new System.Drawing.Point(41, 40);
            this.Ystart.Name = "Ystart";
            this.Ystart.Size = new System.Drawing.Size(36, 21);
            this.Ystart.TabIndex = 24;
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
            // Xend
            // 
            this.Xend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Xend.Location = new System.Drawing.Point(106, 14);
            this.Xend.Name = "Xend";
            this.Xend.Size = new System.Drawing.Size(36, 21);
            this.Xend.TabIndex = 22;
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
            // Xstart
            // 
            this.Xstart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Xstart.Location = new System.Drawing.Point(41, 14);
            this.Xstart.Name = "Xstart";
            this.Xstart.Size = new System.Drawing.Size(36, 21);
            this.Xstart.TabIndex = 20;
            // 
            // gbCt
            // 
            this.gbCt.Controls.Add(this.btnReset);
            this.gbCt.Controls.Add(this.btnOK);
            this.gbCt.Controls.Add(this.label6);
            this.gbCt.Controls.Add(this.Xstart);
            this.gbCt.Controls.Add(this.Yend);
            this.gbCt.Controls.Add(this.label4);
            this.gbCt.Controls.Add(this.label7);
            this.gbCt.Controls.Add(this.Xend);
            this.gbCt.Controls.Add(this.Ystart);
            this.gbCt.Controls.Add(this.label5);
            this.gbCt.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCt.Location = new System.Drawing.Point(0, 0);
            this.gbCt.Name = "gbCt";
            this.gbCt.Size = new System.Drawing.Size(149, 97);
            this.gbCt.TabIndex = 30;
            this.gbCt.TabStop = false;
            this.gbCt.Text = "显示范围";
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
            // gb
            // 
            this.gb.Controls.Add(this.btnChangeLineName);
            this.gb.Controls.Add(this.label1);
            this.gb.Controls.Add(this.label2);
            this.gb.Controls.Add(this.cbxLinewt);
            this.gb.Controls.Add(this.btnColorChanged);
            this.gb.Controls.Add(this.label8);
            this.gb.Controls.Add(this.cbxSer);
            this.gb.Controls.Add(this.lbCttype);
            this.gb.Controls.Add(this.YValue);
            this.gb.Controls.Add(this.cbxCttype);
            this.gb.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb.Location = new System.Drawing.Point(0, 97);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(149, 121);
            this.gb.TabIndex = 31;
            this.gb.TabStop = false;
            this.gb.Text = "线条属性";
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
            // cbxLinewt
            // 
            this.cbxLinewt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxLinewt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLinewt.FormattingEnabled = true;
            this.cbxLinewt.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbxLinewt.Location = new System.Drawing.Point(65, 59);
            this.cbxLinewt.Name = "cbxLinewt";
            this.cbxLinewt.Size = new System.Drawing.Size(75, 20);
            this.cbxLinewt.TabIndex = 37;
            this.cbxLinewt.SelectedIndexChanged += new System.EventHandler(this.LineWidthcomboBox_SelectedIndexChanged);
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
            // cbxSer
            // 
            this.cbxSer.FormattingEnabled = true;
            this.cbxSer.Location = new System.Drawing.Point(65, 14);
            this.cbxSer.Name = "cbxSer";
            this.cbxSer.Size = new System.Drawing.Size(75, 20);
            this.cbxSer.TabIndex = 33;
            // 
            // lbCttype
            // 
            this.lbCttype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCttype.AutoSize = true;
            this.lbCttype.Location = new System.Drawing.Point(10, 39);
            this.lbCttype.Name = "lbCttype";
            this.lbCttype.Size = new System.Drawing.Size(53, 12);
            this.lbCttype.TabIndex = 30;
            this.lbCttype.Text = "线条类型";
            // 
            // YValue
            // 
            this.YValue.AutoSize = true;
            this.YValue.Location = new System.Drawing.Point(89, 49);
            this.YValue.Name = "YValue";
            this.YValue.Size = new System.Drawing.Size(0, 12);
            this.YValue.TabIndex = 32;
            // 
            // cbxCttype
            // 
            this.cbxCttype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxCttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCttype.FormattingEnabled = true;
            this.cbxCttype.Items.AddRange(new object[] {
            "折线图",
            "方线图",
            "曲线图",
            "柱状图",
            "面积图",
            "散点图"});
            this.cbxCttype.Location = new System.Drawing.Point(65, 36);
            this.cbxCttype.Name = "cbxCttype";
            this.cbxCttype.Size = new System.Drawing.Size(75, 20);
            this.cbxCttype.TabIndex = 31;
            this.cbxCttype.SelectedIndexChanged += new System.EventHandler(this.ChartTypecomboBox_SelectedIndexChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.gb);
            this.pnlRight.Controls.Add(this.gbCt);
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
            this.Controls.Add(this.chart);
            this.Controls.Add(this.pnlRight);
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "PlotChart";
            this.Size = new System.Drawing.Size(1139, 380);
            this.Load += new System.EventHandler(this.PlotChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.cmsSave.ResumeLayout(false);
            this.gbCt.ResumeLayout(false);
            this.gbCt.PerformLayout();
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
   
        /// <summary>
        /// Runs once when the control is first loaded. It finishes the setup of the range text
        /// boxes that the designer code leaves out.
        /// </summary>
        private void PlotChart_Load(object sender, EventArgs e)
        {
            // Replaces the 600 by 300 minimum set in the designer code with a smaller 500 by 200.
            this.MinimumSize = new System.Drawing.Size(500, 200);
            // Each of the four range boxes gets its own thin wrapper, but all of them forward to
            // the single tb_KeyPress filter, so the input rules are the same for every box.
            this.Xstart.KeyPress += new KeyPressEventHandler(XstartValue_KeyPress);
            this.Yend.KeyPress += new KeyPressEventHandler(YendValue_KeyPress);
            this.Xend.KeyPress += new KeyPressEventHandler(XendValue_KeyPress);
            this.Ystart.KeyPress += new KeyPressEventHandler(YstartValue_KeyPress);
            // With shortcuts off, Ctrl+V and the text box's own context menu cannot paste text
            // that tb_KeyPress never sees.
            this.Xstart.ShortcutsEnabled = false;
            this.Xend.ShortcutsEnabled = false;
            this.Ystart.ShortcutsEnabled = false;
            this.Yend.ShortcutsEnabled = false;

            // Width stays disabled until ChangeStyle selects a line-type chart, which is the only
            // place that enables it.
            this.cbxLinewt.Enabled = false;
        }

        /// <summary>
        /// Plots one series whose X values are the table keys and whose Y values are the table
        /// values. Unlike PlotXYChart, this method has no try/catch, so a parse failure or a bad
        /// option reaches the Lua caller as an exception.
        /// </summary>
        public void PlotXChart(LuaTable xMembers, Object Options)
        {
            LuaTable OptionTable = null;
            if (Options != null)
            {
                // An Options argument that is not a LuaTable becomes null through the as cast, and
                // the options are then skipped without any message.
                OptionTable = Options as LuaTable;
            }
            List<double> xVals = new List<double>();
            List<double> yVals = new List<double>();
            double loMaxValue = 0;
            double loMinValue = 0;
            // X values come from the table keys, not the values, so a plain Lua array plots
            // against its indices 1..n. The minimum and maximum start at 0, so 0 always lies
            // inside the X range.
            foreach (var key in xMembers.Keys)
            {
                double d = Convert.ToDouble(key.ToString().Trim());
                if (d > loMaxValue)
                {
                    loMaxValue = d;
                }
                if (d < loMinValue)
                {
                    loMinValue = d;
                }
                xVals.Add(d);
            }

            // GetXYRange changes the array in place, so the rounded bounds are read back from
            // ScopeValue and its return value is not needed. For keys 1 to 10 the raw range is 0
            // to 10. The span is 10, the step is 2, and the range stays 0 to 10.
            double[] ScopeValue = new double[] { loMinValue, loMaxValue };
            GetXYRange(ScopeValue);
            loMinValue = ScopeValue[0];
            loMaxValue = ScopeValue[1];
            double loResMax = 0;
            // Only the value at key 1 is tested. When key 1 is missing, Convert.ToString(null)
            // gives an empty string, TryParse fails and the message branch runs. A non-numeric
            // value further on throws inside the loop below instead.
            if (double.TryParse(Convert.ToString(xMembers[1]), out loResMax))
            {
                // The Y minimum and maximum start from the first value, not from 0 as the X bounds
                // do, so the Y range does not have to include zero.
                double ymaxValue = Convert.ToDouble(xMembers[1].ToString());
                double yminValue = Convert.ToDouble(xMembers[1].ToString());
                // xVals and yVals are paired only by position. This relies on Keys and Values
                // walking the same table in the same order.
                foreach (var value in xMembers.Values)
                {
                    double d = Convert.ToDouble(value.ToString().Trim());
                    if (d > ymaxValue)
                    {
                        ymaxValue = d;
                    }
                    if (d < yminValue)
                    {
                        yminValue = d;
                    }
                    yVals.Add(d);
                }
                double[] ScopeYValue = new double[] { yminValue, ymaxValue };
                GetXYRange(ScopeYValue);
                yminValue = ScopeYValue[0];
                ymaxValue = ScopeYValue[1];
                // DataBindXY replaces whatever points Series[0] held before, pairing xVals[i] with
                // yVals[i].
                chart.Series[0].Points.DataBindXY(xVals.ToArray(), yVals.ToArray());

                // The current series name is appended, so calling this method again on the same
                // control adds the name to the list a second time.
                cbxSer.Items.Add(chart.Series[0].Name.ToString());
                // Selecting index 0 here only sets up the side panel. No chart property changes,
                // because cbxSer has no change handler.
                cbxSer.SelectedIndex = 0;

                // Read before the options are applied so that btnReset can restore the view size
                // as it was when the data was bound.
                double ChartXsize = chart.ChartAreas[0].AxisX.ScaleView.Size;
                double ChartYsize = chart.ChartAreas[0].AxisY.ScaleView.Size;
                this.chart.ChartAreas[0].AxisX.IsMarginVisible = true;

                if (OptionTable != null)
                {
                    Dictionary<String, String> options = new Dictionary<String, String>();
                    // The dictionary is filled in place by Analyticparameters, so its return value
                    // is not used here.
                    Analyticparameters(OptionTable, options);
                    // Options are applied in the order Analyticparameters added them. Each branch
                    // reads chart.Series[0].Name at the moment it runs, so a series rename applied
                    // earlier in this loop is picked up by later col or type entries.
                    foreach (KeyValuePair<String, String> item in options)
                    {
                        if (item.Key.ToString() == "main")
                        {
                            // Adds a further title and leaves the designer's empty Title1 in
                            // place, so a second call with main shows two titles.
                            this.chart.Titles.Add(new Title(item.Value.ToString()));
                        }
                        else if (item.Key.ToString() == "xlab")
                        {
                            chart.ChartAreas[0].AxisX.Title = item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "ylab")
                        {
                            chart.ChartAreas[0].AxisY.Title = item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "type")
                        {
                            // The options come back as comma-joined lists with a trailing comma,
                            // and RemoveEmptyEntries drops that last empty entry. Only the first
                            // entry is used because this method draws a single series.
                            String[] lineStyle = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // ChangeStyle catches its own exceptions and shows them, so an unknown
                            // style word simply leaves the spline type from the designer in place.
                            ChangeStyle(chart.Series[0].Name, lineStyle[0].ToString());
                        }
                        else if (item.Key.ToString() == "xlim")
                        {
                            String[] Xlim = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // At least two entries are needed, and only the first two are read.
                            // With a single entry, Xlim[1] throws IndexOutOfRangeException, which
                            // is not caught in this method.
                            chart.ChartAreas[0].AxisX.Minimum = Convert.ToDouble(Xlim[0].ToString());
                            chart.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(Xlim[1].ToString());
                            loMinValue = Convert.ToDouble(Xlim[0].ToString());
                            loMaxValue = Convert.ToDouble(Xlim[1].ToString());
                        }
                        else if (item.Key.ToString() == "ylim")
                        {
                            String[] Ylim = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart.ChartAreas[0].AxisY.Minimum = Convert.ToDouble(Ylim[0].ToString());
                            chart.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(Ylim[1].ToString());
                            yminValue = Convert.ToDouble(Ylim[0].ToString());
                            ymaxValue = Convert.ToDouble(Ylim[1].ToString());
                        }
                        else if (item.Key.ToString() == "series")
                        {
                            String[] strs = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Renames only the chart series. Every later lookup by name must use
                            // the new name.
                            chart.Series[0].Name = strs[0].ToString();
                        }
                        else if (item.Key.ToString() == "col")
                        {
                            String[] strs = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            changeColor(chart.Series[0].Name, strs[0]);
                        }
                        else if (item.Key.ToString() == "lwd")
                        {
                            String[] strs = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Convert.ToInt32 on the text accepts whole numbers such as "3". Text
                            // such as "2.5" throws FormatException.
                            chart.Series[0].BorderWidth = Convert.ToInt32(strs[0].ToString());
                        }
                    }
                }

                // ctSizeList is read by index 0 to 5 (X min, X max, Y min, Y max, X view size, Y
                // view size). It is only appended to, so a second plot on the same control leaves
                // the first plot's six values in those slots.
                this.ctSizeList.Add(loMinValue);
                this.ctSizeList.Add(loMaxValue);
                this.ctSizeList.Add(yminValue);
                this.ctSizeList.Add(ymaxValue);
                this.ctSizeList.Add(ChartXsize);
                // ChartXsize and ChartYsize were read before the options loop, so they hold the
                // view sizes as they were before any option was applied.
                this.ctSizeList.Add(ChartYsize);
                // A double's ToString never returns an empty string, so this condition is always
                // true and the text boxes are always filled.
                if (string.IsNullOrEmpty(loMinValue.ToString()) == false || string.IsNullOrEmpty(loMaxValue.ToString()) == false || string.IsNullOrEmpty(yminValue.ToString()) == false || string.IsNullOrEmpty(ymaxValue.ToString()) == false)
                {
                    this.Xstart.Text = loMinValue.ToString();
                    this.Xend.Text = loMaxValue.ToString();
                    this.Ystart.Text = yminValue.ToString();
                    this.Yend.Text = ymaxValue.ToString();
                }
                // The axis limits are set after the options loop, so the xlim and ylim values
                // copied into loMinValue and the others above are what end up on the axes and in
                // ctSizeList.
                this.chart.ChartAreas[0].AxisX.Minimum = loMinValue;
                this.chart.ChartAreas[0].AxisX.Maximum = loMaxValue;
                this.chart.ChartAreas[0].AxisY.Minimum = yminValue;
                this.chart.ChartAreas[0].AxisY.Maximum = ymaxValue;
                // Reached only when every value parsed and every option applied without throwing.
                isSucceed = true;
            }
            else
            {
                 // This message appears only when the first value fails to parse as a number. The
                 // plot is then skipped and nothing in ctSizeList or the text boxes changes.
                 LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查获取数据是否为数字类型");
            }   
        }

        /***
         * 改变所选线条的颜色属性
         * **/
        private void changeColor(string SeriesName,string col)
        {
            // Only these eight English colour names are recognised, in any case. Any other name
            // leaves the colour unchanged.
            switch (col.ToUpper().Trim())
            {
                case "YELLOW" :
                    // The chart.Series lookup by name runs only inside a matching case. An unknown
                    // colour word with an unknown series name therefore passes silently, while a
                    // known colour with an unknown series name throws KeyNotFoundException from
                    // the indexer.
                    chart.Series[SeriesName].Color =Color.Yellow;
                    break;
                case "MAGENTA":
                    chart.Series[SeriesName].Color = Color.Magenta;
                    break;
                case "CYAN":
                    chart.Series[SeriesName].Color = Color.Cyan;
                    break;
                case "RED":
                    chart.Series[SeriesName].Color = Color.Red;
                    break;
                case "BLUE":
                    chart.Series[SeriesName].Color = Color.Blue;
                    break;
                case "GREEN":
                    chart.Series[SeriesName].Color = Color.Green;
                    break;
                case "BLACK":
                    chart.Series[SeriesName].Color = Color.Black;
                    break;
                case "WHITE":
                    chart.Series[SeriesName].Color = Color.White;
                    break;
            }
        }
        /***
        * 改变所选线条的样式属性
        * **/
        private void ChangeStyle(String SelectSeries, String linestyle)
        {
            // Errors such as a series name that is not in chart.Series are caught and shown here.
            // The caller keeps running and the chart type stays as it was.
            try
            {
                // Upper-casing lets the English words match in any case, such as "line", "Line" or
                // "LINE". A word matching no case changes neither the chart type nor whether the
                // width box is enabled.
                String loLineStyle = linestyle.ToUpper().Trim();
                // Both the Chinese combo box labels and the English option words map to the same
                // chart types. Line, step and spline types enable the width selector; area, column
                // and point types disable it.
                switch (loLineStyle)
                {
                    case "面积图":
                    case "AREA":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.Area;
                        this.cbxLinewt.Enabled = false;
                        break;
                    case "方线图":
                    case "STAIRS":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.StepLine;
                        this.cbxLinewt.Enabled = true;
                        break;
                    case "柱状图":
                    case "HIST":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.Column;
                        this.cbxLinewt.Enabled = false;
                        break;
                    case "曲线图":
                    case "CURVE":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.Spline;
                        this.cbxLinewt.Enabled = true;
                        break;
                    case "折线图":
                    case "LINE":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.Line;
                        this.cbxLinewt.Enabled = true;
                        break;
                    case "散点图":
                    case "SCATTER":
                        chart.Series[SelectSeries].ChartType = SeriesChartType.Point;
                        this.cbxLinewt.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(ex.Message);
            }
        }
        /**
     * 用于解析kselib.plot中的options参数
     * **/
        private Dictionary<String, String> Analyticparameters(LuaTable parameters, Dictionary<String, String> options)
        {
            // Keys are matched in any case and stored under lower-case names. List options are
            // joined with commas, and main, xlab and ylab are taken as a single string. Unknown
            // keys are ignored, and a repeated key makes Dictionary.Add throw.
            foreach (DictionaryEntry desc in parameters)
            {
                // Option keys from Lua are read through ToString, so a numeric key such as 1
                // becomes "1". It matches no case and is skipped.
                String v = desc.Key.ToString().ToUpper().Trim();
                switch (v)
                {
                    case "LWD":
                        StringBuilder loWdVal = new StringBuilder();
                        // The as cast gives null when lwd is a plain value rather than a table,
                        // such as lwd=2. The foreach then throws NullReferenceException. That
                        // exception reaches the caller of PlotXChart but is caught in PlotXYChart.
                        LuaTable loWd = desc.Value as LuaTable;
                        foreach (DictionaryEntry loSerie in loWd)
                        {
                            // Each entry is followed by a comma. For example, lwd={1,3} becomes
                            // "1,3,", and the plot methods split it again with RemoveEmptyEntries.
                            // An entry that itself contains a comma splits into two entries there.
                            loWdVal.Append(loSerie.Value.ToString() + ",");
                        }                  
                        options.Add("lwd", loWdVal.ToString());
                        break;
                    case "COL":
                        StringBuilder loColVal = new StringBuilder();
                        // The same pattern as lwd. For example, col={"red","blue"} becomes
                        // "red,blue,", and the entries are applied to series in the order the
                        // table is walked.
                        LuaTable loCol = desc.Value as LuaTable;
                        foreach (DictionaryEntry loSerie in loCol)
                        {
                            loColVal.Append(loSerie.Value.ToString() + ",");
                        }                    
                        options.Add("col", loColVal.ToString());
                        break;
                    case "SERIES":
                        StringBuilder loSerieVal = new StringBuilder();
                        LuaTable loSeries = desc.Value as LuaTable;
                        foreach (DictionaryEntry loSerie in loSeries)
                        {
                            loSerieVal.Append(loSerie.Value.ToString() + ",");
                        }                   
                        options.Add("series", loSerieVal.ToString());
                        break;
                    case "TYPE":
                        StringBuilder loTypeVal = new StringBuilder();                      
                        LuaTable loTypes = desc.Value as LuaTable;
                        foreach (DictionaryEntry loSerie in loTypes)
                        {
                            loTypeVal.Append(loSerie.Value.ToString() + ",");
                        }                   
                        options.Add("type", loTypeVal.ToString());
                        break;
                    case "XLIM":
                        StringBuilder loXlimVal = new StringBuilder();
                        // The limits are kept as text here and turned back into doubles only when
                        // the plot methods parse them. The first two entries become the minimum
                        // and the maximum.
                        LuaTable loXLim = desc.Value as LuaTable;
                        foreach (DictionaryEntry loLim in loXLim)
                        {
                            loXlimVal.Append(loLim.Value.ToString() + ",");
                        }                       
                        options.Add("xlim", loXlimVal.ToString());
                        break;
                    case "YLIM":
                         StringBuilder loYlimVal = new StringBuilder();
                        LuaTable loYLim = desc.Value as LuaTable;
                        foreach (DictionaryEntry loLim in loYLim)
                        {
                            loYlimVal.Append(loLim.Value.ToString() + ",");
                        }
                        options.Add("ylim", loYlimVal.ToString());
                        break;
                    case "MAIN":
                        StringBuilder loMainValue = new StringBuilder();
                        // main, xlab and ylab are stored as a single string with no trailing
                        // comma. A table given for one of them is stored as that table object's
                        // ToString text.
                        loMainValue.Append(desc.Value.ToString());
                        options.Add("main", loMainValue.ToString());
                        break;
                    case "XLAB":
                        StringBuilder loXlabValue = new StringBuilder();
                        loXlabValue.Append(desc.Value.ToString());
                        options.Add("xlab", loXlabValue.ToString());
                        break;
                    case "YLAB":
                        StringBuilder loYlabValue = new StringBuilder();
                        loYlabValue.Append(desc.Value.ToString());
                        options.Add("ylab", loYlabValue.ToString());
                        break;
                }
            }
            // The same dictionary passed in is returned after being filled.
            return options;
        }

        /*
         * 获取坐标轴范围
         * */
        private double[] GetXYRange(double[] ScopeRange)
        {
            // Rounds the range outward to steps of a fifth of the power of ten below its span, and
            // writes the result back into the same array. Example: 3..47 has span 44, Floor(Log10
            // 44) = 1, step 2, so the range becomes 2..48. If start equals end the span is 0,
            // Log10 gives negative infinity and the bounds come out as NaN.
            double rangeStart = ScopeRange[0];
            // Example with negative values: -13 to 7 has span 20, so Floor(Log10 20) = 1 and the
            // step is 2. The start becomes Floor(-6.5) × 2 = -14 and the end becomes Ceiling(3.5)
            // × 2 = 8.
            double rangeEnd = ScopeRange[1];
            /*做到这一点的一种方式是做Log10并且四舍五入。*/
            double Xorder = Math.Log10(rangeEnd - rangeStart);
            // The step is Xpow2 × 0.2. For a span of 0.7, Xpre is -1 and the step is 0.02, so 0.2
            // to 0.9 comes back as 0.2 to 0.9 apart from floating-point rounding.
            double Xpre = Math.Floor(Xorder); // 1 => 1, 0.567 => 0.1 , 97 => 10^2           
            double Xpow1 = Math.Pow(10, -Xpre);//返回给定数字的给定幂的结果，将 10 的 11 次方表示为 Math.Pow(10,11)
            double Xpow2 = Math.Pow(10, Xpre);
            // Floor on the start and Ceiling on the end mean the rounded range always contains the
            // original one, within floating-point rounding.
            double startRoundedToPre = Math.Floor(rangeStart * 5 * Xpow1) * 0.2 * Xpow2;
            double endRoundedToPre = Math.Ceiling(rangeEnd * 5 * Xpow1) * 0.2 * Xpow2;

            rangeStart = startRoundedToPre;
            rangeEnd = endRoundedToPre;
            // Writing into the caller's array is how the result is returned, because every caller
            // reads ScopeRange[0] and ScopeRange[1] afterwards.
            ScopeRange[0] = startRoundedToPre;
            ScopeRange[1] = endRoundedToPre;
            return ScopeRange;
        }

        /*
        * 用于右侧属性栏，改变折线图线条样式
        * **/
        private void ChartTypecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns without changing anything until both a series and a type are selected.
            // Choosing a type before any plot therefore has no effect.
            String SelectSeries = null;
            String Cttype = null;
            if (this.cbxSer.SelectedItem == null)
            {
                return;
            }
            else
            {
                SelectSeries = this.cbxSer.SelectedItem.ToString();
            }
            if (this.cbxCttype.SelectedItem == null)
            {
                return;
            }
            else
            {
                Cttype = this.cbxCttype.SelectedItem.ToString();
            }
            // The selected series name must still exist in chart.Series. Otherwise the error is
            // caught and shown inside ChangeStyle.
            ChangeStyle(SelectSeries, Cttype);
        }
        /*
         * 设置线条宽度
         * **/
        private void LineWidthcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the chosen width to the selected series only. Other series keep their own
            // BorderWidth.
            String SelectSeries = null;
            String Linewt = null;
            if (this.cbxSer.SelectedItem != null)
            {
                SelectSeries = this.cbxSer.SelectedItem.ToString();    
            }
            else
            {
                // This falls back to the first series and the first width when nothing is
                // selected. The fallback throws if cbxSer is empty.
                this.cbxSer.SelectedIndex = 0;
                SelectSeries = this.cbxSer.SelectedItem.ToString(); 
            }
            if (this.cbxLinewt.SelectedItem != null)
            {
                Linewt = this.cbxLinewt.SelectedItem.ToString();
            }
            else
            {
                // Setting SelectedIndex here raises this same handler again. The nested call finds
                // an item selected and sets width 1, and the outer call then sets it again.
                this.cbxLinewt.SelectedIndex = 0;
                Linewt = this.cbxLinewt.SelectedItem.ToString(); 
            }
            // With DropDownList style the text can only be one of the five designer entries, so
            // every reachable value hits a case.
            switch (Linewt)
                {
                    case "1":
                        chart.Series[SelectSeries].BorderWidth = 1;
                        break;
                    case "2":
                        chart.Series[SelectSeries].BorderWidth = 2;
                        break;
                    case "3":
                        chart.Series[SelectSeries].BorderWidth = 3;
                        break;
                    case "4":
                        chart.Series[SelectSeries].BorderWidth = 4;
                        break;
                    case "5":
                        chart.Series[SelectSeries].BorderWidth = 5;
                        break;
                }
        }
        /*
         * 用于右侧属性栏，改变折线图线条确定按钮
         * **/
        private void button1_Click(object sender, EventArgs e)
        {
            // An empty box restores only that bound from ctSizeList. If any box is empty the other
            // filled boxes are not applied in this click.
            if (string.IsNullOrEmpty(this.Xstart.Text) == true || string.IsNullOrEmpty(this.Xend.Text) == true || string.IsNullOrEmpty(this.Ystart.Text) == true || string.IsNullOrEmpty(this.Yend.Text) == true)
            {
                if (string.IsNullOrEmpty(this.Xstart.Text) == true)
                {
                    // Takes the bound the last successful plot recorded. For a PlotXChart over
                    // keys 1 to 10 that bound is 0, and "0" is written back into the box.
                    this.chart.ChartAreas[0].AxisX.Minimum = this.ctSizeList[0];
                    this.Xstart.Text = ctSizeList[0].ToString().Trim();
                }
                if (string.IsNullOrEmpty(this.Xend.Text) == true)
                {
                    this.chart.ChartAreas[0].AxisX.Maximum = this.ctSizeList[1];
                    this.Xend.Text = ctSizeList[1].ToString().Trim();
                }
                if (string.IsNullOrEmpty(this.Ystart.Text) == true)
                {
                    this.chart.ChartAreas[0].AxisY.Minimum = this.ctSizeList[2];
                    this.Ystart.Text = ctSizeList[2].ToString().Trim();
                }
                if (string.IsNullOrEmpty(this.Yend.Text) == true)
                {
                    this.chart.ChartAreas[0].AxisY.Maximum = this.ctSizeList[3];
                    this.Yend.Text = ctSizeList[3].ToString().Trim();
                }
            }
            else
            {
                // TryParse uses the current culture, like the ToString calls that filled these
                // boxes, so the number text the control writes for itself parses back.
                double x1, x2, y1, y2;//x1为xstart,x2为Xend,y1为Ystart,y2为yend

                // Rejects text that is no number (a lone '-') and a reversed or zero-width range.
                // Because of this check the swap branches below are never taken.
                if (!double.TryParse(this.Xstart.Text.ToString(), out x1) || !double.TryParse(this.Xend.Text.ToString(), out x2) || !double.TryParse(this.Ystart.Text.ToString(), out y1) || !double.TryParse(this.Yend.Text.ToString(), out y2) || x1 >= x2 || y1 >= y2)
                {
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请输入完整的X,Y范围！");
                    return;
                }
                // The typed range is also stored as the cursor selection. The designer makes the
                // selection colour transparent, so no band is drawn for it.
                this.chart.ChartAreas[0].CursorX.SelectionStart = x1;
                this.chart.ChartAreas[0].CursorX.SelectionEnd = x2;
                this.chart.ChartAreas[0].CursorY.SelectionStart = y1;
                this.chart.ChartAreas[0].CursorY.SelectionEnd = y2;
                if (this.chart.ChartAreas[0].CursorX.SelectionStart <= this.chart.ChartAreas[0].CursorX.SelectionEnd)
                {
                    // Setting Minimum and Maximum fixes the axis to the typed values until the
                    // user presses Reset or types another range.
                    this.chart.ChartAreas[0].AxisX.Minimum = this.chart.ChartAreas[0].CursorX.SelectionStart;
                    this.chart.ChartAreas[0].AxisX.Maximum = this.chart.ChartAreas[0].CursorX.SelectionEnd;
                }
                else
                {
                    this.chart.ChartAreas[0].AxisX.Minimum = this.chart.ChartAreas[0].CursorX.SelectionEnd;
                    this.chart.ChartAreas[0].AxisX.Maximum = this.chart.ChartAreas[0].CursorX.SelectionStart;
                }

                if (this.chart.ChartAreas[0].CursorY.SelectionStart <= this.chart.ChartAreas[0].CursorY.SelectionEnd)
                {
                    this.chart.ChartAreas[0].AxisY.Minimum = this.chart.ChartAreas[0].CursorY.SelectionStart;
                    this.chart.ChartAreas[0].AxisY.Maximum = this.chart.ChartAreas[0].CursorY.SelectionEnd;
                }
                else
                {
                    this.chart.ChartAreas[0].AxisY.Minimum = this.chart.ChartAreas[0].CursorY.SelectionStart;
                    this.chart.ChartAreas[0].AxisY.Maximum = this.chart.ChartAreas[0].CursorY.SelectionEnd;
                }
            }
        }

        //用于右侧属性栏进行颜色选择
        private void btnColorChanged_Click(object sender, EventArgs e)
        {
            // Does nothing when no series is selected. The colour is applied even if the dialog is
            // cancelled, in which case the previous dialog colour is used.
            if (this.cbxSer.SelectedItem == null)
            {
                return;
            }
            // The selected name is read before the dialog opens, so the colour goes to the series
            // that was selected when the button was pressed.
            String SelectSeries = this.cbxSer.SelectedItem.ToString();
            colorDialog.ShowDialog();
            loResCol = colorDialog.Color;
            chart.Series[SelectSeries].Color = loResCol;
        }

        //用于右侧属性栏将X,Y返回到图线未修改之前的状态
        private void btnReset_Click(object sender, EventArgs e)
        {
            // The four axis limits are restored together with the two ScaleView sizes. Restoring
            // the sizes undoes a zoom made by dragging a selection, and the text boxes are then
            // filled to match.
            this.chart.ChartAreas[0].AxisX.Minimum = this.ctSizeList[0];
            this.chart.ChartAreas[0].AxisX.Maximum = this.ctSizeList[1];
            this.chart.ChartAreas[0].AxisY.Minimum = this.ctSizeList[2];
            this.chart.ChartAreas[0].AxisY.Maximum = this.ctSizeList[3];
            this.chart.ChartAreas[0].AxisX.ScaleView.Size = this.ctSizeList[4];
            this.chart.ChartAreas[0].AxisY.ScaleView.Size = this.ctSizeList[5];
            this.Xstart.Text = ctSizeList[0].ToString();
            this.Xend.Text = ctSizeList[1].ToString();
            this.Ystart.Text = ctSizeList[2].ToString();
            this.Yend.Text = ctSizeList[3].ToString();
        }

        //右边工具栏修改图例的名称
        private void btnChangeLineName_Click(object sender, EventArgs e)
        {
            if (cbxSer.SelectedItem == null)
            {
                return;
            }
            // The dialog shows the current name in txtOldName, and that same text box is read back
            // as the lookup key after OK.
            ChangeLineName newFrm = new ChangeLineName();
            newFrm.txtOldName.Text = cbxSer.SelectedItem.ToString();
            if (newFrm.ShowDialog() == DialogResult.OK)
            {
                string newLegendName = newFrm.txtNewName.Text;
                // A new name already used by another series makes the chart throw, and no catch
                // surrounds this handler.
                this.chart.Series[newFrm.txtOldName.Text].Name = newLegendName;

                // The new name is added at the end of the list, and it is selected by using the
                // count taken before the Add.
                this.cbxSer.Items.Remove(this.cbxSer.SelectedItem);
                int loResCount = this.cbxSer.Items.Count;
                this.cbxSer.Items.Add(newLegendName);
                this.cbxSer.SelectedIndex = loResCount;
            }
        }
        #region  //文本输入限制
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The checks look at the whole current text, not at the caret position or any selected
            // text. For example, with "5" fully selected, typing '-' to replace it is still
            // refused.
            String loTextStr = ((TextBox)sender).Text;
            // Allows only digits, backspace (8), one '.', and '-' as the first character only. '.'
            // is refused at the start, straight after a lone '-', and when the text already has
            // one. "-0" is also refused. Pasting is turned off in Load, because this handler only
            // sees typed keys.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            else if (e.KeyChar == '-' && loTextStr.Length > 0)
            {
                e.Handled = true;
            }
            else if (e.KeyChar == '.')
            {
                if (loTextStr.IndexOf('.') >= 0 || loTextStr.Length == 0)
                {
                    e.Handled = true;
                }
                else if (loTextStr == "-")
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '0' && loTextStr == "-")
            {
                // Because "-0" is refused and '.' cannot follow a lone '-', a value between -1 and
                // 0 such as -0.5 cannot be typed into these boxes.
                e.Handled = true;
            }
        }
        /// <summary>
        /// All four range boxes forward to tb_KeyPress, so a change to the input rules only needs
        /// to be made there.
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
        #endregion      

        //保存图片事件
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first save, or any save with no path yet, opens the dialog. Later saves
            // overwrite the same path, always as JPEG, whatever format was chosen in the dialog.
            if (saveTime < 1 || string.IsNullOrEmpty(localFilePath))
            {
                // saveTime goes up even when the dialog is cancelled. localFilePath then stays
                // empty, so the IsNullOrEmpty test makes the next Save open the dialog again.
                SaveImg();
                saveTime++;
                return;
            }
            // No try/catch surrounds this call, so a failed write here, such as to a file that has
            // become read-only, is not caught in this handler.
            chart.SaveImage(localFilePath, ChartImageFormat.Jpeg);
            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("图片保存成功！", "信息提示");
        }
        //右键菜单中图片另存为
        private void SaveAnoherToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // Resetting the counter makes Save As always ask for a new path, and that path then
            // becomes the one used by Save.
            saveTime = 0;
            // Cancelling this dialog leaves localFilePath as it was, so Save keeps writing to the
            // earlier path.
            SaveImg();
            saveTime++;
        }
        private void SaveImg()
        {
            try
            {
                // The five filters are numbered 1 to 5 in the order they appear in the filter
                // string. This is the order the FilterIndex switch below relies on.
                SaveFileDialog loSaveDialoag = new SaveFileDialog();
                loSaveDialoag.Filter = "Jpg 图片|*.jpg|Bmp 图片|*.bmp|Gif 图片|*.gif|Png 图片|*.png|emf  图片|*.emf";
                // FilterIndex starts at 1, so 0 still selects the first filter. The switch below
                // matches the indices 1 to 5 in the order of the filter string.
                loSaveDialoag.FilterIndex = 0;
                loSaveDialoag.RestoreDirectory = true;
               
                if (loSaveDialoag.ShowDialog() == DialogResult.OK)
                {
                    localFilePath = loSaveDialoag.FileName.ToString();
                    // FilterIndex, not the typed file extension, picks the image format. A name
                    // ending in .png saved with the Jpg filter chosen is written as JPEG.
                    switch (loSaveDialoag.FilterIndex.ToString())
                    {
                        case "1":
                            chart.SaveImage(localFilePath, ChartImageFormat.Jpeg);
                            break;
                        case "2":
                            chart.SaveImage(localFilePath, ChartImageFormat.Bmp);
                            break;
                        case "3":
                            chart.SaveImage(localFilePath, ChartImageFormat.Gif);
                            break;
                        case "4":
                            chart.SaveImage(localFilePath, ChartImageFormat.Png);
                            break;
                        case "5":
                            chart.SaveImage(localFilePath, ChartImageFormat.Emf);
                            break;
                    }                  
                    // Every FilterIndex the dialog can return is one of the five cases, so this
                    // message follows an actual SaveImage call.
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("图片保存成功！", "信息提示");
                }
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(ex.Message);
            }
        }

        //lua作图
        public void PlotXYChart(LuaTable xMembers,LuaTable yMembers, Object Options)
        {
            // Plots one or more series against X values given as numbers, per-series number
            // tables, timestamps or text labels.
            try
            {
                LuaTable OptionTable = null;
                if (Options != null)
                {
                    OptionTable = Options as LuaTable;
                }
                // Each list holds one array per series, and a single call fills only one of the
                // three X lists. Which one is filled decides the binding branch used later.
                List<string[]> xstrList = new List<string[]>();
                List<DateTime[]> xTimeArray = new List<DateTime[]>();
                List<double[]> xdoubleList = new List<double[]>();
                List<double[]> yVals = new List<double[]>();
                double loMaxValue = 0;
                double loMinValue = 0;
                // The type of element 1 picks the X mode: a number gives one numeric series, a
                // table gives one X array per series, and a string is tried first as a
                // yyyyMMddHHmmss time, then as a number, and otherwise treated as a category
                // label.
                if (xMembers[1] is double)
                {
                    List<double> xVals = new List<double>();
                    // In this mode both X bounds start from the first value, so, unlike
                    // PlotXChart, the X range need not include 0.
                    loMaxValue = Convert.ToDouble(xMembers[1].ToString());
                    loMinValue = Convert.ToDouble(xMembers[1].ToString());
                    foreach (var key in xMembers.Values)
                    {
                        double d = Convert.ToDouble(key.ToString().Trim());
                        if (d > loMaxValue)
                        {
                            loMaxValue = d;
                        }
                        if (d < loMinValue)
                        {
                            loMinValue = d;
                        }
                        xVals.Add(d); 
                    }
                    xdoubleList.Add(xVals.ToArray());//save each xValues
                    double[] ScopeValue = new double[] { loMinValue, loMaxValue };
                    GetXYRange(ScopeValue);
                    loMinValue = ScopeValue[0];
                    loMaxValue = ScopeValue[1];
                }
                else if (xMembers[1] is LuaTable)
                {
                    List<double> mixVals = new List<double>();
                    // Assumes the nested tables are keyed 1..n with no gaps, because Values.Count
                    // is used as the upper index.
                    for (int i = 1; i < xMembers.Values.Count + 1; i++)
                    {
                        // A nested entry that is not a table becomes null, and reading LuaTab[1]
                        // then throws into the catch below.
                        LuaTable LuaTab = xMembers[i] as LuaTable;
                        double maxValue = Convert.ToDouble(LuaTab[1].ToString());
                        double minValue = Convert.ToDouble(LuaTab[1].ToString());
                        List<double> vals = new List<double>();
                        foreach (var v in LuaTab.Values)
                        {
                            double d = Convert.ToDouble(v.ToString().Trim());
                            if (d > maxValue)
                            {
                                maxValue = d;
                            }
                            if (d < minValue)
                            {
                                minValue = d;
                            }
                            vals.Add(d);
                        }
                        // Each nested table adds its maximum then its minimum, and the loop below
                        // takes the extremes of all of them. For example, {{1,5},{-2,3}} gives 5,
                        // 1, 3 and -2, so the range is -2 to 5. GetXYRange leaves that range as it
                        // is, because the step is 0.2.
                        mixVals.Add(maxValue);
                        mixVals.Add(minValue);

                        xdoubleList.Add(vals.ToArray());//save each xValues
                    }
                    double startValue = mixVals[0];
                    double endValue = mixVals[0];
                    for (int i = 0; i < mixVals.Count; i++)
                    {
                        if (mixVals[i] > endValue)
                        {
                            endValue = mixVals[i];
                        }
                        if (mixVals[i] < startValue)
                        {
                            startValue = mixVals[i];
                        }
                    }
                    loMaxValue = endValue;
                    loMinValue = startValue;
                    double[] ScopeValue = new double[] { loMinValue, loMaxValue };
                    GetXYRange(ScopeValue);
                    loMinValue = ScopeValue[0];
                    loMaxValue = ScopeValue[1];
                }
                else if (xMembers[1] is string)
                {
                    double loResMax=0;
                   DateTime datetime = DateTime.Now;
                    // Element 1 alone decides timestamp mode. A later value in another format
                    // makes ParseExact below throw FormatException into the catch.
                    if (DateTime.TryParseExact(xMembers[1].ToString(), "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out datetime))
                    {
                        List<DateTime> xTimes = new List<DateTime>();
                        foreach (var value in xMembers.Values)
                        {
                            DateTime d = DateTime.ParseExact(value.ToString().Trim(), "yyyyMMddHHmmss", null);  
                            xTimes.Add(d);
                        }
                        xTimeArray.Add(xTimes.ToArray());

                        // For time and text X values the range is taken from the current view and
                        // is not rounded by GetXYRange.
                        loMinValue = chart.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                        loMaxValue = chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum;

                        isTimeVal = true;
                    }
                    else if (double.TryParse(xMembers[1].ToString(), out loResMax))
                    {
                        List<double> dVals = new List<double>();

                        loMaxValue = Convert.ToDouble(xMembers[1].ToString());
                        loMinValue = Convert.ToDouble(xMembers[1].ToString());
                        foreach (var value in xMembers.Values)
                        {
                            double d = Convert.ToDouble(value.ToString().Trim());
                            if (d > loMaxValue)
                            {
                                loMaxValue = d;
                            }
                            if (d < loMinValue)
                            {
                                loMinValue = d;
                            }
                            dVals.Add(d);      
                        }
                        xdoubleList.Add(dVals.ToArray());//save each xValues
                        double[] ScopeValue = new double[] { loMinValue, loMaxValue };
                        GetXYRange(ScopeValue);
                        loMinValue = ScopeValue[0];
                        loMaxValue = ScopeValue[1];

                    }
                    else
                    {
                        List<string> strs = new List<string>();
                        foreach (var value in xMembers.Values)
                        {
                            string loStr = value.ToString().Trim();
                            // Labels are trimmed but kept as text. DataBindXY then spaces them
                            // evenly along X in the order of the table.
                            strs.Add(loStr);
                        }
                        xstrList.Add(strs.ToArray());

                        loMinValue = chart.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                        loMaxValue = chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                        isStrVal = true;
                    }
                  
                }

                double ymaxValue = 0;
                double yminValue = 0;
                if (yMembers[1] is double)
                {
                    List<double> yValues = new List<double>();
                    // Plain Y numbers make a single series, even when X holds several nested
                    // arrays. In that case only xdoubleList[0] is checked and used.
                    ymaxValue = Convert.ToDouble(yMembers[1].ToString());
                    yminValue = Convert.ToDouble(yMembers[1].ToString());
                    foreach (var value in yMembers.Values)
                    {
                        double d = Convert.ToDouble(value.ToString().Trim());
                        if (d > ymaxValue)
                        {
                            ymaxValue = d;
                        }
                        if (d < yminValue)
                        {
                            yminValue = d;
                        }
                        yValues.Add(d);
                    }
                    double[] ScopeYValue = new double[] { yminValue, ymaxValue };
                    GetXYRange(ScopeYValue);
                    yminValue = ScopeYValue[0];
                    ymaxValue = ScopeYValue[1];

                    yVals.Add(yValues.ToArray());

                    // isStrVal and isTimeVal are fields that are never reset, so a flag set by an
                    // earlier call on this control also applies to this one.
                    if (isStrVal)
                    {
                        // The method stops and disables the side panels if the X and Y lengths
                        // differ, because DataBindXY needs the two arrays to be the same length.
                        if (yValues.Count != xstrList[0].Length)
                        {
                            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                            // Nothing in this class enables the two group boxes again, so after a
                            // length mismatch the side panel stays disabled for this control.
                            gbCt.Enabled = false;
                            gb.Enabled = false;
                            return;
                        }
                    }
                    else if (isTimeVal) 
                    {
                        if (yValues.Count != xTimeArray[0].Length)
                        {
                            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                            gbCt.Enabled = false;
                            gb.Enabled = false;
                            return;
                        }
                    }
                    else if (yValues.Count != xdoubleList[0].Length)
                    {
                        LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                        gbCt.Enabled = false;
                        gb.Enabled = false;
                        return;
                    }
                 
                    // This overrides the spline type and width 2 set in the designer code, before
                    // any type or lwd option is applied below.
                    chart.Series[0].ChartType = SeriesChartType.Line;
                    chart.Series[0].BorderWidth = 1;
                       
                    if (isStrVal)
                    {
                        //分别将剩余图表进行数据绑定
                        chart.Series[0].Points.DataBindXY(xstrList[0], yVals[0]);
                    }
                    else if (isTimeVal)
                    {
                        //分别将剩余图表进行数据绑定
                        chart.Series[0].Points.DataBindXY(xTimeArray[0], yVals[0]);
                    }
                    else
                    {
                        //分别将剩余图表进行数据绑定
                        chart.Series[0].Points.DataBindXY(xdoubleList[0], yVals[0]);
                    }

                    // Only Series1 is added to cbxSer in this branch, because plain Y numbers
                    // never create more series.
                    cbxSer.Items.Add(chart.Series[0].Name.ToString());
                    cbxSer.SelectedIndex = 0;
                }
                else if (yMembers[1] is LuaTable)
                {
                    List<double> mixValues = new List<double>();
                    for (int i = 1; i < yMembers.Values.Count+1; i++)
                    {
                        LuaTable LuaTab = yMembers[i] as LuaTable;
                         // ymaxValue and yminValue are reused for each table in turn. They are
                         // overwritten with the combined extremes after the loop.
                         ymaxValue = Convert.ToDouble(LuaTab[1].ToString());
                         yminValue = Convert.ToDouble(LuaTab[1].ToString());
                        List<double> numricVals = new List<double>();
                        foreach (var v in LuaTab.Values)
                        {
                            double d = Convert.ToDouble(v.ToString().Trim());
                            if (d > ymaxValue)
                            {
                                 ymaxValue = d;
                            }
                            if (d < yminValue)
                            {
                                 yminValue = d;
                            }
                            numricVals.Add(d);
                        }
                        if (isStrVal)
                        {
                            if (numricVals.Count != xstrList[0].Length)
                            {
                                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                gbCt.Enabled = false;
                                gb.Enabled = false;
                                return;
                            }
                        }
                        else if (isTimeVal)
                        {
                            if (numricVals.Count != xTimeArray[0].Length)
                            {
                                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                gbCt.Enabled = false;
                                gb.Enabled = false;
                                return;
                            }
                        }
                        else if (xdoubleList.Count == 1)
                        {
                            // With one shared X array, every Y table must match its length. For
                            // example, X {1,2,3} with Y {{4,5,6},{7,8}} fails on the second table.
                            if (numricVals.Count != xdoubleList[0].Length)
                            {
                                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                gbCt.Enabled = false;
                                gb.Enabled = false;
                                return;
                            }
                        }
                        else if (xdoubleList.Count > 1)
                        {
                            // When X holds one array per series, the Y table at index i is checked
                            // against the X array at the same position.
                            if (numricVals.Count != xdoubleList[i-1].Length)
                            {
                                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("请检查数据是否存在问题，x与y的个数不相等！无法作图");
                                gbCt.Enabled = false;
                                gb.Enabled = false;
                                return;
                            }
                        }
                        
                        // The same maximum-then-minimum pairing as for X, so the combined Y range
                        // covers every series.
                        mixValues.Add(ymaxValue);
                        mixValues.Add(yminValue);
                        yVals.Add(numricVals.ToArray());//save each yvalues
                    }
                    double mixstartValue = mixValues[0];
                    double mixendValue = mixValues[0];
                    for (int i = 0; i < mixValues.Count; i++)
                    {
                        if (mixValues[i] > mixendValue)
                        {
                            mixendValue = mixValues[i];
                        }
                        if (mixValues[i] < mixstartValue)
                        {
                            mixstartValue = mixValues[i];
                        }
                    }
                    ymaxValue = mixendValue;
                    yminValue = mixstartValue;
                    double[] ScopeYValue = new double[] { yminValue, ymaxValue };
                    GetXYRange(ScopeYValue);
                    yminValue = ScopeYValue[0];
                    ymaxValue = ScopeYValue[1];
              
                   if (isStrVal)
                   {
                        //分别将剩余图表进行数据绑定
                        chart.Series[0].Points.DataBindXY(xstrList[0], yVals[0]);

                        cbxSer.Items.Add(chart.Series[0].Name.ToString());
                        cbxSer.SelectedIndex = 0;
                   }
                   else if (isTimeVal)
                   {
                       //分别将剩余图表进行数据绑定
                       chart.Series[0].Points.DataBindXY(xTimeArray[0], yVals[0]);

                       cbxSer.Items.Add(chart.Series[0].Name.ToString());
                       cbxSer.SelectedIndex = 0;
                   }
                   else
                   {
                       //分别将剩余图表进行数据绑定
                       chart.Series[0].Points.DataBindXY(xdoubleList[0], yVals[0]);

                       cbxSer.Items.Add(chart.Series[0].Name.ToString());
                       cbxSer.SelectedIndex = 0;
                   }

                    chart.Series[0].ChartType = SeriesChartType.Line;
                    chart.Series[0].BorderWidth = 1;
                
                    // When there are several X arrays they are paired one-to-one with the Y arrays
                    // only if the counts match. Otherwise every extra series reuses the first X
                    // array.
                    if (xdoubleList.Count > 1 && yVals.Count > 1 && xdoubleList.Count == yVals.Count )
                    {
                        for (int k = 1; k < yVals.Count; k++)
                        {
                            // Extra series get the names Series2, Series3 and so on, which follows
                            // on from the designer's Series1. These names are what the series
                            // option and cbxSer look up later.
                            Series aaa = new Series();
                            aaa.Name = "Series" + (k + 1);
                            aaa.Tag = "Series" + (k + 1);
                            // Adding a series whose name already exists throws. A second call that
                            // reaches this point on the same control fails when it tries to add
                            // Series2 again, and the error is shown by the catch below.
                            chart.Series.Add(aaa);
                            // In this branch a time X value falls into the numeric binding.
                            // xdoubleList has more than one entry only in the nested-table mode.
                            if (isStrVal == false)
                            {
                                //分别将剩余图表进行数据绑定
                                chart.Series[k].Points.DataBindXY(xdoubleList[k], yVals[k]);
                            }
                            else
                            {
                                //分别将剩余图表进行数据绑定
                                chart.Series[k].Points.DataBindXY(xstrList[0], yVals[k]);
                            }
                            // Each new series is assigned to the single chart area. Its type and
                            // width are set to match Series1 before the options loop runs.
                            chart.Series[k].ChartArea = chart.ChartAreas[0].Name.ToString();
                            chart.Series[k].ChartType = SeriesChartType.Line;
                            chart.Series[k].BorderWidth = 1;

                            cbxSer.Items.Add(chart.Series[k].Name.ToString());
                           
                        }
                    }
                    else if ((xdoubleList.Count == 1 || xstrList.Count == 1 || xTimeArray.Count ==1) && yVals.Count > 1)
                    {
                        for (int k = 1; k < yVals.Count; k++)
                        {
                            Series aaa = new Series();
                            aaa.Name = "Series" + (k + 1);
                            aaa.Tag = "Series" + (k + 1);
                            chart.Series.Add(aaa);
                            if (isStrVal)
                            {
                                  //分别将剩余图表进行数据绑定
                                chart.Series[k].Points.DataBindXY(xstrList[0], yVals[k]);
                            }
                            else if (isTimeVal)
                            {
                                    //分别将剩余图表进行数据绑定
                                chart.Series[k].Points.DataBindXY(xTimeArray[0], yVals[k]);
                            }
                            else
                            {
                                    //分别将剩余图表进行数据绑定
                                chart.Series[k].Points.DataBindXY(xdoubleList[0], yVals[k]);
                            }
                            chart.Series[k].ChartArea = chart.ChartAreas[0].Name.ToString();
                            chart.Series[k].ChartType = SeriesChartType.Line;
                            chart.Series[k].BorderWidth = 1;

                            cbxSer.Items.Add(chart.Series[k].Name.ToString());
                        }
                    }
                }
                else
                {
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("您获取的数据格式有误，无法生成图表，请检查数据格式!");
                    return;
                }
                if (OptionTable != null)
                {
                    Dictionary<String, String> options = new Dictionary<String, String>();
                    Analyticparameters(OptionTable, options);
                    foreach (KeyValuePair<String, String> item in options)
                    {
                        if (item.Key.ToString() == "main")
                        {
                            // Unlike PlotXChart, main, xlab and ylab are cut at the first comma
                            // here. A title such as "Price, daily" shows only "Price".
                            String[] loResMain = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            this.chart.Titles.Add(new Title(loResMain[0].ToString()));
                        }
                        else if (item.Key.ToString() == "xlab")
                        {
                            String[] loResXlab = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart.ChartAreas[0].AxisX.Title = loResXlab[0].ToString();
                        }
                        else if (item.Key.ToString() == "ylab")
                        {
                            String[] loResYlab = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart.ChartAreas[0].AxisY.Title = loResYlab[0].ToString();
                        }
                        else if (item.Key.ToString() == "type")
                        {
                            String[] LineStyle = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < LineStyle.Length; i++)
                            {
                                // Style, colour and width entries are applied by position to
                                // chart.Series[i]. A list with more entries than there are series
                                // throws, and the outer catch reports it.
                                ChangeStyle(chart.Series[i].Name, LineStyle[i].ToString());
                            }
                        }
                        else if (item.Key.ToString() == "xlim")
                        {
                            String[] loResXlim = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart.ChartAreas[0].AxisX.Minimum = Convert.ToDouble(loResXlim[0].ToString());
                            chart.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(loResXlim[1].ToString());
                            // As in PlotXChart, these values also replace the bounds written to
                            // ctSizeList and the text boxes, so Reset returns to the limits from
                            // the options.
                            loMinValue = Convert.ToDouble(loResXlim[0].ToString());
                            loMaxValue = Convert.ToDouble(loResXlim[1].ToString());
                        }
                        else if (item.Key.ToString() == "ylim")
                        {
                            String[] loResYlim = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            chart.ChartAreas[0].AxisY.Minimum = Convert.ToDouble(loResYlim[0].ToString());
                            chart.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(loResYlim[1].ToString());
                            yminValue = Convert.ToDouble(loResYlim[0].ToString());
                            ymaxValue = Convert.ToDouble(loResYlim[1].ToString());
                        }
                        else if (item.Key.ToString() == "series")
                        {
                            String[] loResSeries = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Removes the old names from cbxSer before renaming so the combo box
                            // list stays the same as the series names. If a series name is not in
                            // the list, p stays -1 and the indexer throws.
                            if (chart.Series.Count == loResSeries.Length)
                            {
                                for (int k = 0; k < chart.Series.Count; k++)
                                {
                                    int p = -1;
                                    for (int m = 0; m < cbxSer.Items.Count; m++)
                                    {
                                        if (chart.Series[k].Name == cbxSer.Items[m].ToString())
                                        {
                                            p = m;
                                        }
                                    }
                                    this.cbxSer.Items.Remove(cbxSer.Items[p]);
                                }
                                for (int k = 0; k < loResSeries.Length; k++)
                                {
                                    // Renaming follows series order. A new name that equals
                                    // another series's current name, such as naming Series1
                                    // "Series2" while Series2 still exists, makes the chart throw,
                                    // and the catch below shows the error.
                                    chart.Series[k].Name = loResSeries[k];
                                    
                                    this.cbxSer.Items.Add(loResSeries[k]);
                                }
                            }
                            else if (chart.Series.Count > loResSeries.Length)
                            {
                                 for (int k = 0; k < loResSeries.Length; k++)
                                {
                                    int p = -1;
                                    for (int m = 0; m < cbxSer.Items.Count; m++)
                                    {
                                        if (chart.Series[k].Name == cbxSer.Items[m].ToString())
                                        {
                                            p = m;
                                        }
                                    }
                                    this.cbxSer.Items.Remove(cbxSer.Items[p]);
                                }
                                 for (int k = 0; k < loResSeries.Length; k++)
                                 {
                                     chart.Series[k].Name = loResSeries[k];
                                     // Renamed entries are appended after any names left in
                                     // cbxSer, so the list order can differ from the series order.
                                     this.cbxSer.Items.Add(loResSeries[k]);
                                 }
                                
                            }
                        }
                        else if (item.Key.ToString() == "col")
                        {
                            String[] loResCol = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < loResCol.Length; i++)
                            {
                                // Each colour goes to the series at the same position.
                                // Unrecognised words leave that series's colour as it was.
                                changeColor(chart.Series[i].Name, loResCol[i]);
                            }
                        }
                        else if (item.Key.ToString() == "lwd")
                        {
                            String[] loResLwd = item.Value.ToString().Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < loResLwd.Length; i++)
                            {
                                chart.Series[i].BorderWidth = Convert.ToInt32(loResLwd[i].ToString());
                            }
                        }
                    }
                }

                // Here the view sizes are read after the options have been applied, while
                // PlotXChart reads them before. Reset then restores the view as it stood after the
                // options.
                double ChartXsize = chart.ChartAreas[0].AxisX.ScaleView.Size;
                double ChartYsize = chart.ChartAreas[0].AxisY.ScaleView.Size;
                   this.chart.ChartAreas[0].AxisX.IsMarginVisible = true;

                this.ctSizeList.Add(loMinValue);
                this.ctSizeList.Add(loMaxValue);
                this.ctSizeList.Add(yminValue);
                this.ctSizeList.Add(ymaxValue);
                this.ctSizeList.Add(ChartXsize);
                this.ctSizeList.Add(ChartYsize);
                if (string.IsNullOrEmpty(loMinValue.ToString()) == false || string.IsNullOrEmpty(loMaxValue.ToString()) == false || string.IsNullOrEmpty(yminValue.ToString()) == false || string.IsNullOrEmpty(ymaxValue.ToString()) == false)
                {
                    this.Xstart.Text = loMinValue.ToString();
                    this.Xend.Text = loMaxValue.ToString();
                    this.Ystart.Text = yminValue.ToString();
                    this.Yend.Text = ymaxValue.ToString();
                }

                // These limits are applied after the options, so xlim and ylim values win over the
                // rounded data ranges. For time and text X values, the range read from the view
                // before binding is applied.
                this.chart.ChartAreas[0].AxisX.Minimum = loMinValue;
                this.chart.ChartAreas[0].AxisX.Maximum = loMaxValue;
                this.chart.ChartAreas[0].AxisY.Minimum = yminValue;
                this.chart.ChartAreas[0].AxisY.Maximum = ymaxValue;

                // Set only on a full run. The length-check returns above leave it unchanged.
                isSucceed = true;
            }
            catch (Exception ex)
            {
                // Any failure during plotting is shown to the user in full and is not passed on to
                // the Lua caller. In that case isSucceed stays false.
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(ex.ToString());
            }
        }
    }
}
