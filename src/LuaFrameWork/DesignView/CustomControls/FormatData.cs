/*
 * Turns an event field's numeric type code into the word shown as a type hint on the Lua structure
 * tree.
 */
namespace DesignView.CustomControls
{
    /// <summary>
    /// 把数据定义里的代码写成给人看的文字（Lua 结构树上事件字段的类型提示）。
    /// </summary>
    public class FormatData
    {
        /// <summary>EventFieldDef 的字段类型代码 → Int、Number、String、Meta；其他代码原样写出。</summary>
        public string FormatEventDefFieldType(int fieldType)
        {
            switch (fieldType)
            {
                // Each case compares against a constant of EventFieldDef, so the mapping follows
                // whatever values that class defines.
                case global::LuaMaker.AntlrParser.EventFieldDef._Int: return "Int";
                case global::LuaMaker.AntlrParser.EventFieldDef._Number: return "Number";
                case global::LuaMaker.AntlrParser.EventFieldDef._String: return "String";
                case global::LuaMaker.AntlrParser.EventFieldDef._Meta: return "Meta";
                default: return fieldType.ToString();
            }
        }
    }
}
