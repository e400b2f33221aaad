using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Events;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
	/// <summary>
	/// The base collection editor.
	/// </summary>
	public class BaseCollectionEditor : UITypeEditor
	{
		#region events

		/// <summary>
		/// Fires when the collection has been changed
		/// </summary>
		public event CollectionChangedEventHandler CollectionChanged;

		#endregion

		#region overrides
		/// <summary>
		/// Returns the editor value style
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal makes the property grid show an ellipsis button, so EditValue, which
			// subclasses supply, opens a dialog rather than a drop-down.
			return UITypeEditorEditStyle.Modal;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Called when the collections instance has changed
		/// </summary>
		/// <param name="instance">Collection instance</param>
		/// <param name="command">Command that was executed</param>
		protected virtual void OnCollectionChanged(object instance, IBaseCommand command)
		{
			// With no subscriber the event is null and invoking it would throw, so the args are
			// built only when someone listens.
			if(CollectionChanged != null)
			{
				CollectionChangedEventArgs args = new CollectionChangedEventArgs(instance, command);
				CollectionChanged(this, args);
			}
		}

		#endregion
	}
}
