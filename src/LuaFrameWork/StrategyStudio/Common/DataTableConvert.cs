    /*
     * Converts DataTables, DataSets or arbitrary objects to and from XML strings with
     * XmlSerializer. It also maps a fixed parameter-list XML format to and from a seven-column
     * DataTable. MakeDetailsTableByXml reads Parameters/Parameter elements into the table built by
     * InitParamDetailsDT, and GetDetailsXml writes such a table back in the same shape, so the two
     * round-trip. The generic object methods swallow failures and return an empty string or null.
     * The DataTable and DataSet methods let exceptions propagate.
     */
    using System;
using System.Text;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 将DataTable对象转成XML字符串
    /// </summary>
    public class DataTableConvert
    {
        /// <summary>
        /// An XmlWriter over a StringBuilder writes its declaration with encoding utf-16, since the
        /// target is a .NET string.
        /// </summary>
        public static string SerializeDataTableXml(DataSet dt)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb);
            XmlSerializer xz = new XmlSerializer(typeof(DataSet));
            //序列化DataSet
            xz.Serialize(xw, dt);
            // Close flushes the writer; reading sb before this could miss buffered output.
            xw.Close();
            return sb.ToString();
        }

        public static string SerializeDataTableXml(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb);
            XmlSerializer xz = new XmlSerializer(typeof(DataTable));
            //序列化DataTable
            xz.Serialize(xw, dt);
            xw.Close();
            return sb.ToString();
        }

        /// <summary>
        /// The as cast yields null if the XML deserializes to something other than a DataTable;
        /// malformed XML throws.
        /// </summary>
        public static DataTable DeserializeDataTable(string pxml)
        {
            StringReader strdr = new StringReader(pxml);
            XmlReader xr = XmlReader.Create(strdr);
            XmlSerializer xz = new XmlSerializer(typeof(DataTable));
            //反序列化 
            DataTable newds = xz.Deserialize(xr) as DataTable;
            return newds;
        }


        /// <summary>
        /// 序列化对象为Xml字符串
        /// </summary>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>返回xml</returns>
        public static string Serialize2Xml(object obj)
        {
            // Any failure, including a null obj whose GetType call throws, returns an empty string
            // instead of an exception.
            try
            {
                Type type = obj.GetType();
                StringBuilder sb = new StringBuilder();
                XmlWriter xw = XmlWriter.Create(sb);
                XmlSerializer xz = new XmlSerializer(type);
                xz.Serialize(xw, obj);//序列化对象
                xw.Close();
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return "";
            }

        }

        /// <summary>
        /// 反序列化Xml为指定对象
        /// </summary>
        /// <param name="pxml"></param>
        /// <param name="obj">某个类的实例，用以指定上Stream所代表的类。</param>
        /// <returns></returns>
        public static object Deserialize2Object(string pxml, object obj)
        {
            try
            {
                // obj only supplies the runtime type; its contents are neither read nor changed.
                // The result is a new instance, or null on any failure.
                Type type = obj.GetType();
                StringReader strdr = new StringReader(pxml);
                XmlReader xr = XmlReader.Create(strdr);
                XmlSerializer xz = new XmlSerializer(type);
                return xz.Deserialize(xr);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取原 xml 为table
        /// </summary>
        public static DataTable MakeDetailsTableByXml(string detailXml)
        {
            // The table is created before parsing, so the seven-column schema always comes back.
            // It is empty for null or empty input. If parsing fails partway, it holds the rows
            // added so far, since the catch only prints the stack trace to the console.
            DataTable newDt = InitParamDetailsDT();
            try
            {
                if ((detailXml != null) && (detailXml.Length > 0))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, references to external DTDs or entities are not fetched
                    // while loading.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(detailXml);
                    //根据Xmldoc生成Datatable
                    XmlNode paramsNode = xmlDoc.DocumentElement;
                    if ((paramsNode != null) && (paramsNode.ChildNodes.Count > 0))
                    {
                        // Only direct children of the root named exactly Parameter
                        // (case-sensitive) become rows; other nodes are passed over.
                        foreach (XmlNode pNode in paramsNode.ChildNodes)
                        {
                            //Xml文件中存放着详细参数信息的节点的Name必须为Parameter
                            if (pNode.Name == "Parameter")
                            {
                                DataRow drParam = newDt.NewRow();
                                foreach (XmlNode p in pNode.ChildNodes)
                                {
                                    // The listed names match the table's columns. Continue in the
                                    // default case moves to the next child, so unknown elements
                                    // never reach drParam[p.Name]. A repeated element overwrites
                                    // the earlier value. Example: a Parameter with FieldName a and
                                    // an extra Foo child gives one row with FieldName "a" and the
                                    // other six columns DBNull.
                                    switch (p.Name)
                                    {
                                        case "FieldName":
                                            break;
                                        case "FieldValue":
                                            break;
                                        case "DefaultValue":
                                            break;
                                        case "FieldType":
                                            break;
                                        case "MinValue":
                                            break;
                                        case "MaxValue":
                                            break;
                                        case "Comment":
                                            break;
                                        default:
                                            continue;
                                    }

                                    drParam[p.Name] = p.InnerText;
                                }
                                newDt.Rows.Add(drParam);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
            }

            return newDt;
        }
        /// <summary>
        /// 初始化 DataTable Column
        /// </summary>
        public static DataTable InitParamDetailsDT()
        {
            // Adding columns by name alone creates string-typed columns. Both the reader and
            // writer here address them by name, so their order does not matter to them.
            return new DataTable()
                {
                    Columns = { "FieldName", "FieldValue", "DefaultValue", "Comment", "FieldType", "MinValue", "MaxValue" }
                };
        }

        /// <summary>
        /// 根据DataTable生成Parameters的Xml
        /// </summary>
        /// <param name="dt">传入的参数DataTable</param>
        /// <returns></returns>
        public static string GetDetailsXml(DataTable dt)
        {
            // A null table, or one with no rows, yields an empty string rather than an empty
            // Parameters document.
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                // Locks on the table instance, which only excludes other code that locks the same
                // table while the rows are enumerated.
                lock (dt)
                {
                    StringBuilder Xml = new StringBuilder();
                    // The declaration names UTF-8 regardless of how the returned string is later
                    // encoded.
                    Xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    Xml.Append("<Parameters>");

                    foreach (DataRow dr in dt.Rows)
                    {
                        Xml.Append("<Parameter>");
                        // SecurityElement.Escape replaces &, <, >, double and single quotes with
                        // entities so values cannot break the markup. DBNull values become empty
                        // elements through ToString, and a missing column throws
                        // ArgumentException.
                        Xml.Append("<FieldName>" + System.Security.SecurityElement.Escape(dr["FieldName"].ToString()) + "</FieldName>");
                        Xml.Append("<FieldValue>" + System.Security.SecurityElement.Escape(dr["FieldValue"].ToString()) + "</FieldValue>");
                        Xml.Append("<DefaultValue>" + System.Security.SecurityElement.Escape(dr["DefaultValue"].ToString()) + "</DefaultValue>");
                        Xml.Append("<FieldType>" + System.Security.SecurityElement.Escape(dr["FieldType"].ToString()) + "</FieldType>");
                        Xml.Append("<MinValue>" + System.Security.SecurityElement.Escape(dr["MinValue"].ToString()) + "</MinValue>");
                        Xml.Append("<MaxValue>" + System.Security.SecurityElement.Escape(dr["MaxValue"].ToString()) + "</MaxValue>");
                        Xml.Append("<Comment>" + System.Security.SecurityElement.Escape(dr["Comment"].ToString()) + "</Comment>");
                        Xml.Append("</Parameter>");
                    }
                    Xml.Append("</Parameters>");
                    return Xml.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
