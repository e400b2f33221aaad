/*
 * A modal dialog for choosing a drawing-line style. The user picks one of five dash patterns, one
 * of five widths (1 to 5 pixels), a line colour and a selected-state colour. Five preview panels
 * in each row draw a sample line, with the style or width taken from the last character of the
 * panel's name. On confirm, the choices are packed into an object array and assigned to the target
 * chart's PaintLineParam. CgInstance and PlineType should therefore be set before the dialog is
 * confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DonetStock;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using StrategyStudio.Properties;
using UserDesign.SMGui.CustomerControls;

namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
   public class PaintLineForm:Form
    {
        /// <summary>
        /// Chart that receives the result on confirm; it may be null or already disposed, and the
        /// submit handler checks for both.
        /// </summary>
        ChartGraphObj cgInstance;
        /// <summary>
        /// Only its ToString() text is passed on, as the first element of the result array.
        /// </summary>
        PaintLineType plineType;
        private System.ComponentModel.IContainer components;
       public PaintLineForm()
        {
           InitializeComponent();
           Icon = Resources.DZH_Icon_New;
            // All five style previews share one handler, which picks the dash pattern from the
            // panel name's final digit.
            this.pnlType1.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType2.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType3.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType4.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType5.Paint += new PaintEventHandler(pnlType1_Paint);

           // The width previews likewise share one handler; pnlWidth3, for example, is drawn with
           // a 3-pixel pen.
           this.pnlWidth1.Paint += new PaintEventHandler(pnlWidth1_Paint);
           this.pnlWidth2.Paint += new PaintEventHandler(pnlWidth1_Paint);
           this.pnlWidth3.Paint += new PaintEventHandler(pnlWidth1_Paint);
           this.pnlWidth4.Paint += new PaintEventHandler(pnlWidth1_Paint);
           this.pnlWidth5.Paint += new PaintEventHandler(pnlWidth1_Paint);
        }

       public ChartGraphObj CgInstance
       {
           get { return cgInstance; }
           set { cgInstance = value; }
       }

       public PaintLineType PlineType
       {
           get { return plineType; }
           set { plineType = value; }
       }
        /// <summary>
        /// A name ending in a digit outside 1 to 5 leaves the default width of 1.
        /// </summary>
        void pnlWidth1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            Panel p = sender as Panel;
            Pen pen = new Pen(Color.Black);
            int width = 1;
            if (p.Name.EndsWith("1"))
            {
                width = 1;
            }
            else if (p.Name.EndsWith("2"))
            { width = 2; }
            else if (p.Name.EndsWith("3"))
            { width = 3; }
            else if (p.Name.EndsWith("4"))
            { width = 4; }
            else if (p.Name.EndsWith("5"))
            { width = 5; }
            pen.Width = width;
            // Uses pnlType1's size for every panel, which works because all ten previews are
            // 71x51. That gives a border rectangle of (1,1,69,49) and a midline at y=25.
            g.DrawRectangle(Pens.Black, new Rectangle(1, 1, pnlType1.Width - 2, pnlType1.Height - 2));
            g.DrawLine(pen, 1, this.pnlType1.Height / 2, this.pnlType1.Width - 2, this.pnlType1.Height / 2);
            pen.Dispose();
        }
       /// <summary>
       /// GDI+ dash values scale with pen width, so {8,4} draws 8 units on and 4 off.
       /// </summary>
       void pnlType1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            Panel p = sender as Panel;
            Pen pen = new Pen(Color.Black);
            float[] f=null;
            if (p.Name.EndsWith("1"))
            {
                f= new float[]{1f};
            }
            else if (p.Name.EndsWith("2"))
            { f = new float[] { 8f,4F};}
            else if(p.Name.EndsWith("3"))
            { f = new float[] { 2F, 2F}; }
            else if (p.Name.EndsWith("4"))
            { f = new float[] { 6F, 2F, 2F, 2F }; }
            else if (p.Name.EndsWith("5"))
            { f = new float[] { 6F, 2F, 2F, 2F, 2F, 2F }; }
            // Suffix "1" keeps the pen's default solid style instead of taking a one-element
            // pattern.
            if (!p.Name.EndsWith("1"))
            {
                pen.DashPattern = f;
            }
            g.DrawRectangle(Pens.Black, new Rectangle(1,1,pnlType1.Width-2,pnlType1.Height-2));
            g.DrawLine(pen, 1, this.pnlType1.Height / 2, this.pnlType1.Width - 2, this.pnlType1.Height / 2);
            pen.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the radio buttons in order. Width falls back to 1 if none is checked, and a null
        /// dash pattern means solid. These patterns repeat the ones the preview panels draw.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            int width = 1;
            Color color = this.plColor.CenterColor;
            Color selectColor = this.colorSelect.CenterColor;
            if (this.rbWidth1.Checked)
            {
                width = 1;
            }
            else if (this.rbWidth2.Checked)
            { width = 2; }
            else if (this.rbWidth3.Checked)
            { width = 3; }
            else if (this.rbWidth4.Checked)
            { width = 4; }
            else if (this.rbWidth5.Checked)
            { width = 5; }

            float[] dashpattern = null;
            if (this.rbStyle1.Checked)
            {
                dashpattern = null;
            }
            else if (this.rbStyle2.Checked)
            { dashpattern = new float[]{8,4}; }
            else if (this.rbStyle3.Checked)
            { dashpattern = new float[] {2,2 }; }
            else if (this.rbStyle4.Checked)
            { dashpattern = new float[] {6,2,2,2 }; }
            else if (this.rbStyle5.Checked)
            { dashpattern = new float[] {6,2,2,2,2,2 }; }

            // The receiver must read elements by position: type name, line colour, selected
            // colour, int width, and float[] pattern or null.
            object[] param = new object[]{plineType.ToString(),color,selectColor,width,dashpattern};
            // When there is no live chart, the selection is dropped but the form still closes.
            if (cgInstance != null && !cgInstance.IsDisposed)
            {
                cgInstance.PaintLineParam = param;
            }

            this.Close();
        }
       /// <summary>
       /// The container is disposed only on an explicit dispose, not from the finalizer path.
       /// </summary>
       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }
       /// <summary>
       /// Each radio set sits in its own panel, so the choices within a set are mutually exclusive.
       /// The first style and first width start checked, and both colour buttons start white. Only
       /// the submit and cancel Click handlers are wired here; the constructor attaches the preview
       /// Paint handlers after this runs.
       /// </summary>
       void InitializeComponent()
       {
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
           this.plColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
           this.label4 = new System.Windows.Forms.Label();
           this.colorSelect = new UserDesign.SMGui.CustomerControls.CustomColorButton();
           this.panel1.SuspendLayout();
           this.panel2.SuspendLayout();
           this.SuspendLayout();
           // 
           // label1
           // 
           this.label1.AutoSize = true;
           this.label1.Location = new System.Drawing.Point(12, 9);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(65, 12);
           this.label1.TabIndex = 0;
           this.label1.Text = "选择线型：";
           // 
           // label2
           // 
           this.label2.AutoSize = true;
           this.label2.Location = new System.Drawing.Point(12, 120);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(65, 12);
           this.label2.TabIndex = 1;
           this.label2.Text = "选择线宽：";
           // 
           // label3
           // 
           this.label3.AutoSize = true;
           this.label3.Location = new System.Drawing.Point(12, 240);
           this.label3.Name = "label3";
           this.label3.Size = new System.Drawing.Size(65, 12);
           this.label3.TabIndex = 2;
           this.label3.Text = "线条颜色：";
           // 
           // rbStyle1
           // 
           this.rbStyle1.AutoSize = true;
           this.rbStyle1.Checked = true;
           this.rbStyle1.Location = new System.Drawing.Point(6, 3);
           this.rbStyle1.Name = "rbStyle1";
           this.rbStyle1.Size = new System.Drawing.Size(47, 16);
           this.rbStyle1.TabIndex = 4;
           this.rbStyle1.TabStop = true;
           this.rbStyle1.Text = "实线";
           this.rbStyle1.UseVisualStyleBackColor = true;
           // 
           // rbStyle2
           // 
           this.rbStyle2.AutoSize = true;
           this.rbStyle2.Location = new System.Drawing.Point(104, 3);
           this.rbStyle2.Name = "rbStyle2";
           this.rbStyle2.Size = new System.Drawing.Size(47, 16);
           this.rbStyle2.TabIndex = 5;
           this.rbStyle2.Text = "虚线";
           this.rbStyle2.UseVisualStyleBackColor = true;
           // 
           // rbStyle3
           // 
           this.rbStyle3.AutoSize = true;
           this.rbStyle3.Location = new System.Drawing.Point(203, 3);
           this.rbStyle3.Name = "rbStyle3";
           this.rbStyle3.Size = new System.Drawing.Size(47, 16);
           this.rbStyle3.TabIndex = 6;
           this.rbStyle3.Text = "点线";
           this.rbStyle3.UseVisualStyleBackColor = true;
           // 
           // rbStyle4
           // 
           this.rbStyle4.AutoSize = true;
           this.rbStyle4.Location = new System.Drawing.Point(295, 3);
           this.rbStyle4.Name = "rbStyle4";
           this.rbStyle4.Size = new System.Drawing.Size(59, 16);
           this.rbStyle4.TabIndex = 7;
           this.rbStyle4.Text = "点划线";
           this.rbStyle4.UseVisualStyleBackColor = true;
           // 
           // rbStyle5
           // 
           this.rbStyle5.AutoSize = true;
           this.rbStyle5.Location = new System.Drawing.Point(377, 3);
           this.rbStyle5.Name = "rbStyle5";
           this.rbStyle5.Size = new System.Drawing.Size(83, 16);
           this.rbStyle5.TabIndex = 8;
           this.rbStyle5.Text = "双点一划线";
           this.rbStyle5.UseVisualStyleBackColor = true;
           // 
           // pnlType1
           // 
           this.pnlType1.Location = new System.Drawing.Point(12, 30);
           this.pnlType1.Name = "pnlType1";
           this.pnlType1.Size = new System.Drawing.Size(71, 51);
           this.pnlType1.TabIndex = 9;
           // 
           // pnlType2
           // 
           this.pnlType2.Location = new System.Drawing.Point(115, 30);
           this.pnlType2.Name = "pnlType2";
           this.pnlType2.Size = new System.Drawing.Size(71, 51);
           this.pnlType2.TabIndex = 10;
           // 
           // pnlType4
           // 
           this.pnlType4.Location = new System.Drawing.Point(312, 30);
           this.pnlType4.Name = "pnlType4";
           this.pnlType4.Size = new System.Drawing.Size(71, 51);
           this.pnlType4.TabIndex = 10;
           // 
           // pnlType3
           // 
           this.pnlType3.Location = new System.Drawing.Point(213, 30);
           this.pnlType3.Name = "pnlType3";
           this.pnlType3.Size = new System.Drawing.Size(71, 51);
           this.pnlType3.TabIndex = 10;
           // 
           // pnlType5
           // 
           this.pnlType5.Location = new System.Drawing.Point(406, 30);
           this.pnlType5.Name = "pnlType5";
           this.pnlType5.Size = new System.Drawing.Size(71, 51);
           this.pnlType5.TabIndex = 10;
           // 
           // pnlWidth5
           // 
           this.pnlWidth5.Location = new System.Drawing.Point(406, 145);
           this.pnlWidth5.Name = "pnlWidth5";
           this.pnlWidth5.Size = new System.Drawing.Size(71, 51);
           this.pnlWidth5.TabIndex = 18;
           // 
           // pnlWidth4
           // 
           this.pnlWidth4.Location = new System.Drawing.Point(312, 145);
           this.pnlWidth4.Name = "pnlWidth4";
           this.pnlWidth4.Size = new System.Drawing.Size(71, 51);
           this.pnlWidth4.TabIndex = 17;
           // 
           // pnlWidth3
           // 
           this.pnlWidth3.Location = new System.Drawing.Point(213, 145);
           this.pnlWidth3.Name = "pnlWidth3";
           this.pnlWidth3.Size = new System.Drawing.Size(71, 51);
           this.pnlWidth3.TabIndex = 20;
           // 
           // pnlWidth2
           // 
           this.pnlWidth2.Location = new System.Drawing.Point(115, 145);
           this.pnlWidth2.Name = "pnlWidth2";
           this.pnlWidth2.Size = new System.Drawing.Size(71, 51);
           this.pnlWidth2.TabIndex = 19;
           // 
           // pnlWidth1
           // 
           this.pnlWidth1.Location = new System.Drawing.Point(12, 145);
           this.pnlWidth1.Name = "pnlWidth1";
           this.pnlWidth1.Size = new System.Drawing.Size(71, 51);
           this.pnlWidth1.TabIndex = 16;
           // 
           // rbWidth5
           // 
           this.rbWidth5.AutoSize = true;
           this.rbWidth5.Location = new System.Drawing.Point(396, 5);
           this.rbWidth5.Name = "rbWidth5";
           this.rbWidth5.Size = new System.Drawing.Size(47, 16);
           this.rbWidth5.TabIndex = 15;
           this.rbWidth5.Text = "极粗";
           this.rbWidth5.UseVisualStyleBackColor = true;
           // 
           // rbWidth4
           // 
           this.rbWidth4.AutoSize = true;
           this.rbWidth4.Location = new System.Drawing.Point(297, 5);
           this.rbWidth4.Name = "rbWidth4";
           this.rbWidth4.Size = new System.Drawing.Size(47, 16);
           this.rbWidth4.TabIndex = 14;
           this.rbWidth4.Text = "较粗";
           this.rbWidth4.UseVisualStyleBackColor = true;
           // 
           // rbWidth3
           // 
           this.rbWidth3.AutoSize = true;
           this.rbWidth3.Location = new System.Drawing.Point(205, 5);
           this.rbWidth3.Name = "rbWidth3";
           this.rbWidth3.Size = new System.Drawing.Size(47, 16);
           this.rbWidth3.TabIndex = 13;
           this.rbWidth3.Text = "一般";
           this.rbWidth3.UseVisualStyleBackColor = true;
           // 
           // rbWidth2
           // 
           this.rbWidth2.AutoSize = true;
           this.rbWidth2.Location = new System.Drawing.Point(106, 5);
           this.rbWidth2.Name = "rbWidth2";
           this.rbWidth2.Size = new System.Drawing.Size(47, 16);
           this.rbWidth2.TabIndex = 12;
           this.rbWidth2.Text = "较细";
           this.rbWidth2.UseVisualStyleBackColor = true;
           // 
           // rbWidth1
           // 
           this.rbWidth1.AutoSize = true;
           this.rbWidth1.Checked = true;
           this.rbWidth1.Location = new System.Drawing.Point(8, 5);
           this.rbWidth1.Name = "rbWidth1";
           this.rbWidth1.Size = new System.Drawing.Size(47, 16);
           this.rbWidth1.TabIndex = 11;
           this.rbWidth1.TabStop = true;
           this.rbWidth1.Text = "极细";
           this.rbWidth1.UseVisualStyleBackColor = true;
           // 
           // btnSubmit
           // 
           this.btnSubmit.Location = new System.Drawing.Point(319, 271);
           this.btnSubmit.Name = "btnSubmit";
           this.btnSubmit.Size = new System.Drawing.Size(75, 23);
           this.btnSubmit.TabIndex = 21;
           this.btnSubmit.Text = "确定";
           this.btnSubmit.UseVisualStyleBackColor = true;
           this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
           // 
           // btnCancel
           // 
           this.btnCancel.Location = new System.Drawing.Point(402, 271);
           this.btnCancel.Name = "btnCancel";
           this.btnCancel.Size = new System.Drawing.Size(75, 23);
           this.btnCancel.TabIndex = 22;
           this.btnCancel.Text = "取消";
           this.btnCancel.UseVisualStyleBackColor = true;
           this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
           // 
           // panel1
           // 
           this.panel1.Controls.Add(this.rbStyle4);
           this.panel1.Controls.Add(this.rbStyle1);
           this.panel1.Controls.Add(this.rbStyle2);
           this.panel1.Controls.Add(this.rbStyle3);
           this.panel1.Controls.Add(this.rbStyle5);
           this.panel1.Location = new System.Drawing.Point(14, 88);
           this.panel1.Name = "panel1";
           this.panel1.Size = new System.Drawing.Size(464, 23);
           this.panel1.TabIndex = 23;
           // 
           // panel2
           // 
           this.panel2.Controls.Add(this.rbWidth1);
           this.panel2.Controls.Add(this.rbWidth2);
           this.panel2.Controls.Add(this.rbWidth3);
           this.panel2.Controls.Add(this.rbWidth4);
           this.panel2.Controls.Add(this.rbWidth5);
           this.panel2.Location = new System.Drawing.Point(15, 203);
           this.panel2.Name = "panel2";
           this.panel2.Size = new System.Drawing.Size(464, 23);
           this.panel2.TabIndex = 24;
           // 
           // plColor
           // 
           this.plColor.CenterColor = System.Drawing.Color.White;
           this.plColor.Location = new System.Drawing.Point(83, 235);
           this.plColor.Name = "plColor";
           this.plColor.Size = new System.Drawing.Size(65, 23);
           this.plColor.TabIndex = 3;
           this.plColor.UseVisualStyleBackColor = true;
           // 
           // label4
           // 
           this.label4.AutoSize = true;
           this.label4.Location = new System.Drawing.Point(172, 240);
           this.label4.Name = "label4";
           this.label4.Size = new System.Drawing.Size(77, 12);
           this.label4.TabIndex = 25;
           this.label4.Text = "选中后颜色：";
           // 
           // colorSelect
           // 
           this.colorSelect.CenterColor = System.Drawing.Color.White;
           this.colorSelect.Location = new System.Drawing.Point(246, 234);
           this.colorSelect.Name = "colorSelect";
           this.colorSelect.Size = new System.Drawing.Size(65, 23);
           this.colorSelect.TabIndex = 26;
           this.colorSelect.UseVisualStyleBackColor = true;
           // 
           // PaintLineForm
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.ClientSize = new System.Drawing.Size(488, 303);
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
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
           this.MaximizeBox = false;
           this.MinimizeBox = false;
           this.Name = "PaintLineForm";
           this.ShowIcon = false;
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
           this.Text = "画线工具样式";
           this.panel1.ResumeLayout(false);
           this.panel1.PerformLayout();
           this.panel2.ResumeLayout(false);
           this.panel2.PerformLayout();
           this.ResumeLayout(false);
           this.PerformLayout();

       }

       private Label label1;
       private Label label2;
       private Label label3;
       private CustomColorButton plColor;
       private RadioButton rbStyle1;
       private RadioButton rbStyle2;
       private RadioButton rbStyle3;
       private RadioButton rbStyle4;
       private RadioButton rbStyle5;
       private Panel pnlType1;
       private Panel pnlType2;
       private Panel pnlType4;
       private Panel pnlType3;
       private Panel pnlType5;
       private Panel pnlWidth5;
       private Panel pnlWidth4;
       private Panel pnlWidth3;
       private Panel pnlWidth2;
       private Panel pnlWidth1;
       private RadioButton rbWidth5;
       private RadioButton rbWidth4;
       private RadioButton rbWidth3;
       private RadioButton rbWidth2;
       private RadioButton rbWidth1;
       private Button btnSubmit;
       private Button btnCancel;
       private Panel panel1;
       private Panel panel2;
       private Label label4;
       private CustomColorButton colorSelect;
    }
}
