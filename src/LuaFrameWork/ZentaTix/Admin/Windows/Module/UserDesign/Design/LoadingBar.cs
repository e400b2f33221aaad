/*
 * Marquee-style progress control in which a timer moves a fixed run of chunks along the bar and
 * repaints it, wrapping the run back to the left edge. Start and Stop switch the timer on and off,
 * and Reset moves the run back to the left. OnPaint draws the track and then one or two chunk
 * segments with visual-style rendering.
 */
using System;
using System.Drawing; 
using System.Windows.Forms; 
using System.Windows.Forms.VisualStyles;
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary> 
    /// 自定义的环形进度条控件
    /// </summary> 
    public class LoadingBar : Control
    {
        /// <summary> 
        /// 构造函数
        /// </summary> 
        public LoadingBar()
        {
            this.DoubleBuffered = true;
            this.Cursor = Cursors.WaitCursor;
            timerRedraw = new Timer();
            // The timer ticks about twenty times per second, but only after Start is called.
            timerRedraw.Interval = 50;
            timerRedraw.Tick += new EventHandler(timerRedraw_Tick);
            barItemCount = 5;
            barPosition = 0;
        }
        /// <summary> 
        /// 刷新，使进度条连续，但每道之间有间隔
        /// </summary> 
        private void timerRedraw_Tick(object sender, EventArgs e)
        {
            // Each tick moves the run by one chunk width, and the modulo keeps it inside the inner
            // width, which is the client width less 4 pixels on each side; with a width of 100 the
            // position goes 0, 10, ..., 90, 8, 18.
            barPosition += BarItemWidth;
            barPosition %= (this.Width - 8);
            Invalidate();
        }
        /// <summary> 
        /// 开始
        /// </summary> 
        public void Start()
        {
            timerRedraw.Start();
        }
        /// <summary> 
        /// 停止
        /// </summary> 
        public void Stop()
        {
            timerRedraw.Stop();
        }
        /// <summary> 
        /// 重置
        /// </summary> 
        public void Reset()
        {
            barPosition = 0;
        }

        /// <summary> 
        /// 设置每次显示的进度块数量
        /// </summary> 
        public int ShowItemCount
        {
            get { return this.barItemCount; }
            set
            {
                // The setter does not repaint, so a new count shows on the next paint.
                if (this.barItemCount != value)
                {
                    this.barItemCount = value;
                }
            }
        }
        /// <summary> 
        /// 绘画event
        /// </summary> 
        protected override void OnPaint(PaintEventArgs e)
        {
            if (VisualStyleRenderer.IsSupported)
            {
                Rectangle bounds = this.ClientRectangle;
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, bounds);

                int totalWidth = BarItemWidth * barItemCount;

                // Shrinks the rectangle to the inner track, so X starts at 4 and the width is the
                // same Width - 8 used in the tick.
                bounds.Inflate(-4, -3);

                bounds.X += barPosition;
                // Clips the first segment at the right end; with width 100, position 60 and five
                // chunks, 50 pixels are wanted, 32 are drawn here and the other 18 wrap to the
                // left.
                bounds.Width = Math.Min((this.Width - 8 - barPosition), totalWidth);
                DrawHorizontalChunks(e.Graphics, bounds, false);
                if (bounds.Width < totalWidth)
                {
                    bounds.X = 4;
                    bounds.Width = totalWidth - bounds.Width;
                    DrawHorizontalChunks(e.Graphics, bounds, true);
                }
            }
            else
            {
                // When visual styles are not available, painting throws with the localized
                // Exception text.
                throw new Exception(StrategyStudio.UserDesign.Language.Strings.Exception);
            }

            base.OnPaint(e);
        }
        /// <summary> 
        /// 绘制各个进度块
        /// </summary> 
        private void DrawHorizontalChunks(Graphics g, Rectangle bounds, bool start)
        {

            if (start)
            {
                Rectangle trailingBounds = bounds;
                // In the wrapped segment, the part left over after whole chunks is drawn first at
                // the left edge, 2 pixels narrower; for 18 pixels that is 6 pixels at X 4,
                // followed by one full chunk at X 12.
                trailingBounds.Width = trailingBounds.Width % BarItemWidth;
                if (trailingBounds.Width > 2)
                {
                    trailingBounds.Width -= 2;
                    ProgressBarRenderer.DrawHorizontalChunks(g, trailingBounds);
                }
                if (bounds.Width >= BarItemWidth)
                {
                    bounds.X += bounds.Width % BarItemWidth;
                    bounds.Width = (bounds.Width / BarItemWidth) * BarItemWidth;
                    ProgressBarRenderer.DrawHorizontalChunks(g, bounds);
                }
            }
            else
            {
                ProgressBarRenderer.DrawHorizontalChunks(g, bounds);
            }
        }

        public const int BarItemWidth = 10;  //每一个进度块的大小

        private System.Windows.Forms.Timer timerRedraw;  //用来实现动画效果而不断刷新的定时器
        int barItemCount;                                //进度块的个数
        int barPosition;                                 //进度块的位置
    }

}
