namespace LuaEditor.StrategyEnums
{
    /// <summary>
    /// Why a strategy editor window is made: a strategy opened from the server, a new one with no
    /// version yet, or one opened again to show another server state.
    /// </summary>
    public enum LuaActionType
    {
        Open,
        New,
        Update
    }
}
