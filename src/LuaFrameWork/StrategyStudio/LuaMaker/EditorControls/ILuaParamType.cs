/*
 * Declares the contract a Lua parameter type follows to build its value-entry control, and two
 * event delegates for text changes and Lua function execution.
 */
using StrategyStudio.LuaMaker.EditorControls.Internal;

namespace StrategyStudio.LuaMaker.EditorControls
{
    /// <summary>
    /// 一种Lua参数类型(number、string、table、matrix)：生成输入该类型值的控件
    /// </summary>
    public interface ILuaParamType
    {
        ValueControl CreateValueControl(object value);
    }

    public delegate void TextBoxTextChangedEventHandler(object sender, TextChangedEventArgs e);

    public delegate void LuaFunctionExecuteHandler(object sender, LuaFunctionExecuteEventArgs e);
}
