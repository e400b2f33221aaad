/*
 * Builds and updates a multi-level tree from field-keyed messages, and lets scripts and a
 * right-click menu act on the selected node. Messages enter through OnSSEventMessage, which posts
 * DealWithSSEventMessage to the UI thread. That method posts UpdateTree, which drops messages
 * whose RequestID differs from requestID, applies the clear, node and expand filters through
 * getFilterFlag and GetRowFilterResult, and calls UpdateNode to walk one level per NodeList entry,
 * reusing or creating child nodes. The deepest node reached keeps the whole message in its
 * NodeInfo, where GetValueFromTree, SetValueToTree, DealGraphParmar and the right-click handler
 * read it. LayInformation must be set before InitTree, InitEvents, StartGetData or any message,
 * because all of them dereference it. CreateVirualData4Tree and SendMsgLoop generate sample
 * messages from the files in the startup Images folder, and LoadImageFromFile caches each loaded
 * icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using log4net;
using System.Threading;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// Incoming messages are marshalled with BeginInvoke, so UpdateTree changes Nodes on the thread
    /// that owns the window handle.
    /// </summary>
    public class DTSTreeControl : Crownwood.DotNetMagic.Controls.TreeControl
    {
        /// <summary>
        /// Logger for the declaring type; in this class it only reports messages dropped for
        /// lacking a first-level value.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Context menu shown on right click. Before it is shown, each item whose Tag is a
        /// CommonAction with a non-empty ActionFilter has Visible set from the selected node's
        /// stored message.
        /// </summary>
        public ContextMenuStrip rightMenu = new ContextMenuStrip();


        private List<string> visiableEventDialogList = new List<string>();
        string guid = string.Empty;
        global::UserDesign.SMGui.Common.Lay layInformation;
        global::UserDesign.SMGui.Common.CustomTree treeInformation;
        Dictionary<string, List<global::UserDesign.SMGui.Common.CommonAction>> doubleClickDic = new Dictionary<string, List<global::UserDesign.SMGui.Common.CommonAction>>();
        Dictionary<string, List<global::UserDesign.SMGui.Common.CommonAction>> singleClickDic = new Dictionary<string, List<global::UserDesign.SMGui.Common.CommonAction>>();
        /// <summary>
        /// UpdateTree accepts a message only when its RequestID equals this value. The sample
        /// generators stamp this same value on their messages, so those messages pass the check.
        /// </summary>
        int requestID = -1;
        /// <summary>
        /// Taken by UpdateTree for the whole update. No other method here takes it, so it does not
        /// serialize ClearTree or the invalidate handler against UpdateTree.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Icon cache keyed by the exact string passed to LoadImageFromFile, so "a.png" and its
        /// full path become two entries. Every node that uses a cached image shares the same Image
        /// instance.
        /// </summary>
        Dictionary<string, Image> images = new Dictionary<string, Image>();
        #region 初始化控件
        /// <summary>
        /// Releases the designer container and detaches ContextMenuStrip before the base control
        /// disposes; rightMenu and the cached images are not disposed in this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                this.ContextMenuStrip = null;
            }

            base.Dispose(disposing);
        }
        private IContainer components;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Setting this also caches the layout's Tree in treeInformation, which InitEvents, the
        /// invalidate handler and CreateVirualData4Tree use. The value must not be null, because
        /// the setter reads value.Tree.
        /// </summary>
        public global::UserDesign.SMGui.Common.Lay LayInformation
        {
            get { return layInformation; }
            set
            {
                layInformation = value;
                treeInformation = layInformation.Tree;
            }
        }
        /// <summary>
        /// Only creates the component container and removes the border. Style, colors and mouse
        /// handlers come later from InitTree, once LayInformation is set.
        /// </summary>
        public DTSTreeControl()
        {
            InitializeComponent();
            this.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.None;
        }

        public List<string> VisiableEventDialogList
        {
            get { return visiableEventDialogList; }
            set { visiableEventDialogList = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        /// <summary>
        /// 开始获取数据
        /// </summary>
        public void StartGetData()
        {
            // Fills the tree with generated sample messages (see CreateVirualData4Tree) and does
            // not wait for them to be applied.
            this.CreateVirualData4Tree();
        }
        /// <summary>
        /// Must run after LayInformation is set. A second call adds a second subscription, so each
        /// invalidate would then clear and regenerate the tree twice.
        /// </summary>
        public void InitEvents()
        {
            treeInformation.InvalidateEvent += new ZentaTix.Admin.Windows.Module.UserDesign.Events.InvalidateControlEventHandler(treeInformation_InvalidateEvent);
        }
        /// <summary>
        /// Rebuilds the level order from scratch. NodeList becomes the FieldList entries flagged
        /// IsNodeField, in FieldList order, so tree level i is the i-th node field. The tree is
        /// emptied first so that UpdateNode cannot match nodes built under the previous level
        /// order.
        /// </summary>
        private void treeInformation_InvalidateEvent(object sender, EventArgs e)
        {
            this.Nodes.Clear();
            this.treeInformation.NodeList.Clear();
            foreach (global::UserDesign.SMGui.Common.TreeField field in this.treeInformation.FieldList)
            {
                if (field.IsNodeField)
                {
                    this.treeInformation.NodeList.Add(field);
                }
            }
            // Regenerates sample data for the new levels; those messages are queued with
            // BeginInvoke and appear only after this handler returns.
            this.StartGetData();
        }
        /// <summary>
        /// Produces sample messages that trace three chains through the tree, one per value of i,
        /// without any server. Each sent message is a fresh copy because OnSSEventMessage queues it
        /// for later processing while this loop keeps changing msg0. Sending msg0 itself would let
        /// later steps overwrite values before UpdateTree reads them.
        /// </summary>
        private void CreateVirualData4Tree()
        {
            // At least two files must exist in the Images folder, because icons[1] is read below.
            // With fewer files the call throws IndexOutOfRangeException, and a missing folder
            // makes Directory.GetFiles throw.
            string[] icons = this.GetIcons();

            global::StrategyMonitor.Server.SSMessageContainer msg = new global::StrategyMonitor.Server.SSMessageContainer();
            msg.RequestID = requestID;
            foreach (global::UserDesign.SMGui.Common.TreeField field in treeInformation.FieldList)
            {
                if (field.IsNodeField)
                {
                    // Every node field starts empty, so in the first copies the deeper levels are
                    // blank and UpdateNode stops at the first blank level.
                    msg.FieldInfoDic[field.Name] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                    msg.FieldInfoDic[field.Name].FieldName = field.Name;
                    msg.FieldInfoDic[field.Name].FieldValue = "";
                }
            }
            // The key is literally "Icon", and UpdateNode shows it only when the tree's Icon
            // setting names that same field.
            msg.FieldInfoDic["Icon"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
            msg.FieldInfoDic["Icon"].FieldName = "Icon";
            msg.FieldInfoDic["Icon"].FieldValue = icons[1];

            for (int i = 1; i <= 3; i++)
            {
                global::StrategyMonitor.Server.SSMessageContainer msg0 = new global::StrategyMonitor.Server.SSMessageContainer();
                msg0.RequestID = msg.RequestID;
                foreach (var item in msg.FieldInfoDic)
                {
                    msg0.FieldInfoDic[item.Key] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                    msg0.FieldInfoDic[item.Key].FieldName = item.Value.FieldName;
                    msg0.FieldInfoDic[item.Key].FieldValue = item.Value.FieldValue;
                }
                foreach (global::StrategyMonitor.Server.SSMessageContainer.FieldInfo field in msg0.FieldInfoDic.Values)
                {
                    if (field.FieldName == "Icon")
                    {
                        continue;
                    }
                    // Values build up inside msg0. With node fields A and B enumerated in that
                    // order, i = 1 sends {A=A_1, B=""} and then {A=A_1, B=B_1}, which creates node
                    // A_1 and then its child B_1. The order follows the dictionary's enumeration.
                    field.FieldValue = field.FieldName + "_" + i;
                    global::StrategyMonitor.Server.SSMessageContainer msg1 = new global::StrategyMonitor.Server.SSMessageContainer();
                    msg1.RequestID = msg0.RequestID;
                    foreach (var item in msg0.FieldInfoDic)
                    {
                        msg1.FieldInfoDic[item.Key] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                        msg1.FieldInfoDic[item.Key].FieldName = item.Value.FieldName;
                        msg1.FieldInfoDic[item.Key].FieldValue = item.Value.FieldValue;
                    }
                    this.OnSSEventMessage(msg1);
                }
            }
        }
        /// <summary>
        /// Sends ten random messages on the calling thread, pausing 10 ms between them. It uses the
        /// fixed field names Key1, Key2, Key3, Data1, Data2, Icon and ClearFlag, so it builds a
        /// tree only if the layout's node fields carry those names.
        /// </summary>
        public void SendMsgLoop()
        {
            Random r = new Random();
            string[] icons = this.GetIcons();
            for (int j = 0; j < 10; j++)
            {
                // col is 0, 1 or 2 and sets the depth: 0 fills only Key1, 1 adds Key2, and 2 adds
                // Key3. Each key is a digit from 0 to 9, so repeated digits land on existing
                // nodes.
                int col = r.Next(0, 3);
                string key1 = string.Empty;
                string key2 = string.Empty;
                string key3 = string.Empty;
                string data0 = string.Empty;
                key1 = r.Next(0, 10).ToString();
                if (col >= 1)
                {
                    key2 = r.Next(0, 10).ToString();
                }
                if (col >= 2)
                {
                    key3 = r.Next(0, 10).ToString();
                }
                // Example: keys 4 and 7 with Key3 empty give Data1 "4-7-".
                data0 = key1 + "-" + key2 + "-" + key3;
                global::StrategyMonitor.Server.SSMessageContainer msg = new global::StrategyMonitor.Server.SSMessageContainer();
                msg.RequestID = requestID;
                msg.FieldInfoDic = new Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo>();
                msg.FieldInfoDic["Key1"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Key1"].FieldName = "Key1";
                msg.FieldInfoDic["Key1"].FieldValue = key1;

                msg.FieldInfoDic["Key2"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Key2"].FieldName = "Key2";
                msg.FieldInfoDic["Key2"].FieldValue = key2;

                msg.FieldInfoDic["Key3"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Key3"].FieldName = "Key3";
                msg.FieldInfoDic["Key3"].FieldValue = key3;


                msg.FieldInfoDic["Data1"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Data1"].FieldName = "Data1";
                msg.FieldInfoDic["Data1"].FieldValue = data0;

                msg.FieldInfoDic["Data2"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Data2"].FieldName = "Data2";
                // Random.Next excludes its upper bound, so each part is 0 to 254, giving dotted
                // text such as "12.200.3".
                msg.FieldInfoDic["Data2"].FieldValue = r.Next(0, 255).ToString() + "." + r.Next(0, 255).ToString() + "." + r.Next(0, 255).ToString();

                msg.FieldInfoDic["Icon"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["Icon"].FieldName = "Icon";
                // Picks an index from 0 to Length-2. With one file, Next(0, 0) returns 0; with no
                // files, Next(0, -1) throws ArgumentOutOfRangeException.
                msg.FieldInfoDic["Icon"].FieldValue = icons[r.Next(0, icons.Length - 1)];

                msg.FieldInfoDic["ClearFlag"] = new global::StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                msg.FieldInfoDic["ClearFlag"].FieldName = "ClearFlag";
                // Stored as the integer 2 rather than as text; readers reach it through
                // FieldValue.ToString().
                msg.FieldInfoDic["ClearFlag"].FieldValue = 2;
                this.OnSSEventMessage(msg);
                // Blocks the calling thread. Called on the UI thread, it freezes the control for
                // about 100 ms, and the queued updates run only afterwards.
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Returns full paths of every file in the Images folder under the startup path, whatever
        /// their type. Directory.GetFiles throws DirectoryNotFoundException if the folder does not
        /// exist.
        /// </summary>
        public string[] GetIcons()
        {
            return System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath + "\\Images");
        }
        #endregion
        #region 对外接口
        #region Tree及外观设置
        /// <summary>
        /// Applies the layout's look and wires the mouse handlers. Call it once, after
        /// LayInformation is set, because each call subscribes MouseClick and MouseDoubleClick
        /// again and the handlers would then run once per call.
        /// </summary>
        public void InitTree()
        {
            if (this.layInformation.Tree != null && this.layInformation.Tree.TreeStyle != null && this.layInformation.Tree.TreeStyle.Length > 0)
            {
                // TreeStyle must be an exact TreeControlStyles member name, since this Enum.Parse
                // overload is case-sensitive; any other text throws ArgumentException.
                Crownwood.DotNetMagic.Controls.TreeControlStyles style = (Crownwood.DotNetMagic.Controls.TreeControlStyles)Enum.Parse(typeof(Crownwood.DotNetMagic.Controls.TreeControlStyles), this.layInformation.Tree.TreeStyle);
                base.SetTreeControlStyle(style);
            }
            this.BackColor = this.layInformation.BgColor;
            if (this.layInformation.DrawTxtfont != null)
            {
                this.ForeColor = this.layInformation.DrawTxtfont.Color;
                this.Font = global::UserDesign.SMGui.Common.StringHandler.ProcessCustomFont(this.layInformation.DrawTxtfont);
            }
            this.Name = this.layInformation.Tree.Name;
            base.AutoEdit = false;
            this.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.ClickRow;
            this.MouseClick += new MouseEventHandler(DTSTreeControl_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(DTSTreeControl_MouseDoubleClick);
        }
        #region Right_Click
        /// <summary>
        /// Collects arguments for a graph action from the selected node's stored message into
        /// parameter, keyed by argument index. Each index gets one "Field#value" entry per FieldMap
        /// row whose Param starts with "Tree.", joined with ';'. It needs a selected node that
        /// carries a NodeInfo and a non-null ReceiverScope.
        /// </summary>
        private void DealGraphParmar(global::UserDesign.SMGui.Common.CommonAction comAct, Dictionary<int, string> parameter)
        {
            Crownwood.DotNetMagic.Controls.Node node = base.SelectedNode;
            NodeInfo nodeInfo = node.Tag as NodeInfo;
            // Scopes are split on ';' and then each on '.'. Two parts mean name.index and three
            // parts mean name.graph.index; any other count, such as a bare name, adds nothing.
            string[] scopes = comAct.ActionReceiver.ReceiverScope.Split(';');//SetValueToChart.1;CallExecute.2;RefreshGraph
            if (scopes != null && scopes.Length > 0)
            {
                foreach (string scope in scopes)
                {
                    string[] temp = scope.Split('.');//"SetValueToChart.1"
                    if (temp != null && temp.Length == 2)
                    {
                        string argName = temp[0];
                        string argIndex = temp[1];
                        // The index must be numeric; a scope such as "CallExecute.x" contributes
                        // nothing.
                        if (DTSTools.IsNumber(argIndex))
                        {
                            int argI = int.Parse(argIndex);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (global::UserDesign.SMGui.Common.FieldMapField map in comAct.ActionReceiver.FieldMap)
                                {
                                    string mapArgName = map.Field;//PointX#X
                                    string mapArgIndex = map.Param;

                                    // Only mappings that read from this tree are used. The field
                                    // name is whatever follows the first dot, so Param
                                    // "Tree.Price" reads the message field Price.
                                    if (mapArgIndex.StartsWith("Tree."))
                                    {
                                        int dotIndex = mapArgIndex.IndexOf(".");
                                        string mapFieldName = string.Empty;
                                        string value = string.Empty;
                                        if (dotIndex != -1)
                                        {
                                            mapFieldName = mapArgIndex.Substring(dotIndex + 1);
                                        }
                                        if (nodeInfo.Msg.FieldInfoDic.ContainsKey(mapFieldName))
                                        {
                                            value = nodeInfo.Msg.FieldInfoDic[mapFieldName].FieldValue == null ? string.Empty : nodeInfo.Msg.FieldInfoDic[mapFieldName].FieldValue.ToString();
                                        }
                                        // Worked example: FieldMap {Field=PointX,
                                        // Param=Tree.Price} and {Field=PointY, Param=Tree.Qty}, a
                                        // message with Price=5 and Qty=2, and scope
                                        // "SetValueToChart.1" give parameter[1] =
                                        // "PointX#5;PointY#2". A missing field yields "PointX#",
                                        // and two scopes with the same index append the entries
                                        // again.
                                        if (!parameter.ContainsKey(argI))
                                        {
                                            parameter[argI] = mapArgName + "#" + value;
                                        }
                                        else
                                        {
                                            parameter[argI] = parameter[argI] + ";" + mapArgName + "#" + value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (temp != null && temp.Length == 3)
                    {
                        // Same collection as the two-part case; the middle part is read but does
                        // not change which index is filled.
                        string argName = temp[0];
                        string grapName = temp[1];
                        string argIndex = temp[2];
                        if (DTSTools.IsNumber(argIndex))
                        {
                            int argI = int.Parse(argIndex);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (global::UserDesign.SMGui.Common.FieldMapField map in comAct.ActionReceiver.FieldMap)
                                {
                                    string mapArgName = map.Field;
                                    string mapArgIndex = map.Param;

                                    if (mapArgIndex.StartsWith("Tree."))
                                    {
                                        int dotIndex = mapArgIndex.IndexOf(".");
                                        string mapFieldName = string.Empty;
                                        string value = string.Empty;
                                        if (dotIndex != -1)
                                        {
                                            mapFieldName = mapArgIndex.Substring(dotIndex + 1);
                                        }
                                        if (nodeInfo.Msg.FieldInfoDic.ContainsKey(mapFieldName))
                                        {
                                            value = nodeInfo.Msg.FieldInfoDic[mapFieldName].FieldValue == null ? string.Empty : nodeInfo.Msg.FieldInfoDic[mapFieldName].FieldValue.ToString();
                                        }
                                        if (!parameter.ContainsKey(argI))
                                        {
                                            parameter[argI] = mapArgName + "#" + value;
                                        }
                                        else
                                        {
                                            parameter[argI] = parameter[argI] + ";" + mapArgName + "#" + value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Decides whether a menu item is shown for a node's fields, and an empty or null filter
        /// shows it. Besides the comparison grammar of GetRowFilterResult, it accepts a single
        /// "field like '%text%'" test. It does not split on &amp; or |, so a combined filter is
        /// parsed as one comparison.
        /// </summary>
        public bool GetActionFilterResult(string actionFilter, Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo> row)
        {
            if (actionFilter == null || actionFilter.Trim().Length == 0)
            {
                return true;
            }
            actionFilter = actionFilter.Trim();
            // The pattern is not anchored, so it matches anywhere in the filter. The parsing below
            // assumes the filter ends with "%'".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(.*?) like '%(.*?)%'");
            bool isLike = regex.IsMatch(actionFilter);
            if (isLike)
            {
                // Example: "Name like '%abc%'" gives dealIndex 4, field "Name", text "abc%'" from
                // index 12, and "abc" after the last two characters are dropped.
                int dealIndex = actionFilter.IndexOf(" like '%");
                string field = actionFilter.Substring(0, dealIndex);
                string value = actionFilter.Substring(dealIndex + 8);
                value = value.Substring(0, value.Length - 2);
                if (row.ContainsKey(field) && row[field].FieldValue != null)
                {
                    string valueInRow = row[field].FieldValue.ToString();
                    // Containment test using String.IndexOf(string), which is case-sensitive and
                    // culture-sensitive; "xabcx" passes for "abc".
                    if (valueInRow.IndexOf(value) != -1)
                    {
                        return true;
                    }
                    return false;
                }
                // A missing field or null value shows the item, whereas a failed match hides it.
                return true;
            }

            StringBuilder oprandOne = new StringBuilder();
            StringBuilder oper = new StringBuilder();
            string oprandTwo = string.Empty;
            char[] chars = actionFilter.ToCharArray();
            if (chars != null && chars.Length > 0)
            {
                int i = 0;
                for (i = 0; i < chars.Length; i++)
                {
                    // '=', '<', '>' and '|' are Unicode symbols, but '!' is punctuation, so it is
                    // tested separately. '-' is neither, so "x>-5" splits into "x", ">" and "-5".
                    if (char.IsSymbol(chars[i]) || chars[i] == '!')
                    {
                        break;
                    }
                    oprandOne.Append(chars[i]);
                }
                // The operator is the whole run of symbol characters, so ">=" and "!=" are read as
                // single operators. Text like "=>" matches no case and yields false.
                for (; i < chars.Length; i++)
                {
                    if (!char.IsSymbol(chars[i]) && chars[i] != '!')
                    {
                        break;
                    }
                    oper.Append(chars[i]);
                }
                // As in GetRowFilterResult, the right side is trimmed here, so the string branch
                // can match an unquoted field name that had spaces around it.
                oprandTwo = actionFilter.Substring(i).Trim();
            }
            string strOprandOne = oprandOne.ToString().Trim();
            bool isEffectiveRow = false;
            // A double quote anywhere in the filter switches =, == and != to text comparison.
            // Other operators fall through to the numeric comparison below, with quotes stripped
            // from the right operand.
            if (actionFilter.Contains("\""))
            {
                string oprandTwoValue = string.Empty;
                string oprandOneValue = string.Empty;
                if (strOprandOne.Contains("\""))
                {
                    oprandOneValue = strOprandOne.Replace("\"", string.Empty);
                }
                else if (row.ContainsKey(strOprandOne) && row[strOprandOne].FieldValue != null)
                {
                    oprandOneValue = row[strOprandOne].FieldValue.ToString();
                }
                if (oprandTwo.Contains("\""))
                {
                    oprandTwoValue = oprandTwo.Replace("\"", string.Empty);
                }
                else if (row.ContainsKey(oprandTwo) && row[oprandTwo].FieldValue != null)
                {
                    oprandTwoValue = row[oprandTwo].FieldValue.ToString();
                }
                switch (oper.ToString())
                {
                    case "=":
                    case "==":
                        isEffectiveRow = oprandOneValue == oprandTwoValue;
                        return isEffectiveRow;
                    case "!=":
                        isEffectiveRow = oprandOneValue != oprandTwoValue;
                        return isEffectiveRow;
                }
            }
            // An operand that is neither a numeric literal nor a parseable field value counts as
            // 0, because double.TryParse writes 0 on failure and a missing field leaves the
            // initial 0.
            double oprandoneDouble = 0;
            double oprandTwoDouble = 0;
            if (DTSTools.IsNumber(strOprandOne.Trim()))
            {
                double.TryParse(strOprandOne.Trim(), out oprandoneDouble);
            }
            else
            {
                GetFieldValue(strOprandOne.Trim(), ref oprandoneDouble, row);
            }
            if (DTSTools.IsNumber(oprandTwo.Trim().Replace("\"", string.Empty)))
            {
                double.TryParse(oprandTwo.Trim().Replace("\"", string.Empty), out oprandTwoDouble);
            }
            else
            {
                GetFieldValue(oprandTwo.Trim(), ref oprandTwoDouble, row);
            }
            // Example: "Status>=2" with Status "3" gives 3 >= 2, which is true. An operator not
            // listed here leaves the result false.
            switch (oper.ToString())
            {
                case "<":
                    isEffectiveRow = oprandoneDouble < oprandTwoDouble;
                    break;
                case ">":
                    isEffectiveRow = oprandoneDouble > oprandTwoDouble;
                    break;
                case "=":
                case "==":
                    isEffectiveRow = oprandoneDouble == oprandTwoDouble;
                    break;
                case ">=":
                    isEffectiveRow = oprandoneDouble >= oprandTwoDouble;
                    break;
                case "<=":
                    isEffectiveRow = oprandoneDouble <= oprandTwoDouble;
                    break;
                case "!=":
                    isEffectiveRow = oprandoneDouble != oprandTwoDouble;
                    break;
            }

            return isEffectiveRow;
        }

        /// <summary>
        /// Loads a numeric operand either from a literal or from a row field. fieldValue stays
        /// unchanged when the field is missing or null, and becomes 0 when the text does not parse.
        /// </summary>
        private void GetFieldValue(string fieldName, ref double fieldValue, Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo> row)
        {
            if (!DTSTools.IsNumber(fieldName))
            {
                if (row.ContainsKey(fieldName) && row[fieldName].FieldValue != null)
                {
                    double.TryParse(row[fieldName].FieldValue.ToString(), out fieldValue);
                }
            }
            else
            {
                double.TryParse(fieldName, out fieldValue);
            }
        }
        /// <summary>
        /// When posted by OnSSEventMessage this runs on the UI thread, and it posts UpdateTree
        /// again instead of calling it, so the tree changes in a later message-loop pass. A direct
        /// call needs the window handle to exist, because BeginInvoke throws
        /// InvalidOperationException otherwise.
        /// </summary>
        public void DealWithSSEventMessage(global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            //对图元ServerField字段的操作
            if (layInformation.ServerField != null && layInformation.ServerField.Length > 0 && this.layInformation.ExecuteLua != null && this.layInformation.ExecuteLua.Length > 0)
            {
                int requestID1 = ssMsgContainer.RequestID;
                Dictionary<string, string> newRowDic = new Dictionary<string, string>();
                foreach (global::StrategyMonitor.Server.SSMessageContainer.FieldInfo field in ssMsgContainer.FieldInfoDic.Values)
                {
                    // A null field value is stored as an empty string.
                    newRowDic[field.FieldName] = field.FieldValue == null ? string.Empty : field.FieldValue.ToString();
                }
            }
            this.BeginInvoke(new UpdateTreeDelegate(this.UpdateTree), ssMsgContainer);
        }

        /// <summary>
        /// Entry point for messages from any thread. Messages that arrive before the handle is
        /// created are dropped silently, not queued.
        /// </summary>
        public void OnSSEventMessage(global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new SSEventMessageDelegate(this.DealWithSSEventMessage), ssMsgContainer);
            }
        }
        /// <summary>
        /// 清空树
        /// </summary>
        public void ClearTree()
        {
            // Removes the nodes only; the image cache and NodeList are left as they are.
            this.Nodes.Clear();
        }
        private delegate void SSEventMessageDelegate(global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer);
        private delegate void UpdateTreeDelegate(global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer);
        /// <summary>
        /// Applies one message. If the clear filter matches, the tree is emptied and the message
        /// itself is not added. Otherwise the first node field must carry a non-empty value, the
        /// node filter decides whether the message is inserted, and the expand filter decides
        /// whether ExpandAll runs. Both filters count as true when they are not configured.
        /// </summary>
        private void UpdateTree(global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            lock (this.thisLock)
            {
                // Messages for another request are ignored without logging.
                if (ssMsgContainer.RequestID == this.requestID)
                {
                    if (layInformation.Tree.ClearTreeFilter != null && layInformation.Tree.ClearTreeFilter.Length > 0)
                    {
                        bool isClearFlag = this.getFilterFlag(layInformation.Tree.ClearTreeFilter, ssMsgContainer.FieldInfoDic);
                        //是否清空树 
                        if (isClearFlag)
                        {
                            // Returning here means a message that matches the clear filter and
                            // also carries data leaves the tree empty.
                            ClearTree();
                            return;
                        }
                    }
                    if (this.layInformation.Tree.NodeList.Count > 0)
                    {
                        // Only the first level's value is checked here; UpdateNode checks each
                        // deeper level as it descends.
                        string nodekey = this.layInformation.Tree.NodeList[0].Name;
                        if (ssMsgContainer.FieldInfoDic.ContainsKey(nodekey) && ssMsgContainer.FieldInfoDic[nodekey].FieldValue != null && ssMsgContainer.FieldInfoDic[nodekey].FieldValue.ToString() != string.Empty)
                        {

                            bool needThisLevel = true;
                            if (layInformation.Tree.NodeFilter != null && layInformation.Tree.NodeFilter.Length > 0)
                            {
                                needThisLevel = this.getFilterFlag(layInformation.Tree.NodeFilter, ssMsgContainer.FieldInfoDic);
                            }
                            if (needThisLevel)
                            {
                                UpdateNode(this, 0, ssMsgContainer);
                            }
                            bool needAutoExpand = true;
                            if (layInformation.Tree.ExpandFilter != null && layInformation.Tree.ExpandFilter.Length > 0)
                            {
                                // Evaluated even when the node filter rejected the message, so a
                                // rejected message can still expand the whole tree.
                                needAutoExpand = this.getFilterFlag(layInformation.Tree.ExpandFilter, ssMsgContainer.FieldInfoDic);
                            }
                            if (needAutoExpand)
                            {
                                this.ExpandAll();
                            }
                        }
                        else
                        {
                            // Messages without a first-level value are only logged at debug level
                            // and then dropped.
                            log.Debug("Give up Message Of Tree:" + ssMsgContainer.ToString());
                        }
                    }
                }
            }
        }
        #region
        /// <summary>
        /// 获取某个Filter是否满足字段的值
        /// </summary>
        /// <param name="filterString"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool getFilterFlag(string filterString, Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo> dr)
        {
            // Evaluates a filter whose terms are joined by single '&' or '|' characters, strictly
            // left to right, with no parentheses or precedence. Each separator combines the term
            // before it with the running result using its own operator, and the last term uses the
            // operator of the separator before it. So "a>1|b>2&c>3" is evaluated as a>1 && b>2 &&
            // c>3.
            bool result = true;
            string normalizeFilter = filterString;
            char[] chars = normalizeFilter.ToCharArray();
            StringBuilder s = new StringBuilder();
            bool isAndLogic = true;
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                // Separators are single characters. "a&&b" leaves an empty term between the two
                // '&', which GetRowFilterResult treats as false, so the whole filter is false.
                // "a||b" ORs in the same false term and still gives a||b.
                if (c == '&' || c == '|')
                {
                    if (c == '&')
                    {
                        result = result && GetRowFilterResult(s.ToString(), dr);
                        s = new StringBuilder();
                        isAndLogic = true;

                    }
                    else
                    {
                        // The first '|' joins its term into the running result with '&&' instead
                        // of OR-ing it, so conditions before it joined by '&' are kept.
                        // Example: "a>1&b>2|c>3" gives (a>1&&b>2)||(c>3).
                        if (normalizeFilter.IndexOf("|") == i)
                        {
                            result = result && GetRowFilterResult(s.ToString(), dr);
                        }
                        else
                        {
                            result = result || GetRowFilterResult(s.ToString(), dr);
                        }
                        s = new StringBuilder();
                        isAndLogic = false;
                    }
                    continue;
                }
                s.Append(c);
            }
            //最后一个
            if (isAndLogic)
            {
                // With no separator at all, this is simply the single term's result.
                result = result && GetRowFilterResult(s.ToString(), dr);
            }
            else if (normalizeFilter.Contains("|"))
            {
                result = result || GetRowFilterResult(s.ToString(), dr);
            }
            else
            {
                result = GetRowFilterResult(s.ToString(), dr);
            }
            return result;
        }
        /// <summary>
        /// 是否满足过滤条件，是返回true
        /// </summary>
        /// <param name="rowFilter"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool GetRowFilterResult(string rowFilter, Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo> dr)
        {
            // An empty term is false here, whereas GetActionFilterResult treats an empty filter as
            // true.
            if (rowFilter == null || rowFilter.Length == 0)
            {
                return false;
            }
            rowFilter = rowFilter.Trim();
            StringBuilder oprandOne = new StringBuilder();
            StringBuilder oper = new StringBuilder();
            string oprandTwo = string.Empty;
            char[] chars = rowFilter.ToCharArray();
            if (chars != null && chars.Length > 0)
            {
                int i = 0;
                for (i = 0; i < chars.Length; i++)
                {
                    if (char.IsSymbol(chars[i]) || chars[i] == '!')
                    {
                        break;
                    }
                    oprandOne.Append(chars[i]);
                }
                for (; i < chars.Length; i++)
                {
                    if (!char.IsSymbol(chars[i]) && chars[i] != '!')
                    {
                        break;
                    }
                    oper.Append(chars[i]);
                }
                oprandTwo = rowFilter.Substring(i).Trim();
            }
            //去掉算符中间的空格  第一个操作数
            string strOprandOne = oprandOne.ToString().Trim();
            bool isEffectiveRow = false;
            //第一个操作数是字符串类型
            if (rowFilter.Contains("\""))
            {
                string oprandTwoValue = string.Empty;
                string oprandOneValue = string.Empty;
                if (strOprandOne.Contains("\""))
                {
                    oprandOneValue = strOprandOne.Replace("\"", string.Empty);
                }
                else if (dr.ContainsKey(strOprandOne) && dr[strOprandOne].FieldValue != null)
                {
                    oprandOneValue = dr[strOprandOne].FieldValue.ToString();
                }
                if (oprandTwo.Contains("\""))
                {
                    oprandTwoValue = oprandTwo.Replace("\"", string.Empty);
                }
                else if (dr.ContainsKey(oprandTwo) && dr[oprandTwo].FieldValue != null)
                {
                    oprandTwoValue = dr[oprandTwo].FieldValue.ToString();
                }
                switch (oper.ToString())
                {
                    case "=":
                    case "==":
                        isEffectiveRow = oprandOneValue == oprandTwoValue;
                        return isEffectiveRow;
                    case "!=":
                        isEffectiveRow = oprandOneValue != oprandTwoValue;
                        return isEffectiveRow;
                }
            }

            // Example: "Count<10" with Count "7" gives 7 < 10, which is true. A missing or
            // unparseable Count counts as 0.
            double oprandoneDouble = 0;
            double oprandTwoDouble = 0;
            if (DTSTools.IsNumber(strOprandOne))
            {
                double.TryParse(strOprandOne, out oprandoneDouble);
            }
            else if (dr.ContainsKey(strOprandOne) && dr[strOprandOne].FieldValue != null)
            {
                double.TryParse(dr[strOprandOne].FieldValue.ToString(), out oprandoneDouble);
            }
            //去掉算符中间的空格  第二个操作数
            if (DTSTools.IsNumber(oprandTwo.Trim().Replace("\"", string.Empty)))
            {
                double.TryParse(oprandTwo.Trim().Replace("\"", string.Empty), out oprandTwoDouble);
            }
            else if (dr.ContainsKey(oprandTwo.Trim()) && dr[oprandTwo.Trim()].FieldValue != null)
            {
                double.TryParse(dr[oprandTwo.Trim()].FieldValue.ToString(), out oprandTwoDouble);
            }
            switch (oper.ToString())
            {
                case "<":
                    isEffectiveRow = oprandoneDouble < oprandTwoDouble;
                    break;
                case ">":
                    isEffectiveRow = oprandoneDouble > oprandTwoDouble;
                    break;
                case "=":
                case "==":
                    isEffectiveRow = oprandoneDouble == oprandTwoDouble;
                    break;
                case ">=":
                    isEffectiveRow = oprandoneDouble >= oprandTwoDouble;
                    break;
                case "<=":
                    isEffectiveRow = oprandoneDouble <= oprandTwoDouble;
                    break;
                case "!=":
                    isEffectiveRow = oprandoneDouble != oprandTwoDouble;
                    break;
            }
            return isEffectiveRow;
        }
        #endregion
        /// <summary>
        /// Recursively places a message in the tree, one level per NodeList entry. At each level it
        /// reuses the child whose NodeInfo.Value equals the message's value for that level's field,
        /// or appends a new child, and then descends. Example with NodeList Key1, Key2, Key3 and
        /// values "3", "7", "": level 0 finds or creates "3", level 1 finds or creates "7" and
        /// marks it final because Key3 is empty, and level 2 stops.
        /// </summary>
        public void UpdateNode(object parent, int level, global::StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            Crownwood.DotNetMagic.Controls.NodeCollection nodes = new NodeCollection();
            if (parent is DTSTreeControl)
            {
                nodes = (parent as DTSTreeControl).Nodes;
            }
            else
            {
                nodes = (parent as Crownwood.DotNetMagic.Controls.Node).Nodes;
            }
            // Recursion ends once level passes the last NodeList entry.
            if (layInformation.Tree.NodeList.Count >= level + 1)
            {
                global::UserDesign.SMGui.Common.TreeField nodeField = layInformation.Tree.NodeList[level];
                // A level whose value is missing, blank after trimming, or the text "nil" stops
                // the descent. The value itself must not be null, because ToString() is called on
                // it directly.
                if (ssMsgContainer.FieldInfoDic.ContainsKey(nodeField.Name) && ssMsgContainer.FieldInfoDic[nodeField.Name].FieldValue.ToString().Trim() != string.Empty && ssMsgContainer.FieldInfoDic[nodeField.Name].FieldValue.ToString().Trim() != "nil")
                {
                    Crownwood.DotNetMagic.Controls.Node node = null;

                    // The scan does not stop at the first match, so when two siblings share a
                    // value the last one is used. Each child is expected to carry a NodeInfo Tag,
                    // which nodes created here always do.
                    foreach (Crownwood.DotNetMagic.Controls.Node n in nodes)
                    {
                        NodeInfo ni = n.Tag as NodeInfo;
                        // Matching uses the untrimmed value while the check above trims it, so "
                        // 3" and "3" become different nodes.
                        if (ni.Value == ssMsgContainer.FieldInfoDic[nodeField.Name].FieldValue.ToString())
                        {
                            node = n;
                        }
                    }
                    if (node == null)
                    {
                        node = new Crownwood.DotNetMagic.Controls.Node();
                        node.Text = string.Empty;
                        if (parent is DTSTreeControl)
                        {
                            (parent as DTSTreeControl).Nodes.Add(node);
                        }
                        else
                        {
                            (parent as Crownwood.DotNetMagic.Controls.Node).Nodes.Add(node);
                        }
                    }
                    {
                        // A node is final when its level is the last one or when the next level's
                        // field is empty. The next field must be present in the message, because
                        // it is indexed directly and a missing key throws KeyNotFoundException.
                        bool finalLevel = false;
                        if (level == layInformation.Tree.NodeList.Count - 1)
                        {
                            finalLevel = true;
                        }
                        else if (level < layInformation.Tree.NodeList.Count - 1)
                        {
                            global::UserDesign.SMGui.Common.TreeField nodeField1 = layInformation.Tree.NodeList[level + 1];
                            if (ssMsgContainer.FieldInfoDic[nodeField1.Name].FieldValue.ToString() == string.Empty)
                            {
                                finalLevel = true;
                            }
                        }
                        // The key value becomes the text only for a new node. Later messages
                        // change the text only through DisplayValue below or through
                        // SetValueToTree.
                        if (node.Text == string.Empty)
                        {
                            node.Text = ssMsgContainer.FieldInfoDic[nodeField.Name].FieldValue.ToString();
                        }
                        NodeInfo ni = (node.Tag as NodeInfo);
                        // NodeInfo is created once per node and records which field and level the
                        // node represents; Value is refreshed on every message.
                        if (ni == null)
                        {
                            ni = new NodeInfo();
                            ni.Field = nodeField.Name;//库表结构的指示字段
                            ni.Level = level;
                            node.Tag = ni;
                        }
                        ni.Value = ssMsgContainer.FieldInfoDic[nodeField.Name].FieldValue.ToString();
                        {
                            if (finalLevel)
                            {
                                // DisplayValue, ForeColor and Icon in the layout are field names,
                                // not values. Each is looked up in the message and applied only
                                // when present and non-empty, and its value must not be null
                                // because ToString() is called on it.
                                if (layInformation.Tree.DisplayValue != null && layInformation.Tree.DisplayValue.Length > 0 && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.DisplayValue)
                                   && ssMsgContainer.FieldInfoDic[layInformation.Tree.DisplayValue].FieldValue.ToString() != string.Empty)
                                {
                                    node.Text = ssMsgContainer.FieldInfoDic[layInformation.Tree.DisplayValue].FieldValue.ToString();
                                }
                                if (layInformation.Tree.ForeColor != null && layInformation.Tree.ForeColor.Length > 0 && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.ForeColor)
                                   && ssMsgContainer.FieldInfoDic[layInformation.Tree.ForeColor].FieldValue.ToString() != string.Empty)
                                {
                                    //app color
                                    int r = 0;
                                    int g = 0;
                                    int b = 0;
                                    // Colors arrive as dotted text: "255.0.128" splits into three
                                    // parts and becomes the opaque Color.FromArgb(255, 255, 0,
                                    // 128). Parts that do not parse count as 0, fewer than three
                                    // parts leave the color unchanged, and a part outside 0 to 255
                                    // makes FromArgb throw ArgumentException.
                                    string[] c = ssMsgContainer.FieldInfoDic[layInformation.Tree.ForeColor].FieldValue.ToString().Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    if (c.Length >= 3)
                                    {
                                        int.TryParse(c[0], out r);
                                        int.TryParse(c[1], out g);
                                        int.TryParse(c[2], out b);
                                        node.ForeColor = Color.FromArgb(255, r, g, b);
                                    }
                                }
                                if (layInformation.Tree.Icon != null && layInformation.Tree.Icon.Length > 0 && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.Icon)
                                   && ssMsgContainer.FieldInfoDic[layInformation.Tree.Icon].FieldValue.ToString() != string.Empty)
                                {
                                    node.Image = this.LoadImageFromFile(ssMsgContainer.FieldInfoDic[layInformation.Tree.Icon].FieldValue.ToString());
                                }
                                else
                                {
                                    // A final node without an icon field loses any icon it had, so
                                    // the icon follows the latest message.
                                    node.Image = null;
                                }
                                // Only last-level nodes get Msg. Parent nodes keep it null, and
                                // DealGraphParmar reads nodeInfo.Msg without checking it.
                                ni.Msg = ssMsgContainer;//最后一级保存树节点的字段信息
                            }
                            // Descends even from a final node; the next call stops because that
                            // level's value is empty or no levels remain.
                            this.UpdateNode(node, level + 1, ssMsgContainer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves an icon name in three ways and caches each hit under the exact input string.
        /// Text containing ':' is used as a full path, text starting with '.' is resolved against
        /// the current working directory, and anything else is looked up in the Images folder under
        /// the startup path. Misses return null and are not cached, so the file system is checked
        /// again on the next call.
        /// </summary>
        public Image LoadImageFromFile(string file)
        {
            if (file != null && file.Length > 0)
            {
                if (images.ContainsKey(file))
                {
                    return images[file];
                }
                else if (file.IndexOf(":") != -1)
                {
                    if (System.IO.File.Exists(file))
                    {
                        // Image.FromFile keeps the file open while the image exists, and since the
                        // image stays in the cache, the file stays locked.
                        Image bitm = Image.FromFile(file);
                        images[file] = bitm;
                        return bitm;
                    }
                }
                else if (file.StartsWith("."))
                {
                    string fileName1 = System.IO.Path.GetFullPath(file);
                    if (System.IO.File.Exists(fileName1))
                    {
                        Image bitm = Image.FromFile(fileName1);
                        images[file] = bitm;
                        return bitm;
                    }
                }
                else if (System.IO.File.Exists(Application.StartupPath + "\\Images\\" + file))
                {
                    Image bitm = Image.FromFile(Application.StartupPath + "\\Images\\" + file);
                    images[file] = bitm;
                    return bitm;
                }
            }
            return null;
        }

        /// <summary>
        /// Exposes the icon cache. Assigning a new dictionary replaces it, and assigning null would
        /// make the next LoadImageFromFile call throw.
        /// </summary>
        public Dictionary<string, Image> Images
        {
            get { return images; }
            set { images = value; }
        }
        #region 脚本用的接口
        /// <summary>
        /// 设置当前选中节点的值
        /// </summary>
        /// <param name="property"></param>
        /// <param name="value"></param>
        public void SetValueToTree(string property, string value)
        {
            // Script setter for the selected node; it does nothing when nothing is selected. The
            // property name is case-insensitive. FIELD and TEXT change the node, ICON and
            // FORECOLOR change the stored message field named by the layout and then the node, and
            // "Name.VALUE" overwrites field Name in the stored message. Message edits take effect
            // only when the field already exists with a non-null value, and the next message that
            // reaches this node replaces the whole message and undoes them.
            global::UserDesign.SMGui.Common.CustomTree tree = this.layInformation.Tree;
            if (base.SelectedNode != null)
            {
                Crownwood.DotNetMagic.Controls.Node node=this.SelectedNode;
                // The selected node must have a NodeInfo Tag. Its Msg is null on a node that has
                // never been the deepest level for a message, and then every message-based case
                // does nothing.
                NodeInfo nodeInfo = node.Tag as NodeInfo;
                global::StrategyMonitor.Server.SSMessageContainer msg = nodeInfo.Msg;
                switch (property.ToUpper())
                {
                   
                    case "FIELD":
                        nodeInfo.Field = value;
                        break;
                    case "TEXT":
                        node.Text = value;
                        break;
                    case "ICON":
                        if (tree.Icon != null && tree.Icon.Length > 0 && msg != null && msg.FieldInfoDic.ContainsKey(tree.Icon) && msg.FieldInfoDic[tree.Icon].FieldValue != null)
                        {
                            //记录下当前值
                            msg.FieldInfoDic[tree.Icon].FieldValue = value;
                            node.Image = this.LoadImageFromFile(value);
                        }
                        break;
                    case "FORECOLOR":
                        {
                            if (tree.ForeColor != null && tree.ForeColor.Length > 0 && msg != null && msg.FieldInfoDic.ContainsKey(tree.ForeColor) && msg.FieldInfoDic[tree.ForeColor].FieldValue != null)
                            {

                                msg.FieldInfoDic[tree.ForeColor].FieldValue = value;
                                // Example: "255.0.0" becomes "RGB(255,0,0)" for
                                // ColorHandler.GetColor, while the message keeps the dotted form
                                // that UpdateNode reads.
                                string colorValue = value.Replace('.', ',');
                                colorValue = "RGB(" + colorValue + ")";
                                node.ForeColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(colorValue);
                            }
                            break;
                        }
                    default:
                        break;
                }
                // Runs after the switch, which finds nothing for a dotted name such as
                // "Price.value", so such names are handled here.
                if (property.IndexOf(".") != -1)
                {
                    string[] s = property.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length == 2)
                    {
                        string fieldName = s[0];
                        string propertyName = s[1];
                        switch (propertyName.ToUpper())
                        {
                            case "VALUE":
                                if (msg != null && msg.FieldInfoDic.ContainsKey(fieldName) && msg.FieldInfoDic[fieldName].FieldValue != null)
                                {
                                    msg.FieldInfoDic[fieldName].FieldValue = value;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取当前选中节点的值
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public string GetValueFromTree(string property)
        {
            // Script getter that mirrors SetValueToTree. It returns an empty string when nothing
            // is selected, the property is unknown, or the field is absent.
            string result = string.Empty;
            global::UserDesign.SMGui.Common.CustomTree tree = this.layInformation.Tree;
            if (base.SelectedNode != null)
            {
                Crownwood.DotNetMagic.Controls.Node node = this.SelectedNode;
                NodeInfo nodeInfo = node.Tag as NodeInfo;
                global::StrategyMonitor.Server.SSMessageContainer msg = nodeInfo.Msg;
                switch (property.ToUpper())
                {
                   
                    case "FIELD":
                        result = nodeInfo.Field;
                        break;
                    case "TEXT":
                        result = node.Text;
                        break;
                    case "ICON":
                        if (tree.Icon != null && tree.Icon.Length > 0 && msg != null && msg.FieldInfoDic.ContainsKey(tree.Icon) && msg.FieldInfoDic[tree.Icon].FieldValue != null)
                        {
                            result = msg.FieldInfoDic[tree.Icon].FieldValue.ToString();
                        }
                        break;
                    case "FORECOLOR":
                        {
                            if (tree.ForeColor != null && tree.ForeColor.Length > 0 && msg != null && msg.FieldInfoDic.ContainsKey(tree.ForeColor) && msg.FieldInfoDic[tree.ForeColor].FieldValue != null)
                            {
                                result = msg.FieldInfoDic[tree.ForeColor].FieldValue.ToString();
                                // Returns the color in the same "RGB(r,g,b)" form that
                                // SetValueToTree builds, converted from the stored dotted text.
                                result = result.Replace('.', ',');
                                result = "RGB(" + result + ")";
                            }
                            break;
                        }
                    default:
                        break;
                }

                if (property.IndexOf(".") != -1)
                {
                    string[] s = property.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length == 2)
                    {
                        string fieldName = s[0];
                        string propertyName = s[1];
                        switch (propertyName.ToUpper())
                        {
                            case "VALUE":
                                if (msg != null && msg.FieldInfoDic.ContainsKey(fieldName) && msg.FieldInfoDic[fieldName].FieldValue != null)
                                {
                                    result = msg.FieldInfoDic[fieldName].FieldValue.ToString();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        private void dlg_Disposed(object sender, EventArgs e)
        {
        }

        #region 控件事件
        /// <summary>
        /// A right click refreshes the visibility of filtered menu items for the current selection
        /// and shows the menu at the cursor's screen position. Items without a filter keep whatever
        /// visibility they had. The menu is shown even when nothing is selected, and filtered items
        /// then keep their previous visibility.
        /// </summary>
        private void DTSTreeControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (rightMenu.Items != null && rightMenu.Items.Count > 0)
                {
                    Crownwood.DotNetMagic.Controls.Node node = this.SelectedNode;
                    if (node != null)
                    {
                        foreach (ToolStripItem item in rightMenu.Items)
                        {
                            if (item.Tag != null && item.Tag is global::UserDesign.SMGui.Common.CommonAction)
                            {
                                global::UserDesign.SMGui.Common.CommonAction action = item.Tag as global::UserDesign.SMGui.Common.CommonAction;
                                string filter = action.ActionFilter;
                                if (filter != null && filter.Length > 0)
                                {
                                    NodeInfo ni = node.Tag as NodeInfo;
                                    // A node with no stored message is tested against an empty
                                    // field set: like-filters pass, text comparisons see empty
                                    // strings, and numeric comparisons see 0.
                                    item.Visible = this.GetActionFilterResult(filter, ni.Msg != null ? ni.Msg.FieldInfoDic : new Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo>());
                                }
                            }
                        }
                    }
                }
                rightMenu.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }
        /// <summary>
        /// 树节点双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTSTreeControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        #endregion

    }
}
