/*
 * Lets the user edit a layout's input fields, their display names, its model, strategy, version
 * and event IDs, and which fields a chart uses for its title, X axis, Y axis and preview points.
 * The dialog works on local copies: SaveFieldCache turns the lay's stored field indexes back into
 * field names, and InitInterface fills the field list and ID boxes, so the button handlers change
 * only the dialog's lists. ResetField is the single point where those lists are written back into
 * the lay objects and their XML nodes, converting names back into indexes. Lay and ParentControl
 * must be assigned before any of these run, since each reads lay and ResetField ends by calling
 * parentControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;

namespace DesignView.Dialogs
{
    public partial class FieldDialog : NewBaseDialog
    {
        /// <summary>
        /// Pairs a field name with the colour its title text is drawn in; instances are built from
        /// the lay's TitleTextFieldColor entries and converted back by index in ResetField.
        /// </summary>
        public class ColorField
        {
            /// <summary>
            /// 字段名称
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            /// <summary>
            /// 字段颜色
            /// </summary>
            public Color FieldColor
            {
                get { return fieldColor; }
                set { fieldColor = value; }
            }
            /// <summary>
            /// Defaults mean a ColorField that is never assigned has an empty name and white
            /// colour.
            /// </summary>
            string name = string.Empty;
            Color fieldColor = Color.White;
        }
        /// <summary>
        /// These lists hold field names, not indexes; ResetField resolves each name to its position
        /// in the rebuilt Condition list.
        /// </summary>
        List<string> graphField = new List<string>();//图形输出字段
        string xField = string.Empty;//X轴字段
        List<string> yField = new List<string>();//Y轴字段
        List<ColorField> cfList = new List<ColorField>();//设置主标题的颜色
        /// <summary>
        /// Names here block deletion in btnDelete_Click, and a field used in several roles is added
        /// once per role, so removing it from one role still leaves it protected.
        /// </summary>
        List<string> usedField = new List<string>();//已配置的字段
        //记录绘图预览框中部分选中点的字段
        Dictionary<Shape, List<string>> drawShapeIndexList = new Dictionary<Shape, List<string>>();
        private int groupID = -1;
        public int GroupID
        {
            get { return groupID; }
            set
            {
                groupID = value;
            }
        }
        /// <summary>
        /// 数据源设置窗体
        /// </summary>
        public FieldDialog()
        {
            InitializeComponent();
            this.ShowIcon = true;
            this.Icon = StrategyStudio.Properties.Resources.DZH_Icon_New;
        }

        /// <summary>
        /// Local copy of the lay's field-to-display-name map, so edits are discarded if the dialog
        /// is cancelled and only reach lay.ConditionDic through ResetField.
        /// </summary>
        Dictionary<string, string> conditionDic = new Dictionary<string, string>();//输入字段和显示名称对应字段
        /// <summary>
        /// 根据Condition中的Name查找索引
        /// </summary>
        /// <param name="name">Condition中的Name</param>
        /// <returns>索引</returns>
        public int GetIndexByNameOfCondition(string name)
        {
            // Linear search over the current lay.Condition list; the first match wins and an
            // unknown name gives -1, which callers write out as the string "-1".
            for (int i = 0; i < lay.Condition.Count; i++)
            {
                if (name == lay.Condition[i].Name)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitInterface()
        {
            foreach (Condition c in lay.Condition)
            {
                issueSelectedLB.Items.Add(c.Name);
            }
            // Copied entry by entry so the dialog owns its own dictionary rather than sharing the
            // lay's.
            foreach (string key in lay.ConditionDic.Keys)
            {
                conditionDic[key] = lay.ConditionDic[key];
            }
            txtP.Text = lay.PortfolioID;
            txtS.Text = lay.StrategyID;
            txtV.Text = lay.VersionID;
            txtEventID.Text = this.lay.EventID;
        }
        /// <summary>
        /// 重置接口字段
        /// </summary>
        public void ResetField()
        {
            // The Condition list is rebuilt first, in list-box order, because every later
            // GetIndexByNameOfCondition call must see the new positions; e.g. items a, b, c give a
            // index 0 and c index 2.
            lay.Condition.Clear();
            lay.ConditionDic.Clear();
            foreach (object obj in issueSelectedLB.Items)
            {
                Condition c = new Condition();
                c.Name = obj.ToString();
                // A display name equal to the field name is not stored as ShowName, so
                // ConditionDic then maps the field to itself.
                if (conditionDic.ContainsKey(c.Name) && conditionDic[c.Name] != c.Name)
                {
                    c.ShowName = conditionDic[c.Name];
                }
                lay.Condition.Add(c);
                if (c.ShowName == string.Empty)
                {
                    lay.ConditionDic[c.Name] = c.Name;
                }
                else
                {
                    lay.ConditionDic[c.Name] = c.ShowName;
                }
            }
            StringBuilder sb = new StringBuilder();
            //设置图形输出字段           
            foreach (string s in graphField)
            {
                // Each title field becomes its index plus a trailing semicolon; with fields a, b,
                // c and graphField [c, a] the result is "2;0;".
                sb.Append(GetIndexByNameOfCondition(s).ToString() + ";");
            }
            lay.Graph.TitleTextFieldIndex = sb.ToString();
            XmlHandler.GetInstance4XML().SetXmlNodeValue(lay.Graph.ObjectXmlNode, "TitleTextFieldindex", lay.Graph.TitleTextFieldIndex);
            //设置X轴字段           
            lay.Graph.XFieldIndex = GetIndexByNameOfCondition(xField).ToString();
            XmlHandler.GetInstance4XML().SetXmlNodeValue(lay.Graph.ObjectXmlNode, "XFieldindex", lay.Graph.XFieldIndex);
            //设置Y轴字段
            StringBuilder sb2 = new StringBuilder();
            // Written in yField order, which is the order fields were added, not the order shown
            // in cbYField.
            foreach (string s in yField)
            {
                sb2.Append(GetIndexByNameOfCondition(s).ToString() + ";");
            }
            lay.Graph.YFieldIndex = sb2.ToString();
            XmlHandler.GetInstance4XML().SetXmlNodeValue(lay.Graph.ObjectXmlNode, "YFieldindex", lay.Graph.YFieldIndex);
            //设置图形主标题在QDP中体现方式
            lay.Graph.TitleTextFieldColor = new Dictionary<int, TitleTextFieldColor>();
            foreach (ColorField cf in cfList)
            {
                TitleTextFieldColor ttftc = new TitleTextFieldColor();
                ttftc.Index = GetIndexByNameOfCondition(cf.Name);
                ttftc.TitleColor = cf.FieldColor;
                lay.Graph.TitleTextFieldColor[ttftc.Index] = ttftc;
            }
            //将上面的改动保存
            List<XmlNode> xnList = new List<XmlNode>();
            // Matching nodes are collected first and removed afterwards, since removing children
            // while enumerating ChildNodes would disturb the loop; the name test is
            // case-insensitive.
            foreach (XmlNode xn in lay.Graph.ObjectXmlNode.ChildNodes)
            {
                if (xn.Name.ToUpper() == "TITLETEXTFIELDCOLOR")
                {
                    xnList.Add(xn);
                }
            }
            foreach (XmlNode xn in xnList)
            {
                lay.Graph.ObjectXmlNode.RemoveChild(xn);
            }
            XmlNode temp;
            if (lay.Graph.TitleTextFieldColor.Count > 0)
            {
                //设置TitleTextFieldColor
                temp = XmlHandler.GetInstance4XML().GetXmlNode(lay.Graph.ObjectXmlNode, "Titletextfieldcolor");
                // Each colour entry appends an Index node followed by a Color node into the same
                // parent, so readers pair them by order.
                foreach (TitleTextFieldColor ttftc in lay.Graph.TitleTextFieldColor.Values)
                {
                    XmlHandler.GetInstance4XML().AppendXmlNode("Index", ttftc.Index.ToString(), temp);
                    XmlHandler.GetInstance4XML().AppendXmlNode("Color", ColorHandler.WriteColor(ttftc.TitleColor), temp);
                }
            }

            //设置图形预览框中选中点需要设置字段
            foreach (Shape shape in lay.Graph.Shape)
            {
                if (drawShapeIndexList.ContainsKey(shape))
                {
                    List<string> fieldList = drawShapeIndexList[shape];
                    // Only as many draw points are rewritten as both the saved name list and the
                    // shape's DrawPointIndex list contain; extra entries on either side are left
                    // unchanged.
                    for (int i = 0; i < fieldList.Count; i++)
                    {
                        if (i < shape.DrawPointIndex.Count)
                        {
                            shape.DrawPointIndex[i].Name = GetIndexByNameOfCondition(fieldList[i]).ToString();
                            XmlHandler.GetInstance4XML().SetXmlNodeValue(shape.DrawPointIndex[i].ObjectXmlNode, "Name", shape.DrawPointIndex[i].Name);
                        }
                    }
                }
            }
            //设置模型号、策略号、版本号
            lay.PortfolioID = txtP.Text;
            lay.StrategyID = txtS.Text;
            lay.VersionID = txtV.Text;
            lay.EventID = txtEventID.Text;

            // Every CONDITION child is removed and then re-appended from lay.Condition below, so
            // the XML follows the new field order and drops deleted fields.
            List<XmlNode> xnList2 = new List<XmlNode>();
            foreach (XmlNode xn in lay.ObjectXmlNode.ChildNodes)
            {
                switch (xn.Name.ToUpper())
                {
                    case "CONDITION":
                        xnList2.Add(xn);
                        break;
                }
            }
            foreach (XmlNode xn in xnList2)
            {
                lay.ObjectXmlNode.RemoveChild(xn);
            }
            XmlHandler xh = XmlHandler.GetInstance4XML();
            xh.SetXmlNodeValue(lay.ObjectXmlNode, "PortfolioID", lay.PortfolioID);
            xh.SetXmlNodeValue(lay.ObjectXmlNode, "StrategyID", lay.StrategyID);
            xh.SetXmlNodeValue(lay.ObjectXmlNode, "VersionID", lay.VersionID);
            xh.SetXmlNodeValue(lay.ObjectXmlNode, "EventID", lay.EventID);
            foreach (Condition c in lay.Condition)
            {
                //设置条件输入字段和显示名称
                XmlNode xn = xh.AppendXmlNode("Condition", lay.ObjectXmlNode);
                xh.SetXmlNodeValue(xn, "Name", c.Name);
                // ShowName is written only when it was set above, that is when the display name
                // differs from the field name.
                if (c.ShowName != string.Empty)
                {
                    xh.SetXmlNodeValue(xn, "ShowName", c.ShowName);
                }
            }
            // 保存后恢复布局
            parentControl.ResetLayGroup();
        }
        /// <summary>
        /// 保存数据源设置字段的历史记录
        /// </summary>
        public void SaveFieldCache()
        {
            // Parses the stored index strings back into field names and fills the local lists;
            // calling it twice would add every entry again, since nothing is cleared first.
            if (lay.Graph.TitleTextFieldIndex != null && lay.Graph.TitleTextFieldIndex.Length > 0)
            {
                // RemoveEmptyEntries drops the piece after the trailing semicolon, so "2;0;"
                // yields two indexes.
                string[] s = lay.Graph.TitleTextFieldIndex.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string ss in s)
                {
                    graphField.Add(ChartGraphObj.GetConditionByIndex(ss, lay));
                    usedField.Add(ChartGraphObj.GetConditionByIndex(ss, lay));
                }
            }

            // Cleared first so that confrimBtn_Click sees an empty X field when the lay has none.
            lblTimeKey.Text = string.Empty;
            if (lay.Graph.XFieldIndex != null && lay.Graph.XFieldIndex.Length > 0)
            {
                // Any semicolons are stripped before the lookup, so both "3" and "3;" resolve.
                xField = ChartGraphObj.GetConditionByIndex(lay.Graph.XFieldIndex.Replace(";", ""), lay);
                usedField.Add(xField);
                lblTimeKey.Text = xField;
            }

            if (lay.Graph.YFieldIndex != null && lay.Graph.YFieldIndex.Length > 0)
            {
                string[] s = lay.Graph.YFieldIndex.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length > 0)
                {
                    foreach (string ss in s)
                    {
                        yField.Add(ChartGraphObj.GetConditionByIndex(ss, lay));
                        usedField.Add(ChartGraphObj.GetConditionByIndex(ss, lay));
                        cbYField.Items.Add(ChartGraphObj.GetConditionByIndex(ss, lay));
                    }
                    // Selects the first Y field so the remove button and later inserts start from
                    // a valid position.
                    cbYField.SelectedIndex = 0;
                }
            }
            if (lay.Graph.TitleTextFieldColor != null && lay.Graph.TitleTextFieldColor.Count > 0)
            {
                foreach (TitleTextFieldColor ttfc in lay.Graph.TitleTextFieldColor.Values)
                {
                    string fieldName = ChartGraphObj.GetConditionByIndex(ttfc.Index.ToString(), lay);
                    Color fieldColor = ttfc.TitleColor;
                    ColorField cf = new ColorField();
                    cf.Name = fieldName;
                    cf.FieldColor = fieldColor;
                    cfList.Add(cf);
                }
            }
            if (lay.Graph.Shape != null && lay.Graph.Shape.Count > 0)
            {
                foreach (Shape shape in lay.Graph.Shape)
                {
                    if (shape.DrawPointIndex != null && shape.DrawPointIndex.Count > 0)
                    {
                        // A shape gets an entry only if it has draw points; points with empty
                        // names are skipped, so list positions can be fewer than the shape's
                        // points.
                        drawShapeIndexList[shape] = new List<string>();
                        foreach (DrawPointIndex pointIndex in shape.DrawPointIndex)
                        {
                            if (pointIndex.Name != null && pointIndex.Name.Length > 0)
                            {
                                drawShapeIndexList[shape].Add(ChartGraphObj.GetConditionByIndex(pointIndex.Name.Replace(";", ""), lay));
                            }
                        }
                    }
                }
            }
        }
        #region 变量定义
        DesignView.CustomControls.GraphEditorControl parentControl;
        public DesignView.CustomControls.GraphEditorControl ParentControl
        {
            get { return parentControl; }
            set { parentControl = value; }
        }
        UserDesign.SMGui.Common.Lay lay;
        public Lay Lay
        {
            get { return lay; }
            set { lay = value; }
        }
        #endregion
        #region 事件
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Closes without calling ResetField, so the lay keeps its previous state.
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With extended multi-selection enabled, only SelectedItem, the first selected entry,
            // is considered.
            if (issueSelectedLB.SelectedItem != null)
            {
                string temp = issueSelectedLB.SelectedItem.ToString();
                // Fields serving as title, X or Y field are refused here to avoid leaving their
                // indexes pointing at a removed condition.
                if (usedField.Contains(temp))
                {
                    MessageBox.Show("该字段已在图形中被使用，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                issueSelectedLB.Items.Remove(issueSelectedLB.SelectedItem);
                conditionDic.Remove(temp);
            }
            else
            {
                MessageBox.Show("请选择要删除的字段", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string txt = txtInput.Text;
            string sName = txtShowName.Text;
            if (txt == null || txt.Length == 0)
            {
                MessageBox.Show("请添加要输入的字段！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (sName == null || sName.Length == 0)
            {
                MessageBox.Show("请输入显示名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Duplicate check compares exact, case-sensitive text against every list entry.
            if (txt != null && txt.Length > 0)
            {
                foreach (object obj in issueSelectedLB.Items)
                {
                    if (obj.ToString().Equals(txt))
                    {
                        MessageBox.Show("该字段已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                issueSelectedLB.Items.Add(txt);
                txtInput.Text = string.Empty;
                txtShowName.Text = string.Empty;
                // The display name is recorded here for new fields; txtShowName_TextChanged only
                // updates keys that already exist.
                conditionDic[txt] = sName; 
            }
        }

        private void confrimBtn_Click(object sender, EventArgs e)
        {
            // The X label is the signal that an X field is set; SaveFieldCache and
            // btnSelectTimeKey_Click are the only places that fill it.
            if (lblTimeKey.Text == string.Empty)
            {
                MessageBox.Show("请配置X轴字段！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ResetField();
            this.Close();
        }

        private void btnSelectTimeKey_Click(object sender, EventArgs e)
        {
            if (issueSelectedLB.SelectedItem != null)
            {
                // The previous X field loses one usage entry before the new one is added, keeping
                // usedField in step with the roles actually held.
                usedField.Remove(xField);
                lblTimeKey.Text = issueSelectedLB.SelectedItem.ToString();
                usedField.Add(lblTimeKey.Text);
                xField = lblTimeKey.Text;
            }
            else
            {
                MessageBox.Show("请选择要设置的字段!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnRemoveYField_Click(object sender, EventArgs e)
        {
            if (cbYField.SelectedItem != null)
            {
                // Removes the first matching occurrence from yField and one usage entry from
                // usedField, then the combo item itself.
                yField.Remove(cbYField.SelectedItem.ToString());
                usedField.Remove(cbYField.SelectedItem.ToString());
                cbYField.Items.Remove(cbYField.SelectedItem);
            }
            else
            {
                MessageBox.Show("请选择要删除的项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnAddYField_Click(object sender, EventArgs e)
        {
            if (issueSelectedLB.SelectedItem != null)
            {
                if (yField.Contains(issueSelectedLB.SelectedItem.ToString()))
                {
                    MessageBox.Show("该字段已被添加!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                usedField.Add(issueSelectedLB.SelectedItem.ToString());
                yField.Add(issueSelectedLB.SelectedItem.ToString());
                // Inserted right after the current selection; with nothing selected SelectedIndex
                // is -1, so the item goes to position 0 and becomes selected.
                cbYField.Items.Insert(cbYField.SelectedIndex + 1, issueSelectedLB.SelectedItem.ToString());
                cbYField.SelectedIndex = cbYField.SelectedIndex + 1;
            }
            else
            {
                MessageBox.Show("请选择要添加的字段!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        private void issueSelectedLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (issueSelectedLB.SelectedItem != null)
            {
                txtInput.Text = issueSelectedLB.SelectedItem.ToString();
                // Loads the saved display name for the chosen field so it can be edited in place.
                txtShowName.Text = conditionDic[txtInput.Text];
            }
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            // The focus test separates typing from programmatic changes, so selecting a list item
            // does not overwrite its stored display name with the field name.
            if (txtInput.Focused)
            {
                txtShowName.Text = txtInput.Text;
            }
        }

        private void txtShowName_TextChanged(object sender, EventArgs e)
        {
            // Only edits typed by the user are saved, and only for a field already in the list, so
            // the text set by list selection does not write back.
            if (txtShowName.Focused)
            {
                string txt = txtInput.Text;
                string sName = txtShowName.Text;
                if (txt != null && txt.Length > 0)
                {
                    if (conditionDic.ContainsKey(txt))
                    {
                        conditionDic[txt] = sName;
                    }
                }
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确定将：\n模型号设置为'$PortfolioID'\n策略号设置为'$StrategyID'\n版本号设置为'$VersionID'?", "恢复默认",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Only the text boxes change; the values reach the lay when confirm runs
                // ResetField.
                txtP.Text = "$PortfolioID";
                txtS.Text = "$StrategyID";
                txtV.Text = "$VersionID";
            }
        }
    }
}
