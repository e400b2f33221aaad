/*
 * Turns a property-grid value-change event into a PropertyChangedCommand holding the property
 * name, old value, new value and the object that owns the property.
 */
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Factories
{
    /// <summary>Makes the undo step of a property-grid edit: Create(propertyGrid, PropertyValueChangedEventArgs).</summary>
    public class PropertyChangedCommandFactory : IBaseCommandFactory
    {
        public IBaseCommand Create()
        {
            // Returns null because there is no event to record without parameters.
            return null;
        }

        public IBaseCommand Create(params object[] parameters)
        {
            // Expects the grid first and the event args second; anything shorter or of another
            // type gives no command.
            if (parameters.Length < 2 || !(parameters[1] is PropertyValueChangedEventArgs))
            {
                return null;
            }
            PropertyValueChangedEventArgs e = (PropertyValueChangedEventArgs)parameters[1];
            PropertyChangedCommand cmd = new PropertyChangedCommand();
            cmd.PropertyName = e.ChangedItem.PropertyDescriptor.Name;
            cmd.OldValue = e.OldValue;
            cmd.NewValue = e.ChangedItem.Value;
            // For a nested property, the parent grid item's value owns it; otherwise the grid's
            // selected object does.
            cmd.TargetObject = e.ChangedItem.Parent != null && e.ChangedItem.Parent.Value != null
                ? e.ChangedItem.Parent.Value
                : (parameters[0] as PropertyGrid).SelectedObject;
            return cmd;
        }
    }
}
