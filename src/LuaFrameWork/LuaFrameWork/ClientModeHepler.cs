namespace LuaFrameWork
{
    /// <summary>
    /// Questions about a monitor's client mode.
    /// </summary>
    public static class ClientModeHepler
    {
        /// <summary>
        /// True for a strategy run after the close on the server (L2C): its monitor only watches.
        /// </summary>
        public static bool IsL2C(ClientMode clientMode)
        {
            return clientMode == ClientMode.BackgroundRunL2C;
        }
    }
}
