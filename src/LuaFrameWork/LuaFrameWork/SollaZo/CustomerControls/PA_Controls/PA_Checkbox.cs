/*
 * Draws an extra border around the checkbox glyph after the standard painting. WndProc catches the
 * paint message and lets the base control paint. PaitBorder then takes a device context for the
 * window and wraps it in a Graphics. It strokes a rectangle sized from the visual-style glyph and
 * frees both again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace LuaFrameWork.SollaZo.CustomerControls.PA_Controls
{
    public class PA_Checkbox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// Message number of WM_PAINT, the only message that gets the extra border step.
        /// </summary>
        const int WM_PAINT = 15;
        IntPtr hDC;
        Graphics gdc;
        System.ComponentModel.IContainer components;

        [DllImport("user32")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public PA_Checkbox()
        {
        }

        /// <summary>
        /// Adding the control to the designer container lets the container dispose it; only this
        /// constructor creates components.
        /// </summary>
        public PA_Checkbox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PAINT)
            {
                base.WndProc(ref m);
                PaitBorder();
            }
            base.WndProc(ref m);
        }
        private void PaitBorder()
        {
            // The device context and Graphics are made for each paint and released after it.
            if (hDC == IntPtr.Zero)
                hDC = GetDC(this.Handle);
            if (gdc == null)
                gdc = Graphics.FromHdc(hDC);

            using (GraphicsPath path = GetCheckBoxRectangle())
            {
                using (Pen pen = new Pen(Color.FromArgb(89, 45, 0)))
                {
                    gdc.DrawPath(pen,path);
                }
            }
            gdc.Dispose();
            gdc = null;
            ReleaseDC(this.Handle, hDC);
            hDC = IntPtr.Zero;
        }

        /// <summary>
        /// Sizes the outline from the unchecked glyph minus one, because the outline's right and
        /// bottom edges fall one pixel past the rectangle's width and height. A 13x13 glyph gives a
        /// 12x12 rectangle covering pixels 0 to 12 across and 1 to 13 down. gdc must already be
        /// set, which PaitBorder does before calling this.
        /// </summary>
        private GraphicsPath GetCheckBoxRectangle()
        {
            Rectangle rect = new Rectangle(
                0, 1,
                CheckBoxRenderer.GetGlyphSize(
                    gdc,
                    CheckBoxState.UncheckedNormal).Width - 1,
                    CheckBoxRenderer.GetGlyphSize(
                    gdc,
                    CheckBoxState.UncheckedNormal).Height - 1);

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rect);
            path.CloseFigure();
            return path;
            
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the parameterless constructor is used, so the null check
            // is needed before disposing it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
