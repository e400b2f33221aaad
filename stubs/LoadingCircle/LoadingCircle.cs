// Stand-in for the LoadingCircle busy indicator, which is not served here. Written from its callers
// in 006, 018 (LoadingCircleToolStripMenuItem) and 024 (FrmConfig, FrmPingCommand): only the
// members they use. While Active, a timer turns a ring of spokes drawn in fading shades of Color.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class LoadingCircle : Control
    {
        /// <summary>Each preset sets the spoke count, thickness and radii its callers pair it with.</summary>
        public enum StylePresets
        {
            MacOSX,
            Firefox,
            IE7
        }

        private readonly Timer m_Timer = new Timer();
        private int m_Progress;
        private int m_NumberSpoke = 12;
        private StylePresets m_StylePreset;
        private Color m_Color = Color.DarkGray;

        public LoadingCircle()
        {
            InnerCircleRadius = 5;
            OuterCircleRadius = 11;
            SpokeThickness = 2;
            m_Timer.Interval = 100;
            m_Timer.Tick += delegate
            {
                m_Progress = (m_Progress + 1) % Math.Max(1, m_NumberSpoke);
                Invalidate();
            };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool Active
        {
            get { return m_Timer.Enabled; }
            set
            {
                m_Timer.Enabled = value;
                Invalidate();
            }
        }

        public Color Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting a radius or the thickness here only stores the value and repaints nothing. The
        /// LoadingCircle control's own setters invalidate the control, so a change shows at once
        /// there.
        /// </summary>
        public int InnerCircleRadius { get; set; }

        public int OuterCircleRadius { get; set; }

        public int SpokeThickness { get; set; }

        public int NumberSpoke
        {
            get { return m_NumberSpoke; }
            set
            {
                m_NumberSpoke = Math.Max(1, value);
                m_Progress = 0;
                Invalidate();
            }
        }

        /// <summary>Milliseconds between two steps of the turn.</summary>
        public int RotationSpeed
        {
            get { return m_Timer.Interval; }
            set { m_Timer.Interval = Math.Max(1, value); }
        }

        public StylePresets StylePreset
        {
            get { return m_StylePreset; }
            set
            {
                m_StylePreset = value;
                switch (value)
                {
                    case StylePresets.MacOSX:
                        SetPreset(12, 2, 5, 11);
                        break;
                    case StylePresets.Firefox:
                        SetPreset(9, 4, 6, 7);
                        break;
                    case StylePresets.IE7:
                        SetPreset(24, 4, 6, 9);
                        break;
                }
            }
        }

        private void SetPreset(int spokes, int thickness, int inner, int outer)
        {
            NumberSpoke = spokes;
            SpokeThickness = thickness;
            InnerCircleRadius = inner;
            OuterCircleRadius = outer;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int side = (OuterCircleRadius + SpokeThickness) * 2 + 1;
            return new Size(side, side);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            PointF center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < m_NumberSpoke; i++)
            {
                // The spoke at the current step is the darkest; the ones behind it fade out.
                int age = (m_Progress - i + m_NumberSpoke) % m_NumberSpoke;
                int alpha = Active ? 255 - age * 200 / m_NumberSpoke : 60;
                double angle = 2 * Math.PI * i / m_NumberSpoke;
                PointF inner = new PointF(center.X + (float)(InnerCircleRadius * Math.Cos(angle)), center.Y + (float)(InnerCircleRadius * Math.Sin(angle)));
                PointF outer = new PointF(center.X + (float)(OuterCircleRadius * Math.Cos(angle)), center.Y + (float)(OuterCircleRadius * Math.Sin(angle)));
                using (Pen pen = new Pen(Color.FromArgb(alpha, m_Color), SpokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, inner, outer);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace StrategyStudio.CustomControls
{
    /// <summary>The same circle as 024's designers name it, with its preset under _StylePreset.</summary>
    public class LoadingCircle : StrategyMonitor.SMGui.CustomerControls.LoadingCircle
    {
        public StylePresets _StylePreset
        {
            get { return StylePreset; }
            set { StylePreset = value; }
        }
    }
}
