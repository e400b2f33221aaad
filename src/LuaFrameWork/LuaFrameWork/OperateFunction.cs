/*
 * Operation selector whose default, None, is 0; the only other member takes 1.
 */
namespace LuaFrameWork
{
    public enum OperateFunction
    {
        None = 0,        
        GetVerifiedCapitalAccountList,

    }
}
