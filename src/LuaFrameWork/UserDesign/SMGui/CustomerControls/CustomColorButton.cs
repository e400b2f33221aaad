/*
 * A Button that paints a swatch of CenterColor with a black border, a small down arrow and an
 * etched separator on its right, and opens a ColorPaletteDialog just below itself when clicked.
 * Mouse enter, leave and up each call Invalidate so the custom Paint handler redraws the button.
 * The constructor wires those handlers, while the Click handler is attached in
 * InitializeComponent.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace UserDesign.SMGui.CustomerControls
{
    public class CustomColorButton : System.Windows.Forms.Button
    {
        private Color centerColor;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 获取或设置中间色。
        /// </summary>
        public Color CenterColor
        {
            get
            {
                return centerColor;
            }
            set
            {
                centerColor = value;
            }
        }
        public CustomColorButton()
        {
            InitializeComponent();
            this.MouseEnter += new EventHandler(CustomColorButton_MouseEnter);
            this.MouseLeave += new EventHandler(CustomColorButton_MouseLeave);
            this.MouseUp += new MouseEventHandler(CustomColorButton_MouseUp);
            this.Paint += new PaintEventHandler(CustomColorButton_Paint);
        }
        private void CustomColorButton_MouseEnter(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void CustomColorButton_MouseLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void CustomColorButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.Invalidate();
        }
        private void CustomColorButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rt = this.ClientRectangle;
            byte space = 4;
            byte arrowWidth = 15;
            // The swatch is inset 4 pixels and stops 15 pixels short of the right edge so the
            // arrow fits. For a 100x24 client area it is (4, 4, 80, 15). The extra -1 is there
            // because DrawRectangle draws one pixel wider and taller than the given size, which
            // keeps the border inside.
            Rectangle rt2 = new Rectangle(rt.Left + space, rt.Top + space, rt.Width - space - arrowWidth - 1, rt.Height - space * 2 - 1);
            SolidBrush brush = new System.Drawing.SolidBrush(centerColor);
            g.FillRectangle(brush, rt2);
            Pen pen = new Pen(Color.Black);
            g.DrawRectangle(pen, rt2);
            //Draw Arrow
            Point Point1 = new Point(rt.Width - 9, rt.Height / 2 - 1);
            Point Point2 = new Point(rt.Width - 5, rt.Height / 2 - 1);
            g.DrawLine(pen, Point1, Point2);
            Point1 = new Point(rt.Width - 8, rt.Height / 2);
            Point2 = new Point(rt.Width - 6, rt.Height / 2);
            g.DrawLine(pen, Point1, Point2);
            // The three strokes form rows of five, three and one pixels, all centred on x = Width
            // - 7, which makes a downward arrowhead.
            Point1 = new Point(rt.Width - 7, rt.Height / 2);
            Point2 = new Point(rt.Width - 7, rt.Height / 2 + 1);
            g.DrawLine(pen, Point1, Point2);

            // A dark line at Width - 12 beside a light line at Width - 11 makes a sunken divider
            // between the swatch and the arrow.
            Pen pen2 = new Pen(SystemColors.ControlDark);
            Point1 = new Point(rt.Width - 12, 4);
            Point2 = new Point(rt.Width - 12, rt.Height - 5);
            g.DrawLine(pen2, Point1, Point2);

            Pen pen3 = new Pen(SystemColors.ControlLightLight);
            Point1 = new Point(rt.Width - 11, 4);
            Point2 = new Point(rt.Width - 11, rt.Height - 5);
            g.DrawLine(pen3, Point1, Point2);
            //Dispose
            brush.Dispose();
            // The brush and pens are created on every paint and disposed before the handler
            // returns.
            pen.Dispose();
            pen2.Dispose();
            pen3.Dispose();
        }
        private void CustomColorButton_Click(object sender, EventArgs e)
        {
            CustomColorButton customColorButton = (CustomColorButton)sender;
            // Left and Top are relative to Parent, so this is the button's bottom-left corner in
            // parent coordinates. For example, Left 10, Top 20 and Height 24 give (10, 44), which
            // is then converted to screen coordinates to place the dialog under the button.
            Point point = new Point(customColorButton.Left, customColorButton.Top + customColorButton.Height);
            point = this.Parent.PointToScreen(point);
            ColorPaletteDialog dlg = new ColorPaletteDialog();
            dlg.showDlg(this.Parent, point.X, point.Y);
            // Only an OK result replaces centerColor, so cancelling keeps the previous color.
            if (dlg.DialogResult == DialogResult.OK)
            {
                centerColor = dlg.Color;
            }
            customColorButton.CenterColor = centerColor;
            this.Invalidate();
            dlg.Dispose();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomColorButton
            // 

            this.Click += new System.EventHandler(this.CustomColorButton_Click);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The components container is disposed only when disposing is true and it exists. The
        /// finally block ensures the base Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
