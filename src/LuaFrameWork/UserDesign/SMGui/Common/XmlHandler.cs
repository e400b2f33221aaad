/*
 * Keeps the design-time layout XML for the whole program: the open document, the WorkSpacePart
 * objects read from it, the roots of the XML, structure and Lua trees, and per-workspace tables of
 * events, forms and styles. Load clears all of this, then visits each workSpace element. For each
 * one it creates that workspace's tables before constructing its WorkSpacePart, and it links every
 * structure-tree node to its XML-tree twin through XmlTreeViewNode4Structure. The first workspace
 * found becomes the current one. The element helpers at the end match names without regard to case
 * and create missing children on demand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 设计时的版面 XML：当前打开的文档、由它读出的工作区对象与三棵树（XML 树、结构树、Lua 树）的根，
    /// 以及按工作区 ID 登记的事件、表单、样式。全程序一个实例。
    /// </summary>
    public class XmlHandler
    {
        /// <summary>
        /// Created once when the class is first used, and returned by every GetInstance4XML call.
        /// </summary>
        private static readonly XmlHandler instance = new XmlHandler();

        public static XmlHandler GetInstance4XML()
        {
            return instance;
        }

        private XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Cache filled by GetPriceTick, and ClearXmlHandler leaves it untouched.
        /// </summary>
        private Dictionary<string, StrategyMonitor.SMGui.Common.PriceTick> priceTick;

        #region 文档与状态
        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }
        /// <summary>
        /// Only ReloadFromFile sets this, so ReLoadFromText keeps the previous path.
        /// </summary>
        public string CurrentFilePath = string.Empty;
        public string OriginaleFilePath = string.Empty;
        /// <summary>编辑器里当前的 XML 文本，ReLoadFromText 据此重建</summary>
        public string CurrentXMLTXT = string.Empty;
        /// <summary>
        /// Load points this at each workspace while that workspace's part is constructed, then
        /// resets it to the first workspace after the loop. ReloadControlEvent uses it to choose
        /// the table.
        /// </summary>
        public string CurrentWorkSpaceID = string.Empty;
        public WorkSpacePart WorkSpacePart;
        /// <summary>
        /// The splitterWndFrames child of the first workspace element only, or null when it has
        /// none.
        /// </summary>
        public XmlNode SplitterInfoXmlNode;
        public string ToolBoxControlSelectedTag = string.Empty;
        public string UserMouseSelectSubName = string.Empty;
        public int UserMouseSelectTabePageIndex;
        /// <summary>0：定位程序，1：定位过程</summary>
        public int UserGotoLuaProg;
        /// <summary>TabControl 标识 → "标识|选中页"</summary>
        public Dictionary<string, string> SelSMPos = new Dictionary<string, string>();
        #endregion

        #region 树
        public CustomTreeNode mainTreeNode;
        public CustomTreeNode mainTreeNode_Structure;
        /// <summary>
        /// One Lua-tree root per workspace element, in document order. Unlike WorkSpacePartDic it
        /// is not keyed, so duplicate IDs still add entries.
        /// </summary>
        public List<CustomTreeNode> luaTreeNodeList = new List<CustomTreeNode>();
        public XmlNode StyleListNode;
        public CustomTreeNode StyleListTreeNode;
        public CustomTreeNode StyleListTreeNode_Structure;
        public XmlNode OutEventListNode;
        public CustomTreeNode OutEventListTreeNode;
        public CustomTreeNode OutEventListTreeNode_Structure;
        public Dictionary<string, XmlNode> ControlEventListNode = new Dictionary<string, XmlNode>();
        public Dictionary<string, CustomTreeNode> ControlEventListTreeNode = new Dictionary<string, CustomTreeNode>();
        public Dictionary<string, CustomTreeNode> ControlEventListTreeNode_Structure = new Dictionary<string, CustomTreeNode>();
        #endregion

        #region 按工作区登记
        public Dictionary<string, WorkSpacePart> WorkSpacePartDic = new Dictionary<string, WorkSpacePart>();
        /// <summary>
        /// Workspace ID → (form or workspace ID → FormInfo). Load stores each part under its own ID
        /// inside its own table.
        /// </summary>
        public Dictionary<string, Dictionary<string, FormInfo>> WorkSpaceOrFormDic = new Dictionary<string, Dictionary<string, FormInfo>>();
        public Dictionary<string, FormSubInfo> AllFormSubInfo = new Dictionary<string, FormSubInfo>();
        public Dictionary<string, Dictionary<string, CustomEvent>> ControlEventList = new Dictionary<string, Dictionary<string, CustomEvent>>();
        public Dictionary<string, Dictionary<string, CustomEvent>> InEventList = new Dictionary<string, Dictionary<string, CustomEvent>>();
        public Dictionary<string, Dictionary<string, CustomEvent>> GuiEventList = new Dictionary<string, Dictionary<string, CustomEvent>>();
        public Dictionary<string, Dictionary<string, IOEvent>> OutEventList = new Dictionary<string, Dictionary<string, IOEvent>>();
        public Dictionary<string, Dictionary<string, SpecialInEvent>> SpecialInEventList = new Dictionary<string, Dictionary<string, SpecialInEvent>>();
        public Dictionary<string, Dictionary<string, CustomerMenuItem>> MenuEventList = new Dictionary<string, Dictionary<string, CustomerMenuItem>>();
        public Dictionary<string, Dictionary<string, EventCondition>> ComboBoxCondition = new Dictionary<string, Dictionary<string, EventCondition>>();
        /// <summary>设计视图里的 Tab 页，键为 "TabControl标识(页名)标题"</summary>
        public Dictionary<string, CustomTabPage> TabControlDic = new Dictionary<string, CustomTabPage>();
        public Dictionary<string, CustomerStyle> StyleList = new Dictionary<string, CustomerStyle>();
        public CustomerStyle CommonStyle = new CustomerStyle();
        public List<ReportConfig> ReportConfigList;
        #endregion

        #region 读入与保存
        /// <summary>清掉上一个文档读出的一切。</summary>
        public void ClearXmlHandler()
        {
            // Clears only the state read from a document. xmlDoc, the file paths, CurrentXMLTXT,
            // the selection fields, UserGotoLuaProg and the priceTick cache are left as they are.
            WorkSpacePart = null;
            SplitterInfoXmlNode = null;
            CurrentWorkSpaceID = string.Empty;
            mainTreeNode = null;
            mainTreeNode_Structure = null;
            luaTreeNodeList.Clear();
            StyleListNode = null;
            StyleListTreeNode = null;
            StyleListTreeNode_Structure = null;
            OutEventListNode = null;
            OutEventListTreeNode = null;
            OutEventListTreeNode_Structure = null;
            ControlEventListNode.Clear();
            ControlEventListTreeNode.Clear();
            ControlEventListTreeNode_Structure.Clear();
            WorkSpacePartDic.Clear();
            WorkSpaceOrFormDic.Clear();
            AllFormSubInfo.Clear();
            ControlEventList.Clear();
            InEventList.Clear();
            GuiEventList.Clear();
            OutEventList.Clear();
            SpecialInEventList.Clear();
            MenuEventList.Clear();
            ComboBoxCondition.Clear();
            TabControlDic.Clear();
            StyleList.Clear();
            CommonStyle = new CustomerStyle();
            ReportConfigList = null;
            SelSMPos.Clear();
        }

        public void ReloadFromFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // Load throws on a missing file or bad XML before CurrentFilePath or any tree is
            // touched, so a failed reload keeps the previous state.
            doc.Load(fileName);
            CurrentFilePath = fileName;
            Load(doc);
        }

        /// <summary>由编辑器中的 CurrentXMLTXT 重建文档与各树。</summary>
        public void ReLoadFromText()
        {
            XmlDocument doc = new XmlDocument();
            // As in ReloadFromFile, a parse error throws here before Load clears anything.
            doc.LoadXml(CurrentXMLTXT);
            Load(doc);
        }

        /// <summary>
        /// 每个 workSpace 元素读成一个 WorkSpacePart（它读自己的子元素时往这里登记），
        /// 挂到 XML 树与结构树的根下。
        /// </summary>
        private void Load(XmlDocument doc)
        {
            ClearXmlHandler();
            // Must be set before WorkSpaceNodes, which reads xmlDoc rather than doc.
            xmlDoc = doc;
            mainTreeNode = new CustomTreeNode(doc.DocumentElement.Name);
            mainTreeNode_Structure = new CustomTreeNode(doc.DocumentElement.Name);
            // The structure-tree root points at the XML-tree root; GetWorkSpacePartFromTreeNode
            // relies on this link.
            mainTreeNode_Structure.XmlTreeViewNode4Structure = mainTreeNode;
            foreach (XmlNode node in WorkSpaceNodes())
            {
                // A workspace without a WORKSPACEID child gets the ID "", and its tables are keyed
                // by "".
                string id = WorkSpaceIDOf(node);
                CurrentWorkSpaceID = id;
                // The tables must exist before the part is constructed and before the indexing
                // below. For a repeated ID they are replaced with empty ones, so entries from the
                // earlier workspace with that ID are lost.
                PrepareWorkSpace(id);
                CustomTreeNode treeNode = new CustomTreeNode("WorkSpace");
                CustomTreeNode treeNodeStructure = new CustomTreeNode("WorkSpace");
                // Each structure node points at its XML-tree twin, just as the roots do.
                treeNodeStructure.XmlTreeViewNode4Structure = treeNode;
                CustomTreeNode treeNodeLua = new CustomTreeNode("WorkSpace");
                luaTreeNodeList.Add(treeNodeLua);
                WorkSpacePart part = new WorkSpacePart(node, treeNode, treeNodeStructure, treeNodeLua);
                mainTreeNode.Nodes.Add(treeNode);
                mainTreeNode_Structure.Nodes.Add(treeNodeStructure);
                WorkSpacePartDic[part.WorkSpaceID] = part;
                // This indexes the table prepared for id, so part.WorkSpaceID must equal the ID
                // read from WORKSPACEID, or a KeyNotFoundException is thrown.
                WorkSpaceOrFormDic[part.WorkSpaceID][part.WorkSpaceID] = part;
                // Each workspace also gets an AllFormSubInfo entry holding the part's Subs.
                FormSubInfo info = new FormSubInfo();
                info.SubsInfoDic = part.Subs;
                AllFormSubInfo[part.WorkSpaceID] = info;
                // Only the first workspace element sets WorkSpacePart and SplitterInfoXmlNode;
                // later ones do not replace them.
                if (WorkSpacePart == null)
                {
                    WorkSpacePart = part;
                    SplitterInfoXmlNode = SelectSingleXmlNode(node, "splitterWndFrames");
                }
            }
            // With no workspace elements, WorkSpacePart stays null and CurrentWorkSpaceID keeps
            // the last value set, which is "" after ClearXmlHandler.
            if (WorkSpacePart != null)
            {
                CurrentWorkSpaceID = WorkSpacePart.WorkSpaceID;
            }
        }

        private List<XmlNode> WorkSpaceNodes()
        {
            List<XmlNode> list = new List<XmlNode>();
            XmlElement root = xmlDoc.DocumentElement;
            // A document whose root is itself a workSpace element counts as one workspace, and its
            // children are not searched.
            if (root.Name.Equals("workSpace", StringComparison.OrdinalIgnoreCase))
            {
                list.Add(root);
                return list;
            }
            // Otherwise only direct children of the root are checked; a name such as WORKSPACE
            // matches too.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name.Equals("workSpace", StringComparison.OrdinalIgnoreCase)) list.Add(node);
            }
            return list;
        }

        private string WorkSpaceIDOf(XmlNode node)
        {
            XmlNode id = SelectSingleXmlNode(node, "WORKSPACEID");
            // The text is trimmed, so a value written as " W1 " gives "W1".
            return id == null ? string.Empty : id.InnerText.Trim();
        }

        /// <summary>一个工作区的各登记表先建好，读子元素时直接按 ID 取用。</summary>
        private void PrepareWorkSpace(string id)
        {
            WorkSpaceOrFormDic[id] = new Dictionary<string, FormInfo>();
            ControlEventList[id] = new Dictionary<string, CustomEvent>();
            InEventList[id] = new Dictionary<string, CustomEvent>();
            GuiEventList[id] = new Dictionary<string, CustomEvent>();
            OutEventList[id] = new Dictionary<string, IOEvent>();
            SpecialInEventList[id] = new Dictionary<string, SpecialInEvent>();
            ComboBoxCondition[id] = new Dictionary<string, EventCondition>();
        }

        /// <summary>写出文档（UTF-8，缩进）；optimize 时去掉注释。</summary>
        public void SaveXml(string fileName, bool optimize)
        {
            XmlDocument doc = xmlDoc;
            // Optimizing works on a deep clone, so the live document keeps its comments.
            if (optimize)
            {
                doc = (XmlDocument)xmlDoc.CloneNode(true);
                foreach (XmlNode comment in doc.SelectNodes("//comment()"))
                {
                    comment.ParentNode.RemoveChild(comment);
                }
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";
            // false means no byte-order mark is written, and indentation uses one tab per level.
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                doc.Save(writer);
            }
        }

        /// <summary>一个工作区或表单的分割窗在编辑后重读。</summary>
        public void ReloadSplitter(string workSpaceID, string workSpaceOrFormID)
        {
            // Both IDs must already be registered, or the indexers throw KeyNotFoundException.
            FormInfo form = WorkSpaceOrFormDic[workSpaceID][workSpaceOrFormID];
            XmlNode node = SelectSingleXmlNode(form.ObjectXmlNode, "splitterWndFrames");
            // Nothing is re-read when the form element has no splitterWndFrames child or the form
            // holds no SplitterWndFrames object.
            if (node == null || form.SplitterWndFrames == null) return;
            form.SplitterWndFrames.ObjectXmlNode = node;
            form.SplitterWndFrames.ReadSubXmlNode();
        }

        /// <summary>编辑器改过的控件事件换进当前工作区的登记表。</summary>
        public void ReloadControlEvent(string receiverObject, CustomEvent controlEvent)
        {
            Dictionary<string, CustomEvent> list = ControlEventList[CurrentWorkSpaceID];
            // The entry is removed under its old key and stored under the event's current name, so
            // a rename moves it. For example, receiverObject "btnA" with Name "btnB" leaves only
            // "btnB".
            list.Remove(receiverObject);
            list[controlEvent.Name] = controlEvent;
        }

        public int GetWorkSpaceCount()
        {
            return WorkSpacePartDic.Count;
        }

        public WorkSpacePart GetWorkSpacePartFromTreeNode(TreeNode node)
        {
            // Walks up from the given node and returns the first WorkSpacePart found; it returns
            // null when no ancestor carries one.
            for (TreeNode n = node; n != null; n = n.Parent)
            {
                CustomTreeNode ctn = n as CustomTreeNode;
                // A structure-tree node without its own XmlObject is swapped for its XML-tree
                // twin, so a click in either tree resolves. The walk still continues through the
                // original node's parents.
                if (ctn != null && ctn.XmlTreeViewNode4Structure != null && ctn.XmlObject == null) ctn = ctn.XmlTreeViewNode4Structure;
                if (ctn != null && ctn.XmlObject is WorkSpacePart) return (WorkSpacePart)ctn.XmlObject;
            }
            return null;
        }

        public string GetWorkSpaceIDFromTreeNode(TreeNode node)
        {
            WorkSpacePart part = GetWorkSpacePartFromTreeNode(node);
            return part == null ? string.Empty : part.WorkSpaceID;
        }
        #endregion

        #region 元素读取
        /// <summary>fieldMap 元素下的字段（FIELD，后跟其 PARAM、FUNCTION），加到列表并在树上挂出节点。</summary>
        public List<FieldMapField> GetFieldMap(XmlNode parentNode, List<FieldMapField> fieldMap, CustomTreeNode treeNode)
        {
            // When a list is passed in, fields are appended to it and the same list is returned.
            if (fieldMap == null) fieldMap = new List<FieldMapField>();
            // PARAM and FUNCTION attach to the most recent FIELD. Example: FIELD a, PARAM p, FIELD
            // b, FUNCTION f gives a.Param = p and b.Function = f; a PARAM before any FIELD is
            // ignored.
            FieldMapField item = null;
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                string text = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "FIELD":
                        // Each item is built from the fieldMap element itself, not from the FIELD
                        // child.
                        item = new FieldMapField(parentNode);
                        item.Field = text;
                        fieldMap.Add(item);
                        // treeNode may be null; the field is then only added to the list.
                        if (treeNode != null)
                        {
                            CustomTreeNode fieldNode = new CustomTreeNode("Field(" + text + ")");
                            fieldNode.XmlObject = item;
                            treeNode.Nodes.Add(fieldNode);
                        }
                        break;
                    case "PARAM":
                        if (item != null) item.Param = text;
                        break;
                    case "FUNCTION":
                        if (item != null) item.Function = text;
                        break;
                }
            }
            return fieldMap;
        }

        /// <summary>从属性读一个组；没有 groupID 时接在列表最后一个之后。缺 align 或 value 时返回 null。</summary>
        public LayGroup GetLayGroup(XmlNode node, List<LayGroup> list)
        {
            // The group is not added to list here; the caller decides whether to add it.
            if (node.Attributes["align"] == null || node.Attributes["value"] == null) return null;
            LayGroup group = new LayGroup();
            // Without groupID the ID follows the last group in the list: a last GroupID of 3 gives
            // 4, and an empty list gives 0. list is read only in this case. An unreadable groupID
            // gets the fallback 0.
            group.GroupID = node.Attributes["groupID"] != null
                ? global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(node.Attributes["groupID"].Value, 0)
                : (list.Count == 0 ? 0 : list[list.Count - 1].GroupID + 1);
            // DisplayBar is true only for the exact value "1"; LayOrGraph is true when the
            // attribute is missing or is "0".
            group.DisplayBar = node.Attributes["displayBar"] != null && node.Attributes["displayBar"].Value == "1";
            group.LayOrGraph = node.Attributes["layOrGraph"] == null || node.Attributes["layOrGraph"].Value == "0";
            group.Align = node.Attributes["align"].Value;
            group.Value = node.Attributes["value"].Value;
            return group;
        }

        /// <summary>最小变动价位表（与监控程序同一张表）。</summary>
        public Dictionary<string, StrategyMonitor.SMGui.Common.PriceTick> GetPriceTick()
        {
            // An empty table is fetched again, so a source that returns null is retried on every
            // call because that null becomes an empty dictionary.
            if (priceTick == null || priceTick.Count == 0)
            {
                priceTick = new StrategyMonitor.SMGui.Common.XmlHandler(string.Empty).GetPriceTick() ?? new Dictionary<string, StrategyMonitor.SMGui.Common.PriceTick>();
            }
            return priceTick;
        }
        #endregion

        #region XML 帮助函数（名称不分大小写）
        public XmlNode SelectSingleXmlNode(XmlNode parent, string name)
        {
            if (parent == null) return null;
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Only direct element children are checked, and the first match in document order
                // wins. A null parent gives null.
                if (node.NodeType == XmlNodeType.Element && node.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) return node;
            }
            return null;
        }

        public bool HasXmlNode(XmlNode parent, string name)
        {
            return SelectSingleXmlNode(parent, name) != null;
        }

        /// <summary>字体元素（Color、Type、Size、Bold、Italic），写法与 CustomFont 相同。</summary>
        public XmlNode GetCustomFontNode(string name, System.Drawing.Font font, System.Drawing.Color color)
        {
            XmlNode node = xmlDoc.CreateElement(name);
            CustomFont customFont = new CustomFont(color, font.FontFamily, font.Size, font.Bold, font.Italic, font.Name, false);
            customFont.ObjectXmlNode = node;
            customFont.WriteXmlNode();
            return node;
        }

        public XmlNodeList SelectXmlNodeList(XmlNode parent, string name)
        {
            // Each child's name is turned to upper case with translate and compared with
            // name.ToUpper(); translate folds only the letters a–z. Unlike SelectSingleXmlNode,
            // parent must not be null.
            return parent.SelectNodes("*[translate(name(), 'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ')='" + name.ToUpper() + "']");
        }

        /// <summary>子元素，没有时建立。</summary>
        public XmlNode GetXmlNode(XmlNode parent, string name)
        {
            return SelectSingleXmlNode(parent, name) ?? AppendXmlNode(name, parent);
        }

        public XmlAttribute GetXmlAttribute(XmlNode node, string name)
        {
            // A missing attribute is created empty and appended, so the returned attribute is
            // always attached to node.
            return node.Attributes[name] ?? (XmlAttribute)node.Attributes.Append(node.OwnerDocument.CreateAttribute(name));
        }

        public XmlNode AppendXmlNode(string name, XmlNode parent)
        {
            // A document node has a null OwnerDocument, so appending directly under a document
            // uses xmlDoc instead.
            XmlNode node = (parent.OwnerDocument ?? xmlDoc).CreateElement(name);
            parent.AppendChild(node);
            return node;
        }

        public XmlNode AppendXmlNode(string name, string value, XmlNode parent)
        {
            XmlNode node = AppendXmlNode(name, parent);
            // The element is always appended, even when one with the same name exists. A null
            // value leaves it empty.
            if (value != null) node.InnerText = value;
            return node;
        }

        /// <summary>空值不写。</summary>
        public XmlNode AppendXmlNodeIgn(string name, string value, XmlNode parent)
        {
            // Returns null and adds nothing when value is null or "".
            return string.IsNullOrEmpty(value) ? null : AppendXmlNode(name, value, parent);
        }

        /// <summary>写子元素的文本，没有时建立。</summary>
        public void SetXmlNodeValue(XmlNode parent, string name, string value)
        {
            // Updates the first child matching in any case and keeps its existing spelling, so
            // writing "Index" changes an existing <INDEX>. Null is written as empty text.
            GetXmlNode(parent, name).InnerText = value ?? string.Empty;
        }

        /// <summary>空值时去掉子元素，否则写入。</summary>
        public void SetXmlNodeValueIgn(XmlNode parent, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Only the first matching child is removed.
                XmlNode node = SelectSingleXmlNode(parent, name);
                if (node != null) parent.RemoveChild(node);
                return;
            }
            SetXmlNodeValue(parent, name, value);
        }
        #endregion
    }
}
