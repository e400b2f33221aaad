/*
 * Holds one custom title entry: the related series field, a data field, display text, a color with
 * a matching SolidBrush, and a Digit value that defaults to 2.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DonetStock
{
    public class UserDefinedTitle
    {
        private string targetSeriesField=string.Empty;

        public string TargetSeriesField
        {
            get { return targetSeriesField; }
            set { targetSeriesField = value; }
        }
        private string field= string.Empty;

        public string Field
        {
            get { return field; }
            set { field = value; }
        }
        private string displayTitle=string.Empty;

        public string DisplayTitle
        {
            get { return displayTitle; }
            set { displayTitle = value; }
        }
        private Color fieldColor=Color.White;

        public Color FieldColor
        {
            get { return fieldColor; }
            set 
            { 
                // Changing the color disposes the current brush, including one assigned through
                // FieldBrush, and creates a new SolidBrush.
                fieldColor = value;
                if (fieldBrush != null)
                    fieldBrush.Dispose();
                fieldBrush = new SolidBrush(value);
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this white brush is disposed and
        /// replaced when the constructor sets FieldColor.
        /// </summary>
        private Brush fieldBrush = new SolidBrush(Color.White);

        public Brush FieldBrush
        {
            get { return fieldBrush; }
            set { fieldBrush = value; }
        }

        private int digit = 2;

        public int Digit
        {
            get { return digit; }
            set { digit = value; }
        }

        public UserDefinedTitle(string relateSeriesField, string field, string displayTitle, Color fieldColor)
        {
            this.targetSeriesField = relateSeriesField;
            this.field = field;
            this.displayTitle = displayTitle;
            this.FieldColor = fieldColor;
        }
        /// <summary>
        /// The class is not IDisposable, so the brush is released only by this finalizer, when the
        /// object is garbage-collected.
        /// </summary>
        ~UserDefinedTitle()
        {
            if (fieldBrush != null)
                fieldBrush.Dispose();
        }
    }
}
