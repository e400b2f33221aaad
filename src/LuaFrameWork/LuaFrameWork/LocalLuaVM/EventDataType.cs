/*
 * Tags event data as either a Lua table (0) or a plain string (1).
 */
using System;

namespace LuaFrameWork.LocalLuaVM
{
    public enum EventDataType
    {
        LuaTable,
        String
    }
}
