/*
 * Work item queued toward the Lua VM: an in-event with one value, or a function call with
 * parameters.
 */
namespace LuaFrameWork
{
    using LuaInterface;
    public class ToLuaVMData
    {
        public string eventID;
        public object objData;
        public CommandType commandType;
        public object[] objData4Param;
    }
}
