/*
 * A Windows Forms user control that builds an order-entry form in code: a contract code box, price
 * and quantity spinners, two combo boxes, order and cancel buttons, a checkbox and a three-row
 * table of balance labels, all inside one panel that fills the control. Mouse events from that
 * panel are passed on as the control's own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry
{
    public class WELROZOTraderEntryPanel : UserControl
    {
        private IContainer components;
        private Label availableFundLbl;
        private CheckBox confirmCheckBox;
        private TableLayoutPanel messageTLP;
        private Label availableOpenLbl;
        private Label availableCloseLbl;
        private Button cancelBtn;
        private NumericUpDown priceField;
        private ComboBox buySellCombox;
        private Panel buySellPanel;
        private Label popupWindowLabel;
        private Button orderButton;
        private NumericUpDown quantityField;
        private ComboBox openCloseCombox;
        private Button priceButton;
        private Label label4;
        private Label label2;
        private Panel TraderPnl;
        private Label label3;
        private TextBox issueCodeField;
        private Label label1;

        public WELROZOTraderEntryPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and spinner initialization stay suspended until every property is set, then
        /// resume together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.availableFundLbl = new Label();
            this.confirmCheckBox = new CheckBox();
            this.messageTLP = new TableLayoutPanel();
            this.availableOpenLbl = new Label();
            this.availableCloseLbl = new Label();
            this.cancelBtn = new Button();
            this.priceField = new NumericUpDown();
            this.buySellCombox = new ComboBox();
            this.buySellPanel = new Panel();
            this.popupWindowLabel = new Label();
            this.orderButton = new Button();
            this.quantityField = new NumericUpDown();
            this.openCloseCombox = new ComboBox();
            this.priceButton = new Button();
            this.label4 = new Label();
            this.label2 = new Label();
            this.TraderPnl = new Panel();
            this.label3 = new Label();
            this.issueCodeField = new TextBox();
            this.label1 = new Label();
            this.messageTLP.SuspendLayout();
            ((ISupportInitialize)this.priceField).BeginInit();
            ((ISupportInitialize)this.quantityField).BeginInit();
            this.TraderPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // availableFundLbl
            // 
            this.availableFundLbl.AutoSize = true;
            this.availableFundLbl.Dock = DockStyle.Fill;
            this.availableFundLbl.Location = new Point(5, 33);
            this.availableFundLbl.Margin = new Padding(4, 0, 4, 0);
            this.availableFundLbl.Name = "availableFundLbl";
            this.availableFundLbl.Size = new Size(264, 31);
            this.availableFundLbl.TabIndex = 1;
            this.availableFundLbl.Text = "可用资金：  0";
            this.availableFundLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // confirmCheckBox
            // 
            this.confirmCheckBox.AutoSize = true;
            this.confirmCheckBox.Location = new Point(297, 16);
            this.confirmCheckBox.Margin = new Padding(4);
            this.confirmCheckBox.Name = "confirmCheckBox";
            this.confirmCheckBox.Size = new Size(84, 16);
            this.confirmCheckBox.TabIndex = 102;
            this.confirmCheckBox.Text = "下单不确认";
            this.confirmCheckBox.UseVisualStyleBackColor = true;
            // 
            // messageTLP
            // 
            this.messageTLP.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.messageTLP.ColumnCount = 1;
            this.messageTLP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.messageTLP.Controls.Add(this.availableFundLbl, 0, 1);
            this.messageTLP.Controls.Add(this.availableOpenLbl, 0, 2);
            this.messageTLP.Controls.Add(this.availableCloseLbl, 0, 3);
            this.messageTLP.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.messageTLP.Location = new Point(10, 251);
            this.messageTLP.Margin = new Padding(4);
            this.messageTLP.Name = "messageTLP";
            this.messageTLP.RowCount = 4;
            this.messageTLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.messageTLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.messageTLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.messageTLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.messageTLP.Size = new Size(274, 131);
            this.messageTLP.TabIndex = 101;
            // 
            // availableOpenLbl
            // 
            this.availableOpenLbl.AutoSize = true;
            this.availableOpenLbl.Dock = DockStyle.Fill;
            this.availableOpenLbl.Location = new Point(5, 65);
            this.availableOpenLbl.Margin = new Padding(4, 0, 4, 0);
            this.availableOpenLbl.Name = "availableOpenLbl";
            this.availableOpenLbl.Size = new Size(264, 31);
            this.availableOpenLbl.TabIndex = 2;
            this.availableOpenLbl.Text = "可开手数：  0";
            this.availableOpenLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // availableCloseLbl
            // 
            this.availableCloseLbl.AutoSize = true;
            this.availableCloseLbl.Dock = DockStyle.Fill;
            this.availableCloseLbl.Location = new Point(5, 97);
            this.availableCloseLbl.Margin = new Padding(4, 0, 4, 0);
            this.availableCloseLbl.Name = "availableCloseLbl";
            this.availableCloseLbl.Size = new Size(264, 33);
            this.availableCloseLbl.TabIndex = 3;
            this.availableCloseLbl.Text = "可平买/卖： 0/0";
            this.availableCloseLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cancelBtn
            // 
            this.cancelBtn.AutoSize = true;
            this.cancelBtn.Location = new Point(188, 210);
            this.cancelBtn.Margin = new Padding(4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(90, 29);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // priceField
            // 
            this.priceField.Location = new Point(98, 50);
            this.priceField.Margin = new Padding(4);
            this.priceField.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.priceField.Name = "priceField";
            this.priceField.Size = new Size(178, 21);
            this.priceField.TabIndex = 3;
            this.priceField.TextAlign = HorizontalAlignment.Right;
            // 
            // buySellCombox
            // 
            this.buySellCombox.FormattingEnabled = true;
            this.buySellCombox.Location = new Point(98, 125);
            this.buySellCombox.Margin = new Padding(4);
            this.buySellCombox.Name = "buySellCombox";
            this.buySellCombox.Size = new Size(178, 20);
            this.buySellCombox.TabIndex = 5;
            // 
            // buySellPanel
            // 
            this.buySellPanel.Location = new Point(8, 6);
            this.buySellPanel.Margin = new Padding(4);
            this.buySellPanel.Name = "buySellPanel";
            this.buySellPanel.Size = new Size(278, 194);
            this.buySellPanel.TabIndex = 45;
            // 
            // popupWindowLabel
            // 
            this.popupWindowLabel.AutoSize = true;
            this.popupWindowLabel.Cursor = Cursors.Hand;
            this.popupWindowLabel.Dock = DockStyle.Right;
            this.popupWindowLabel.Location = new Point(477, 0);
            this.popupWindowLabel.Margin = new Padding(4, 0, 4, 0);
            this.popupWindowLabel.Name = "popupWindowLabel";
            this.popupWindowLabel.Size = new Size(23, 12);
            this.popupWindowLabel.TabIndex = 100;
            this.popupWindowLabel.Text = "   ";
            this.popupWindowLabel.Visible = false;
            // 
            // orderButton
            // 
            this.orderButton.AutoSize = true;
            this.orderButton.Location = new Point(31, 210);
            this.orderButton.Margin = new Padding(4);
            this.orderButton.Name = "orderButton";
            this.orderButton.Size = new Size(90, 30);
            this.orderButton.TabIndex = 7;
            this.orderButton.Text = "下单";
            this.orderButton.UseVisualStyleBackColor = true;
            // 
            // quantityField
            // 
            this.quantityField.Location = new Point(98, 162);
            this.quantityField.Margin = new Padding(4);
            this.quantityField.Maximum = new decimal(new int[] { 270000000, 0, 0, 0 });
            this.quantityField.Name = "quantityField";
            this.quantityField.Size = new Size(178, 21);
            this.quantityField.TabIndex = 6;
            this.quantityField.TextAlign = HorizontalAlignment.Right;
            // 
            // openCloseCombox
            // 
            this.openCloseCombox.FormattingEnabled = true;
            this.openCloseCombox.Location = new Point(98, 88);
            this.openCloseCombox.Margin = new Padding(4);
            this.openCloseCombox.Name = "openCloseCombox";
            this.openCloseCombox.Size = new Size(179, 20);
            this.openCloseCombox.TabIndex = 4;
            // 
            // priceButton
            // 
            this.priceButton.BackColor = Color.Transparent;
            this.priceButton.Location = new Point(12, 50);
            this.priceButton.Margin = new Padding(4);
            this.priceButton.Name = "priceButton";
            this.priceButton.Size = new Size(82, 26);
            this.priceButton.TabIndex = 2;
            this.priceButton.Text = "指定价";
            this.priceButton.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(28, 168);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "手数：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(28, 130);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "买卖：";
            // 
            // TraderPnl
            // 
            this.TraderPnl.BackColor = SystemColors.Control;
            this.TraderPnl.Controls.Add(this.confirmCheckBox);
            this.TraderPnl.Controls.Add(this.messageTLP);
            this.TraderPnl.Controls.Add(this.cancelBtn);
            this.TraderPnl.Controls.Add(this.label2);
            this.TraderPnl.Controls.Add(this.popupWindowLabel);
            this.TraderPnl.Controls.Add(this.priceField);
            this.TraderPnl.Controls.Add(this.orderButton);
            this.TraderPnl.Controls.Add(this.quantityField);
            this.TraderPnl.Controls.Add(this.openCloseCombox);
            this.TraderPnl.Controls.Add(this.priceButton);
            this.TraderPnl.Controls.Add(this.label4);
            this.TraderPnl.Controls.Add(this.label3);
            this.TraderPnl.Controls.Add(this.issueCodeField);
            this.TraderPnl.Controls.Add(this.label1);
            this.TraderPnl.Controls.Add(this.buySellCombox);
            this.TraderPnl.Controls.Add(this.buySellPanel);
            this.TraderPnl.Dock = DockStyle.Fill;
            this.TraderPnl.Location = new Point(0, 0);
            this.TraderPnl.Margin = new Padding(4);
            this.TraderPnl.Name = "TraderPnl";
            this.TraderPnl.Size = new Size(500, 410);
            this.TraderPnl.TabIndex = 17;
            this.TraderPnl.MouseDown += new MouseEventHandler(this.TraderPnl_MouseDown);
            this.TraderPnl.MouseMove += new MouseEventHandler(this.TraderPnl_MouseMove);
            this.TraderPnl.MouseClick += new MouseEventHandler(this.TraderPnl_MouseClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(28, 91);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "开平：";
            // 
            // issueCodeField
            // 
            this.issueCodeField.Location = new Point(98, 12);
            this.issueCodeField.Margin = new Padding(4);
            this.issueCodeField.Name = "issueCodeField";
            this.issueCodeField.Size = new Size(178, 21);
            this.issueCodeField.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 21);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "合约：";
            // 
            // WELROZOTraderEntryPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TraderPnl);
            this.Name = "WELROZOTraderEntryPanel";
            this.Size = new Size(500, 410);
            this.messageTLP.ResumeLayout(false);
            this.messageTLP.PerformLayout();
            ((ISupportInitialize)this.priceField).EndInit();
            ((ISupportInitialize)this.quantityField).EndInit();
            this.TraderPnl.ResumeLayout(false);
            this.TraderPnl.PerformLayout();
            this.ResumeLayout(false);
        }

        #region 窗口布局变量和方法

        /// <summary>
        /// TraderPnl fills the whole control, so only it receives mouse input; re-raising each
        /// event lets subscribers to this control's mouse events see it.
        /// </summary>
        private void TraderPnl_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void TraderPnl_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void TraderPnl_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        #endregion		
    }
}
