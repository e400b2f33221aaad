/*
 * Repaints a custom control after an undo or redo when the command changed one of four
 * collection-valued properties, so the design surface shows the restored collection. Whoever
 * builds the command sets Instance and PropertyName. With a null instance, a non-custom control or
 * any other property name, only the base undo or redo runs.
 */
using StrategyStudio.UserDesign.Language;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    public class CollectionCompositeCommand:BaseCompositeCommand
    {
        private object instance;
        private string propertyName;

        public object Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }
        public string PropertyName
        {
            get
            {
                return propertyName;
            }
            set
            {
                propertyName = value;
            }
        }

        public override void Undo()
        {
            // The base call runs first so that Invalidate repaints a control whose collection has
            // already been restored.
            base.Undo();
            if (instance != null)
            {
                if (instance is global::UserDesign.SMGui.Common.ICustomControl)
                {
                    // The name check is an exact, case-sensitive match against the four property
                    // names, and Redo repeats it unchanged.
                    if (propertyName == "HeadNameList" || propertyName == "TabPages" || propertyName == "LayGroup"
                        || propertyName == "FieldList")
                    {
                        (instance as global::UserDesign.SMGui.Common.ICustomControl).Invalidate();
                    }
                }
            }
        }
        public override void Redo()
        {
            base.Redo();
            if (instance != null)
            {
                if (instance is global::UserDesign.SMGui.Common.ICustomControl)
                {
                    if (propertyName == "HeadNameList" || propertyName == "TabPages" || propertyName == "LayGroup"
                        || propertyName == "FieldList")
                    {
                        (instance as global::UserDesign.SMGui.Common.ICustomControl).Invalidate();
                    }
                }
            }
        }
    }
}
