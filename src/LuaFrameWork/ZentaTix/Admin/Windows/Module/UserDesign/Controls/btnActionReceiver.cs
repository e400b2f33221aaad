/*
 * Holds what a button action targets: a receiver object, a report ID, a receiver scope and field
 * mappings, all editable in a property grid. SaveToXml sets ReceiverObject and ReportID directly
 * but rebuilds ValueSourceFields from scratch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
	[Serializable()]
	public class BtnActionReceiver
	{
		/// <summary>
		/// Starts at -1 and is saved as decimal text, so an unset ID appears as "-1".
		/// </summary>
		private int reportID = -1;

		private List<FieldMapField> fieldMapList = new List<FieldMapField>();

		private String receiverObject;
		private String receiverScope;
		
		[Description("响应事件，对应到InEventList中的In事件配置(若不填则inEvent事件根据button/inEvent节点进行配置)支持 1.selectAll 2.refreshTable 3.InEventDialog4.支持CustomAccountQuery报表"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("ReceiverObject")]
		public string ReceiverObject
		{
			get
			{
				return receiverObject;
			}
			set
			{
				receiverObject = value;
			}
		}

		[Description("receiverObject填写CustomAccountQuery时，此项有效。reportID填写和<ReportConfigList>中的reportID对应。"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("ReportID")]
		public int ReportID
		{
			get
			{
				return reportID;
			}
			set
			{
				reportID = value;
			}
		}

		[Description("显示为{subID}.{layID}（如果是主的workSpace可以省略{formID}）或{formID}.{subID}.{layID}， 表示方法作用区域；若需要取Button所在Panel中的控件中的值，则填当前ButtonID，并且fieldMap中的field填所对应的控件名"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("ReceiverScope")]
		public string ReceiverScope
		{
			get
			{
				return receiverScope;
			}
			set
			{
				receiverScope = value;
			}
		}

		[Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(UITypeEditor)), ReadOnly(false)]
		public List<FieldMapField> FieldMapList
		{
			get
			{
				return fieldMapList;
			}
			set
			{
				fieldMapList = value;
			}
		}

		public void SaveToXml(XmlNode parentNode)
		{
			XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

			XmlNode childNode1 = xmlHandler.GetXmlNode(parentNode, "ReceiverObject");
			childNode1.InnerText = receiverObject;

			childNode1 = xmlHandler.GetXmlNode(parentNode, "ReportID");
			childNode1.InnerText = reportID.ToString();

			// The existing node is looked up only so it can be swapped out at the end; its
			// contents are not reused.
			childNode1 = xmlHandler.GetXmlNode(parentNode, "ValueSourceFields");

			// Must come from the document parentNode belongs to, or ReplaceChild throws.
			XmlNode valueSourceFieldsNode = xmlHandler.XmlDoc.CreateElement("ValueSourceFields");

			XmlNode childNode2 = xmlHandler.XmlDoc.CreateElement("ReceiverScope");
			childNode2.InnerText = receiverScope;
			valueSourceFieldsNode.AppendChild(childNode2);

			childNode2 = xmlHandler.XmlDoc.CreateElement("FieldMap");

			foreach (FieldMapField field in fieldMapList)
			{
				field.ObjectXmlNode = childNode2;
				field.WriteXmlNode();
			}

			valueSourceFieldsNode.AppendChild(childNode2);
			
			// The swap drops any earlier scope and mappings in one step and keeps the element's
			// position. The old node must be a direct child of parentNode.
			parentNode.ReplaceChild(valueSourceFieldsNode, childNode1);
		}

		public override string ToString()
		{
			return "ActionReceiver";
		}

	}
}
