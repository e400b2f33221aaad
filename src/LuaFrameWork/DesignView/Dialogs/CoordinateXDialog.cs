/*
 * Edits the X axis of one Lay: the constructor takes the Lay, reads its Graph.CoordinateX and
 * fills the designer-built controls through InitInterface. The two font buttons and the slider
 * update the working fields scaleFont and tipFont and the label4 readout. The apply button calls
 * SaveResult, which builds a new axis from the controls, writes it to XML, pushes the spacing to
 * every Lay of GroupID through ParentControl and resets that group. ParentControl and GroupID must
 * therefore be set between construction and apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DesignView.CustomControls;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Dialog for the X axis of one Lay: line, scale-font and tooltip colours and fonts, visibility
    /// and tick spacing. Spacing is applied to every Lay in the group.
    /// </summary>
    public class CoordinateXDialog : NewBaseDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private UserDesign.SMGui.CustomerControls.CustomColorButton ccbScaleColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbVisible;
        private System.Windows.Forms.RadioButton rbInVisible;
        private UserDesign.SMGui.CustomerControls.CustomColorButton ccbTipBgColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button2;
        private UserDesign.SMGui.CustomerControls.CustomColorButton ccbTipFontColor;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblTipFont;
        private System.Windows.Forms.TrackBar tbAxisSpace;
        private System.Windows.Forms.Label lblScaleFont;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private UserDesign.SMGui.CustomerControls.CustomColorButton ccbFontColor;
        private Label label2;
        private Label label4;
        /// <summary>
        /// Working axis reference; after SaveResult it points at the newly created axis object.
        /// </summary>
        private UserDesign.SMGui.Common.CoordinateX coordinateX;
        /// <summary>
        /// The Lay whose axis is edited, fixed by the constructor.
        /// </summary>
        private UserDesign.SMGui.Common.Lay lay;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the layout with placeholder values: the colour buttons start Red, the font
        /// labels read "label10", and the slider runs 0 to 100 starting at 8. button3 sets the
        /// scale font and button2 the tooltip font.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbVisible = new System.Windows.Forms.RadioButton();
            this.rbInVisible = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ccbFontColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAxisSpace = new System.Windows.Forms.TrackBar();
            this.lblScaleFont = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.ccbScaleColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTipFont = new System.Windows.Forms.Label();
            this.ccbTipFontColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
            this.ccbTipBgColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisSpace)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "线条颜色:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "刻度间隔:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 146);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "是否可见:";
            // 
            // rbVisible
            // 
            this.rbVisible.AutoSize = true;
            this.rbVisible.Checked = true;
            this.rbVisible.Location = new System.Drawing.Point(107, 143);
            this.rbVisible.Name = "rbVisible";
            this.rbVisible.Size = new System.Drawing.Size(35, 16);
            this.rbVisible.TabIndex = 9;
            this.rbVisible.TabStop = true;
            this.rbVisible.Text = "是";
            this.rbVisible.UseVisualStyleBackColor = true;
            // 
            // rbInVisible
            // 
            this.rbInVisible.AutoSize = true;
            this.rbInVisible.Location = new System.Drawing.Point(166, 143);
            this.rbInVisible.Name = "rbInVisible";
            this.rbInVisible.Size = new System.Drawing.Size(35, 16);
            this.rbInVisible.TabIndex = 10;
            this.rbInVisible.Text = "否";
            this.rbInVisible.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "背景色:";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(19, 54);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(68, 23);
            this.button2.TabIndex = 14;
            this.button2.Text = "字体设定";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(253, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "字体颜色:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ccbFontColor);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbAxisSpace);
            this.groupBox1.Controls.Add(this.rbInVisible);
            this.groupBox1.Controls.Add(this.rbVisible);
            this.groupBox1.Controls.Add(this.lblScaleFont);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ccbScaleColor);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(13, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(502, 173);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "坐标轴设置";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(427, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "label4";
            // 
            // ccbFontColor
            // 
            this.ccbFontColor.CenterColor = System.Drawing.Color.Red;
            this.ccbFontColor.Location = new System.Drawing.Point(331, 20);
            this.ccbFontColor.Name = "ccbFontColor";
            this.ccbFontColor.Size = new System.Drawing.Size(75, 23);
            this.ccbFontColor.TabIndex = 21;
            this.ccbFontColor.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(253, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "文字颜色:";
            // 
            // tbAxisSpace
            // 
            this.tbAxisSpace.Location = new System.Drawing.Point(96, 91);
            this.tbAxisSpace.Maximum = 100;
            this.tbAxisSpace.Name = "tbAxisSpace";
            this.tbAxisSpace.Size = new System.Drawing.Size(325, 45);
            this.tbAxisSpace.TabIndex = 17;
            this.tbAxisSpace.Value = 8;
            this.tbAxisSpace.ValueChanged += new System.EventHandler(this.tbAxisSpace_ValueChanged);
            // 
            // lblScaleFont
            // 
            this.lblScaleFont.AutoSize = true;
            this.lblScaleFont.Location = new System.Drawing.Point(102, 62);
            this.lblScaleFont.Name = "lblScaleFont";
            this.lblScaleFont.Size = new System.Drawing.Size(47, 12);
            this.lblScaleFont.TabIndex = 16;
            this.lblScaleFont.Text = "label10";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(20, 57);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(68, 23);
            this.button3.TabIndex = 15;
            this.button3.Text = "字体设定";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ccbScaleColor
            // 
            this.ccbScaleColor.CenterColor = System.Drawing.Color.Red;
            this.ccbScaleColor.Location = new System.Drawing.Point(104, 20);
            this.ccbScaleColor.Name = "ccbScaleColor";
            this.ccbScaleColor.Size = new System.Drawing.Size(75, 23);
            this.ccbScaleColor.TabIndex = 2;
            this.ccbScaleColor.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblTipFont);
            this.groupBox2.Controls.Add(this.ccbTipFontColor);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.ccbTipBgColor);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(13, 187);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(502, 92);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "提示框设置";
            // 
            // lblTipFont
            // 
            this.lblTipFont.AutoSize = true;
            this.lblTipFont.Location = new System.Drawing.Point(105, 59);
            this.lblTipFont.Name = "lblTipFont";
            this.lblTipFont.Size = new System.Drawing.Size(47, 12);
            this.lblTipFont.TabIndex = 14;
            this.lblTipFont.Text = "label10";
            // 
            // ccbTipFontColor
            // 
            this.ccbTipFontColor.CenterColor = System.Drawing.Color.Red;
            this.ccbTipFontColor.Location = new System.Drawing.Point(331, 21);
            this.ccbTipFontColor.Name = "ccbTipFontColor";
            this.ccbTipFontColor.Size = new System.Drawing.Size(75, 23);
            this.ccbTipFontColor.TabIndex = 16;
            this.ccbTipFontColor.UseVisualStyleBackColor = true;
            // 
            // ccbTipBgColor
            // 
            this.ccbTipBgColor.CenterColor = System.Drawing.Color.Red;
            this.ccbTipBgColor.Location = new System.Drawing.Point(103, 19);
            this.ccbTipBgColor.Name = "ccbTipBgColor";
            this.ccbTipBgColor.Size = new System.Drawing.Size(75, 23);
            this.ccbTipBgColor.TabIndex = 12;
            this.ccbTipBgColor.UseVisualStyleBackColor = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(359, 285);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 19;
            this.btnSubmit.Text = "应用(&U)";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(440, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "取消(&E)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CoordinateXDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 316);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CoordinateXDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "X轴设置";
            this.Load += new System.EventHandler(this.CoordinateXDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAxisSpace)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #region 自定义成员
   
        /// <summary>
        /// Stays -1 until GroupID is set; SaveResult passes it unchanged to GetLayListOfGroup.
        /// </summary>
        private int groupID = -1;
     

        //字标的字体
        System.Drawing.Font scaleFont = new System.Drawing.Font("宋体", 9.0f);
        //提示框的字体
        System.Drawing.Font tipFont = new System.Drawing.Font("宋体", 9.0f);
        #endregion

        /// <summary>
        /// The font labels first show the dialog's own font; InitInterface overwrites them only
        /// when the stored axis carries a font.
        /// </summary>
        public CoordinateXDialog( UserDesign.SMGui.Common.Lay lay )
        {
            // Must run first, because the lines below write to controls it creates.
            InitializeComponent();
            this.ShowIcon = true;
            this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
            this.lay = lay;
            // The constructor throws if lay or its Graph is null.
            coordinateX = lay.Graph.CoordinateX;
            lblScaleFont.Text = "字体:" + this.Font.FontFamily +
                "　字号:" + this.Font.Size;
            lblTipFont.Text = "字体:" + this.Font.FontFamily +
               "　字号:" + this.Font.Size;
            // Runs inside the constructor, so the controls already show the stored axis before the
            // empty Load handler fires.
            InitInterface();
        }
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        private void CoordinateXDialog_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Closes without calling SaveResult, so the axis and its XML stay unchanged.
        /// </summary>
        private void btnCancel_Click( object sender, EventArgs e )
        {
            this.Close();
        }
        /// <summary>
        /// Held as object; SaveResult casts it to GraphEditorControl with as.
        /// </summary>
        private object parentControl;
        public object ParentControl
        {
            set { parentControl = value; }
            get { return parentControl; }
        }

      
        /// <summary>
        /// Replaces the axis object instead of editing it, so any CoordinateX property not set
        /// here, PixSpace included, starts from its default. ParentControl must be a
        /// GraphEditorControl and GroupID must be set before this runs, or the cast yields null and
        /// the call throws.
        /// </summary>
        public void SaveResult()
        {
            // The new object is bound to the "CoordinateX" node under the graph's XML node so that
            // WriteXmlNode below persists to it.
            this.lay.Graph.CoordinateX = new UserDesign.SMGui.Common.CoordinateX();
            this.lay.Graph.CoordinateX.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(this.lay.Graph.ObjectXmlNode,
                "CoordinateX");
            coordinateX = this.lay.Graph.CoordinateX;
            coordinateX.Color = ccbScaleColor.CenterColor;
            coordinateX.Font = new CustomFont();
            coordinateX.Font.Color = ccbFontColor.CenterColor;
            coordinateX.Font.FontFamilyName = scaleFont.FontFamily.Name;
            // The font family is rebuilt from its name only; bold and italic are carried
            // separately by the flags.
            coordinateX.Font.Type = new FontFamily(scaleFont.FontFamily.Name);
            coordinateX.Font.Bold = scaleFont.Bold;
            coordinateX.Font.Italic = scaleFont.Italic;
            // Size is three quarters of the chosen point size, while RealSize keeps the
            // whole-number part of it; a 12-point font gives Size 9 and RealSize 12.
            coordinateX.Font.Size = (scaleFont.Size * 3) / 4;
            coordinateX.Font.RealSize = (int)(scaleFont.Size);
            // A fresh ReticleTip, so any tip setting not assigned below starts from its default.
            coordinateX.ReticleTip = new ReticleTip();
            coordinateX.ReticleTip.TipColor = ccbTipBgColor.CenterColor;
            coordinateX.ReticleTip.TipFont = new CustomFont();
            coordinateX.ReticleTip.TipFont.Color = ccbTipFontColor.CenterColor;
            coordinateX.ReticleTip.TipFont.FontFamilyName = tipFont.FontFamily.Name;
            coordinateX.ReticleTip.TipFont.Type = new FontFamily(tipFont.FontFamily.Name);
            coordinateX.ReticleTip.TipFont.Bold = tipFont.Bold;
            coordinateX.ReticleTip.TipFont.Italic = tipFont.Italic;
            coordinateX.ReticleTip.TipFont.Size = (tipFont.Size * 3) / 4;
            // Same conversion as the scale font: a 10.5-point font gives TipFont.Size 7.875 and
            // RealSize 10, since the cast truncates.
            coordinateX.ReticleTip.TipFont.RealSize = (int)(tipFont.Size);
            // The spacing goes to every Lay in the group, including this one, since the new axis
            // above has no spacing of its own yet.
            List<Lay> layList = (parentControl as GraphEditorControl).GetLayListOfGroup(GroupID);
            // Every Lay in the group needs a non-null Graph.CoordinateX, or this loop throws
            // partway through, after some Lays already have the new spacing.
            foreach (Lay lay in layList)
            {
                lay.Graph.CoordinateX.PixSpace = tbAxisSpace.Value;
            }
            // Visibility is set after the group loop and only on this Lay's axis.
            coordinateX.Visible = rbVisible.Checked ? true : false;
            // Only this Lay's axis is written to XML here; the group is reset afterwards so the
            // charts pick up the new spacing.
            coordinateX.WriteXmlNode();
            (parentControl as GraphEditorControl).ResetLayGroup();

        }
        /// <summary>
        /// Loads the controls from the current axis. A missing Font or ReticleTip leaves those
        /// controls and the default font fields untouched.
        /// </summary>
        public void InitInterface()
        {
            // Assumes the Lay's graph already has an axis; a null CoordinateX throws here.
            ccbScaleColor.CenterColor = coordinateX.Color;
            if (coordinateX.Font != null)
            {
                this.ccbFontColor.CenterColor = coordinateX.Font.Color;
                this.lblScaleFont.Text = "字体:" + coordinateX.Font.FontFamilyName +
                    "　字号:" + coordinateX.Font.Size + " " + (coordinateX.Font.Bold == true ? "粗体" : "") +
                    " " + (coordinateX.Font.Italic == true ? "斜体" : "");
                // Keeps the working font in step with the stored one, so applying without opening
                // the font dialog saves the same font again.
                scaleFont = UserDesign.SMGui.Common.StringHandler.ProcessCustomFontOriginal(coordinateX.Font);
            }

            // TrackBar throws if PixSpace lies outside 0 to 100.
            tbAxisSpace.Value = coordinateX.PixSpace;
            // Set directly because ValueChanged fires only when the value actually changes; a
            // stored spacing of 8 matches the slider's start value, and label4 would otherwise
            // keep its placeholder text.
            label4.Text = coordinateX.PixSpace.ToString();
            if (coordinateX.Visible)
            {
                rbVisible.Checked = true;
                rbInVisible.Checked = false;
            }
            else
            {
                rbVisible.Checked = false;
                rbInVisible.Checked = true;
            }

            // The tooltip background colour loads even when the tooltip has no font.
            if (coordinateX.ReticleTip != null)
            {
                this.ccbTipBgColor.CenterColor = coordinateX.ReticleTip.TipColor;
                if (coordinateX.ReticleTip.TipFont != null)
                {
                    this.lblTipFont.Text = "字体:" + coordinateX.ReticleTip.TipFont.FontFamilyName +
                        "　字号:" + coordinateX.ReticleTip.TipFont.Size + " " +
                        (coordinateX.ReticleTip.TipFont.Bold == true ? "粗体" : "") +
                        " " + (coordinateX.ReticleTip.TipFont.Italic == true ? "斜体" : "");
                    this.ccbTipFontColor.CenterColor = coordinateX.ReticleTip.TipFont.Color;
                    tipFont = UserDesign.SMGui.Common.StringHandler.ProcessCustomFontOriginal(coordinateX.ReticleTip.TipFont);
                }
            }
        }

        /// <summary>
        /// Both font buttons share one FontDialog, so it opens on whichever font was picked last.
        /// </summary>
        private void button3_Click( object sender, EventArgs e )
        {
            // If the font dialog is cancelled, the previous scaleFont and label are kept.
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                scaleFont = fontDialog1.Font;
                lblScaleFont.Text = "字体:" + scaleFont.FontFamily.Name +
                    "　字号:" + scaleFont.Size + " " + (scaleFont.Bold == true ? "粗体" : "") +
                    " " + (scaleFont.Italic == true ? "斜体" : "");
            }
        }

        /// <summary>
        /// Tooltip counterpart of button3_Click, writing tipFont and lblTipFont.
        /// </summary>
        private void button2_Click( object sender, EventArgs e )
        {
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                tipFont = fontDialog1.Font;
                lblTipFont.Text = "字体:" + tipFont.FontFamily.Name +
                    "　字号:" + tipFont.Size + " " + (tipFont.Bold == true ? "粗体" : "") +
                    " " + (tipFont.Italic == true ? "斜体" : "");
            }
        }

        /// <summary>
        /// Applies, then closes; no DialogResult is set.
        /// </summary>
        private void btnSubmit_Click( object sender, EventArgs e )
        {
            // If SaveResult throws, for example because ParentControl was never set, Close is not
            // reached and the dialog stays open.
            SaveResult();
            this.Close();
        }

        /// <summary>
        /// Keeps the number beside the slider in step with its value.
        /// </summary>
        private void tbAxisSpace_ValueChanged(object sender, EventArgs e)
        {
            label4.Text = tbAxisSpace.Value.ToString();
        }
    }
}
