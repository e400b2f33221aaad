/*
 * Holds sound settings read from the child elements of an: an audio file name or beep, a count, an
 * interval in milliseconds, and a style Class. ReadSubXmlNode unlocks the three value properties
 * and matches children by upper-cased name. It converts numbers with ConvertToInt and a fallback
 * of 0, and adds a same-named node under objectTreeNode for each match. A CLASS child, unless
 * IsClassChange is set, resolves a style through Tools.AppendStyleToXml and calls
 * ReadStyleXmlNode. That method overwrites matching values, adds tree nodes only when missing, and
 * marks those properties read-only.
 */
using System;
using System.ComponentModel;
using System.Xml;
using UserDesign.SMGui.Common;
namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// 音效设置
    /// </summary>
    [Serializable]
    public class SoundProperty: IXmlObject
    {
        public SoundProperty()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// The node and tree node are assigned before ReadSubXmlNode, which reads from an and adds
        /// under objectTreeNode.
        /// </summary>
        public SoundProperty(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            this.an = objectNode;
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }
        //<Sound>
        //<AudioFile>beep</AudioFile>	<!-- 文件名或者beep -->
        //<Count>3</Count>  <!-- 次数-->
        //<Interval>1000</Interval>	<!-- 间隔 毫秒-->
        //</Sound>

        string audioFile = string.Empty;
        /// <summary>
        /// 播放的名称
        /// </summary>
        [Description("媒体文件路径。 如果其中设置为beep，表示主板鸣叫， 鸣叫声固定。如果非beep，就是认为是音频文件")]
        [Browsable(true)]
        [DisplayName("AudioFile")]
        [ReadOnly(false)]
        [Category("Appearance")]
        public string AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }
        /// <summary>
        /// Count and Interval start at 0 and stay 0 when their elements are missing.
        /// </summary>
        int count = 0;

        /// <summary>
        /// 循环次数
        /// </summary>
        [Browsable(true)]
        [Description("发声次数")]
        [ReadOnly(false)]
        [DisplayName("Count")]
        [Category("Appearance")]
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        int interval = 0;
        /// <summary>
        /// 声音间隔时间
        /// </summary>
        [Category("Appearance")]
        [ReadOnly(false)]
        [DisplayName("Interval")]
        [Description("发声间隔时间,按照毫秒计算")]
        [Browsable(true)]
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        string class_class;

        [Category("Appearance")]
        [Browsable(true)]
        [Description("样式名称")]
        [ReadOnly(false)]
        [DisplayName("Class")]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        public override void ReadSubXmlNode()
        {
            // Without a node nothing is read, and the read-only flags keep their state.
            if (this.an == null)
            {
                return;
            }
            // Unlocks first, so only values the style supplies in this pass are locked again.
            SetPropertiesReadOnly(false);
            String subNodeName, subNodeText;
            foreach (XmlNode subNode in this.an.ChildNodes)
            {
                subNodeName = subNode.Name.ToUpper();
                subNodeText = subNode.InnerText.Trim();
                //清除刚刚从XML中读出来的数据首行的换行符
                if (subNodeText.StartsWith("\n"))
                {
                    subNodeText = subNodeText.Substring(1);
                    // Unlike ReadStyleXmlNode and SpinProperty, the cleaned text is also written
                    // back, so reading changes the source XML.
                    subNode.InnerText = subNodeText;
                }
                switch (subNodeName)
                {

                    case "AUDIOFILE":
                        // Values go straight into the fields; the setters hold no extra logic, so
                        // the result is the same.
                        this.audioFile = subNodeText;
                        this.objectTreeNode.Nodes.Add("AudioFile");
                        break;
                    case "COUNT":
                        // ConvertToInt is passed 0 as its fallback, matching the field's starting
                        // value.
                        this.count = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(subNodeText, 0);
                        this.objectTreeNode.Nodes.Add("Count");
                        break;
                    case "INTERVAL":
                        this.interval = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(subNodeText, 0);
                        this.objectTreeNode.Nodes.Add("Interval");
                        break;
                    case "CLASS":
                        // With IsClassChange set, the CLASS element adds no class, no tree node
                        // and no style.
                        if (!IsClassChange)
                        {
                            this.Class_class = subNodeText;

                            objectTreeNode.Nodes.Add("Class");
                            System.Xml.XmlNode styleOxmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(subNodeText);
                            if (styleOxmlNode != null)
                            {
                                StyleObjectXmlNode = styleOxmlNode;
                                // Style values are applied when CLASS is met, so elements after it
                                // in the instance XML replace them but stay locked.
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }

            String subNodeName, subNodeText;
            foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
            {
                subNodeName = subNode.Name.ToUpper();
                subNodeText = subNode.InnerText.Trim();
                //清除刚刚从XML中读出来的数据首行的换行符
                if (subNodeText.StartsWith("\n"))
                {
                    subNodeText = subNodeText.Substring(1);
                }
                // No CLASS case exists here, so a class named inside the style is ignored.
                switch (subNodeName)
                {

                    case "AUDIOFILE":
                        this.audioFile = subNodeText;
                        // Searching only direct children keeps the tree node from being added
                        // twice.
                        if (objectTreeNode.Nodes.Find("AudioFile", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("AudioFile");
                        }
                        global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "AudioFile", true);
                        break;
                    case "COUNT":
                        this.count = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(subNodeText, 0);

                        if (ObjectTreeNode.Nodes.Find("Count", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Count");
                        }
                        global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Count", true);

                        break;
                    case "INTERVAL":
                        this.interval = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(subNodeText, 0);

                        if (objectTreeNode.Nodes.Find("Interval", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Interval");
                        }
                        global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Interval", true);


                        break;
                }
            }

        }

        /// <summary>
        /// Covers only the three value properties; Class_class stays editable.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "AudioFile", isReadOnly);
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Count", isReadOnly);
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Interval", isReadOnly);

        }

    }
}
