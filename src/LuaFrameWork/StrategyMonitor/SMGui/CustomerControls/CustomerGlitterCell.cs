using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// A live table cell that flashes when its value changes: the flashes left (FlashCount, -1
    /// when not flashing), whether the value went up (1) or down (-1), whether the flash style is
    /// on for the next paint, and, for a row the table disables, the style to restore.
    /// </summary>
    public class CustomerGlitterCell : DataGridViewTextBoxCell
    {
        private volatile int flashCount = -1;
        private int upDownType;
        private bool fontGlitterFlag;
        private bool enabled = true;
        private DataGridViewCellStyle enableCellStyle;

        public int FlashCount
        {
            get { return flashCount; }
            set { flashCount = value; }
        }

        public int UpDownType
        {
            get { return upDownType; }
            set { upDownType = value; }
        }

        public bool FontGlitterFlag
        {
            get { return fontGlitterFlag; }
            set { fontGlitterFlag = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public DataGridViewCellStyle EnableCellStyle
        {
            get { return enableCellStyle; }
            set { enableCellStyle = value; }
        }
    }
}
