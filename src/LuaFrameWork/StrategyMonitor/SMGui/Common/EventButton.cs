/*
 * Plain data holder for a side button: display name, Position and visibility. A new instance
 * starts hidden, with name and position null until a caller sets them.
 */
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 基金右边button的信息类
    /// </summary>
    public class EventButton
    {
        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        private Position position;
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        private bool visible = false;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
    }
}
