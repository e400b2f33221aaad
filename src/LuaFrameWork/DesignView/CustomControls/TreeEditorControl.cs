/*
 * Hosts an editor view for one CustomTree that belongs to a Lay. LoadTree wraps a DTSTreeControl
 * in the main panel and starts its data load; it uses the shared ParentTree when one is set and a
 * new control otherwise. Clicking that control, or activating the view, hands the tree to the main
 * property grid. Property edits run as commands, and collection edits rebuild the tree's node
 * field list. OnSave first brings the tree's XML in line with its field and action lists, then
 * swaps the lay's old nodes in two parent tree views for the edited tree's nodes, so LayInfo must
 * be set before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using PropertyValueChangedEventArgs = System.Windows.Forms.PropertyValueChangedEventArgs;
using System.Xml;
using StrategyStudio.Properties;

namespace DesignView.CustomControls
{
    public class TreeEditorControl : BaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private ToolStripMenuItem tsmiGotoXML;
        private Lay layInfo; //所属Lay
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl parentTree; //指定当前控件始终作用的DTSTreeControl控件。在运行时，如果不指定当前control始终作用的DTSTreeControl，每个TreeEditorControl在使用时都会实例化为一个新的DTSTreeControl控件。这样每个TreeEditor就无法关联作用到一个DTSTreeControl控件上。
        /// <summary>
        /// The DTSTreeControl that LoadTree places in the panel: the ParentTree when one is set,
        /// otherwise a control created for that load.
        /// </summary>
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl treeControl;
        /// <summary>
        /// The tree being edited. LoadTree sets it, and saving, the property grid hand-off,
        /// collection changes and the goto-XML command all read it, so LoadTree must run before any
        /// of them.
        /// </summary>
        private CustomTree tree;
        private SMMainFormControl smmainFormControl;

        #region 重载

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.mainPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(10);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.mainPanel.Size = new System.Drawing.Size(150, 150);
            this.mainPanel.TabIndex = 6;
            // 
            // TreeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "TreeEditorControl";
            this.TabText = "树控件编辑器";
            this.ResumeLayout(false);

            this.tsmiGotoXML = new ToolStripMenuItem();
            this.tsmiGotoXML.Image = Resources.Goto;
            this.tsmiGotoXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiGotoXML.Name = "tsmiGotoXML";
            this.tsmiGotoXML.Size = new System.Drawing.Size(147, 22);
            this.tsmiGotoXML.Text = "定位到Xml";
            this.tsmiGotoXML.Click += new System.EventHandler(this.gotoXMLToolStripButton_Click);

        }

       /// <summary>
       /// 当前编辑的Tree属于的Lay
       /// </summary>
        public Lay LayInfo
        {
            get { return layInfo; }
            set { layInfo = value; }
        }

        /// <summary>
        /// 指定当前控件始终作用的DTSTreeControl控件。在运行时，如果不指定当前control始终作用的DTSTreeControl，每个TreeEditorControl在使用时都会实例化为一个新的DTSTreeControl控件。这样每个TreeEditor就无法关联作用到一个DTSTreeControl控件上。
        /// </summary>
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl ParentTree 
        {
            get { return parentTree; }
            set { parentTree = value; }
        }

        /// <summary>
        /// 当前窗体中的SketchPadDoc Editor,当在代码模式呈现按钮控件时，需要从以下属性中获取Editor
        /// </summary>
        public SMMainFormControl smMainFormControl
        {
            get { return this.smmainFormControl; }
            set { this.smmainFormControl = value; }
        }

        #region 提供自己的构造函数

        /// <summary>
        /// 构造函数,如果页面中发现这个控件，会始终动态实例化一个新的DTSTreeControl
        /// </summary>
        public TreeEditorControl()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            this.mainContextMenuStrip.Renderer = new MenuRender();
            Init();
        }
        #endregion

      /// <summary>
      /// 初始化
      /// </summary>
        private void Init()
        {
            // Each Insert at index 0 pushes earlier items to the right, so the three calls leave
            // the toolbar starting with undo, redo, save; the context menu below ends up in the
            // same order.
            mainToolStrip.Items.Insert(0, saveToolStripButton);
            mainToolStrip.Items.Insert(0, redoToolStripButton);
            mainToolStrip.Items.Insert(0, undoToolStripButton);
            mainToolStrip.Tag = "Tree";
            mainContextMenuStrip.Items.Insert(0, tsmiSave);
            mainContextMenuStrip.Items.Insert(0, tsmiRedo);
            mainContextMenuStrip.Items.Insert(0, tsmiUndo);
            setUndoRedoEnadbe();
            // The goto-XML item is appended after a separator, so it follows the items already in
            // the context menu.
            this.mainContextMenuStrip.Items.Add(toolStripMenuSeparator);
            this.mainContextMenuStrip.Items.Add(tsmiGotoXML);
        }

        public void LoadTree(Lay lay)
        {
            // The lay is stored first because the CustomTree overload passes layInfo on to the
            // tree control. Calling that overload directly leaves layInfo unchanged, and OnSave
            // depends on it.
            layInfo = lay;
            LoadTree(lay.Tree);
        }

        /// <summary>
        /// 导入CustomTree
        /// </summary>
        /// <param name="tree"></param>
        public void LoadTree(CustomTree tree)
        {
            this.tree = tree;

            CustomTreeNode structure = new CustomTreeNode("Tree");
            CustomTreeNode customTreeNode = new CustomTreeNode("Tree");
            customTreeNode.XmlTreeViewNode4Structure = structure;

            // With a shared ParentTree, every editor drives that one control; without it, each
            // load creates a separate control.
            if (parentTree != null)
            {
                treeControl = parentTree;
            }
            else
            {
                treeControl = new ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl();
            }
            treeControl.Click += new EventHandler(treeControl_Click);
            // The control receives the lay before InitTree and InitEvents run, and data loading
            // starts only after the control is set up and docked.
            treeControl.LayInformation = layInfo;
            treeControl.InitTree();
            treeControl.InitEvents();
            treeControl.Dock = DockStyle.Fill;
            treeControl.StartGetData();
            mainPanel.Controls.Add(treeControl);
            // Loading is treated as the unmodified starting state, so a freshly loaded tree is not
            // reported as changed.
            this.IsModified = false;
        }

        /// <summary>
        /// 响应树模拟运行控件的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeControl_Click(object sender, EventArgs e)
        {
            // Uses the clicked node's text as the tree name; a click with no node selected
            // keeps the name.
            if (treeControl.SelectedNode != null)
            {
                tree.Name=treeControl.SelectedNode.Text;
            }
            //当选中树模拟运行控件中的某个节点后，设置属性编辑器控件编辑对象为整颗树
            MainForm.propertyGridControl.LoadObject(tree, this);
        }

        #region override

        /// <summary>
        /// 保存当前编辑的树
        /// </summary>
        public override void OnSave(object sender,EventArgs e)
        {
            CustomTreeNode structure = new CustomTreeNode("Tree");
            CustomTreeNode customTreeNode = new CustomTreeNode("Tree");
            customTreeNode.XmlTreeViewNode4Structure = structure;

            XmlNode root = XmlHandler.GetInstance4XML().XmlDoc;
            XmlNodeList nodeList = tree.ObjectXmlNode.ChildNodes;

            // The tree's XML is brought in line with FieldList and TreeAction before the tree's
            // nodes replace the old ones and the tree becomes the lay's tree.
            UpdateXML4TreeNode();
            UpdateXML4TreeAction();
            CustomTreeNode panenTreeNode = this.layInfo.ObjectTreeNode;
            // The old node's position is read before it is removed, so the edited tree's node
            // returns to the same slot. For example, an old node at index 2 is removed and the new
            // node is inserted at 2.
            int index = panenTreeNode.Nodes.IndexOf(this.layInfo.Tree.ObjectTreeNode);
            // Layout stays suspended on both views until both swaps are done; then each view
            // resumes and is laid out once.
            panenTreeNode.TreeView.SuspendLayout();
            panenTreeNode.Nodes.Remove(this.layInfo.Tree.ObjectTreeNode);
            panenTreeNode.Nodes.Insert(index, tree.ObjectTreeNode);
            // The same swap is repeated in the structure view, using the lay's structure node and
            // the tree's structure node.
            CustomTreeNode structureParentTreeNode = this.layInfo.ObjectTreeNode_Structure;
            index = structureParentTreeNode.Nodes.IndexOf(this.layInfo.Tree.ObjectTreeNode_Structure);
            structureParentTreeNode.TreeView.SuspendLayout();
            structureParentTreeNode.Nodes.Remove(this.layInfo.Tree.ObjectTreeNode_Structure);
            structureParentTreeNode.Nodes.Insert(index, tree.ObjectTreeNode_Structure);

            // This assignment must come after both swaps, because they find the old nodes through
            // layInfo.Tree.
            this.layInfo.Tree = tree;

            panenTreeNode.TreeView.ResumeLayout(false);
            panenTreeNode.TreeView.PerformLayout();
            structureParentTreeNode.TreeView.ResumeLayout(false);
            structureParentTreeNode.TreeView.PerformLayout();

            base.OnSave(this, e);
        }
        /// <summary>
        /// 调整XML数据(TreeField)
        /// </summary>
        private void UpdateXML4TreeNode()
        {
            // Two passes keep the TreeField children of the tree's XML node in step with
            // FieldList, matching on Name without regard to case. The first pass sets IsNodeField
            // to "1" or "0" on matching elements and appends elements for unmatched fields; the
            // second removes elements that match no field. Example: fields Code and Title against
            // XML entries code and Price leave code updated, Title appended and Price removed.
            XmlNode mTreeFieldXmlNode = null;
            foreach (TreeField mItem in this.tree.FieldList)
            {
                mTreeFieldXmlNode = null;
                bool isFind = false;
                // The TreeField list is queried again for every field, so an element appended for
                // an earlier field is found too. A name repeated in FieldList therefore updates
                // that element instead of adding a second one.
                XmlNodeList mTreeFieldNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(this.tree.ObjectXmlNode, "TreeField");
                for (int j = 0; j < mTreeFieldNodeList.Count; j++)
                {
                    mTreeFieldXmlNode = mTreeFieldNodeList[j];
                    XmlNode mName = XmlHandler.GetInstance4XML().SelectSingleXmlNode(mTreeFieldXmlNode, "Name");
                    // ToLower on both sides makes the match ignore case, so an XML Name of CODE
                    // matches a field named Code.
                    if (mName.InnerXml.ToLower() == mItem.Name.ToLower())
                    {
                        isFind = true;
                        XmlNode mIsNodeFieldNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(mTreeFieldXmlNode, "IsNodeField");
                        mIsNodeFieldNode.InnerXml = mItem.IsNodeField ? "1" : "0";
                        break;
                    }
                }
                if (!isFind)
                {
                    // Each new element holds a Name child followed by an IsNodeField child,
                    // mirroring the layout the first loop reads.
                    XmlElement mTreeFieldElement = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("TreeField");
                    //Name
                    XmlElement mNameEle = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Name");
                    mNameEle.InnerText = mItem.Name;
                    //IsNodeField
                    XmlElement mIsNodeFieldEle = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("IsNodeField");
                    mIsNodeFieldEle.InnerText = mItem.IsNodeField ? "1" : "0";

                    mTreeFieldElement.AppendChild(mNameEle);
                    mTreeFieldElement.AppendChild(mIsNodeFieldEle);
                    this.tree.ObjectXmlNode.AppendChild(mTreeFieldElement);
                }
            }
            //删除列表中不存在的
            {
                // The list is queried again here so that elements appended in the first pass are
                // included and kept.
                var mTreeFieldNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(this.tree.ObjectXmlNode, "TreeField");
                {
                    System.Collections.Generic.List<XmlNode> deleteList = new System.Collections.Generic.List<XmlNode>();
                    {
                        //修正列表
                        {
                            //删除
                            {
                                for (int i = 0; i < mTreeFieldNodeList.Count; ++i)
                                {
                                    bool isFind = false;
                                    mTreeFieldXmlNode = mTreeFieldNodeList[i];
                                    foreach (TreeField mItem in this.tree.FieldList)
                                    {
                                        XmlNode mName = XmlHandler.GetInstance4XML().SelectSingleXmlNode(mTreeFieldXmlNode, "Name");
                                        if (mName.InnerXml.ToLower() == mItem.Name.ToLower())
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }
                                    if (!isFind)
                                    {
                                        deleteList.Add(mTreeFieldXmlNode);
                                    }
                                }
                                // Removal waits until the scan ends, so the list being indexed is
                                // not changed while it is walked.
                                foreach (XmlNode i in deleteList)
                                {
                                    this.tree.ObjectXmlNode.RemoveChild(i);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 调整XML数据(TreeAction)
        /// </summary>
        private void UpdateXML4TreeAction()
        {
            // Uses the same two-pass scheme for TreeAction elements, matched on ActionName without
            // regard to case. Each action writes its own XML through WriteXmlNode, and only an
            // action with no matching element has its ObjectXmlNode appended under the tree.
            XmlNode mTreeActionXmlNode = null;
            foreach (CommonAction mItem in this.tree.TreeAction)
            {
                mTreeActionXmlNode = null;
                bool isFind = false;
                XmlNodeList mTreeActionNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(this.tree.ObjectXmlNode, "TreeAction");
                for (int j = 0; j < mTreeActionNodeList.Count; j++)
                {
                    mTreeActionXmlNode = mTreeActionNodeList[j];
                    XmlNode mActionName = XmlHandler.GetInstance4XML().SelectSingleXmlNode(mTreeActionXmlNode, "ActionName");
                    if (mActionName.InnerXml.ToLower() == mItem.ActionName.ToLower())
                    {
                        isFind = true;
                        // A matching element already exists, so the action only refreshes its own
                        // XML node and nothing is appended.
                        mItem.WriteXmlNode();
                        break;
                    }
                }
                if (!isFind)
                {
                    mItem.WriteXmlNode();
                    this.tree.ObjectXmlNode.AppendChild(mItem.ObjectXmlNode);
                }
            }
            //删除列表中不存在的
            {
                // Elements whose ActionName no longer matches any action in TreeAction are
                // collected here and removed after the scan.
                var mTreeActionNodeList = XmlHandler.GetInstance4XML().SelectXmlNodeList(this.tree.ObjectXmlNode, "TreeAction");
                {
                    System.Collections.Generic.List<XmlNode> deleteList = new System.Collections.Generic.List<XmlNode>();
                    {
                        //修正列表
                        {
                            //删除
                            {
                                for (int i = 0; i < mTreeActionNodeList.Count; ++i)
                                {
                                    bool isFind = false;
                                    mTreeActionXmlNode = mTreeActionNodeList[i];
                                    foreach (CommonAction mItem in this.tree.TreeAction)
                                    {
                                        XmlNode mActionName = XmlHandler.GetInstance4XML().SelectSingleXmlNode(mTreeActionXmlNode, "ActionName");
                                        if (mActionName.InnerXml.ToLower() == mItem.ActionName.ToLower())
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }
                                    if (!isFind)
                                    {
                                        deleteList.Add(mTreeActionXmlNode);
                                    }
                                }
                                foreach (XmlNode i in deleteList)
                                {
                                    this.tree.ObjectXmlNode.RemoveChild(i);
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void OnCollectionChanged(object sender, ZentaTix.Admin.Windows.Module.UserDesign.Events.CollectionChangedEventArgs e)
        {
            // Reacts only to collection edits made on a CustomTree in the custom property grid. If
            // the selected grid item's label does not contain "action" in any case, NodeList is
            // rebuilt from the fields flagged IsNodeField, in FieldList order, and the tree
            // control reloads its data. Example: a change under a FieldList entry triggers the
            // rebuild, while one under TreeAction does not.
            if (e.Instance is CustomTree && sender is ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.CustomPropertyGrid)
            {
                ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.CustomPropertyGrid grid = sender as ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.CustomPropertyGrid;
                if (grid.SelectedGridItem.Label.ToLower().IndexOf("Action".ToLower()) < 0)
                {
                    tree.NodeList.Clear();
                    foreach (TreeField tf in this.tree.FieldList)
                    {
                        if (tf.IsNodeField == true)
                        {
                            tree.NodeList.Add(tf);
                        }
                    }
                    treeControl.StartGetData();
                }
            }
            // The base handler runs for every change, whether or not it passed the filter above.
            base.OnCollectionChanged(sender, e);
        }

        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The current factory is reused only when it is already a
            // PropertyChangedCommandFactory; a null or any other factory is replaced.
            if (this.commandFactory == null || !(this.commandFactory is ZentaTix.Admin.Windows.Module.UserDesign.Factories.PropertyChangedCommandFactory))
            {
                this.commandFactory = new ZentaTix.Admin.Windows.Module.UserDesign.Factories.PropertyChangedCommandFactory();
            }

            // The change is turned into a command and executed through commandHandler before the
            // base handler sees it.
            this.commandHandler.Command = this.commandFactory.Create(sender, e);
            this.commandHandler.Execute();


            base.OnPropertyChanged(sender, e);
        }

        /// <summary>
        /// 激活当前View
        /// </summary>
        public override void OnActive()
        {
            // Activating the view points the main property grid back at this tree, passing this
            // view along with it.
            MainForm.propertyGridControl.LoadObject(tree, this);
            base.OnActive();
        }

        /// <summary>
        /// 定位到Xml
        /// </summary>
        private void gotoXMLToolStripButton_Click(object sender, EventArgs e)
        {
            // Locates the edited tree's node in the main XML tree view.
            MainForm.xmlTreeViewControl.SearchXmlNode(tree.ObjectTreeNode);
        }
        #endregion

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Delete removes the selected node, and the key is still passed on to the base
            // handling.
            if (keyData == Keys.Delete)
            {
                DeleteTreeNode();
            }
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        private void DeleteTreeNode()
        {
            // Deletion works only on the shared ParentTree. An editor whose control was created by
            // LoadTree ignores Delete, as does one with no node selected.
            if (this.parentTree == null)
            {
                return;
            }
            Node selectedNode = this.parentTree.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            // A child node is removed from its parent's Nodes collection; a top-level node is
            // removed from the tree's own Nodes collection.
            if (selectedNode.Parent != null)
            {
                selectedNode.Parent.Nodes.Remove(selectedNode);
            }
            else
            {
                parentTree.Nodes.Remove(selectedNode);
            }
            // The removal is marked as an unsaved change.
            this.IsModified = true;
        }

        
    }
}
