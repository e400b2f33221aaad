/*
 * MSHTML host double-click options as int constants: default, show properties, show code.
 */
namespace LuaFrameWork.SMGui.CustomerControls.HTMLEditor
{
    internal struct DOCHOSTUIDBLCLICK
    {
        public const int DEFAULT = 0x0;
        public const int SHOWPROPERTIES = 0x1;
        public const int SHOWCODE = 0x2;
    }
}
