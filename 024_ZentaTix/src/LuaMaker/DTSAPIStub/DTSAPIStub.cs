using LuaInterface;

namespace LuaMaker.DTSAPIStub
{
    /// <summary>
    /// Local stand-in of the DTS platform for a script under test: requests are answered by
    /// calling the script's own callback functions in its Lua state.
    /// </summary>
    public class DTSAPIStub
    {
        private readonly Lua lua;

        public DTSAPIStub(Lua lua)
        {
            this.lua = lua;
        }

        /// <summary>
        /// Calls the script function of that name; a function the script does not define is
        /// skipped and gives null.
        /// </summary>
        public object[] Execute(string functionName, params object[] arguments)
        {
            LuaFunction function = lua.GetFunction(functionName);
            return function == null ? null : function.Call(arguments);
        }
    }
}
