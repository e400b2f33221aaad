/*
 * This partial MainForm opens and saves the editor tabs that change parts of one shared XML
 * document held by the XmlHandler singleton. Each loader (tab control, table, graph, controls,
 * tree) looks up an open editor in a dictionary keyed by an XmlNode or a "form.sub" name, selects
 * that editor's tab if one exists, and otherwise creates the editor, hooks its SaveChange event
 * and adds it to tabControl. The tab-control, splitter, table, Lua-node, graph and controls save
 * handlers first merge the hand-edited XML text into XmlHandler.XmlDoc through
 * UpdateXMLHandlerByXMLEditor, then reload the XML editor, refresh the affected designer view and
 * clear the user-changed flag; the tree handler refreshes its tree before the merge. Menu handlers
 * save the selected tab, save every tab, ask about unsaved tabs and reset the shared state when
 * all windows are closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Crownwood.DotNetMagic.Controls;
using DesignView.CustomControls;
using DesignView.Events;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using StrategyStudio.Common;
using log4net;
using System.Security.Permissions;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        #region XmlEditorForm
        /// <summary>
        /// XmlEditorForm的保存事件
        /// The Xml Edior form's save event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void xmlEditorControl_SaveChange(object sender, SaveEventArgs e)
        {
            // With no current path, saving goes to saveXmlAs and this handler stops, so the merge,
            // write, title and status steps below run only for a document that already has a path.
            if (XmlHandler.GetInstance4XML().CurrentFilePath == string.Empty)
            {
                saveXmlAs(false);
                
                return;
            }
            //! 用新的XmlEditor内容来更新XmlHandler的XmlDoc
            //need to update before save!
            UpdateXMLHandlerByXMLEditor(null); 
            // The document is written back to the same path it was opened from, and the window
            // title is then set to that path.
            XmlHandler.GetInstance4XML().SaveXml(XmlHandler.GetInstance4XML().CurrentFilePath,false);
            setTitle(XmlHandler.GetInstance4XML().CurrentFilePath);
            // DoEvents lets pending window messages run between the steps, so the title and the
            // modified state can repaint before the next step.
            Application.DoEvents(); 
            // The modified mark is cleared only after SaveXml returns; an exception from the write
            // leaves the tab marked as modified.
            xmlEditorControl.IsModified = false;
            Application.DoEvents();
            // Clearing the user-changed flag makes later merge calls return at once until the text
            // is typed in again.
            SetXMLEditorUnChangedStatus(); 
        }

        /// <summary>
        /// Lua编辑器保存事件
        /// Lua editor's save event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LuaEditorControl_SaveChange(object sender, SaveEventArgs e)
        {
            // The sender is normally the Lua editor; when another object raises the event, the
            // control of the currently selected tab is used instead.
            StrategyStudio.CustomControls.LuaEditorControl luaEditorControl = sender as StrategyStudio.CustomControls.LuaEditorControl;
            if (luaEditorControl == null)
            {
                luaEditorControl = tabControl.SelectedTab.Control as StrategyStudio.CustomControls.LuaEditorControl;
            }
            // Only when neither the XML document nor this Lua editor has a path is the user asked
            // for a save-as location; if CurrentFilePath is still empty afterwards, e.IsSaved is
            // set to false so the raiser knows nothing was written.
            if (string.IsNullOrEmpty(XmlHandler.GetInstance4XML().CurrentFilePath) && string.IsNullOrEmpty(luaEditorControl.LuaFileName))
            {
                saveXmlAs(false);
                if (string.IsNullOrEmpty(XmlHandler.GetInstance4XML().CurrentFilePath))
                {
                    e.IsSaved = false;
                    return;
                }
            }

            // The editor's own file name wins; a path is built only for an editor that has none.
            string luaFilePath = string.Empty;
            luaFilePath = luaEditorControl.LuaFileName;
            // For an unnamed editor the path is the XML file's folder plus the tab text without
            // its "策略Lua：" prefix and trailing '*' marks, e.g. XML at C:\s\a.xml and tab
            // "策略Lua：main.lua*" give C:\s\main.lua.
            if (string.IsNullOrEmpty(luaFilePath))
            {
                luaFilePath = Path.GetDirectoryName(XmlHandler.GetInstance4XML().CurrentFilePath).ToString() + "\\"
                    + luaEditorControl.TabText.Replace("策略Lua：", "").TrimEnd('*');
            }
            // The editor's whole text is written, then its save menu item is disabled until the
            // next change.
            SaveLuaFile(luaFilePath, luaEditorControl);
            Application.DoEvents(); 
            luaEditorControl.tsmiSave.Enabled = false;
            Application.DoEvents();
        }



        /// <summary>
        /// 保存Lua文件
        /// Save lua file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="luaEditorControl"></param>
        private bool SaveLuaFile(string fileName,StrategyStudio.CustomControls.LuaEditorControl luaEditorControl)
        {
            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so a shorter text
                // leaves no old bytes behind.
                using (FileStream fileStream = new FileStream(fileName,FileMode.Create))
                {
                    // Encoding.Default is the system's default encoding (on .NET Framework, the
                    // active ANSI code page), not UTF-8.
                    using (StreamWriter sWriter = new StreamWriter(fileStream,Encoding.Default))
                    {
                        sWriter.Write(luaEditorControl.ScintillaControl.Text);
                    }
                }
                // The writer and stream are both disposed by the using blocks before true is
                // returned, so the text is flushed to disk.
                return true;
            }
            catch (Exception ex)
            {
                // Any write error is logged, shown as a balloon tip with its message and reported
                // by returning false instead of propagating.
                log.Error("Save Lua to file error", ex);
                ShowBalloonTip("提示", "保存错误:" + ex.Message);
                return false;
            }
        }
        #endregion
        #region TabControlEditorForm
        /// <summary>
        /// 鼠标双击打开选项卡
        /// mouse double click and open the tab control
        /// </summary>
        /// <param name="sender"></param>
        public void LoadTabControlEditorMdiForm(ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTabControl sender)
        {
            // Opens one editor per tab-control XML node; the designer's control is kept as
            // SendTabControl while the editor works on a new wrapper.
            CustomTabControl control = sender.CustomTabControl;
            string Name = control.Name;

            XmlNode tabcontrolnode = control.ObjectXmlNode;
            // An editor already registered for this node just has its tab selected, so a second
            // double click never opens a duplicate.
            if (tabControlEditorControlDic.ContainsKey(tabcontrolnode))
            {
                tabControlEditorControlDic[tabcontrolnode].TabPage.Selected = true;
                return;
            }
            // The new CustomTabControl wraps the same XmlNode with two fresh tree nodes, the
            // property node pointing back at the structure node, and copies the designer control's
            // Sub.
            global::UserDesign.SMGui.Common.CustomTreeNode treenode = new global::UserDesign.SMGui.Common.CustomTreeNode("TabControl");
            global::UserDesign.SMGui.Common.CustomTreeNode proertynode = new global::UserDesign.SMGui.Common.CustomTreeNode("TabControl");
            proertynode.XmlTreeViewNode4Structure = treenode;
            global::UserDesign.SMGui.Common.CustomTabControl tabcontrol = new global::UserDesign.SMGui.Common.CustomTabControl(tabcontrolnode, treenode, proertynode);
            tabcontrol.Sub = control.Sub;
            TabControlEditorControl TabControlEditorFrm = new TabControlEditorControl();
            TabControlEditorFrm.Name = tabcontrol.Name;
            TabControlEditorFrm.TabText = TabControlEditorFrm.TabText + "-" + tabcontrol.Name;
            // The save handler is attached before InitTabControl and before the editor is shown.
            TabControlEditorFrm.SaveChange += new SaveChangeEventHandle(tabControlEditor_SaveChange);
            TabControlEditorFrm.SendTabControl = control;
            TabControlEditorFrm.InitTabControl(tabcontrol);
            // The property grid is bound to the new wrapper together with its editor, so property
            // edits go to the wrapper rather than the designer's control.
            propertyGridControl.LoadObject(tabcontrol, TabControlEditorFrm);
            // Dictionary.Add would throw on a key already present; the ContainsKey check above
            // returns first when the same node is found.
            tabControlEditorControlDic.Add(tabcontrol.ObjectXmlNode, TabControlEditorFrm);
            
            //程序显示
            AddContantToTabControl(TabControlEditorFrm);
        }
        #endregion
        /// <summary>
        /// 判断XmlEditor的内容是否被用户修改
        /// Whether the user changed the text in the Xml Editor
        /// </summary>
        private bool IsXMLTextChanged()
        {
            // The flag is read from currentXmlEditorControl, while SetXMLEditorUnChangedStatus
            // clears it on xmlEditorControl.
            return currentXmlEditorControl.IsUserManulChangeText;
        }
        /// <summary>
        /// 使用XmlEditor右侧编辑的内容更新XmlHandler.XmlDoc中相关节点的内容
        /// Update the relevant node's content in XmlHandler.XmlDoc by the content in Xml Editor on right side
        /// </summary>
        public void UpdateXMLHandlerByXMLEditor(XmlNode changedNodeInHandler)
        {
            // Without a text edit in the XML editor nothing is merged; designer edits alone leave
            // XmlDoc as it is here.
            if (!IsXMLTextChanged())
            {
                return;
            }
             
            // A null XmlResolver stops LoadXml from fetching external DTDs or entities; malformed
            // editor text makes LoadXml throw, and the exception reaches the calling save handler.
            m_document4Save.XmlResolver = null;
            m_document4Save.LoadXml(currentXmlEditorControl.scintilla.Text);

            XmlNode workspacenode = null;
            // The root wrapper may be "allworkspaces", "allworkspace" or a bare "workspace"; the
            // block below brings the shape of the live XmlDoc in line with the edited text before
            // the two are merged.
            XmlNode workspacenodeinnew = XmlHandler.GetInstance4XML().SelectSingleXmlNode(m_document4Save, "allworkspaces");
            if (workspacenodeinnew == null)
            {
                // The text uses "allworkspace": the matching wrapper is looked up in XmlDoc, and
                // when XmlDoc has neither wrapper its "workspace" node is wrapped in a new element
                // named like the edited wrapper.
                workspacenodeinnew = XmlHandler.GetInstance4XML().SelectSingleXmlNode(m_document4Save, "allworkspace");
                if (workspacenodeinnew != null)
                {
                    workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "allworkspaces");
                    if (workspacenode == null)
                    {
                        workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "allworkspace");
                        if (workspacenode == null)
                        {
                            workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "workspace");
                            XmlNode tmpnode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, workspacenodeinnew.Name, "");
                            // AppendChild moves workspacenode out of its current parent into the
                            // new wrapper before the wrapper itself is appended to the document.
                            tmpnode.AppendChild(workspacenode);
                            XmlHandler.GetInstance4XML().XmlDoc.AppendChild(tmpnode);
                            workspacenode = tmpnode;
                        }
                    }
                }

                else if (workspacenodeinnew == null)
                {
                    // The text has no wrapper at all, so its "workspace" node is compared; if
                    // XmlDoc still has a wrapper, that wrapper's first child takes its place as
                    // the document's root.
                    workspacenodeinnew = XmlHandler.GetInstance4XML().SelectSingleXmlNode(m_document4Save, "workspace");
                    workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "allworkspaces");
                    if (workspacenode == null)
                    {
                        workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "allworkspace");
                    }
                    if (workspacenode != null)
                    {
                        XmlNode oldname = workspacenode;
                        workspacenode = workspacenode.ChildNodes[0];
                        // The wrapper is removed first because an XmlDocument accepts only one
                        // document element; appending the child then moves it out of the detached
                        // wrapper to become the new root.
                        XmlHandler.GetInstance4XML().XmlDoc.RemoveChild(oldname);
                        XmlHandler.GetInstance4XML().XmlDoc.AppendChild(workspacenode);
                    }
                    else
                    {
                        workspacenode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(XmlHandler.GetInstance4XML().XmlDoc, "workspace");
                    }
                }
            }
           
            // The live XmlDoc, the node the caller changed and both workspace nodes go to
            // Tools.UpdateXMLDomByXMLInEditor; workspacenode is passed by ref so the method can
            // replace it, and only the returned flag is used here.
            bool changed = Tools.UpdateXMLDomByXMLInEditor(
                XmlHandler.GetInstance4XML().XmlDoc, 
                changedNodeInHandler,
                workspacenodeinnew,
                ref workspacenode, null, null);
            if (!changed)
            {
                // A false result is only logged at debug level; no other action follows from it.
                log.Debug("XML树不一样！更新了 XmlHandler.GetInstance().XmlDoc的相关内容！");
            }
              
        }
        /// <summary>
        /// 设置XMLEditor的重新保存状态
        /// Set the "readsave" status of XmlEditor
        /// </summary>
        public void SetXMLEditorUnChangedStatus()
        {
            // After this, UpdateXMLHandlerByXMLEditor skips its merge until the user types into
            // the XML editor again.
            xmlEditorControl.IsUserManulChangeText = false;
        }
        
        /// <summary>
        /// 打开TabControlEditorForm的保存事件
        /// Save event of the TabControlEditor form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tabControlEditor_SaveChange(object sender, EventArgs e)
        {
            // The sender must be a TabControlEditorControl; the node of its Sub names the part of
            // XmlDoc that changed.
            TabControlEditorControl tabControlEditorFrm = sender as TabControlEditorControl;
            XmlNode xmlNode = tabControlEditorFrm.Sub.ObjectXmlNode;
            //! 更新需要保存的XmlDoc中的数据
            UpdateXMLHandlerByXMLEditor(xmlNode);
            // The XML editor is reloaded from the merged XmlDoc, and the changed flag is cleared
            // after the reload.
            xmlEditorControl.LoadXml();
            SetXMLEditorUnChangedStatus();
        }
        /// <summary>
        /// 分割窗口更改尺寸后保存事件
        /// Save event when the splitter's size change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitterMdiForm_ReloadSplitter(object sender, EventArgs e)
        {
            // The sender must be a SplitterEditorControl; it is cast again for each of the later
            // calls.
            XmlNode xmlnode = ((SplitterEditorControl)sender).MainXmlNode;
            //! 更新需要保存的XmlDoc中的数据
            UpdateXMLHandlerByXMLEditor(xmlnode);
            xmlEditorControl.LoadXml();
            // The splitter data in XmlHandler is reloaded for the workspace and form IDs before
            // the designer view of that form is refreshed from it.
            XmlHandler.GetInstance4XML().ReloadSplitter(((SplitterEditorControl)sender).BeLongedWorkSpaceID, ((SplitterEditorControl)sender).WorkSpaceOrFormID);
            smMainFormControl.ReloadSplitter(((SplitterEditorControl)sender).WorkSpaceOrFormID);
            SetXMLEditorUnChangedStatus();
        }

        #region TableEditorForm
        /// <summary>
        /// 鼠标单击打开表格视图
        /// mouse single click and load the table view
        /// </summary>
        /// <param name="table">触发的表格</param>
        public void LoadTableEditorMdiForm(CustomerDataGridView table)
        {
            // Table editors are keyed by the table's XmlNode; an entry is reused only when its
            // TabPage is not null.
            string tableName = table.Name;
            if (tableEditorControlDic.ContainsKey(table.TableInformation.ObjectXmlNode) && tableEditorControlDic[table.TableInformation.ObjectXmlNode].TabPage !=null)
            {
                tableEditorControlDic[table.TableInformation.ObjectXmlNode].TabPage.Selected = true;
                return;
            }
            TableEditorControl tableEditorMdiForm = new TableEditorControl();
            // Assigning through the indexer instead of Add replaces an entry whose TabPage is null
            // without throwing on the existing key.
            tableEditorControlDic[table.TableInformation.ObjectXmlNode] = tableEditorMdiForm;
            tableEditorMdiForm.Name = tableName;
            tableEditorMdiForm.TabText = tableEditorMdiForm.TabText + "-" + tableName;
            tableEditorMdiForm.ParentTable = table;
            tableEditorMdiForm.LoadTable(table.LayInformation);
            // The save handler is attached after LoadTable has filled the editor.
            tableEditorMdiForm.SaveChange += new SaveChangeEventHandle(tableEditorMdiForm_SaveChange);
            AddContantToTabControl(tableEditorMdiForm);
        }
        /// <summary>
        /// 表格视图的保存事件
        /// the save event of the table view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tableEditorMdiForm_SaveChange(object sender, EventArgs e)
        {
            // The sender must be a TableEditorControl; its LayInfo node is merged before the
            // designer table is updated.
            TableEditorControl tableEditorControlFrm = sender as TableEditorControl;
            XmlNode xmlNode = tableEditorControlFrm.LayInfo.ObjectXmlNode;
            UpdateXMLHandlerByXMLEditor(xmlNode);
            xmlEditorControl.LoadXml();
            CustomerDataGridView parentTable = tableEditorControlFrm.ParentTable;
            // The designer table is rebuilt from the editor's NewTable, and its tool strip is
            // rebuilt only when the table sits in a lay panel.
            if (parentTable != null)
            {
                parentTable.ReLoad(tableEditorControlFrm.NewTable);
                if (parentTable.LayInformation.CDGVLayPanel != null)
                {
                    parentTable.LayInformation.CDGVLayPanel.ReloadToolStrip(tableEditorControlFrm.NewLayInfo);
                }
            }
            SetXMLEditorUnChangedStatus();
        }
        #endregion
        #region LuaEditorForm
        /// <summary>
        /// LuaEditor的保存事件
        /// LuaEditor's save event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void luaEditorMdiForm_SaveChange(object sender, EventArgs e)
        {
            // Here the event's sender is the XmlNode that changed, not a control; any other sender
            // type makes this cast throw InvalidCastException.
            XmlNode node = (XmlNode)sender;
            UpdateXMLHandlerByXMLEditor(node);
            xmlEditorControl.LoadXml();
            SetXMLEditorUnChangedStatus();
        }
        #endregion
        #region GraphEditorForm
        /// <summary>
        /// 根据sub加载图线编辑器
        /// load the graph editor by sub
        /// </summary>
        /// <param name="subInfo"></param>
        public void LoadGraphEditorMdiForm(global::UserDesign.SMGui.Common.Sub subInfo)
        {
            // Graph editors are keyed by "WorkSpaceOrFormID.SubID", e.g. form "F1" and sub "3"
            // give "F1.3", and the same text becomes the editor's Name and tab suffix.
            string formsubname = subInfo.WorkSpaceOrFormID + "." + subInfo.SubID;
            // Unlike the table and tree loaders, an entry found here is reused without checking
            // whether its TabPage is null.
            if (graphEditorControlDic.ContainsKey(formsubname))
            {
                 graphEditorControlDic[formsubname].TabPage.Selected = true;
                return;
            }
            GraphEditorControl graphEditorMdiForm = new GraphEditorControl();
            // The data source control is set from the current XML editor before InitGraph runs.
            graphEditorMdiForm.smMainFormControl = currentXmlEditorControl.sMMainFormControl;//设置数据来源控件！
            graphEditorMdiForm.InitGraph(subInfo);
            graphEditorMdiForm.Name = formsubname;
            graphEditorMdiForm.TabText = graphEditorMdiForm.TabText + "-" + graphEditorMdiForm.Name;
            graphEditorMdiForm.SaveChange += new SaveChangeEventHandle(graphEditor_SaveChange);
            // Add cannot meet a duplicate key here, because a key already present returns at the
            // ContainsKey check above.
            graphEditorControlDic.Add(formsubname, graphEditorMdiForm);
            AddContantToTabControl(graphEditorMdiForm);
        }
        /// <summary>
        /// 图线编辑器的保存事件
        /// the save event of the graph editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void graphEditor_SaveChange(object sender, EventArgs e)
        {
            GraphEditorControl graphEditorFrm = sender as GraphEditorControl;
            XmlNode xmlNode = graphEditorFrm.SubInfo.ObjectXmlNode;
            UpdateXMLHandlerByXMLEditor(xmlNode);
            xmlEditorControl.LoadXml();
            // After the merge the designer's sub is reloaded, so graph changes show in the form
            // view.
            smMainFormControl.ReLoadSub(graphEditorFrm.SubInfo.WorkSpaceOrFormID, graphEditorFrm.SubInfo);
            SetXMLEditorUnChangedStatus();
        }
        #endregion

        #region ControlsEditorForm
        /// <summary>
        /// 加载控件编辑器
        /// Load the Control Editor
        /// </summary>
        /// <param name="sender">控件的Panel面板事件</param>
        /// <param name="customEvent">自定义的事件</param>
        public void LoadControlsEditorMdiForm(CustomerControlEvent sender, global::UserDesign.SMGui.Common.CustomEvent customEvent, ControlPanelType type)
        {
            // The XML node and tab name come from the sender's lay for a control-event panel, or
            // from customEvent otherwise.
            string Name = string.Empty;
            XmlNode xmlNode = null;
            if (type == ControlPanelType.ControlEventPanel)
            {
                if (sender != null)
                {
                    // Everything after the first '.' is the event id, e.g. "ControlEvent.OnClick"
                    // has its dot at 12 and gives Substring(13, 20 - 12 - 1) = "OnClick"; with no
                    // dot IndexOf returns -1 and the whole string is used.
                    int sendernameid = sender.LayInfo.ControlEventObject.IndexOf(".");
                    string eventid = sender.LayInfo.ControlEventObject.Substring(sendernameid + 1, sender.LayInfo.ControlEventObject.Length - sendernameid - 1);
                    // The id is looked up in the current workspace's event list; an unknown id
                    // leaves xmlNode null and ends in the error below.
                    if (XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(eventid))
                    {
                        xmlNode = XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][eventid].ObjectXmlNode;
                    }

                    Name = sender.Name;
                }
                else if (customEvent != null)
                {
                    xmlNode = customEvent.ObjectXmlNode;
                    Name = customEvent.Name;
                }
            }
            else if (type == ControlPanelType.CommandEventPanel)
            {
                // A command-event panel takes its node and name from customEvent only.
                xmlNode = customEvent.ObjectXmlNode;
                Name = customEvent.Name;
            }
            // With no node found, an error is logged, a balloon tip is shown and no editor is
            // opened.
            if (xmlNode == null)
            {
                log.Error("在ControlEventList中 没有找到该EventDialog！");
                ShowBalloonTip("提示", "在ControlEventList中 没有找到该EventDialog！");
                return;
            }
            // An open editor is reused, but its LdUriString is refreshed first: the sender's
            // value, or the custom event's name plus "." when no sender is given.
            if (controlsEditorControlDic.ContainsKey(xmlNode) && controlsEditorControlDic[xmlNode].TabPage !=null)
            {
                if (sender != null)
                {
                    controlsEditorControlDic[xmlNode].LdUriString =sender.LdUriString;
                }
                else
                {
                    controlsEditorControlDic[xmlNode].LdUriString = customEvent.Name + ".";
                }
                controlsEditorControlDic[xmlNode].TabPage.Selected = true;
                return;
            }

            // This loader builds its TabPage itself instead of calling AddContantToTabControl, and
            // stores the page on the editor so later lookups can check TabPage.
            ControlsEditorControl controlsEditorMdiForm = new ControlsEditorControl();
            controlsEditorMdiForm.SaveChange += new SaveChangeEventHandle(controlsEditorMdiForm_SaveChange);
            // The editor is registered in the dictionary before its data is loaded, and the
            // indexer overwrites an entry whose TabPage is null.
            controlsEditorControlDic[xmlNode] = controlsEditorMdiForm;
            controlsEditorMdiForm.Name = Name;
            controlsEditorMdiForm.TabText = controlsEditorMdiForm.TabText + "-" + Name;

            TabPage page = new TabPage(controlsEditorMdiForm.TabText, controlsEditorMdiForm);
            
            controlsEditorMdiForm.TabPage = page;
            tabControl.TabPages.Add(page);
            page.Image = StrategyStudio.Properties.Resources.WorkSpace;
            //! 关闭按钮，using DotNetMagic TabPage item property
            page.ShowCloseInPage = true;
            // Data is loaded after the page has been added to tabControl, from the sender's lay or
            // from the custom event.
            if (sender != null)
            {
                controlsEditorMdiForm.LdUriString = sender.LdUriString;
                controlsEditorMdiForm.ParentSub = sender.ParentSub;
                controlsEditorMdiForm.LoadData(sender.LayInfo, type);//! 加载控件编辑器
            }
            else
            {
                controlsEditorMdiForm.LdUriString = customEvent.Name + ".";
                //! 判断form的子控件
                controlsEditorMdiForm.LoadData(customEvent, type);//! 加载控件编辑器
            }
            //! 使选项卡显示为激活状态
            page.Selected = true;
        }
        /// <summary>
        /// ControlsEditorForm的保存事件
        /// the save event of the ControlsEditor Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlsEditorMdiForm_SaveChange(object sender, EventArgs e)
        {
            // The sender must be a ControlsEditorControl; its ControlEvent node is merged and the
            // XML editor reloaded first.
            ControlsEditorControl controlEditorFrm = (ControlsEditorControl)sender;
            XmlNode xmlNode = controlEditorFrm.ControlEvent.ObjectXmlNode;
            UpdateXMLHandlerByXMLEditor(xmlNode);
            xmlEditorControl.LoadXml();
            // Only control-event panels reload event data and a sub; a command-event panel just
            // merges and clears the flag.
            if (controlEditorFrm.Type == ControlPanelType.ControlEventPanel)
            {
                // ReceiverObject falls back to the event's own name when it is null.
                string receiverobject = controlEditorFrm.ReceiverObject == null ? controlEditorFrm.ControlEvent.Name : controlEditorFrm.ReceiverObject;
                XmlHandler.GetInstance4XML().ReloadControlEvent(receiverobject, controlEditorFrm.ControlEvent);
                // Without a parent sub, all form subs are searched for the first lay whose
                // GraphOrTable is "6" and whose ControlEventObject is "ControlEvent." plus the
                // receiver, e.g. receiver "OnClick" matches "ControlEvent.OnClick".
                if (controlEditorFrm.ParentSub == null)
                {
                    Sub subinfo = null;
                    foreach (ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.FormSubInfo formsubinfo in XmlHandler.GetInstance4XML().AllFormSubInfo.Values)
                    {
                        foreach (Sub subInfo in formsubinfo.SubsInfoDic.Values)
                        {
                            foreach (Lay lay in subInfo.Lay)
                            {
                                if (lay.GraphOrTable == "6" && lay.ControlEventObject == "ControlEvent." + receiverobject)
                                {
                                    subinfo = subInfo;
                                    break;
                                }
                            }
                            // The breaks at each loop level stop the search at the first match, so
                            // later subs with the same event are not reloaded.
                            if (subinfo != null)
                            {
                                break;
                            }
                        }
                        if (subinfo != null)
                        {
                            break;
                        }
                    }
                    // When no lay matches, no sub is reloaded.
                    if (subinfo != null)
                    {
                        smMainFormControl.ReLoadSub(subinfo.WorkSpaceOrFormID, subinfo);
                    }
                }
                else
                {
                    smMainFormControl.ReLoadSub(controlEditorFrm.ParentSub.WorkSpaceOrFormID, controlEditorFrm.ParentSub);
                }

            }

            SetXMLEditorUnChangedStatus();
        }
        #endregion


        #region TreeEditorForm
        /// <summary>
        /// 树形视图点击使用条款
        /// the tree view's click event
        /// </summary>
        /// <param name="tree"></param>
        public void LoadTreeEditorForm(DTSTreeControl tree)
        {
            string tableName = tree.Name;
            // Tree editors follow the table rule: keyed by the tree's lay node and reused only
            // when their TabPage is not null.
            if (treeEditorControlDic.ContainsKey(tree.LayInformation.ObjectXmlNode) && treeEditorControlDic[tree.LayInformation.ObjectXmlNode].TabPage !=null)
            {
                treeEditorControlDic[tree.LayInformation.ObjectXmlNode].TabPage.Selected = true;
                return;
            }
            TreeEditorControl tableEditorMdiForm = new TreeEditorControl();
            // The indexer overwrites a stale entry, and ParentTree is set so the save handler can
            // refresh the designer tree.
            treeEditorControlDic[tree.LayInformation.ObjectXmlNode] = tableEditorMdiForm;
            tableEditorMdiForm.ParentTree = tree;
            tableEditorMdiForm.Name = tableName;
            tableEditorMdiForm.TabText = tableEditorMdiForm.TabText + "-" + tableName;
            tableEditorMdiForm.LoadTree(tree.LayInformation);
            tableEditorMdiForm.SaveChange += new SaveChangeEventHandle(TreeEditorForm_SaveChange);
            
            AddContantToTabControl(tableEditorMdiForm);
        }
        /// <summary>
        /// TreeEditorControl的保存事件
        /// The save event of TreeEditorControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TreeEditorForm_SaveChange(object sender, EventArgs e)
        {
            // Unlike the other save handlers, the designer tree gets the edited lay, is rebuilt
            // and starts fetching data before the XML merge runs.
            TreeEditorControl treeEditorControlFrm = sender as TreeEditorControl;
            Lay lay = treeEditorControlFrm.LayInfo;

            treeEditorControlFrm.ParentTree.LayInformation = lay;
            treeEditorControlFrm.ParentTree.InitTree();
            treeEditorControlFrm.ParentTree.StartGetData();
            // The merge uses the node of the edited lay that was just given to the tree.
            UpdateXMLHandlerByXMLEditor(lay.ObjectXmlNode);
            xmlEditorControl.LoadXml();
            SetXMLEditorUnChangedStatus();
        }
        #endregion
        #region 工具栏菜单打开与保存//Toolstrip Opening and Saving
        /// <summary>
        /// 打开Xml文件
        /// open Xml file event
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
           
        }
        /// <summary>
        /// 打开Xml文件
        /// Open Xml file
        /// </summary>
        public void openXmlFile(XmlEditorControl xmlEditorControl)
        {
            // This overload always passes true, so the file is backed up before loading.
            openXmlFile(xmlEditorControl, true);
        }
        public void openXmlFile(XmlEditorControl xmlEditorControl, bool isloadfile)
        {
            // A missing file shows an error box and a debug log entry; no handler state is
            // changed.
            if (!File.Exists(xmlEditorControl.XmlFileName))
            {
                MessageBox.Show("文件不存在!", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Debug("Can't Open file!File do not exist!File name:" + xmlEditorControl.XmlFileName);
                return;
            }
            // OriginaleFilePath is set before loading, so it keeps this path even when LoadXml
            // then throws.
            XmlHandler.GetInstance4XML().OriginaleFilePath = xmlEditorControl.XmlFileName;
            //备份文件！保证不丢失数据！
            //backup the xml file! ensure the data will not lost!
            if (isloadfile)
            {
                // The backup is taken only when the file is loaded from disk.
                BackupFile(xmlEditorControl.XmlFileName);
            }
            try
            {
                // A load error is shown and the method returns, so CurrentFilePath below is not set
                // to the file that failed to load.
                LoadXml(xmlEditorControl, isloadfile);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                ShowBalloonTip("打开XML出错", ex.Message + "\r\n" + ex.StackTrace);
                return;
            }


            XmlHandler.GetInstance4XML().CurrentFilePath = xmlEditorControl.XmlFileName;

            // The tab text is "Xml：" plus the file name, e.g. C:\s\a.xml gives "Xml：a.xml".
            if (!string.IsNullOrEmpty(xmlEditorControl.XmlFileName))
            {
                string str_fileName = Path.GetFileName(xmlEditorControl.XmlFileName);
                string tabText = string.Format("{0}{1}", "Xml：", str_fileName);
                xmlEditorControl.TabText = tabText;
            }
            // A full garbage collection is forced after the document has been loaded.
            GC.Collect();
        }
        /// <summary>
        /// 备份XML文件
        /// backup the xml file
        /// </summary>
        /// <param name="fileName"></param>
        private void BackupFile(string fileName)
        {
            // The verbatim @"\\" is two backslashes, so "C:/d/a.xml" becomes "C:\\d\\a.xml";
            // LastIndexOf("\\") below still finds the last backslash and yields "a.xml".
            fileName = fileName.Replace("/", @"\\");
            // Directory.Exists here resolves the relative BackUp folder against the current
            // working directory, while path below is rooted at Application.StartupPath;
            // CreateDirectory on path creates any missing parents as well.
            if (!System.IO.Directory.Exists(DesignView.Util.Strings.BackUp))
            {
                System.IO.Directory.CreateDirectory(DesignView.Util.Strings.BackUp);
            }
            // Backups go into one folder per day, named like 20240131 from the "yyyyMMdd" format.
            string path = Application.StartupPath + "\\" + DesignView.Util.Strings.BackUp + "\\" + DateTime.Now.ToString("yyyyMMdd");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            string OldFileName = fileName;
            if (fileName.Contains("\\"))
            {
                OldFileName = fileName.Substring((fileName.LastIndexOf("\\") + 1));
            }
            // Only the first copy per file name per day is kept, so later opens that day do not
            // overwrite it, and files with the same name from different folders share one backup.
            if (!System.IO.File.Exists(path + "\\" + OldFileName))
            {
                System.IO.File.Copy(fileName, path + "\\" + OldFileName, true);
            }
        }

        /// <summary>
        /// 打开Project
        /// open the project file
        /// </summary>
        private void OpenProjectFile()
        {
            // The project file replaces the contents of the shared XmlDoc.
            XmlHandler.GetInstance4XML().XmlDoc.Load(m_DTSProjectFileName);
            Tools.ExtractFilePath(m_DTSProjectFileName);
            XmlNode projectnode = XmlHandler.GetInstance4XML().GetXmlNode(
                XmlHandler.GetInstance4XML().XmlDoc, "DtsProject");
            // Without a DtsProject node the method returns after loading.
            if (projectnode == null)
            {
                return;
            }
            XmlNode xmlnode = XmlHandler.GetInstance4XML().GetXmlNode(projectnode, "XmlFile");

            XmlNode luanode = XmlHandler.GetInstance4XML().GetXmlNode(projectnode, "LuaFile");
        }
        /// <summary>
        /// save the xml file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The selected tab's control must derive from BaseControl for this cast; its OnSave
            // gets the control as sender and null event args.
            if (tabControl.SelectedTab != null)
            {
                ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
            }
        }
        /// <summary>
        /// save all file
        /// 全部保存实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void savealltoolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // 保存当前Page
            TabPage currentPage = this.tabControl.SelectedTab;
            // 循环保存每一个TabPage
            foreach (TabPage page in tabControl.TabPages)
            {
                // Each page is selected before saving because most branches below save
                // tabControl.SelectedTab rather than the page variable.
                Instance.tabControl.SelectedIndex = page.TabIndex;
                page.Selected = true;
            
                // XML and Lua editors are saved through their own save-menu handlers; the other
                // known editor types go through OnSave, and page types not listed are passed over.
                if (page.Control is XmlEditorControl)//!原XML编辑内容的保存
                {
                    (page.Control as XmlEditorControl).tsmiSaveClick();
                }
                else if (page.Control is StrategyStudio.CustomControls.LuaEditorControl)//!保存Lua内容
                {
                    (page.Control as StrategyStudio.CustomControls.LuaEditorControl).tsmiSaveClick();
                }
                else if (page.Control is StrategyStudio.CustomControls.homepage)//!首页仅显示
                {
                    // The home page only displays content and has nothing to save.
                    continue;
                }
                else if (page.Control is SplitterEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
                else if (page.Control is ControlsEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
                else if (page.Control is TableEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
                else if (page.Control is GraphEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
                else if (page.Control is TabControlEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
                else if (page.Control is TreeEditorControl)
                {
                    ((BaseControl)tabControl.SelectedTab.Control).OnSave(tabControl.SelectedTab.Control, null);
                }
            }
            // 保存完恢复以前的Page
            if (currentPage != null)
            {
                // The page that was selected before the loop is selected again.
                Instance.tabControl.SelectedIndex = currentPage.TabIndex;
                currentPage.Selected = true;
            }
        }

        #region 保存与获取状态//Get and save the state
        /// <summary>
        /// 执行保存所有文件的动作（Xml和Lua）
        /// Do save action to the all page
        /// </summary>
        /// <returns></returns>
        private bool saveAllChange()
        {
            // A first pass looks for any modified BaseControl page; with none, true is returned
            // without a prompt.
            bool istrue = false;
            foreach (TabPage page in tabControl.TabPages)
            {
                if (page.Control is BaseControl)
                {
                    if ((page.Control as BaseControl).IsModified)
                    {
                        istrue = true;
                        break;
                    }
                }
            }
            if (istrue == false)
            {
                return true;
            }
            // Yes saves every modified page through OnSave; No saves nothing.
            if (MessageBox.Show("文件已修改是否保存？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                foreach (TabPage page in tabControl.TabPages)
                {
                    if (page.Control is BaseControl)
                    {
                        BaseControl hshpage = (page.Control as BaseControl);
                        if (hshpage.IsModified)
                        {
                            hshpage.OnSave(hshpage, EventArgs.Empty);
                        }
                    }
                }
            }
            // Both answers return true, so the caller goes on to reset the windows.
            return true;
        }
        /// <summary>
        /// 判断是否能保存所有文件
        /// Only judge it there is any changed page
        /// </summary>
        /// <returns></returns>
        private bool getModifyState()
        {
            // Returns false as soon as any page is modified and true when none is; the direct cast
            // throws for a page whose control is not a BaseControl.
            foreach (TabPage page in tabControl.TabPages)
            {
                if (((BaseControl)page.Control).IsModified)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
      
        #endregion
        /// <summary>
        /// 另存为事件
        /// save as event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// 关闭全部窗口
        /// close the all tabpage and forms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the DZH login type runs the reset path below; other login types close the whole
            // form.
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                this.Close();
                return;
            }
            // Closing is refused while any Lua editor's stop button is enabled, and that editor's
            // tab is selected so the user can stop it first.
            foreach (TabPage page in tabControl.TabPages)
            {
                if (page.Control is StrategyStudio.CustomControls.LuaEditorControl && (page.Control as StrategyStudio.CustomControls.LuaEditorControl).stop.Enabled)
                {
                    MessageBox.Show("策略正在调试中，不能关闭所有窗口！\n请首先切换到正在运行的策略，按F6停止调试！然后再使用本功能！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    page.Selected = true;
                    return;
                }
            }
            #region 弹出提示是否保存//Pop up the window which will let the user to confirm to save the file not.
            // Modified tabs are offered for saving before the controls are reset.
            if (!saveAllChange())
            {
                return;
            }
            #endregion
            // After the controls are reset, the current path, file names, script and editor
            // references are cleared, saving is disabled and both tree views are reset.
            ReSetControls();
            XmlHandler.GetInstance4XML().CurrentFilePath = string.Empty;
            saveToolStripMenuItem.Enabled = false;
            Instance.astTreeViewControl.ReSet();
            Instance.luaStructureTreeControl.ReSet();
            m_XmlFileName = null;
            m_LuaFileName = null;
            // The status text is set back to "就绪" once everything has been cleared.
            stateLabel.Text = "就绪";
            LuaFileName = null;
            luaScript = null;
            currentXmlEditorControl = null;
            m_luaEditorControl = null;
            Application.DoEvents();
        }

    }
}
