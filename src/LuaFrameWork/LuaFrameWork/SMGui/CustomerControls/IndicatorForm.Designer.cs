namespace LuaFrameWork.SMGui.CustomerControls {
    partial class IndicatorForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            try {
            }
            finally {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorForm));
            this.lblLong = new System.Windows.Forms.Label();
            this.lblShort = new System.Windows.Forms.Label();
            this.lblM = new System.Windows.Forms.Label();
            this.txtDesc = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(components);
            this.txtShort = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(components);
            this.txtLong = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(components);
            this.txtM = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(components);
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDA = new System.Windows.Forms.Label();
            this.txtD = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(components);
            this.ccbM = new StrategyMonitor.SMGui.CustomerControls.CustomColorButton();
            this.SuspendLayout();
            // 
            // lblLong
            // 
            this.lblLong.AccessibleDescription = null;
            this.lblLong.AccessibleName = null;
            resources.ApplyResources(this.lblLong, "lblLong");
            this.lblLong.Font = null;
            this.lblLong.Name = "lblLong";
            // 
            // lblShort
            // 
            this.lblShort.AccessibleDescription = null;
            this.lblShort.AccessibleName = null;
            resources.ApplyResources(this.lblShort, "lblShort");
            this.lblShort.Font = null;
            this.lblShort.Name = "lblShort";
            // 
            // lblM
            // 
            this.lblM.AccessibleDescription = null;
            this.lblM.AccessibleName = null;
            resources.ApplyResources(this.lblM, "lblM");
            this.lblM.Font = null;
            this.lblM.Name = "lblM";
            // 
            // txtDesc
            // 
            this.txtDesc.AccessibleDescription = null;
            this.txtDesc.AccessibleName = null;
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.BackColor = System.Drawing.Color.White;
            this.txtDesc.BackgroundImage = null;
            this.txtDesc.Font = null;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            // 
            // txtShort
            // 
            this.txtShort.AccessibleDescription = null;
            this.txtShort.AccessibleName = null;
            resources.ApplyResources(this.txtShort, "txtShort");
            this.txtShort.BackgroundImage = null;
            this.txtShort.Font = null;
            this.txtShort.Name = "txtShort";
            // 
            // txtLong
            // 
            this.txtLong.AccessibleDescription = null;
            this.txtLong.AccessibleName = null;
            resources.ApplyResources(this.txtLong, "txtLong");
            this.txtLong.BackgroundImage = null;
            this.txtLong.Font = null;
            this.txtLong.Name = "txtLong";
            // 
            // txtM
            // 
            this.txtM.AccessibleDescription = null;
            this.txtM.AccessibleName = null;
            resources.ApplyResources(this.txtM, "txtM");
            this.txtM.BackgroundImage = null;
            this.txtM.Font = null;
            this.txtM.Name = "txtM";
            // 
            // btnDefault
            // 
            this.btnDefault.AccessibleDescription = null;
            this.btnDefault.AccessibleName = null;
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.BackgroundImage = null;
            this.btnDefault.Font = null;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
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
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDA
            // 
            this.lblDA.AccessibleDescription = null;
            this.lblDA.AccessibleName = null;
            resources.ApplyResources(this.lblDA, "lblDA");
            this.lblDA.Font = null;
            this.lblDA.Name = "lblDA";
            // 
            // txtD
            // 
            this.txtD.AccessibleDescription = null;
            this.txtD.AccessibleName = null;
            resources.ApplyResources(this.txtD, "txtD");
            this.txtD.BackgroundImage = null;
            this.txtD.Font = null;
            this.txtD.Name = "txtD";
            // 
            // ccbM
            // 
            this.ccbM.AccessibleDescription = null;
            this.ccbM.AccessibleName = null;
            resources.ApplyResources(this.ccbM, "ccbM");
            this.ccbM.BackgroundImage = null;
            this.ccbM.CenterColor = System.Drawing.Color.Empty;
            this.ccbM.Font = null;
            this.ccbM.Name = "ccbM";
            this.ccbM.UseVisualStyleBackColor = true;
            // 
            // IndicatorForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtD);
            this.Controls.Add(this.lblDA);
            this.Controls.Add(this.ccbM);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.txtM);
            this.Controls.Add(this.txtLong);
            this.Controls.Add(this.txtShort);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblM);
            this.Controls.Add(this.lblShort);
            this.Controls.Add(this.lblLong);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndicatorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLong;
        private System.Windows.Forms.Label lblShort;
        private System.Windows.Forms.Label lblM;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtDesc;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtShort;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtLong;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtM;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private StrategyMonitor.SMGui.CustomerControls.CustomColorButton ccbM;
        private System.Windows.Forms.Label lblDA;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtD;
    }
}
