/*
 * Loads one form's section of an XML configuration into in-memory objects: workspace, status
 * strip, event and menu dictionaries, reports, config items, auto-popup dialogs, layout and key
 * actions. LoadDataFromXml runs the loaders in a fixed sequence, and each finds its section by a
 * case-insensitive search among all descendants of objectXmlNode. objectXmlNode, guid and
 * workSpaceID must therefore be set before loading. guid and workSpaceID feed the format
 * parameters most objects are built with. SaveLayOutInfo goes the other way: it rebuilds the
 * layout section, briefly folds popped-out panels back to record their sizes, writes the layout,
 * snapshots the document text and pops the panels out again.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using System.ComponentModel;
using StrategyMonitor.SMGui.Common;
using SMLibrary.SMGui.Common;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// Load Client.xml's node to Object
    /// </summary>
    public class SingleXmlPart
    {
        /// <summary>
        /// Leaves objectXmlNode null; every loader calls SelectSingleNode on it, so ObjectXmlNode
        /// must be assigned before LoadDataFromXml.
        /// </summary>
        public SingleXmlPart() { }

        public SingleXmlPart(XmlNode parentNode)
        {
            objectXmlNode = parentNode;
        }

        /// <summary>
        /// The parent node of Client.xml
        /// </summary>
        private XmlNode objectXmlNode;


        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        /// <summary>
        /// Store the layout info's node
        /// </summary>
        private FormLayOut formLayOut;

        public FormLayOut FormLayOut
        {
            get { return formLayOut; }
            set { formLayOut = value; }
        }

        /// <summary>
        /// Starts at 1; IncTabIndex hands out the current value and then advances it.
        /// </summary>
        private int m_controlTabIndex = 1;
        /// <summary>
        /// Get the ControlTabIndex for dynamic add controls
        /// </summary>
        public int ControlTabIndex
        {
            get { return m_controlTabIndex; }
            set { m_controlTabIndex = value; }
        }

        /// <summary>
        /// Private member store the id of the style for the object
        /// </summary>
        string _styleName = string.Empty;

        /// <summary>
        /// the id of the style for the object
        /// </summary>
        public string StyleName
        {
            get { return _styleName; }
            set { _styleName = value; }
        }

        /// <summary>
        /// Almost the entrance func for  load all nodes
        /// </summary>
        public void LoadDataFromXml()
        {
            // Every loader needs objectXmlNode, guid and workSpaceID already set; the return
            // values of the loaders that have them are ignored here.
            GetWorkSpacePart();
            GetStatusStrip();
            GetInEventList();
            GetOutEventList();
            GetSpecialInEventList();
            GetMenuEventList();
            GetGUIEventList();
            GetReportConfigList();
            LoadConfigItems();
            GetControlEventList();
            GetAutoPopupDialogList();
            GetAutoPopupInEventDialogList();
            GetLayOutInfo();
            GetKeyAction();
        }

       

        /// <summary>
        /// Null until GetKeyAction runs.
        /// </summary>
        List<KeyAction> keyAction;
        public List<KeyAction> KeyAction
        {
            get { return keyAction; }
            set { keyAction = value; }
        }

        /// <summary>
        /// Key for the BaseForm handlers, the ini reader and the key config; GetWorkSpaceID also
        /// splits it.
        /// </summary>
        private string guid = string.Empty;

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        private string workSpaceID = string.Empty;

        public string WorkSpaceID
        {
            get { return workSpaceID; }
            set { workSpaceID = value; }
        }
        /// <summary>
        /// 对话框标志
        /// </summary>
        private bool isDialog = false;

        public bool IsDialog
        {
            get { return isDialog; }
            set { isDialog = value; }
        }

        /// <summary>
        /// 状态栏
        /// </summary>
        StatusStripBar statusStrip;

        public StatusStripBar StatusStrip
        {
            get { return statusStrip; }
            set { statusStrip = value; }
        }
        /// <summary>
        /// 工作空间
        /// </summary>
        WorkSpacePart workSpacePart;

        public WorkSpacePart WorkSpacePart
        {
            get { return workSpacePart; }
            set { workSpacePart = value; }
        }

        /// <summary>
        /// 触发事件列表
        /// </summary>
        Dictionary<string, CustomEvent> inEventList = new Dictionary<string, CustomEvent>();

        public Dictionary<string, CustomEvent> InEventList
        {
            get { return inEventList; }
            set { inEventList = value; }
        }
        
        /// <summary>
        /// 报表列表
        /// </summary>
        List<ReportConfig> reportConfigList = new List<ReportConfig>();

        public List<ReportConfig> ReportConfigList
        {
            get { return reportConfigList; }
            set { reportConfigList = value; }
        }

        /// <summary>
        /// 特殊触发列表
        /// </summary>
        Dictionary<string, SpecialInEvent> specialInEvent = new Dictionary<string, SpecialInEvent>();

        public Dictionary<string, SpecialInEvent> SpecialInEvent
        {
            get { return specialInEvent; }
            set { specialInEvent = value; }
        }

        /// <summary>
        /// 弹出列表
        /// </summary>
        List<string> autoPopupInEventList = new List<string>();

        public List<string> AutoPopupInEventList
        {
            get { return autoPopupInEventList; }
            set { autoPopupInEventList = value; }
        }

        /// <summary>
        /// 用户界面事件列表
        /// </summary>
        Dictionary<string, CustomEvent> guiEventList = new Dictionary<string, CustomEvent>();

        public Dictionary<string, CustomEvent> GuiEventList
        {
            get { return guiEventList; }
            set { guiEventList = value; }
        }

        /// <summary>
        /// 输出事件列表
        /// </summary>
        Dictionary<string, IOEvent> outEventList = new Dictionary<string, IOEvent>();

        public Dictionary<string, IOEvent> OutEventList
        {
            get { return outEventList; }
            set { outEventList = value; }
        }

        /// <summary>
        /// 菜单事件列表
        /// </summary>
        Dictionary<string, CustomerMenuItem> menuEventList = new Dictionary<string, CustomerMenuItem>();

        public Dictionary<string, CustomerMenuItem> MenuEventList
        {
            get { return menuEventList; }
            set { menuEventList = value; }
        }
        /// <summary>
        /// 下拉组合框列表
        /// </summary>
        Dictionary<string, EventCondition> comboBoxCondition = new Dictionary<string, EventCondition>();

        public Dictionary<string, EventCondition> ComboBoxCondition
        {
            get { return comboBoxCondition; }
            set { comboBoxCondition = value; }
        }
        /// <summary>
        /// 报价列表
        /// </summary>
        Dictionary<string, EventCondition> redrawCellCondition = new Dictionary<string, EventCondition>();

        public Dictionary<string, EventCondition> RedrawCellCondition
        {
            get { return redrawCellCondition; }
            set { redrawCellCondition = value; }
        }
        /// <summary>
        /// 控件事件列表
        /// </summary>
        Dictionary<string, CustomEvent> controlEventList = new Dictionary<string, CustomEvent>();

        public Dictionary<string, CustomEvent> ControlEventList
        {
            get { return controlEventList; }
            set { controlEventList = value; }
        }

        /// <summary>
        /// 配置项列表
        /// </summary>
        List<ConfigItemBean> configItemsList = new List<ConfigItemBean>();
        public List<ConfigItemBean> ConfigItemsList
        {
            get { return configItemsList; }
            set { configItemsList = value; }
        }
        /// <summary>
        /// 自动弹出的对话框列表
        /// </summary>                                                            
        private Dictionary<string, AutoPopupDialog> autoPopupDialogDic;            

        public Dictionary<string, AutoPopupDialog> AutoPopupDialogDic                      
        {                                                                          
            get { return autoPopupDialogDic; }                                     
            set { autoPopupDialogDic = value; }                                    
        }                                                                          

        /// <summary>
        /// Layout is read only when a VERSION child equals this text exactly; SaveLayOutInfo writes
        /// the same text, so saved layouts reload.
        /// </summary>
        private string newVersion = "2.0";
        /// <summary>
        /// 读取布局信息
        /// </summary>
        private void GetLayOutInfo()
        {
            // translate lower-cases the element name so "LayOutInfo" and "LAYOUTINFO" both match;
            // ".//" searches every descendant, and the first match in document order wins.
            XmlNode layOutInfoNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='layoutinfo']");
            if (layOutInfoNode != null && layOutInfoNode.ChildNodes != null)
            {
                bool isLegalVersion = false;
                // The version is checked over all children first, so VERSION may come before or
                // after FORMSIZE.
                foreach (XmlNode childNode in layOutInfoNode.ChildNodes)
                {
                    if (childNode.Name != null && childNode.Name.ToUpper() == "VERSION" && childNode.InnerText == newVersion)
                    {
                        isLegalVersion = true;
                    }
                }
                if (isLegalVersion)
                {//读取最新版本的布局
                    foreach (XmlNode childNode in layOutInfoNode.ChildNodes)
                    {
                        // If several FORMSIZE children exist, the last one builds formLayOut;
                        // without a valid version formLayOut keeps its previous value.
                        if (childNode.Name != null && childNode.Name.ToUpper() == "FORMSIZE")
                        {
                            formLayOut = new FormLayOut(childNode, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 监听到失去焦点事件后应移除以前的布局xml片段
        /// </summary>
        public void RemoveLayOutInfo(string guid)
        {
            // Only the first layoutinfo element found is removed.
            XmlNode layOutInfoNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='layoutinfo']");
            if (layOutInfoNode != null && layOutInfoNode.ChildNodes != null)
            {
                layOutInfoNode.ParentNode.RemoveChild(layOutInfoNode);
            }
        }

        /// <summary>
        /// 当程序正常退出时，调用该方法保存布局信息，在清除后保存布局
        /// </summary>
        public void SaveLayOutInfo(string guid)
        {
            // The old section is dropped first so the document holds one layout section after
            // saving.
            XmlNode layOutInfoNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='layoutinfo']");
            if (layOutInfoNode != null && layOutInfoNode.ChildNodes != null)
            {
                layOutInfoNode.ParentNode.RemoveChild(layOutInfoNode);
            }
            // Builds the new LayOutInfo section with a VERSION child set to newVersion and an
            // empty FORMSIZE child for the layout to fill.
            XmlNode layOutNewNode = BaseForm.GetXmlHandler(guid).AppendXmlNode("LayOutInfo", objectXmlNode);
            BaseForm.GetXmlHandler(guid).AppendXmlNode("VERSION", newVersion, layOutNewNode);
            XmlNode formSizeNode = BaseForm.GetXmlHandler(guid).AppendXmlNode("FORMSIZE", layOutNewNode);
            // A layout that was never loaded is created here, then bound to the new FORMSIZE node
            // so WriteXmlNode writes into it.
            if (formLayOut == null)
            {
                formLayOut = new FormLayOut();
            }
            formLayOut.ObjectXmlNode = formSizeNode;

            //保护现场
            List<CustomPanel> poppedPanel = new List<CustomPanel>();
            // Each popped-out form whose Tag is a CustomPanel has its location and size stored on
            // the panel before the panel is popped down and the form disposed. Forms without such
            // a tag stay undisposed but are still cleared from the list below.
            BaseForm.GetDialogWorkSpace(guid).PopupSubFormList.Sort(new PopupFormCompare());
            foreach (Form form in BaseForm.GetDialogWorkSpace(guid).PopupSubFormList)
            {
                CustomPanel panel = form.Tag as CustomPanel;
                if (panel != null)
                {
                    poppedPanel.Add(panel);
                    panel.ParentFormLocation = form.Location;
                    panel.ParentFormSize = form.Size;
                    panel.PopDown(form);
                    form.Dispose();
                }
            }
            BaseForm.GetDialogWorkSpace(guid).PopupSubFormList.Clear();
            // The popped-down panels are passed along with the layout and the main form's
            // first-load size.
            BaseForm.GetDialogWorkSpace(guid).LoadPanelSize(formLayOut, (BaseForm.GetDialogWorkSpace(guid).FormInstance as MainForm).FirstLoadSize, poppedPanel);
            formLayOut.ObjectGuid = guid;
            formLayOut.WriteXmlNode();
            // Snapshot of the whole document text, taken after the layout is written so it
            // includes the new section.
            BaseForm.GetXmlHandler(guid).CurrentXMLTXT = BaseForm.GetXmlHandler(guid).xmlDoc.OuterXml;
            // Panels are popped out again in the order CustomPanelDescCompare gives, each from the
            // location and size saved above.
            poppedPanel.Sort(new CustomPanelDescCompare());
            foreach (CustomPanel panel in poppedPanel)
            {
                panel.Popup();
            }
        }

        /// <summary>
        /// 获取工作空间ID
        /// </summary>
        public string GetWorkSpaceID
        {
            // Returns the second '◎'-separated part of guid, e.g. "abc◎ws1◎x" gives "ws1"; a guid
            // without the separator gives an empty string.
            get {
                if (guid.IndexOf("◎") != -1)
                {
                    return guid.Split('◎')[1];
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取控件事件列表
        /// </summary>
        private void GetControlEventList()
        {
            XmlNode controlEventListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='controleventlist']");
            if (controlEventListNode != null && controlEventListNode.ChildNodes != null)
            {
                // Replaced only when the section exists, otherwise the previous dictionary stays.
                // Add is used, so two events with the same name throw here, unlike the other
                // loaders, which overwrite.
                controlEventList = new Dictionary<string, CustomEvent>();
                CustomEvent ce;
                foreach (XmlNode node in controlEventListNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "EVENT")
                    {
                        // Built with ControlEvent type, the same type GUI events use.
                        ce = new CustomEvent(node, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero), CustomEventType.ControlEvent);
                        controlEventList.Add(ce.Name, ce);
                    }
                }
            }
        }

        /// <summary>
        /// 获取自动弹出对话框列表
        /// </summary>
        private void GetAutoPopupDialogList()
        {
            XmlNode autoPopupDialogListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='autopopupdialoglist']");
            if (autoPopupDialogListNode != null && autoPopupDialogListNode.ChildNodes != null)
            {
                autoPopupDialogDic = new Dictionary<string, SMLibrary.SMGui.Common.AutoPopupDialog>();
                AutoPopupDialog dialog;
                foreach (XmlNode node in autoPopupDialogListNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "AUTOPOPUPDIALOG")
                    {
                        dialog = new AutoPopupDialog(node, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero));
                        // The indexer lets a later dialog with the same name replace an earlier
                        // one.
                        autoPopupDialogDic[dialog.Name] = dialog;
                    }
                }
            }
        }

        /// <summary>
        /// 获取自动弹出对话框列表
        /// </summary>
        public void GetAutoPopupInEventDialogList()
        {
            // Looks for an autopopupineventdialog element and stores the inner text of each
            // AUTOPOPUPDIALOG child; the list is replaced only when that element exists.
            XmlNode autoPopupInEventListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='autopopupineventdialog']");
            if (autoPopupInEventListNode != null && autoPopupInEventListNode.ChildNodes != null)
            {
                autoPopupInEventList = new List<string>();
                foreach (XmlNode node in autoPopupInEventListNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "AUTOPOPUPDIALOG")
                    {
                        autoPopupInEventList.Add(node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// 加载配置项列表信息
        /// </summary>
        private void LoadConfigItems()
        {
            // Cleared on every call, so items from an earlier load never survive even when the
            // section is now missing.
            if (configItemsList != null)
                configItemsList.Clear();
            else
                configItemsList = new List<ConfigItemBean>();

            XmlNode configItemsNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='configitems']");
            if (configItemsNode != null && configItemsNode.ChildNodes != null)
            {
                ConfigItemBean configItemBean;
                string itemName, itemDisplayName, itemValue, itemType;
                foreach (XmlNode node in configItemsNode.ChildNodes)
                {
                    // Comments and text between items are skipped; only elements become config
                    // items.
                    if (node.NodeType != XmlNodeType.Element)
                        continue;
                    configItemBean = new ConfigItemBean();
                    // The element's own name is the item key, while the Name attribute is only the
                    // display name.
                    itemName = node.Name;
                    // Every element child must carry Name, Value and Type attributes; a missing
                    // one throws.
                    itemDisplayName = node.Attributes["Name"].Value;//显示名称
                    itemValue = node.Attributes["Value"].Value;     //默认值
                    itemType = node.Attributes["Type"].Value;       //配置项类型
                    configItemBean.ItemName = itemName;
                    configItemBean.Name = itemDisplayName;
                    configItemBean.DefaultValue = itemValue;
                    // The XML value serves as both default and current value until the ini file
                    // overrides it below.
                    configItemBean.Value = itemValue;
                    configItemBean.Type = itemType;

                    configItemsList.Add(configItemBean);
                }
            }

            // Ini values are applied even when the list is empty.
            IniFileTools iniTools = new IniFileTools(guid);
            iniTools.getConfigItemsValues(configItemsList);
        }
        /// <summary>
        /// 获得报表设置
        /// </summary>
        public List<ReportConfig> GetReportConfigList()
        {
            try
            {
                // Reset before the lookup, so a missing section or any exception leaves an empty
                // list and returns null.
                reportConfigList = new List<ReportConfig>();
                XmlNode reportConfigListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='reportconfiglist']");
                if (reportConfigListNode == null)
                {
                    return null;
                }
                foreach (XmlNode node in reportConfigListNode.ChildNodes)
                {
                    if (node.Name != null)
                    {
                        // Children other than REPORT_CONFIG are ignored.
                        if (node.Name.ToUpper() == "REPORT_CONFIG")
                        {
                            reportConfigList.Add(new ReportConfig(node, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero)));
                        }
                    }
                }
                return reportConfigList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 用户自定义事件
        /// </summary>
        private Dictionary<string, CustomEvent> GetGUIEventList()
        {
            guiEventList = new Dictionary<string, CustomEvent>();
            XmlNode GuiEventListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='guieventlist']");
            if (GuiEventListNode != null && GuiEventListNode.ChildNodes != null)
            {
                CustomEvent ce;
                foreach (XmlNode node in GuiEventListNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "EVENT")
                    {
                        // GUI events use the ControlEvent type too; a duplicate name overwrites.
                        ce = new CustomEvent(node, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero), CustomEventType.ControlEvent);
                        guiEventList[ce.Name] = ce;
                    }
                }
            }
            return guiEventList;
        }

        public void GetKeyAction()
        {
            // Rebuilt on each call, so reloading never doubles the actions.
            KeyAction = new List<KeyAction>();
            XmlNode keyActionsNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='keyactions']");
            if (keyActionsNode != null && keyActionsNode.ChildNodes != null)
            {
                KeyAction action;
                LuaFrameWork.SMGui.Utils.VkKeyConfig.VkKeyInfo infoConfig;
                int index = 0;
                foreach (XmlNode node in keyActionsNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "KEYACTION")
                    {
                        action = new KeyAction(node,guid);
                        KeyAction.Add(action);
                        // When the optimise flag is off, the saved virtual-key config is reloaded
                        // for each action. If it holds keys for this guid and workspace, the
                        // action takes the saved key at its own position.
                        if (!BaseForm.OptimizeFlag)
                        {
                            LuaFrameWork.SMGui.Utils.VkKeyConfig.GetInstance().LoadFromXml();
                            infoConfig = LuaFrameWork.SMGui.Utils.VkKeyConfig.GetInstance().GetVkKeyInfoByGuid(guid);
                            if (infoConfig != null && infoConfig.WorkSpaceKeyAction.Count > 0 && infoConfig.WorkSpaceKeyAction.ContainsKey(workSpaceID))
                            {
                                index = KeyAction.Count - 1;
                                // The count already includes the current action. For example, with
                                // 3 saved keys, actions 1 to 3 get keys 0 to 2, while a 4th action
                                // sees 3 < 4 and keeps the key from its XML.
                                if (infoConfig.WorkSpaceKeyAction[workSpaceID].Count >= keyAction.Count)
                                {
                                    action.VkKey = infoConfig.WorkSpaceKeyAction[workSpaceID][index];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 菜单事件
        /// </summary>
        private Dictionary<string, CustomerMenuItem> GetMenuEventList()
        {
            menuEventList = new Dictionary<string, CustomerMenuItem>();
            XmlNode menuItemNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='menueventlist']");
            if (menuItemNode != null)
            {
                CustomerMenuItem cmi;
                foreach (XmlNode node in menuItemNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "MENUITEM")
                    {
                        cmi = new CustomerMenuItem(node, StringHandler.GetFormatParameters(guid, workSpaceID, IntPtr.Zero));
                        // Keyed by item name; a later item with the same name replaces the earlier
                        // one.
                        menuEventList[cmi.Name] = cmi;
                    }
                }
            }
            return menuEventList;
        }

        /// <summary>
        /// 特殊用途触发列表
        /// </summary>
        private void GetSpecialInEventList()
        {
            specialInEvent = new Dictionary<string, SpecialInEvent>();
            // SelectNodes gathers every inevent element anywhere under the node, not only those
            // inside one list.
            XmlNodeList specialInEventListNode = objectXmlNode.SelectNodes(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='inevent']");
            if (specialInEventListNode != null)
            {
                SpecialInEvent iEvent;
                foreach (XmlNode node in specialInEventListNode)
                {
                    if (node.Name != null && node.Name.ToUpper() == "INEVENT")
                    {
                        iEvent = new SpecialInEvent(node, guid);
                        // Events without an ID are dropped; a repeated ID keeps the last one.
                        if (iEvent.InEventID != null)
                        {
                            specialInEvent[iEvent.InEventID] = iEvent;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 输出事件列表
        /// </summary>
        private void GetOutEventList()
        {
            XmlNode outEventListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='outeventlist']");
            outEventList = new Dictionary<string, IOEvent>();
            IOEvent ioEvent = new IOEvent();
            if (outEventListNode != null && outEventListNode.ChildNodes != null)
            {
                String displayName,text;
                foreach (XmlNode node in outEventListNode.ChildNodes)
                {
                    if (node.Name != null)
                    {
                        displayName = node.Name.ToUpper();
                        text = node.InnerText.Trim();
                        if (text.StartsWith("\n"))
                        {
                            text = text.Substring(1);
                        }
                        switch (displayName)
                        {
                            // Only EVENT children become IOEvents, built from guid alone rather
                            // than the format parameters; other children are ignored.
                            case "EVENT":
                                ioEvent = new IOEvent(node, guid);
                                outEventList[ioEvent.Name] = ioEvent;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 触发事件列表
        /// </summary>
        private Dictionary<string, CustomEvent> GetInEventList()
        {
            inEventList = new Dictionary<string, CustomEvent>();
            XmlNode inEventListNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='ineventlist']");
            if (inEventListNode != null)
            {
                CustomEvent inEvent;
                foreach (XmlNode node in inEventListNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "EVENT")
                    {
                        // In-events are built with guid directly, while GUI and control events get
                        // format parameters.
                        inEvent = new CustomEvent(node, guid, CustomEventType.InEvent);
                        inEventList[inEvent.Name] = inEvent;
                    }
                }
            }
            return inEventList;
        }

        /// <summary>
        /// 状态栏
        /// </summary>
        private void GetStatusStrip()
        {
            XmlNode statusStripNode = objectXmlNode.SelectSingleNode(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='statusstrip']");
            // Without a status strip section the previous statusStrip, null at first, is kept.
            if (statusStripNode != null)
            {
                statusStrip = new StatusStripBar(statusStripNode, guid);
            }
        }

        /// <summary>
        /// 工作空间
        /// </summary>
        private void GetWorkSpacePart()
        {
            // -1 is passed when no system data handler is registered for this guid.
            int styleIndex = -1;
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                styleIndex = BaseForm.GetSystemDataHandler(guid).StyleIndex;
            }
            workSpacePart = new WorkSpacePart(objectXmlNode, guid, styleIndex);
        }

        /// <summary>
        /// Post-increment: the first call returns 1, the next 2.
        /// </summary>
        public int IncTabIndex()
        {
            return m_controlTabIndex++;
        }

        /// <summary>
        /// 每种触发事件ID对应的最近一次触发序列
        /// </summary>
        private Dictionary<string, int> m_InEventTabIndex = new Dictionary<string, int>();

        public Dictionary<string, int> InEventTabIndex
        {
            get { return m_InEventTabIndex; }
        }

        /// <summary>
        /// The first call for an ID seeds 1 and then increments, so each ID's sequence starts at 2,
        /// then 3, and so on.
        /// </summary>
        public int IncTabIndex4InEvent(string eventID)
        {
            if (!m_InEventTabIndex.ContainsKey(eventID))
            {
                m_InEventTabIndex[eventID] = 1;
            }

            m_InEventTabIndex[eventID] = m_InEventTabIndex[eventID] + 1;

            return m_InEventTabIndex[eventID];
        }
    }
}
