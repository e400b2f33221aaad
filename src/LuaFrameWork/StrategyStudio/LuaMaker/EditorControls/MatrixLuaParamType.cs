/*
 * Builds a read-only text box fixed to "matrix(" plus a button. The incoming value is not shown in
 * the text but is kept on ButtonValue.
 */
using System.Windows.Forms;
using StrategyStudio.LuaMaker.EditorControls.Internal;

namespace StrategyStudio.LuaMaker.EditorControls
{
    public sealed class MatrixLuaParamType : ILuaParamType
    {
        public ValueControl CreateValueControl(object value)
        {
            ValueControl result = new ValueControl(new TextBox
            {
                Text = "matrix(",
                ReadOnly = true
            }, new Button());
            // Stored as given, including null.
            result.ButtonValue = value;
            return result;
        }
    }
}
