/*
 * Declares the Lua 5.1 C API with P/Invoke from the native lua51 library, along with the lua.h
 * constants passed to those calls and the opaque lua_State type used only as a pointer. Every
 * import uses Cdecl, the Lua API's calling convention. lua_tolstring is wrapped so callers can
 * pass 0 as a null length pointer, and strlen measures the NUL-terminated text it returns.
 */
using System;
using System.Runtime.InteropServices;

namespace LuaCLI
{
    /// <summary>
    ///  lua_State，Lua 5.1 的虚拟机状态，只以指针使用
    /// </summary>
    public struct lua_State
    {
    }

    /// <summary>
    ///  Lua 5.1 lua.h 中的常量
    /// </summary>
    public static class LuaConst
    {
        /// <summary>
        /// Passed as nresults to lua_pcall to keep every result the chunk returns.
        /// </summary>
        public const int LUA_MULTRET = -1;
        /// <summary>
        /// The pseudo-index of the globals table in Lua 5.1, used with lua_getfield and
        /// lua_setfield for globals.
        /// </summary>
        public const int LUA_GLOBALSINDEX = -10002;

        /// <summary>
        /// Status codes returned by luaL_loadstring and lua_pcall; success is 0.
        /// </summary>
        public const int LUA_YIELD = 1;
        public const int LUA_ERRRUN = 2;
        public const int LUA_ERRSYNTAX = 3;
        public const int LUA_ERRMEM = 4;
        public const int LUA_ERRERR = 5;

        /// <summary>
        /// Type tags returned by lua_type.
        /// </summary>
        public const int LUA_TNONE = -1;
        public const int LUA_TNIL = 0;
        public const int LUA_TBOOLEAN = 1;
        public const int LUA_TNUMBER = 3;
        public const int LUA_TSTRING = 4;
        public const int LUA_TTABLE = 5;
    }

    /// <summary>
    ///  Lua 5.1 C API（lua51）。Mono 下由 LuaCLI.dll.config 的 dllmap 指向 liblua5.1.so.0
    /// </summary>
    public static unsafe class NativeLua
    {
        /// <summary>
        /// The library name is resolved by the runtime's native loader on each platform.
        /// </summary>
        private const string LuaDll = "lua51";

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern lua_State* luaL_newstate();

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_openlibs(lua_State* L);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_close(lua_State* L);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_loadstring(lua_State* L, sbyte* s);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_pcall(lua_State* L, int nargs, int nresults, int errfunc);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettop(lua_State* L);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_settop(lua_State* L, int idx);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_getfield(lua_State* L, int idx, sbyte* k);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_setfield(lua_State* L, int idx, sbyte* k);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnumber(lua_State* L, double n);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushstring(lua_State* L, sbyte* s);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnil(lua_State* L);

        /// <summary>
        /// Any nonzero b pushes true.
        /// </summary>
        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushboolean(lua_State* L, int b);

        /// <summary>
        /// The delegate is marshalled to a native function pointer; it must stay referenced for as
        /// long as Lua can call it.
        /// </summary>
        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushcclosure(lua_State* L, lua_CFunctionDelegate fn, int n);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_createtable(lua_State* L, int narr, int nrec);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawset(lua_State* L, int idx);

        /// <summary>
        /// Pops a key and pushes the next key and value of the table at idx; it returns 0 when the
        /// traversal ends.
        /// </summary>
        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_next(lua_State* L, int idx);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_type(lua_State* L, int idx);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern double lua_tonumber(lua_State* L, int idx);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_toboolean(lua_State* L, int idx);

        [DllImport(LuaDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_tolstring")]
        private static extern sbyte* tolstring(lua_State* L, int idx, UIntPtr* len);

        /// <summary>
        ///  len 是 C 的 size_t*，调用处传 0 即 NULL
        /// </summary>
        public static sbyte* lua_tolstring(lua_State* L, int idx, long len)
        {
            // The long is reinterpreted as an address, so 0 means NULL and no length is written;
            // any other value is written to as a size_t.
            return tolstring(L, idx, (UIntPtr*)len);
        }

        public static uint strlen(sbyte* s)
        {
            // Counts bytes up to the first zero, so a Lua string holding embedded zeros measures
            // only up to the first one.
            uint length = 0;
            while (s[length] != 0)
            {
                length++;
            }
            return length;
        }
    }
}
