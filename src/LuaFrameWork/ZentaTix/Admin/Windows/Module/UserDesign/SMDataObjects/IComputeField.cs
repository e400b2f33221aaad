using System.Xml;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// “读”、“写”接口
    /// </summary>
    interface IComputeField
    {
        /// <summary>
        /// 表达式
        /// </summary>
        string Expression { set;get;}

        /// <summary>
        /// 本节点
        /// </summary>
        XmlNode ObjectXmlNode { set; get; }

        /// <summary>
        /// 读取子节点
        /// </summary>
        void ReadSubXmlNode();

        /// <summary>
        /// 写入xml节点
        /// </summary>
        void WriteXmlNode();

        /// <summary>
        /// 设置默认值
        /// </summary>
        void SetDefaultValue();

        /// <summary>
        /// 更新xml节点
        /// </summary>
        void UpdateXmlNode();
    }
}
