/*
 * Declares the delegate signatures that Lua-facing code uses for logging, error reporting, named
 * timers, event registration and publishing, strategy data and info queries, and UI messaging. It
 * also declares a Cdecl delegate matching Lua 5.1's C function signature and an enum of Lua type
 * codes. Delegates whose parameters are LuaTable or LuaValue carry Lua data directly.
 */
using System.Runtime.InteropServices;

namespace LuaCLI
{
    public delegate void LuaCSWriteAplLogCallBack(string logString); 
    public delegate void ErrorCallBack(int errorCode , string errorMsg);

    // 统一事件相关CallBack
    public delegate void LuaCSRegisterTimerByNameCallBack(string name,string interval, string functions); 
    public delegate void LuaCSStopTimerByNameCallBack(string name); 

    // 事件驱动
    public delegate void LuaCSControlSSCallBack(string operationType, string portfolioID , string strategyID , string versionID ); 
    public delegate int LuaCSRegistOutEventCallBack(string portfolioID , string strategyID , string versionID , string eventID , string condition , string cbFuncName); 
    public delegate string LuaCSDealInEventCallBack(string portfolioID , string strategyID , string versionID , string eventID , LuaTable fields ); 
    public delegate void LuaCSSetEventHandlerCallBack(string subject, string handler); 
    public delegate void LuaCSPublishEventCallBack(string subject, string eventName); 

    // 数据接口
    public delegate string LuaCSGetStrategyConfigDataPathCallBack(); 


    // 系统服务
    public delegate LuaTable LuaCSGetStrategyInfoCallBack(); 

    //ui相关事件回调
    public delegate void LuaCSSendToUICallBack(string eventID ,LuaValue data);
    /// <summary>
    /// Marshals the bool return as a single byte, not the default four-byte Win32 BOOL, when the
    /// delegate is called through a native function pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool LuaCSSendToUIWithCondCallBack(string eventID, string condition, LuaTable obj);

    //脚本定时器回调
    public unsafe delegate int OnLua_CFunction();
    public delegate void LuaCSSendToUIScriptCallBack(string eventID, object obj);
    public delegate string LuaCSGetStrategyGUID();
    public delegate void LuaCSSwapMemoryCallBack();
    public delegate string LuaCSQuerySMDataCallBack( string tableName, string condition );

    //lua5.1
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int lua_CFunctionDelegate(lua_State* L);
    /// <summary>
    /// The numbers follow Lua 5.1's type tags, with -1 as the code for a missing stack slot; code 2
    /// is not listed.
    /// </summary>
    public enum LuaValueType
    {
        TTABLE = 5,
        TSTRING = 4,
        TNUMBER = 3,
        TBOOLEAN = 1,
        TNIL = 0,
        TNONE = -1,
        // Other names the callers use for the same types
        NUMBER = TNUMBER,
        STRING = TSTRING,
        TABLE = TTABLE,
        Number = TNUMBER,
        String = TSTRING,
        Table = TTABLE,
        Boolean = TBOOLEAN
    };
}
