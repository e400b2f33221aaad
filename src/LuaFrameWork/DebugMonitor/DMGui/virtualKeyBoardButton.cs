using System.Drawing;
using System.Windows.Forms;

namespace DebugMonitor.DMGui
{
    /// <summary>
    /// One key of the on-screen keyboard: what it shows, shifted or not, and what it sends (its
    /// button's Tag).
    /// </summary>
    public class KeyData
    {
        private readonly string lowerStr;
        private readonly string upperStr;
        private readonly string keyValue;

        public KeyData(string lowerStr, string upperStr, string keyValue)
        {
            this.lowerStr = lowerStr;
            this.upperStr = upperStr;
            this.keyValue = keyValue;
        }

        public string LowerStr
        {
            get { return lowerStr; }
        }

        public string UpperStr
        {
            get { return upperStr; }
        }

        /// <summary>
        /// What the key sends when not shifted.
        /// </summary>
        public string KeyValue
        {
            get { return keyValue; }
        }
    }

    /// <summary>
    /// A key button of the on-screen keyboard, BorderWidth by BorderHeight pixels. Shift turns
    /// it to its upper form, which it then shows and sends.
    /// </summary>
    public class virtualKeyBoardButton : UserControl
    {
        public Button button1;
        private KeyData keyData;
        private bool shifted;

        public virtualKeyBoardButton()
        {
            this.button1 = new Button();
            this.button1.Dock = DockStyle.Fill;
            this.button1.Margin = new Padding(0);
            this.button1.TabStop = false;
            this.Controls.Add(this.button1);
            this.Margin = new Padding(0);
            this.Size = new Size(25, 25);
        }

        public int BorderWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        public int BorderHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        public KeyData KyeData
        {
            get { return keyData; }
            set
            {
                keyData = value;
                shifted = false;
                button1.Tag = value == null ? string.Empty : value.KeyValue;
            }
        }

        /// <summary>
        /// Switches between the lower and upper form of the key.
        /// </summary>
        public void ChangeTextByShift()
        {
            if (keyData == null)
            {
                return;
            }
            shifted = !shifted;
            button1.Text = shifted ? keyData.UpperStr : keyData.LowerStr;
            button1.Tag = shifted ? keyData.UpperStr : keyData.KeyValue;
        }
    }
}
