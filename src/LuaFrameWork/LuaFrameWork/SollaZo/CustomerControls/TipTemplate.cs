/*
 * Builds a tooltip-style panel from a TipInfo by stacking labels top to bottom. The constructor
 * runs the designer layout, then Init calls InitData, which clears those designer labels and
 * rebuilds the controls from tipInfo.Fields. NewItem lays out each field as a title, a thin
 * separator and a row of name and value labels per item. The shared currentheight cursor places
 * each label and then advances, so Init sizes the control to the final cursor plus 5.
 */
namespace LuaFrameWork.SollaZo.CustomerControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LuaFrameWork.SMGui.Common;

    public class TipTemplate : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Y position in pixels where the next label goes; each placement reads it and then
        /// advances it.
        /// </summary>
        private int currentheight;
        private Label lblName;
        private Label lblSplit;
        private Label lblTitle;
        private Label lblValue;
        private TipInfo tipInfo;

        public TipTemplate(TipInfo tipInfo)
        {
            this.currentheight = 2;
            this.InitializeComponent();
            this.tipInfo = tipInfo;
            this.Init();
        }

        /// <summary>
        /// Name labels fill the left half of the width minus 4, so for Width 150 a name label is 71
        /// wide at x 2.
        /// </summary>
        public Label NewName(TipFieldItem item)
        {
            return new Label { Font = new Font("SimSun", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86), Location = new Point(2, 0x1d), Name = "lblName", Size = new Size((this.Width / 2) - 4, 14), TabIndex = 2, Text = item.Name };
        }

        public Label NewSplit(TipField tf)
        {
            return new Label { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, BorderStyle = BorderStyle.Fixed3D, Location = new Point(2, 0x16), Name = "lblSplit", Size = new Size(this.Width - 4, 3), TabIndex = 1 };
        }

        public Label NewTitle(TipField tf)
        {
            return new Label { Font = new Font("SimSun", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86), Location = new Point(2, 2), Name = "lblTitle", Size = new Size(this.Width, 0x10), TabIndex = 0, Text = tf.Title };
        }

        public Label NewValue(TipFieldItem item)
        {
            // Starts the value column 20 pixels past the midpoint (x 95 for Width 150); AutoSize
            // lets the label grow with its text.
            return new Label { AutoSize = true, Location = new Point((this.Width / 2) + 20, 0x1d), Name = "lblValue", Size = new Size((this.Width / 2) - 4, 12), TabIndex = 3, Text = item.Value, TextAlign = ContentAlignment.BottomRight };
        }

        public void NewItem(TipField tf)
        {
            Label control = this.NewTitle(tf);
            // The factory's default Y is replaced by the running cursor, and the next step
            // advances past the title plus a 3-pixel gap.
            control.Location = new Point(control.Location.X, this.currentheight);
            this.currentheight += control.Height + 3;
            base.Controls.Add(control);
            Label label2 = this.NewSplit(tf);
            label2.Location = new Point(label2.Location.X, this.currentheight);
            label2.Height = 2;
            label2.BackColor = Color.Blue;
            this.currentheight += label2.Height + 2;
            base.Controls.Add(label2);
            foreach (TipFieldItem item in tf.Items)
            {
                Label label3 = this.NewName(item);
                label3.Location = new Point(label3.Location.X, this.currentheight);
                base.Controls.Add(label3);
                Label label4 = this.NewValue(item);
                label4.Location = new Point(label4.Location.X, this.currentheight);
                base.Controls.Add(label4);
                // The name and value labels share one row, so the cursor advances once by the name
                // height (14) plus 2, giving 16 per item.
                this.currentheight += label3.Height + 2;
            }
        }

        public void InitData()
        {
            // Clearing removes the designer labels and any earlier rows, so the rebuild can run
            // more than once.
            base.Controls.Clear();
            this.currentheight = 2;
            int fieldIndex = 0;
            foreach (TipField field in this.tipInfo.Fields)
            {
                this.NewItem(field);
                // Compares the pre-increment index with the last index, so a red separator goes
                // only between fields, never after the last one.
                if (fieldIndex++ != (this.tipInfo.Fields.Count - 1))
                {
                    Label label = this.NewSplit(field);
                    label.Location = new Point(label.Location.X, this.currentheight);
                    this.currentheight += label.Height + 4;
                    label.BackColor = Color.Red;
                    base.Controls.Add(label);
                }
            }
        }

        private void Init()
        {
            this.InitData();
            this.BackColor = this.tipInfo.BackColor;
            // Example: one field with two items advances the cursor 2→21→25→41→57, so Height is
            // 62; with no fields it is 7.
            this.Height = this.currentheight + 5;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSplit = new Label();
            this.lblTitle = new Label();
            this.lblName = new Label();
            this.lblValue = new Label();
            base.SuspendLayout();
            this.lblSplit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblSplit.BorderStyle = BorderStyle.Fixed3D;
            this.lblSplit.Location = new Point(2, 0x16);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new Size(0x92, 3);
            this.lblSplit.TabIndex = 1;
            this.lblTitle.Font = new Font("SimSun", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblTitle.Location = new Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x8e, 0x10);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            this.lblName.Font = new Font("SimSun", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblName.Location = new Point(4, 0x1d);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(0x40, 14);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            this.lblValue.Location = new Point(0x4a, 0x1d);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(0x4c, 14);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Value";
            this.lblValue.TextAlign = ContentAlignment.TopRight;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Red;
            base.Controls.Add(this.lblValue);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.lblSplit);
            base.Controls.Add(this.lblTitle);
            base.Name = "ItemTemplate";
            base.ResumeLayout(false);
        }

        public TipInfo TipInfo
        {
            get
            {
                return this.tipInfo;
            }
            // Swaps only the reference; the labels and Height change only when InitData or Init
            // runs again.
            set
            {
                this.tipInfo = value;
            }
        }
    }
}
