/*
 * Serializable font choice made of a face name and an integer size, defaulting to null and 0.
 */
using System;

namespace LuaFrameWork.SMGui.CustomerControls.HTMLEditor
{
    [Serializable()]
    public struct DefaultFont
    {
        public string FontName;         //字体名
        public int FontSize;            //字体大小
    }
}
