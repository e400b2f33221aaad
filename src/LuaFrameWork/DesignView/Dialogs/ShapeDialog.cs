/*
 * InitInterface rebuilds every control from CurLay and CurShape, so those properties must be set
 * first, along with a SetPanelVisible call if a type other than a line should be preselected,
 * because the type combo starts at the shapeType field that call sets. Changing the type combo
 * updates shapeType, which FillStyles, the field pickers and Apply all read. Apply is registered
 * as the OK action. It collects the pickers' indexes, turns them into the point-index string with
 * BuildPointIndex, and builds a new Shape from the style, colour, width and dash controls. It then
 * puts that shape's XML into the graph before the graph and page are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Common;
using DesignView.CustomControls;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Graph editor: adds a shape to a chart panel or edits the picked one. A shape is a line
    /// (ShapeType 0), bars (1) or candles (2); its DrawPointIndex value lists the lay's condition
    /// indexes it draws, separated by ';' (one field for a line or bars; open, high, low and close
    /// for candles), and its first DrawShapeElement holds colour, width and dashing. ShapeStyle is
    /// 0 Line / 1 Bar / 2 3D for bars and 0 Standard / 1 American / 2 3D for candles.
    /// OK rebuilds the shape's XML element (Shape.CreateShapeNode), puts it into the lay's graph
    /// (replacing the old one when editing) and redraws the page.
    /// </summary>
    public class ShapeDialog : NewBaseDialog
    {
        /// <summary>
        /// Caption prefixes for the four candle pickers, in the order their indexes are written to
        /// DrawPointIndex. SetPanelVisible indexes this array by picker position.
        /// </summary>
        private static readonly string[] CandleParts = { "开盘价", "最高价", "最低价", "收盘价" };

        private ComboBox cboType;
        private ComboBox cboStyle;
        /// <summary>
        /// After InitInterface this holds four pickers, whose positions match the ';'-separated
        /// parts of DrawPointIndex. Only the first is used for lines and bars.
        /// </summary>
        private readonly List<ComboBox> fieldBoxes = new List<ComboBox>();
        private readonly List<Label> fieldLabels = new List<Label>();
        private Button btnColor;
        private NumericUpDown numWidth;
        private CheckBox chkDash;
        /// <summary>
        /// Current shape type, kept in 0..2. It stays 0 until SetPanelVisible sets it.
        /// </summary>
        private int shapeType;

        public GraphEditorControl ParentControl { get; set; }
        public bool CreateNew { get; set; }
        public Shape CurShape { get; set; }
        public int CurGroupID { get; set; }
        public Lay CurLay { get; set; }

        public ShapeDialog()
        {
            Text = "线条设置";
            ClientSize = new Size(340, 300);
        }

        /// <summary>Chooses which field pickers show: one for a line or bars, four for candles.</summary>
        public void SetPanelVisible(int shapeType)
        {
            // Out-of-range values fall back to a line, so -1 (nothing selected) and 5 both give 0.
            this.shapeType = shapeType < 0 || shapeType > 2 ? 0 : shapeType;
            for (int i = 0; i < fieldBoxes.Count; i++)
            {
                bool visible = this.shapeType == 2 || i == 0;
                fieldBoxes[i].Visible = visible;
                fieldLabels[i].Visible = visible;
                fieldLabels[i].Text = this.shapeType == 2 ? CandleParts[i] + "：" : "字段：";
            }
        }

        /// <summary>Builds the controls from CurLay and (when editing) CurShape.</summary>
        public void InitInterface()
        {
            // Clearing first lets InitInterface run again without doubling the controls or the
            // picker lists.
            Controls.Clear();
            fieldBoxes.Clear();
            fieldLabels.Clear();

            Controls.Add(GraphDialogParts.Caption("类型：", new Point(12, 16)));
            cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Width = 220 };
            cboType.Items.AddRange(new object[] { "线", "柱状图", "K线图" });
            Controls.Add(cboType);

            Controls.Add(GraphDialogParts.Caption("样式：", new Point(12, 46)));
            cboStyle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 42), Width = 220 };
            Controls.Add(cboStyle);

            for (int i = 0; i < 4; i++)
            {
                Label label = GraphDialogParts.Caption("字段：", new Point(12, 76 + i * 28));
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 72 + i * 28), Width = 220 };
                // Apply stores each picker's SelectedIndex directly, so the order of the entries
                // filled here is the index order written to DrawPointIndex.
                GraphDialogParts.FillFields(combo, CurLay);
                fieldLabels.Add(label);
                fieldBoxes.Add(combo);
                Controls.Add(label);
                Controls.Add(combo);
            }

            // Only the first draw element is read. With no shape or no elements, the defaults
            // below apply: red, width 1 and solid.
            DrawShapeElement element = CurShape != null && CurShape.DrawShapeElement != null && CurShape.DrawShapeElement.Count > 0 ? CurShape.DrawShapeElement[0] : null;
            Controls.Add(GraphDialogParts.Caption("颜色：", new Point(12, 192)));
            btnColor = GraphDialogParts.ColorButton(element == null ? Color.Red : element.LineColor, new Point(100, 188));
            Controls.Add(btnColor);
            Controls.Add(GraphDialogParts.Caption("线宽：", new Point(190, 192)));
            // The width is clamped into the control's 1..10 range, because assigning a Value
            // outside Minimum and Maximum throws. For example, 0 becomes 1 and 14 becomes 10.
            numWidth = new NumericUpDown { Location = new Point(240, 189), Width = 80, Minimum = 1, Maximum = 10, Value = element == null || element.LineWidth < 1 ? 1 : Math.Min(10, element.LineWidth) };
            Controls.Add(numWidth);
            chkDash = new CheckBox { Text = "虚线", AutoSize = true, Location = new Point(100, 220), Checked = element != null && element.LineType };
            Controls.Add(chkDash);

            // The handler is attached before SelectedIndex is set. The combo starts with no
            // selection and shapeType is 0..2, so the assignment below always raises it and runs
            // SetPanelVisible and FillStyles.
            cboType.SelectedIndexChanged += delegate
            {
                SetPanelVisible(cboType.SelectedIndex);
                FillStyles();
            };
            cboType.SelectedIndex = shapeType;
            FillStyles();
            if (CurShape != null)
            {
                // The stored style is applied only if it exists in this type's list. Otherwise the
                // 0 that FillStyles selected stays.
                if (CurShape.ShapeStyle >= 0 && CurShape.ShapeStyle < cboStyle.Items.Count)
                {
                    cboStyle.SelectedIndex = CurShape.ShapeStyle;
                }
                string value = CurShape.DrawPointIndex != null && CurShape.DrawPointIndex.Count > 0 ? CurShape.DrawPointIndex[0].Value : null;
                // A missing value becomes one empty part that fails to parse, leaving the pickers
                // unselected. For "0;1;2;3" the four pickers get indexes 0, 1, 2 and 3.
                string[] parts = (value ?? string.Empty).Split(';');
                for (int i = 0; i < parts.Length && i < fieldBoxes.Count; i++)
                {
                    int index;
                    // Parts that are not numbers or fall outside the picker's list are skipped,
                    // and that picker keeps no selection.
                    if (int.TryParse(parts[i], out index) && index >= 0 && index < fieldBoxes[i].Items.Count)
                    {
                        fieldBoxes[i].SelectedIndex = index;
                    }
                }
            }
            SetPanelVisible(shapeType);
            GraphDialogParts.AddOkCancel(this, Apply);
        }

        /// <summary>
        /// Refills the style list for the current shapeType and selects its first entry, so any
        /// type change resets the style to 0.
        /// </summary>
        private void FillStyles()
        {
            cboStyle.Items.Clear();
            if (shapeType == 1)
            {
                cboStyle.Items.AddRange(new object[] { "Line", "Bar", "3D" });
            }
            else if (shapeType == 2)
            {
                cboStyle.Items.AddRange(new object[] { "Standard", "American", "3D" });
            }
            else
            {
                cboStyle.Items.Add("Line");
            }
            cboStyle.SelectedIndex = 0;
        }

        /// <summary>The DrawPointIndex value of the chosen fields ("3" or "0;1;2;3"); null when a needed field is missing.</summary>
        public static string BuildPointIndex(int shapeType, IList<int> selectedIndexes)
        {
            // Candles need four fields (open, high, low and close), and a line or bars needs one.
            // Entries past that count are ignored, so type 0 with [3, -1, -1, -1] gives "3".
            int needed = shapeType == 2 ? 4 : 1;
            if (selectedIndexes == null || selectedIndexes.Count < needed)
            {
                return null;
            }
            List<string> parts = new List<string>();
            for (int i = 0; i < needed; i++)
            {
                // An unselected picker reports -1, which makes the whole result null.
                if (selectedIndexes[i] < 0)
                {
                    return null;
                }
                parts.Add(selectedIndexes[i].ToString());
            }
            return string.Join(";", parts.ToArray());
        }

        private bool Apply()
        {
            if (CurLay == null || CurLay.Graph == null || CurLay.Graph.ObjectXmlNode == null)
            {
                return true;
            }
            List<int> selected = new List<int>();
            // All four pickers are read, hidden ones too, and BuildPointIndex uses only as many as
            // the type needs.
            foreach (ComboBox combo in fieldBoxes)
            {
                selected.Add(combo.SelectedIndex);
            }
            string pointIndex = BuildPointIndex(shapeType, selected);
            if (pointIndex == null)
            {
                MessageBox.Show(this, "请选择线条要显示的字段。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            Graph graph = CurLay.Graph;
            Shape shape = new Shape();
            shape.ShapeType = shapeType;
            shape.ShapeStyle = Math.Max(0, cboStyle.SelectedIndex);
            DrawPointIndex index = new DrawPointIndex();
            index.Value = pointIndex;
            shape.DrawPointIndex.Add(index);
            DrawShapeElement element = new DrawShapeElement();
            // An edited shape keeps its old first element's name, and a new one is named "Shape".
            element.Name = CurShape != null && CurShape.DrawShapeElement.Count > 0 ? CurShape.DrawShapeElement[0].Name : "Shape";
            element.LineColor = GraphDialogParts.ColorOf(btnColor);
            element.LineWidth = (int)numWidth.Value;
            element.LineType = chkDash.Checked;
            shape.DrawShapeElement.Add(element);

            XmlNode node = shape.CreateShapeNode();
            // A new shape gets one more than the highest ID in the graph, so IDs 1, 2 and 5 give
            // 6. An edit keeps its own ID.
            int shapeID = NextShapeID(graph);
            if (!CreateNew && CurShape != null)
            {
                shapeID = CurShape.ShapeID;
            }
            XmlHandler.GetInstance4XML().AppendXmlNode("ShapeID", shapeID.ToString(), node);

            // ReplaceChild keeps the element's place among its siblings. Without the old node or
            // its parent, the new element is appended to the end of the graph element instead.
            if (!CreateNew && CurShape != null && CurShape.ObjectXmlNode != null && CurShape.ObjectXmlNode.ParentNode != null)
            {
                CurShape.ObjectXmlNode.ParentNode.ReplaceChild(node, CurShape.ObjectXmlNode);
            }
            else
            {
                graph.ObjectXmlNode.AppendChild(node);
            }
            // The graph re-reads its element, so its Shape list matches the XML again.
            if (graph.ObjectTreeNode != null)
            {
                graph.ObjectTreeNode.Nodes.Clear();
            }
            graph.ReadSubXmlNode();
            if (ParentControl != null)
            {
                ParentControl.ResetLayGroup();
            }
            return true;
        }

        /// <summary>
        /// A missing or empty Shape list starts IDs at 1.
        /// </summary>
        private static int NextShapeID(Graph graph)
        {
            int max = 0;
            if (graph.Shape != null)
            {
                foreach (Shape shape in graph.Shape)
                {
                    max = Math.Max(max, shape.ShapeID);
                }
            }
            return max + 1;
        }
    }
}
