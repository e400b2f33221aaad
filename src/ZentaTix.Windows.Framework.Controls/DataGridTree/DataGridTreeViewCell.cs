using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// Cell of a <see cref="DataGridTreeViewColumn"/>: a text cell.
    /// </summary>
    public class DataGridTreeViewCell : DataGridViewTextBoxCell
    {
    }
}
