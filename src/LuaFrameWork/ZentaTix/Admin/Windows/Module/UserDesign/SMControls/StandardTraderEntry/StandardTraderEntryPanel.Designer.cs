namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry
{
    partial class StandardTraderEntryPanel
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.avlibBuyCloseQtyLbl = new System.Windows.Forms.Label();
            this.confirmCheckBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.popupWindowLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.bidQty_1Label = new System.Windows.Forms.Label();
            this.askQty_1Label = new System.Windows.Forms.Label();
            this.lowerLimitPriceLabel = new System.Windows.Forms.Label();
            this.bidPrice_1Label = new System.Windows.Forms.Label();
            this.upperLimitPriceLabel = new System.Windows.Forms.Label();
            this.askPrice_1Label = new System.Windows.Forms.Label();
            this.openClosePanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.avlibFundLbl = new System.Windows.Forms.Label();
            this.TraderPnl = new System.Windows.Forms.Panel();
            this.availableOpenQtyLbl = new System.Windows.Forms.Label();
            this.avlibSellCloseQtyLbl = new System.Windows.Forms.Label();
            this.priceField = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.orderButton = new System.Windows.Forms.Button();
            this.quantityField = new System.Windows.Forms.NumericUpDown();
            this.openCloseCombox = new System.Windows.Forms.ComboBox();
            this.priceButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.issueCodeField = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buySellCombox = new System.Windows.Forms.ComboBox();
            this.buySellPanel = new System.Windows.Forms.Panel();
            this.openClosePanel.SuspendLayout();
            this.TraderPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).BeginInit();
            this.buySellPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // avlibBuyCloseQtyLbl
            // 
            this.avlibBuyCloseQtyLbl.AutoSize = true;
            this.avlibBuyCloseQtyLbl.Location = new System.Drawing.Point(234, 15);
            this.avlibBuyCloseQtyLbl.Name = "avlibBuyCloseQtyLbl";
            this.avlibBuyCloseQtyLbl.Size = new System.Drawing.Size(11, 12);
            this.avlibBuyCloseQtyLbl.TabIndex = 102;
            this.avlibBuyCloseQtyLbl.Text = "0";
            // 
            // confirmCheckBox
            // 
            this.confirmCheckBox.AutoSize = true;
            this.confirmCheckBox.Location = new System.Drawing.Point(162, 210);
            this.confirmCheckBox.Name = "confirmCheckBox";
            this.confirmCheckBox.Size = new System.Drawing.Size(84, 16);
            this.confirmCheckBox.TabIndex = 8;
            this.confirmCheckBox.Text = "下单不确认";
            this.confirmCheckBox.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(160, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 109;
            this.label8.Text = "可用资金  ：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(160, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 108;
            this.label7.Text = "可卖平手数：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(160, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 107;
            this.label6.Text = "可开手数  ：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 106;
            this.label5.Text = "可买平手数：";
            // 
            // popupWindowLabel
            // 
            this.popupWindowLabel.AutoSize = true;
            this.popupWindowLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.popupWindowLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.popupWindowLabel.Location = new System.Drawing.Point(328, 0);
            this.popupWindowLabel.Name = "popupWindowLabel";
            this.popupWindowLabel.Size = new System.Drawing.Size(23, 12);
            this.popupWindowLabel.TabIndex = 100;
            this.popupWindowLabel.Text = "   ";
            this.popupWindowLabel.Visible = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(148, 185);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 12);
            this.label14.TabIndex = 44;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(148, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(12, 12);
            this.label11.TabIndex = 41;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bidQty_1Label
            // 
            this.bidQty_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_1Label.Location = new System.Drawing.Point(220, 170);
            this.bidQty_1Label.Name = "bidQty_1Label";
            this.bidQty_1Label.Size = new System.Drawing.Size(55, 13);
            this.bidQty_1Label.TabIndex = 40;
            this.bidQty_1Label.Text = "/-";
            this.bidQty_1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // askQty_1Label
            // 
            this.askQty_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.askQty_1Label.Location = new System.Drawing.Point(220, 153);
            this.askQty_1Label.Name = "askQty_1Label";
            this.askQty_1Label.Size = new System.Drawing.Size(55, 13);
            this.askQty_1Label.TabIndex = 39;
            this.askQty_1Label.Text = "/-";
            this.askQty_1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lowerLimitPriceLabel
            // 
            this.lowerLimitPriceLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lowerLimitPriceLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lowerLimitPriceLabel.Location = new System.Drawing.Point(162, 186);
            this.lowerLimitPriceLabel.Name = "lowerLimitPriceLabel";
            this.lowerLimitPriceLabel.Size = new System.Drawing.Size(55, 13);
            this.lowerLimitPriceLabel.TabIndex = 38;
            this.lowerLimitPriceLabel.Text = "-";
            this.lowerLimitPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bidPrice_1Label
            // 
            this.bidPrice_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_1Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bidPrice_1Label.Location = new System.Drawing.Point(162, 170);
            this.bidPrice_1Label.Name = "bidPrice_1Label";
            this.bidPrice_1Label.Size = new System.Drawing.Size(55, 13);
            this.bidPrice_1Label.TabIndex = 37;
            this.bidPrice_1Label.Text = "-";
            this.bidPrice_1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // upperLimitPriceLabel
            // 
            this.upperLimitPriceLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.upperLimitPriceLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.upperLimitPriceLabel.Location = new System.Drawing.Point(162, 137);
            this.upperLimitPriceLabel.Name = "upperLimitPriceLabel";
            this.upperLimitPriceLabel.Size = new System.Drawing.Size(55, 13);
            this.upperLimitPriceLabel.TabIndex = 36;
            this.upperLimitPriceLabel.Text = "-";
            this.upperLimitPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // askPrice_1Label
            // 
            this.askPrice_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.askPrice_1Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.askPrice_1Label.Location = new System.Drawing.Point(162, 153);
            this.askPrice_1Label.Name = "askPrice_1Label";
            this.askPrice_1Label.Size = new System.Drawing.Size(55, 13);
            this.askPrice_1Label.TabIndex = 35;
            this.askPrice_1Label.Text = "-";
            this.askPrice_1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openClosePanel
            // 
            this.openClosePanel.Controls.Add(this.label3);
            this.openClosePanel.Location = new System.Drawing.Point(8, 72);
            this.openClosePanel.Name = "openClosePanel";
            this.openClosePanel.Size = new System.Drawing.Size(140, 26);
            this.openClosePanel.TabIndex = 101;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "开平：";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(5, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(147, 124);
            this.panel1.TabIndex = 110;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(158, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(155, 124);
            this.panel2.TabIndex = 111;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "买卖：";
            // 
            // avlibFundLbl
            // 
            this.avlibFundLbl.AutoSize = true;
            this.avlibFundLbl.Location = new System.Drawing.Point(234, 109);
            this.avlibFundLbl.Name = "avlibFundLbl";
            this.avlibFundLbl.Size = new System.Drawing.Size(11, 12);
            this.avlibFundLbl.TabIndex = 105;
            this.avlibFundLbl.Text = "0";
            // 
            // TraderPnl
            // 
            this.TraderPnl.BackColor = System.Drawing.SystemColors.Control;
            this.TraderPnl.Controls.Add(this.avlibFundLbl);
            this.TraderPnl.Controls.Add(this.availableOpenQtyLbl);
            this.TraderPnl.Controls.Add(this.avlibSellCloseQtyLbl);
            this.TraderPnl.Controls.Add(this.avlibBuyCloseQtyLbl);
            this.TraderPnl.Controls.Add(this.confirmCheckBox);
            this.TraderPnl.Controls.Add(this.label8);
            this.TraderPnl.Controls.Add(this.label7);
            this.TraderPnl.Controls.Add(this.label6);
            this.TraderPnl.Controls.Add(this.label5);
            this.TraderPnl.Controls.Add(this.popupWindowLabel);
            this.TraderPnl.Controls.Add(this.priceField);
            this.TraderPnl.Controls.Add(this.label14);
            this.TraderPnl.Controls.Add(this.label13);
            this.TraderPnl.Controls.Add(this.label12);
            this.TraderPnl.Controls.Add(this.label11);
            this.TraderPnl.Controls.Add(this.bidQty_1Label);
            this.TraderPnl.Controls.Add(this.askQty_1Label);
            this.TraderPnl.Controls.Add(this.lowerLimitPriceLabel);
            this.TraderPnl.Controls.Add(this.bidPrice_1Label);
            this.TraderPnl.Controls.Add(this.upperLimitPriceLabel);
            this.TraderPnl.Controls.Add(this.askPrice_1Label);
            this.TraderPnl.Controls.Add(this.orderButton);
            this.TraderPnl.Controls.Add(this.quantityField);
            this.TraderPnl.Controls.Add(this.openCloseCombox);
            this.TraderPnl.Controls.Add(this.priceButton);
            this.TraderPnl.Controls.Add(this.label4);
            this.TraderPnl.Controls.Add(this.issueCodeField);
            this.TraderPnl.Controls.Add(this.label1);
            this.TraderPnl.Controls.Add(this.buySellCombox);
            this.TraderPnl.Controls.Add(this.buySellPanel);
            this.TraderPnl.Controls.Add(this.openClosePanel);
            this.TraderPnl.Controls.Add(this.panel1);
            this.TraderPnl.Controls.Add(this.panel2);
            this.TraderPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TraderPnl.Location = new System.Drawing.Point(0, 0);
            this.TraderPnl.Name = "TraderPnl";
            this.TraderPnl.Size = new System.Drawing.Size(351, 300);
            this.TraderPnl.TabIndex = 17;
            this.TraderPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TraderPnl_MouseDown);
            this.TraderPnl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TraderPnl_MouseMove);
            this.TraderPnl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TraderPnl_MouseClick);
            // 
            // availableOpenQtyLbl
            // 
            this.availableOpenQtyLbl.AutoSize = true;
            this.availableOpenQtyLbl.Location = new System.Drawing.Point(234, 78);
            this.availableOpenQtyLbl.Name = "availableOpenQtyLbl";
            this.availableOpenQtyLbl.Size = new System.Drawing.Size(11, 12);
            this.availableOpenQtyLbl.TabIndex = 104;
            this.availableOpenQtyLbl.Text = "0";
            // 
            // avlibSellCloseQtyLbl
            // 
            this.avlibSellCloseQtyLbl.AutoSize = true;
            this.avlibSellCloseQtyLbl.Location = new System.Drawing.Point(234, 48);
            this.avlibSellCloseQtyLbl.Name = "avlibSellCloseQtyLbl";
            this.avlibSellCloseQtyLbl.Size = new System.Drawing.Size(11, 12);
            this.avlibSellCloseQtyLbl.TabIndex = 103;
            this.avlibSellCloseQtyLbl.Text = "0";
            // 
            // priceField
            // 
            this.priceField.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceField.Location = new System.Drawing.Point(57, 155);
            this.priceField.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.priceField.Name = "priceField";
            this.priceField.Size = new System.Drawing.Size(91, 21);
            this.priceField.TabIndex = 6;
            this.priceField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(148, 170);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(12, 12);
            this.label13.TabIndex = 43;
            this.label13.Text = "买";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(148, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 12);
            this.label12.TabIndex = 42;
            this.label12.Text = "卖";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // orderButton
            // 
            this.orderButton.AutoSize = true;
            this.orderButton.Location = new System.Drawing.Point(10, 210);
            this.orderButton.Name = "orderButton";
            this.orderButton.Size = new System.Drawing.Size(136, 40);
            this.orderButton.TabIndex = 7;
            this.orderButton.Text = "下单";
            this.orderButton.UseVisualStyleBackColor = true;
            // 
            // quantityField
            // 
            this.quantityField.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.quantityField.Location = new System.Drawing.Point(57, 108);
            this.quantityField.Maximum = new decimal(new int[] {
            270000000,
            0,
            0,
            0});
            this.quantityField.Name = "quantityField";
            this.quantityField.Size = new System.Drawing.Size(91, 21);
            this.quantityField.TabIndex = 4;
            this.quantityField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // openCloseCombox
            // 
            this.openCloseCombox.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.openCloseCombox.FormattingEnabled = true;
            this.openCloseCombox.Location = new System.Drawing.Point(57, 75);
            this.openCloseCombox.Name = "openCloseCombox";
            this.openCloseCombox.Size = new System.Drawing.Size(91, 20);
            this.openCloseCombox.TabIndex = 3;
            // 
            // priceButton
            // 
            this.priceButton.Location = new System.Drawing.Point(6, 153);
            this.priceButton.Name = "priceButton";
            this.priceButton.Size = new System.Drawing.Size(46, 23);
            this.priceButton.TabIndex = 5;
            this.priceButton.Text = "指定价";
            this.priceButton.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(11, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "数量：";
            // 
            // issueCodeField
            // 
            this.issueCodeField.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.issueCodeField.Location = new System.Drawing.Point(57, 12);
            this.issueCodeField.Name = "issueCodeField";
            this.issueCodeField.Size = new System.Drawing.Size(91, 21);
            this.issueCodeField.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "合约：";
            // 
            // buySellCombox
            // 
            this.buySellCombox.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buySellCombox.FormattingEnabled = true;
            this.buySellCombox.Location = new System.Drawing.Point(57, 43);
            this.buySellCombox.Name = "buySellCombox";
            this.buySellCombox.Size = new System.Drawing.Size(91, 20);
            this.buySellCombox.TabIndex = 2;
            // 
            // buySellPanel
            // 
            this.buySellPanel.Controls.Add(this.label2);
            this.buySellPanel.Location = new System.Drawing.Point(8, 40);
            this.buySellPanel.Name = "buySellPanel";
            this.buySellPanel.Size = new System.Drawing.Size(140, 26);
            this.buySellPanel.TabIndex = 45;
            // 
            // StandardTraderEntryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TraderPnl);
            this.Name = "StandardTraderEntryPanel";
            this.Size = new System.Drawing.Size(351, 300);
            this.openClosePanel.ResumeLayout(false);
            this.openClosePanel.PerformLayout();
            this.TraderPnl.ResumeLayout(false);
            this.TraderPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).EndInit();
            this.buySellPanel.ResumeLayout(false);
            this.buySellPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label avlibBuyCloseQtyLbl;
        private System.Windows.Forms.CheckBox confirmCheckBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label popupWindowLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label bidQty_1Label;
        private System.Windows.Forms.Label askQty_1Label;
        private System.Windows.Forms.Label lowerLimitPriceLabel;
        private System.Windows.Forms.Label bidPrice_1Label;
        private System.Windows.Forms.Label upperLimitPriceLabel;
        private System.Windows.Forms.Label askPrice_1Label;
        private System.Windows.Forms.Panel openClosePanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label avlibFundLbl;
        private System.Windows.Forms.Panel TraderPnl;
        private System.Windows.Forms.Label availableOpenQtyLbl;
        private System.Windows.Forms.Label avlibSellCloseQtyLbl;
        private System.Windows.Forms.NumericUpDown priceField;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button orderButton;
        private System.Windows.Forms.NumericUpDown quantityField;
        private System.Windows.Forms.ComboBox openCloseCombox;
        private System.Windows.Forms.Button priceButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox issueCodeField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox buySellCombox;
        private System.Windows.Forms.Panel buySellPanel;
    }
}
