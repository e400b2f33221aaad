/*
 * Query is 0, Start 1 and Stop 2; ForciblyQuery sits below them at -1.
 */
namespace LuaFrameWork
{
    public enum SSEnum
    {
        ForciblyQuery = -1,
        Query = 0,
        Start = 1,
        Stop = 2
    }
}
