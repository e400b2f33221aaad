/*
 * Order-entry panel with five-level bid and ask quote labels, all built in the constructor.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls.StandardTraderEntry
{
    public partial class ObviTiaTraderEntryPanel : UserControl
    {
        public ObviTiaTraderEntryPanel()
        {
            InitializeComponent();
        }
    }
}
