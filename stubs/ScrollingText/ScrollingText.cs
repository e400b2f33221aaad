using System.Drawing;
using System.Windows.Forms;

namespace ScrollingTextControl
{
    /// <summary>
    /// Stand-in for the ScrollingText control the bar was built with (not served): a status label whose text scrolls from right to left over a background brush; the control
    /// bar shows the quote and order states in it.
    /// </summary>
    public class ScrollingText : Control
    {
        private readonly Timer m_timer = new Timer();
        private string m_scrollText = "";
        private Brush m_backgroundBrush;
        private float m_offset;

        public ScrollingText()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            m_timer.Interval = 100;
            m_timer.Tick += (sender, e) => { m_offset -= 2; Invalidate(); };
            m_timer.Start();
        }

        /// <summary>
        /// The scrolling text; setting it starts the text again at the right edge.
        /// </summary>
        public string ScrollText
        {
            get { return m_scrollText; }
            set { m_scrollText = value ?? ""; m_offset = Width; Invalidate(); }
        }

        /// <summary>
        /// Paints the background; null paints BackColor.
        /// </summary>
        public Brush BackgroundBrush
        {
            get { return m_backgroundBrush; }
            set { m_backgroundBrush = value; Invalidate(); }
        }

        /// <summary>
        /// Setting a plain colour replaces the brush, as the bar sets one or the other, also when it is the colour already set.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { m_backgroundBrush = null; base.BackColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_backgroundBrush != null)
            {
                e.Graphics.FillRectangle(m_backgroundBrush, ClientRectangle);
            }
            else
            {
                e.Graphics.Clear(BackColor);
            }
            SizeF size = e.Graphics.MeasureString(m_scrollText, Font);
            if (m_offset + size.Width < 0)
            {
                m_offset = Width;
            }
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(m_scrollText, Font, brush, m_offset, (Height - size.Height) / 2);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
