/*
 * Carries the item and column indexes of a click as read-only values, stored as given with no
 * range check.
 */
using System;

namespace GlacialComponents.Controls.ListView
{
	public class ClickEventArgs : System.EventArgs
	{
		private int m_nItemIndex;
		private int m_nColumnIndex;

		public ClickEventArgs( int itemindex, int columnindex )
		{
			this.m_nItemIndex = itemindex;
			this.m_nColumnIndex = columnindex;
		}

		public int ItemIndex 
		{
			get 
			{
				return this.m_nItemIndex;
			}
		}

		public int ColumnIndex
		{
			get
			{
				return this.m_nColumnIndex;
			}
		}
	}
}
