/*
 * Carries one list-view change notice: the kind of change, fixed at construction, and the column,
 * item and subitem involved, which handlers may reassign. The constructor checks none of them, so
 * any may be null.
 */
using System;

namespace GlacialComponents.Controls.ListView
{
	public class ChangedEventArgs : System.EventArgs
	{
		private GLColumn m_Column;
		private GLItem m_Item;
		private GLSubItem m_SubItem;
		private ChangedTypes m_ctType;
	
		public ChangedEventArgs(ChangedTypes ctType, GLColumn column, GLItem item, GLSubItem subItem)
		{
			this.m_Column = column;
			this.m_Item = item;
			this.m_SubItem = subItem;
			this.m_ctType = ctType;
		}

		public GLColumn Column 
		{
			get 
			{
				return this.m_Column;
			}
			set
			{
				this.m_Column = value;
			}
		}

		public GLItem Item
		{
			get 
			{
				return this.m_Item;
			}
			set
			{
				this.m_Item = value;
			}
		}

		public GLSubItem SubItem
		{
			get
			{
				return this.m_SubItem;
			}
			set
			{
				this.m_SubItem = value;
			}
		}

		/// <summary>
		/// Read-only, unlike the other three.
		/// </summary>
		public ChangedTypes ChangedType
		{
			get
			{
				return this.m_ctType;
			}
		}
	}
}
