/*
 * Builds a push button from a ControlEventButton description, applying its text, size, position,
 * visibility, enabled state, image and font. When an image is given, the button takes the image's
 * size, drops its text and, on every paint, clips its Region to the image's non-background pixels,
 * giving it the image's shape. The mouse and focus overrides record hover and press state and
 * force a repaint. DrawGradient can paint a gradient octagon with centered text on a Graphics it
 * is given.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using UserDesign.SMGui.Common;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Drawing.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// The constructor needs a non-null description, because initButton reads its members straight
    /// away.
    /// </summary>
    public class CustomerButton:Button
    {
        /// <summary>
        /// 是否按下
        /// </summary>
        private bool isPressing = false;
        /// <summary>
        /// 鼠标是否放置在按钮上
        /// </summary>
        protected bool isHover = false;
        private System.ComponentModel.IContainer components;
        public CustomerButton(ControlEventButton buttonEvnt)
        {
            InitializeComponent();
            this.BackColor = System.Drawing.Color.Transparent;
            // UserPaint with double buffering sends all drawing through OnPaint and the Paint
            // handler without flicker.
            this.SetStyle(ControlStyles.UserPaint |
                                ControlStyles.ResizeRedraw |
                                ControlStyles.AllPaintingInWmPaint |
                                ControlStyles.OptimizedDoubleBuffer, true);
            this.AccessibleRole = AccessibleRole.PushButton;
            initButton(buttonEvnt);
        }
        /// <summary>
        /// Returns a Point built from the given coordinates as they are.
        /// </summary>
        private Point getSuitableLocation(int x, int y)
        {
            Rectangle rect = System.Windows.Forms.Screen.GetBounds(this);
            int nScreenWidth = rect.Width;
            int nScreenHeight = System.Windows.Forms.Screen.GetBounds(this).Height;
            return new Point(x, y);
        }
        /// <summary>
        /// Returns a Size built from the given width and height as they are.
        /// </summary>
        private Size getSuitableSize(int x, int y)
        {
            Rectangle rect = System.Windows.Forms.Screen.GetBounds(this);
            int nScreenWidth = rect.Width;
            int nScreenHeight = System.Windows.Forms.Screen.GetBounds(this).Height;
            return new Size(x, y);
        }

        /// <summary>
        /// Order matters here: the image size overrides any size set from Position, and the font
        /// fitting runs last, so the control it receives already carries its final text, size and
        /// font.
        /// </summary>
        private void initButton(ControlEventButton buttonEvnt)
        {
            this.Text = buttonEvnt.DisplayName;
            if (buttonEvnt.Position != null)
            {
                if (buttonEvnt.Position.Size != null)
                {
                    // AutoSize is switched off first, otherwise the explicit Size could be
                    // replaced by one sized to the text.
                    this.AutoSize = false;
                    this.Size = getSuitableSize(buttonEvnt.Position.Size.W, buttonEvnt.Position.Size.H);
                }
                if (buttonEvnt.Position.Upleft != null)
                    this.Location = getSuitableLocation(buttonEvnt.Position.Upleft.X, buttonEvnt.Position.Upleft.Y);
            }
            

            this.Visible = buttonEvnt.Visible;
            this.Enabled = buttonEvnt.CtrlEnable;
            if (buttonEvnt.ShapeImage != null)
            {
                this.Image = buttonEvnt.ShapeImage;
                this.Size = this.Image.Size;
                this.Text = "";               //去掉文字
                // Each paint rebuilds the Region from the image's current pixels, so a later
                // change of Image also reshapes the button; the cast requires the image to be a
                // Bitmap.
                this.Paint += delegate(object send, PaintEventArgs ex)
                    {
                        this.Cursor = Cursors.Hand;
                        Bitmap img = (Bitmap)this.Image;
                        GraphicsPath path = CalculateControlGraphicsPath(img);
                        this.Region = new Region(path);
                    };
            }
            if (buttonEvnt.Font != null)
            {
                // Italic and Bold are combined as flags, so both can apply together on top of
                // Regular.
                FontStyle style = FontStyle.Regular;
                if (buttonEvnt.Font.Italic)
                    style |= FontStyle.Italic;
                if (buttonEvnt.Font.Bold)
                    style |= FontStyle.Bold;
                this.Font = new Font(buttonEvnt.Font.Type, buttonEvnt.Font.Size, style);
                if (buttonEvnt.Font.Color != null)
                    this.ForeColor = buttonEvnt.Font.Color;
            }
            this.Font = StringHandler.GetSuitableFont(this.Font, this,2);
        }

        /// <summary>
        /// Each mouse and focus override updates state and calls Invalidate so the button repaints
        /// in its new state.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            isPressing = true;
            this.Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            isPressing = false;
            base.OnMouseUp(mevent);
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isHover = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isHover = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Treats the colour of pixel (0,0) as background and, row by row, adds a 1-pixel-high
        /// rectangle for each run of non-background pixels. Example: a row B X X B X X, where B is
        /// the background colour, gives rectangles (1,i,2,1) and (4,i,2,1). After a run, j jumps to
        /// k, the first background pixel or the width, and the loop's increment steps past it.
        /// </summary>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            Color color = bitmap.GetPixel(0, 0);
            int runStart = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                runStart = 0;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    if (bitmap.GetPixel(j, i) != color)
                    {
                        runStart = j;
                        int k = runStart;
                        for (; k < bitmap.Width; k++)
                        {
                            if (bitmap.GetPixel(k, i) == color)
                            {
                                break;
                            }
                        }
                        graphicsPath.AddRectangle(new Rectangle(runStart, i, (k - runStart), 1));
                        j = k;
                    }
                }
            }
            return graphicsPath;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// The surface is cleared to the system control colour before the base class draws the
        /// button.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            pevent.Graphics.Clear(SystemColors.Control);
            base.OnPaint(pevent);
        }
        /// <summary>
        /// Fills an octagon whose corners are cut by Width/50 pixels, for example 2 for a
        /// 100-pixel-wide button and 0 for any width under 50, which leaves a plain rectangle. It
        /// then outlines the octagon in borderColor and draws Text centered. The vertices use the
        /// bounds shrunk by 1 pixel on each side, placed at the origin.
        /// </summary>
        protected void DrawGradient(
            Graphics g,
            Color foreColor,
            Color borderColor,
            Color beginColor,
            Color endColor,
            float angle)
        {
            Rectangle rect = this.Bounds;
            rect.Inflate(-1, -1);

            using (
                Brush b =
                                        new LinearGradientBrush(this.ClientRectangle, beginColor, endColor, angle))
            {
                int diameter = this.Width / 50;
                Point[] vertices = new Point[] {
                                                       new Point(diameter,0),
                                                       new Point(rect.Width - diameter,0),
                                                       new Point(rect.Width , diameter),
                                                       new Point(rect.Width , rect.Height - diameter),
                                                       new Point(rect.Width- diameter , rect.Height),
                                                       new Point(diameter,rect.Height),
                                                       new Point(0 , rect.Height - diameter),
                                                       new Point(0 , diameter)
                                               };

                g.FillPolygon(b, vertices, FillMode.Winding);
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawPolygon(pen, vertices);
                }
            }
            // DisplayFormatControl shows Unicode format characters as glyphs instead of hiding
            // them.
            using (
                StringFormat sf =
                    new StringFormat())
            {
                sf.FormatFlags = StringFormatFlags.DisplayFormatControl;
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;

                using (
                    Brush b = new SolidBrush(foreColor))
                {
                    g.DrawString(this.Text, this.Font, b, (RectangleF)this.ClientRectangle, sf);
                }
            }

        } // DrawGradient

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
            this.SuspendLayout();
            this.Text = "CustomerButton";
            this.ResumeLayout(false);
        }
    }
}
