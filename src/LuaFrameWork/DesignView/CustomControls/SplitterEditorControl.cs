/*
 * Edits a splitter layout visually and writes it back into the shared XML document. LoadSplitter
 * takes a SplitterWndFrames object, deep-clones its XML node and builds a WorkSpacePanel tree from
 * the clone, which the WorkSpaceManager then drives. The toolbar buttons put the manager into an
 * add mode with a dock direction, and delete removes its selected control. OnSave walks the live
 * panel tree through the recursive saveXml, swaps the result in for the original node, reloads the
 * splitter and publishes it to the workspace dictionary. LoadSplitter must run first, because
 * OnSave and the goto-XML item rely on the fields it sets.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using UserDesign.SMGui.Common;
using System.ComponentModel.Design; using System.ComponentModel;
using DesignView.Factories;
using StrategyStudio.MainForms;
using SMUtility = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using MainForms = StrategyStudio.MainForms;
namespace DesignView.CustomControls
{
    public partial class SplitterEditorControl : BaseControl
    {
        /// <summary>
        /// Root panel built from the cloned node; OnSave starts the recursive saveXml walk here.
        /// </summary>
        private WorkSpacePanel mainwsPanel;
        /// <summary>
        /// Holds the mouse mode, add direction, selected control and the sub-panel dictionary used
        /// by the duplicate-ID check in OnPropertyChanged.
        /// </summary>
        private WorkSpaceManager workSpaceManager = new WorkSpaceManager();
        private CustomPanelFactory customPanelFactory = new CustomPanelFactory();
        private CustomPanel targetPanel;
        /// <summary>
        /// Editing happens on this deep clone, so the document's node is untouched until OnSave
        /// replaces it.
        /// </summary>
        XmlNode mainXmlNodeClone;
        SplitterWndFrames mainSplitter;
        /// <summary>
        /// The node currently in the document; OnSave replaces it in its parent and then points
        /// this field at the replacement, so the next save replaces the right node.
        /// </summary>
        XmlNode mainXmlNode;
        XmlEditorControl m_xmlEditorControl;
        XmlNode newMainNode;
        string beLongedWorkSpaceID;
        string workSpaceOrFormID;
        /// <summary>
        /// Nodes built by saveXml and getDefaultChildNode come from this shared document, which
        /// lets OnSave insert them next to the existing node with ReplaceChild.
        /// </summary>
        XmlDocument xmlDoc = XmlHandler.GetInstance4XML().XmlDoc;
        public XmlEditorControl xmlEditorControl
        {
            get { return m_xmlEditorControl; }
            set { m_xmlEditorControl = value; }
        }
        public XmlNode MainXmlNode
        {
            get { return mainXmlNode; }
        }

        /// <summary>
        /// Together with WorkSpaceOrFormID, this is the key into WorkSpaceOrFormDic that OnSave and
        /// gotoXMLToolStripButton_Click look up, so both must be set before those run.
        /// </summary>
        public string BeLongedWorkSpaceID
        {
            get { return beLongedWorkSpaceID; }
            set { beLongedWorkSpaceID = value; }
        }
        public string WorkSpaceOrFormID
        {
            get { return workSpaceOrFormID; }
            set { workSpaceOrFormID = value; }
        }
        /// <summary>
        /// InitializeComponent must come first, because InitSplitterEditor inserts the buttons it
        /// creates into mainToolStrip.
        /// </summary>
        public SplitterEditorControl()
        {
            InitializeComponent(); mainContextMenuStrip.Renderer = new MenuRender();
            InitialGotoXMLMenuItem();
            InitSplitterEditor();

        }

        private void InitSplitterEditor()
        {
            // Each insert at index 0 pushes the earlier ones right, so the strip ends as undo,
            // redo, save, separator, top, bottom, left, right, delete, followed by whatever it
            // already held.
            mainToolStrip.Items.Insert(0, toolStripButtonDel);
            mainToolStrip.Items.Insert(0, addRightToolStripButton);
            mainToolStrip.Items.Insert(0, addLeftToolStripButton);
            mainToolStrip.Items.Insert(0, addBottomToolStripButton);
            mainToolStrip.Items.Insert(0, addTopToolStripButton);
            mainToolStrip.Items.Insert(0, toolStripButtonSeparator);
            mainToolStrip.Items.Insert(0, saveToolStripButton);
            mainToolStrip.Items.Insert(0, redoToolStripButton);
            mainToolStrip.Items.Insert(0, undoToolStripButton);
            mainToolStrip.Tag = "Splitter";

            // The manager is configured here, before LoadSplitter calls InitFrameWind and
            // InitEvents on it.
            workSpaceManager.CommandHandler = this.commandHandler;
            workSpaceManager.SetSplitterEvent = true;

            mainContextMenuStrip.Items.Add(toolStripMenuSeparator);
            mainContextMenuStrip.Items.Add(tsmiGotoXML);
        }
        private ToolStripMenuItem tsmiGotoXML = new ToolStripMenuItem();
        private void InitialGotoXMLMenuItem()
        {
            this.tsmiGotoXML.Image = global::StrategyStudio.Properties.Resources.Goto;
            this.tsmiGotoXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiGotoXML.Name = "tsmiGotoXML";
            this.tsmiGotoXML.Size = new System.Drawing.Size(147, 22);
            this.tsmiGotoXML.Text = "定位到Xml";
            this.tsmiGotoXML.Click += gotoXMLToolStripButton_Click;
        }
        /// <summary>
        /// Subscribed at the end of LoadSplitter; a splitter bar move marks the control unsaved and
        /// enables both the save button and the save menu item.
        /// </summary>
        public void workSpaceManager_SplitterBarLocationChanged(object sender, EventArgs e)
        {
            saveToolStripButton.Enabled = true;
            tsmiSave.Enabled = true;
            IsModified = true;
        }
        /// <summary>
        /// 加载Splitter框架
        /// </summary>
        /// <param name="treeNode"></param>
        public void LoadSplitter(CustomTreeNode treeNode)
        {

            // Nodes that carry no SplitterWndFrames object get a message and leave every field as
            // it was.
            if (treeNode.XmlObject == null || !(treeNode.XmlObject is SplitterWndFrames))
            {
                MessageBox.Show(this, "读取错误!", "LoadSplitter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SplitterWndFrames tempSplitter = (SplitterWndFrames)treeNode.XmlObject;
            this.mainXmlNode = tempSplitter.ObjectXmlNode;
            // Deep clone, so adding and deleting panes changes only the copy until OnSave.
            this.mainXmlNodeClone = this.mainXmlNode.CloneNode(true);
            // The first tree node becomes the new splitter's structure tree and is also linked
            // from the second, which is passed alongside it.
            CustomTreeNode mainTreeStructureClone = new CustomTreeNode("SplitterWndFrames");
            CustomTreeNode mainTreeStructureNode = new CustomTreeNode("SplitterWndFrames");
            mainTreeStructureNode.XmlTreeViewNode4Structure = mainTreeStructureClone;
            mainSplitter = new SplitterWndFrames(mainXmlNodeClone, mainTreeStructureClone, mainTreeStructureNode);
            // The panel tree is built from the clone with no parent and fills the designer's
            // mainPanel.
            mainwsPanel = customPanelFactory.CreateWorkSpacePanel(mainXmlNodeClone, null);
            mainwsPanel.Dock = DockStyle.Fill;
            mainPanel.Controls.Add(mainwsPanel);
            workSpaceManager.ParentForm = this;
            workSpaceManager.MainPanel = mainwsPanel;
            workSpaceManager.CustomPanelFactory = customPanelFactory;
            // ParentForm, MainPanel and CustomPanelFactory are assigned before InitFrameWind and
            // InitEvents use them.
            workSpaceManager.InitFrameWind(mainSplitter, mainwsPanel);
            workSpaceManager.InitEvents();
            // Building the panels does not count as an edit, so the flag is reset after
            // construction.
            IsModified = false;
            this.workSpaceManager.SplitterBarLocationChanged += new EventHandler(workSpaceManager_SplitterBarLocationChanged);
        }

        /// <summary>
        /// 属性更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {

            // The check runs on whatever property changed. If the new value as a string is already
            // a sub-panel key, the selected SplitterWnd's WndID is set back to the old value and
            // the grid is redrawn; the base handler runs in both cases.
            if (this.workSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(e.ChangedItem.Value.ToString()))
            {
                MessageBox.Show("SubID已经存在", "相同的SubID", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ((sender as PropertyGrid).SelectedObject as SplitterWnd).WndID = e.OldValue.ToString();
                (sender as PropertyGrid).Refresh();
            }
            base.OnPropertyChanged(sender, e);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// While an add or other mouse operation is active, right-click cancels the menu and
        /// unchecks the toolbar instead. Otherwise the right-clicked panel becomes the target and
        /// the manager's selection.
        /// </summary>
        private void panelContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (this.workSpaceManager.MouseCurrentOperation != MouseOperation.None)
            {
                ResetToolStrip();
                e.Cancel = true;
                return;
            }

            ContextMenuStrip menuStrip = (ContextMenuStrip)sender;
            targetPanel = (CustomPanel)menuStrip.SourceControl;
            workSpaceManager.SelectedControl = targetPanel;
        }
        /// <summary>
        /// Toggle: clicking the checked button leaves add mode. Otherwise ResetToolStrip unchecks
        /// every button first, so at most one add button stays checked; then the direction is set
        /// to Left with Add mode and a vertical-split cursor.
        /// </summary>
        private void addLeftToolStripButton_Click(object sender, EventArgs e)
        {
            if (addLeftToolStripButton.Checked)
            {
                workSpaceManager.MouseCurrentOperation = MouseOperation.None;
                this.addLeftToolStripButton.Checked = false;
                this.Cursor = Cursors.Default;
            }
            else
            {
                ResetToolStrip();
                workSpaceManager.AddControlStyle = DockStyle.Left;
                workSpaceManager.MouseCurrentOperation = MouseOperation.Add;
                this.addLeftToolStripButton.Checked = true;
                this.Cursor = Cursors.VSplit;
            }
        }

        /// <summary>
        /// Same toggle as the left button, with DockStyle.Right and a vertical-split cursor.
        /// </summary>
        private void addRightToolStripButton_Click(object sender, EventArgs e)
        {
            if (addRightToolStripButton.Checked)
            {
                workSpaceManager.MouseCurrentOperation = MouseOperation.None;
                this.addRightToolStripButton.Checked = false;
                this.Cursor = Cursors.Default;
            }
            else
            {
                ResetToolStrip();
                workSpaceManager.AddControlStyle = DockStyle.Right;
                workSpaceManager.MouseCurrentOperation = MouseOperation.Add;
                this.addRightToolStripButton.Checked = true;
                this.Cursor = Cursors.VSplit;
            }
        }

        /// <summary>
        /// Same toggle, with DockStyle.Top and a horizontal-split cursor, since the new pane is
        /// stacked vertically.
        /// </summary>
        private void addTopToolStripButton_Click(object sender, EventArgs e)
        {
            if (addTopToolStripButton.Checked)
            {
                workSpaceManager.MouseCurrentOperation = MouseOperation.None;
                this.addTopToolStripButton.Checked = false;
                this.Cursor = Cursors.Default;
            }
            else
            {
                ResetToolStrip();
                workSpaceManager.AddControlStyle = DockStyle.Top;
                workSpaceManager.MouseCurrentOperation = MouseOperation.Add;
                this.addTopToolStripButton.Checked = true;
                this.Cursor = Cursors.HSplit;
            }
        }

        /// <summary>
        /// Same toggle, with DockStyle.Bottom and a horizontal-split cursor.
        /// </summary>
        private void addBottomToolStripButton_Click(object sender, EventArgs e)
        {

            if (addBottomToolStripButton.Checked)
            {
                workSpaceManager.MouseCurrentOperation = MouseOperation.None;
                this.addBottomToolStripButton.Checked = false;
                this.Cursor = Cursors.Default;
            }
            else
            {
                ResetToolStrip();
                workSpaceManager.AddControlStyle = DockStyle.Bottom;
                workSpaceManager.MouseCurrentOperation = MouseOperation.Add;
                this.addBottomToolStripButton.Checked = true;
                this.Cursor = Cursors.HSplit;
            }
        }

        /// <summary>
        /// Removes the manager's selected control, refreshes the undo and redo state through the
        /// inherited setUndoRedoEnadbe, leaves any checked add mode and marks the control modified.
        /// </summary>
        private void toolStripButtonDel_Click(object sender, EventArgs e)
        {
            workSpaceManager.DeleteSelectControl();
            setUndoRedoEnadbe();
            ResetToolStrip();
            IsModified = true;
        }
        /// <summary>
        /// Saving from the button goes through the same path as any other OnSave caller.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            OnSave(this, e);
        }
        /// <summary>
        /// Delete is enabled only while the manager has a selected control; the inherited method
        /// then updates the rest.
        /// </summary>
        public void SetUndoRedoEnadbe()
        {
            toolStripButtonDel.Enabled = workSpaceManager.SelectedControl != null;
            base.setUndoRedoEnadbe();
        }

        /// <summary>
        /// 重置工具条
        /// </summary>
        public void ResetToolStrip()
        {
            // Unchecks every ToolStripButton on the strip, not only the add buttons, and restores
            // the cursor. MouseCurrentOperation is left as it is, so callers that change mode set
            // it themselves.
            foreach (ToolStripItem ti in mainToolStrip.Items)
            {
                if (ti is ToolStripButton)
                {
                    (ti as ToolStripButton).Checked = false;
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 保存XML
        /// </summary>
        /// <param name="parentPanel"></param>
        /// <returns></returns>
        private XmlNode saveXml(CustomPanel parentPanel)
        {
            // A panel with no children is a leaf: returning null tells the caller not to nest a
            // frames element under its splitterWnd.
            if (parentPanel.Controls.Count <= 0)
                return null;
            XmlNode node = xmlDoc.CreateElement("splitterWndFrames");
            XmlAttribute attr = xmlDoc.CreateAttribute("rowCount");

            int controlCount;
            //判断分割方式
            if (parentPanel.SubDockStyle == DockStyle.Top)//如果是横向
            {
                // Children are counted as panes with other controls between them, so 5 children
                // give 5 / 2 + 1 = 3 rows, with colCount fixed at 1.
                controlCount = parentPanel.Controls.Count / 2 + 1;
                attr.Value = controlCount.ToString();
                node.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("colCount");
                attr.Value = "1";
                node.Attributes.Append(attr);
            }
            else//如果是纵向
            {
                // Same count, but for a side-by-side split it goes into colCount, with rowCount
                // fixed at 1.
                controlCount = parentPanel.Controls.Count / 2 + 1;
                attr.Value = "1";
                node.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("colCount");
                attr.Value = controlCount.ToString();
                node.Attributes.Append(attr);
            }

            // Walks from the highest child index down, so splitterWnd elements are appended in
            // that order; children that are not CustomPanel add nothing.
            for (int i = parentPanel.Controls.Count - 1; i > -1; i--)
            {
                if (parentPanel.Controls[i] is CustomPanel)
                {
                    XmlNode childNode = getDefaultChildNode();
                    childNode.Attributes["wndID"].Value = parentPanel.Controls[i].Name;
                    if (parentPanel.SubDockStyle == DockStyle.Top)//如果是横向
                    {
                        // Row index counts from the far end, from 0 as in the other writers of rows: with
                        // controlCount 3, the pane at index 4 gets row 0, index 2 gets row 1 and index 0 gets row 2.
                        childNode.Attributes["rowIndex"].Value = string.Format("{0}", controlCount - i / 2 - 1);
                        // Height as a percentage of the parent, rounded up: a 150-pixel pane in a
                        // 744-pixel parent gives 20.16, which becomes 21.
                        double d = Math.Ceiling(parentPanel.Controls[i].Height * 100.0 / parentPanel.Controls[i].Parent.Height);
                        int count = (int)d;
                        childNode.Attributes["rowHeight"].Value = SMUtility.Tools.ChangeIntToPercent(count);
                    }
                    else
                    {
                        // Columns count up from index 0 and start at 1: indexes 0, 2 and 4 give
                        // columns 1, 2 and 3.
                        childNode.Attributes["colIndex"].Value = string.Format("{0}", i / 2 + 1);
                        // Width percentage, rounded up the same way as row heights.
                        double d = Math.Ceiling(parentPanel.Controls[i].Width * 100.0 / parentPanel.Controls[i].Parent.Width);
                        int count = (int)d;
                        childNode.Attributes["colWidth"].Value = SMUtility.Tools.ChangeIntToPercent(count);

                    }
                    // Recurses into the pane so nested splits become a frames element inside its
                    // splitterWnd.
                    XmlNode subPanelXmlNode = saveXml((CustomPanel)parentPanel.Controls[i]);
                    if (subPanelXmlNode != null)
                    {
                        childNode.AppendChild(subPanelXmlNode);
                    }
                    node.AppendChild(childNode);
                }
            }
            return node;
        }

        /// <summary>
        /// 获得一个默认的小结点
        /// </summary>
        /// <returns></returns>
        private XmlNode getDefaultChildNode()
        {
            // Skeleton with both indexes at 0 and both sizes at 100%; saveXml overwrites only the
            // index and size for the split direction, plus wndID.
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "splitterWnd", "");
            XmlAttribute attr = xmlDoc.CreateAttribute("wndID");
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("rowIndex");
            attr.Value = "0";
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("colIndex");
            attr.Value = "0";
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("rowHeight");
            attr.Value = "100%";
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("colWidth");
            attr.Value = "100%";
            node.Attributes.Append(attr);
            return node;
        }

        public override void OnSave(object sender, EventArgs e)
        {
            // The parent is captured before the swap. saveXml rebuilds the XML from the live panel
            // tree, ReplaceChild puts it in the document, and mainXmlNode is repointed. The
            // splitter is then reloaded, stored under the two IDs and the main XML tree refreshed
            // before the modified flag is cleared.
            XmlNode parentNode = mainXmlNode.ParentNode;
            newMainNode = saveXml(mainwsPanel);
            parentNode.ReplaceChild(newMainNode, mainXmlNode);
            mainXmlNode = newMainNode;
            mainSplitter.ReloadSplitterWndFrames(mainXmlNode);
            XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[this.BeLongedWorkSpaceID][workSpaceOrFormID].SplitterWndFrames = mainSplitter;
            MainForms.MainForm.Instance.xmlEditorControl.refreshXmlTreeAndSM(workSpaceOrFormID, true);
            IsModified = false;

        }

        /// <summary>
        /// On closing, the main form selects the control held by
        /// m_xmlEditorControl.sMMainFormControl.
        /// </summary>
        private void SplitterEditorMdiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainForms.MainForm.Instance.autoSelSmMainFormControl(m_xmlEditorControl.sMMainFormControl);
        }
        /// <summary>
        /// The Delete key runs the same path as the delete button, with null arguments, and the key
        /// is still passed to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Delete)
            {
                toolStripButtonDel_Click(null, null);
            }
            return base.ProcessDialogKey(keyData);
        }

        private void gotoXMLToolStripButton_Click(object sender, EventArgs e)
        {
            // Reads the splitter that OnSave last stored under the two IDs and asks the main XML
            // tree view to locate its tree node.
            SplitterWndFrames tempSplitter = XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[this.BeLongedWorkSpaceID][workSpaceOrFormID].SplitterWndFrames;
            MainForms.MainForm.xmlTreeViewControl.SearchXmlNode(tempSplitter.ObjectTreeNode);
        }
        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed first. On the first disposing call, every child
            // control is then disposed and the references to the manager, factory, XML nodes and
            // document are dropped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && !IsDisposed)
            {
                foreach (System.Windows.Forms.Control ctl in Controls)
                {
                    ctl.Dispose();
                }

                this.mainwsPanel = null;
                this.workSpaceManager = null;
                this.customPanelFactory = null;
                this.targetPanel = null;
                this.mainXmlNodeClone = null;
                this.mainSplitter = null;
                this.mainXmlNode = null;
                this.newMainNode = null;
                this.xmlDoc = null;
            }
            base.Dispose(disposing); // 必须的
        }
        #endregion
    }
}
