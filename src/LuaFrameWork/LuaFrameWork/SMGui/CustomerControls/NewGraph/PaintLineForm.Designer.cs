namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
    partial class PaintLineForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaintLineForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rbStyle1 = new System.Windows.Forms.RadioButton();
            this.rbStyle2 = new System.Windows.Forms.RadioButton();
            this.rbStyle3 = new System.Windows.Forms.RadioButton();
            this.rbStyle4 = new System.Windows.Forms.RadioButton();
            this.rbStyle5 = new System.Windows.Forms.RadioButton();
            this.pnlType1 = new System.Windows.Forms.Panel();
            this.pnlType2 = new System.Windows.Forms.Panel();
            this.pnlType4 = new System.Windows.Forms.Panel();
            this.pnlType3 = new System.Windows.Forms.Panel();
            this.pnlType5 = new System.Windows.Forms.Panel();
            this.pnlWidth5 = new System.Windows.Forms.Panel();
            this.pnlWidth4 = new System.Windows.Forms.Panel();
            this.pnlWidth3 = new System.Windows.Forms.Panel();
            this.pnlWidth2 = new System.Windows.Forms.Panel();
            this.pnlWidth1 = new System.Windows.Forms.Panel();
            this.rbWidth5 = new System.Windows.Forms.RadioButton();
            this.rbWidth4 = new System.Windows.Forms.RadioButton();
            this.rbWidth3 = new System.Windows.Forms.RadioButton();
            this.rbWidth2 = new System.Windows.Forms.RadioButton();
            this.rbWidth1 = new System.Windows.Forms.RadioButton();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.plColor = new StrategyMonitor.SMGui.CustomerControls.CustomColorButton();
            this.label4 = new System.Windows.Forms.Label();
            this.colorSelect = new StrategyMonitor.SMGui.CustomerControls.CustomColorButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // rbStyle1
            // 
            this.rbStyle1.AccessibleDescription = null;
            this.rbStyle1.AccessibleName = null;
            resources.ApplyResources(this.rbStyle1, "rbStyle1");
            this.rbStyle1.BackgroundImage = null;
            this.rbStyle1.Checked = true;
            this.rbStyle1.Font = null;
            this.rbStyle1.Name = "rbStyle1";
            this.rbStyle1.TabStop = true;
            this.rbStyle1.UseVisualStyleBackColor = true;
            // 
            // rbStyle2
            // 
            this.rbStyle2.AccessibleDescription = null;
            this.rbStyle2.AccessibleName = null;
            resources.ApplyResources(this.rbStyle2, "rbStyle2");
            this.rbStyle2.BackgroundImage = null;
            this.rbStyle2.Font = null;
            this.rbStyle2.Name = "rbStyle2";
            this.rbStyle2.UseVisualStyleBackColor = true;
            // 
            // rbStyle3
            // 
            this.rbStyle3.AccessibleDescription = null;
            this.rbStyle3.AccessibleName = null;
            resources.ApplyResources(this.rbStyle3, "rbStyle3");
            this.rbStyle3.BackgroundImage = null;
            this.rbStyle3.Font = null;
            this.rbStyle3.Name = "rbStyle3";
            this.rbStyle3.UseVisualStyleBackColor = true;
            // 
            // rbStyle4
            // 
            this.rbStyle4.AccessibleDescription = null;
            this.rbStyle4.AccessibleName = null;
            resources.ApplyResources(this.rbStyle4, "rbStyle4");
            this.rbStyle4.BackgroundImage = null;
            this.rbStyle4.Font = null;
            this.rbStyle4.Name = "rbStyle4";
            this.rbStyle4.UseVisualStyleBackColor = true;
            // 
            // rbStyle5
            // 
            this.rbStyle5.AccessibleDescription = null;
            this.rbStyle5.AccessibleName = null;
            resources.ApplyResources(this.rbStyle5, "rbStyle5");
            this.rbStyle5.BackgroundImage = null;
            this.rbStyle5.Font = null;
            this.rbStyle5.Name = "rbStyle5";
            this.rbStyle5.UseVisualStyleBackColor = true;
            // 
            // pnlType1
            // 
            this.pnlType1.AccessibleDescription = null;
            this.pnlType1.AccessibleName = null;
            resources.ApplyResources(this.pnlType1, "pnlType1");
            this.pnlType1.BackgroundImage = null;
            this.pnlType1.Font = null;
            this.pnlType1.Name = "pnlType1";
            // 
            // pnlType2
            // 
            this.pnlType2.AccessibleDescription = null;
            this.pnlType2.AccessibleName = null;
            resources.ApplyResources(this.pnlType2, "pnlType2");
            this.pnlType2.BackgroundImage = null;
            this.pnlType2.Font = null;
            this.pnlType2.Name = "pnlType2";
            // 
            // pnlType4
            // 
            this.pnlType4.AccessibleDescription = null;
            this.pnlType4.AccessibleName = null;
            resources.ApplyResources(this.pnlType4, "pnlType4");
            this.pnlType4.BackgroundImage = null;
            this.pnlType4.Font = null;
            this.pnlType4.Name = "pnlType4";
            // 
            // pnlType3
            // 
            this.pnlType3.AccessibleDescription = null;
            this.pnlType3.AccessibleName = null;
            resources.ApplyResources(this.pnlType3, "pnlType3");
            this.pnlType3.BackgroundImage = null;
            this.pnlType3.Font = null;
            this.pnlType3.Name = "pnlType3";
            // 
            // pnlType5
            // 
            this.pnlType5.AccessibleDescription = null;
            this.pnlType5.AccessibleName = null;
            resources.ApplyResources(this.pnlType5, "pnlType5");
            this.pnlType5.BackgroundImage = null;
            this.pnlType5.Font = null;
            this.pnlType5.Name = "pnlType5";
            // 
            // pnlWidth5
            // 
            this.pnlWidth5.AccessibleDescription = null;
            this.pnlWidth5.AccessibleName = null;
            resources.ApplyResources(this.pnlWidth5, "pnlWidth5");
            this.pnlWidth5.BackgroundImage = null;
            this.pnlWidth5.Font = null;
            this.pnlWidth5.Name = "pnlWidth5";
            // 
            // pnlWidth4
            // 
            this.pnlWidth4.AccessibleDescription = null;
            this.pnlWidth4.AccessibleName = null;
            resources.ApplyResources(this.pnlWidth4, "pnlWidth4");
            this.pnlWidth4.BackgroundImage = null;
            this.pnlWidth4.Font = null;
            this.pnlWidth4.Name = "pnlWidth4";
            // 
            // pnlWidth3
            // 
            this.pnlWidth3.AccessibleDescription = null;
            this.pnlWidth3.AccessibleName = null;
            resources.ApplyResources(this.pnlWidth3, "pnlWidth3");
            this.pnlWidth3.BackgroundImage = null;
            this.pnlWidth3.Font = null;
            this.pnlWidth3.Name = "pnlWidth3";
            // 
            // pnlWidth2
            // 
            this.pnlWidth2.AccessibleDescription = null;
            this.pnlWidth2.AccessibleName = null;
            resources.ApplyResources(this.pnlWidth2, "pnlWidth2");
            this.pnlWidth2.BackgroundImage = null;
            this.pnlWidth2.Font = null;
            this.pnlWidth2.Name = "pnlWidth2";
            // 
            // pnlWidth1
            // 
            this.pnlWidth1.AccessibleDescription = null;
            this.pnlWidth1.AccessibleName = null;
            resources.ApplyResources(this.pnlWidth1, "pnlWidth1");
            this.pnlWidth1.BackgroundImage = null;
            this.pnlWidth1.Font = null;
            this.pnlWidth1.Name = "pnlWidth1";
            // 
            // rbWidth5
            // 
            this.rbWidth5.AccessibleDescription = null;
            this.rbWidth5.AccessibleName = null;
            resources.ApplyResources(this.rbWidth5, "rbWidth5");
            this.rbWidth5.BackgroundImage = null;
            this.rbWidth5.Font = null;
            this.rbWidth5.Name = "rbWidth5";
            this.rbWidth5.UseVisualStyleBackColor = true;
            // 
            // rbWidth4
            // 
            this.rbWidth4.AccessibleDescription = null;
            this.rbWidth4.AccessibleName = null;
            resources.ApplyResources(this.rbWidth4, "rbWidth4");
            this.rbWidth4.BackgroundImage = null;
            this.rbWidth4.Font = null;
            this.rbWidth4.Name = "rbWidth4";
            this.rbWidth4.UseVisualStyleBackColor = true;
            // 
            // rbWidth3
            // 
            this.rbWidth3.AccessibleDescription = null;
            this.rbWidth3.AccessibleName = null;
            resources.ApplyResources(this.rbWidth3, "rbWidth3");
            this.rbWidth3.BackgroundImage = null;
            this.rbWidth3.Font = null;
            this.rbWidth3.Name = "rbWidth3";
            this.rbWidth3.UseVisualStyleBackColor = true;
            // 
            // rbWidth2
            // 
            this.rbWidth2.AccessibleDescription = null;
            this.rbWidth2.AccessibleName = null;
            resources.ApplyResources(this.rbWidth2, "rbWidth2");
            this.rbWidth2.BackgroundImage = null;
            this.rbWidth2.Font = null;
            this.rbWidth2.Name = "rbWidth2";
            this.rbWidth2.UseVisualStyleBackColor = true;
            // 
            // rbWidth1
            // 
            this.rbWidth1.AccessibleDescription = null;
            this.rbWidth1.AccessibleName = null;
            resources.ApplyResources(this.rbWidth1, "rbWidth1");
            this.rbWidth1.BackgroundImage = null;
            this.rbWidth1.Checked = true;
            this.rbWidth1.Font = null;
            this.rbWidth1.Name = "rbWidth1";
            this.rbWidth1.TabStop = true;
            this.rbWidth1.UseVisualStyleBackColor = true;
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
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.rbStyle4);
            this.panel1.Controls.Add(this.rbStyle1);
            this.panel1.Controls.Add(this.rbStyle2);
            this.panel1.Controls.Add(this.rbStyle3);
            this.panel1.Controls.Add(this.rbStyle5);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.rbWidth1);
            this.panel2.Controls.Add(this.rbWidth2);
            this.panel2.Controls.Add(this.rbWidth3);
            this.panel2.Controls.Add(this.rbWidth4);
            this.panel2.Controls.Add(this.rbWidth5);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // plColor
            // 
            this.plColor.AccessibleDescription = null;
            this.plColor.AccessibleName = null;
            resources.ApplyResources(this.plColor, "plColor");
            this.plColor.BackgroundImage = null;
            this.plColor.CenterColor = System.Drawing.Color.White;
            this.plColor.Font = null;
            this.plColor.Name = "plColor";
            this.plColor.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // colorSelect
            // 
            this.colorSelect.AccessibleDescription = null;
            this.colorSelect.AccessibleName = null;
            resources.ApplyResources(this.colorSelect, "colorSelect");
            this.colorSelect.BackgroundImage = null;
            this.colorSelect.CenterColor = System.Drawing.Color.White;
            this.colorSelect.Font = null;
            this.colorSelect.Name = "colorSelect";
            this.colorSelect.UseVisualStyleBackColor = true;
            // 
            // PaintLineForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.colorSelect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.pnlWidth5);
            this.Controls.Add(this.pnlWidth4);
            this.Controls.Add(this.pnlWidth3);
            this.Controls.Add(this.pnlWidth2);
            this.Controls.Add(this.pnlWidth1);
            this.Controls.Add(this.pnlType5);
            this.Controls.Add(this.pnlType4);
            this.Controls.Add(this.pnlType3);
            this.Controls.Add(this.pnlType2);
            this.Controls.Add(this.pnlType1);
            this.Controls.Add(this.plColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaintLineForm";
            this.ShowIcon = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private StrategyMonitor.SMGui.CustomerControls.CustomColorButton plColor;
        private System.Windows.Forms.RadioButton rbStyle1;
        private System.Windows.Forms.RadioButton rbStyle2;
        private System.Windows.Forms.RadioButton rbStyle3;
        private System.Windows.Forms.RadioButton rbStyle4;
        private System.Windows.Forms.RadioButton rbStyle5;
        private System.Windows.Forms.Panel pnlType1;
        private System.Windows.Forms.Panel pnlType2;
        private System.Windows.Forms.Panel pnlType4;
        private System.Windows.Forms.Panel pnlType3;
        private System.Windows.Forms.Panel pnlType5;
        private System.Windows.Forms.Panel pnlWidth5;
        private System.Windows.Forms.Panel pnlWidth4;
        private System.Windows.Forms.Panel pnlWidth3;
        private System.Windows.Forms.Panel pnlWidth2;
        private System.Windows.Forms.Panel pnlWidth1;
        private System.Windows.Forms.RadioButton rbWidth5;
        private System.Windows.Forms.RadioButton rbWidth4;
        private System.Windows.Forms.RadioButton rbWidth3;
        private System.Windows.Forms.RadioButton rbWidth2;
        private System.Windows.Forms.RadioButton rbWidth1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private StrategyMonitor.SMGui.CustomerControls.CustomColorButton colorSelect;
    }
}
