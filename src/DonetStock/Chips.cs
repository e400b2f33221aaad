/*
 * Chips keeps a set of drawing settings (field names, a title, a digit count, and the pens and
 * brushes) together with two kinds of data. The first kind is the left and right value maps, keyed
 * by double, which Clear empties along with MaxValue. The second kind is the left and right
 * per-row maps, keyed by integer Y position, which are filled through SaveChipsLeftX and
 * SaveChipsRightX, read through GetChipsLeftX and GetChipsRightX, and emptied by ClearX. Each pen
 * and brush created by the field initializers has a matching owns flag, and the finalizer disposes
 * only the ones still owned.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace DonetStock
{
    /// <summary>
    /// Holds price-distribution data for plotting: value maps for the left and right fields plus
    /// pixel-row lookups keyed by Y position.
    /// </summary>
    public class Chips
    {
        private string leftField = string.Empty;
        public string LeftField
        {
            get { return leftField; }
            set { leftField = value;}
        }

        private string rightField = string.Empty;
        public string RightField
        {
            get {return rightField;}
            set {rightField = value;}
        }

        private Pen yScalePen = new Pen(Color.Red);
        /// <summary>
        /// This starts true because the initializer above created the pen, and only the YScalePen
        /// setter sets it to false.
        /// </summary>
        private bool ownsYScalePen = true;
        public Pen YScalePen
        {
            get {return yScalePen;}
            // The flag is cleared on every assignment, so a pen passed in here is never disposed
            // by this instance and stays the caller's to release.
            set { ownsYScalePen = false; yScalePen = value;}
        }

        private Pen leftPen = new Pen(Color.Lime);
        private bool ownsLeftPen = true;
        public Pen LeftPen
        {
            get { return leftPen; }
            set { ownsLeftPen = false; leftPen = value; }
        }

        private Pen rightPen = new Pen(Color.Orange);
        private bool ownsRightPen = true;
        public Pen RightPen
        {
            get {return rightPen;}
            set {ownsRightPen = false; rightPen = value;}
        }

        private Brush leftField_Brush = new SolidBrush(Color.Red);
        /// <summary>
        /// The brush setters follow the same rule as the pen setters: assigning one hands disposal
        /// back to the caller.
        /// </summary>
        private bool ownsLeftField_Brush = true;
        public Brush LeftField_Brush
        {
            get {return leftField_Brush;}
            set {ownsLeftField_Brush = false; leftField_Brush = value;}
        }

        private Brush rightField_Brush = new SolidBrush(Color.Orange);
        private bool ownsRightField_Brush = true;
        public Brush RightField_Brush
        {
            get {return rightField_Brush;}
            set {ownsRightField_Brush = false; rightField_Brush = value;}
        }

        private int digit = 2;
        public int Digit
        {
            get {return digit;}
            set {digit = value;}
        }

        private string title = string.Empty;
        public string Title
        {
            get {return title;}
            set {title = value;}
        }

        /// <summary>
        /// Clear acts on whatever dictionary this field refers to at the time, so a map assigned
        /// through the setter is emptied in place, and other holders of that same map will see it
        /// empty.
        /// </summary>
        private Dictionary<double, double> leftValueDt = new Dictionary<double, double>();
        public Dictionary<double, double> LeftValueDt
        {
            get {return leftValueDt;}
            set {leftValueDt = value;}
        }

        private Dictionary<double, double> rightValueDt = new Dictionary<double, double>();
        public Dictionary<double, double> RightValueDt
        {
            get { return rightValueDt; }
            set { rightValueDt = value; }
        }

        /// <summary>
        /// Resets MaxValue and the value maps; the pixel-row maps are cleared separately by ClearX.
        /// </summary>
        public void Clear()
        {
            // Clear leaves CurrentYValue and all the drawing settings unchanged.
            maxValue = 0;
            leftValueDt.Clear();
            rightValueDt.Clear();
        }
        private double maxValue;
        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        /// <summary>
        /// A value pair recorded for one pixel row, with the row it belongs to.
        /// </summary>
        public struct ChipsXY
        {
            /// <summary>
            /// Because ChipsXY is a struct, the dictionaries hold copies of it, so to change a
            /// stored row you save a new value for that row rather than editing one you have read.
            /// </summary>
            public ChipsXY(double x, double y, int yP)
            {
                xValue = x;
                yValue = y;
                yPos = yP;
            }

            private double xValue;
            public double XValue
            {
                get { return xValue; }
                set { xValue = value; }
            }

            int yPos;
            public int YPos
            {
                get { return yPos; }
                set { yPos = value; }
            }

            private double yValue;
            public double YValue
            {
                get { return yValue; }
                set { yValue = value; }
            }
        }

        /// <summary>
        /// The key is the pixel row, and the same number is repeated in the YPos of the stored
        /// entry.
        /// </summary>
        private Dictionary<int, ChipsXY> dtLeftX = new Dictionary<int, ChipsXY>();
        public Dictionary<int, ChipsXY> DtLeftX
        {
            get { return dtLeftX; }
            set { dtLeftX = value; }
        }

        private Dictionary<int, ChipsXY> dtRightX = new Dictionary<int, ChipsXY>();
        public Dictionary<int, ChipsXY> DtRightX
        {
            get { return dtRightX; }
            set { dtRightX = value; }
        }

        public void ClearX()
        {
            dtLeftX.Clear();
            dtRightX.Clear();
        }

        /// <summary>
        /// Saving to the same Y position again replaces the previous entry rather than adding a
        /// duplicate.
        /// </summary>
        public void SaveChipsLeftX(int yPos, double x, double y)
        {
            // For example, SaveChipsLeftX(40, 1.5, 10.2) followed by GetChipsLeftX(40) returns
            // 1.5; the stored YValue of 10.2 can be read only through DtLeftX.
            dtLeftX[yPos] = new ChipsXY(x, y, yPos);
        }

        public void SaveChipsRightX(int yPos, double x, double y)
        {
            // This works the same way as the left side but writes to its own dictionary, so left
            // and right entries for the same row never overwrite each other.
            dtRightX[yPos] = new ChipsXY(x, y, yPos);
        }

        /// <summary>
        /// Rows with nothing saved return 0, so an empty row cannot be told apart from a stored
        /// zero.
        /// </summary>
        public double GetChipsLeftX(int y)
        {
            double xValue = 0;
            // The key check guards the indexer below, which would throw KeyNotFoundException for a
            // row that was never saved.
            if (dtLeftX.ContainsKey(y))
                xValue = dtLeftX[y].XValue;
            return xValue;
        }

        public double GetChipsRightX(int y)
        {
            double xValue = 0;
            // This uses the same guard and the same 0 default as the left lookup.
            if (dtRightX.ContainsKey(y))
                xValue = dtRightX[y].XValue;
            return xValue;
        }

        /// <summary>
        /// Finalizer releases the GDI pens and brushes created by this instance; ones assigned
        /// through the setters are left to their owners.
        /// </summary>
        ~Chips()
        {
            // These releases run only when the garbage collector finalizes the instance, so the
            // GDI handles stay held until then.
            if (ownsYScalePen && yScalePen != null)
            {
                yScalePen.Dispose();
            }
            if (ownsLeftPen && leftPen != null)
            {
                leftPen.Dispose();
            }
            if (ownsRightPen && rightPen != null)
            {
                rightPen.Dispose();
            }
            if (ownsLeftField_Brush && leftField_Brush != null)
            {
                leftField_Brush.Dispose();
            }
            if (ownsRightField_Brush && rightField_Brush != null)
            {
                rightField_Brush.Dispose();
            }
        }


        private double currentYValue;
        public double CurrentYValue
        {
            get { return currentYValue; }
            set { currentYValue = value; }
        }
    }
}
