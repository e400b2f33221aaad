/*
 * Holds the look of a horizontal date axis: the date format and spacing, a pen for the scale line,
 * brushes and fonts for the labels and the highlighted tip, and its visibility, height and bottom
 * margin. It does no drawing; other code reads these values through the properties. Its pens and
 * brushes are released only in the finalizer.
 */
using System.Drawing;

namespace DonetStock
{
    public class HorizontalScale
    {
        private string calenderFormat = "yyyy-MM-dd";
        private float calenderInterval = 20;
        private Pen scalePen = new Pen(Color.Red);
        private bool visible = true;
        /// <summary>
        /// Alpha 100 of 255 gives the tip background a partly transparent red.
        /// </summary>
        private Brush tip_Brush = new SolidBrush(Color.FromArgb(100, Color.Red));
        private Pen tipFont_Pen = new Pen(Color.White);
        private Brush tipFont_Brush = new SolidBrush(Color.White);
        private Font tipFont = new Font("New Times Roman", 10, FontStyle.Bold);
        private Brush font_Brush = new SolidBrush(Color.White);
        private Font font = new Font("New Times Roman", 9);
        /// <summary>
        /// Height starts at 25; BottomMargin and SimpleDateFormat start at 0 and false.
        /// </summary>
        private int height = 25;
        private int bottomMargin;
        private bool simpleDateFormat;

        public HorizontalScale() { }

        /// <summary>
        /// Disposes whichever pens and brushes are stored at that moment, including ones handed in
        /// through the setters, so an object passed to a setter belongs to this scale from then on.
        /// </summary>
        ~HorizontalScale()
        {
            if (this.tip_Brush != null)
                this.tip_Brush.Dispose();
            if (this.tipFont_Brush != null)
                this.tipFont_Brush.Dispose();
            if (this.tipFont_Pen != null)
                this.tipFont_Pen.Dispose();
            if (font_Brush != null)
                this.font_Brush.Dispose();
            if (this.scalePen != null)
                this.scalePen.Dispose();
        }

        public string CalenderFormat
        {
            get { return calenderFormat; }
            set { calenderFormat = value; }
        }

        public float CalenderInterval
        {
            get { return calenderInterval; }
            set { calenderInterval = value; }
        }

        /// <summary>
        /// Each setter stores the given object as is; the object it replaces is not disposed here.
        /// </summary>
        public Pen ScalePen
        {
            get { return scalePen; }
            set { scalePen = value; }
        }

        public Brush Tip_Brush
        {
            get { return tip_Brush; }
            set { tip_Brush = value; }
        }

        public Pen TipFont_Pen
        {
            get { return tipFont_Pen; }
            set { tipFont_Pen = value; }
        }

        public Brush TipFont_Brush
        {
            get { return tipFont_Brush; }
            set { tipFont_Brush = value; }
        }

        public Font TipFont
        {
            get { return tipFont; }
            set { tipFont = value; }
        }

        public Brush Font_Brush
        {
            get { return font_Brush; }
            set { font_Brush = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }

        public bool SimpleDateFormat
        {
            get { return simpleDateFormat; }
            set { simpleDateFormat = value; }
        }
    }
}
