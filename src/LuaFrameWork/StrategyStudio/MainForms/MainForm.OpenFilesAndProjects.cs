/*
 * Opens strategy Lua and XML files into tabs of the form's tab control, and reuses a tab when the
 * same path is already open. Every XML editor is paired with a design view (SMMainFormControl)
 * that points back at it. The shared field currentXmlEditorControl tracks the active XML editor,
 * and the property grid and tree views are pointed at it; m_LuaFileName and isopenfromxml are
 * further form-level state these methods write. A recent-files list kept in application settings
 * is updated when a project opens and is rebuilt as a submenu. Removing a tab drops cached editor
 * entries and tool strips and disposes the control. Opening a .gds project opens one XML and one
 * Lua file with a shared read-only flag.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Permissions;
using StrategyStudio.Common;
using StrategyStudio.Properties;
using UserDesign.SMGui.Common;
using StrategyStudio.BLL;
using StrategyStudio.CustomControls;
using DesignView.CustomControls;
using DesignView.Events;
using DesignView.Util;
using UserDesign.SMGui;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// open lua file in a new tab
        /// </summary>
        /// <param name="fileName">filename</param>
        /// <param name="readOnly">是否读写属性</param>
        /// <param name="guid">策略GUID</param>
        /// <returns></returns>
        public LuaEditorControl OpenNewLuaFile(string fileName, bool readOnly, string guid)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;

            }
            // Paths are normalised to backslashes so the plain string comparison with open tabs
            // below can match, e.g. "C:/s/a.lua" becomes "C:\s\a.lua".
            fileName = fileName.Replace("/", "\\");

            // A missing file is reported with a message box and null is returned, whereas the XML
            // path throws instead.
            if (!File.Exists(fileName))
            {
                MessageBox.Show("未找到文件！请检查文件：" + fileName + "是否存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // Matching uses exact, case-sensitive equality on LuaFileName, so a differently cased
            // path to the same file gets a second tab. On the way, m_LuaFileName is overwritten
            // with the name of each Lua tab visited, so after a miss it holds the last Lua tab's
            // file name.
            foreach (TabPage tp1 in tabControl.TabPages)
            {
                if (tp1.Control is LuaEditorControl)
                {
                    m_LuaFileName = Path.GetFileName((tp1.Control as LuaEditorControl).LuaFileName);
                    if ((tp1.Control as LuaEditorControl).LuaFileName == fileName)
                    {
                        tp1.Selected = true;
                        return tp1.Control as LuaEditorControl;
                    }
                }
            }
            // No tab matched: a new editor is set up, titled with "[系统]" when readOnly is true and
            // "[用户]" otherwise, and its SaveChange event is wired before it is added.
            LuaEditorControl m_luaEditorControl = new LuaEditorControl();
            m_luaEditorControl.GUID = guid;
            m_luaEditorControl.LuaFileName = fileName;
            m_LuaFileName = Path.GetFileName(fileName);
            if (readOnly)
                m_luaEditorControl.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[系统]";
            else
                m_luaEditorControl.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[用户]";
            m_luaEditorControl.SaveChange += new SaveChangeEventHandle(LuaEditorControl_SaveChange);
            // The editor is added as a tab before OpenLuaFile loads the file into it, and CanWrite
            // is assigned from readOnly only after loading.
            AddContantToTabControl(m_luaEditorControl);
            OpenLuaFile(fileName, m_luaEditorControl);
            m_luaEditorControl.CanWrite = readOnly;
            return m_luaEditorControl;

        }

        /// <summary>
        /// Same tab lookup as OpenNewLuaFile, but with no existence check and no call to
        /// OpenLuaFile, so a newly added editor here has LuaFileName set but no text loaded by this
        /// method.
        /// </summary>
        public LuaEditorControl OpenNewLuaTestFile(string fileName, bool readOnly, string guid)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;

            }
            fileName = fileName.Replace("/", "\\");

            foreach (TabPage tp1 in tabControl.TabPages)
            {
                if (tp1.Control is LuaEditorControl)
                {
                    m_LuaFileName = Path.GetFileName((tp1.Control as LuaEditorControl).LuaFileName);
                    if ((tp1.Control as LuaEditorControl).LuaFileName == fileName)
                    {
                        tp1.Selected = true;
                        return tp1.Control as LuaEditorControl;
                    }
                }
            }
            // m_LuaFileName is still empty only when the loop met no Lua tab and nothing set it
            // earlier; then the form-level m_luaEditorControl field is retitled and returned
            // without adding a tab, and m_LuaFileName is set so the next call takes the path
            // below.
            if (string.IsNullOrEmpty(m_LuaFileName))
            {
                if (readOnly)
                    m_luaEditorControl.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[系统]";
                else
                    m_luaEditorControl.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[用户]";
                m_LuaFileName = Path.GetFileName(fileName);
                return m_luaEditorControl;
            }
            LuaEditorControl m_luaEditorControl1 = new LuaEditorControl();
            m_luaEditorControl1.GUID = guid;
            m_luaEditorControl1.LuaFileName = fileName;
            m_LuaFileName = Path.GetFileName(fileName);
            if (readOnly)
                m_luaEditorControl1.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[系统]";
            else
                m_luaEditorControl1.TabText = "策略Lua：" + Path.GetFileName(fileName) + "[用户]";
            m_luaEditorControl1.SaveChange += new SaveChangeEventHandle(LuaEditorControl_SaveChange);
            AddContantToTabControl(m_luaEditorControl1);
            m_luaEditorControl1.CanWrite = readOnly;
            return m_luaEditorControl1;

        }

        public XmlEditorControl OpenNewXMLFile(string fileName, bool readOnly)
        {
            // The two-argument form always passes isloadfile as true.
            return OpenNewXMLFile(fileName, true, readOnly);
        }

        public XmlEditorControl OpenNewXMLFile(string fileName, bool isloadfile, bool readOnly)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            // A missing file throws FileNotFoundException to the caller instead of showing a
            // message box.
            if (!File.Exists(fileName))
                throw new FileNotFoundException("未找到文件！\n请检查文件：" + fileName + "是否存在！");
            // First case: an XML editor for this exact path is already open; it is selected, made
            // current, and the property grid and XML tree view are bound to it.
            foreach (TabPage tp1 in tabControl.TabPages)
            {
                if (tp1.Control is XmlEditorControl)
                {
                    if ((tp1.Control as XmlEditorControl).XmlFileName == fileName)
                    {
                        TopMost = true;
                        tp1.Selected = true;
                        bool exsitSM = false;

                        currentXmlEditorControl = tp1.Control as XmlEditorControl;
                        propertyGridControl.smMainFormControl = currentXmlEditorControl.sMMainFormControl;
                        xmlTreeViewControl.xmlEditorControl = currentXmlEditorControl;
                        //给当前打开的Xml关联以前打开的设计视图
                        foreach (TabPage tp2 in tabControl.TabPages)
                        {
                            // A design tab whose editor has the same file name is relinked in both
                            // directions so view and editor refer to each other; break stops at
                            // the first match.
                            if (tp2.Control is SMMainFormControl && (tp2.Control as SMMainFormControl).xmlEditorControl.XmlFileName == fileName)
                            {
                                exsitSM = true;
                                currentXmlEditorControl.sMMainFormControl = tp2.Control as SMMainFormControl;
                                (tp2.Control as SMMainFormControl).xmlEditorControl = currentXmlEditorControl;

                                break;
                            }
                        }

                        //当前打开的Xml之前没有打开过设计视图
                        if (!exsitSM)
                        {

                            // No design tab exists for this file, so one is built between
                            // BeginUpdateControl and EndUpdateControl, linked both ways and added
                            // with "[系统设计]" or "[用户设计]" in its title.
                            CommonFunction.BeginUpdateControl(this);

                            SMMainFormControl smMainFormControl = new SMMainFormControl();
                            smMainFormControl.SaveChange += new SaveChangeEventHandle(smMainFormControl_SaveChange);

                            currentXmlEditorControl.sMMainFormControl = smMainFormControl;
                            smMainFormControl.xmlEditorControl = currentXmlEditorControl;

                            if (readOnly)
                                smMainFormControl.TabText = Path.GetFileName(fileName) + "[系统设计]";
                            else
                                smMainFormControl.TabText = Path.GetFileName(fileName) + "[用户设计]";

                            AddContantToTabControl(smMainFormControl);

                            CommonFunction.EndUpdateControl(this);

                        }
                        // openXmlFile is called on the reused editor as well, with the caller's
                        // isloadfile.
                        openXmlFile(currentXmlEditorControl, isloadfile);


                        // isopenfromxml is set to 0 and TopMost cleared before the existing editor
                        // is returned.
                        isopenfromxml = 0;
                        TopMost = false;

                        return tp1.Control as XmlEditorControl;

                    }
                }

            }

            // No tab holds this path. Only one XML editor may be current: while
            // currentXmlEditorControl is set, the user is told to close it first and null is
            // returned.
            if(currentXmlEditorControl != null)
            {
                MessageBox.Show("当前已有XML打开，请关闭后打开即可使用。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            //不存在文件名相同的打开情况
            TopMost = true;

            TopMost = false;
            // A fresh editor is created; a design tab still bound to an editor with the same file
            // name is reattached to it and handed to the property grid instead of building a new
            // one.
            XmlEditorControl xmlEditorControl = new XmlEditorControl();

            bool bExsitSm1 = false;
            foreach (TabPage tp in tabControl.TabPages)
            {
                //当前打开的XML
                if (tp.Control is SMMainFormControl && (tp.Control as SMMainFormControl).xmlEditorControl.XmlFileName == fileName)
                {
                    bExsitSm1 = true;
                    //将该XML关联的SM配置到current中
                    xmlEditorControl.sMMainFormControl = (tp.Control as SMMainFormControl);
                    propertyGridControl.smMainFormControl = xmlEditorControl.sMMainFormControl;

                    //将SM关联的XML配置到current中
                    (tp.Control as SMMainFormControl).xmlEditorControl = xmlEditorControl;
                    break;
                }

            }

            xmlEditorControl.XmlFileName = fileName;

            // isopenfromxml stays 1 from here through openXmlFile below and returns to 0 only at
            // the end of the method.
            isopenfromxml = 1;

            xmlEditorControl.SaveChange += new SaveChangeEventHandle(xmlEditorControl_SaveChange);
            isopenfromxml = 1;

            //打开XML的同时创建一个设计文件
            if (!bExsitSm1)
            {
                // Without a matching design tab, one is built as in the reuse branch, here also
                // bound to the property grid, and the tab control is refreshed afterwards.
                CommonFunction.BeginUpdateControl(this);

                SMMainFormControl smMainFormControl = new SMMainFormControl();
                smMainFormControl.SaveChange += new SaveChangeEventHandle(smMainFormControl_SaveChange);

                xmlEditorControl.sMMainFormControl = smMainFormControl;
                smMainFormControl.xmlEditorControl = xmlEditorControl;
                propertyGridControl.smMainFormControl = smMainFormControl;
                if (readOnly)
                    smMainFormControl.TabText = Path.GetFileName(fileName) + "[系统设计]";
                else
                    smMainFormControl.TabText = Path.GetFileName(fileName) + "[用户设计]";

                AddContantToTabControl(smMainFormControl);

                CommonFunction.EndUpdateControl(this);

                tabControl.Refresh();

            }
            // The new editor becomes current and both tree views are bound to it before its tab is
            // added, so the design tab is added ahead of the XML tab.
            currentXmlEditorControl = xmlEditorControl;
            xmlTreeViewControl.xmlEditorControl = xmlEditorControl;
            xmlStuctureTreeControl.xmlEditorControl = xmlEditorControl;
            if (readOnly)
                xmlEditorControl.TabText = "Xml:" + Path.GetFileName(fileName) + "[系统]";
            else
                xmlEditorControl.TabText = "Xml:" + Path.GetFileName(fileName) + "[用户]";
            AddContantToTabControl(xmlEditorControl);
            // The file is loaded through openXmlFile after the tab exists; CanWrite is assigned
            // from readOnly last.
            openXmlFile(xmlEditorControl, isloadfile);

            TopMost = false;
            isopenfromxml = 0;
            xmlEditorControl.CanWrite = readOnly;
            return xmlEditorControl;


        }


        private void loadRecentOpenedFile()
        {

            // When no recent list has been saved yet the setting is null and the submenu is left
            // unchanged.
            StringCollection sc = Settings.Default.RecentOpenedFiles;
            if (sc == null)
            {

                return;
            }
            updateCurrentOpenedFile(sc);

        }

        private void updateCurrentOpenedFile(StringCollection files)
        {

            // The old entries are copied to an array before Clear so they can still be reached and
            // disposed once the submenu no longer holds them.
            if (this.currentFilesToolStripMenuItem.DropDownItems.Count > 0)
            {
                ToolStripMenuItem[] items = new ToolStripMenuItem[this.currentFilesToolStripMenuItem.DropDownItems.Count];

                currentFilesToolStripMenuItem.DropDownItems.CopyTo(items, 0);

                this.currentFilesToolStripMenuItem.DropDownItems.Clear();
                foreach (ToolStripMenuItem item in items)
                {
                    item.Dispose();
                }
                items = null;
            }

            // One entry per path in list order; Name holds the full path and Text a numbered
            // access key, e.g. index 0 with "D:\p\a.gds" gives "&1 D:\p\a.gds", displayed as "1
            // D:\p\a.gds" with the 1 underlined.
            for (int i = 0; i < files.Count; i++)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();

                toolStripMenuItem.Name = files[i];
                toolStripMenuItem.Text = String.Format("&{0} {1}", (i + 1), files[i]);

                this.currentFilesToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
            }

        }

        private void setRecentOpenedFile(string file)
        {

            // A missing setting is replaced by an empty collection stored back into Settings, so
            // later reads get this same instance.
            StringCollection strCol = Settings.Default.RecentOpenedFiles;
            if (strCol == null)
            {
                strCol = new StringCollection();
                Settings.Default.RecentOpenedFiles = strCol;
            }

            // The path moves to the front and an existing copy is removed first to avoid
            // duplicates, e.g. [A, B, C] plus B gives [B, A, C]; matching is exact string
            // equality.
            if (!string.IsNullOrEmpty(file))
            {

                if (strCol.Contains(file))
                {
                    strCol.Remove(file);
                }

                strCol.Insert(0, file);
                // One insert into a list of at most 15 yields at most 16 entries, so removing
                // index 15 drops the oldest and keeps 15.
                if (strCol.Count > 15)
                {
                    strCol.RemoveAt(15);
                }

                // Settings are saved only when a path was given, but the submenu is rebuilt in
                // every case, including an empty path.
                Settings.Default.Save();

            }

            updateCurrentOpenedFile(strCol);
        }

        private void DeleteFileFromRecentOpend(string file)
        {

            if (string.IsNullOrEmpty(file))
            {
                return;
            }

            StringCollection strCol = Settings.Default.RecentOpenedFiles;
            if (strCol == null)
            {
                return;
            }

            // break right after Remove leaves the loop, because enumerating a StringCollection
            // further after changing it throws InvalidOperationException. Only the first match is
            // removed, and Save is not called here, so the change stays in memory until a later
            // Save.
            foreach (var item in strCol)
            {
                if (item == file)
                {
                    strCol.Remove(file);
                    break;
                }
            }
            updateCurrentOpenedFile(strCol);
        }

        /// <summary>
        /// When a control leaves the tab control, its cache entry is dropped: keyed by XML node for
        /// control and tab-control editors, by Name for graph and splitter editors, while a table
        /// editor clears the whole table cache.
        /// </summary>
        private void tabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is ControlsEditorControl)
            {
                // The entry is removed only when the control has an XML node to serve as key.
                if (((ControlsEditorControl)e.Control).ControlEvent.ObjectXmlNode != null)
                    controlsEditorControlDic.Remove(((ControlsEditorControl)e.Control).ControlEvent.ObjectXmlNode);
            }
            else if (e.Control is GraphEditorControl)
            {
                graphEditorControlDic.Remove(((GraphEditorControl)e.Control).Name);
            }
            else if (e.Control is SplitterEditorControl)
            {
                splitterEditorControlDic.Remove(((SplitterEditorControl)e.Control).Name);
            }
            else if (e.Control is TabControlEditorControl)
            {
                tabControlEditorControlDic.Remove(((TabControlEditorControl)e.Control).CustomTabControl.ObjectXmlNode);
            }
            else if (e.Control is TableEditorControl)
            {
                tableEditorControlDic.Clear();
            }
            // Every top tool strip is removed unless its Tag text is "EmptyHome".
            if (toolStripContainer.TopToolStripPanel.Controls.Count > 0)
            {
                foreach (ToolStrip toolStrip in toolStripContainer.TopToolStripPanel.Controls)
                {
                    if ((toolStrip.Tag == null) || (toolStrip.Tag.ToString() != "EmptyHome"))
                        toolStripContainer.TopToolStripPanel.Controls.Remove(toolStrip);
                    if ((toolStrip.Tag == null) && toolStrip.Items.Count == 0)
                    {
                        toolStripContainer.TopToolStripPanel.Controls.Remove(toolStrip);
                    }
                }
            }
            // Child controls are disposed first, then the removed control itself, unless it is
            // already disposed.
            if (!e.Control.IsDisposed && e.Control != null)
            {
                foreach (Control c in e.Control.Controls)
                {
                    c.Dispose();
                }
                e.Control.Dispose();
            }
        }

        /// <summary>
        /// A tab's close button goes through the same handler as the Close menu item.
        /// </summary>
        public void tabControl_ClosePressed(object sender, EventArgs e)
        {
            CloseMenu_Click(sender, e);
        }

        private void closeTab(TabPage tabPage)
        {
            if (tabPage == null)
                return;


            // Reset runs before an XML editor's tab is removed; then the page leaves the tab
            // control and its control and the page itself are disposed.
            if (tabPage.Control is XmlEditorControl)
            {
                Reset();

            }
            tabControl.TabPages.Remove(tabPage);
            if (tabPage.Control != null && !tabPage.Control.IsDisposed)
            {
                tabPage.Control.Dispose();
            }
            tabPage.Dispose();

        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("DTS-启明策略交易平台已退出。");
        }

        private void menu_newProject_Click(object sender, EventArgs e)
        {
            CreateStrategy(null, false);
        }

        private void menu_NewStrategy_Click(object sender, EventArgs e)
        {
            CreateNewProjectForm(null, global::LuaMaker.Dialogs.NewTypeEnum.CreateStrategy);
        }

        /// <summary>
        /// 创建新的DTS项目窗口
        /// </summary>
        /// <param name="strategyName">策略名称</param>
        /// <param name="newTypeEnum">创建类型</param>
        /// <returns></returns>
        private bool CreateNewProjectForm(string strategyName, global::LuaMaker.Dialogs.NewTypeEnum newTypeEnum)
        {
            // The dialog is shown modally with this form as ParentMainForm and an optional preset
            // strategy name; the result is true only when it closes with OK.
            global::LuaMaker.Dialogs.NewProjectForm dialog=new global::LuaMaker.Dialogs.NewProjectForm(newTypeEnum);

            dialog.ParentMainForm = this;

            if (!string.IsNullOrEmpty(strategyName))
            {
                dialog.StrategyName = strategyName;
            }

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                return true;
            }

            return false;
        }




        public void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty structure tree means no project is loaded, so the user is asked to create
            // or open one first.
            if (xmlStuctureTreeControl.XmlStructureTreeView.Nodes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("请首先创建一个新项目或打开一个新项目！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                // With no selection the placement message below is shown.
                CustomTreeNode customTreeNode = (CustomTreeNode)xmlStuctureTreeControl.XmlStructureTreeView.SelectedNode;
                // The selected node's XmlTreeViewNode4Structure decides the action; only a node
                // whose text is exactly "SplitterWndFrames" opens the splitter frame form, bound
                // to the structure tree's XML editor.
                CustomTreeNode node = customTreeNode == null ? null : customTreeNode.XmlTreeViewNode4Structure;
                if (node != null && node.Text == "SplitterWndFrames")
                {
                    LoadSplitterWndFramesMdiForm(node, xmlStuctureTreeControl.xmlEditorControl);

                }
                else
                {
                    MessageBox.Show("拖放位置不合适！无法定位！你可以换个位置试一试！\n或者在Xml结构视图中，选中SplitterWndFrames节点\n鼠标右键选择编辑界面分割或其它操作！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                }

            }
        }

        private void OpenProjectFileMenu_Click(object sender, EventArgs e)
        {
            // The shared openFileDialog gets its filter and an emptied FileName before each use.
            openFileDialog.Filter = "gds Files(*.gds)|*.gds";
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;

                // The extension is checked again, ignoring case, since a typed name can still get
                // past the filter, e.g. "x.GDS" passes and "x.xml" is refused.
                if (Path.GetExtension(fileName).ToLower() != ".gds")
                {
                    string msg = "只能打开扩展名为.gds的项目文件！";
                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                GDSFile gdsFile = new GDSFile(fileName);
                StrategyNode strateNode = gdsFile.GetStrategyInfoByGDSFile();

                // A strategy counts as system and read-only when its full path contains the
                // startup folder joined with Strings.sysssPath; this is a substring test, not a
                // prefix test.
                string privateStrategyPath=Application.StartupPath + DesignView.Util.Strings.sysssPath;

                bool bReadOnly = false;
                if (strateNode.FullPath.Contains(privateStrategyPath))
                {
                    bReadOnly = true;
                }

                // isopenfromxml is 1 while the XML opens and is reset afterwards. The Lua file
                // then opens with the same flag and the strategy GUID whatever OpenNewXMLFile
                // returned; a FileNotFoundException from the XML step is not caught here and skips
                // it. This path does not add the project to the recent list.
                isopenfromxml = 1;
                OpenNewXMLFile(strateNode.XmlFileName, true, bReadOnly);
                isopenfromxml = 0;
                OpenNewLuaFile(strateNode.LuaFileName, bReadOnly, strateNode.StrategyGuid);

            }
        }

        public void OpenProject(string dtsFileFullName)
        {
            // The path must be stored in m_DTSProjectFileName before OpenProjectFile, which takes
            // no argument; afterwards it goes to the front of the recent list and into the window
            // title.
            m_DTSProjectFileName = dtsFileFullName;

            OpenProjectFile();

            setRecentOpenedFile(m_DTSProjectFileName);
            setTitle(m_DTSProjectFileName);

        }
    }
}
