using System.Windows.Forms.Design;

namespace ZentaTix.Windows.Framework.Controls.ListView
{
    /// <summary>
    /// Designer of <see cref="ZentaTixListView"/>: the standard control designer.
    /// </summary>
    internal class ListViewDesigner : ControlDesigner
    {
    }
}
