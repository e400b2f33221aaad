/*
 * Holds the state of one workspace window: the XML node it was loaded from, the Lua runtime and
 * dispatchers tied to its guid, and registries of panels, dialogs and controls that other code
 * fills in through the properties. LoadDataFromXml turns the node into a tree of splitter windows
 * plus dictionaries of sub and tip objects. Later calls edit that XML in place or save panel sizes
 * into a layout. ExecuteLua sends an onclick string either to the nearest enclosing panel's Lua
 * runtime or to the workspace that BaseForm returns for the same guid. Guid should be set before
 * loading, since subs and tips are built with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;

using System.Windows.Forms;
using LuaInterface;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using SMLibrary.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    public class DialogWorkSpace
    {
        public DialogWorkSpace()
        {

        }

        /// <summary>
        /// Only keeps the node; nothing is parsed until LoadDataFromXml is called.
        /// </summary>
        public DialogWorkSpace(XmlNode parentNode)
        {
            this.objectXmlNode = parentNode;
        }

        ~DialogWorkSpace()
        {
            subs.Clear();
        }

        private XmlNode objectXmlNode;
        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            set { objectXmlNode = value; }
            get { return objectXmlNode; }
        }    

        private LuaTools luaTools;
        public LuaTools LuaTools
        {
            set { luaTools = value; }
            get { return luaTools; }
        }

        private bool isDialog;
        public bool IsDialog
        {
            set { isDialog = value; }
            get { return isDialog; }
        }

        /// <summary>
        /// Snapshot of splitterInfoTree taken by LoadDataFromXml; RemoveSplitterInfoFromXml prunes
        /// this copy, not the live tree.
        /// </summary>
        private TreeNode originalSplitterInfoTree;

        ///<summary>
        ///从xml文档中提取窗口的数据
        ///</summary>
        public void LoadDataFromXml()
        {
            // The order matters: the splitter tree must exist before it is cloned, and that clone
            // is what RemoveSplitterInfoFromXml edits later. objectXmlNode must already be set,
            // because LoadSplitterInfoFromXml queries it without a null check, while GetSubs and
            // GetTips skip a null node.
            LoadSplitterInfoFromXml();
            originalSplitterInfoTree = (TreeNode)splitterInfoTree.Clone();
            GetSubs();
            GetTips();
        }
           
        private string guid=string.Empty;
        public string Guid
        {
            get {return guid;}
            // Pushes the same value into both dispatchers; if OutEventDispatcher is replaced after
            // this, the new instance does not get the guid unless Guid is set again.
            set
            {
                guid = value;
                LuaDataDispatcher.Guid = value;
                outEventDispatcher.GuidObj = value; 
            }
        }

        private string workSpaceID = string.Empty;
        public string WorkSpaceID
        {
            get { return workSpaceID; }
            set { workSpaceID = value; }
        }

        /// <summary>
        /// Joins the workspace script from the XML part stored for this guid with the local Lua for
        /// the same guid. A CRLF is inserted only when the workspace script is non-empty: "a()" and
        /// "b()" give "a()\r\nb()", while an empty workspace script gives just "b()". If both are
        /// empty the result is an empty string.
        /// </summary>
        public string GetLuaScript()
        {
            StringBuilder stringBuilder = new StringBuilder();
            string wsLuaScript = BaseForm.GetSingleXmlPart(guid).WorkSpacePart.LuaScript;

            if ((wsLuaScript!=null)&&(wsLuaScript.Length>0))
            {
                stringBuilder.Append(wsLuaScript);
                stringBuilder.Append("\r\n");
            }

            string localLuaScript = LuaFrameWork.LuaManager.GetInstance().GetAllLocalLua(guid);

            if ((localLuaScript != null) && (localLuaScript.Length > 0))
            {
                stringBuilder.Append(localLuaScript);
            }

            return stringBuilder.ToString();
        }

        private IntPtr formHandler=IntPtr.Zero;
        public IntPtr FormHandler
        {
            set { formHandler = value; }
            get { return formHandler; }
        }


        private XmlHandlerBaseForm formInstance;
        public XmlHandlerBaseForm FormInstance
        {
            set { formInstance = value; }
            get { return formInstance; }
        }

        private Dictionary<IntPtr, object> popUpDialogs = new Dictionary<IntPtr, object>();
        public Dictionary<IntPtr, object> PopUpDialogs
        {
            set { popUpDialogs = value; }
            get { return popUpDialogs; }
        }
        private Dictionary<string, object> showOneEventDialogs = new Dictionary<string, object>();
        public Dictionary<string, object> ShowOneEventDialogs
        {
            set { showOneEventDialogs = value; }
            get { return showOneEventDialogs; }
        }
        private Dictionary<string, List<Control>> dicLuaDealWithForm = new Dictionary<string, List<Control>>();     
        public Dictionary<string, List<Control>> DicLuaDealWithForm
        {
            get { return dicLuaDealWithForm; }
            set { dicLuaDealWithForm = value; }
        }

        private List<CustomerControls.CustomerComboBox> customerComboBoxList = new List<StrategyMonitor.SMGui.CustomerControls.CustomerComboBox>();
        public List<CustomerControls.CustomerComboBox> CustomerComboBoxList
        {
            get { return customerComboBoxList; }
            set { customerComboBoxList = value; }
        }
        private List<StrategyMonitor.SMGui.CustomerControls.ChartSeriesForm> chartSeriesFormList = new List<StrategyMonitor.SMGui.CustomerControls.ChartSeriesForm>();
        public List<StrategyMonitor.SMGui.CustomerControls.ChartSeriesForm> ChartSeriesFormList
        {
            get { return chartSeriesFormList; }
            set { chartSeriesFormList = value; }
        }

        /// <summary>
        /// Registers a control under the part of parameters after its first dot, so
        /// "Form.Grid.Refresh" is stored under "Grid.Refresh". With no dot, IndexOf gives -1 and
        /// the whole string becomes the key. Repeated calls append to the same list, so a control
        /// added twice appears twice. Callers of RemoveLuaDealWithForm and GetLuaDealWithForm must
        /// pass the already stripped key.
        /// </summary>
        public void AddLuaDealWithForm(string parameters, Control luaForm)
        {
            int index = parameters.IndexOf(".");
            int lastIndex = parameters.LastIndexOf(".");

            parameters = parameters.Substring(index + 1, parameters.Length - index - 1);

            List<Control> list;
            // Every access to dicLuaDealWithForm in this class locks on the dictionary itself;
            // code that uses the public property directly does not take this lock.
            lock (dicLuaDealWithForm)
            {
                if (dicLuaDealWithForm.ContainsKey(parameters))
                {
                    list = dicLuaDealWithForm[parameters];
                }
                else
                {
                    list = new List<Control>();
                }

                list.Add(luaForm);
                // The assignment matters only for a new list; for an existing key it stores the
                // same instance again.
                dicLuaDealWithForm[parameters] = list;
            }
        }

        /// <summary>
        /// Removes one occurrence of the control and drops the key once its list is empty, so
        /// GetLuaDealWithForm then returns null rather than an empty list. An unknown key or
        /// control is ignored.
        /// </summary>
        public void RemoveLuaDealWithForm(string key, Control luaForm)
        {
            List<Control> lstLuaForm;
            lock (dicLuaDealWithForm)
            {
                if (dicLuaDealWithForm.ContainsKey(key))
                {
                    lstLuaForm = dicLuaDealWithForm[key];
                    lstLuaForm.Remove(luaForm);

                    if (lstLuaForm.Count == 0)
                    {
                        dicLuaDealWithForm.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored list instance itself, or null when the key is absent; iterating it
        /// after the lock is released is not covered by the lock.
        /// </summary>
        public List<Control> GetLuaDealWithForm(string key)
        {
            List<Control> lstLuaForm = null;
            lock (dicLuaDealWithForm)
            {
                if (dicLuaDealWithForm.ContainsKey(key))
                {
                    lstLuaForm = dicLuaDealWithForm[key];
                }
            }

            return lstLuaForm;
        }

        private Dictionary<string, Sub> subs = new Dictionary<string, Sub>();  //当前窗口的所有Sub对象
        public Dictionary<string, Sub> Subs
        {
            set { subs = value; }
            get { return subs; }
        }

        private Dictionary<string, TipInfo> tips = new Dictionary<string, TipInfo>();
        public Dictionary<string, TipInfo> Tips
        {
            set { tips = value; }
            get { return tips; }
        }

        ///<summary>
        ///工作区中，splitter部分的数据
        ///</summary>
        private TreeNode splitterInfoTree;
        public TreeNode SplitterInfoTree
        {
            get { return splitterInfoTree; }
            set { splitterInfoTree = value; }
        }

        private Dictionary<string, FormSubInfo> allFormSubInfoDic = new Dictionary<string, FormSubInfo>();
        public Dictionary<string, FormSubInfo> AllFormSubInfoDic
        {
            get { return allFormSubInfoDic; }
            set { allFormSubInfoDic = value; }
        }

        private Dictionary<string, CustomerControls.StandardTraderEntry.StandardTraderEntryPanel> standardTraderEntryPnlDict = new Dictionary<string, StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanel>();
        public Dictionary<string, CustomerControls.StandardTraderEntry.StandardTraderEntryPanel> StandardTraderEntryPnlDict
        {
            get { return standardTraderEntryPnlDict; }
            set { standardTraderEntryPnlDict = value; }
        }

        private Dictionary<string, CustomerControls.StandardTraderEntry.StandardTraderEntryPanelBS> standardTraderEntryPnlBSDict = new Dictionary<string, StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanelBS>();
        public Dictionary<string, CustomerControls.StandardTraderEntry.StandardTraderEntryPanelBS> StandardTraderEntryPnlBSDict
        {
            get { return standardTraderEntryPnlBSDict; }
            set { standardTraderEntryPnlBSDict = value; }
        }

        private Dictionary<string, CustomerControls.StandardTraderEntry.WELROZOTraderEntryPanel1> welrozoTraderEntryPnlDict = new Dictionary<string, StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.WELROZOTraderEntryPanel1>();
        public Dictionary<string, CustomerControls.StandardTraderEntry.WELROZOTraderEntryPanel1> WelrozoTraderEntryPnlDict
        {
            get { return welrozoTraderEntryPnlDict; }
            set { welrozoTraderEntryPnlDict = value; }
        }

        private Control currentStandardTraderEntryPnl;
        public Control CurrentStandardTraderEntryPnl
        {
            get { return currentStandardTraderEntryPnl; }
            set { currentStandardTraderEntryPnl = value; }
        }
        private Control currentStandardTraderEntryPnlBS;
        public Control CurrentStandardTraderEntryPnlBS
        {
            get { return currentStandardTraderEntryPnlBS; }
            set { currentStandardTraderEntryPnlBS = value; }
        }

        private Control currentJSPTraderEntryPanel;
        public Control CurrentJSPTraderEntryPanel
        {
            get { return currentJSPTraderEntryPanel; }
            set { currentJSPTraderEntryPanel = value; }
        }

        private CustomerControls.StandardTraderEntry.ObviTiaTraderEntryPanel obvitiaTraderEntryPanel;
        public CustomerControls.StandardTraderEntry.ObviTiaTraderEntryPanel ObvitiaTraderEntryPanel
        {
            get { return obvitiaTraderEntryPanel; }
            set { obvitiaTraderEntryPanel = value; }
        }

        private CustomerControls.StandardTraderEntry.CombinationTraderEntryPanel cmbTraderEntryPanel;
        public CustomerControls.StandardTraderEntry.CombinationTraderEntryPanel CmbTraderEntryPanel
        {
            get { return cmbTraderEntryPanel; }
            set { cmbTraderEntryPanel = value; }
        }

        private Dictionary<string, CustomerControls.EventPanel> subLayPanel = new Dictionary<string, CustomerControls.EventPanel>();
        public Dictionary<string, CustomerControls.EventPanel> SubLayPanel
        {
            get { return subLayPanel; }
            set { subLayPanel = value; }
        }

        /// <summary>
        /// Null until GetEventPopupList runs or the property is assigned.
        /// </summary>
        private Dictionary<string, bool> eventPopupList;
        public Dictionary<string, bool> EventPopupList
        {
            get { return eventPopupList; }
            set { eventPopupList = value; }
        }

        private List<SMForm> popupSubFormList =new List<SMForm>();
        public List<SMForm> PopupSubFormList
        {
            get { return popupSubFormList; }
            set { popupSubFormList = value; }
        }

        /// <summary>
        /// Created with the instance because the Guid setter writes into it, so it must exist
        /// before any guid is assigned.
        /// </summary>
        private Server.OutEventDispatcher outEventDispatcher = new Server.OutEventDispatcher();

        public Server.OutEventDispatcher OutEventDispatcher
        {
            get { return outEventDispatcher; }
            set { outEventDispatcher = value; }
        }  
        /// <summary>
        /// 读取配置文件，创建一个事件弹出框的列表，(true)弹出框，(false)不弹出框
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, bool> GetEventPopupList()
        {
            // Rebuilds eventPopupList from the in-events of this guid's XML part. Each event
            // starts with its own PopUp flag. When ShowSelect is set and the INI file for this
            // guid holds a value under the event ID, "0" turns the flag off and any other value
            // turns it on; for example, PopUp true with a stored "0" gives false. For duplicate
            // event IDs the first one wins. Any exception returns null, and the field keeps
            // whatever was added before the failure.
            try
            {
                IniFileTools ifTools = new IniFileTools(guid);
                eventPopupList = new Dictionary<string, bool>();
                foreach (CustomEvent ob in BaseForm.GetSingleXmlPart(guid).InEventList.Values)
                {
                    string eventID = ob.EventID;
                    bool popUp = ob.PopUp;

                     string value=string.Empty;
                    if (ob.ShowSelect && ifTools.GetSingleValue(ob.EventID, out value))
                    {
                        if (value == "0")
                        {
                            popUp = false;
                        }
                        else
                        {
                            popUp = true;
                        }
                    }

                    if (!eventPopupList.ContainsKey(eventID))
                    {
                        eventPopupList.Add(eventID, popUp);
                    }
                        
                } 
                return eventPopupList;
            }

            catch
            {
                return null;
            }
        }

        private Dictionary<string, bool> dicPanelVisible = new Dictionary<string, bool>();
        public Dictionary<string, bool> DicPanelVisible
        {
            get { return dicPanelVisible; }
            set { dicPanelVisible = value; }
        }

        /// <summary>
        /// 搜索窗口单色实时列表
        /// </summary>
        private List<Control> registerSSControlList = new List<Control>();
        public List<Control> RegisterSSControlList
        {
            get { return registerSSControlList; }
            set { registerSSControlList = value; }
        }

        /// <summary>
        /// Finds child elements of the workspace node named tiplist in any letter case, because the
        /// XPath translate lowercases the name. It then reads each tip child, also without regard
        /// to case. Tips are keyed by TipID, so a later tip with the same ID replaces an earlier
        /// one. Entries from earlier calls are kept, since the dictionary is not reset here.
        /// </summary>
        private void GetTips()
        {
            if (objectXmlNode != null)
            {
                foreach (XmlNode node in objectXmlNode.SelectNodes("*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='tiplist']"))
                {
                    TipInfo subObject;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child.Name.ToLower() == "tip")
                        {
                            subObject = new TipInfo(child,Guid);
                            tips[subObject.TipID] = subObject;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike GetTips, this replaces the dictionary on every call and then reads only direct
        /// children named sub, in any case. Each Sub is keyed by its SplitterWndID, so for
        /// duplicates the last one is kept. A null node leaves the dictionary empty.
        /// </summary>
        private void GetSubs()
        {
            subs = new Dictionary<string, Sub>();
            if (objectXmlNode != null)
            {
                foreach (XmlNode child in objectXmlNode.ChildNodes)      
                {
                    if (child.Name.ToLower() == "sub")          
                    {
                        Sub subObject = new Sub(child, Guid);
                        subs[subObject.SplitterWndID] = subObject;
                    }
                }
            }
        }

        private void ReWriteSplitterWndNode()
        {
            XmlNode n = objectXmlNode.SelectSingleNode("//splitterWndFrames");
        }

        /// <summary>
        /// The XPath //floatWndList searches the whole owning document, but a missing list is
        /// created under this workspace node. A null or empty subID gets a generated id. Each call
        /// appends a new floatWnd element, even when one with the same wndId is already present.
        /// </summary>
        public void WriteFloateWndNode(string subID)
        {
            XmlNode node = objectXmlNode.SelectSingleNode("//floatWndList");
            if (node == null)
            {
                XmlElement element = objectXmlNode.OwnerDocument.CreateElement("floatWndList");

                objectXmlNode.AppendChild(element);
                node = element;
            }

            if (subID == null || subID.Length == 0)
            {
                subID = getRandomWndID();
            }

            XmlElement floatWndElement = objectXmlNode.OwnerDocument.CreateElement("floatWnd");
            XmlAttribute attr = objectXmlNode.OwnerDocument.CreateAttribute("wndId");
            attr.Value = subID;
            floatWndElement.Attributes.Append(attr);

            node.AppendChild(floatWndElement);

            // A copy of the document for reading by hand, used by nothing; where the drive root
            // may not be written, the window's node stays added all the same.
            try
            {
                objectXmlNode.OwnerDocument.Save("c://111.xml");
            }
            catch (System.IO.IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        private string getRandomWndID()
        {
            // Produces ids made of Sub_ followed by a GUID in its default hyphenated form, so
            // generated ids do not repeat in practice.
            string wndId = "Sub_" + System.Guid.NewGuid().ToString();
            return wndId;
        }

        /// <summary>
        /// Prunes wndID from the snapshot tree, not from splitterInfoTree. It then swaps the
        /// document's splitterWndFrames element for a new empty one appended to the owning
        /// document. If LoadDataFromXml was never called there is no snapshot, and nothing happens.
        /// </summary>
        public void RemoveSplitterInfoFromXml(string wndID)    
        {
            if (originalSplitterInfoTree != null)
            {
                readTreeNode(originalSplitterInfoTree,wndID);
                    XmlNode node = objectXmlNode.SelectSingleNode("//splitterWndFrames");
                    if (node != null)
                    {
                        objectXmlNode.OwnerDocument.RemoveChild(node);
                    }

                    XmlElement element = objectXmlNode.OwnerDocument.CreateElement("splitterWndFrames");
                    objectXmlNode.OwnerDocument.AppendChild(element);
            }
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest CustomPanel ancestor, not counting the
        /// control itself; reaching a control with no parent returns null.
        /// </summary>
        public CustomerControls.CustomPanel GetSubPanel(Control control)
        {
            if (control.Parent == null)
            {
                return null;
            }

            if (control.Parent is CustomerControls.CustomPanel)
            {
                return control.Parent as CustomerControls.CustomPanel;
            }
            else
            {
                return GetSubPanel(control.Parent);
            }
        }

        /// <summary>
        /// Looks up the panel through the workspace that BaseForm returns for this guid, which need
        /// not be this instance, first by workspace id and then by sub id. Any miss returns null.
        /// </summary>
        private CustomerControls.CustomPanel getSubPanel(string workSpaceID, string subID)
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(Guid);
            if (dws != null)
            {
                if (dws.AllFormSubInfoDic.ContainsKey(workSpaceID))
                {
                    FormSubInfo formSubInfo = dws.AllFormSubInfoDic[workSpaceID];
                    if (formSubInfo.SubPanelDic.ContainsKey(subID))
                    {
                        return formSubInfo.SubPanelDic[subID];
                    }
                }
            }

            return null;
        }

        public void ExecuteLua(Control control, string onclick)
        {
            if (onclick != null && onclick.Length > 0)
            {
                string strTargetScope = "(@TargetScope)";

                int targetScopeIndex = onclick.IndexOf(strTargetScope);

                string fixNamePart = onclick;
                if (targetScopeIndex != -1)
                {
                    fixNamePart = fixNamePart.Substring(0, targetScopeIndex);
                }

                if (fixNamePart.Split('.')[0].Trim().ToUpper() == "SUB")
                {
                    fixNamePart = fixNamePart.Remove(0, 4);

                    CustomerControls.CustomPanel cp = this.GetSubPanel(control);
                    // With no enclosing panel, or a panel without its own LuaTools, the call is
                    // dropped without falling back to the workspace runtime.
                    if (cp != null && cp.LuaTools != null)
                    {
                        LuaTools lt = cp.LuaTools;
                        if (targetScopeIndex != -1)
                        {
                            string targetScope = DTSTools.GetControlScope(control);
                            lt.Execute(fixNamePart, new string[] { targetScope });
                        }
                        else
                        {
                            lt.Execute(fixNamePart, null);
                        }
                    }
                }
                else
                {
                    // Uses the registered workspace's LuaTools rather than this.LuaTools; if
                    // nothing is registered under the guid, nothing runs.
                    DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(Guid);
                    if (dws == null)
                    {
                        return;
                    }

                    LuaTools lt = dws.LuaTools;
                    
                    if (targetScopeIndex != -1)
                    {
                        //如果有作用域部分,替换掉Onclick.Eval的第一个参数
                        string targetScope = DTSTools.GetControlScope(control);
                        lt.Execute(fixNamePart, new string[] { targetScope });
                    }
                    else
                    {
                        lt.Execute(fixNamePart, null);
                    }
                }
            }
        }

        ///<summary>
        ///遍历tn的所有node节点，移除文本为wndID的节点。
        ///</summary>
        private void readTreeNode(TreeNode tn, string wndID)
        {
            // Searches depth-first. At each level the first direct child whose text matches is
            // removed and that level returns at once, so the foreach never continues over a
            // changed collection. Deeper branches searched earlier may already have removed their
            // own matches, so one call can remove several nodes in different branches.
            foreach (TreeNode tn1 in tn.Nodes)
            {
                if (tn1.Text == wndID)
                {
                    tn.Nodes.Remove(tn1);
                    return;
                }

                else
                {
                    readTreeNode(tn1, wndID);
                }
            }
        }

        /// <summary>
        /// Adds one field map per registered panel and stores its size as width and height
        /// fractions of formSize; for example, a 400x300 panel in an 800x600 form gives "0.5,0.5".
        /// Panels listed in popupCPList are flagged and also record their parent form's location
        /// and size. A zero form width or height gives Infinity or NaN rather than an exception,
        /// because the division is done in double.
        /// </summary>
        public void LoadPanelSize(FormLayOut formLayOut, Size formSize, List<CustomerControls.CustomPanel> popupCPList)
        {
            foreach (string formId in allFormSubInfoDic.Keys)
            {
                FormSubInfo formSubInfo = allFormSubInfoDic[formId];
                foreach (string subId in formSubInfo.SubPanelDic.Keys)
                {
                    CustomerControls.CustomPanel cp = formSubInfo.SubPanelDic[subId];
                    double cpWidthPer = (double)cp.Width / (double)formSize.Width;
                    double cpHeightPer = (double)cp.Height / (double)formSize.Height;


                    FormLayOut.FieldMap fm = new FormLayOut.FieldMap();
                    fm.SubId = subId;
                    fm.FormId = formId;
                    fm.Value = cpWidthPer.ToString() + "," + cpHeightPer.ToString();

                    if (popupCPList.Contains(cp))
                    {
                        fm.InPopupForm = true;
                        fm.Position = new Position(cp.ParentFormLocation.X, cp.ParentFormLocation.Y, cp.ParentFormSize.Width, cp.ParentFormSize.Height);
                    }

                    formLayOut.FieldMaps.Add(fm);
                }
            }
        }

        private void RewriteSplitterWndFrameNode(TreeNode tn)
        {
            foreach (TreeNode tnChild in tn.Nodes)
            {
            }
        }

        private void LoadSplitterInfoFromXml()
        {
            // The root node always exists, even when the XML has no splitter section, and carries
            // a default SplitterInfo whose WndID becomes its text.
            splitterInfoTree = new TreeNode();
            SplitterInfo splitterInfo = new SplitterInfo();
            splitterInfoTree.Tag = splitterInfo;
            splitterInfoTree.Text = splitterInfo.WndID;

            // The leading dot limits the search to descendants of this workspace node, unlike the
            // document-wide // queries used by the writing methods.
            XmlNode n = objectXmlNode.SelectSingleNode(".//splitterWndFrames");

            if (n == null)
            {
                return;
            }

            int rowCount = 0;
            int colCount = 0;
            // Both attributes must be present, because a missing one makes the indexer return
            // null; an unparsable value leaves the count at 0.
            int.TryParse(n.Attributes["rowCount"].Value, out rowCount);
            int.TryParse(n.Attributes["colCount"].Value, out colCount);
            // More than one row takes precedence over columns and gives Horizontal; a 1x1 grid
            // keeps the default orientation.
            if (rowCount > 1)
            {
                splitterInfo.Orientation = Orientation.Horizontal;
            }
            else if (colCount > 1)
            {
                splitterInfo.Orientation = Orientation.Vertical;
            }

            SplitterRecurssion(splitterInfoTree, n);
        }

        /// <summary>
        /// Turns each splitterWnd child into a tree node tagged with its SplitterInfo. It then
        /// looks inside for nested splitterWndFrames, which set that window's orientation by the
        /// same rule as the root and are walked recursively. Element names are matched
        /// case-sensitively here, unlike sub and tip. All five attributes read below must exist,
        /// and row height and column width are kept as raw strings.
        /// </summary>
        private void SplitterRecurssion(TreeNode parentTreeNode, XmlNode splitterWndFramesNode)
        {
            if (splitterWndFramesNode != null && splitterWndFramesNode.ChildNodes != null && splitterWndFramesNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode child in splitterWndFramesNode.ChildNodes)
                {
                    if (child.Name == "splitterWnd")
                    {
                        string wndID = child.Attributes["wndID"].Value;
                        string rowIndex = child.Attributes["rowIndex"].Value;
                        string colIndex = child.Attributes["colIndex"].Value;

                        string rowHeight = child.Attributes["rowHeight"].Value;
                        string colWidth = child.Attributes["colWidth"].Value;

                        SplitterInfo si = new SplitterInfo();
                        si.WndID = wndID;
                        int i = 0;
                        int j = 0;
                        // Unparsable indices fall back to 0.
                        int.TryParse(rowIndex, out i);
                        int.TryParse(colIndex, out j);
                        si.RowIndex = i;
                        si.ColIndex = j;
                        si.RowHeight = rowHeight;
                        si.ColWidth = colWidth;

                        TreeNode tn = new TreeNode();
                        tn.Tag = si;
                        tn.Text = si.WndID;

                        parentTreeNode.Nodes.Add(tn);

                        if (child.ChildNodes != null && child.ChildNodes.Count > 0)
                        {
                            foreach (XmlNode childChild in child.ChildNodes)
                            {
                                if (childChild.Name == "splitterWndFrames")
                                {
                                    int rowCount = 0;
                                    int colCount = 0;
                                    int.TryParse(childChild.Attributes["rowCount"].Value, out rowCount);
                                    int.TryParse(childChild.Attributes["colCount"].Value, out colCount);
                                    if (rowCount > 1)
                                    {
                                        si.Orientation = Orientation.Horizontal;
                                    }
                                    else if (colCount > 1)
                                    {
                                        si.Orientation = Orientation.Vertical;
                                    }

                                    SplitterRecurssion(tn, childChild);
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 数据刷新
        /// <summary>
        /// Created per instance and exposed read-only inside the assembly; the Guid setter keeps
        /// its guid in step with this workspace.
        /// </summary>
        private LuaFrameWork.LuaDataDispatcher m_luaDataDispatcher = new LuaFrameWork.LuaDataDispatcher();
        internal LuaFrameWork.LuaDataDispatcher LuaDataDispatcher
        {
            get { return m_luaDataDispatcher; }
        }
        #endregion

        
    }
}
