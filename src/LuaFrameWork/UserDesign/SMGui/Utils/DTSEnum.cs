namespace UserDesign.SMGui.Utils
{
    /// <summary>Enumerations shared by the design controls.</summary>
    public static class DTSEnum
    {
        /// <summary>
        /// Display types of the device-like controls, numbered as Design.ControlType
        /// (0x23 HTML editor, 0x24 price-lock reminder, 0x25 image).
        /// </summary>
        public enum DeviceDisplayType
        {
            HTMLEditor = 0x23,
            MsgRemindWB = 0x24,
            Image = 0x25
        }
    }
}
