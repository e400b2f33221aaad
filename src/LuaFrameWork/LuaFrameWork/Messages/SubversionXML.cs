/*
 * Looks up log entries in an XML document using the node path held in
 * CallBackClass.SubverionXMLNode. When nothing matches, it switches that shared path between
 * "log/logentry" and "revisiontree/DTS" and queries once more, so later callers keep the switched
 * path. Any other path is retried unchanged.
 */
using System;
using System.Xml;

namespace LuaFrameWork.Messages
{
    public class SubversionXML
    {
        public static string SubverionXMLNode
        {
            get
            {
                return CallBackClass.SubverionXMLNode;
            }
        }
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static XmlNodeList GetXmlNodeList(XmlDocument xmlDoc)
        {
            XmlNodeList logEntryList = xmlDoc.SelectNodes(SubverionXMLNode);
            if (logEntryList.Count < 1)
            {
                if (CallBackClass.SubverionXMLNode == "log/logentry")
                {
                    CallBackClass.SubverionXMLNode = "revisiontree/DTS";
                }
                else if (CallBackClass.SubverionXMLNode == "revisiontree/DTS")
                {
                    CallBackClass.SubverionXMLNode = "log/logentry";
                }
                // The retry result is returned even when it is also empty.
                logEntryList = xmlDoc.SelectNodes(SubverionXMLNode);
            }
            return logEntryList;
        }
    }
}
