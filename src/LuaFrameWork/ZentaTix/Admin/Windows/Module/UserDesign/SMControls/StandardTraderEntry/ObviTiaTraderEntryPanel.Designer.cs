namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry
{
    partial class ObviTiaTraderEntryPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.AskPrice_2Lbl = new System.Windows.Forms.Label();
            this.AskPrice_1Lbl = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.BidQty_1Lbl = new System.Windows.Forms.Label();
            this.BidQty_2Lbl = new System.Windows.Forms.Label();
            this.BidQty_3Lbl = new System.Windows.Forms.Label();
            this.BidQty_4Lbl = new System.Windows.Forms.Label();
            this.BidQty_5Lbl = new System.Windows.Forms.Label();
            this.LastPriceLbl = new System.Windows.Forms.Label();
            this.BidPrice_1Lbl = new System.Windows.Forms.Label();
            this.BidPrice_2Lbl = new System.Windows.Forms.Label();
            this.BidPrice_3Lbl = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.BidPrice_4Lbl = new System.Windows.Forms.Label();
            this.BidPrice_5Lbl = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.unitSettingBtn = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.quantityField = new System.Windows.Forms.NumericUpDown();
            this.popupWindowLabel = new System.Windows.Forms.Label();
            this.sellBtn = new System.Windows.Forms.Button();
            this.buyBtn = new System.Windows.Forms.Button();
            this.LowerLimitPriceLbl = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.UpperLimitPriceLbl = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.centerPnl = new System.Windows.Forms.Panel();
            this.AskQty_5Lbl = new System.Windows.Forms.Label();
            this.AskQty_4Lbl = new System.Windows.Forms.Label();
            this.AskQty_3Lbl = new System.Windows.Forms.Label();
            this.AskQty_2Lbl = new System.Windows.Forms.Label();
            this.AskQty_1Lbl = new System.Windows.Forms.Label();
            this.AskPrice_5Lbl = new System.Windows.Forms.Label();
            this.AskPrice_4Lbl = new System.Windows.Forms.Label();
            this.AskPrice_3Lbl = new System.Windows.Forms.Label();
            this.issueCodeField = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buySellCombox = new System.Windows.Forms.ComboBox();
            this.issueNameField = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.availableOpenField = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.availableCloseField = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.topPnl = new System.Windows.Forms.Panel();
            this.confirmCheckBox = new System.Windows.Forms.CheckBox();
            this.TraderPnl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).BeginInit();
            this.centerPnl.SuspendLayout();
            this.topPnl.SuspendLayout();
            this.TraderPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // AskPrice_2Lbl
            // 
            this.AskPrice_2Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskPrice_2Lbl.Location = new System.Drawing.Point(255, 62);
            this.AskPrice_2Lbl.Name = "AskPrice_2Lbl";
            this.AskPrice_2Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskPrice_2Lbl.TabIndex = 45;
            this.AskPrice_2Lbl.Text = "-";
            // 
            // AskPrice_1Lbl
            // 
            this.AskPrice_1Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskPrice_1Lbl.Location = new System.Drawing.Point(255, 80);
            this.AskPrice_1Lbl.Name = "AskPrice_1Lbl";
            this.AskPrice_1Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskPrice_1Lbl.TabIndex = 44;
            this.AskPrice_1Lbl.Text = "-";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(205, 192);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(29, 12);
            this.label40.TabIndex = 43;
            this.label40.Text = "买五";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(205, 174);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(29, 12);
            this.label41.TabIndex = 42;
            this.label41.Text = "买四";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(205, 158);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(29, 12);
            this.label42.TabIndex = 41;
            this.label42.Text = "买三";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(205, 140);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(29, 12);
            this.label43.TabIndex = 40;
            this.label43.Text = "买二";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(205, 122);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(29, 12);
            this.label44.TabIndex = 39;
            this.label44.Text = "买一";
            // 
            // BidQty_1Lbl
            // 
            this.BidQty_1Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidQty_1Lbl.Location = new System.Drawing.Point(313, 122);
            this.BidQty_1Lbl.Name = "BidQty_1Lbl";
            this.BidQty_1Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidQty_1Lbl.TabIndex = 38;
            this.BidQty_1Lbl.Text = "-";
            // 
            // BidQty_2Lbl
            // 
            this.BidQty_2Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidQty_2Lbl.Location = new System.Drawing.Point(313, 140);
            this.BidQty_2Lbl.Name = "BidQty_2Lbl";
            this.BidQty_2Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidQty_2Lbl.TabIndex = 37;
            this.BidQty_2Lbl.Text = "-";
            // 
            // BidQty_3Lbl
            // 
            this.BidQty_3Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidQty_3Lbl.Location = new System.Drawing.Point(313, 158);
            this.BidQty_3Lbl.Name = "BidQty_3Lbl";
            this.BidQty_3Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidQty_3Lbl.TabIndex = 36;
            this.BidQty_3Lbl.Text = "-";
            // 
            // BidQty_4Lbl
            // 
            this.BidQty_4Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidQty_4Lbl.Location = new System.Drawing.Point(313, 174);
            this.BidQty_4Lbl.Name = "BidQty_4Lbl";
            this.BidQty_4Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidQty_4Lbl.TabIndex = 35;
            this.BidQty_4Lbl.Text = "-";
            // 
            // BidQty_5Lbl
            // 
            this.BidQty_5Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidQty_5Lbl.Location = new System.Drawing.Point(313, 192);
            this.BidQty_5Lbl.Name = "BidQty_5Lbl";
            this.BidQty_5Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidQty_5Lbl.TabIndex = 34;
            this.BidQty_5Lbl.Text = "-";
            // 
            // LastPriceLbl
            // 
            this.LastPriceLbl.Location = new System.Drawing.Point(255, 101);
            this.LastPriceLbl.Name = "LastPriceLbl";
            this.LastPriceLbl.Size = new System.Drawing.Size(45, 12);
            this.LastPriceLbl.TabIndex = 33;
            this.LastPriceLbl.Text = "-";
            // 
            // BidPrice_1Lbl
            // 
            this.BidPrice_1Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidPrice_1Lbl.Location = new System.Drawing.Point(255, 122);
            this.BidPrice_1Lbl.Name = "BidPrice_1Lbl";
            this.BidPrice_1Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidPrice_1Lbl.TabIndex = 32;
            this.BidPrice_1Lbl.Text = "-";
            // 
            // BidPrice_2Lbl
            // 
            this.BidPrice_2Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidPrice_2Lbl.Location = new System.Drawing.Point(255, 140);
            this.BidPrice_2Lbl.Name = "BidPrice_2Lbl";
            this.BidPrice_2Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidPrice_2Lbl.TabIndex = 31;
            this.BidPrice_2Lbl.Text = "-";
            // 
            // BidPrice_3Lbl
            // 
            this.BidPrice_3Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidPrice_3Lbl.Location = new System.Drawing.Point(255, 158);
            this.BidPrice_3Lbl.Name = "BidPrice_3Lbl";
            this.BidPrice_3Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidPrice_3Lbl.TabIndex = 30;
            this.BidPrice_3Lbl.Text = "-";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "单笔委托";
            // 
            // BidPrice_4Lbl
            // 
            this.BidPrice_4Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidPrice_4Lbl.Location = new System.Drawing.Point(255, 174);
            this.BidPrice_4Lbl.Name = "BidPrice_4Lbl";
            this.BidPrice_4Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidPrice_4Lbl.TabIndex = 29;
            this.BidPrice_4Lbl.Text = "-";
            // 
            // BidPrice_5Lbl
            // 
            this.BidPrice_5Lbl.ForeColor = System.Drawing.Color.Red;
            this.BidPrice_5Lbl.Location = new System.Drawing.Point(255, 192);
            this.BidPrice_5Lbl.Name = "BidPrice_5Lbl";
            this.BidPrice_5Lbl.Size = new System.Drawing.Size(45, 12);
            this.BidPrice_5Lbl.TabIndex = 28;
            this.BidPrice_5Lbl.Text = "-";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(205, 101);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 27;
            this.label18.Text = "成交价";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(205, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 12);
            this.label17.TabIndex = 26;
            this.label17.Text = "卖一";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(205, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 25;
            this.label16.Text = "卖二";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(205, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 24;
            this.label15.Text = "卖三";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(205, 28);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 23;
            this.label14.Text = "卖四";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(205, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 22;
            this.label13.Text = "卖五";
            // 
            // unitSettingBtn
            // 
            this.unitSettingBtn.Location = new System.Drawing.Point(184, 94);
            this.unitSettingBtn.Name = "unitSettingBtn";
            this.unitSettingBtn.Size = new System.Drawing.Size(21, 21);
            this.unitSettingBtn.TabIndex = 5;
            this.unitSettingBtn.Text = "分";
            this.unitSettingBtn.UseVisualStyleBackColor = true;
            this.unitSettingBtn.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(167, 183);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 20;
            this.label12.Text = "股";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(167, 155);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 19;
            this.label11.Text = "股";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(167, 127);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "股";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(167, 99);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "元";
            // 
            // quantityField
            // 
            this.quantityField.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.quantityField.Location = new System.Drawing.Point(60, 122);
            this.quantityField.Margin = new System.Windows.Forms.Padding(4);
            this.quantityField.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.quantityField.Name = "quantityField";
            this.quantityField.Size = new System.Drawing.Size(105, 21);
            this.quantityField.TabIndex = 6;
            this.quantityField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.quantityField.ThousandsSeparator = true;
            // 
            // popupWindowLabel
            // 
            this.popupWindowLabel.AutoSize = true;
            this.popupWindowLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.popupWindowLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.popupWindowLabel.Location = new System.Drawing.Point(353, 0);
            this.popupWindowLabel.Name = "popupWindowLabel";
            this.popupWindowLabel.Size = new System.Drawing.Size(23, 12);
            this.popupWindowLabel.TabIndex = 101;
            this.popupWindowLabel.Text = "   ";
            this.popupWindowLabel.Visible = false;
            // 
            // sellBtn
            // 
            this.sellBtn.ForeColor = System.Drawing.Color.Green;
            this.sellBtn.Location = new System.Drawing.Point(90, 217);
            this.sellBtn.Name = "sellBtn";
            this.sellBtn.Size = new System.Drawing.Size(75, 23);
            this.sellBtn.TabIndex = 8;
            this.sellBtn.Text = "卖 出";
            this.sellBtn.UseVisualStyleBackColor = true;
            // 
            // buyBtn
            // 
            this.buyBtn.ForeColor = System.Drawing.Color.Red;
            this.buyBtn.Location = new System.Drawing.Point(7, 217);
            this.buyBtn.Name = "buyBtn";
            this.buyBtn.Size = new System.Drawing.Size(75, 23);
            this.buyBtn.TabIndex = 7;
            this.buyBtn.Text = "买 入";
            this.buyBtn.UseVisualStyleBackColor = true;
            // 
            // LowerLimitPriceLbl
            // 
            this.LowerLimitPriceLbl.ForeColor = System.Drawing.Color.Green;
            this.LowerLimitPriceLbl.Location = new System.Drawing.Point(255, 236);
            this.LowerLimitPriceLbl.Name = "LowerLimitPriceLbl";
            this.LowerLimitPriceLbl.Size = new System.Drawing.Size(45, 12);
            this.LowerLimitPriceLbl.TabIndex = 57;
            this.LowerLimitPriceLbl.Text = "-";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.Color.Green;
            this.label48.Location = new System.Drawing.Point(205, 236);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(41, 12);
            this.label48.TabIndex = 56;
            this.label48.Text = "跌停价";
            // 
            // UpperLimitPriceLbl
            // 
            this.UpperLimitPriceLbl.ForeColor = System.Drawing.Color.Red;
            this.UpperLimitPriceLbl.Location = new System.Drawing.Point(255, 217);
            this.UpperLimitPriceLbl.Name = "UpperLimitPriceLbl";
            this.UpperLimitPriceLbl.Size = new System.Drawing.Size(45, 12);
            this.UpperLimitPriceLbl.TabIndex = 55;
            this.UpperLimitPriceLbl.Text = "-";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.ForeColor = System.Drawing.Color.Red;
            this.label46.Location = new System.Drawing.Point(205, 217);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(41, 12);
            this.label46.TabIndex = 54;
            this.label46.Text = "涨停价";
            // 
            // centerPnl
            // 
            this.centerPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.centerPnl.Controls.Add(this.popupWindowLabel);
            this.centerPnl.Controls.Add(this.sellBtn);
            this.centerPnl.Controls.Add(this.buyBtn);
            this.centerPnl.Controls.Add(this.LowerLimitPriceLbl);
            this.centerPnl.Controls.Add(this.label48);
            this.centerPnl.Controls.Add(this.UpperLimitPriceLbl);
            this.centerPnl.Controls.Add(this.label46);
            this.centerPnl.Controls.Add(this.AskQty_5Lbl);
            this.centerPnl.Controls.Add(this.AskQty_4Lbl);
            this.centerPnl.Controls.Add(this.AskQty_3Lbl);
            this.centerPnl.Controls.Add(this.AskQty_2Lbl);
            this.centerPnl.Controls.Add(this.AskQty_1Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_5Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_4Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_3Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_2Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_1Lbl);
            this.centerPnl.Controls.Add(this.label40);
            this.centerPnl.Controls.Add(this.label41);
            this.centerPnl.Controls.Add(this.label42);
            this.centerPnl.Controls.Add(this.label43);
            this.centerPnl.Controls.Add(this.label44);
            this.centerPnl.Controls.Add(this.BidQty_1Lbl);
            this.centerPnl.Controls.Add(this.BidQty_2Lbl);
            this.centerPnl.Controls.Add(this.BidQty_3Lbl);
            this.centerPnl.Controls.Add(this.BidQty_4Lbl);
            this.centerPnl.Controls.Add(this.BidQty_5Lbl);
            this.centerPnl.Controls.Add(this.LastPriceLbl);
            this.centerPnl.Controls.Add(this.BidPrice_1Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_2Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_3Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_4Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_5Lbl);
            this.centerPnl.Controls.Add(this.label18);
            this.centerPnl.Controls.Add(this.label17);
            this.centerPnl.Controls.Add(this.label16);
            this.centerPnl.Controls.Add(this.label15);
            this.centerPnl.Controls.Add(this.label14);
            this.centerPnl.Controls.Add(this.label13);
            this.centerPnl.Controls.Add(this.unitSettingBtn);
            this.centerPnl.Controls.Add(this.label12);
            this.centerPnl.Controls.Add(this.label11);
            this.centerPnl.Controls.Add(this.label10);
            this.centerPnl.Controls.Add(this.label9);
            this.centerPnl.Controls.Add(this.issueCodeField);
            this.centerPnl.Controls.Add(this.label7);
            this.centerPnl.Controls.Add(this.buySellCombox);
            this.centerPnl.Controls.Add(this.issueNameField);
            this.centerPnl.Controls.Add(this.label1);
            this.centerPnl.Controls.Add(this.label6);
            this.centerPnl.Controls.Add(this.quantityField);
            this.centerPnl.Controls.Add(this.availableOpenField);
            this.centerPnl.Controls.Add(this.label2);
            this.centerPnl.Controls.Add(this.label5);
            this.centerPnl.Controls.Add(this.availableCloseField);
            this.centerPnl.Controls.Add(this.label3);
            this.centerPnl.Controls.Add(this.label4);
            this.centerPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPnl.Location = new System.Drawing.Point(0, 26);
            this.centerPnl.Name = "centerPnl";
            this.centerPnl.Size = new System.Drawing.Size(380, 248);
            this.centerPnl.TabIndex = 17;
            // 
            // AskQty_5Lbl
            // 
            this.AskQty_5Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskQty_5Lbl.Location = new System.Drawing.Point(313, 10);
            this.AskQty_5Lbl.Name = "AskQty_5Lbl";
            this.AskQty_5Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskQty_5Lbl.TabIndex = 53;
            this.AskQty_5Lbl.Text = "-";
            // 
            // AskQty_4Lbl
            // 
            this.AskQty_4Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskQty_4Lbl.Location = new System.Drawing.Point(313, 28);
            this.AskQty_4Lbl.Name = "AskQty_4Lbl";
            this.AskQty_4Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskQty_4Lbl.TabIndex = 52;
            this.AskQty_4Lbl.Text = "-";
            // 
            // AskQty_3Lbl
            // 
            this.AskQty_3Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskQty_3Lbl.Location = new System.Drawing.Point(313, 46);
            this.AskQty_3Lbl.Name = "AskQty_3Lbl";
            this.AskQty_3Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskQty_3Lbl.TabIndex = 51;
            this.AskQty_3Lbl.Text = "-";
            // 
            // AskQty_2Lbl
            // 
            this.AskQty_2Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskQty_2Lbl.Location = new System.Drawing.Point(313, 62);
            this.AskQty_2Lbl.Name = "AskQty_2Lbl";
            this.AskQty_2Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskQty_2Lbl.TabIndex = 50;
            this.AskQty_2Lbl.Text = "-";
            // 
            // AskQty_1Lbl
            // 
            this.AskQty_1Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskQty_1Lbl.Location = new System.Drawing.Point(313, 80);
            this.AskQty_1Lbl.Name = "AskQty_1Lbl";
            this.AskQty_1Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskQty_1Lbl.TabIndex = 49;
            this.AskQty_1Lbl.Text = "-";
            // 
            // AskPrice_5Lbl
            // 
            this.AskPrice_5Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskPrice_5Lbl.Location = new System.Drawing.Point(255, 10);
            this.AskPrice_5Lbl.Name = "AskPrice_5Lbl";
            this.AskPrice_5Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskPrice_5Lbl.TabIndex = 48;
            this.AskPrice_5Lbl.Text = "-";
            // 
            // AskPrice_4Lbl
            // 
            this.AskPrice_4Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskPrice_4Lbl.Location = new System.Drawing.Point(255, 28);
            this.AskPrice_4Lbl.Name = "AskPrice_4Lbl";
            this.AskPrice_4Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskPrice_4Lbl.TabIndex = 47;
            this.AskPrice_4Lbl.Text = "-";
            // 
            // AskPrice_3Lbl
            // 
            this.AskPrice_3Lbl.ForeColor = System.Drawing.Color.Green;
            this.AskPrice_3Lbl.Location = new System.Drawing.Point(255, 46);
            this.AskPrice_3Lbl.Name = "AskPrice_3Lbl";
            this.AskPrice_3Lbl.Size = new System.Drawing.Size(45, 12);
            this.AskPrice_3Lbl.TabIndex = 46;
            this.AskPrice_3Lbl.Text = "-";
            // 
            // issueCodeField
            // 
            this.issueCodeField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.issueCodeField.Location = new System.Drawing.Point(60, 10);
            this.issueCodeField.Name = "issueCodeField";
            this.issueCodeField.Size = new System.Drawing.Size(105, 21);
            this.issueCodeField.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "可卖数量";
            // 
            // buySellCombox
            // 
            this.buySellCombox.FormattingEnabled = true;
            this.buySellCombox.Location = new System.Drawing.Point(60, 66);
            this.buySellCombox.Name = "buySellCombox";
            this.buySellCombox.Size = new System.Drawing.Size(105, 20);
            this.buySellCombox.TabIndex = 3;
            // 
            // issueNameField
            // 
            this.issueNameField.BackColor = System.Drawing.SystemColors.Window;
            this.issueNameField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.issueNameField.Location = new System.Drawing.Point(60, 38);
            this.issueNameField.Name = "issueNameField";
            this.issueNameField.ReadOnly = true;
            this.issueNameField.Size = new System.Drawing.Size(105, 21);
            this.issueNameField.TabIndex = 2;
            this.issueNameField.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "证券代码";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "可买数量";
            // 
            // availableOpenField
            // 
            this.availableOpenField.BackColor = System.Drawing.SystemColors.Info;
            this.availableOpenField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.availableOpenField.Location = new System.Drawing.Point(60, 150);
            this.availableOpenField.Name = "availableOpenField";
            this.availableOpenField.ReadOnly = true;
            this.availableOpenField.Size = new System.Drawing.Size(105, 21);
            this.availableOpenField.TabIndex = 29;
            this.availableOpenField.Text = "0";
            this.availableOpenField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "证券名称";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "委托数量";
            // 
            // availableCloseField
            // 
            this.availableCloseField.BackColor = System.Drawing.SystemColors.Info;
            this.availableCloseField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.availableCloseField.Location = new System.Drawing.Point(60, 178);
            this.availableCloseField.Name = "availableCloseField";
            this.availableCloseField.ReadOnly = true;
            this.availableCloseField.Size = new System.Drawing.Size(105, 21);
            this.availableCloseField.TabIndex = 30;
            this.availableCloseField.Text = "0";
            this.availableCloseField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "买卖方向";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "委托价格";
            // 
            // topPnl
            // 
            this.topPnl.Controls.Add(this.confirmCheckBox);
            this.topPnl.Controls.Add(this.label8);
            this.topPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPnl.Location = new System.Drawing.Point(0, 0);
            this.topPnl.Name = "topPnl";
            this.topPnl.Size = new System.Drawing.Size(380, 26);
            this.topPnl.TabIndex = 16;
            this.topPnl.TabStop = true;
            // 
            // confirmCheckBox
            // 
            this.confirmCheckBox.Location = new System.Drawing.Point(62, 6);
            this.confirmCheckBox.Name = "confirmCheckBox";
            this.confirmCheckBox.Size = new System.Drawing.Size(84, 16);
            this.confirmCheckBox.TabIndex = 14;
            this.confirmCheckBox.Text = "下单不确认";
            this.confirmCheckBox.UseVisualStyleBackColor = true;
            // 
            // TraderPnl
            // 
            this.TraderPnl.AutoScroll = true;
            this.TraderPnl.BackColor = System.Drawing.SystemColors.Control;
            this.TraderPnl.Controls.Add(this.centerPnl);
            this.TraderPnl.Controls.Add(this.topPnl);
            this.TraderPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TraderPnl.Location = new System.Drawing.Point(0, 0);
            this.TraderPnl.Name = "TraderPnl";
            this.TraderPnl.Size = new System.Drawing.Size(380, 274);
            this.TraderPnl.TabIndex = 16;
            // 
            // ObviTiaTraderEntryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TraderPnl);
            this.Name = "ObviTiaTraderEntryPanel";
            this.Size = new System.Drawing.Size(380, 274);
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).EndInit();
            this.centerPnl.ResumeLayout(false);
            this.centerPnl.PerformLayout();
            this.topPnl.ResumeLayout(false);
            this.TraderPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label AskPrice_2Lbl;
        private System.Windows.Forms.Label AskPrice_1Lbl;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label BidQty_1Lbl;
        private System.Windows.Forms.Label BidQty_2Lbl;
        private System.Windows.Forms.Label BidQty_3Lbl;
        private System.Windows.Forms.Label BidQty_4Lbl;
        private System.Windows.Forms.Label BidQty_5Lbl;
        private System.Windows.Forms.Label LastPriceLbl;
        private System.Windows.Forms.Label BidPrice_1Lbl;
        private System.Windows.Forms.Label BidPrice_2Lbl;
        private System.Windows.Forms.Label BidPrice_3Lbl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label BidPrice_4Lbl;
        private System.Windows.Forms.Label BidPrice_5Lbl;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button unitSettingBtn;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown quantityField;
        private System.Windows.Forms.Label popupWindowLabel;
        private System.Windows.Forms.Button sellBtn;
        private System.Windows.Forms.Button buyBtn;
        private System.Windows.Forms.Label LowerLimitPriceLbl;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label UpperLimitPriceLbl;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel centerPnl;
        private System.Windows.Forms.Label AskQty_5Lbl;
        private System.Windows.Forms.Label AskQty_4Lbl;
        private System.Windows.Forms.Label AskQty_3Lbl;
        private System.Windows.Forms.Label AskQty_2Lbl;
        private System.Windows.Forms.Label AskQty_1Lbl;
        private System.Windows.Forms.Label AskPrice_5Lbl;
        private System.Windows.Forms.Label AskPrice_4Lbl;
        private System.Windows.Forms.Label AskPrice_3Lbl;
        private System.Windows.Forms.TextBox issueCodeField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox buySellCombox;
        private System.Windows.Forms.TextBox issueNameField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox availableOpenField;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox availableCloseField;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel topPnl;
        private System.Windows.Forms.CheckBox confirmCheckBox;
        private System.Windows.Forms.Panel TraderPnl;
    }
}
