/*
 * Like the matrix type, this builds a read-only text box fixed to "table(" and a button, and keeps
 * the raw value on ButtonValue rather than in the text.
 */
using System.Windows.Forms;
using StrategyStudio.LuaMaker.EditorControls.Internal;

namespace StrategyStudio.LuaMaker.EditorControls
{
    public sealed class TableLuaParamType : ILuaParamType
    {
        public ValueControl CreateValueControl(object value)
        {
            ValueControl valueControl = new ValueControl(new TextBox
            {
                ReadOnly = true,
                Text = "table("
            }, new Button());
            valueControl.ButtonValue = value;
            return valueControl;
        }
    }
}
