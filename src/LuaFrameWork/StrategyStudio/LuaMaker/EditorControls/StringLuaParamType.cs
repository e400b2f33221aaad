/*
 * Builds a plain editable text box holding the value's text, with null shown as empty and no
 * button attached.
 */
using System.Windows.Forms;
using StrategyStudio.LuaMaker.EditorControls.Internal;

namespace StrategyStudio.LuaMaker.EditorControls
{
    public sealed class StringLuaParamType : ILuaParamType
    {
        public ValueControl CreateValueControl(object value)
        {
            return new ValueControl(new TextBox
            {
                Text = (value ?? string.Empty).ToString()
            }, null);
        }
    }
}
