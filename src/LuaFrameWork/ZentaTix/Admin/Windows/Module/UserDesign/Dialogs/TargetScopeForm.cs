/*
 * Shows a tree of the shared workspace, form, layout and event nodes and lets the user pick one,
 * turning the choice into a dotted scope path such as "WS1.SW2.T1". On load, InitTargetScopeForm
 * takes the root nodes from XmlHandler's luaTreeNodeList, rebuilds the control leaves under
 * control-event and in-event nodes from the ControlEventList and InEventList tables, then sets
 * icons and display names. Selecting a node builds the path in the read-only text box, mostly by
 * walking up through Sub, FormInfo and WorkSpacePart ancestors. OK copies that text into ScopeText
 * and raises GenerateScopeEvent. CurrentWorkspaceID should be set before the form is shown,
 * because in-event leaves only give a path inside that workspace.
 */
using System;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public partial class TargetScopeForm : Form
    {
        /// <summary>
        /// Compared with the root workspace ID of a selected in-event leaf; when they differ, the
        /// selection yields no path.
        /// </summary>
        private string currentWorkspaceID = string.Empty;//当前编辑的工作空间ID
        /// <summary>
        /// Filled only by okBtn_Click from the text box, so it holds the last confirmed path and
        /// stays empty if the dialog is cancelled.
        /// </summary>
        private string scopeText = string.Empty;
        /// <summary>
        /// Raised from okBtn_Click after ScopeText is set, so handlers can read ScopeText from the
        /// sender; the EventArgs passed is null.
        /// </summary>
        public event EventHandler GenerateScopeEvent;

        #region 属性
        /// <summary>
        /// Set by the caller before the form loads; AfterSelect reads it to decide whether in-event
        /// control leaves produce a path.
        /// </summary>
        public string CurrentWorkspaceID
        {
            get { return currentWorkspaceID; }
            set { currentWorkspaceID = value; }
        }
        /// <summary>
        /// Result of the dialog: the path that was in the text box when OK was pressed or Enter was
        /// hit in the tree.
        /// </summary>
        public string ScopeText
        {
            get { return scopeText; }
            set { scopeText = value; }
        }
        #endregion

        public TargetScopeForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化目标窗体【先设置其他参数，再Show出来】
        /// </summary>
        public void InitTargetScopeForm()
        {
            this.treeView1.Nodes.Clear();
            string workspaceID = string.Empty;

            // The nodes come from the shared XmlHandler list and are added as they are, so this
            // tree shows the same node objects that list holds.
            foreach (CustomTreeNode parentNode in XmlHandler.GetInstance4XML().luaTreeNodeList)
            {
                // Reset on each pass so a root that is not a WorkSpacePart looks up events under
                // the empty-string key, not under the previous root's ID.
                workspaceID = string.Empty;
                if (parentNode != null && parentNode.XmlObject.GetType() == typeof(WorkSpacePart))
                {
                    WorkSpacePart wsObj = parentNode.XmlObject as WorkSpacePart; workspaceID = wsObj.WorkSpaceID;
                }
                // Control leaves are filled in before the root joins the tree, so the icon pass on
                // the next lines reaches them too.
                AddControlNode(workspaceID, parentNode);
 
                this.treeView1.Nodes.Add(parentNode);
                SetNodeImage(parentNode);
            }

            // Runs after every root is added, because it only walks the nodes currently in
            // treeView1.
            SetXMLObjKeyFieldValue();
            if (treeView1.Nodes.Count > 0)
            {
                foreach (TreeNode node in treeView1.Nodes)
                {
                    node.Expand();
                }
            }
        }
        private void TargetScopeForm_Load(object sender, EventArgs e)
        {
            InitTargetScopeForm();
        }
        /// <summary>
        /// Walks the subtree depth-first. A node that matches one of the two event patterns has its
        /// children cleared and rebuilt from the event tables and is not searched further; any
        /// other node is recursed into with the same workspace ID.
        /// </summary>
        private void AddControlNode(string workspaceID, CustomTreeNode parentNode)
        {
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (!(node is CustomTreeNode)) continue;
                CustomTreeNode childNode = node as CustomTreeNode;
                // Only placeholder nodes with no XmlObject qualify; a node whose text begins with
                // ControlEventObject but carries an object is recursed into as ordinary structure.
                if (childNode.XmlObject == null && childNode.Text.StartsWith("ControlEventObject"))
                {
                    // Clearing first keeps repeated calls from stacking a second copy of the
                    // generated leaves.
                    childNode.Nodes.Clear();
                    if (!string.IsNullOrEmpty(childNode.KeyValue4Display))
                    {
                        // Drops the first 13 characters of the display key to form the lookup
                        // name; a key of exactly 13 characters gives an empty name, and a shorter
                        // one makes Substring throw.
                        string controlEventObjectName = childNode.KeyValue4Display.Substring(13);
                        // Both dictionary levels are checked, so a missing workspace or event name
                        // leaves the node with no children instead of throwing.
                        if (XmlHandler.GetInstance4XML().ControlEventList.ContainsKey(workspaceID) &&
                            XmlHandler.GetInstance4XML().ControlEventList[workspaceID].ContainsKey(controlEventObjectName))
                        {
                            CustomEvent customEvent = XmlHandler.GetInstance4XML().ControlEventList[workspaceID][controlEventObjectName];
                            AddControlName(childNode, customEvent);
                        }
                    }
                }
                else if (childNode.XmlObject == null && childNode.Text.StartsWith("Event") && parentNode.Text == "InEventList")
                {
                    childNode.Nodes.Clear();
                    // The display key is used unchanged as the InEventList key, unlike the
                    // control-event branch which trims a prefix.
                    string inEventID = childNode.KeyValue4Display;
                    if (XmlHandler.GetInstance4XML().InEventList.ContainsKey(workspaceID) &&
                        XmlHandler.GetInstance4XML().InEventList[workspaceID].ContainsKey(inEventID))
                    {
                        CustomEvent customEvent = XmlHandler.GetInstance4XML().InEventList[workspaceID][inEventID];
                        AddInEventDialogControlName(childNode, customEvent);
                    }
                }
                else
                {
                    AddControlNode(workspaceID, childNode);
                }
            }
        }
        /// <summary>
        /// Appends one leaf per named control of the event, in the order buttons, labels, then
        /// conditions. Each leaf carries the control's identifier in KeyValue4Display, which
        /// AfterSelect later reads as the last part of the path.
        /// </summary>
        private void AddControlName(CustomTreeNode controlEventTreeNode, CustomEvent customEvent)
        {
            //处理CustomEvent.ButtonList
            if (customEvent.ButtonList != null && customEvent.ButtonList.Count > 0)
            {
                foreach (ControlEventButton customEventButton in customEvent.ButtonList)
                {
                    // A button's ButtonID wins over its Name; a button with neither is skipped.
                    if (customEventButton.ButtonID != null && customEventButton.ButtonID.Length > 0)
                    {
                        CustomTreeNode childNode = new CustomTreeNode("Button");
                        childNode.KeyValue4Display = customEventButton.ButtonID;

                        controlEventTreeNode.Nodes.Add(childNode);
                    }
                    else if (customEventButton.Name != null && customEventButton.Name.Length > 0)
                    {
                        CustomTreeNode childNode = new CustomTreeNode("Button");
                        childNode.KeyValue4Display = customEventButton.Name;

                        controlEventTreeNode.Nodes.Add(childNode);
                    }
                }
            }
            //处理CustomEvent.LabelList
            if (customEvent.LabelList != null && customEvent.LabelList.Count > 0)
            {
                foreach (EventCondition eventCondition in customEvent.LabelList)
                {
                    // Label entries without a name add nothing, so an event whose list holds only
                    // unnamed labels gets no Label leaves.
                    if (eventCondition.Name != null && eventCondition.Name.Length > 0)
                    {
                        CustomTreeNode childNode = new CustomTreeNode("Label");
                        childNode.KeyValue4Display = eventCondition.Name;

                        controlEventTreeNode.Nodes.Add(childNode);
                    }
                }
            }
            //处理CustomEvent.Condition
            if (customEvent.Condition != null && customEvent.Condition.Count > 0)
            {
                foreach (EventCondition eventCondition in customEvent.Condition)
                {
                    // DisplayType 10 and 16 map to Label and GroupBox; for these ControlName is
                    // preferred and Name is the fallback, and no related-label leaf is added.
                    if (eventCondition.DisplayType == 10 || eventCondition.DisplayType == 16)
                    {
                        if (eventCondition.ControlName != null && eventCondition.ControlName.Length > 0)
                        {
                            // The leaf name includes the numeric type, for example DisplayType 6
                            // gives "ComboBox[6]".
                            CustomTreeNode childNode = new CustomTreeNode(GetControlType(eventCondition.DisplayType));
                            childNode.KeyValue4Display = eventCondition.ControlName;

                            controlEventTreeNode.Nodes.Add(childNode);
                        }
                        else if (eventCondition.Name != null && eventCondition.Name.Length > 0)
                        {
                            CustomTreeNode childNode = new CustomTreeNode(GetControlType(eventCondition.DisplayType));
                            childNode.KeyValue4Display = eventCondition.Name;

                            controlEventTreeNode.Nodes.Add(childNode);
                        }
                    }
                    else
                    {
                        // For every other type the condition's own Name and its attached label
                        // each give a separate leaf, so one condition can add two leaves.
                        if (eventCondition.Name != null && eventCondition.Name.Length > 0)
                        {
                            CustomTreeNode childNode = new CustomTreeNode(GetControlType(eventCondition.DisplayType));
                            childNode.KeyValue4Display = eventCondition.Name;

                            controlEventTreeNode.Nodes.Add(childNode);
                        }
                        if (eventCondition.Label != null && eventCondition.Label.Name != null && eventCondition.Label.Name.Length > 0)
                        {
                            // The suffix keeps the control-type prefix, so
                            // "TextBox[0]RelatedLabel" still passes the prefix tests in
                            // AfterSelect; an unmapped type such as 9 gives "[9]RelatedLabel",
                            // which does not.
                            CustomTreeNode childNode = new CustomTreeNode(GetControlType(eventCondition.DisplayType) + "RelatedLabel");
                            childNode.KeyValue4Display = eventCondition.Label.Name;

                            controlEventTreeNode.Nodes.Add(childNode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 返回displayType对应的界面元素类型
        /// </summary>
        /// <param name="displayType"></param>
        /// <returns></returns>
        private string GetControlType(int displayType)
        {
            string rstContorlType = string.Empty;
            switch (displayType)
            {
                case 0:  //TextBox 
                case 1:
                case 2:
                case 3:
                case 5:
                case 26:
                case 27:
                case 29:
                case 30:
                    {
                        rstContorlType = "TextBox";
                        break;
                    }
                case 4: //CheckBox
                    {
                        rstContorlType = "CheckBox";
                        break;
                    }
                case 6:  //ComboBox
                case 11:
                case 21:
                case 24:
                case 31:
                    {
                        rstContorlType = "ComboBox";
                        break;
                    }
                case 7:   //NumericUpDown
                case 25:
                    {
                        rstContorlType = "NumericUpDown";
                        break;
                    }
                case 8: //ColorButton
                    {
                        rstContorlType = "ColorButton";
                        break;
                    }
                case 10: //Label
                    {
                        rstContorlType = "Label";
                        break;
                    }
                case 16: //GroupBox
                    {
                        rstContorlType = "GroupBox";
                        break;
                    }
                case 18:
                    {
                        rstContorlType = "TabControl";
                        break;
                    }
                case 19: //RickTextBox
                    {
                        rstContorlType = "RickTextBox";
                        break;
                    }
                case 20: //DateTimePicker
                    {
                        rstContorlType = "DateTimePicker";
                        break;
                    }
                    
                case 22: //WebBrowser
                    {
                        rstContorlType = "WebBrowser";
                        break;
                    }
                case 23: //RadioButton
                    {
                        rstContorlType = "RadioButton";
                        break;
                    }
                case 28:
                    {
                        rstContorlType = "PopupOrderEntryMarketControl";
                        break;
                    }
                case 32://PagedTextBox
                    {
                        rstContorlType = "PagedTextBox";
                        break;
                    }
                case 33:
                    {
                        rstContorlType = "Panel";
                        break;
                    }
                case 34:
                    {
                        rstContorlType = "Temperature";
                        break;
                    }
                case 35:
                    {
                        rstContorlType = "HTMLEditor";
                        break;
                    }
                case 36:
                    {
                        rstContorlType = "MsgRemindWB";
                        break;
                    }
                case 37:
                    {
                        rstContorlType = "Image";
                        break;
                    }
                default:
                    break;
            }
            // The type word comes first so that AfterSelect can recognise these leaves by prefix
            // alone.
            return rstContorlType + "[" + displayType + "]";
        }
        /// <summary>
        ///处理InEventDialog结点下的内容
        /// </summary>
        /// <param name="inEventTreeNode"></param>
        /// <param name="customEvent"></param>
        private void AddInEventDialogControlName(CustomTreeNode inEventTreeNode, CustomEvent customEvent)
        {
            AddControlName(inEventTreeNode, customEvent);
            if (customEvent.OkButton != null && customEvent.OkButton.Name != null && customEvent.OkButton.Name.Length > 0)
            {
                // These two leaf names are matched in AfterSelect only for leaves under an Event
                // parent, not under a ControlEventObject parent.
                CustomTreeNode childNode = new CustomTreeNode("OKButton");
                childNode.KeyValue4Display = customEvent.OkButton.Name;
                inEventTreeNode.Nodes.Add(childNode);
            }
            if (customEvent.CancelButton != null && customEvent.CancelButton.Name != null && customEvent.CancelButton.Name.Length > 0)
            {
                CustomTreeNode childNode = new CustomTreeNode("CancelButton");
                childNode.KeyValue4Display = customEvent.CancelButton.Name;
                inEventTreeNode.Nodes.Add(childNode);
            }
        }
        /// <summary>
        /// 设置树形结点上显示的名称
        /// </summary>
        public void SetXMLObjKeyFieldValue()
        {
            // BeginUpdate together with hiding the tree stops it from repainting after each node's
            // name change during the traversal.
            treeView1.BeginUpdate();
            treeView1.Visible = false;
            if (treeView1.Nodes.Count > 0)
            {
                foreach (TreeNode node in treeView1.Nodes)
                {
                    // Each root is handed over once; the walk into its children happens inside the
                    // Tools call.
                    Admin.Windows.Module.UserDesign.SMUtility.Tools.TraverseAndSetKeyName(node);
                }
            }
            treeView1.Visible = true;
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Clearing detaches the shared nodes from this tree on close. A TreeNode can belong to
        /// only one TreeView at a time, so a later view could not add them while they stayed
        /// attached here.
        /// </summary>
        private void TargetScopeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.treeView1.Nodes.Clear();
        }

        /// <summary>
        /// Turns the selected node into a path string, or leaves the box empty when the node has no
        /// supported shape. Nodes that carry an XmlObject are handled by object type; placeholder
        /// nodes are handled by their text and their parent's text.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared first so that every branch that finds nothing leaves an empty box, not the
            // previous path.
            TargetScopeTxt.Text = string.Empty;
            if (e.Node != null && e.Node is CustomTreeNode)
            {
                CustomTreeNode customTreeNode = e.Node as CustomTreeNode;
                if (customTreeNode.XmlObject != null)
                {
                    // Exact type comparison is used, so subclasses of these types fall through
                    // with no path.
                    if (customTreeNode.XmlObject.GetType() == typeof(WorkSpacePart))
                    {
                        WorkSpacePart workSpacePart = (WorkSpacePart)customTreeNode.XmlObject;
                        string workSpaceID = workSpacePart.WorkSpaceID;
                        TargetScopeTxt.Text = workSpaceID;
                    }
                    else if (customTreeNode.XmlObject.GetType() == typeof(Sub))
                    {
                        string scopeText = string.Empty;
                        Sub sub = (Sub)customTreeNode.XmlObject;
                        if (customTreeNode.Parent != null && customTreeNode.Parent is CustomTreeNode)
                        {
                            CustomTreeNode parentNode = (CustomTreeNode)customTreeNode.Parent;
                            if (parentNode != null)
                            {
                                // Only the direct parent is read here, and only a workspace or
                                // form parent adds a leading ID; with any other parent the result
                                // is "sub:" followed by a dot and the SplitterWndID, for example
                                // "sub:.SW2".
                                if (parentNode.XmlObject.GetType() == typeof(WorkSpacePart))
                                {
                                    WorkSpacePart workspacePart = (WorkSpacePart)parentNode.XmlObject;
                                    scopeText = workspacePart.WorkSpaceID;
                                }
                                else if (parentNode.XmlObject.GetType() == typeof(FormInfo))
                                {
                                    FormInfo formInfo = (FormInfo)parentNode.XmlObject;
                                    scopeText = formInfo.FormID;
                                }
                            }
                        }
                        // Example: a Sub with SplitterWndID "SW2" under workspace "WS1" gives
                        // "sub:WS1.SW2".
                        scopeText = scopeText + "." + sub.SplitterWndID;
                        TargetScopeTxt.Text = "sub:" + scopeText;
                    }
                    else if (customTreeNode.XmlObject.GetType() == typeof(FormInfo))
                    {
                        string scopeText = string.Empty;
                        FormInfo formInfo = (FormInfo)customTreeNode.XmlObject;
                        // A form with an empty FormID gives no path; otherwise its ancestors are
                        // added by GetPreTargetScope.
                        if (formInfo.FormID != null && formInfo.FormID.Length > 0)
                        {
                            scopeText = formInfo.FormID;
                            TargetScopeTxt.Text = GetPreTargetScope(customTreeNode, scopeText);
                        }
                    }
                    else if (customTreeNode.XmlObject.GetType() == typeof(Table))
                    {
                        string scopeText = string.Empty;
                        Table table = (Table)customTreeNode.XmlObject;
                        if (table.Name != null && table.Name.Length > 0)
                        {
                            scopeText = table.Name;
                            TargetScopeTxt.Text = GetPreTargetScope(customTreeNode, scopeText);
                        }
                    }
                    else if (customTreeNode.XmlObject.GetType() == typeof(Lay))
                    {
                        string scopeText = string.Empty;
                        Lay lay = (Lay)customTreeNode.XmlObject;
                        // Adding string.Empty turns LayID into a string and a null value into "",
                        // so a Lay node always yields a path, even if it only holds its ancestors
                        // and a trailing dot.
                        scopeText = lay.LayID + string.Empty;
                        TargetScopeTxt.Text = GetPreTargetScope(customTreeNode, scopeText);
                    }
                }
                else
                {
                    // Needs an exact text match. Walking upward, each Sub ancestor overwrites the
                    // text with SplitterWndID.SubID, so the Sub nearest the workspace or form
                    // wins. The first workspace or form ancestor is then put in front and the walk
                    // stops.
                    if (customTreeNode.Text == "Graph")
                    {
                        string scopeText = string.Empty;
                        CustomTreeNode parentNode = customTreeNode;
                        while (parentNode.Parent != null && parentNode.Parent is CustomTreeNode)
                        {
                            parentNode = (CustomTreeNode)parentNode.Parent;
                            if (parentNode.XmlObject.GetType() == typeof(Sub))
                            {
                                Sub sub = (Sub)parentNode.XmlObject;
                                scopeText = sub.SplitterWndID + "." + sub.SubID;
                            }
                            else if (parentNode.XmlObject.GetType() == typeof(WorkSpacePart) ||
                                     parentNode.XmlObject.GetType() == typeof(FormInfo))
                            {
                                if (parentNode.XmlObject.GetType() == typeof(WorkSpacePart))
                                {
                                    WorkSpacePart workSpacePart = (WorkSpacePart)parentNode.XmlObject;
                                    // Example: a Graph under Sub (SW1, S2) under workspace "WS1"
                                    // gives "WS1.SW1.S2"; with no Sub in between the result is
                                    // "WS1." with a trailing dot.
                                    scopeText = workSpacePart.WorkSpaceID + "." + scopeText;
                                    break;
                                }
                                else if (parentNode.XmlObject.GetType() == typeof(FormInfo))
                                {
                                    FormInfo formInfo = (FormInfo)parentNode.XmlObject;
                                    scopeText = formInfo.FormID + "." + scopeText;
                                    break;
                                }
                            }
                        }
                        TargetScopeTxt.Text = scopeText;
                    }
                    else if (customTreeNode.Text.StartsWith("ControlEventObject(ControlEvent."))
                    {
                        string scopeText = string.Empty;
                        // 32 is the length of the prefix tested just above; the call strips that
                        // prefix and the final character, and the remaining key gets its ancestors
                        // from GetPreTargetScope.
                        string keyString = customTreeNode.Text.Substring(32, customTreeNode.Text.Length - 32 - 1);
                        if (keyString != null && keyString.Length > 0)
                        {
                            scopeText = keyString;
                            TargetScopeTxt.Text = GetPreTargetScope(customTreeNode, scopeText);
                        }
                    }
                    else
                    {
                        // A control leaf under a control-event node gets its path from the
                        // parent's position in the layout tree, ending with the leaf's own key.
                        if ((customTreeNode.Text.StartsWith("Button") ||
                            customTreeNode.Text.StartsWith("TextBox") ||
                            customTreeNode.Text.StartsWith("CheckBox") ||
                            customTreeNode.Text.StartsWith("ComboBox") ||
                            customTreeNode.Text.StartsWith("NumericUpDown") ||
                            customTreeNode.Text.StartsWith("ColorButton") ||
                            customTreeNode.Text.StartsWith("GroupBox") ||
                            customTreeNode.Text.StartsWith("TabControl") ||
                            customTreeNode.Text.StartsWith("RickTextBox") ||
                            customTreeNode.Text.StartsWith("DateTimePicker") ||
                            customTreeNode.Text.StartsWith("WebBrowser") ||
                            customTreeNode.Text.StartsWith("RadioButton") ||
                            customTreeNode.Text.StartsWith("PopupOrderEntryMarketControl") ||
                            customTreeNode.Text.StartsWith("PagedTextBox") ||
                            customTreeNode.Text.StartsWith("Panel") ||
                            customTreeNode.Text.StartsWith("Temperature") ||
                            customTreeNode.Text.StartsWith("HTMLEditor") ||
                            customTreeNode.Text.StartsWith("MsgRemindWB") ||
                            customTreeNode.Text.StartsWith("Image") ||
                            customTreeNode.Text.StartsWith("Label")) &&
                            customTreeNode.Parent != null && customTreeNode.Parent.Text.StartsWith("ControlEventObject(ControlEvent."))
                        {
                            string scopeText = string.Empty;
                            string keyString = customTreeNode.KeyValue4Display;
                            // If the key is empty this branch still ends here, so the in-event
                            // branch below is not tried and the box is cleared.
                            if (keyString != null && keyString.Length > 0 && customTreeNode.Parent is CustomTreeNode)
                            {
                                scopeText = keyString;
                                // The parent node is passed, not the leaf, so the walk starts
                                // above the control-event node and the leaf key becomes the last
                                // part.
                                TargetScopeTxt.Text = GetPreTargetScope((CustomTreeNode)customTreeNode.Parent, scopeText);
                                return;
                            }
                        }
                        else if ((customTreeNode.Text.StartsWith("Button") ||
                            customTreeNode.Text.StartsWith("TextBox") ||
                            customTreeNode.Text.StartsWith("CheckBox") ||
                            customTreeNode.Text.StartsWith("ComboBox") ||
                            customTreeNode.Text.StartsWith("NumericUpDown") ||
                            customTreeNode.Text.StartsWith("ColorButton") ||
                            customTreeNode.Text.StartsWith("GroupBox") ||
                            customTreeNode.Text.StartsWith("TabControl") ||
                            customTreeNode.Text.StartsWith("RickTextBox") ||
                            customTreeNode.Text.StartsWith("DateTimePicker") ||
                            customTreeNode.Text.StartsWith("WebBrowser") ||
                            customTreeNode.Text.StartsWith("RadioButton") ||
                            customTreeNode.Text.StartsWith("PopupOrderEntryMarketControl") ||
                            customTreeNode.Text.StartsWith("PagedTextBox") ||
                            customTreeNode.Text.StartsWith("Panel") ||
                            customTreeNode.Text.StartsWith("Temperature") ||
                            customTreeNode.Text.StartsWith("HTMLEditor") ||
                            customTreeNode.Text.StartsWith("MsgRemindWB") ||
                            customTreeNode.Text.StartsWith("Image") ||
                            customTreeNode.Text.StartsWith("Label") ||
                            customTreeNode.Text.StartsWith("OKButton") ||
                            customTreeNode.Text.StartsWith("CancelButton")) &&
                            customTreeNode.Parent != null && customTreeNode.Parent.Text.StartsWith("Event"))
                        {
                            string scopeText = string.Empty;
                            string keyString = customTreeNode.KeyValue4Display;
                            // The leaf must sit under the root workspace given by
                            // CurrentWorkspaceID. If that property is left empty, only leaves
                            // under roots that are not workspaces match, because FindWorkspaceNode
                            // returns an empty string for those.
                            if (keyString != null && keyString.Length > 0 && this.currentWorkspaceID == FindWorkspaceNode(customTreeNode))
                            {
                                scopeText = keyString;
                                if (customTreeNode.Parent is CustomTreeNode)
                                {
                                    CustomTreeNode parentNode = (CustomTreeNode)customTreeNode.Parent;
                                    // Example: parent key "EV1" and leaf key "okBtn" give
                                    // "EV1.okBtn".
                                    scopeText = parentNode.KeyValue4Display + "." + scopeText;
                                    TargetScopeTxt.Text = scopeText;
                                    return;
                                }
                            }
                        }
                        // Reached by every placeholder node that matched none of the patterns
                        // above, and by a match that produced no path.
                        TargetScopeTxt.Text = string.Empty;
                    }
                }

            }
        }
        /// <summary>
        /// 暂时只考虑目标控件定位到表格、窗体、布局结点，补全上层scopeText信息
        /// (暂不考虑目标控件定位到控件结点)
        /// </summary>
        /// <param name="customTreeNode"></param>
        /// <param name="targetScopeText"></param>
        /// <returns></returns>
        private string GetPreTargetScope(CustomTreeNode customTreeNode, string targetScopeText)
        {
            CustomTreeNode parentNode = customTreeNode;
            while (parentNode.Parent != null && parentNode.Parent is CustomTreeNode)
            {
                parentNode = (CustomTreeNode)parentNode.Parent;
                if (parentNode.XmlObject.GetType() == typeof(Sub))
                {
                    Sub sub = (Sub)parentNode.XmlObject;
                    // Example: Table "T1" under Sub "SW2" under form "F1" gives "SW2.T1" here,
                    // then "F1.SW2.T1" when the form is reached.
                    targetScopeText = sub.SplitterWndID + "." + targetScopeText;
                }
                else if (parentNode.XmlObject.GetType() == typeof(WorkSpacePart) ||
                         parentNode.XmlObject.GetType() == typeof(FormInfo))
                {
                    if (parentNode.XmlObject.GetType() == typeof(WorkSpacePart))
                    {
                        WorkSpacePart workSpacePart = (WorkSpacePart)parentNode.XmlObject;
                        targetScopeText = workSpacePart.WorkSpaceID + "." + targetScopeText;
                        break;
                    }
                    else if (parentNode.XmlObject.GetType() == typeof(FormInfo))
                    {
                        FormInfo formInfo = (FormInfo)parentNode.XmlObject;
                        targetScopeText = formInfo.FormID + "." + targetScopeText;
                        break;
                    }
                }
            }
            // If no workspace or form ancestor exists, the walk stops at the root and the text
            // keeps only the Sub prefixes.
            return targetScopeText;
        }

        /// <summary>
        /// Climbs to the root of the node's tree and returns the root's WorkSpaceID, or an empty
        /// string when the root is not a CustomTreeNode holding a WorkSpacePart.
        /// </summary>
        private string FindWorkspaceNode(TreeNode treeNode)
        {
            while (treeNode.Parent != null)
            {
                treeNode = treeNode.Parent;
            }
            if (treeNode is CustomTreeNode)
            {
                CustomTreeNode customTreeNode = (CustomTreeNode)treeNode;
                if (customTreeNode.XmlObject != null && customTreeNode.XmlObject.GetType() == typeof(WorkSpacePart))
                {
                    WorkSpacePart workSpacePart = (WorkSpacePart)customTreeNode.XmlObject;
                    return workSpacePart.WorkSpaceID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据结点的名称设置图片资源
        /// </summary>
        /// <param name="parentNode"></param>
        public void SetNodeImage(TreeNode parentNode)
        {
            if (parentNode == null)
            {
                return;
            }
            GetNodeImageIndex(parentNode);
            //设置子节点图标
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                SetNodeImage(childNode);
            }
        }
        /// <summary>
        /// 根据结点的名称设置图片资源
        /// </summary>
        /// <param name="node"></param>
        public int GetNodeImageIndex(TreeNode node)
        {
            // The tests compare lowercased text and run in order, so a longer prefix has to be
            // tested before any shorter prefix it begins with: "AllWorkspace" before "workspace",
            // and "SplitterWndFrames" before "SplitterWnd".
            if (node.Text.ToLower().StartsWith("allworkspace"))
            {
                // Workspace nodes are the only ones with a separate selected icon (13); every
                // other branch uses the same index for both states.
                node.ImageIndex = 1; node.SelectedImageIndex = 13;
                return 1;
            }
            else if (node.Text.ToLower().StartsWith("workspace"))
            {
                node.ImageIndex = 1; node.SelectedImageIndex = 13;
                return 1;
            }
            else if (node.Text.ToLower().StartsWith("splitterwndframes"))
            {
                node.ImageIndex = 2; node.SelectedImageIndex = node.ImageIndex;
                return 2;
            }
            else if (node.Text.ToLower().StartsWith("sub") || node.Text.ToLower().StartsWith("splitterwnd"))
            {
                node.ImageIndex = 3; node.SelectedImageIndex = node.ImageIndex;
                return 3;
            }
            else if (node.Text.ToLower().StartsWith("lay"))
            {
                node.ImageIndex = 4; node.SelectedImageIndex = node.ImageIndex;
                return 4;
            }
            else if (node.Text.ToLower().StartsWith("table"))
            {
                node.ImageIndex = 5; node.SelectedImageIndex = node.ImageIndex;
                return 5;
            }
            else if (node.Text.ToLower().StartsWith("grah") || node.Text.ToLower().StartsWith("graph"))
            {
                node.ImageIndex = 6; node.SelectedImageIndex = node.ImageIndex;
                return 6;
            }
            else if (node.Text.ToLower().StartsWith("tabcontrol"))
            {
                node.ImageIndex = 7; node.SelectedImageIndex = node.ImageIndex;
                return 7;
            }
            else if (node.Text.ToLower().StartsWith("report"))
            {
                node.ImageIndex = 8; node.SelectedImageIndex = node.ImageIndex;
                return 8;
            }
            else if (node.Text.ToLower().StartsWith("event") && node.Parent.Text.ToLower().StartsWith("ineventlist"))
            {
                node.ImageIndex = 9; node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower().StartsWith("inevent"))
            {
                node.ImageIndex = 9; node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower().StartsWith("event") && node.Parent.Text.ToLower().StartsWith("guieventlist"))
            {
                node.ImageIndex = 9; node.SelectedImageIndex = node.ImageIndex;
                return 9;
            }
            else if (node.Text.ToLower().StartsWith("event") && node.Parent.Text.ToLower().StartsWith("controleventlist"))
            {
                node.ImageIndex = 10; node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }
            else if (node.Text.ToLower().StartsWith("controleventobject"))
            {
                node.ImageIndex = 10; node.SelectedImageIndex = node.ImageIndex;
                return 10;
            }
            else if (node.Text.ToLower().StartsWith("form"))
            {
                node.ImageIndex =11; node.SelectedImageIndex = node.ImageIndex;
                return 11;
            }
            else if (node.Text.ToLower().StartsWith("ineventlist") ||
                     node.Text.ToLower().StartsWith("controleventlist") ||
                     node.Text.ToLower().StartsWith("guieventlist"))
            {
                node.ImageIndex = 12; node.SelectedImageIndex = node.ImageIndex;
                return 12;
            }
            else
            {
                // -1 means no pattern matched; the node's image indexes are left unchanged.
                return -1;
            }
        }

        /// <summary>
        /// The dialog result stays OK even when the text box is empty, so handlers and callers
        /// should test ScopeText for emptiness.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            ScopeText = TargetScopeTxt.Text;
            if (GenerateScopeEvent != null)
            {
                // Called with null arguments, so a handler must not read properties of its
                // EventArgs.
                GenerateScopeEvent(this, null);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void treeView1_Enter(object sender, EventArgs e)
        {
        }

        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter in the tree confirms the current selection exactly as the OK button
                    // does, with the same event and dialog result.
                    okBtn_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form gets Escape before any focused control.
        /// </summary>
        private void TargetScopeForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // No DialogResult is set here; when the form is shown modally, closing it this way
                // gives the caller Cancel.
                this.Close();
            }
        }
    }
}
