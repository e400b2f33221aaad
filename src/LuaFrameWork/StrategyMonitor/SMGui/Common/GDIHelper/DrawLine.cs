/*
 * Describes a straight line for chart drawing: the DrawBase read takes PENCOLOR and POSITION, and
 * this class adds the second point X2, Y2. The node constructor gives the same node and GUID to
 * both the base and this class, then runs the base read followed by its own. ObjectGuid,
 * ObjectXmlNode and ReadSubXmlNode are redeclared without override. They hide the base members, so
 * a caller holding a DrawBase reference reaches the base versions.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
	/// <summary>
	/// holding style information for draw  line of chart
	/// </summary>
	[Serializable]
	public class DrawLine : DrawBase
	{
		private float x2;   //坐标2
		private float y2;
		/// <summary>
		/// Separate from the base's node field; the constructor sets both to the same node.
		/// </summary>
		private XmlNode objectXmlNode = null;
        private string objectGuid = string.Empty;

		/// <summary>
		/// Reads no XML in either this class or the base; X2 and Y2 stay 0.
		/// </summary>
		public DrawLine() 
		{

		}

		/// <summary>
		/// The base reads the same node first. This class's read then removes every child except X2,
		/// Y2 and the base's PENCOLOR and POSITION.
		/// </summary>
		public DrawLine(XmlNode node, string objectGuid)
		{
            this.objectGuid = objectGuid;
			objectXmlNode = node;
			base.ObjectGuid = objectGuid;
			base.ObjectXmlNode = node;
			base.ReadSubXmlNode();
			ReadSubXmlNode();
		}
		[System.ComponentModel.Browsable(false)]
		public string ObjectGuid
		{
			get
			{
				return objectGuid;
			}
			set
			{
				objectGuid = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public float X2
		{
			get
			{
				return x2;
			}
			set
			{
				x2 = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public float Y2
		{
			get
			{
				return y2;
			}
			set
			{
				y2 = value;
			}
		}
		#region IXmlObject 成员
		public void ReadSubXmlNode()
		{
			if (objectXmlNode == null)
			{
				return ;
			}
			List<XmlNode> optimisedDeleteNode = new List<XmlNode>();
			// Called with this class's GUID on the node the base read has already processed.
			LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
			string strXmlName = "";
			string strXmlValue = "";
			// float.TryParse uses the current culture, so the decimal separator in the XML must
			// match it. On failure temp is 0, so "abc" gives 0.
			float temp = 0;
			foreach (XmlNode node in objectXmlNode.ChildNodes)
			{
                strXmlName = node.Name.ToUpper();
                strXmlValue = node.InnerText.Trim();
				switch (strXmlName)
				{
					case "X2":
						float.TryParse(strXmlValue,out temp);
						x2 = temp;
						break;
					case "Y2":
						float.TryParse(strXmlValue,out temp);
						y2 = temp;
						break;

					case "PENCOLOR":
					case "POSITION":
						// Already read by the base; kept in the XML.
						break;
					default:
						// Every other non-comment child is removed from the node.
						if (node.NodeType != XmlNodeType.Comment)
						{
							if (!optimisedDeleteNode.Contains(node))
							{
								optimisedDeleteNode.Add(node);
							}
						}
						break;
				}

				// Blank recognised children, such as an empty X2, are read as 0 and then queued
				// for removal too.
				if (BaseForm.OptimizeFlag)
				{
					if (node.InnerText.Trim() == string.Empty)
					{
						if (!optimisedDeleteNode.Contains(node))
						{
							optimisedDeleteNode.Add(node);
						}
					}
				}
			}
			// optimiesed the node
			foreach (XmlNode tempNode in optimisedDeleteNode)
			{
				// Runs regardless of OptimizeFlag.
				objectXmlNode.RemoveChild(tempNode);
			}
		}

		public void SetDefaultValue()
		{
		}

		public void WriteXmlNode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void UpdateXmlNode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Hides the base's ObjectXmlNode; setting it here does not change the base's node.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public XmlNode ObjectXmlNode
		{
			get { return objectXmlNode; }
			set { objectXmlNode = value; }
		}
		#endregion

        
	}
}
