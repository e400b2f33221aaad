using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;


namespace StrategyMonitor.SMGui.CustomerControls
{
    // This class allows you to manage a LoadingCircle control
    // As a ToolStrip Item
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class LoadingCircleToolStripMenuItem : ToolStripControlHost
    {
        public LoadingCircleToolStripMenuItem()
            : base(new LoadingCircle())
        { }

        /// <summary>
        /// Content serialization lets the designer save the hosted circle's properties along with
        /// the item.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LoadingCircle LoadingCircleControl
        {
            get { return Control as LoadingCircle; }
        }

        /// <summary>
        /// The size is taken from the hosted circle, so the toolbar gives it the space it asks for.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return LoadingCircleControl.GetPreferredSize(constrainingSize);
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            // Call the base so the base events are connected.
            base.OnSubscribeControlEvents(control);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(control);
        }
    }
}
