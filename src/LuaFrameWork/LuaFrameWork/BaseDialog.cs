namespace LuaFrameWork
{
    /// <summary>
    /// The base of the client's dialogs.
    /// </summary>
    public class BaseDialog : BaseParentForm
    {
    }
}
