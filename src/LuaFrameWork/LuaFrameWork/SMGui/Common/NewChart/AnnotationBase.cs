using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace LuaFrameWork.SMGui.Common.NewChart
{
    /// <summary>
    /// Base of the readers that apply layout XML settings to one kind of chart annotation.
    /// </summary>
    public abstract class AnnotationBase : IAnnotation
    {
        private Annotation annotation;

        protected AnnotationBase()
        {
        }

        protected AnnotationBase(Annotation annotation)
        {
            this.annotation = annotation;
        }

        public Annotation Annotation
        {
            get { return annotation; }
        }

        public abstract void Read(Annotation annotation, List<XmlNode> xnPersonality);
    }
}
