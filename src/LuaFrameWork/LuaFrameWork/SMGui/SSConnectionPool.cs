namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The pool of strategy-server connections BaseForm keeps a place for; nothing fills it yet.
    /// </summary>
    public class SSConnectionPool
    {
    }
}
