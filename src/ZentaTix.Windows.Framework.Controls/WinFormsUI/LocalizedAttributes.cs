/*
 * Attributes whose description and category texts are resource keys, resolved to display text
 * through ResourceHelper.GetString.
 */
using System;
using System.ComponentModel;
using DockPanelInternals;

namespace ZentaTix.Windows.Framework.Controls.WinFormsUI
{
	/// <summary>
	/// Used to localize properties descriptions and categories.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// The key is looked up only on the first read of Description. The result, or an empty
		/// string when the lookup gives null, is cached in DescriptionValue.
		/// </summary>
		private bool m_initialized = false;
		
		public LocalizedDescriptionAttribute(string key) : base(key) { }
		
		public override string Description
		{
			get
			{
				if(!m_initialized)
				{
					string key = base.Description;
					DescriptionValue = ResourceHelper.GetString(key);
					if(DescriptionValue == null)
						DescriptionValue = String.Empty;
					m_initialized = true;
				}

				return DescriptionValue;
			}
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key) {}
		/// <summary>
		/// CategoryAttribute calls this with the key given to the constructor; a null result leaves
		/// the key itself as the category.
		/// </summary>
		protected override string GetLocalizedString(string key)
		{
			return ResourceHelper.GetString(key);
		}
	}
}
