/*
 * Callback type that receives written data as a single string and returns nothing.
 */
namespace LuaFrameWork.LocalLuaVM
{
    public delegate void DZHWriteDataCallBackDelegate(string data);
}
