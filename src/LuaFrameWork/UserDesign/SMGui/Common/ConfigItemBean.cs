/*
 * Holds one configuration item as five strings: ItemName, Name, DefaultValue, Value and Type. Each
 * property simply reads and writes its own backing field, with no checks or conversions. Every
 * field starts as an empty string, so reading any property before it is assigned gives an empty
 * string rather than null.
 */
using System;
namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Marked serializable, so all five string fields belong to its serialized form.
    /// </summary>
    [Serializable]
    public class ConfigItemBean : IXmlObject
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ConfigItemBean() : base()
        {              
        }
        #endregion
        #region 自定义变量
        /// <summary>
        /// 配置项的名称属性
        /// </summary>
        private string itemName = string.Empty;
        /// <summary>
        /// 记录配置项Name的属性
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// 保存默认值的字段
        /// </summary>
        private string defaultValue = string.Empty;
        /// <summary>
        /// 保存value的字段
        /// </summary>
        private string value = string.Empty;

        /// <summary>
        /// Starts empty like the other fields, so Type is never null unless null is assigned
        /// explicitly.
        /// </summary>
        private string type = string.Empty;
        #endregion
        #region 属性访问
        /// <summary>
        /// 记录配置项节点的属性
        /// </summary>
        public String ItemName
        {
            get { return this.itemName; }
            set { this.itemName = value; }
        }
        /// <summary>
        /// 获取或设置配置项的名字
        /// </summary>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// 获取或设置配置项的默认值
        /// </summary>
        public String DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }
        /// <summary>
        /// 获取或设置配置项的值
        /// </summary>
        public String Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public String Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        #endregion
        #region IXmlObject methods
        /// <summary>
        /// 读子标签到父标签中
        /// </summary>
        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 为对象设置默认值
        /// </summary>
        /// <param name="objParam">对象参数</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 根据属性写入到相应的标签中
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region 重载基类的方法
        /// <summary>
        /// 读取样式子标签
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
