namespace ObdaNor.BRIVIFENGui.Data
{
    /// <summary>
    /// A data object read from an XML node.
    /// </summary>
    public interface IXmlData
    {
        /// <summary>
        /// 读取Xml数据
        /// </summary>
        void Read();
    }
}
