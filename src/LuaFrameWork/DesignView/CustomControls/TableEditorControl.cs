/*
 * A document tab that edits one Lay's table on a working copy and writes it back on save.
 * LoadTable(Lay) keeps the original in LayInfo, clones its XML into NewLayInfo, docks a toolbar
 * for it and builds a grid over its Table (NewTable). Grid clicks, toolbar clicks and OnActive
 * show these copies in the shared property grid, and column-width drags and property edits run as
 * commands. OnSave serialises the copy, swaps its Table XML and tree nodes into LayInfo and
 * reloads the XML editor. Dropping a TableSubNode file on the panel instead rewrites the matching
 * lay in the XML editor's text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using UserDesign.SMGui.Common;
using System.Xml;
using DesignView.Dialogs;
using System.IO;
using System.Text;
using StrategyStudio.MainForms;
using StrategyStudio.Properties;

namespace DesignView.CustomControls
{
    /// <summary>
    /// TableEditorControl
    /// </summary>
	public class TableEditorControl : BaseControl
	{
        /// <summary>
        /// While true, grid column-width changes are neither turned into commands nor copied onto
        /// HeadName entries.
        /// </summary>
        private bool redoing;
        /// <summary>
        /// The Lay as it sits in the loaded document; OnSave and ChangeValue are the methods here
        /// that write into it.
        /// </summary>
        public Lay LayInfo;
        /// <summary>
        /// Working copy built from a clone of LayInfo's XML, so edits stay out of the document
        /// until OnSave.
        /// </summary>
        public Lay NewLayInfo;
		/// <summary>
		/// Table of NewLayInfo shown in the grid; its HeadNameList order decides the HeadName order
		/// that is saved.
		/// </summary>
		public Table NewTable;
        public CustomerDataGridView dataGridView;
        public CustomerDataGridView ParentTable; //层次式显示

        /// <summary>
        /// 布局工具条
        /// </summary>
        private LayToolStrip layToolStrip;
        /// <summary>
        /// 保存的Table（修改了属性即成为新的Table)
        /// </summary>
        private Table tableForSave;
        public Table TableForSave
        {
            get { return tableForSave; }
            set { tableForSave = value; }
        }
        private SMMainFormControl smmainFormControl;
        public SMMainFormControl smMainFormControl
        {
            get { return smmainFormControl; }
            set { smmainFormControl = value; }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.ToolStripMenuItem tsmiGotoXML;
        private System.Windows.Forms.ToolStripMenuItem tsmiSettingToolBar;

        /// <summary>
        /// InitializeComponent must run first so the panel and the extra menu items exist before
        /// InitTableEditor inserts them.
        /// </summary>
        public TableEditorControl()
        {
            InitializeComponent();
            this.mainContextMenuStrip.Renderer = new MenuRender();
            InitTableEditor();
        }

        private void InitTableEditor()
        {
            // Each Insert at 0 pushes earlier items right, so the final order is undo, redo, save,
            // ahead of whatever the base strip already held.
            mainToolStrip.Items.Insert(0, saveToolStripButton);
            mainToolStrip.Items.Insert(0, redoToolStripButton);
            mainToolStrip.Items.Insert(0, undoToolStripButton);
            mainToolStrip.Tag = "Table";

            mainContextMenuStrip.Items.Insert(0, tsmiSave);
            mainContextMenuStrip.Items.Insert(0, tsmiRedo);
            mainContextMenuStrip.Items.Insert(0, tsmiUndo);
            setUndoRedoEnadbe();
            mainContextMenuStrip.Items.Add(toolStripMenuSeparator);
            mainContextMenuStrip.Items.Add(tsmiGotoXML);
            mainContextMenuStrip.Items.Add(tsmiSettingToolBar);
        }

        /// <summary>
        /// Entry point: keeps the original Lay and hands it to LoadToolBar, which builds the
        /// working copy and then the grid.
        /// </summary>
        public void LoadTable(Lay layInfo)
        {
            LayInfo = layInfo;
            LoadToolBar(layInfo);
        }

        public Table GetTable()
        {
            return NewTable;
        }

        public void LoadToolBar(Lay layInfo)
        {
            CustomTreeNode newLayTreeViewNode = new CustomTreeNode("Lay");
            CustomTreeNode newLayTreeViewNode4Structure = new CustomTreeNode("Lay");
            newLayTreeViewNode4Structure.XmlTreeViewNode4Structure = newLayTreeViewNode;
            // Cloning the XML detaches the copy, so changes to NewLayInfo leave LayInfo's node
            // untouched until OnSave copies them over.
            NewLayInfo = new Lay(layInfo.ObjectXmlNode.Clone(), newLayTreeViewNode, newLayTreeViewNode4Structure);
            this.layToolStrip = new LayToolStrip(NewLayInfo);
            this.layToolStrip.Click += new EventHandler(layToolStrip_Click);
            this.layToolStrip.InitEvents();
            // Added before the grid; LoadTable later brings the Fill-docked grid to the front, so
            // WinForms docks it last, into the space under this Top-docked strip.
            this.mainPanel.Controls.Add(this.layToolStrip);
            this.layToolStrip.BringToFront();
            this.layToolStrip.Dock = DockStyle.Top;
            // Resolves to the Table overload, because NewLayInfo.Table is a Table.
            LoadTable(NewLayInfo.Table);
        }

        /// <summary>
        /// Shows the working Lay, not LayInfo, in the property grid, so property edits land on the
        /// copy.
        /// </summary>
        void layToolStrip_Click(object sender, EventArgs e)
        {
            MainForm.propertyGridControl.LoadObject(NewLayInfo, this);
        }

        /// <summary>
        /// Needs NewLayInfo set first, because the grid's name comes from its LayID and its colours
        /// from its BgColor. Ends with IsModified false, since a fresh grid holds no unsaved edits.
        /// </summary>
        public void LoadTable(Table table)
        {
            NewTable = table;
            this.dataGridView = new CustomerDataGridView(NewTable);
            this.dataGridView.LayInformation = NewLayInfo;
            this.dataGridView.Name = NewLayInfo.LayID.ToString();
            this.dataGridView.BackgroundColor = NewLayInfo.BgColor;
            this.dataGridView.RowTemplate.DefaultCellStyle.BackColor = NewLayInfo.BgColor;
            this.dataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView_ColumnWidthChanged);
            this.dataGridView.Click += new EventHandler(dataGridView_Click);
            this.dataGridView.InitEvents();
            this.dataGridView.Dock = DockStyle.Fill;
            this.mainPanel.Controls.Add(this.dataGridView);
            this.dataGridView.BringToFront();
            IsModified = false;
        }
        void dataGridView_Click(object sender, EventArgs e)
        {
            MainForm.propertyGridControl.LoadObject(NewTable, this);
        }
        /// <summary>
        /// Records a user column resize as a ColumnWidth command on the HeadName whose NewName
        /// equals the column header. The first match wins, and with no match the command has no
        /// target. Example: a column dragged to 120 pixels stores ColumnWidth 100.
        /// </summary>
        void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.redoing)
            {
                return;
            }
            PropertyChangedCommand command = new PropertyChangedCommand();
            // The grid shows a column 20 pixels wider than its ColumnWidth (CustomerDataGridView.initColumns): the width kept is the one shown less those 20.
            command.NewValue = e.Column.Width - 20;
            command.PropertyName = "ColumnWidth";
            foreach (HeadName headName in NewTable.HeadNameList)
            {
                if (e.Column.HeaderText == headName.NewName)
                {
                    command.TargetObject = headName;
                    headName.ColumnWidth = e.Column.Width - 20;
                    break;
                }
            }
            // The command runs even when no HeadName matched, and IsModified is set either way.
            command.Execute();
            IsModified = true;
        }

        /// <summary>
        /// Builds the saved Table from the working copy and splices it into LayInfo, both in the
        /// XML and in the two trees.
        /// </summary>
        public override void OnSave(object sender, EventArgs e)
        {
            CustomTreeNode newTableTreeViewNode = new CustomTreeNode("Table");
            CustomTreeNode newTableTreeViewNode4Structure = new CustomTreeNode("Table");
            newTableTreeViewNode4Structure.XmlTreeViewNode4Structure = newTableTreeViewNode;
            // Actions write their state into the table XML first, so the clone below includes
            // them.
            foreach (CommonAction dataAction in NewTable.TableActionList)
            {
                dataAction.WriteXmlNode();
            }
            // Must also come before the clone, which copies the HeadName order as it then stands
            // in the XML.
            ReSortHeadNameInXMLNode();


            // A fresh clone with new tree nodes, so the saved Table shares neither XML nor tree
            // nodes with NewTable, and later edits to the copy don't reach it.
            this.TableForSave = new Table(NewTable.ObjectXmlNode.Clone(), newTableTreeViewNode, newTableTreeViewNode4Structure, null);
             
            // These are looked up as direct children of the Lay node, not the Table, so the Table
            // swap below would not carry them.
            ChangeValue("ShowMenu");
            ChangeValue("HideDropDownMenu");
            ChangeValue("HeadName");

            // Uses LayInfo.Table's node as the one to replace, so it must run before LayInfo.Table
            // is reassigned below.
            LayInfo.ObjectXmlNode.ReplaceChild(TableForSave.ObjectXmlNode, LayInfo.Table.ObjectXmlNode);
            CustomTreeNode ObjectTreeNode = LayInfo.ObjectTreeNode;
            {
                // The position is read before Remove so the new node goes back into the same slot.
                // Example: an old node at index 2 is removed and the saved one is inserted at 2.
                int index = ObjectTreeNode.Nodes.IndexOf(LayInfo.Table.ObjectTreeNode);
                if (ObjectTreeNode.TreeView != null)
                {
                    // Layout stays suspended while nodes are swapped in both trees and is resumed
                    // once both are updated.
                    ObjectTreeNode.TreeView.SuspendLayout();
                }

                ObjectTreeNode.Nodes.Remove(LayInfo.Table.ObjectTreeNode);
                ObjectTreeNode.Nodes.Insert(index, TableForSave.ObjectTreeNode);

                CustomTreeNode ObjectTreeNode_Structure = LayInfo.ObjectTreeNode_Structure;
                {
                    int indexStructure = ObjectTreeNode_Structure.Nodes.IndexOf(LayInfo.Table.ObjectTreeNode_Structure);
                    ObjectTreeNode_Structure.Nodes.Remove(LayInfo.Table.ObjectTreeNode_Structure);
                    ObjectTreeNode_Structure.Nodes.Insert(indexStructure, TableForSave.ObjectTreeNode_Structure);
                    // From here LayInfo points to the saved Table, which the next OnSave and the
                    // go-to-XML command use.
                    LayInfo.Table = TableForSave;

                    if (ObjectTreeNode.TreeView != null)
                    {
                        ObjectTreeNode.TreeView.ResumeLayout(false);
                        ObjectTreeNode.TreeView.PerformLayout();
                    }
                    base.OnSave(this, e);
                    // Reloaded so the editor's text shows the replaced Table.
                    MainForm.Instance.xmlEditorControl.LoadXml();
                }
            }
        }


        /// <summary>
        /// Makes LayInfo's child element for propertyName match NewLayInfo's. It copies the text
        /// when both exist, creates and appends the element when only the copy has it, and removes
        /// it when only LayInfo has it. Example: a ShowMenu present only in the copy becomes a new
        /// ShowMenu element at the end of LayInfo's node.
        /// </summary>
        private void ChangeValue(string propertyName)
        {
            XmlNode newXmlNode = SelectSingleXmlNode(NewLayInfo.ObjectXmlNode, propertyName);
            XmlNode LayInfoXmlNode = SelectSingleXmlNode(LayInfo.ObjectXmlNode, propertyName);
            if (newXmlNode != null)
            {
                if (LayInfoXmlNode != null)
                {
                    LayInfoXmlNode.InnerText = newXmlNode.InnerText;
                }
                else
                {
                    // Created from XmlHandler's document; AppendChild accepts only a node that
                    // belongs to the same document as LayInfo's node.
                    LayInfoXmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, propertyName, "");
                    LayInfoXmlNode.InnerText = newXmlNode.InnerText;
                    LayInfo.ObjectXmlNode.AppendChild(LayInfoXmlNode);
                }
            }
            else
            {
                if (LayInfoXmlNode != null)
                {
                    LayInfo.ObjectXmlNode.RemoveChild(LayInfoXmlNode);
                }
            }
        }

        /// <summary>
        /// 在一个XmlNode的子节点中获取满足条件的节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="childNodeName"></param>
        /// <returns></returns>
        public XmlNode SelectSingleXmlNode(XmlNode parentNode, string childNodeName)
        {
            // translate lower-cases each child element's name (letters A–Z only) and compares it
            // with childNodeName lower-cased, so only direct children are searched and "headname"
            // matches <HeadName>.
            XmlNode xmlNode = parentNode.SelectSingleNode("./*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='" + childNodeName.ToLower() + "']");
            if (xmlNode != null)
            {
                return xmlNode;
            }
            // 没找到相应的XmlNode
            return null;
        }
        /// <summary>
        /// 使HeadName节点和HideDropDownMenu节点的顺序保持一致
        /// </summary>
        private void ReSortHeadNameInXMLNode()
        {
            // All HeadName nodes are detached from the first one's parent, then re-appended in
            // NewTable.HeadNameList order, each matched by its NewName child text ignoring case.
            // They end up after the parent's other children, and an XML node that matches no list
            // entry is not re-appended.
            XmlNodeList xmlNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(NewTable.ObjectXmlNode, "HeadName");
            if (xmlNodeList.Count == 0)
            {
                return;
            }
            XmlNode parentNode = xmlNodeList[0].ParentNode;
            foreach (XmlNode node in xmlNodeList)
            {
                parentNode.RemoveChild(node);
            }
            foreach (HeadName headName in NewTable.HeadNameList)
            {
                foreach (XmlNode node in xmlNodeList)
                {
                    XmlNode newNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(node, "NewName");
                    String nodeName = newNode.InnerText;
                    if (headName.NewName.ToLower() == nodeName.ToLower())
                    {
                        parentNode.AppendChild(node);
                        // Stops at the first match, so each list entry appends at most one node,
                        // even when two XML nodes share a NewName.
                        break;
                    }
                }
            }
        }

        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The factory is reused when it already builds property commands; a missing factory or
            // one of another kind is replaced.
            if (commandFactory == null || !(commandFactory is PropertyChangedCommandFactory))
            {
                commandFactory = new PropertyChangedCommandFactory();
            }
            // The command runs through commandHandler before the base handler sees the change.
            commandHandler.Command = commandFactory.Create(new object[] { sender, e });
            commandHandler.Execute();
            base.OnPropertyChanged(sender, e);
        }

        #region For Active Event

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private void TableEditorMdiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataGridView != null && !dataGridView.IsDisposed)
            {
                dataGridView.Dispose();
            }
        }
        /// <summary>
        /// Reactivating the tab puts the working table back into the shared property grid.
        /// </summary>
        public override void OnActive()
        {
            base.OnActive();
            MainForm.propertyGridControl.LoadObject(NewTable, this);
        }

        #endregion

        private void gotoXMLToolStripButton_Click(object sender, EventArgs e)
        {
            // Goes to LayInfo's table, the one last saved, rather than the working copy.
            MainForm.xmlTreeViewControl.SearchXmlNode(LayInfo.Table.ObjectTreeNode);
        }

        private Sub sub;
        public Sub Sub
        {
            get
            {
                return sub;
            }
            set
            {
                sub = value;
            }
        }

        private void tsmiSettingToolBar_Click(object sender, EventArgs e)
        {
            // The dialog edits NewLayInfo, so toolbar settings reach LayInfo only on save; OK
            // marks the tab modified.
            ToolBarSetting toolForm = new ToolBarSetting(NewLayInfo);
            DialogResult result = toolForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Disposes the grid and ParentTable only when they exist and are still alive, then runs
        /// the base Dispose.
        /// </summary>
        public void Dispose()
        {
            if (dataGridView != null && !dataGridView.IsDisposed)
            {
                dataGridView.Dispose();
            }
            if (ParentTable != null && !ParentTable.IsDisposed)
            {
                ParentTable.Dispose();
            }
            base.Dispose();
        }

        #region dragdrop
        /// <summary>
        /// Reads a lay fragment from the file named in the drop string. It puts that fragment in
        /// place of the lay in the XML editor's text whose parent sub's splitterWndID and subID,
        /// and whose own layName and layID, equal LayInfo's, provided that lay has a table child.
        /// </summary>
        private void mainPanel_DragDrop(object sender, DragEventArgs e)
        {
            string str = (string)e.Data.GetData(typeof(string));
            // The third ':' field is a path under the start-up folder with doubled backslashes
            // halved. Example: a third field of \\lay\\a.xml becomes \lay\a.xml appended to
            // StartupPath.
            string path = Application.StartupPath + str.Split(':')[2].ToString().Replace(@"\\",@"\");//组织路径
            if (File.Exists(path))
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs,Encoding.UTF8))
                    {
                        string lay = sr.ReadToEnd();//要粘贴的Lay片段
                        XmlDocument docLay = new XmlDocument();
                        // With no resolver, loading fetches no external DTDs or entities named in
                        // the file.
                        docLay.XmlResolver = null;
                        docLay.LoadXml(lay);
                        XmlNode tableNode = docLay.SelectSingleNode("./lay/table");
                        // Works on the editor's current text, not on the file it was loaded from.
                        string xmlContent  = smmainFormControl.xmlEditorControl.GetXml();
                        XmlDocument docXML = new XmlDocument();
                        docXML.XmlResolver = null;
                        docXML.LoadXml(xmlContent);//当前XML文件全部内容

                        // The XPath is run again on each pass; every lay under
                        // allWorkSpace/workSpace/sub is compared with this tab's Lay on four keys.
                        for (int i = 0; i < docXML.SelectNodes("allWorkSpace/workSpace/sub/lay").Count; i++)
                        {
                            //子窗体的父节点层次结构
                            string _splitterWndID = docXML.SelectNodes("allWorkSpace/workSpace/sub/lay")[i].ParentNode["splitterWndID"].InnerText;
                            string _subID = docXML.SelectNodes("allWorkSpace/workSpace/sub/lay")[i].ParentNode["subID"].InnerText;
                            //子窗体的名称
                            string subLayName = docXML.SelectNodes("allWorkSpace/workSpace/sub/lay")[i]["layName"].InnerText;
                            string _layID = docXML.SelectNodes("allWorkSpace/workSpace/sub/lay")[i]["layID"].InnerText;

                            // LayInfo's keys are read as strings so they compare directly with the
                            // XML inner text.
                            string parentSplitterWndID = this.LayInfo.SubNode.SplitterWndID;
                            string parentSubID = this.LayInfo.SubNode.SubID;
                            string layName = this.LayInfo.LayName;
                            string thisLayID = this.LayInfo.LayID.ToString();



                            if (parentSplitterWndID == _splitterWndID && parentSubID == _subID && subLayName == layName && _layID == thisLayID)
                            {
                                //修改当前选择的XML文件
                                XmlNode matchedLay = docXML.SelectNodes("allWorkSpace/workSpace/sub/lay")[i];
                                XmlNode selectLayNode = matchedLay.SelectSingleNode("table");
                                if (selectLayNode != null)
                                {
                                    //----------重新修改docXML
                                    XmlElement newNodeLay = docXML.CreateElement("lay");
                                    // The fragment is set as text, so its markup is escaped; the
                                    // Replace calls below turn &lt; and &gt; back into tags.
                                    newNodeLay.InnerText = docLay.SelectSingleNode("./lay").InnerXml.ToString();//添加内容
                                    matchedLay.ParentNode.ReplaceChild(newNodeLay, matchedLay);//移除节点

                                    MainForm.Instance.xmlEditorControl.CurrentXMLText = docXML.InnerXml.Replace("&lt;", "<").Replace("&gt;", ">");
                                }
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only string data whose first ':' field is TableSubNode gets the Move effect; anything
        /// else gets None, so mainPanel_DragDrop runs only for such drops.
        /// </summary>
        private void mainPanel_DragEnter(object sender, DragEventArgs e)
        {
            string str = (string)e.Data.GetData(typeof(string));
            if (str != null && str.ToString().Split(':')[0] == "TableSubNode")
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Repeats the DragEnter test, because the effect is evaluated again as the pointer moves
        /// over the panel.
        /// </summary>
        private void mainPanel_DragOver(object sender, DragEventArgs e)
        {
            string str = (string)e.Data.GetData(typeof(string));
            if (str != null && str.ToString().Split(':')[0] == "TableSubNode")
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Child controls are disposed and removed and the references dropped, so the grid,
            // toolbar and working copies can be collected; this is skipped once the control is
            // already disposed.
            if (disposing && !this.IsDisposed)
            {
                foreach (Control control in this.Controls)
                {
                    control.Dispose();
                }

                this.Controls.Clear();

                this.NewLayInfo = null;
                this.NewTable = null;
                this.dataGridView = null;
                this.ParentTable = null;
                this.layToolStrip = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// mainPanel gets AllowDrop, which it needs before the three drag handlers wired here
        /// receive any events.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tsmiGotoXML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AllowDrop = true;
            this.mainPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(10);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.mainPanel.Size = new System.Drawing.Size(150, 150);
            this.mainPanel.TabIndex = 6;
            this.mainPanel.DragOver += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragOver);
            this.mainPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragDrop);
            this.mainPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainPanel_DragEnter);
            // 
            // tsmiGotoXML
            // 
            this.tsmiGotoXML.Image = Resources.Goto;
            this.tsmiGotoXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiGotoXML.Name = "tsmiGotoXML";
            this.tsmiGotoXML.Size = new System.Drawing.Size(147, 22);
            this.tsmiGotoXML.Text = "定位到Xml";
            this.tsmiGotoXML.Click += new System.EventHandler(this.gotoXMLToolStripButton_Click);
            // 
            // tsmiSettingToolBar
            // 
            this.tsmiSettingToolBar.Name = "tsmiSettingToolBar";
            this.tsmiSettingToolBar.Size = new System.Drawing.Size(147, 22);
            this.tsmiSettingToolBar.Text = "设置ToolBar";
            this.tsmiSettingToolBar.Click += new System.EventHandler(this.tsmiSettingToolBar_Click);
            // 
            // TableEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "TableEditorControl";
            this.TabText = "表格编辑器";
            this.ResumeLayout(false);
        }
	}
}
