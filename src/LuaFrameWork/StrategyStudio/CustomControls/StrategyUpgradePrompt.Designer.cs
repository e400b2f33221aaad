namespace StrategyStudio.CustomControls
{
    partial class StrategyUpgradePrompt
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonNoPrompt = new System.Windows.Forms.RadioButton();
            this.radioButtonPrompt = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.White;
            this.lblInfo.Location = new System.Drawing.Point(30, 23);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(133, 14);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "系统策略升级方式：";
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.AutoSize = true;
            this.radioButtonAuto.ForeColor = System.Drawing.Color.White;
            this.radioButtonAuto.Location = new System.Drawing.Point(33, 70);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(203, 16);
            this.radioButtonAuto.TabIndex = 2;
            this.radioButtonAuto.TabStop = true;
            this.radioButtonAuto.Text = "有新策略时，自动为我升级(推荐)";
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged);
            // 
            // radioButtonNoPrompt
            // 
            this.radioButtonNoPrompt.AutoSize = true;
            this.radioButtonNoPrompt.ForeColor = System.Drawing.Color.White;
            this.radioButtonNoPrompt.Location = new System.Drawing.Point(33, 114);
            this.radioButtonNoPrompt.Name = "radioButtonNoPrompt";
            this.radioButtonNoPrompt.Size = new System.Drawing.Size(179, 16);
            this.radioButtonNoPrompt.TabIndex = 3;
            this.radioButtonNoPrompt.TabStop = true;
            this.radioButtonNoPrompt.Text = "不提醒升级，我自己手动升级";
            this.radioButtonNoPrompt.UseVisualStyleBackColor = true;
            this.radioButtonNoPrompt.Visible = false;
            this.radioButtonNoPrompt.CheckedChanged += new System.EventHandler(this.radioButtonNoPrompt_CheckedChanged);
            // 
            // radioButtonPrompt
            // 
            this.radioButtonPrompt.AutoSize = true;
            this.radioButtonPrompt.ForeColor = System.Drawing.Color.White;
            this.radioButtonPrompt.Location = new System.Drawing.Point(33, 92);
            this.radioButtonPrompt.Name = "radioButtonPrompt";
            this.radioButtonPrompt.Size = new System.Drawing.Size(155, 16);
            this.radioButtonPrompt.TabIndex = 4;
            this.radioButtonPrompt.TabStop = true;
            this.radioButtonPrompt.Text = "有新策略时，提醒我升级";
            this.radioButtonPrompt.UseVisualStyleBackColor = true;
            this.radioButtonPrompt.CheckedChanged += new System.EventHandler(this.radioButtonPrompt_CheckedChanged);
            // 
            // StrategyUpgradePrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.radioButtonPrompt);
            this.Controls.Add(this.radioButtonNoPrompt);
            this.Controls.Add(this.radioButtonAuto);
            this.Controls.Add(this.lblInfo);
            this.Name = "StrategyUpgradePrompt";
            this.Size = new System.Drawing.Size(247, 189);
            this.Load += new System.EventHandler(this.StrategyUpgradePrompt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.RadioButton radioButtonNoPrompt;
        private System.Windows.Forms.RadioButton radioButtonPrompt;



    }
}
