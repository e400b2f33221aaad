/*
 * Single-method contract that receives a chart Annotation together with a list of XML nodes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms.DataVisualization.Charting;

namespace LuaFrameWork.SMGui.Common.NewChart
{
    public interface IAnnotation
    {
        void Read(Annotation annotation, List<XmlNode> xnPersonality);
    }
}
