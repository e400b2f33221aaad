namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Condition display types the Lua side looks for by name (the numbers are Design.ControlType's):
    /// ComboBox is the plain drop-down (6), DomainCombox the special drop-down whose items come
    /// from a domain list (11).
    /// </summary>
    public enum DisplayType
    {
        ComboBox = 0x06,
        DomainCombox = 0x0B
    }
}
