using System.Windows.Forms;

namespace RaltaVo.Common
{
    /// <summary>
    /// A button in a status strip (the web windows' reconnect button); clicking the button clicks
    /// the item.
    /// </summary>
    public class ButtonToolStripItem : ToolStripControlHost
    {
        public ButtonToolStripItem()
            : base(new Button())
        {
        }

        public Button LoadingButton
        {
            get { return (Button)Control; }
        }
    }
}
