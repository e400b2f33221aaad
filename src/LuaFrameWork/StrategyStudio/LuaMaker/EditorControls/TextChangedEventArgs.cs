/*
 * Carries a parameter change from an editor control: the parameter's name, type and value, plus
 * two flags. Only Value can be reassigned after construction, and the other properties are fixed
 * by the constructor.
 */
namespace StrategyStudio.LuaMaker.EditorControls
{
    using System;
    using System.Windows.Forms;
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string paraName, string paraType, object value, bool isContainTableColName, bool isNumber)
        {
            this.ParaName = paraName;
            this.Value = value;
            this.ParaType = paraType;
            this.IsContainsTableColName = isContainTableColName;
            this.IsNumber = isNumber;
        }

        public object Value { get; set; }
        public string ParaType { get; private set; }

        public string ParaName { get; private set; }
        public bool IsContainsTableColName { get; private set; }
        public bool IsNumber { get; private set; }
    }
}
