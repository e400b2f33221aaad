namespace StrategyStudio.Dialogs
{
    partial class PlotSubChart
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.SaveContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChangeName = new System.Windows.Forms.Button();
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
            this.ChartGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboChartArea = new System.Windows.Forms.ComboBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.XstartValue = new System.Windows.Forms.TextBox();
            this.YendValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.XendValue = new System.Windows.Forms.TextBox();
            this.YstartValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panRight = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SaveContextMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ChartGroupBox.SuspendLayout();
            this.panRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.chart1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.BackColor = System.Drawing.Color.AliceBlue;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BorderColor = System.Drawing.Color.LightGray;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.ContextMenuStrip = this.SaveContextMenuStrip;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(913, 380);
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
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnChangeName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.LineWidthcomboBox);
            this.groupBox1.Controls.Add(this.btnColorChanged);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.SeriesItemcomboBox);
            this.groupBox1.Controls.Add(this.ChartTypeLab);
            this.groupBox1.Controls.Add(this.YValue);
            this.groupBox1.Controls.Add(this.ChartTypecomboBox);
            this.groupBox1.Location = new System.Drawing.Point(0, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 118);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "线条属性";
            // 
            // btnChangeName
            // 
            this.btnChangeName.Location = new System.Drawing.Point(80, 89);
            this.btnChangeName.Name = "btnChangeName";
            this.btnChangeName.Size = new System.Drawing.Size(68, 23);
            this.btnChangeName.TabIndex = 39;
            this.btnChangeName.Text = "修改名称";
            this.btnChangeName.UseVisualStyleBackColor = true;
            this.btnChangeName.Click += new System.EventHandler(this.btnChangeName_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "线条宽度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(81, 74);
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
            this.LineWidthcomboBox.Location = new System.Drawing.Point(63, 66);
            this.LineWidthcomboBox.Name = "LineWidthcomboBox";
            this.LineWidthcomboBox.Size = new System.Drawing.Size(83, 20);
            this.LineWidthcomboBox.TabIndex = 37;
            this.LineWidthcomboBox.SelectedIndexChanged += new System.EventHandler(this.LineWidthcomboBox_SelectedIndexChanged);
            // 
            // btnColorChanged
            // 
            this.btnColorChanged.Location = new System.Drawing.Point(6, 89);
            this.btnColorChanged.Name = "btnColorChanged";
            this.btnColorChanged.Size = new System.Drawing.Size(68, 23);
            this.btnColorChanged.TabIndex = 35;
            this.btnColorChanged.Text = "颜色选择";
            this.btnColorChanged.UseVisualStyleBackColor = true;
            this.btnColorChanged.Click += new System.EventHandler(this.btnColorChanged_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 34;
            this.label8.Text = "线条列表";
            // 
            // SeriesItemcomboBox
            // 
            this.SeriesItemcomboBox.FormattingEnabled = true;
            this.SeriesItemcomboBox.Location = new System.Drawing.Point(63, 14);
            this.SeriesItemcomboBox.Name = "SeriesItemcomboBox";
            this.SeriesItemcomboBox.Size = new System.Drawing.Size(83, 20);
            this.SeriesItemcomboBox.TabIndex = 33;
            // 
            // ChartTypeLab
            // 
            this.ChartTypeLab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChartTypeLab.AutoSize = true;
            this.ChartTypeLab.Location = new System.Drawing.Point(6, 41);
            this.ChartTypeLab.Name = "ChartTypeLab";
            this.ChartTypeLab.Size = new System.Drawing.Size(53, 12);
            this.ChartTypeLab.TabIndex = 30;
            this.ChartTypeLab.Text = "线条类型";
            // 
            // YValue
            // 
            this.YValue.AutoSize = true;
            this.YValue.Location = new System.Drawing.Point(82, 49);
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
            this.ChartTypecomboBox.Location = new System.Drawing.Point(63, 41);
            this.ChartTypecomboBox.Name = "ChartTypecomboBox";
            this.ChartTypecomboBox.Size = new System.Drawing.Size(83, 20);
            this.ChartTypecomboBox.TabIndex = 31;
            this.ChartTypecomboBox.SelectedIndexChanged += new System.EventHandler(this.ChartTypecomboBox_SelectedIndexChanged);
            // 
            // ChartGroupBox
            // 
            this.ChartGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChartGroupBox.Controls.Add(this.label3);
            this.ChartGroupBox.Controls.Add(this.comboChartArea);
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
            this.ChartGroupBox.Location = new System.Drawing.Point(0, 121);
            this.ChartGroupBox.Name = "ChartGroupBox";
            this.ChartGroupBox.Size = new System.Drawing.Size(156, 113);
            this.ChartGroupBox.TabIndex = 33;
            this.ChartGroupBox.TabStop = false;
            this.ChartGroupBox.Text = "显示范围";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "图示列表";
            // 
            // comboChartArea
            // 
            this.comboChartArea.FormattingEnabled = true;
            this.comboChartArea.Location = new System.Drawing.Point(63, 13);
            this.comboChartArea.Name = "comboChartArea";
            this.comboChartArea.Size = new System.Drawing.Size(83, 20);
            this.comboChartArea.TabIndex = 35;
            this.comboChartArea.SelectedIndexChanged += new System.EventHandler(this.comboChartArea_SelectedIndexChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(93, 86);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(37, 23);
            this.btnReset.TabIndex = 29;
            this.btnReset.Text = "复位";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(37, 86);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(37, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(91, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 27;
            this.label6.Text = "到";
            // 
            // XstartValue
            // 
            this.XstartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.XstartValue.Location = new System.Drawing.Point(49, 36);
            this.XstartValue.Name = "XstartValue";
            this.XstartValue.Size = new System.Drawing.Size(36, 21);
            this.XstartValue.TabIndex = 20;
            // 
            // YendValue
            // 
            this.YendValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.YendValue.Location = new System.Drawing.Point(112, 60);
            this.YendValue.Name = "YendValue";
            this.YendValue.Size = new System.Drawing.Size(36, 21);
            this.YendValue.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "X轴:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "Y轴:";
            // 
            // XendValue
            // 
            this.XendValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.XendValue.Location = new System.Drawing.Point(113, 36);
            this.XendValue.Name = "XendValue";
            this.XendValue.Size = new System.Drawing.Size(36, 21);
            this.XendValue.TabIndex = 22;
            // 
            // YstartValue
            // 
            this.YstartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.YstartValue.Location = new System.Drawing.Point(49, 60);
            this.YstartValue.Name = "YstartValue";
            this.YstartValue.Size = new System.Drawing.Size(36, 21);
            this.YstartValue.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(91, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 23;
            this.label5.Text = "到";
            // 
            // panRight
            // 
            this.panRight.Controls.Add(this.groupBox1);
            this.panRight.Controls.Add(this.ChartGroupBox);
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Location = new System.Drawing.Point(913, 0);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(159, 380);
            this.panRight.TabIndex = 34;
            // 
            // PlotSubChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.panRight);
            this.Name = "PlotSubChart";
            this.Size = new System.Drawing.Size(1072, 380);
            this.Load += new System.EventHandler(this.PlotSubChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.SaveContextMenuStrip.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ChartGroupBox.ResumeLayout(false);
            this.ChartGroupBox.PerformLayout();
            this.panRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox LineWidthcomboBox;
        private System.Windows.Forms.Button btnColorChanged;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox SeriesItemcomboBox;
        private System.Windows.Forms.Label ChartTypeLab;
        private System.Windows.Forms.Label YValue;
        private System.Windows.Forms.ComboBox ChartTypecomboBox;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.GroupBox ChartGroupBox;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox XstartValue;
        private System.Windows.Forms.TextBox YendValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox XendValue;
        private System.Windows.Forms.TextBox YstartValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnChangeName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboChartArea;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.ContextMenuStrip SaveContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsToolStripMenuItem;
    }
}
