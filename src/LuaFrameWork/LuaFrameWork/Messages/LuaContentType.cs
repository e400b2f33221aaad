/*
 * Marks Lua content as either a strategy (0) or a function (1).
 */
namespace LuaFrameWork.Messages
{
    public enum LuaContentType
    {
        STRATEGY = 0,
        FUNCTION = 1
    }
}
