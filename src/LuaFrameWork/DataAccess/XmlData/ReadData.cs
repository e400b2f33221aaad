/*
 * Holds process-wide client settings: a static price multiplier and a loader for ClientConfig.xml
 * in the directory CallBackClass reports.
 */
namespace DataAccess.XmlData
{
    using DataAccess.Data;
    using LuaFrameWork;
    using System.Xml;

    public class ReadData
    {
        /// <summary>
        /// 委托价格的倍数：输入的价格乘以它得到委托价格
        /// </summary>
        public static double SinglePrice = 1;

        /// <summary>
        /// 读取当前环境的 ClientConfig.xml
        /// </summary>
        public static XmlDocument GetClientConfigXmlDoc()
        {
            XmlDocument doc = new XmlDocument();
            // The file name is joined with a backslash separator.
            CommonData.GetDataFromXML(doc, CallBackClass.GetDBDirectory() + "\\ClientConfig.xml");
            return doc;
        }
    }
}
