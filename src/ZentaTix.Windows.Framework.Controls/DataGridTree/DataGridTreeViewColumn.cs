/*
 * Defines a grid column that makes each new cell from a DataGridTreeViewCell template.
 */
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
	public class DataGridTreeViewColumn : DataGridViewColumn
	{
		public DataGridTreeViewColumn() : base()
		{
			this.CellTemplate = new DataGridTreeViewCell();
		}
	}
}
