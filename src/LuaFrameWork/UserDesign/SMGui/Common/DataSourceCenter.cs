/*
 * Keeps the designer's shared XML documents, a DataSet and a few strings in static fields, so all
 * callers reach the same instances. Each document has a Set method that replaces it and a Get
 * method that returns it, first creating an empty XmlDocument when none is stored. A Get therefore
 * never returns null but may return a blank document, and later Gets return that same object until
 * Set is called again. The string properties and MainWorkSpace only hold whatever was last
 * assigned and start as null.
 */
using System.Data;
using System.Xml;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 应用程序中的对象管理中心
    /// </summary>
    public class DataSourceCenter
    {
        /// <summary>
        /// 工作区中面板集合
        /// </summary>
        private static WorkSpacePart mainWorkSpace = null;
        /// <summary>
        /// 代码的模板
        /// </summary>
        private static XmlDocument temptDoc = null;
        /// <summary>
        /// 存储已经创建的ModulateXmlNode - 对象
        /// </summary>
        private static XmlDocument modulateDoc = null;
        /// <summary>
        /// 从temptDoc与SMInterfaceManager中读取生成ModuleType的节点集合，
        /// 用于未来在modulateDoc创建相应的节点
        /// </summary>
        private static XmlDocument newModulateDoc = null;
        /// <summary>
        /// 包含Strategy，Operator，Adaptor，Parameter，Views节点
        /// </summary>
        private static XmlDocument dataDoc = null;
        /// <summary>
        /// 当前的局部大样式管理器
        /// </summary>
        private static XmlDocument partDoc = null;
        /// <summary>
        /// 导入的用户大样式管理器
        /// </summary>
        private static XmlDocument importedDoc = null;
        /// <summary>
        /// 各个模块打包文件的xml
        /// </summary>
        private static XmlDocument basePacketDoc = null;
        /// <summary>
        /// UserStyle.xml中的节点<Name>的值
        /// </summary>
        private static string partName = null;
        /// <summary>
        /// 路径
        /// </summary>
        private static string partPath = null;
        /// <summary>
        /// 存储ModulateXmlNode节点内容的DataSet
        /// </summary>
        private static DataSet modulateDataSet = null;
        /// <summary>
        /// 桌面栏下拉框内容发生变化的字符串;
        /// </summary>
        private static string changeText = null;
        /// <summary>
        /// 桌面栏下拉框内容发生变化的字符串;
        /// </summary>
        public static string ChangeText
        {
            // Plain static storage: null until assigned, and every reader sees the last value
            // written from anywhere.
            get { return DataSourceCenter.changeText; }
            set { DataSourceCenter.changeText = value; }
        }

        /// <summary>
        /// 用于保存ModulateXmlNode节点内容的DataSet
        /// </summary>
        /// <returns></returns>
        public static DataSet GetModulateDataSet()
        {
            if (DataSourceCenter.modulateDataSet == null)
            {
                // Created on the first request with the DataSet name Modulate and no tables; there
                // is no setter, so later calls always return this same object.
                DataSourceCenter.modulateDataSet = new DataSet("Modulate");
            }
            return DataSourceCenter.modulateDataSet;
        }
        /// <summary>
        /// 设置对象树的根节点<Root>
        /// </summary>
        /// <param name="xmlDoc"></param>
        public static void SetModulateXmlDocument(XmlDocument xmlDoc)
        {
            // Replaces the stored document outright; passing null makes the next
            // GetModulateXmlDocument create a fresh empty one.
            DataSourceCenter.modulateDoc = xmlDoc;
        }
        /// <summary>
        /// 获取对象树的根节点<Root>
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetModulateXmlDocument()
        {
            if (DataSourceCenter.modulateDoc == null)
            {
                // An empty document with no root element, so callers that look up nodes in it
                // before Set is called find none.
                DataSourceCenter.modulateDoc = new XmlDocument();
            }
            return DataSourceCenter.modulateDoc;
        }
        /// <summary>
        /// 获取类型
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetTemptXmlDocument()
        {
            if (DataSourceCenter.temptDoc == null)
            {
                // Created lazily like the other documents; it stays the shared template until
                // SetTemptXmlDocument replaces it.
                DataSourceCenter.temptDoc = new XmlDocument();
            }
            return DataSourceCenter.temptDoc;
        }
        /// <summary>
        /// 设置类型
        /// </summary>
        /// <param name="xmlDoc"></param>
        public static void SetTemptXmlDocument(XmlDocument xmlDoc)
        {
            DataSourceCenter.temptDoc = xmlDoc;
        }

        public static XmlDocument GetPartXmlDocument()
        {
            if (DataSourceCenter.partDoc == null)
            {
                // Lazy creation here means a caller that fills the returned document edits the
                // shared copy directly, without needing SetPartXmlDocument.
                DataSourceCenter.partDoc = new XmlDocument();
            }
            return DataSourceCenter.partDoc;
        }
        /// <summary>
        /// 为类型建立全局的样式管理器
        /// </summary>
        /// <param name="xmlDoc"></param>
        public static void SetPartXmlDocument(XmlDocument xmlDoc)
        {
            DataSourceCenter.partDoc = xmlDoc;
        }

        public static XmlDocument GetNewModulateDoc()
        {
            if (DataSourceCenter.newModulateDoc == null)
            {
                DataSourceCenter.newModulateDoc = new XmlDocument();
            }
            return DataSourceCenter.newModulateDoc;
        }
        public static void SetNewModulateDoc(XmlDocument xmlDoc)
        {
            DataSourceCenter.newModulateDoc = xmlDoc;
        }

        public static XmlDocument GetImportedXmlDocument()
        {
            if (DataSourceCenter.importedDoc == null)
            {
                DataSourceCenter.importedDoc = new XmlDocument();
            }
            return DataSourceCenter.importedDoc;
        }
        /// <summary>
        /// 为类型导入的样式管理器
        /// </summary>
        /// <param name="xmlDoc"></param>
        public static void SetImportedXmlDocument(XmlDocument xmlDoc)
        {
            DataSourceCenter.importedDoc = xmlDoc;
        }

        /// <summary>
        /// The method name is spelled GetDataXmDocument while its setter is SetDataXmlDocument;
        /// both work on the same dataDoc field.
        /// </summary>
        public static XmlDocument GetDataXmDocument()
        {
            if (DataSourceCenter.dataDoc == null)
            {
                DataSourceCenter.dataDoc = new XmlDocument();
            }
            return DataSourceCenter.dataDoc;
        }
        /// <summary>
        ///  包含Strategy，Operator，Adaptor，Parameter，Views节点
        /// </summary>
        /// <param name="xmlDoc"></param>
        public static void SetDataXmlDocument(XmlDocument xmlDoc)
        {
            DataSourceCenter.dataDoc = xmlDoc;
        }
        /// <summary>
        /// 为类型导入的大样式管理器
        /// </summary>
        public static string PartName
        {
            get
            {
                // Null until assigned; no document is loaded or checked when it is set.
                return DataSourceCenter.partName;
            }
            set
            {
                DataSourceCenter.partName = value;
            }
        }
        /// <summary>
        /// 为类型导入的大样式管理器
        /// </summary>
        public static string PartPath
        {
            get
            {
                return DataSourceCenter.partPath;
            }
            set
            {
                DataSourceCenter.partPath = value;
            }
        }

        public static XmlDocument GetBasePacketXmlDoc()
        {
            if (DataSourceCenter.basePacketDoc == null)
            {
                // Created empty on first request, like the other documents.
                DataSourceCenter.basePacketDoc = new XmlDocument();
            }
            return DataSourceCenter.basePacketDoc;
        }
        public static void SetBasePacketXmlDoc(XmlDocument xmlDoc)
        {
            DataSourceCenter.basePacketDoc = xmlDoc;
        }

        #region 工作区

        /// <summary>
        /// 主工作区
        /// </summary>
        public static WorkSpacePart MainWorkSpace
        {
            get
            {
                // Holds no default and creates nothing; it stays null until assigned and is
                // neither disposed nor replaced here.
                return mainWorkSpace;
            }
            set
            {
                mainWorkSpace = value;
            }
        }
        #endregion
    }
}
