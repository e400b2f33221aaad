using StrategyMonitor.Server;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// What a tree node of a data tree holds: its field, value, level (-1 before one is given)
    /// and the message row it shows, which the order dialogs and trader panels are filled from.
    /// </summary>
    public class NodeInfo
    {
        private string field = string.Empty;
        private string value = string.Empty;
        private int level = -1;
        private SSMessageContainer msg = new SSMessageContainer();

        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public SSMessageContainer Msg
        {
            get { return msg; }
            set { msg = value; }
        }
    }
}
