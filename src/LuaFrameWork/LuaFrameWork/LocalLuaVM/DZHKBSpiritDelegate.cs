/*
 * Callback type taking one untyped data object that receivers must cast themselves.
 */
namespace LuaFrameWork.LocalLuaVM
{
    public delegate void DZHKBSpiritDelegate(object data);
}
