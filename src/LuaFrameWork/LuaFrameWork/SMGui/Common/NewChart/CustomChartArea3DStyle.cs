/*
 * Extends the chart area's 3D style so its settings can be read from the child elements of an XML
 * node. Element names are matched in upper case after trimming, and unknown names are ignored.
 */
using System;
using System.Xml;
using System.Windows.Forms.DataVisualization.Charting;
using StrategyMonitor.SMGui.Common;


namespace LuaFrameWork.SMGui.Common.NewChart
{
    public class CustomChartArea3DStyle : ChartArea3DStyle, IXmlObject
    {
     

        public CustomChartArea3DStyle()
         {

        }

        /// <summary>
        /// Stores the node and reads it straight away, so every setting is applied when
        /// construction finishes.
        /// </summary>
        public CustomChartArea3DStyle(XmlNode node, string objectGuid)
         {
             this.ObjectGuid = objectGuid;
             this.ObjectXmlNode = node;
             ReadSubXmlNode();
        }


        #region IXmlObject Members
        public string ObjectGuid{ get; set; }
        public XmlNode ObjectXmlNode{ get; set; }
      
         public void ReadSubXmlNode() 
         {
             // The parameterless constructor leaves the node null, and in that case nothing is
             // read.
             if (this.ObjectXmlNode == null)
             {
                 return;
             }

            foreach (XmlNode nodetemp in this.ObjectXmlNode.ChildNodes)
            {
                string nodeName = nodetemp.Name.ToUpper().Trim();
                string nodeInnerText = nodetemp.InnerText.Trim();

                

               
                switch (nodeName)
                {
                    case "ENABLE3D":
                        this.Enable3D = SetterHelper.GetBool(nodeInnerText);
                        break;
                    case "INCLINATION":
                        // The current value is passed as the fallback, so text that cannot be used
                        // keeps whatever is already set.
                        this.Inclination = SetterHelper.GetInt(nodeInnerText, this.Inclination);
                        break;
                    case "ISCLUSTERED":
                        this.IsClustered = SetterHelper.GetBool(nodeInnerText);
                        break;
                    case "ISRIGHTANGLEAXES":
                        this.IsRightAngleAxes = SetterHelper.GetBool(nodeInnerText);
                        break;
                    case "LIGHTSTYLE":
                        // Parsed ignoring case. Text that is not a LightStyle name makes
                        // Enum.Parse throw, and this method does not catch it.
                        this.LightStyle = (LightStyle)Enum.Parse(typeof(LightStyle), nodeInnerText, true);
                        break;
                    case "PERSPECTIVE":
                        // Passes bounds of 0 and 100, with the current value as the default.
                        this.Perspective = SetterHelper.GetInt(nodeInnerText, 0, 100, this.Perspective);
                        break;
                    case "POINTDEPTH":
                        // PointDepth and PointGapDepth both use bounds of 0 and 1000.
                        this.PointDepth = SetterHelper.GetInt(nodeInnerText, 0, 1000, this.PointDepth);
                        break;
                    case "POINTGAPDEPTH":
                        this.PointGapDepth = SetterHelper.GetInt(nodeInnerText, 0, 1000, this.PointGapDepth);
                        break;
                    case "ROTATION":
                        this.Rotation = SetterHelper.GetInt(nodeInnerText, this.Rotation);
                        break;
                    case "WALLWIDTH":
                        this.WallWidth = SetterHelper.GetInt(nodeInnerText, this.WallWidth);
                        break;
                }

               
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
        #endregion
    }
}
