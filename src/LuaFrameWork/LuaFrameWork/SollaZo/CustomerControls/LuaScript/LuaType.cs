namespace LuaFrameWork.SollaZo.CustomerControls.LuaScript
{
    /// <summary>
    /// Whether a script in the editor is a shared (common) one or the workspace's own.
    /// </summary>
    public enum LuaType
    {
        Common,
        Private
    }
}
