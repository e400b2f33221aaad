/*
 * Copies saved callout settings onto a chart annotation: Read walks the XML nodes holding the
 * callout's own properties and applies text, font and callout style to a CalloutAnnotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization.Charting.ChartTypes;
using System.Windows.Forms.DataVisualization.Charting.Data;
using System.Windows.Forms.DataVisualization.Charting.Borders3D;
using System.Windows.Forms.DataVisualization.Charting.Utilities;
using System.Windows.Forms.DataVisualization.Charting.Formulas;
using System.Xml;
using LuaFrameWork.SMGui.Common.NewChart;
using StrategyMonitor.SMGui.Common;


namespace LuaFrameWork.SMGui.Common.NewChart
{
    public class AnnotationCallout : AnnotationBase 
    {
        #region//Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AnnotationCallout(Annotation annotation)
            : base(annotation)
        {
        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public AnnotationCallout()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// Node names are trimmed and upper-cased, so matching ignores case. Unrecognised names are
        /// skipped, and a later node with the same name overrides an earlier one.
        /// </summary>
        public override void Read(Annotation annotation, List<XmlNode> xnPersonality)
        {
            CalloutAnnotation callout = annotation as CalloutAnnotation;

            foreach (XmlNode xn in xnPersonality)
            {
                string name = xn.Name.ToUpper().Trim();
                string value = xn.InnerText.Trim();

                switch (name)
                {
                    case "TEXT":
                        callout.Text = value;
                        break;
                    case "FONT":
                        {
                            CustomFont font = new CustomFont(xn, string.Empty);
                            if (font == null) { continue; }

                            // Italic and Bold are OR-ed onto Regular, so a font marked both
                            // becomes Bold | Italic; the font colour also becomes the callout's
                            // ForeColor.
                            FontStyle fs = FontStyle.Regular;
                            if (font.Italic) { fs |= FontStyle.Italic; }
                            if (font.Bold) { fs |= FontStyle.Bold; }
                            callout.Font = new Font(font.Type, font.Size, fs);

                            Color fcolor = font.Color;
                            callout.ForeColor = font.Color;
                        }
                        break;
                    case "CALLOUTSTYLE":
                        // The style name is parsed ignoring case. A name that is not a
                        // CalloutStyle member throws ArgumentException out of Read.
                        callout.CalloutStyle = (CalloutStyle)Enum.Parse(typeof(CalloutStyle), value, true);
                        break;
                }
            }
        
        }

    }
}
