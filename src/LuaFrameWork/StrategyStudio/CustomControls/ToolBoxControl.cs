/*
 * Builds a toolbox panel around a tree control. Every node carries a colon-separated string tag,
 * and dragging and the node context menu both act on that tag. The constructor fills the tree in a
 * fixed order: the two designer roots, the "常用" function root, Lua and table templates read from
 * XML files under the startup Template folder, and then one root per extension category. Dragging
 * a node reads the tag's first field and the type of the active tab's control to decide what text
 * to send. Selecting a node shows or hides the two menu items, which move function nodes into or
 * out of "常用" and store the flag through the function service.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

using StrategyStudio.MainForms;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// Numeric image ids used throughout the class are positions in imageList as keyed in
    /// InitializeComponent. For example, 5 is "TABLE.ico", 19 is "newLua.ico" and 28 is
    /// "graph2.png".
    /// </summary>
    public class ToolBoxControl : DesignView.CustomControls.BaseControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each node's Tag is a string of colon-separated fields. The first field (XmlRootNode,
        /// XmlSubNode, LuaRootNode, LuaSubNode, LuaCodeNode, LuaCommonNode) decides how the drag
        /// and selection handlers treat the node.
        /// </summary>
        public Crownwood.DotNetMagic.Controls.TreeControl ControlTree;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip TreeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CancelCommonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetCommonToolStripMenuItem;

        public ToolBoxControl()
        {
            InitializeComponent();
            // Right-clicking the panel itself shows no menu. Nodes get TreeContextMenuStrip
            // through ControlTree.ContextMenuNode, which InitializeComponent sets.
            mainContextMenuStrip.Dispose();
            ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
            // Must follow InitializeComponent, because ControlTree is only created there.
            SetTreeControlStyle();

            TreeContextMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();

            // Roots are appended in call order, so "窗口Sub" and "图形Lay" are always Nodes[0] and
            // Nodes[1]. ControlTree_AfterExpand relies on them being the first two XmlRootNode
            // roots. The "常用" root exists before the template loaders run, so template entries
            // typed "常用" find a root of that text.
            initToolBoxControl();
            LoadCommonLuaFunc();
            LoadLuaCodeTemplateList();
            LoadTableCodeTemplateList();
            LoadExtendLuaFunc();
        }

        //窗口、图形定义出来
        public void initToolBoxControl()
        {
            // The root tag "XmlRootNode:Sub:" splits into three fields, and the last one is empty.
            CreateMainTreeNode("窗口Sub", "XmlRootNode:Sub:", 3, null);

            CreateMainTreeNode("图形Lay", "XmlRootNode:Lay:", 4, null);
            for (int i = 0; i < ControlTree.Nodes.Count; i++)
            {
                if (ControlTree.Nodes[i].Text == "窗口Sub")
                {
                    // The drag handler sends this full tag, "XmlSubNode:Sub:Splitter", to a
                    // designer tab.
                    CreateSubTreeNode(ControlTree.Nodes[i], "Splitter", "XmlSubNode:Sub:Splitter", 2, null, null);
                }
                else if (ControlTree.Nodes[i].Text == "图形Lay")
                {
                    CreateSubTreeNode(ControlTree.Nodes[i], "Table", "XmlSubNode:Lay:Table", 5, null, null);
                    CreateSubTreeNode(ControlTree.Nodes[i], "Graph", "XmlSubNode:Lay:Graph", 28, null, null);
                    CreateSubTreeNode(ControlTree.Nodes[i], "Control Panel", "XmlSubNode:Lay:Control Panel", 8, null, null);
                    CreateSubTreeNode(ControlTree.Nodes[i], "Form", "XmlSubNode:Lay:Form", 12, null, null);
                    CreateSubTreeNode(ControlTree.Nodes[i], "TabControl", "XmlSubNode:Lay:TabControl", 6, null, null);
                }
            }
            // Only two roots exist at this point, so index 1 is "图形Lay", and it is left expanded.
            ControlTree.Nodes[1].Collapse();
            ControlTree.Nodes[1].Expand();
            // Node text must stay unedited, because roots and function nodes are located by
            // comparing Text, for example "常用" and the category names.
            ControlTree.AutoEdit = false;
        }
        public void SetTreeControlStyle()
        {
            Color backgroundColor = Color.FromArgb(40, 40, 40);
            Color nodeNoFocusSelectColor = Color.FromArgb(0, 140, 190);
            // The focused and unfocused selection colours are the same, so a selected node looks
            // unchanged when the tree loses focus.
            Color nodeFocusSelectColor = Color.FromArgb(0, 140, 190);
            Color groupNodeForecolor = Color.FromArgb(255, 204, 0);
            Color groupSelectNodeForecolor = Color.FromArgb(255, 240, 0);
            Color groupBackcolor = Color.FromArgb(72, 72, 72);
            Color nodeSelectBorderColor = Color.FromArgb(180, 156, 88);

            ControlTree.BackColor = backgroundColor;
            ControlTree.ForeColor = Color.FromArgb(196, 196, 196);
            ControlTree.SelectedNoFocusBackColor = nodeNoFocusSelectColor;
            ControlTree.SelectedBackColor = nodeFocusSelectColor;

            ControlTree.GroupColoring = Crownwood.DotNetMagic.Controls.GroupColoring.DarkColor;
            ControlTree.GroupForeColor = groupNodeForecolor;
            ControlTree.GroupSelectedForeColor = groupSelectNodeForecolor;
            ControlTree.GroupBackColor = groupBackcolor;

            ControlTree.BoxDrawStyle = DrawStyle.Plus;
            ControlTree.BoxInsideColor = Color.Transparent;
            ControlTree.LineColor = nodeSelectBorderColor;
            ControlTree.BoxSignColor = nodeSelectBorderColor;
            ControlTree.BorderColor = Color.Black;
            ControlTree.BorderStyle = TreeBorderStyle.FixedSingle;

            // The tree is docked Fill, so the 4-pixel padding on the black panel shows as a black
            // frame around it.
            this.BackColor = Color.Black;
            this.Padding = new Padding(4);
        }

        //新的设置树形菜单样式的方法
        public void NewSetTreeControlStyle(VisualStyle style)
        {
            // IDE and Office2003 both map to the Default tree style. A style not listed leaves the
            // tree's current style unchanged.
            switch (style)
            {
                case VisualStyle.IDE:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Default);
                    break;
                case VisualStyle.Plain:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Stylized);
                    break;
                case VisualStyle.Office2003:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Default);
                    break;
                case VisualStyle.IDE2005:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Lines);
                    break;
                case VisualStyle.Office2007:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Lines1);
                    break;
                case VisualStyle.Schema2010:
                    ControlTree.SetTreeControlStyle(TreeControlStyles.Lines2);
                    break;
                default:
                    break;
            }
        }

        private void LoadLuaCodeTemplateList()
        {
            try
            {
                // The file path is resolved against the application's startup folder. A missing
                // file simply leaves the tree without Lua templates, with no message shown.
                string strTemplateFile = Application.StartupPath + "\\Template\\luaTemplates.xml";
                if (!File.Exists(strTemplateFile) || !(strTemplateFile.ToLower().EndsWith(".xml")))
                {
                    return;
                }

                XmlDocument doc = new XmlDocument();
                // With a null resolver, the document loads without fetching external DTDs or
                // entities.
                doc.XmlResolver = null;
                doc.Load(strTemplateFile);
                XmlNode root = doc.DocumentElement;

                // The root element must be named luatemplate (any letter case) and have children.
                // Otherwise nothing is added.
                if (root == null || root.Name.ToLower() != "luatemplate" || root.ChildNodes == null || root.ChildNodes.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    // Only children named luatemplatefiles are passed on. Other siblings are
                    // ignored.
                    if (root.ChildNodes.Item(i).Name.ToLower() != "luatemplatefiles")
                    {
                        continue;
                    }
                    TreeNode fileNode = new TreeNode();
                    // ReadTemplate adds nodes directly to ControlTree.
                    ReadTemplate(root.ChildNodes[i], fileNode);
                }
            }
            catch (Exception ex)
            {
                // Bad XML, an IO error, or a malformed entry in ReadTemplate ends up here. Roots
                // and nodes added before the failure stay in the tree.
                System.Windows.Forms.MessageBox.Show(ex.Message, "DTSLua模板", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Two passes over the template entries. The first pass creates one root per distinct
        /// category label, taken from the first child of each entry. The second pass attaches each
        /// entry under every root whose text equals its Type element, and builds the child tag that
        /// the drag handler later splits.
        /// </summary>
        private void ReadTemplate(XmlNode templateNode, TreeNode treeNode)
        {
            // Only the values are used, as a record of labels that already produced a root. They
            // are recorded per call, so a label present in both template files gets a root from
            // each loader.
            Dictionary<int, string> newTextName = new Dictionary<int, string>();
            string oldNewTextLine = string.Empty;
            string oldNewpartentNode = string.Empty;
            int i = 0;
            int tagImage = 3;
            for (int j = 0; j < templateNode.ChildNodes.Count; j++)
            {
                // An entry with no child elements makes Item(0) null. The resulting exception
                // aborts loading in the caller's catch block.
                oldNewTextLine = templateNode.ChildNodes.Item(j).ChildNodes.Item(0).InnerText;
                if (newTextName.ContainsValue(oldNewTextLine))
                {
                    continue;
                }
                string tag = string.Empty;
                // Example: "片断模块" yields root tag "LuaCodeNode:PartCode:" with image 18, and
                // "Table模版" yields "XmlRootNode:TableTemp:" with image 5.
                switch (oldNewTextLine)
                {
                    case "Lua文件":
                        oldNewpartentNode = "LuaRootNode:";
                        tag = "MyCode";
                        tagImage = 19;
                        break;
                    case "我的代码":
                        oldNewpartentNode = "LuaRootNode:";
                        tag = "MyCode";
                        tagImage = 25;
                        break;
                    case "常用":
                        oldNewpartentNode = "LuaRootNode:";
                        tag = "MyCode";
                        tagImage = 25;
                        break;
                    case "片断模块":
                        oldNewpartentNode = "LuaCodeNode:";
                        tag = "PartCode";
                        tagImage = 18;
                        break;
                    case "Table模版":
                        oldNewpartentNode = "XmlRootNode:";
                        tag = "TableTemp";
                        tagImage = 5;
                        break;
                    case "Graph模版":
                        oldNewpartentNode = "XmlRootNode:";
                        tag = "GraphTemp";
                        tagImage = 28;
                        break;
                    default:
                        // Unknown labels get a "LuaRootNode:Other:" root and keep whatever
                        // tagImage was last set, starting from 3.
                        oldNewpartentNode = "LuaRootNode:";
                        tag = "Other";
                        break;
                }
                // tag is never empty here, so this only skips the three MyCode labels. Those
                // labels create no root, and their entries attach only to a root of that text that
                // already exists.
                if (!string.IsNullOrEmpty(tag) && tag != "MyCode")
                {
                    newTextName.Add(i, oldNewTextLine);
                    i++;
                    CreateMainTreeNode(oldNewTextLine, oldNewpartentNode + tag + ":", tagImage, null);
                }
            }
            // tagImage keeps the value set by the last entry of the first pass; each entry's
            // child prefix is taken from the kind of the root it is attached to.
            for (int j = 0; j < templateNode.ChildNodes.Count; j++)
            {
                string oldtemplateType = string.Empty;
                string oldTemplateName = string.Empty;
                string oldTemplateDescription = string.Empty;
                string oldTemplateFolder = string.Empty;
                string oldTemplateFile = string.Empty;

                // Only these six element names are read. Any missing one stays empty, and other
                // elements are ignored.
                for (int x = 0; x < templateNode.ChildNodes.Item(j).ChildNodes.Count; x++)
                {
                    switch (templateNode.ChildNodes.Item(j).ChildNodes.Item(x).Name)
                    {
                        case "Type":
                            oldtemplateType = templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText;
                            break;
                        case "Name":
                            oldTemplateName = templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText;
                            break;
                        case "Description":
                            oldTemplateDescription = templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText;
                            break;
                        case "Folder":
                            oldTemplateFolder = templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText;
                            break;
                        case "TemplateFile":
                            oldTemplateFile = templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText;
                            break;
                        case "ImagePath":
                            // The lookup uses the file name only. For example, "icons\\graph2.png"
                            // gives 28. An unknown name gives -1, which CreateSubTreeNode's
                            // swallowed index error turns into a node without an image. The value
                            // carries over to later entries that have no ImagePath.
                            tagImage = imageList.Images.IndexOfKey(Path.GetFileName(templateNode.ChildNodes.Item(j).ChildNodes.Item(x).InnerText));
                            break;
                    }
                }

                for (int i2 = 0; i2 < ControlTree.Nodes.Count; i2++)
                {
                    if (ControlTree.Nodes[i2].Text == oldtemplateType)
                    {
                        string oldChlidTag = string.Empty;
                        // Example: root tag "XmlRootNode:TableTemp:" splits into "XmlRootNode",
                        // "TableTemp" and an empty field. That gives oldChlidTag "TableTemp" and
                        // prefix "XmlRootNode:".
                        oldChlidTag = ControlTree.Nodes[i2].Tag.ToString().Split(':')[1];
                        oldNewpartentNode = ControlTree.Nodes[i2].Tag.ToString().Split(':')[0] + ":";
                        string childTag = string.Empty;
                        if (oldNewpartentNode == "LuaRootNode:")
                        {
                            childTag = "LuaSubNode:";
                        }
                        if (oldNewpartentNode == "XmlRootNode:")
                        {
                            childTag = "XmlSubNode:";
                        }
                        if (oldNewpartentNode == "LuaCodeNode:")
                        {
                            oldChlidTag = "LuaCodeNode:";
                        }
                        if (oldChlidTag == "TableTemp")
                        {
                            oldChlidTag = "TableTemp:Table";
                        }
                        if (oldChlidTag == "InEventTemp")
                        {
                            oldChlidTag = "InEventTemp:InEventList";
                        }
                        if (oldChlidTag == "ControlEventTemp")
                        {
                            oldChlidTag = "ControlEvent:ControlEventList";
                        }
                        if (oldChlidTag == "GraphTemp")
                        {
                            oldChlidTag = "GraphTemp:GraphTempList";
                        }
                        // The "常用" root created by LoadCommonLuaFunc carries this same literal, so
                        // entries whose Type matches it get no child here.
                        if (ControlTree.Nodes[i2].Tag != "LuaRootNode:Other:")
                        {
                            // The node shows Description. Folder and TemplateFile are joined with
                            // no separator and later appended to the startup path. They must
                            // therefore form a relative path starting with a separator, and must
                            // contain no ':' because the tag is split on colons.
                            CreateSubTreeNode(ControlTree.Nodes[i2], oldTemplateDescription, childTag + oldChlidTag + ":" + oldTemplateFolder + oldTemplateFile, tagImage, null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like LoadLuaCodeTemplateList, but reads xmlTemplates.xml, expects root
        /// tabletemplate and children tabletemplatefiles. Both loaders feed the same ReadTemplate,
        /// so either file can create Table and Graph template roots.
        /// </summary>
        private void LoadTableCodeTemplateList()
        {
            try
            {
                string strTemplateFile = Application.StartupPath + "\\Template\\xmlTemplates.xml";
                if (!File.Exists(strTemplateFile) || !(strTemplateFile.ToLower().EndsWith(".xml")))
                {
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(strTemplateFile);
                XmlNode root = doc.DocumentElement;

                if (root == null || root.Name.ToLower() != "tabletemplate" || root.ChildNodes == null || root.ChildNodes.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    if (root.ChildNodes.Item(i).Name.ToLower() != "tabletemplatefiles")
                    {
                        continue;
                    }
                    TreeNode fileNode = new TreeNode();
                    ReadTemplate(root.ChildNodes[i], fileNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Table模板", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region 创建模板文件树
        private void LoadNewCreateLua()
        {
        }

        #endregion

        //创建子树节点
        private void CreateSubTreeNode(Node mainNode, string subTreeItemChsName, string subTreeItemTag, int imageId, Image img, string tooltip)
        {
            // Appends a child at the end of mainNode. A tooltip is set only when one is given.
            Node child = new Node(subTreeItemChsName);
            child.Tag = subTreeItemTag;
            if (!string.IsNullOrEmpty(tooltip))
            {
                child.Tooltip = tooltip;
            }

            // An imageId of 0 means "use img". Because of this, list entry 0 ("XMLNode.bmp") can
            // never be chosen by index. Any other index that is out of range is swallowed, and the
            // node has no image.
            if (imageId == 0)
            {
                child.Image = img;
            }
            else
            {
                try
                {
                    child.Image = imageList.Images[imageId];
                }
                catch
                {
                }
            }

            mainNode.Nodes.Add(child);
        }

        //创建主树节点
        private Node CreateMainTreeNode(string mainTreeItemChsName, string mainTreeItemTag, int imageId, Image img)
        {
            // The tooltip repeats the node text, and images follow the same 0-means-img rule as
            // CreateSubTreeNode.
            Node newRootNode = new Node(mainTreeItemChsName);
            newRootNode.Tag = mainTreeItemTag;
            newRootNode.Tooltip = mainTreeItemChsName;
            if (imageId == 0)
            {
                newRootNode.Image = img;
            }
            else
            {
                try
                {
                    newRootNode.Image = imageList.Images[imageId];
                }
                catch
                {
                }
            }

            // The new root goes to the end of the list, so the order of calls fixes each root's
            // index.
            return ControlTree.Nodes.Add(newRootNode);
        }

        //树形菜单内拖拉功能
        private void ControlTree_NodeDrag(TreeControl tc, StartDragEventArgs e)
        {
            // Every tag must have at least two fields, or indexing tagInfo[1] throws.
            string[] tagInfo = ((CancelNodeEventArgs)e).Node.Tag.ToString().Split(':');
            string tagType = tagInfo[1];

            string str = null;
            if (tagInfo.Length > 2)
            {
                str = tagInfo[2];
            }

            // Lua nodes are acted on only when the selected tab holds a LuaEditorControl.
            // Otherwise no drag starts for them.
            if (tagInfo[0] == "LuaSubNode" || tagInfo[0] == "LuaCodeNode" || tagInfo[0] == "LuaCommonNode")
            {
                if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
                {
                    LuaEditorControl _luaEditorControl = (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control;
                    switch (tagType)
                    {
                        // Extension tags from LoadExtendLuaFunc are "…:ExtFunc:<module>:<function
                        // text>:<id>:<description>". Field 3 is what gets dropped.
                        case "ExtFunc":
                            string extFunStr = tagInfo[3];
                            if (extFunStr == null || extFunStr == string.Empty || extFunStr == "")
                            {
                                return;
                            }
                            // Any module other than "LAPI" is registered with the editor as a
                            // require file before the drag starts.
                            if (tagInfo[2] != "LAPI")
                            {
                                string requireFileName = tagInfo[2];
                                _luaEditorControl.AddRequireFile(requireFileName);
                            }
                            DoDragDrop(extFunStr, DragDropEffects.Copy | DragDropEffects.Move);
                            break;
                        case "SysFunc":
                            // For tags from LoadCommonLuaFunc, field 3 is the function text with
                            // "\n" appended, so the dropped text ends in a newline.
                            string funStr = tagInfo[3];
                            if (funStr == null || funStr == string.Empty || funStr == "")
                            {
                                return;
                            }
                            DoDragDrop(funStr, DragDropEffects.Copy | DragDropEffects.Move);
                            break;
                        default:
                            // Template nodes land here. Their third field is a path relative to
                            // the startup folder.
                            if (string.IsNullOrEmpty(str))
                            {
                                break;
                            }
                            // Collapses doubled backslashes to single ones. For example,
                            // "\\\\Template\\\\a.lua" becomes "\\Template\\a.lua".
                            string path = Application.StartupPath + str.ToString().Replace(@"\\", "\\");
                            if (File.Exists(path))
                            {
                                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                                {
                                    // The template file is read with the system default encoding.
                                    using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                                    {
                                        string s = sr.ReadToEnd();

                                        // An empty editor gets a space inserted and then removed
                                        // with DelLineLeft, so its text is empty again before the
                                        // drop.
                                        if (_luaEditorControl.ScintillaControl.Text.Length == 0)
                                        {
                                            _luaEditorControl.ScintillaControl.InsertText(" ");
                                            _luaEditorControl.ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.DelLineLeft);
                                        }
                                        // The editor's handler is called directly with null sender
                                        // and arguments, so it must accept nulls.
                                        _luaEditorControl.scintillaNetControl1_TextChanged(null, null);
                                        DoDragDrop(s, DragDropEffects.Copy | DragDropEffects.Move);
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Designer drags require that the tab's XML editor be the current one. Answering No
            // cancels the drag. Answering Yes makes it current through ReUseXml before the full
            // tag, such as "XmlSubNode:Lay:Table", is sent.
            if (tagInfo[0] == "XmlSubNode" && (MainForm.Instance.tabControl.SelectedTab.Control as DesignView.CustomControls.SMMainFormControl) != null)
            {
                DesignView.CustomControls.SMMainFormControl m = MainForm.Instance.tabControl.SelectedTab.Control as DesignView.CustomControls.SMMainFormControl;

                if (m.xmlEditorControl != MainForm.Instance.CurrentXmlEditorControl)
                {
                    //提醒此界面文件没有激活！
                    if (MessageBox.Show("当前界面对应的XML文件没有激活，只有激活后才能编辑界面。\n是否激活当前XML文件？", "未激活", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        MainForm.Instance.ReUseXml(m.xmlEditorControl);
                    }
                }

                DoDragDrop(((CancelNodeEventArgs)e).Node.Tag.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
            }

            // The full tag is sent only when the file named in its third field exists under the
            // startup folder.
            if (tagInfo[0] == "TableSubNode" && (MainForm.Instance.tabControl.SelectedTab.Control) is DesignView.CustomControls.TableEditorControl)
            {
                string xmlpath = Application.StartupPath + str.ToString().Replace(@"\\", "\\");
                if (File.Exists(xmlpath))
                {
                    DoDragDrop(((CancelNodeEventArgs)e).Node.Tag.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
                }
            }

            // Short-circuiting ensures tagInfo[2] is read only for XmlSubNode tags, which always
            // have at least three fields here.
            if (tagInfo[0] == "XmlSubNode" && tagInfo[2] == "GraphTempList" && (MainForm.Instance.tabControl.SelectedTab.Control) is DesignView.CustomControls.GraphEditorControl)
            {
                DoDragDrop(((CancelNodeEventArgs)e).Node.Tag.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        private void ControlTree_AfterExpand(TreeControl tc, NodeEventArgs e)
        {
            // k counts XmlRootNode roots in tree order. The first two, the designer roots, are
            // always kept expanded. Each later template root stays open only if its text equals
            // the node just expanded. For example, expanding "Graph模版" collapses "Table模版", and
            // expanding any non-XML node collapses every template root after the first two.
            int k = 0;
            for (int i = 0; i < ControlTree.Nodes.Count; i++)
            {
                if (ControlTree.Nodes[i].Tag.ToString().Split(':')[0] == "XmlRootNode")
                {
                    k = k + 1;
                    if (k < 3)
                    {
                        ControlTree.Nodes[i].Expand();
                    }
                    else
                    {
                        if (ControlTree.Nodes[i].Text.ToString() == e.Node.Text.ToString())
                        {
                            ControlTree.Nodes[i].Expand();
                        }
                        else
                        {
                            ControlTree.Nodes[i].Collapse();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载常用函数和扩展库函数
        /// </summary>
        public void LoadCommonLuaFunc()
        {
            Image hash_imgH = Properties.Resources.function; //扩展库的函数
            Image hash_imgS = imageList.Images[25];          //官方的函数

            // The root tag "LuaRootNode:Other:" makes AfterSelect hide both menu items for the
            // root itself. Image 19 is passed directly because imageId is 0.
            Node commonNode = CreateMainTreeNode("常用", "LuaRootNode:Other:", 0, imageList.Images[19]);

            FunTextService.FunctionTrasfor functionService = new FunTextService.FunctionTrasfor();

            // Each array supplies the function text in [0], its name or description in [1], an id
            // in [2] and a kind in [3]. Element [5] goes into the tooltip.
            List<string[]> funcs = functionService.GetSysCommonFuncs();
            foreach (string[] func in funcs)
            {
                string oldPath = func[2];
                // System functions get a SysFunc tag. Every other kind is treated as a module name
                // in an ExtFunc tag. In both cases field 4 is func[2], which
                // CancelCommonToolStripMenuItem_Click parses as the function id.
                if (func[3] == "sysfunc")
                {
                    string funStr = func[0].ToString() + "\n";
                    CreateSubTreeNode(commonNode, func[1].ToString(),
                                          "LuaCommonNode:SysFunc:" + func[3].ToString() + ":" +
                                          funStr + ":" + oldPath, 0, hash_imgS,
                                          func[0].ToString() + "\n" + func[1].ToString() + "\n" + func[5].ToString());
                }
                else
                {
                    CreateSubTreeNode(commonNode, func[1].ToString(),
                                       "LuaCommonNode:ExtFunc:" + func[3].ToString() + ":" +
                                       func[0].ToString() + ":" + oldPath, 0, hash_imgH,
                                       func[0].ToString() + "\n" + func[1].ToString() + "\n" + func[5].ToString());
                }
            }
            commonNode.Collapse();
        }

        /// <summary>
        /// 加载扩展库函数
        /// </summary>
        public void LoadExtendLuaFunc()
        {
            FunTextService.FunctionTrasfor functionService = new FunTextService.FunctionTrasfor();

            // Only the dictionary values are used. Each one becomes a root's text and is passed to
            // GetAllFuncs.
            System.Collections.Generic.Dictionary<string, string> cats = functionService.GetAllCat();

            Image hash_imgH = Properties.Resources.function;

            foreach (KeyValuePair<string, string> item in cats)
            {
                string treeItem = item.Value.ToString();
                string parentNode = "LuaRootNode:";
                string nodeName = treeItem;
                int nodeIndex = 0;
                // Example: category "math" produces a root with tag "LuaRootNode:math:".
                CreateMainTreeNode(treeItem, parentNode + nodeName + ":", 0, hash_imgH);
                List<string[]> funcs = functionService.GetAllFuncs(treeItem);
                // Picks the first root whose text equals the category. That is the root just
                // created, unless an earlier root has the same text, in which case the functions
                // go there.
                for (int i = 0; i < ControlTree.Nodes.Count; i++)
                {
                    if (ControlTree.Nodes[i].Text == treeItem)
                    {
                        nodeIndex = i;
                        break;
                    }
                }
                foreach (string[] func in funcs)
                {
                    // The tag has six fields: "LuaSubNode:ExtFunc:<f3>:<f0>:<f2>:<f1>".
                    // SetCommonToolStripMenuItem_Click needs all six and reads the name from field
                    // 3, the id from field 4 and the description from field 5.
                    CreateSubTreeNode(ControlTree.Nodes[nodeIndex], func[0].ToString() + " " + func[1].ToString(),
                                      "LuaSubNode:ExtFunc:" + func[3].ToString() + ":" +
                                      func[0].ToString() + ":" + func[2].ToString() + ":" + func[1].ToString(), 0, hash_imgH,
                                      func[1].ToString());//tooltip放描述，有可能没有路径内容
                }
                ControlTree.Nodes[nodeIndex].Collapse();
            }
        }

        /// <summary>
        /// 工具箱加载树形显示元素，左键单击任意节点
        /// </summary>
        private void ControlTree_AfterSelect(TreeControl tc, NodeEventArgs e)
        {
            // Tags with fewer than two fields leave the menu items' visibility as it was.
            string path = ((object)e.Node.Tag).ToString();
            string[] temp = path.Split(':');
            if (temp.Length >= 2)
            {
                string type = temp[0];
                string typeTag = temp[1];
                if (typeTag != "")
                {
                    switch (type)
                    {
                        // Common system functions show neither item. Any other common function
                        // shows only the cancel item.
                        case "LuaCommonNode":
                            if (typeTag == "SysFunc")
                            {
                                SetCommonToolStripMenuItem.Visible = false;
                                CancelCommonToolStripMenuItem.Visible = false;
                                break;
                            }
                            SetCommonToolStripMenuItem.Visible = false;
                            CancelCommonToolStripMenuItem.Visible = true;
                            break;
                        // Template children under Lua roots also start with LuaSubNode and show
                        // the set item. The set handler ignores them because their tags have fewer
                        // than six fields.
                        case "LuaSubNode":
                            SetCommonToolStripMenuItem.Visible = true;
                            CancelCommonToolStripMenuItem.Visible = false;
                            break;
                        default:
                            SetCommonToolStripMenuItem.Visible = false;
                            CancelCommonToolStripMenuItem.Visible = false;
                            break;
                    }
                }
                else
                {
                    // Covers children such as "LuaCodeNode::<path>", whose second field is empty.
                    SetCommonToolStripMenuItem.Visible = false;
                    CancelCommonToolStripMenuItem.Visible = false;
                }
            }
        }
        /// <summary>
        /// 取消常用函数
        /// </summary>
        private void CancelCommonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ControlTree.SelectedNode == null || ControlTree.SelectedNode.Tag == null)
            {
                return;
            }
            string path = ((object)ControlTree.SelectedNode.Tag).ToString();
            string[] temp = path.Split(':');

            // Field 4 is the function id written by LoadCommonLuaFunc or
            // SetCommonToolStripMenuItem_Click.
            if (temp.Length >= 5)
            {
                string type = temp[0];
                string id = temp[4];
                int funcID = 0;
                try
                {
                    // A non-numeric id leaves funcID at 0, and that value is still passed to the
                    // service.
                    funcID = int.Parse(id.ToString());
                }
                catch { }

                // The stored flag is updated first, and then the node is removed from the tree.
                if (type == "LuaCommonNode")
                {
                    //从数据库中设置
                    FunTextService.FunctionTrasfor functionService = new FunTextService.FunctionTrasfor();
                    functionService.UpdateFunctionCommon(funcID, false);
                    //从界面中删除
                    ControlTree.SelectedNode.Remove();
                }
            }
        }
        /// <summary>
        /// 定位含有某函数信息的常用的函数节点
        /// </summary>
        /// <param name="funcName"></param>
        private Node LocateNode(Node commonNode, string funcName)
        {
            // Returns the first child whose field 3 equals funcName. Children with fewer than five
            // fields are skipped. SysFunc nodes store their text with a trailing "\n", so a plain
            // name never matches them.
            foreach (Node childNode in commonNode.Nodes)
            {
                string path = ((object)childNode.Tag).ToString();
                string[] temp = path.Split(':');
                if (temp.Length >= 5)
                {
                    string nameFlag = temp[3];
                    if (nameFlag == funcName)
                    {
                        return childNode;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 检查当前常用函数节点中是否已经包含对应的函数
        /// </summary>
        /// <param name="commonNode"></param>
        /// <param name="funcName"></param>
        /// <returns></returns>
        private bool FuncNodeIsExist(Node commonNode, string funcName)
        {
            // Uses the same field-3 test as LocateNode, but only reports whether a match exists.
            foreach (Node childNode in commonNode.Nodes)
            {
                string path = ((object)childNode.Tag).ToString();
                string[] temp = path.Split(':');
                if (temp.Length >= 5)
                {
                    string nameFlag = temp[3];
                    if (nameFlag == funcName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <param name="parameters">参数列表，用|分割</param>
        public void UpdateCommonFuncNode(string parameters)
        {
            // Example: "false|myFunc" removes the node for myFunc.
            // "true|myFunc|desc|LuaCommonNode:ExtFunc:m:myFunc:12:desc" adds a node with that
            // exact tag. The add form needs at least four parts, or the indexing below throws.
            string[] paras = parameters.Split('|');
            if (paras.Length >= 2)
            {
                if (paras[0] == "false")//取消常用
                {
                    string funcName = paras[1];
                    // Acts on every root whose text is "常用".
                    for (int i = 0; i < ControlTree.Nodes.Count; i++)
                    {
                        if (ControlTree.Nodes[i].Text == "常用")
                        {
                            //删除对应的函数节点
                            Node funcNode = LocateNode(ControlTree.Nodes[i], funcName);
                            if (funcNode != null)
                            {
                                funcNode.Remove();
                            }
                        }
                    }
                }
                else//添加常用
                {
                    string funcName = paras[1];
                    string funcDescription = paras[2];
                    string tag = paras[3];
                    Image hash_img = Properties.Resources.function;
                    for (int i = 0; i < ControlTree.Nodes.Count; i++)
                    {
                        if (ControlTree.Nodes[i].Text == "常用")
                        {
                            // The same function name is never added twice under one "常用" root.
                            if (!FuncNodeIsExist(ControlTree.Nodes[i], funcName))
                            {
                                CreateSubTreeNode(ControlTree.Nodes[i], funcName + " " + funcDescription,
                                                  tag, 0, hash_img, funcDescription);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置常用函数
        /// </summary>
        private void SetCommonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ControlTree.SelectedNode == null || ControlTree.SelectedNode.Tag == null)
            {
                return;
            }
            Image hash_img = Properties.Resources.function;
            string path = ControlTree.SelectedNode.Tag.ToString();
            string[] temp = path.Split(':');
            // Only tags with six fields, as built by LoadExtendLuaFunc, carry a description in
            // field 5.
            if (temp.Length >= 6)
            {
                string type = temp[0];
                string id = temp[4];
                string funcName = temp[3];
                string funcDescription = temp[5];
                int funcID = 0;
                try
                {
                    funcID = int.Parse(id.ToString());
                }
                catch { }
                if (type == "LuaSubNode")
                {
                    //创建一个常用函数的子节点，该节点存在的话，就不创建，没有就创建。
                    for (int i = 0; i < ControlTree.Nodes.Count; i++)
                    {
                        if (ControlTree.Nodes[i].Text == "常用")
                        {
                            //检查是否含有这个节点，没有的话才创建
                            if (FuncNodeIsExist(ControlTree.Nodes[i], funcName))
                            {
                                break;
                            }
                            // Example: "LuaSubNode:ExtFunc:m:f:12:d" becomes
                            // "LuaCommonNode:ExtFunc:m:f:12:d". The cancel handler can later read
                            // id 12 from it.
                            path = path.Replace("LuaSubNode", "LuaCommonNode");
                            CreateSubTreeNode(ControlTree.Nodes[i], funcName + " " + funcDescription,
                                              path, 0, hash_img, null);
                            break;
                        }
                    }
                    //设置这个函数为常用函数，存入数据库中
                    FunTextService.FunctionTrasfor functionService = new FunTextService.FunctionTrasfor();
                    // Runs even when the node already existed and none was added.
                    functionService.UpdateFunctionCommon(funcID, true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the image list. ControlTree is a child control
            // and is disposed by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tree is docked to fill the panel, its node menu is attached through
        /// ContextMenuNode, and three tree events are wired. Image list entries are keyed by file
        /// name, and both ReadTemplate's ImagePath lookup and every numeric imageId depend on these
        /// keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBoxControl));
            this.ControlTree = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.TreeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CancelCommonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetCommonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.TreeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlTree
            // 
            this.ControlTree.BackColor = System.Drawing.Color.Black;
            this.ControlTree.ContextMenuNode = this.TreeContextMenuStrip;
            this.ControlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlTree.FocusNode = null;
            this.ControlTree.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ControlTree.ForeColor = System.Drawing.Color.White;
            this.ControlTree.GroupImageBoxWidth = 18;
            this.ControlTree.HotBackColor = System.Drawing.Color.Empty;
            this.ControlTree.HotForeColor = System.Drawing.Color.Empty;
            this.ControlTree.Location = new System.Drawing.Point(0, 0);
            this.ControlTree.Name = "ControlTree";
            this.ControlTree.SelectedNode = null;
            this.ControlTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.ControlTree.Size = new System.Drawing.Size(289, 440);
            this.ControlTree.TabIndex = 1;
            this.ControlTree.Text = "treeControl1";
            this.ControlTree.AfterExpand += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.ControlTree_AfterExpand);
            this.ControlTree.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.ControlTree_NodeDrag);
            this.ControlTree.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.ControlTree_AfterSelect);
            // 
            // TreeContextMenuStrip
            // 
            this.TreeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CancelCommonToolStripMenuItem,
            this.SetCommonToolStripMenuItem});
            this.TreeContextMenuStrip.Name = "TreeContextMenuStrip";
            this.TreeContextMenuStrip.Size = new System.Drawing.Size(153, 70);
            // 
            // CancelCommonToolStripMenuItem
            // 
            this.CancelCommonToolStripMenuItem.Name = "CancelCommonToolStripMenuItem";
            this.CancelCommonToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CancelCommonToolStripMenuItem.Text = "取消常用";
            this.CancelCommonToolStripMenuItem.Click += new System.EventHandler(this.CancelCommonToolStripMenuItem_Click);
            // 
            // SetCommonToolStripMenuItem
            // 
            this.SetCommonToolStripMenuItem.Name = "SetCommonToolStripMenuItem";
            this.SetCommonToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.SetCommonToolStripMenuItem.Text = "设置为常用";
            this.SetCommonToolStripMenuItem.Click += new System.EventHandler(this.SetCommonToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "XMLNode.bmp");
            this.imageList.Images.SetKeyName(1, "WorkSpace");
            this.imageList.Images.SetKeyName(2, "spliter.ico");
            this.imageList.Images.SetKeyName(3, "ssub.ico");
            this.imageList.Images.SetKeyName(4, "image.ico");
            this.imageList.Images.SetKeyName(5, "TABLE.ico");
            this.imageList.Images.SetKeyName(6, "TabControl.ico");
            this.imageList.Images.SetKeyName(7, "tree.ico");
            this.imageList.Images.SetKeyName(8, "panel.ico");
            this.imageList.Images.SetKeyName(9, "Report.bmp");
            this.imageList.Images.SetKeyName(10, "InEventDialog");
            this.imageList.Images.SetKeyName(11, "ControlEvent.bmp");
            this.imageList.Images.SetKeyName(12, "Form.bmp");
            this.imageList.Images.SetKeyName(13, "EventList.bmp");
            this.imageList.Images.SetKeyName(14, "WorkspaceOpen.bmp");
            this.imageList.Images.SetKeyName(15, "CommonData.ico");
            this.imageList.Images.SetKeyName(16, "DynamicData.ico");
            this.imageList.Images.SetKeyName(17, "Fragment.ico");
            this.imageList.Images.SetKeyName(18, "InputEvent.ico");
            this.imageList.Images.SetKeyName(19, "newLua.ico");
            this.imageList.Images.SetKeyName(20, "OnEventExecution.ico");
            this.imageList.Images.SetKeyName(21, "OutputEvent.ico");
            this.imageList.Images.SetKeyName(22, "OnEventPrice.ico");
            this.imageList.Images.SetKeyName(23, "Read_HDS.ico");
            this.imageList.Images.SetKeyName(24, "StrategyParameter.ico");
            this.imageList.Images.SetKeyName(25, "TemplateLua.ico");
            this.imageList.Images.SetKeyName(26, "Timer.ico");
            this.imageList.Images.SetKeyName(27, "event.ico");
            this.imageList.Images.SetKeyName(28, "graph2.png");
            // 
            // ToolBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ControlTree);
            this.Name = "ToolBoxControl";
            this.Size = new System.Drawing.Size(289, 440);
            this.TabText = "工具箱";
            this.TreeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
