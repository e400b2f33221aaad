/*
 * Runs a modal editor for a layer's graph actions: the list of right-click menu actions on
 * curLay.Graph, each stored as an action name with a menu text and a receiver scope. InitInterface
 * must run after CurLay is set; it fills actionDic and lbAction from the layer, then fills
 * cboAction with the current workspace's events plus six reserved system actions. The Add, Modify,
 * Delete, Up and Down handlers edit actionDic and lbAction together, with the list order giving
 * the saved order. The ChangeInterval action also carries an interval-to-event map in intervalDic,
 * edited through ChangeIntervalDialog. On OK, SaveResult rewrites both the object model and its
 * XML nodes from this state, then asks the GraphEditorControl to rebuild its XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignView.CustomControls;
using System.Xml;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    public partial class GraphActionDialog : NewBaseDialog
    {
        //记录对象的编号
        private int curGroupId = -1;
        /// <summary>
        /// Editor control whose ReCreateXml is called at the end of SaveResult, so it must be set
        /// before OK is pressed.
        /// </summary>
        GraphEditorControl cec = null;
        /// <summary>
        /// Layer being edited; loadGraphAction and SaveResult read and write its Graph and
        /// Interval_Event_Map, so it must be set before InitInterface.
        /// </summary>
        UserDesign.SMGui.Common.Lay curLay = null;

        /// <summary>
        /// Action name to a two-slot array: [0] is the menu item text and [1] is the receiver
        /// scope. Its keys are kept matching the names shown in lbAction.
        /// </summary>
        private Dictionary<string, string[]> actionDic = new Dictionary<string, string[]>();
        /// <summary>
        /// Interval to event ID pairs for the ChangeInterval action; SaveResult writes them to the
        /// layer's interval_Event_Map.
        /// </summary>
        private Dictionary<string, string> intervalDic = new Dictionary<string, string>();

        public GraphActionDialog()
        {
            InitializeComponent();
            this.ShowIcon = true;
            // Stays disabled until lbAction_SelectedIndexChanged selects a ChangeInterval entry.
            this.btnChangeInterval.Enabled = false;
            this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public GraphEditorControl Cec
        {
            get { return cec; }
            set { cec = value; }
        }

        public UserDesign.SMGui.Common.Lay CurLay
        {
            get { return curLay; }
            set { curLay = value; }
        }

        //用于设置流水号
        public int CurGroupId
        {
            get
            {
                return curGroupId;
            }
            set
            {
                curGroupId = value;
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitInterface()
        {
            // Actions load before the combo list. Neither step depends on the other, but both need
            // curLay and the workspace data to be present.
            loadGraphAction();
            loadInEventList();
        }

        private void loadGraphAction()
        {
            // lbAction is not cleared here, so this method fills the list only once per dialog
            // instance.
            actionDic.Clear();
            if (this.curLay.Graph.GraphAction != null && this.curLay.Graph.GraphAction.Count > 0)
            {
                string action = "";
                foreach (CommonAction ac in this.curLay.Graph.GraphAction)
                {
                    // Actions with no receiver object, or an empty one, are skipped. They are
                    // therefore dropped on the next save, because SaveResult rebuilds the list
                    // from lbAction alone.
                    if (ac.ActionReceiver != null && ac.ActionReceiver.ReceiverObject != null && ac.ActionReceiver.ReceiverObject.Length > 0)
                    {
                        action = ac.ActionReceiver.ReceiverObject;
                        // If two stored actions share a name, the later one overwrites the
                        // dictionary entry, but the list box gets the name twice.
                        actionDic[action] = new string[2];
                        actionDic[action][0] = ac.RightMenuItem.MenuItemText;
                        actionDic[action][1] = ac.ActionReceiver.ReceiverScope;

                        lbAction.Items.Add(action);

                        if (action == "ChangeInterval")
                        {
                            // Stored intervals are copied only when intervalDic is empty. A map
                            // given through the IntervalDic setter before InitInterface is kept as
                            // it is.
                            if (intervalDic.Count == 0)//不能重复赋值
                            {
                                //获取存储的K线周期
                                if (curLay.Interval_Event_Map != null && curLay.Interval_Event_Map.Count > 0)
                                {
                                    foreach (IntervalElement iel in curLay.Interval_Event_Map)
                                    {
                                        intervalDic[iel.Interval] = iel.EventID;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void loadInEventList()
        {
            // Every entry is built as "Name - description". This lets btnAdd and btnModify recover
            // the name by splitting on '-' and trimming.
            cboAction.Items.Clear();
            List<string> items = new List<string>();

            //添加内部函数
            Dictionary<string, CustomEvent> customEventList = XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];
            foreach (String name in customEventList.Keys)
            {
                // In-events get an "InEvent." prefix, so the action saved for them is for example
                // "InEvent.Foo".
                items.Add("InEvent." + name.ToString() + " - " + customEventList[name].Describ.ToString());
            }

            Dictionary<string, IOEvent> ioEvent = XmlHandler.GetInstance4XML().OutEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];

            //添加out库函数
            foreach (String name in ioEvent.Keys)
            {
                items.Add(name.ToString() + " - out事件");
            }

            //添加GUI库函数
            Dictionary<string, CustomEvent> guiEvent = XmlHandler.GetInstance4XML().GuiEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];
            foreach (String name in guiEvent.Keys)
            {
                items.Add(name.ToString() + " - " + guiEvent[name].Describ.ToString());
            }

            //增加系统函数
            items.Add("PopupOrderEntry -  下单(系统保留)");

            //增加刷新Graph的系统函数
            items.Add("RefreshGraph -  根据IssueCode刷新Graph(系统保留)");

            //增加切换层的系统函数
            items.Add("SwitchGraph -  切换不同层(系统保留)");

            //增加切换层的系统函数
            items.Add("SwitchLayGroupInSub -  Sub中切换不同层(系统保留)");

            //下单面板撤单的系统函数
            items.Add("CancelOrder -  撤单(系统保留)");

            //修改图表分析周期
            items.Add("ChangeInterval -  修改分析周期(系统保留)");

            // The empty entry lets the user clear the combo. After sorting with the default string
            // comparer, it comes first.
            items.Add("");
            items.Sort();

            for (int i = 0; i < items.Count; i++)
            {
                this.cboAction.Items.Add(items[i]);
            }
        }

        private void cboAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Text = this.Text.Split('-')[0].Trim();
        }

        /// <summary>
        /// The new action goes to the end of lbAction and becomes selected. Choosing ChangeInterval
        /// opens the interval editor at once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only the text before the first '-' is used, so an item picked as
            // "Name - description" is stored under its name.
            string action = cboAction.Text.Split('-')[0].Trim();
            string menuItem = txtMenuItem.Text;
            string rs = txtRS.Text;

            if (action == null || action.Length == 0)
            {
                MessageBox.Show("请输入动作名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (menuItem == null || menuItem.Length == 0)
            {
                MessageBox.Show("请输入菜单名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Names must be unique because actionDic is keyed by name. Adding an existing name
            // only shows a message and changes nothing.
            if (actionDic.ContainsKey(action))
            {
                MessageBox.Show("该动作已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            actionDic[action] = new string[2];
            actionDic[action][0] = menuItem;
            actionDic[action][1] = rs;

            lbAction.Items.Add(action);
            // Selecting the new entry runs lbAction_SelectedIndexChanged, which refills the
            // editors and enables the interval button for ChangeInterval.
            lbAction.SelectedItem = action;

            if (action == "ChangeInterval")
            {
                //弹出修改commandbar周期窗口
                PopupChangeIntervalForm();
            }
        }

        /// <summary>
        /// Removes the selected entry from both the list and actionDic. Doing nothing when nothing
        /// is selected means the button cannot fail on an empty list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbAction.SelectedItem != null)
            {
                string action = lbAction.SelectedItem.ToString();
                lbAction.Items.Remove(lbAction.SelectedItem);
                actionDic.Remove(action);
                MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Once no ChangeInterval action is left, the interval map is dropped too, so
                // SaveResult writes an empty interval_Event_Map for the layer.
                if (!actionDic.ContainsKey("ChangeInterval"))
                {
                    //清空K线配置
                    intervalDic.Clear();
                }
            }
        }

        /// <summary>
        /// Edits the selected entry. If the name in the combo is unchanged, only the menu text and
        /// scope are updated; otherwise the entry is renamed in place.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (lbAction.SelectedIndex == -1)
            {
                MessageBox.Show("请选择动作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string action = cboAction.Text.Split('-')[0].Trim();
            string menuItem = txtMenuItem.Text;
            string rs = txtRS.Text;

            if (action == null || action.Length == 0)
            {
                MessageBox.Show("请输入动作名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (menuItem == null || menuItem.Length == 0)
            {
                MessageBox.Show("请输入菜单名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Same name as the selected entry: the stored array is updated in place and the list
            // stays as it is.
            if (lbAction.SelectedItem.ToString() == action)
            {
                actionDic[action][0] = menuItem;
                actionDic[action][1] = rs;
                MessageBox.Show("修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Renaming to a name that another entry already uses is refused, which keeps actionDic
            // keys unique.
            if (actionDic.ContainsKey(action))
            {
                MessageBox.Show("该动作已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The old key is removed before the new one is written, and the list item is replaced
            // at the same index. The renamed action keeps its position in the saved order.
            actionDic.Remove(lbAction.SelectedItem.ToString());
            actionDic[action] = new string[2];
            actionDic[action][0] = menuItem;
            actionDic[action][1] = rs;

            lbAction.Items[lbAction.SelectedIndex] = action;

            MessageBox.Show("修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            lbAction.SelectedItem = action;
        }

        /// <summary>
        /// Swaps the selected entry with the one above it and reselects it by name. The guard makes
        /// the first entry, or no selection, do nothing.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lbAction.SelectedIndex != -1 && lbAction.SelectedIndex > 0)
            {
                string action = lbAction.SelectedItem.ToString();
                string upAction = lbAction.Items[lbAction.SelectedIndex - 1].ToString();
                lbAction.Items[lbAction.SelectedIndex - 1] = action;
                lbAction.Items[lbAction.SelectedIndex] = upAction;
                lbAction.SelectedItem = action;
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: swaps with the entry below it. The last entry, or no selection,
        /// is ignored.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lbAction.SelectedIndex != -1 && lbAction.SelectedIndex < lbAction.Items.Count - 1)
            {
                string action = lbAction.SelectedItem.ToString();
                string downAction = lbAction.Items[lbAction.SelectedIndex + 1].ToString();

                lbAction.Items[lbAction.SelectedIndex + 1] = action;
                lbAction.Items[lbAction.SelectedIndex] = downAction;
                lbAction.SelectedItem = action;
            }
        }

        /// <summary>
        /// Copies the selected action into the editors, so Modify starts from the stored menu text
        /// and scope.
        /// </summary>
        private void lbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbAction.SelectedItem != null)
            {
                string action = lbAction.SelectedItem.ToString();
                cboAction.Text = action;
                if (actionDic.ContainsKey(action))
                {
                    txtMenuItem.Text = actionDic[action][0];
                    txtRS.Text = actionDic[action][1];
                    if (action == "ChangeInterval")
                    {
                        this.btnChangeInterval.Enabled = true;
                    }
                    else
                    {
                        this.btnChangeInterval.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the layer's actions from lbAction, writes the interval map, makes sure a
        /// ChangeInterval GUI event exists, and then refreshes the editor.
        /// </summary>
        private void SaveResult()
        {
            //保存图表动作
            if (curLay.Graph.GraphAction.Count > 0)
            {
                // Nodes are first collected and then removed, because removing children while
                // enumerating ChildNodes would disturb the loop.
                List<XmlNode> nl = new List<XmlNode>();
                foreach (XmlNode tempNode in curLay.Graph.ObjectXmlNode.ChildNodes)
                {
                    if (tempNode.Name.ToUpper() == "GRAHACTION" || tempNode.Name.ToUpper() == "GRAPHACTION")
                    {
                        nl.Add(tempNode);
                    }
                }

                foreach (XmlNode tempNode in nl)
                {
                    curLay.Graph.ObjectXmlNode.RemoveChild(tempNode);
                }
                curLay.Graph.GraphAction.Clear();
            }

            // Actions are saved in list box order, which is how Up and Down reordering persists.
            foreach (object obj in lbAction.Items)
            {
                string action = obj.ToString();

                CommonAction commonAction = new CommonAction();
                // Each action gets a GraphAction node containing an ActionReceiver with
                // ReceiverObject; the model objects point at these nodes.
                curLay.Graph.GraphAction.Add(commonAction);
                commonAction.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("GraphAction", curLay.Graph.ObjectXmlNode);
                commonAction.ActionReceiver = new ActionReceiver();
                commonAction.ActionReceiver.ReceiverObject = action;//保存动作名称
                commonAction.ActionReceiver.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("ActionReceiver", commonAction.ObjectXmlNode);
                XmlHandler.GetInstance4XML().AppendXmlNode("ReceiverObject", action, commonAction.ActionReceiver.ObjectXmlNode);

                // Every list entry has a dictionary entry when it is added through this dialog.
                // Only then are RightMenuItem and the scope filled in.
                if (actionDic.ContainsKey(action))
                {
                    string menuItem = actionDic[action][0];
                    string rs = actionDic[action][1];
                    commonAction.ActionReceiver.ReceiverScope = rs;

                    commonAction.RightMenuItem = new RightMenuItem();
                    commonAction.RightMenuItem.MenuItemText = menuItem;
                    commonAction.RightMenuItem.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("RightMenuItem", commonAction.ObjectXmlNode);
                    XmlHandler.GetInstance4XML().AppendXmlNode("MenuItemText", menuItem, commonAction.RightMenuItem.ObjectXmlNode);
                }
                // ReceiverScope is written for every action. For an entry without dictionary data
                // it is whatever the new ActionReceiver holds.
                XmlHandler.GetInstance4XML().AppendXmlNode("ReceiverScope", commonAction.ActionReceiver.ReceiverScope, commonAction.ActionReceiver.ObjectXmlNode);

            }

            //保存刷新时间
            List<XmlNode> rl = new List<XmlNode>();
            // Existing INTERVAL_EVENT_MAP children are removed and the model list is cleared. When
            // intervalDic is empty, the layer ends up with no interval map.
            foreach (XmlNode tempNode in curLay.ObjectXmlNode.ChildNodes)
            {
                if (tempNode.Name.ToUpper() == "INTERVAL_EVENT_MAP")
                {
                    rl.Add(tempNode);
                }
            }

            foreach (XmlNode tempNode in rl)
            {
                curLay.ObjectXmlNode.RemoveChild(tempNode);
            }
            curLay.Interval_Event_Map.Clear();

            //创建interval_Event_Map节点
            if (intervalDic.Count > 0)
            {
                // All pairs go under one node as alternating interval and eventID children, in
                // dictionary key order.
                XmlNode intervalEventMapNode = XmlHandler.GetInstance4XML().GetXmlNode(curLay.ObjectXmlNode, "interval_Event_Map");
                foreach (string key in intervalDic.Keys)
                {
                    IntervalElement ie = new IntervalElement();
                    ie.Interval = key;
                    ie.EventID = intervalDic[key];
                    curLay.Interval_Event_Map.Add(ie);
                    XmlHandler.GetInstance4XML().AppendXmlNode("interval", ie.Interval, intervalEventMapNode);
                    XmlHandler.GetInstance4XML().AppendXmlNode("eventID", ie.EventID, intervalEventMapNode);
                }
            }

            //判断是否存在ChangeInterval函数，如果存在则不做操作
            bool changeIntervalExists = false;
            // The ChangeInterval GUI event is created only if the current workspace's GuiEventList
            // lacks it. Repeated saves therefore do not add it twice.
            if (XmlHandler.GetInstance4XML().GuiEventList.ContainsKey(XmlHandler.GetInstance4XML().CurrentWorkSpaceID))
            {
                if (XmlHandler.GetInstance4XML().GuiEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey("ChangeInterval"))
                {
                    changeIntervalExists = true;
                }
            }

            // This runs whether or not a ChangeInterval action is in the list.
            if (!changeIntervalExists)
            {
                //创建ChangeInterval函数对应节点
                CreateGuiEvent();
            }

            //刷新界面
            cec.ReCreateXml();
        }

        /// <summary>
        /// 创建guievent
        /// </summary>
        public void CreateGuiEvent()
        {
            // Builds a ChangeInterval GUI event under the current workspace's GuiEventList node.
            // It registers the event in GuiEventList so SaveResult's existence check finds it
            // later.
            XmlNode workSpaceNode = XmlHandler.GetInstance4XML().WorkSpacePartDic[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ObjectXmlNode;
            XmlNode xn_GUI_EVENTList = XmlHandler.GetInstance4XML().GetXmlNode(workSpaceNode, "GuiEventList");

            //创建customEvent节点
            XmlNode evenNode = XmlHandler.GetInstance4XML().AppendXmlNode("Event", xn_GUI_EVENTList);
            CustomEvent ce = new CustomEvent();
            ce.ObjectXmlNode = evenNode;
            ce.Name = "ChangeInterval";
            // Each property is set on the object and also written to its XML node, so the model
            // and the document stay in step.
            XmlHandler.GetInstance4XML().SetXmlNodeValue(evenNode, "Name", "ChangeInterval");
            XmlHandler.GetInstance4XML().GuiEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID]["ChangeInterval"] = ce;

            ce.EventID = "string";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(evenNode, "EventID", "string");
            ce.Describ = "修改分析周期";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(evenNode, "Describ", "修改分析周期");
            ce.VkKey = "DWORD";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(evenNode, "VkKey", "DWORD");

            ce.InEventDlgSize = new InEventDlgSize();
            // The size 230 by 100 is stored both as numbers on the object and as strings in the
            // XML.
            ce.InEventDlgSize.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(evenNode, "InEventDlgSize");
            ce.InEventDlgSize.Width = 230;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.InEventDlgSize.ObjectXmlNode, "Width", "230");
            ce.InEventDlgSize.Height = 100;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.InEventDlgSize.ObjectXmlNode, "Height", "100");

            ce.OkButton = new CommonProperty();
            // OkButton and CancelButton each get their own child node, and InEventDlgSize keeps
            // its own node.
            ce.OkButton.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(evenNode, "OkButton");
            ce.OkButton.DisplayName = "确定";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.OkButton.ObjectXmlNode, "DisplayName", "确定");
            ce.OkButton.Visible = true;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.OkButton.ObjectXmlNode, "Visible", "1");
            // GetPos takes width and height before x and y. Here the button is 75 by 20 at (20,
            // 60), and Cancel below sits at (120, 60).
            ce.OkButton.Position = GetPos(75, 20, 20, 60);
            ce.OkButton.Position.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ce.OkButton.ObjectXmlNode, "Position");
            // The Position object is given its node first and then writes itself into it.
            ce.OkButton.Position.WriteXmlNode();

            ce.CancelButton = new CommonProperty();
            ce.CancelButton.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(evenNode, "CancelButton");
            ce.CancelButton.DisplayName = "取消";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.CancelButton.ObjectXmlNode, "DisplayName", "取消");
            ce.CancelButton.Visible = true;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ce.CancelButton.ObjectXmlNode, "Visible", "1");
            ce.CancelButton.Position = GetPos(75, 20, 120, 60);
            ce.CancelButton.Position.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ce.CancelButton.ObjectXmlNode, "Position");
            ce.CancelButton.Position.WriteXmlNode();

            EventCondition ec = new EventCondition();
            // The event gets one condition node. Its ComboxChoice is a semicolon-separated list of
            // choices, ending with a trailing ';'.
            ec.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("condition", evenNode);
            ec.Name = "string";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.ObjectXmlNode, "Name", "string");
            ec.DisplayType = 6;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.ObjectXmlNode, "DisplayType", "6");
            ec.ComboxChoice = "分时图;1分钟;5分钟;15分钟;1小时;1天;1周;1月;1年;";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.ObjectXmlNode, "ComboxChoice", "分时图;1分钟;5分钟;15分钟;1小时;1天;1周;1月;1年;");
            ec.Visible = true;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.ObjectXmlNode, "Visible", "1");
            ec.Position = GetPos(80, 25, 120, 20);
            ec.Position.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ec.ObjectXmlNode, "Position");
            ec.Position.WriteXmlNode();

            ec.Label = new CommonProperty();
            // The Label gets its own child node; ec.Position keeps its Position node.
            ec.Label.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ec.ObjectXmlNode, "Label");
            ec.Label.DisplayName = "K线周期";
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.Label.ObjectXmlNode, "DisplayName", "K线周期");
            ec.Label.Visible = true;
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ec.Label.ObjectXmlNode, "Visible", "1");
            // The label sits at (30, 25), size 75 by 25, to the left of the condition's control at
            // (120, 20).
            ec.Label.Position = GetPos(75, 25, 30, 25);
            ec.Label.Position.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ec.Label.ObjectXmlNode, "Position");
            ec.Label.Position.WriteXmlNode();

            // The condition is added to ce.Condition only after all its XML has been written.
            ce.Condition.Add(ec);
        }

        /// <summary>
        /// Builds a Position from a size and an upper-left point. For example, GetPos(80, 25, 120,
        /// 20) gives Upleft (120, 20) and Size W=80, H=25.
        /// </summary>
        public Position GetPos(int width, int height, int x, int y)
        {
            UserDesign.SMGui.Common.Position p = new UserDesign.SMGui.Common.Position();
            p.Upleft = new UserDesign.SMGui.Common.Upleft();
            p.Upleft.X = x;
            p.Upleft.Y = y;
            p.Size = new UserDesign.SMGui.Common.CustomSize();
            p.Size.W = width;
            p.Size.H = height;
            return p;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Saving happens before the dialog closes. The Cancel button closes without saving,
            // which leaves the layer unchanged.
            SaveResult();
            this.Close();
        }

        /// <summary>
        /// Lets the caller supply or read the interval map. A map set before InitInterface stops
        /// loadGraphAction from loading the stored one.
        /// </summary>
        public Dictionary<string, string> IntervalDic
        {
            get { return intervalDic; }
            set { intervalDic = value; }
        }

        /// <summary>
        /// Only reachable while a ChangeInterval entry is selected, because
        /// lbAction_SelectedIndexChanged enables the button only then.
        /// </summary>
        private void btnChangeInterval_Click(object sender, EventArgs e)
        {
            //弹出修改commandbar周期窗口
            PopupChangeIntervalForm();
        }

        //弹出修改commandbar周期窗口
        private void PopupChangeIntervalForm()
        {
            // Gives the dialog this form and intervalDic before loading its list, then shows it
            // modally, so the caller waits until it closes.
            ChangeIntervalDialog cid = new ChangeIntervalDialog();
            cid.ParentActionForm = this;
            cid.IntervalDic = intervalDic;
            cid.LoadIntervalToList();
            cid.ShowDialog();
        }

        private void cboAction_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Sets the form caption to the chosen action's name, the text before the first '-'.
            this.Text = ((ComboBox)sender).Text.Split('-')[0].Trim();
            string[] parts = ((ComboBox)sender).Text.Split('-');
            if (parts.Length > 1)
            {
                // Prefills the menu text from the description, up to any '('. For example,
                // "ChangeInterval -  修改分析周期(系统保留)" gives "修改分析周期". Only the segment between the
                // first and second '-' is used.
                txtMenuItem.Text = parts[1].Trim().Split('(')[0].Trim();
            }
        }
    }
}
