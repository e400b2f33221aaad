/*
 * Models an interval entry (interval name, event ID, date type and optional style class) as
 * editable property-grid values mirrored to and from an XML element. The two-argument constructor
 * stores the node and tree node, then ReadSubXmlNode fills the fields from child elements and adds
 * a child tree node for each recognised one. A CLASS element looks up a style node; when one is
 * found, ReadStyleXmlNode overrides matching values and locks those properties read-only.
 * WriteXmlNode appends the current values as child elements of the held node.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace UserDesign.SMGui.Common
{
	[Serializable]
	public class IntervalElement : IXmlObject			
	{
		#region 变量定义
		private string				interval;
		private string				eventID;
		private int					dateType;

		private string				class_class;
		#endregion

		#region construct
		public IntervalElement()
		{			
            IsClassChange = false;
		}

		public IntervalElement(XmlNode node, CustomTreeNode objectTreeNode) 
		{
            IsClassChange = false;
			an = node;
			this.objectTreeNode = objectTreeNode;
			ReadSubXmlNode();
		}
		#endregion

		#region get/set
        /// <summary>
        /// Name and Interval share the interval field, so setting either one changes both.
        /// </summary>
        public string Name
        {
            get { return interval; }
            set { interval = value; }
        }

		//Method_Interval
		[DisplayName("Interval")]
		[Browsable(true)]
		[Category("Appearance"),
		Description("周期名")]
		[ReadOnly(false)]
		public string Interval
		{
			get { return interval; }
			set { interval = value; }
		}

		//Method_EventID
		[Category("Appearance")]
		[DisplayName("EventID")]
		[Browsable(true)]
		[Description("事件名")]
		[ReadOnly(false)]
		public string EventID
		{
			get { return eventID; }
			set { eventID = value;  }
		}

		//Method_DateType
		[Category("Appearance")]
		[DisplayName("DateType")]
		[Browsable(true)]
		[Description("图像时间格式")]
		[ReadOnly(false)]		
		public int DateType
		{
			get { return dateType; }
			set { dateType = value; }
		}

        #region Style
        [DisplayName("Class")]
        [Browsable(true)]
        [Category("Appearance"),
        Description("样式名称")]
        [ReadOnly(false)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        #endregion//Style
		#endregion

		public override void ReadSubXmlNode()
		{
			// Both the XML node and the tree node are required; without either, the fields keep
			// their current values.
			if( an == null)
				return;																	//如果XmlNode为空，则所有内容为空
			if( objectTreeNode == null)
				return;

			// Unlocks the three properties first so a lock from an earlier style read does not
			// persist; a style read later in this loop may lock them again.
			SetPropertiesReadOnly(false); 
			
			foreach ( XmlNode subNode in an.ChildNodes)
			{
				// Element names are upper-cased before matching, so "eventId" or "EventID" both
				// hit the EVENTID case.
				string subNodeText = subNode.Name.ToUpper();
				string subNodeValue = subNode.InnerText.Trim();
				if (subNodeValue.StartsWith("\n"))
					subNodeValue = subNodeValue.Substring(1);

				switch( subNodeText)
				{
					case "INTERVAL":
						interval = subNodeValue;
						this.objectTreeNode.Nodes.Add("Interval");
						break;
					case "EVENTID":
						eventID = subNodeValue;
						this.objectTreeNode.Nodes.Add("EventID");
						break;
					case "DATETYPE":
						// -1 is passed as the fallback for text that does not convert to an
						// integer.
						dateType = Utils.DTSTools.ConvertToInt(subNodeValue, -1);
						this.objectTreeNode.Nodes.Add("DateType");
						break;
                    case "CLASS":
                        // While IsClassChange is set, the CLASS element is skipped entirely and
                        // the class name and style values stay as they were.
                        if (!IsClassChange)
                        {
                            this.Class_class = subNodeValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode Style = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(subNodeValue);
                            // When no style node is returned, only the class name and its tree
                            // node are recorded.
                            if (Style != null)
                            {
                                this.StyleObjectXmlNode = Style;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
					default:
						break;
				}
			}
		}

		public override void SetDefaultValue(object objParam)
		{
			// Replaces the held node with a new IntervalElement element holding an Interval child;
			// eventID, dateType and class_class are left unchanged.
			this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("IntervalElement");
			XmlHandler.GetInstance4XML().AppendXmlNode("Interval", "Interval", this.an);
			this.interval = "Interval";
		}

		/// <summary>
		/// Appends to whatever children the node already has rather than replacing them. DateType
		/// is written as its number, so an unparsed value appears as "-1".
		/// </summary>
		public override void WriteXmlNode()
		{   
			XmlNode MethodInterval = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Interval");
			MethodInterval.InnerText = interval;
			an.AppendChild(MethodInterval);

             
			MethodInterval = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("EventID");
			MethodInterval.InnerText = eventID;
			this.an.AppendChild(MethodInterval);

			MethodInterval = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("DateType");
			MethodInterval.InnerText = dateType.ToString();
			this.an.AppendChild(MethodInterval);

			// The Class element is written only for a non-empty class name.
			if (!string.IsNullOrEmpty(class_class))
			{
				MethodInterval = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Class");
				MethodInterval.InnerText = class_class;
				this.an.AppendChild(MethodInterval);
			}
		}

		/// <summary>
		/// 读取样式的XmlNode
		/// </summary>
		public override void ReadStyleXmlNode()
		{
			if( styleObjectXmlNode == null) return;

			// Runs after the main node's values are read, so any style value replaces the one
			// taken from the element itself.
			foreach ( XmlNode subNode in styleObjectXmlNode.ChildNodes)
			{
				string subNodeText = subNode.Name.ToUpper();
				string subNodeValue = subNode.InnerText.Trim();
				if (subNodeValue.StartsWith("\n"))
					subNodeValue = subNodeValue.Substring(1);

				switch( subNodeText)
				{
					case "INTERVAL":
						interval = subNodeValue;
						// Find with false searches direct children only; the check avoids a second
						// tree entry when the main node already added one.
						if( objectTreeNode.Nodes.Find("Interval", false).Length == 0)
							objectTreeNode.Nodes.Add("Interval");
		
						Utils.DTSTools.SetAttributeReadOnly(this, "Interval", true);
						break;
					case "EVENTID":
						eventID = subNodeValue;
						if( objectTreeNode.Nodes.Find("EventID", false).Length == 0)
							objectTreeNode.Nodes.Add("EventID");
		
						Utils.DTSTools.SetAttributeReadOnly(this, "EventID", true);
						break;
					case "DATETYPE":
						dateType = Utils.DTSTools.ConvertToInt(subNodeValue, -1);
						if( objectTreeNode.Nodes.Find("DateType", false).Length == 0)
							objectTreeNode.Nodes.Add("DateType");
		
						Utils.DTSTools.SetAttributeReadOnly(this, "DateType", true);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Applies one flag to Interval, EventID and DateType; the Class property is not affected.
		/// </summary>
		public void SetPropertiesReadOnly(bool isReadOnly)
		{											
			Utils.DTSTools.SetAttributeReadOnly(this, "Interval", isReadOnly);
			Utils.DTSTools.SetAttributeReadOnly(this, "EventID", isReadOnly);
			Utils.DTSTools.SetAttributeReadOnly(this, "DateType", isReadOnly);
		}
	}
}
