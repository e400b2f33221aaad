/*
 * Draws a flat border, a filled button area and a triangular arrow over the standard combo box
 * after each paint message, using its own colors or, when unset, system and control colors. It can
 * also suppress the right-click menu and clear the edit-text highlight after a selection changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 自绘边框和下拉箭头颜色的下拉框；可以关闭文本框的选中底色和右键菜单
    /// </summary>
    public class SComboBox : ComboBox
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_CONTEXTMENU = 0x007B;

        public Color ArrowColor { get; set; }

        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }

        /// <summary>
        /// 不显示编辑框中选中文字的底色
        /// </summary>
        public bool ForbiddenEditSelBg { get; set; }

        /// <summary>
        /// 不显示右键菜单
        /// </summary>
        public bool ForbiddenContentMenu { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // DropDownList has no editable text, so there is nothing to clear. BeginInvoke needs a
            // created handle.
            if (ForbiddenEditSelBg && DropDownStyle != ComboBoxStyle.DropDownList && IsHandleCreated)
            {
                // Posted rather than run at once, so the clear happens after the current message
                // handling has finished.
                BeginInvoke((MethodInvoker)delegate { SelectionLength = 0; });
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Returning before base.WndProc swallows the message, so no context menu appears.
            if (m.Msg == WM_CONTEXTMENU && ForbiddenContentMenu) return;
            // The base paints first and the custom drawing goes on top; drawing before this call
            // would be painted over.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = CreateGraphics())
                {
                    Rectangle r = ClientRectangle;
                    using (Pen border = new Pen(BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor))
                        g.DrawRectangle(border, 0, 0, r.Width - 1, r.Height - 1);
                    int w = SystemInformation.VerticalScrollBarWidth;
                    // A 120x21 client with a scroll bar width of 17 gives a 17x19 button at x=102,
                    // y=1, inside the border.
                    Rectangle button = new Rectangle(r.Right - w - 1, 1, w, r.Height - 2);
                    using (Brush back = new SolidBrush(BaseColor.IsEmpty ? BackColor : BaseColor))
                        g.FillRectangle(back, button);
                    // For that button the center is (110,10), and the arrow is the triangle
                    // (106,8), (114,8), (110,12).
                    Point c = new Point(button.Left + button.Width / 2, button.Top + button.Height / 2);
                    using (Brush arrow = new SolidBrush(ArrowColor.IsEmpty ? ForeColor : ArrowColor))
                        g.FillPolygon(arrow, new Point[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
                }
            }
        }
    }
}
