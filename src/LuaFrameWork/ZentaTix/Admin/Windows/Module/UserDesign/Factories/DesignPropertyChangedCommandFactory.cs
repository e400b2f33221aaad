/*
 * Builds a DesignPropertyChangedCommand from a PropertyGrid value-changed event, recording the old
 * value, new value, property name and target object. The array overload expects exactly three
 * items, with the grid at index 0 and the event args at index 1. Any other input, and the
 * parameterless overload, return null.
 */
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Factories
{
    public class DesignPropertyChangedCommandFactory : IBaseCommandFactory
    {
        public IBaseCommand Create()
        {
            return null;
        }


        public IBaseCommand Create(object[] parameters)
        {
            if (parameters.Length == 3 && parameters[1] is PropertyValueChangedEventArgs)
            {
                PropertyValueChangedEventArgs e = parameters[1] as PropertyValueChangedEventArgs;
                DesignPropertyChangedCommand cmd = new DesignPropertyChangedCommand();
                cmd.OldValue = e.OldValue;
                cmd.NewValue = e.ChangedItem.Value;
                cmd.PropertyName = e.ChangedItem.PropertyDescriptor.Name;
                
                // When the changed item's parent has no value, the target falls back to the
                // SelectedObject of the PropertyGrid at index 0.
                if (e.ChangedItem.Parent.Value != null)
                {
                    cmd.TargetObjects.Add(e.ChangedItem.Parent.Value);
                }
                else
                {
                    cmd.TargetObjects.Add((parameters[0] as PropertyGrid).SelectedObject);
                }

                return cmd;
            }

            return null;
        }
    }
}
