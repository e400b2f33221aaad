/*
 * Static loaders that read the client's XML resources from fixed folders under the application's
 * startup directory and return them as XmlDocument, DataTable, string or int. Most wrap the load
 * in a try block that logs the exception under the source name "GetData" and rethrows it with
 * throw, which keeps the original stack trace; GetFunctionDT has no such block, so its errors
 * reach the caller unlogged. Paths are built by plain concatenation with backslash separators, and
 * caller-supplied file names are appended unchanged.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using DataAccess.Data;
using System.Data;
using LuaFrameWork.Options;
using LuaFrameWork.SMGui.Common;

namespace DataAccess.XmlDataReader
{
    public class GetData
    {
        public static XmlDocument GetMessages(string fileName)
        {
            try
            {
                // fileName is appended as given, so it may carry subfolders; a missing file
                // surfaces as the logged and rethrown exception.
                string strFileName = Application.StartupPath
                    + "\\Messages\\" + fileName;

                XmlDocument doc = new XmlDocument();
                // The same doc instance passed to CommonData.GetDataFromXML with the full path is
                // returned afterwards.
                CommonData.GetDataFromXML(doc, strFileName);
                return doc;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static DataTable GetStrategyDT()
        {
            try
            {
                string strFileName = Application.StartupPath + "\\Data\\Strategies.XML";

                DataTable StrategyDataTable = new DataTable();
                // A DataTable created without columns cannot infer a schema from XML, so
                // Strategies.XML needs an inline schema for ReadXml to succeed.
                StrategyDataTable.ReadXml(strFileName);

                return StrategyDataTable;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static XmlDocument GetStrategyTree(string fileName)
        {
            try
            {
                string strFileName = Application.StartupPath
                     + "\\Data\\StrategiesTree\\" + fileName;

                XmlDocument doc = new XmlDocument();
                CommonData.GetDataFromXML(doc, strFileName);
                return doc;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static XmlDocument GetFunctionTree(string fileName)
        {
            try
            {
                string strFileName = Application.StartupPath
                    + "\\Data\\FunctionTree\\" + fileName;

                XmlDocument doc = new XmlDocument();
                CommonData.GetDataFromXML(doc, strFileName);
                return doc;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static DataTable GetFunctionDT()
        {
            // Same load as GetStrategyDT on Function.XML, but without the log-and-rethrow wrapper.
            string strFileName = Application.StartupPath + "\\Data\\Function.XML";

            DataTable StrategyDataTable = new DataTable();
            StrategyDataTable.ReadXml(strFileName);

            return StrategyDataTable;
        }

        /// <summary>
        /// 获取设置文件
        /// </summary>
        public static LuaConfig GetOptions()
        {
            try
            {
                // Nothing is read here; the result is whatever the LuaConfig constructor builds.
                LuaConfig l = new LuaConfig();
                return l;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static string GetMessageString(string fileName)
        {
            try
            {
                string strFileName = Application.StartupPath
                 + "\\Messages\\" + fileName;

                // File.ReadAllText uses a byte order mark when present and otherwise reads the
                // text as UTF-8.
                return File.ReadAllText(strFileName);
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        public static XmlDocument GetHighLightXmlDoc()
        {
            try
            {
                string strFileName
                    = Application.StartupPath + "\\Syns\\Lua.xml";

                XmlDocument doc = new XmlDocument();
                CommonData.GetDataFromXML(doc, strFileName);

                return doc;
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }

        /// <summary>
        /// 获取超时时间
        /// </summary>
        /// <returns></returns>
        public static int GetOverTimeSecond()
        {
            try
            {
                string strFileName = Application.StartupPath + "\\ClientConfig.xml";

                XmlDocument doc = new XmlDocument();
                CommonData.GetDataFromXML(doc, strFileName);

                // The path is relative to the document node, so the root element must be SOHS; a
                // missing node gives a NullReferenceException and non-numeric text a
                // FormatException, both logged and rethrown. Example:
                // <SOHS><Options><second>30</second></Options></SOHS> returns 30.
                return Int32.Parse(doc.SelectSingleNode("SOHS/Options/second").InnerText);
            }
            catch (Exception E)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("GetData", E);
                throw;
            }
        }
    }
}
