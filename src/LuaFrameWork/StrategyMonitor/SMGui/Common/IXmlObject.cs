namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A part of a workspace that is read from, and written back to, its node of the layout XML.
    /// </summary>
    public interface IXmlObject
    {
    }
}
