/*
 * Shows four account figures on a popup order-entry form, each as a caption label beside a value
 * label, filled from server message fields. Both update entry points first find the field info for
 * a message, either by request ID or from the message itself. They then pass it to one shared
 * routine that copies matching field values into the value labels, and ClearAll resets those
 * labels to "0".
 */
namespace StrategyMonitor.SMGui.CustomerControls
{
    using global::LuaFrameWork;
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui.Utils;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PopupOrderEntryAccountControl : UserControl
    {
        private Label AvlibBuyCloseQtyLabel;
        private Label AvlibBuyCloseQtyValue;
        private Label AvlibFundLabel;
        private Label AvlibFundValue;
        private Label AvlibOpenatQtyLabel;
        private Label AvlibOpenatQtyValue;
        private Label AvlibSellCloseQtyLabel;
        private Label AvlibSellCloseQtyValue;
        private IContainer components;

        /// <summary>
        /// Only the four value labels are reset, to the same "0" they get in InitializeComponent;
        /// captions are left alone.
        /// </summary>
        public void ClearAll()
        {
            this.AvlibBuyCloseQtyValue.Text = "0";
            this.AvlibSellCloseQtyValue.Text = "0";
            this.AvlibOpenatQtyValue.Text = "0";
            this.AvlibFundValue.Text = "0";
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                // Owned components are disposed only on an explicit Dispose; base.Dispose sits in
                // finally so it runs even if that step throws.
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds four rows, with captions at x=4 and values at x=0x5f on the same y; the
        /// constructor runs this first, so every label field is set before any other member uses
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.AvlibBuyCloseQtyLabel = new Label();
            this.AvlibSellCloseQtyLabel = new Label();
            this.AvlibOpenatQtyLabel = new Label();
            this.AvlibFundLabel = new Label();
            this.AvlibBuyCloseQtyValue = new Label();
            this.AvlibSellCloseQtyValue = new Label();
            this.AvlibOpenatQtyValue = new Label();
            this.AvlibFundValue = new Label();
            base.SuspendLayout();
            this.AvlibBuyCloseQtyLabel.AllowDrop = true;
            this.AvlibBuyCloseQtyLabel.AutoSize = true;
            this.AvlibBuyCloseQtyLabel.Location = new Point(4, 0xf);
            this.AvlibBuyCloseQtyLabel.Name = "AvlibBuyCloseQtyLabel";
            this.AvlibBuyCloseQtyLabel.Size = new Size(0x53, 12);
            this.AvlibBuyCloseQtyLabel.TabIndex = 0;
            this.AvlibBuyCloseQtyLabel.Text = "可平手数/买：";
            this.AvlibSellCloseQtyLabel.AutoSize = true;
            this.AvlibSellCloseQtyLabel.Location = new Point(4, 40);
            this.AvlibSellCloseQtyLabel.Name = "AvlibSellCloseQtyLabel";
            this.AvlibSellCloseQtyLabel.Size = new Size(0x53, 12);
            this.AvlibSellCloseQtyLabel.TabIndex = 1;
            this.AvlibSellCloseQtyLabel.Text = "可平手数/卖：";
            this.AvlibOpenatQtyLabel.AutoSize = true;
            this.AvlibOpenatQtyLabel.Location = new Point(4, 0x41);
            this.AvlibOpenatQtyLabel.Name = "AvlibOpenatQtyLabel";
            this.AvlibOpenatQtyLabel.Size = new Size(0x41, 12);
            this.AvlibOpenatQtyLabel.TabIndex = 2;
            this.AvlibOpenatQtyLabel.Text = "可开手数：";
            this.AvlibFundLabel.Location = new Point(4, 90);
            this.AvlibFundLabel.Name = "AvlibFundLabel";
            this.AvlibFundLabel.Size = new Size(0x41, 12);
            this.AvlibFundLabel.TabIndex = 3;
            this.AvlibFundLabel.Text = "可用资金：";
            this.AvlibBuyCloseQtyValue.AutoSize = true;
            this.AvlibBuyCloseQtyValue.Location = new Point(0x5f, 15);
            this.AvlibBuyCloseQtyValue.Name = "AvlibBuyCloseQtyValue";
            this.AvlibBuyCloseQtyValue.Size = new Size(11, 12);
            this.AvlibBuyCloseQtyValue.TabIndex = 4;
            this.AvlibBuyCloseQtyValue.Text = "0";
            this.AvlibSellCloseQtyValue.AutoSize = true;
            this.AvlibSellCloseQtyValue.Location = new Point(0x5f, 40);
            this.AvlibSellCloseQtyValue.Name = "AvlibSellCloseQtyValue";
            this.AvlibSellCloseQtyValue.Size = new Size(11, 12);
            this.AvlibSellCloseQtyValue.TabIndex = 5;
            this.AvlibSellCloseQtyValue.Text = "0";
            this.AvlibOpenatQtyValue.AutoSize = true;
            this.AvlibOpenatQtyValue.Location = new Point(0x5f, 0x41);
            this.AvlibOpenatQtyValue.Name = "AvlibOpenatQtyValue";
            this.AvlibOpenatQtyValue.Size = new Size(11, 12);
            this.AvlibOpenatQtyValue.TabIndex = 6;
            this.AvlibOpenatQtyValue.Text = "0";
            this.AvlibFundValue.AutoSize = true;
            this.AvlibFundValue.Location = new Point(0x5f, 90);
            this.AvlibFundValue.Name = "AvlibFundValue";
            this.AvlibFundValue.Size = new Size(11, 12);
            this.AvlibFundValue.TabIndex = 7;
            this.AvlibFundValue.Text = "0";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.AvlibFundValue);
            base.Controls.Add(this.AvlibOpenatQtyValue);
            base.Controls.Add(this.AvlibSellCloseQtyValue);
            base.Controls.Add(this.AvlibBuyCloseQtyValue);
            base.Controls.Add(this.AvlibFundLabel);
            base.Controls.Add(this.AvlibOpenatQtyLabel);
            base.Controls.Add(this.AvlibSellCloseQtyLabel);
            base.Controls.Add(this.AvlibBuyCloseQtyLabel);
            base.Name = "PopupOrderEntryAccountControl";
            base.Size = new Size(180, 0x85);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public PopupOrderEntryAccountControl()
        {
            this.InitializeComponent();
        }

        internal void UpdateControl(int requestID, SSMessageContainer ssMsgContainer)
        {
            // Uses the field info stored under this request ID, unlike UpdateControl4PureLua,
            // which derives it from the message.
            SSEventFieldInfo ssEventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
            this.SubUpdateControl(ssEventFieldInfo, ssMsgContainer);
        }

        internal void UpdateControl4PureLua(int requestID, SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo ssInfo = DTSTools.GetSSEventFieldInfoBySSMsg(ssMsgContainer);
            this.SubUpdateControl(ssInfo, ssMsgContainer);
        }

        private void SubUpdateControl(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // A non-empty field name list only gates the update; the loop walks the message's own
            // fields, not this list.
            if ((ssEventFieldInfo.FieldNameList != null) && (ssEventFieldInfo.FieldNameList.Count > 0))
            {
                Dictionary<string, SSMessageContainer.FieldInfo> FieldInfoDic = ssMsgContainer.FieldInfoDic;
                foreach (string name in FieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo info = FieldInfoDic[name];
                    // Null or empty values are skipped, so the label keeps its earlier text:
                    // AvlibFund=1000 with AvlibOpenatQty="" sets only the fund label to "1000".
                    if ((info.FieldValue != null) && (info.FieldValue.ToString().Length != 0))
                    {
                        string str2 = name;
                        if (str2 != null)
                        {
                            // Names other than these four are ignored.
                            if (!(str2 == "AvlibBuyCloseQty"))
                            {
                                if (str2 == "AvlibSellCloseQty")
                                {
                                    this.AvlibSellCloseQtyValue.Text = info.FieldValue.ToString();
                                }
                                else if (str2 == "AvlibOpenatQty")
                                {
                                    this.AvlibOpenatQtyValue.Text = info.FieldValue.ToString();
                                }
                                else if (str2 == "AvlibFund")
                                {
                                    this.AvlibFundValue.Text = info.FieldValue.ToString();
                                }
                            }
                            else
                            {
                                this.AvlibBuyCloseQtyValue.Text = info.FieldValue.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
