using System.Windows.Forms;

namespace GlacialComponents.Controls.ListView
{
	/// <summary>
	/// Primary delegate for CollectionChanged events for the ListView, 
	/// Columns, SubItems and Items.
	/// </summary>
	/// <param name="source">The sender</param>
	/// <param name="e">The args</param>
    public delegate void ChangedEventHandler(
        object source, ChangedEventArgs e);
}
