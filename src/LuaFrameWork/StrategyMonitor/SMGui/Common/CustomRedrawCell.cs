/*
 * Holds the drawing settings for a custom-painted grid column: highlight colour, gridline colour,
 * six custom colours, a text font, a redraw type and an event condition. These are exposed as
 * Appearance properties for a property grid. The constructor stores the XML element and guid, then
 * reads the recognised child elements. Before reading, StyleHandler is given the element. A
 * REFERENCEEVENT child also registers an EventCondition with the form part found by guid. The
 * buy/sell and open/close cells fetch this object from their column's Tag when painting and read
 * HighLightRowColor, GridLineColor, DrawTxtfont and CustomColor1 to CustomColor3.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomRedrawCell :  IXmlObject
    {
        /// <summary>
        /// Hidden from the property grid and used as the key for looking up the owning form part.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        //单元格名字
        [Description("")]
        [DisplayName("单元格名字")]
        [Category("Appearance")]
        [Browsable(true)]
        public string CellName
        {
            get { return cellname; }
            set { cellname = value; }
        }

        //选中背景色
        [Description("")]
        [DisplayName("选中背景色")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color HighLightRowColor
        {
            get { return highLightRowColor; }
            set { highLightRowColor = value; }
        }

        //重画类型
        [Description("")]
        [DisplayName("重画类型")]
        [Category("Appearance")]
        [Browsable(true)]
        public string RedrawType
        {
            get { return redrawType; }
            set { redrawType = value; }
        }

        //字体设置
        [Description("")]
        [DisplayName("字体设置")]
        [Category("Appearance")]
        [Browsable(true)]
        public CustomFont DrawTxtfont
        {
            get { return drawTxtfont; }
            set { drawTxtfont =value; }
        }

        [Description("")]
        [DisplayName("单元格边线")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color GridLineColor
        {
            get { return gridLineColor; }
            set { gridLineColor = value; }
        }

        [Description("")]
        [DisplayName("颜色1")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor1
        {
            get { return customColor1; }
            set { customColor1 = value; }
        }

        [Description("")]
        [DisplayName("颜色2")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor2
        {
            get { return customColor2; }
            set { customColor2 = value; }
        }

        [Description("")]
        [DisplayName("颜色3")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor3
        {
            get { return customColor3; }
            set { customColor3 = value; }
        }

        [Description("")]
        [DisplayName("颜色4")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor4
        {
            get { return customColor4; }
            set { customColor4 = value; }
        }
        [Description("")]
        [DisplayName("颜色5")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor5
        {
            get { return customColor5; }
            set { customColor5 = value; }
        }

        [Description("")]
        [DisplayName("颜色6")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color CustomColor6
        {
            get { return customColor6; }
            set { customColor6 = value; }
        }

        [Description("")]
        [DisplayName("事件")]
        [Category("Appearance")]
        [Browsable(true)]
        public EventCondition EventConditon 
        {
            get { return eventConditon;}
            set { eventConditon = value; }
        }

        /// <summary>
        /// Stays null unless the XML has a DRAWTXTFONT element. The grid cells read its family,
        /// size, bold and italic flags on every paint.
        /// </summary>
        private CustomFont drawTxtfont;
        /// <summary>
        /// Set only by a REFERENCEEVENT element, which creates a new instance each time one is
        /// read.
        /// </summary>
        private EventCondition eventConditon;

        #region "XML"

        XmlNode objectXmlNode;
        string objectGuid = string.Empty;
        string cellname = string.Empty;
        /// <summary>
        /// Defaults apply when the XML gives no value: red selection fill, black gridlines, and
        /// Color.Empty for the six custom colours.
        /// </summary>
        Color highLightRowColor = Color.Red;
        string redrawType = string.Empty;
        Color gridLineColor = Color.Black;
        Color customColor1 = Color.Empty;
        Color customColor2 = Color.Empty;
        Color customColor3 = Color.Empty;
        Color customColor4 = Color.Empty;
        Color customColor5 = Color.Empty;
        Color customColor6 = Color.Empty;

        /// <summary>
        /// Reading happens inside the constructor, so the guid must already identify a form part if
        /// the XML contains REFERENCEEVENT.
        /// </summary>
        public CustomRedrawCell(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;
            // Called before the loop, so the loop sees the element's children as they stand after
            // StyleHandler has processed it.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {

                // Names are upper-cased but not trimmed, so a name with stray spaces matches no
                // case.
                string key = node.Name.ToUpper();
                string tempString = node.InnerText.Trim();

                if (tempString.StartsWith("\n"))
                {
                    tempString = tempString.Substring(1);
                    node.InnerText = tempString;
                }
                // Keys not listed here, such as CELLNAME, HIGHLIGHTROWCOLOR or GRIDLINECOLOR, are
                // ignored, so those properties keep their field defaults.
                switch (key)
                {
                    //重画类型
                    case "REDRAWTYPE":
                        this.redrawType = tempString;
                        break;
                    //字体设置
                    case "DRAWTXTFONT":
                        // CustomFont reads its own settings from this child element and receives
                        // the same guid.
                        DrawTxtfont = new CustomFont(node, objectGuid);
                        break;
                    //颜色1
                    case "CUSTOMCOLOR1":
                        this.CustomColor1 = ColorHandler.GetColor(tempString);
                        break;
                    //颜色2
                    case "CUSTOMCOLOR2":
                        this.CustomColor2 = ColorHandler.GetColor(tempString);
                        break;
                    //颜色3
                    case "CUSTOMCOLOR3":
                        this.CustomColor3 = ColorHandler.GetColor(tempString);
                        break;
                    //颜色4
                    case "CUSTOMCOLOR4":
                        this.CustomColor4 = ColorHandler.GetColor(tempString);
                        break;
                    //颜色5
                    case "CUSTOMCOLOR5":
                        this.CustomColor5 = ColorHandler.GetColor(tempString);
                        break;
                    //颜色6
                    case "CUSTOMCOLOR6":
                        this.CustomColor6 = ColorHandler.GetColor(tempString);
                        break;
                    //重画条件
                    case "REFERENCEEVENT":
                        // The condition is rebuilt each time. A second REFERENCEEVENT replaces the
                        // condition held by this cell.
                        this.EventConditon = new EventCondition();
                        eventConditon.ReferenceEvent = new ReferenceEvent(node, objectGuid);
                        //添加事件
                        SingleXmlPart xmlForm = LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(objectGuid);
                        // Stored in the form's RedrawCellCondition under the event's Name, so
                        // another cell that registers an event with the same name writes to the
                        // same key.
                        xmlForm.RedrawCellCondition[eventConditon.ReferenceEvent.Name] = eventConditon;
                        break;
                }
            }
            return;
        }

        #endregion

        #region IXmlObject Members

        public void SetDefaultValue()
        {
        }

        public void WriteXmlNode()
        {
        }

        public void UpdateXmlNode()
        {
        }

        #endregion
    }
}
