namespace StrategyMonitor.SMGui.CustomerControls
{
    partial class SetCycleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetCycleForm));
            this.cboCycle = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox(this.components);
            this.txtInterval = new CustomTextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInterval = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboCycle
            // 
            this.cboCycle.AccessibleDescription = null;
            this.cboCycle.AccessibleName = null;
            resources.ApplyResources(this.cboCycle, "cboCycle");
            this.cboCycle.BackgroundImage = null;
            this.cboCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCycle.Font = null;
            this.cboCycle.FormattingEnabled = true;
            this.cboCycle.Name = "cboCycle";
            // 
            // txtInterval
            // 
            this.txtInterval.AccessibleDescription = null;
            this.txtInterval.AccessibleName = null;
            resources.ApplyResources(this.txtInterval, "txtInterval");
            this.txtInterval.BackgroundImage = null;
            this.txtInterval.CanAlphabet = false;
            this.txtInterval.CanMinusSign = false;
            this.txtInterval.DigitAfterDecimalPoint = 0u;
            this.txtInterval.Font = null;
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.WillBeNumberFormatted = false;
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleDescription = null;
            this.btnSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.Font = null;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInterval
            // 
            this.lblInterval.AccessibleDescription = null;
            this.lblInterval.AccessibleName = null;
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Font = null;
            this.lblInterval.Name = "lblInterval";
            // 
            // SetCycleForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.cboCycle);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCycleForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SetCycleForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetCycleForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CustomTextBox txtInterval;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblInterval;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox cboCycle;
    }
}
