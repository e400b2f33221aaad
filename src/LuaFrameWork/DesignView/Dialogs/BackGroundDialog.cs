/*
 * Shows a small form whose controls are built at run time by InitInterface from CurLay and whose
 * OK handling is handed to GraphDialogParts.AddOkCancel as Apply. Apply copies the picked colours
 * and spacings into the Lay and its Graph, writes them to their XML nodes through the shared
 * XmlHandler, then asks Cec, if set, to rebuild the lay group.
 */
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using DesignView.CustomControls;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Graph editor: the background of one chart panel — the lay's BgColor, the cross-hair colour
    /// (Graph.ReticleColor) and the panel's top and bottom spacing. OK writes the values into the
    /// lay's XML and rebuilds the chart page.
    /// </summary>
    public class BackGroundDialog : NewBaseDialog
    {
        private Button btnBack;
        private Button btnReticle;
        private NumericUpDown numTop;
        private NumericUpDown numBottom;

        public GraphEditorControl Cec { get; set; }
        public int CurGroupId { get; set; }
        public Lay CurLay { get; set; }

        public BackGroundDialog()
        {
            Text = "背景设置";
            ClientSize = new Size(300, 170);
        }

        /// <summary>Builds the controls from CurLay; call after setting CurLay.</summary>
        public void InitInterface()
        {
            // Clearing first lets InitInterface be called again without stacking a second set of
            // controls, the OK and Cancel buttons included.
            Controls.Clear();
            Graph graph = CurLay == null ? null : CurLay.Graph;
            Controls.Add(GraphDialogParts.Caption("背景色：", new Point(20, 20)));
            // With no CurLay the buttons show Color.Empty, and Apply later returns without saving
            // anything.
            btnBack = GraphDialogParts.ColorButton(CurLay == null ? Color.Empty : CurLay.BgColor, new Point(120, 16));
            Controls.Add(btnBack);
            Controls.Add(GraphDialogParts.Caption("十字线颜色：", new Point(20, 52)));
            btnReticle = GraphDialogParts.ColorButton(graph == null ? Color.Empty : graph.ReticleColor, new Point(120, 48));
            Controls.Add(btnReticle);
            Controls.Add(GraphDialogParts.Caption("顶部间距：", new Point(20, 84)));
            // Maximum is assigned before Value on purpose: NumericUpDown throws when Value lies
            // outside Minimum (0 by default) to Maximum, and the default Maximum of 100 would
            // reject a stored spacing such as 500.
            numTop = new NumericUpDown { Location = new Point(120, 80), Width = 80, Maximum = 1000, Value = graph == null ? 0 : Clamp(graph.TopSpace) };
            Controls.Add(numTop);
            Controls.Add(GraphDialogParts.Caption("底部间距：", new Point(20, 112)));
            numBottom = new NumericUpDown { Location = new Point(120, 108), Width = 80, Maximum = 1000, Value = graph == null ? 0 : Clamp(graph.BottomSpace) };
            Controls.Add(numBottom);
            GraphDialogParts.AddOkCancel(this, Apply);
        }

        /// <summary>
        /// Pulls a stored spacing into the range the spinners accept, for example -5 gives 0, 1500
        /// gives 1000 and 40 stays 40; on OK the clamped value is what gets saved back.
        /// </summary>
        private static decimal Clamp(int value)
        {
            return value < 0 ? 0 : (value > 1000 ? 1000 : value);
        }

        /// <summary>
        /// Returns true on every path, so the dialog never stays open from here; a null CurLay
        /// saves nothing.
        /// </summary>
        private bool Apply()
        {
            if (CurLay == null)
            {
                return true;
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            CurLay.BgColor = GraphDialogParts.ColorOf(btnBack);
            // An empty colour still replaces the in-memory BgColor, but the XML write is skipped,
            // so the stored value stays as it was.
            if (!CurLay.BgColor.IsEmpty)
            {
                handler.SetXmlNodeValue(CurLay.ObjectXmlNode, "BgColor", ColorHandler.WriteColor(CurLay.BgColor));
            }
            Graph graph = CurLay.Graph;
            // A graph without an XML node keeps all four graph values unchanged, in memory as well
            // as in XML.
            if (graph != null && graph.ObjectXmlNode != null)
            {
                graph.ReticleColor = GraphDialogParts.ColorOf(btnReticle);
                if (!graph.ReticleColor.IsEmpty)
                {
                    handler.SetXmlNodeValue(graph.ObjectXmlNode, "ReticleColor", ColorHandler.WriteColor(graph.ReticleColor));
                }
                graph.TopSpace = (int)numTop.Value;
                graph.BottomSpace = (int)numBottom.Value;
                handler.SetXmlNodeValue(graph.ObjectXmlNode, "TopSpace", graph.TopSpace.ToString());
                handler.SetXmlNodeValue(graph.ObjectXmlNode, "BottomSpace", graph.BottomSpace.ToString());
            }
            // Without Cec the values are still saved, but the chart page is not rebuilt.
            if (Cec != null)
            {
                Cec.ResetLayGroup();
            }
            return true;
        }
    }
}
