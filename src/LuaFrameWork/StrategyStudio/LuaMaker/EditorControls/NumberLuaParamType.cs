/*
 * Builds a text box that shows the value's ToString() and filters keystrokes through
 * ValueControl.IsInputNumber. No button is attached.
 */
using System.Windows.Forms;
using StrategyStudio.LuaMaker.EditorControls.Internal;

namespace StrategyStudio.LuaMaker.EditorControls
{
    public sealed class NumberLuaParamType : ILuaParamType
    {
        public ValueControl CreateValueControl(object value)
        {
            TextBox textBox = new TextBox();
            if (value != null)
            {
                textBox.Text = value.ToString();
            }
            // Each call subscribes this same instance's handler to a fresh text box.
            textBox.KeyPress += new KeyPressEventHandler(this.tb_KeyPress);
            return new ValueControl(textBox, null);
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValueControl.IsInputNumber(((TextBox)sender).Text, e.KeyChar))
            {
                // Setting Handled drops the rejected character before it reaches the text box.
                e.Handled = true;
            }
        }
    }
}
