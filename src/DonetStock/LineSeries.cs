/*
 * Holds the display name and drawing resources of a plotted line series. Setting LineColor builds
 * a matching pen, a solid brush and a translucent brush in one step, and the finalizer disposes
 * those resources.
 */
using System.Drawing;

namespace DonetStock
{
    public class LineSeries : BaseSeries
    {
        private string displayName = string.Empty;

        private Pen linePen;
        private Brush lineBrush;
        private Color lineColor;

        private Brush transParentLineBrush;
        private int startPos;

        public LineSeries()
        {

        }

        ~LineSeries()
        {
            if (this.linePen != null)
                this.linePen.Dispose();
            if (this.lineBrush != null)
                lineBrush.Dispose();
            if (this.transParentLineBrush != null)
                transParentLineBrush.Dispose();
            if (this.linePen != null)
                linePen.Dispose();
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        /// <summary>
        /// This setter stores the pen without disposing the previous one and leaves LineColor
        /// unchanged.
        /// </summary>
        public Pen LinePen
        {
            get { return this.linePen; }
            set { this.linePen = value; }
        }

        public Brush LineBrush
        {
            get { return this.lineBrush; }
            set { this.lineBrush = value; }
        }
        
        /// <summary>
        /// Each set disposes the previous pen and both brushes and creates new ones, so references
        /// to the old objects must not be used afterwards. The translucent brush is the same color
        /// at alpha 100 of 255.
        /// </summary>
        public Color LineColor
        {
            get { return this.lineColor; }
            set 
            {
                this.lineColor = value;
                if (this.linePen != null)
                    this.linePen.Dispose();
                this.linePen = new Pen(value);
                if (this.lineBrush != null)
                    this.lineBrush.Dispose();
                this.lineBrush = new SolidBrush(value);
                if (this.transParentLineBrush != null)
                    this.transParentLineBrush.Dispose();
                this.transParentLineBrush = new SolidBrush(Color.FromArgb(100, value));
            }
        }

        public Brush TransParentLineBrush
        {
            get { return this.transParentLineBrush; }
            set { this.transParentLineBrush = value; }
        }

        internal int StartPos
        {
            get { return this.startPos; }
            set { this.startPos = value; }
        }

    }
}
