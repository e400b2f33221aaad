/*
 * Lets the user choose which of a lay's conditions make up its graph's title, and pick the title
 * colour, then stores both on the Graph and in its XML node. InitInterface must run after CurLay
 * is set. It rebuilds every control, pre-checks the items whose indexes appear in
 * TitleTextFieldIndex, and wires OK to Apply. Apply joins the checked indexes with ';', writes
 * them and the colour, and then asks the editor control to reset its lay group. ParseIndexes
 * reverses that join.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using DesignView.CustomControls;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Graph editor: the title of one chart panel — which condition fields are joined into the
    /// title (Graph.TitleTextFieldIndex, indexes into the lay's conditions separated by ';') and
    /// the title colour (Graph.TitleColor). OK writes both into the graph's XML and rebuilds the page.
    /// </summary>
    public class GraphTitleDialog : NewBaseDialog
    {
        private CheckedListBox fieldList;
        private Button btnColor;

        /// <summary>
        /// The editor that gets ResetLayGroup after Apply; when it is null, no reset is requested.
        /// </summary>
        public GraphEditorControl Cec { get; set; }
        public int CurGroupId { get; set; }
        public Lay CurLay { get; set; }

        public GraphTitleDialog()
        {
            Text = "标题设置";
            ClientSize = new Size(320, 300);
        }

        /// <summary>Builds the controls from CurLay; call after setting CurLay.</summary>
        public void InitInterface()
        {
            // Clearing first lets InitInterface be called again without duplicating the controls.
            Controls.Clear();
            Graph graph = CurLay == null ? null : CurLay.Graph;
            Controls.Add(GraphDialogParts.Caption("标题显示的字段：", new Point(12, 12)));
            fieldList = new CheckedListBox { Location = new Point(12, 32), Size = new Size(296, 180), CheckOnClick = true };
            Controls.Add(fieldList);
            // With no graph the set is empty, so no item starts checked.
            HashSet<int> chosen = ParseIndexes(graph == null ? null : graph.TitleTextFieldIndex);
            if (CurLay != null && CurLay.Condition != null)
            {
                for (int i = 0; i < CurLay.Condition.Count; i++)
                {
                    Condition condition = CurLay.Condition[i];
                    string shown = string.IsNullOrEmpty(condition.ShowName) ? condition.Name : condition.Name + " (" + condition.ShowName + ")";
                    // The list position i is the condition index, which is what Apply writes back
                    // through CheckedIndices.
                    fieldList.Items.Add(shown, chosen.Contains(i));
                }
            }
            Controls.Add(GraphDialogParts.Caption("标题颜色：", new Point(12, 226)));
            // A missing graph passes Color.Empty, which the colour button shows as the window
            // colour.
            btnColor = GraphDialogParts.ColorButton(graph == null ? Color.Empty : graph.TitleColor, new Point(90, 222));
            Controls.Add(btnColor);
            GraphDialogParts.AddOkCancel(this, Apply);
        }

        /// <summary>"0;2;3" → {0, 2, 3}; anything that is not a number is skipped.</summary>
        public static HashSet<int> ParseIndexes(string text)
        {
            HashSet<int> result = new HashSet<int>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index;
                // Negative numbers are dropped as well. For example, "0; 2;x;-1;2" gives {0, 2}:
                // the space is trimmed, "x" and "-1" are skipped, and the repeated 2 is kept once.
                if (int.TryParse(part.Trim(), out index) && index >= 0)
                {
                    result.Add(index);
                }
            }
            return result;
        }

        private bool Apply()
        {
            Graph graph = CurLay == null ? null : CurLay.Graph;
            if (graph == null || graph.ObjectXmlNode == null)
            {
                // Without a graph or an XML node there is nothing to write, and returning true
                // still closes the dialog.
                return true;
            }
            List<string> indexes = new List<string>();
            foreach (int index in fieldList.CheckedIndices)
            {
                indexes.Add(index.ToString());
            }
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // Checked indices come back in list order, so checking items 3 and 0 stores "0;3".
            // With nothing checked, an empty string is stored and written.
            graph.TitleTextFieldIndex = string.Join(";", indexes.ToArray());
            handler.SetXmlNodeValue(graph.ObjectXmlNode, "TitleTextFieldIndex", graph.TitleTextFieldIndex);
            graph.TitleColor = GraphDialogParts.ColorOf(btnColor);
            // An empty colour is set on the object but not written, so any TitleColor already in
            // the XML stays as it was.
            if (!graph.TitleColor.IsEmpty)
            {
                handler.SetXmlNodeValue(graph.ObjectXmlNode, "TitleColor", ColorHandler.WriteColor(graph.TitleColor));
            }
            if (Cec != null)
            {
                // The reset is requested only after the object and the XML have been updated.
                Cec.ResetLayGroup();
            }
            return true;
        }
    }
}
