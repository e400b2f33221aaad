/*
 * Carries a hover notice: its type, the item and column indexes and the list region, all fixed at
 * construction and exposed read-only. Values are stored as given, with no range check and no check
 * that the indexes agree with the region.
 */
using System;

namespace GlacialComponents.Controls.ListView
{
	public class HoverEventArgs : System.EventArgs
	{
		private int m_nItemIndex;
		private int m_nColumnIndex;
		private GLListRegion m_Region;
		private HoverTypes m_HoverType;

		public HoverEventArgs(HoverTypes hovertype, int itemindex, int columnindex, GLListRegion region)
		{
			this.m_Region = region;
			this.m_nItemIndex = itemindex;
			this.m_nColumnIndex = columnindex;
			this.m_HoverType = hovertype;
		}

		public HoverTypes HoverType
		{
			get
			{
				return this.m_HoverType;
			}
		}

		public GLListRegion Region
		{
			get
			{
				return this.m_Region;
			}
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
