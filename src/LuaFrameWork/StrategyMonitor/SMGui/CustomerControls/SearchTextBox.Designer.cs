namespace StrategyMonitor.SMGui.CustomerControls
{
    partial class SearchTextBox
    {
        private System.ComponentModel.IContainer components;

        public CustomerButton customerButtonSearch;
        public System.Windows.Forms.TextBox customTextBoxInput;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.customerButtonSearch = new CustomerButton(this.components);
            this.customTextBoxInput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // customerButtonSearch
            // 
            this.customerButtonSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.customerButtonSearch.BorderColor = System.Drawing.Color.Empty;
            this.customerButtonSearch.DisableBackColor = System.Drawing.Color.Empty;
            this.customerButtonSearch.GradientBackBrush = null;
            this.customerButtonSearch.GradientMouseMoveBrush = null;
            this.customerButtonSearch.GradientMousePressBrush = null;
            this.customerButtonSearch.Guid = "";
            this.customerButtonSearch.Location = new System.Drawing.Point(117, 4);
            this.customerButtonSearch.MouseMoveBorderColor = System.Drawing.Color.Empty;
            this.customerButtonSearch.MousePressBorderColor = System.Drawing.Color.Empty;
            this.customerButtonSearch.Name = "customerButtonSearch";
            this.customerButtonSearch.Size = new System.Drawing.Size(21, 21);
            this.customerButtonSearch.TabIndex = 1;
            this.customerButtonSearch.UseVisualStyleBackColor = true;
            // 
            // customTextBoxInput
            // 
            this.customTextBoxInput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.customTextBoxInput.Location = new System.Drawing.Point(3, 4);
            this.customTextBoxInput.Name = "customTextBoxInput";
            this.customTextBoxInput.Size = new System.Drawing.Size(135, 21);
            this.customTextBoxInput.TabIndex = 2;
            // 
            // SearchTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.customerButtonSearch);
            this.Controls.Add(this.customTextBoxInput);
            this.Name = "SearchTextBox";
            this.Size = new System.Drawing.Size(144, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
