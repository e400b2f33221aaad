/*
 * Holds a sound setting (audio file, play count and interval between plays) read from the children
 * of an XML node. The XmlNode constructor stores the node and guid and parses at once. Parsing
 * first has StyleHandler append style data for the guid, then copies known children into fields
 * and removes unknown ones, so the node itself is edited. The default constructor leaves the node
 * null, which makes ReadSubXmlNode return at once until ObjectXmlNode is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StrategyMonitor.SMGui.Utils;
using System.Xml;

namespace LuaFrameWork.SMGui.Common
{
   public class SoundProperty:StrategyMonitor.SMGui.Common.IXmlObject
    {
        private string objectGuid;
        private XmlNode objectXmlNode;
        private string audioFile = string.Empty;
        private int count;
        private int interval;

       public SoundProperty() { 
       
       }
       public SoundProperty(XmlNode node,string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }

       [System.ComponentModel.Browsable(false)]
       public string ObjectGuid
       {
           set
           {
               objectGuid = value;
           }
           get { return objectGuid; }
       }

       [System.ComponentModel.Browsable(false)]
       public XmlNode ObjectXmlNode
       {
           set
           {
               objectXmlNode = value;
           }
           get { return objectXmlNode; }
       }

        /// <summary>
        /// 音频文件
        /// </summary>
        public string AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }
        /// <summary>
        /// 播放次数
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// 每次播放间隔
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }


        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Removals are gathered here and applied after the loop, since removing children while
            // iterating ChildNodes would disturb the enumeration.
            List<XmlNode> needDeleteNodeList = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Uppercasing makes element names case-insensitive, so <AudioFile> and <AUDIOFILE>
                // both match.
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    node.InnerText = nodeValue;
                }
                switch (nodeName)
                {
                    case "CLASS":
                        break;
                    case "AUDIOFILE":
                        this.audioFile = nodeValue;
                        break;
                    case "COUNT":
                        // ConvertToInt is called with 0 as its second argument; INTERVAL below is
                        // read the same way.
                        this.count = DTSTools.ConvertToInt(nodeValue, 0);
                        break;
                    case "INTERVAL":
                        this.interval = DTSTools.ConvertToInt(nodeValue, 0);
                        break;
                    default:
                        // Unknown elements are dropped, but XML comments survive; the Contains
                        // check keeps a node from being listed twice.
                        if (node.NodeType != XmlNodeType.Comment && !needDeleteNodeList.Contains(node))
                        {
                            needDeleteNodeList.Add(node);
                        }
                        break;
                }
                // With OptimizeFlag set, any child whose text is blank is removed too, even a
                // known one: <COUNT> </COUNT> is read first, then deleted.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !needDeleteNodeList.Contains(node))
                {
                    needDeleteNodeList.Add(node);
                }
            }
            //add  clear other node
            foreach (XmlNode node in needDeleteNodeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
