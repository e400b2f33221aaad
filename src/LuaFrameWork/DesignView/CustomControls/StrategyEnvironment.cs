/*
 * Builds and styles a navigation tree of strategy and function entries from XML configuration
 * files, and attaches a StrategyNode to each tree node's Tag as its metadata. The constructor
 * styles the tree, fills it through InitTreeNode and subscribes to static NavigationControl
 * events, so a reload event rebuilds the strategy branch. InitTreeNode reads a navigator file
 * whose sections become top-level nodes. The InvestmentDatabase section is filled by InitStrategy,
 * which hands each Strategys element to the recursive AddStrategyNode; other sections go through
 * InitNode and AppendNode. References to .gds files expand through GetStrategyListView into one
 * node per strategy, with its XML and Lua file children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using Crownwood.DotNetMagic.Controls;
using LuaInterface;
using DesignView.CustomControls;
using System.ComponentModel;
using StrategyStudio.MainForms;
using StrategyStudio.Common;
using StrategyStudio.BLL;

namespace DesignView.CustomControls
{
    public partial class StrategyEnvironment : UserControl
    {
        private const int SM_ACTIVE = 172;

        private string beforeEditName;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip navigationContextMenu;
        private System.Windows.Forms.ToolStripMenuItem createStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createLuaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkSyntaxMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reUseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LocalEnvironmentRunMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openExistStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LocalDebugMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createCategoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addUserLuaFile;
        private System.Windows.Forms.ToolStripMenuItem svnMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SVNShowLogMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeToLocalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeToSystemStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeToSystemFunctionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem submitSystemStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeToLocalFunMenuItem;
        private System.Windows.Forms.ToolStripMenuItem submitStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LocalRunMenuItem;
        public System.Windows.Forms.ToolStripMenuItem publishMenuItem;
        public System.Windows.Forms.ToolStripMenuItem shareMenuItem;
        private Crownwood.DotNetMagic.Controls.TreeControl NavigationTree;

        public string currentNodeType { get;private set; }
        public bool isSystemStrategy { get; private set; }
        private Dictionary<string, List<string>> noPermissionTypeDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Handed, together with the InvestmentDatabase node, to UpdateStrategyPermission each time
        /// UpdateStrategyNodes rebuilds that branch.
        /// </summary>
        private List<string> hideNodePath = new List<string>();
        private Dictionary<string, List<string>> hideNodeMenuDic = new Dictionary<string, List<string>>();

        private List<string> fileNodeHide = new List<string>();
        public StrategyEnvironment()
        {
            // InitializeComponent runs first because the following lines use navigationContextMenu
            // and NavigationTree, which nothing else in this class assigns.
            InitializeComponent();
            // Layout is suspended while the tree is styled and filled, so adding many nodes does
            // not trigger a layout pass for each one; the ResumeLayout call below must stay paired
            // with it.
            this.SuspendLayout();
            navigationContextMenu.Renderer = new StrategyStudio.MainForms.MenuRender();
            ResetTreeControlStryle();
            InitTreeNode();
            this.ResumeLayout();

            // Both events are reached through the type name, so they are static: every constructed
            // instance adds its own handlers, and the event keeps a reference to each instance
            // that subscribed.
            NavigationControl.RunStrategy += new NavigationControl.RunStrategyEventHandle(NavigationControl_RunStrategy);
            NavigationControl.ReloadStrategy += new NavigationControl.ReloadStrategyEventHandel(NavigationControl_ReloadStrategy);
        }

        /// <summary>
        /// Rebuilds only the InvestmentDatabase branch; the sender and event arguments are ignored.
        /// </summary>
        void NavigationControl_ReloadStrategy(object sender, EventArgs e)
        {
            UpdateStrategyNodes();
        }

        private void InitTreeNode()
        {
            // Clearing first makes the method rebuild the whole tree from scratch rather than
            // append to an earlier load.
            this.NavigationTree.Nodes.Clear();
            try
            {
                string appFolder = Application.StartupPath + Util.Strings.NavigatorPath;
                StrategyManager st = new StrategyManager();
                string path = appFolder + "StrategyEnvironment.xml";
                // A missing navigator file is created by StrategyManager.CreateNavigations before
                // it is read, so a first run still gets the default sections.
                if (!File.Exists(path))
                {
                    st.CreateNavigations(path);
                }

                // Only the first Navigator element is used; if none exists the lookup fails, and
                // the outer catch reports the error with an empty tree.
                XmlNodeList xnList = st.GetXmlNodes(path, "Navigator")[0].ChildNodes;
                foreach (XmlNode node1 in xnList)
                {
                    // Each section has its own try, so a failing section shows an error and the
                    // loop goes on to the next one; a top node already added below stays in the
                    // tree even if filling it fails.
                    try
                    {
                        // The Title attribute is required; a section without it throws before any
                        // node is added and is reported by the catch below.
                        var parentNode = new Node(node1.Attributes["Title"].Value);
                        // The element name becomes the node Key, which is how UpdateStrategyNodes
                        // later finds the InvestmentDatabase node.
                        parentNode.Key = node1.Name;
                        NavigationTree.Nodes.Add(parentNode);
                        switch (node1.Name)
                        {
                            case "InvestmentDatabase":
                                {
                                    // Only the XmlFileName child with type LocalStrategy is loaded
                                    // here, with no relative path; system strategies are added
                                    // only when UpdateStrategyNodes runs.
                                    var localStraNode = node1.SelectSingleNode("XmlFileName[@type='LocalStrategy']");
                                    if (localStraNode != null)
                                    {
                                        InitStrategy(appFolder + localStraNode.InnerText, null, localStraNode.Attributes["type"].Value, parentNode);
                                    }

                                    parentNode.Expand();
                                    break;
                                }
                            default:
                                {
                                    // The first child's text names the section's data file, and
                                    // the element to read is that file name without extension plus
                                    // "s": for "Foo.xml", InitNode reads the children of "Foos".
                                    var fileName = node1.FirstChild.InnerText;
                                    InitNode(appFolder + fileName, Path.GetFileNameWithoutExtension(fileName) + "s", parentNode);
                                    parentNode.Expand();
                                    break;
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("加载导航菜单失败，具体信息如下：\n", ex);
                        MessageBox.Show("加载导航菜单失败，具体信息如下：\n" + ex.Message, @"系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }

            }
            catch (Exception ex1)
            {
                log.Error("加载导航菜单失败，具体信息如下：\n", ex1);
                MessageBox.Show("加载导航菜单失败，具体信息如下：\n" + ex1.Message, @"系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // Permission filtering runs only for the BRIVIFEN login type. It runs after the whole
            // tree is built, because it works on the finished nodes.
            if (StrategyStudio.Common.GlobalVariables.LogInType == LogType.BRIVIFEN)
            {
                UpdateStrategyPermission();
            }
        }

        //刷新节点，用于重新加载交易方案（某个方案新增时）
        public void UpdateStrategyNodes()
        {
            // Depends on InitTreeNode having added a top node keyed InvestmentDatabase; all of its
            // children are dropped and rebuilt from the configured files.
            Node parentNode = NavigationTree.GetNodeFromKey("InvestmentDatabase");
            parentNode.Nodes.Clear();
            // InitTreeNode takes the local strategy file from the navigator XML, but here all
            // paths come from Util.Strings settings.
            string localXmlPath = Application.StartupPath + Util.Strings.StrategyConfigPath;
            string systemXmlPath = Application.StartupPath + Util.Strings.SysStrategyConfigPath;
            string systemAppendStrategyPath = Application.StartupPath + Util.Strings.sysssPath;
            // Local strategies are added before system ones, so they appear first under the
            // branch; only the system call passes a relative path, which InitStrategy hands on to
            // prefix its .gds entries.
            InitStrategy(localXmlPath, null, "LocalStrategy", parentNode);
            InitStrategy(systemXmlPath, systemAppendStrategyPath, "SystemStrategy", parentNode);

            // Permission filtering is reapplied on every rebuild, without the login-type check
            // used in InitTreeNode, and with hideNodePath as the list of paths.
            UpdateStrategyPermission(parentNode, hideNodePath);
        }

        /// <summary>
        /// Loads one investment XML file, creating it first if it is missing, and adds a branch
        /// under parentNode for every InvestmentDatabase/Strategys element; strategyType
        /// ("LocalStrategy" or "SystemStrategy" from the callers) decides the restructuring done
        /// here and the filtering applied in AddStrategyNode.
        /// </summary>
        private void InitStrategy(string filePath, string relativePath,string strategyType, Node parentNode)
        {
            try
            {
                StrategyManager strategyManager = new StrategyManager();
                if (!File.Exists(filePath))
                {
                    strategyManager.CreateInvestmentStrategy(filePath);
                }

                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                xdoc.Load(filePath);

                XmlNodeList xnList = xdoc.SelectNodes("InvestmentDatabase/Strategys");
                // Collects XML elements whose referenced files are missing; AddStrategyNode adds
                // those elements here instead of creating tree nodes for them.
                List<System.Xml.XmlNode> invalidNode = new List<XmlNode>();
                // Only local files get their UserModel elements rebuilt before the tree is built.
                if (strategyType == "LocalStrategy")
                {
                    foreach (XmlNode node in xnList)
                    {
                        #region 重建strategy节点下的usermodel节点
                        // All Strategy/UserModel elements are detached from their parents first;
                        // the loop below reads the same list after the removals and relies on it
                        // still holding the detached elements.
                        XmlNodeList oldUserModelNodeList = node.SelectNodes("Strategy/UserModel");
                        for (int i = 0; i < oldUserModelNodeList.Count; i++)
                        {
                            XmlNode oldUserModelNode = oldUserModelNodeList.Item(i);
                            oldUserModelNode.ParentNode.RemoveChild(oldUserModelNode);
                        }
                        // Every rebuilt UserModel is appended to the first Strategy element under
                        // this Strategys element, whichever Strategy it came from.
                        XmlNode strategyXmlNode = node.SelectSingleNode("Strategy");
                        for (int i = 0; i < oldUserModelNodeList.Count; i++)
                        {
                            XmlNode oldUserModelNode = oldUserModelNodeList.Item(i);
                            XmlNodeList categoryList = oldUserModelNode.SelectNodes("UserModelCategory");
                            XmlNodeList userLuaFileList = oldUserModelNode.SelectNodes("UserModelLuaFile");
                            // Each UserModel must have Image and name attributes; a missing one
                            // throws, the catch at the end of the method logs it, and the tree
                            // keeps what was added so far.
                            string image = oldUserModelNode.Attributes["Image"].Value;
                            string name = oldUserModelNode.Attributes["name"].Value;
                            // The new element keeps only name and Image and only the
                            // UserModelCategory and UserModelLuaFile children, which AppendChild
                            // moves out of the detached original; other attributes and child kinds
                            // are left behind. The document is not saved here, so this only shapes
                            // what the tree shows.
                            XmlElement tempUserModel = xdoc.CreateElement("UserModel");
                            tempUserModel.SetAttribute("name", name);
                            tempUserModel.SetAttribute("Image", image);
                            for (int j = 0; j < categoryList.Count; j++)
                            {
                                XmlNode fileNode = categoryList.Item(j);
                                tempUserModel.AppendChild(fileNode);
                            }
                            for (int j = 0; j < userLuaFileList.Count; j++)
                            {
                                XmlNode fileNode = userLuaFileList.Item(j);
                                tempUserModel.AppendChild(fileNode);
                            }
                            strategyXmlNode.AppendChild(tempUserModel);
                        }
                        #endregion
                        // The rebuilt elements are in place before AddStrategyNode walks the
                        // Strategys element, so the tree reflects the new layout.
                        AddStrategyNode(relativePath,node, parentNode, strategyType,null, ref invalidNode);
                    }
                }
                else
                {
                    foreach (XmlNode node in xnList)
                    {
                        AddStrategyNode(relativePath, node, parentNode, strategyType, null, ref invalidNode);
                    }
                }
                // Every direct child of parentNode is expanded, including branches added by
                // earlier calls for other files.
                foreach (Node node in parentNode.Nodes)
                {
                    node.Expand();
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged here, with no message box; nodes added before the failure
                // stay in the tree.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Builds a slash-joined path of element names from the document's root element down to
        /// node; the loop stops before the XmlDocument itself, whose ParentNode is null. For a
        /// Strategy under InvestmentDatabase/Strategys the result is
        /// "InvestmentDatabase/Strategys/Strategy". Positions are not included, so sibling elements
        /// with the same name share one path, and a null node gives an empty string.
        /// </summary>
        private string GetXmlNodeFullPath(XmlNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }
            string path = node.Name;
            XmlNode tempNode = node.ParentNode;
            while (tempNode != null && tempNode.ParentNode != null)
            {
                path = tempNode.Name + "/" + path;
                tempNode = tempNode.ParentNode;
            }
            return path;
        }

        /// <summary>
        /// Adds tree nodes for the children of parentXML under parentNode, and for their children
        /// under each new node; grandchildren that have attributes recurse with their new tree node
        /// as parent, so the whole element tree is walked. Elements without attributes are file
        /// references: .gds entries expand through GetStrategyListView, and others become leaf
        /// nodes for files under userLuaFilePath. The category parameter is the name inherited from
        /// the enclosing element.
        /// </summary>
        private void AddStrategyNode(string relativePath, XmlNode parentXML, Node parentNode, string strategyType,string category, ref List<XmlNode> invalidNode)
        {
            // The base folder for leaf files depends on the element being walked: a UserModel
            // element switches to UserModelLuaPath, and system strategies always use
            // SystemModeLuaPath, overriding both.
            string userLuaFilePath = Application.StartupPath + Util.Strings.UserModelRelativePath;
            if (parentXML != null && parentXML.Name.ToString().ToLower() == "usermodel")
            {
                userLuaFilePath = Application.StartupPath + Util.Strings.UserModelLuaPath;
            }
            if (strategyType.ToLower() == "systemstrategy")
            {
                userLuaFilePath = Application.StartupPath + Util.Strings.SystemModeLuaPath;
            }
            foreach (XmlNode childXML in parentXML.ChildNodes)
            {
                // gdtsfile elements never produce nodes, here or in the inner loop.
                if(childXML.Name.ToLower() == "gdtsfile")
                {
                    continue;
                }
                // Local entries are hidden by visible="0"; system entries are instead hidden by
                // type="hidestrategy" unless GlobalVariables.CanOperatorSystemStrategy is set.
                if (strategyType.ToLower() != "systemstrategy")
                {
                    if (childXML.Attributes["visible"] != null && childXML.Attributes["visible"].Value.Trim() == "0")
                    {
                        continue;
                    }
                }
                else
                {
                    // The empty catch keeps elements that have no type attribute: reading its
                    // Value throws, and the element falls through as visible.
                    try
                    {
                        if ((StrategyStudio.Common.GlobalVariables.CanOperatorSystemStrategy==false)
                            && (childXML.Attributes["type"].Value.ToLower()=="hidestrategy")
                            )
                        {
                            continue;
                        }
                    }
                    catch { }        
                }

                // An element with no attributes is a file reference rather than a branch, and this
                // block handles it entirely.
                if (childXML.Attributes == null || childXML.Attributes.Count == 0)
                {
                    if (Path.GetExtension(childXML.InnerText) == ".gds")
                    {
                        string gdsPath = childXML.InnerText;
                        // Only the system-strategy call passes a relativePath; it is put in front
                        // of the .gds text before the existence check.
                        if (!string.IsNullOrEmpty(relativePath))
                        {
                            gdsPath = relativePath + gdsPath;
                        }
                        if (!File.Exists(gdsPath))
                        {
                            invalidNode.Add(childXML);
                        }
                        else
                        {
                            // The strategies in the .gds file are added directly under parentNode,
                            // with no node for the file itself.
                            GetStrategyListView(gdsPath, parentNode, strategyType, category);
                        }
                    }
                    else
                    {
                        Node fileNode = new Node();
                        StrategyNode fileSnode = new StrategyNode();
                        fileSnode.StrategyType = strategyType;
                        fileSnode.NodeType = childXML.Name;
                        fileSnode.FullXmlNodePath = GetXmlNodeFullPath(childXML);
                        string filePath = childXML.InnerText;
                        // Text of the form "Label$file" carries a display label before the first
                        // '$' and the file after it, and only the second part is used;
                        // "A$sub\f.lua" gives FullPath userLuaFilePath + "sub\f.lua", while text
                        // with no '$' is appended whole.
                        string[] filePathParts = filePath.Split(new char[] { '$' });
                        if (filePathParts.Length > 1)
                        {
                            filePath = userLuaFilePath + filePathParts[1];
                        }
                        else
                        {
                            filePath = userLuaFilePath + filePathParts[0];
                        }
                        fileSnode.FullPath = filePath;
                        fileNode.Text = Path.GetFileName(filePath);
                        // Only '$' entries get a label, an image from the parent element's Image
                        // attribute and an existence check; that check uses just the file name, so
                        // for "A$sub\f.lua" it tests userLuaFilePath + "f.lua". Entries without
                        // '$' are added without checking the file.
                        if (childXML.InnerText.Contains("$"))
                        {
                            fileSnode.ChineseName = childXML.InnerText.Split(new char[] { '$' })[0];
                            fileSnode.Image = childXML.ParentNode.Attributes["Image"].Value;
                            if (!File.Exists(userLuaFilePath + Path.GetFileName(childXML.InnerText.Split(new char[] { '$' })[1])))
                            {
                                invalidNode.Add(childXML);
                                continue;
                            }
                        }
                        // The parent element must carry a name attribute, which becomes the node's
                        // category.
                        fileSnode.Category = childXML.ParentNode.Attributes["name"].Value;
                        if (!string.IsNullOrEmpty(fileSnode.Image))
                        {
                            string imagePath = Application.StartupPath + Util.Strings.ImagePath + fileSnode.Image;
                            if (File.Exists(imagePath))
                            {
                                // Images are loaded from the application image folder only when
                                // the file exists, so a missing image leaves the node without one.
                                fileNode.Image = Image.FromFile(Application.StartupPath + Util.Strings.ImagePath + fileSnode.Image);
                            }
                        }
                        if (!string.IsNullOrEmpty(fileSnode.ChineseName))
                        {
                            // The label before '$' is shown as the tooltip, while the node text
                            // stays the file name.
                            fileNode.Tooltip = fileSnode.ChineseName;
                        }
                        fileNode.Tag = fileSnode;
                        parentNode.Nodes.Add(fileNode);
                    }
                    continue;
                }
               
                // Elements with attributes must carry a lowercase "name" attribute for the node
                // text; a missing one throws and ends the whole file's load in InitStrategy's
                // catch.
                Node node = new Node(childXML.Attributes["name"].Value);
                StrategyNode snode = new StrategyNode();
                // Category starts as the inherited value and is replaced only for category
                // elements and the two model-category kinds below.
                snode.NodeType = childXML.Name;

                snode.StrategyType = strategyType;
                snode.Category = category;
                snode.FullXmlNodePath = GetXmlNodeFullPath(childXML);
                switch (childXML.Name.ToLower())
                {
                    case "category":
                    case "usermodel":
                    case "strategy":
                        {
                            // These three element kinds must have an Image attribute; an empty
                            // value falls back to a default picture chosen by element name.
                            snode.Image = childXML.Attributes["Image"].Value;

                            string type = string.Empty;

                            if (childXML.Attributes["type"] != null)
                            {
                                type = childXML.Attributes["type"].Value;
                            }

                            // NodeSubType is set only when a non-empty type attribute exists, so
                            // otherwise it keeps whatever value a new StrategyNode starts with.
                            if (type != string.Empty)
                            {
                                snode.NodeSubType = type;
                            }

                            if (childXML.Attributes["weburl"] != null)
                            {
                                snode.URL = childXML.Attributes["weburl"].Value;
                            }

                            if (childXML.Name.ToLower() == "category")
                            {
                                snode.Category = childXML.Attributes["name"].Value;
                            }

                            if (string.IsNullOrEmpty(snode.Image))
                            {
                                if (childXML.Name.ToLower() == "category")
                                {
                                    snode.Image = "SelfStrategy.png";
                                }
                                if (childXML.Name.ToLower() == "usermodel")
                                {
                                    snode.Image = "UserFunction.png";
                                }
                                if (childXML.Name.ToLower() == "strategy")
                                {
                                    snode.Image = "SelfStrategy.png";
                                }
                            }
                        }
                        break;
                    case "systemmodelcategory":
                        {
                            snode.Category = childXML.Attributes["name"].Value;
                        }
                        break;
                    case "usermodelcategory":
                        {
                            snode.Category = childXML.Attributes["name"].Value;
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
                node.Tag = snode;
                if (!string.IsNullOrEmpty(snode.Image))
                {
                    string imagePath = Application.StartupPath + Util.Strings.ImagePath + snode.Image;
                    if (File.Exists(imagePath))
                    {
                        node.Image = Image.FromFile(Application.StartupPath + Util.Strings.ImagePath + snode.Image);
                    }
                }
                // The node is added before its children are processed, so the children below
                // attach to a node already in the tree.
                parentNode.Nodes.Add(node);

                // Grandchildren are handled here rather than by a plain recursive call, with the
                // same gdtsfile and visibility filters as the outer loop.
                foreach (XmlNode con in childXML.ChildNodes)
                {

                    if(con.Name.ToLower() == "gdtsfile")
                    {
                        continue;
                    }

                    if (strategyType.ToLower() != "systemstrategy")
                    {
                        if (con.Attributes["visible"] != null && con.Attributes["visible"].Value.Trim() == "0")
                        {
                            continue;
                        }
                    }else
                    {
                        try
                        {
                            if ((StrategyStudio.Common.GlobalVariables.CanOperatorSystemStrategy==false) 
                                && (con.Attributes["type"].Value.ToLower()=="hidestrategy")
                                )
                            {
                                continue;
                            }
                        }catch { }
        
                    }  

                    StrategyNode childSnode = new StrategyNode();
                    childSnode.NodeType = con.Name;
                    // A grandchild inherits its parent element's category unless it is itself a
                    // category element.
                    childSnode.Category = snode.Category;
                    childSnode.FullXmlNodePath = GetXmlNodeFullPath(con);
                    switch (con.Name.ToLower())
                    {
                        case "category":
                        case "usermodel":
                        case "strategy":
                        // systemmodel is listed here but not in the outer switch, and it gets no
                        // default image when its Image is empty.
                        case "systemmodel":
                            {
                                childSnode.Image = con.Attributes["Image"].Value;

                                string type = string.Empty;

                                // The type is taken from the parent element first and then
                                // overridden by the grandchild's own, so a child without a type
                                // inherits it: a strategy with type="X" passes "X" to a child
                                // category that has none.
                                if (childXML.Attributes["type"] != null)
                                {
                                    type = childXML.Attributes["type"].Value;
                                }

                                if (con.Attributes["type"] != null)
                                {
                                    type = con.Attributes["type"].Value;
                                }

                                if (type != string.Empty)
                                {
                                    childSnode.NodeSubType = type;
                                }

                               

                                if (con.Attributes["weburl"] != null)
                                {
                                    childSnode.URL = con.Attributes["weburl"].Value;
                                }
                                if (con.Name.ToLower() == "category")
                                {
                                    childSnode.Category = con.Attributes["name"].Value;
                                }

                                if (string.IsNullOrEmpty(childSnode.Image))
                                {
                                    if (con.Name.ToLower() == "category")
                                    {
                                        childSnode.Image = "SelfStrategy.png";
                                    }
                                    if (con.Name.ToLower() == "usermodel")
                                    {
                                        childSnode.Image = "UserFunction.png";
                                    }
                                    if (con.Name.ToLower() == "strategy")
                                    {
                                        childSnode.Image = "SelfStrategy.png";
                                    }
                                
                                }

                            }
                            break;
                    }
                    childSnode.StrategyType = strategyType;
                    // Grandchildren with attributes become branch nodes and recurse, so their own
                    // children are added under childNode with childSnode.Category as the inherited
                    // category.
                    if (con.Attributes != null && con.Attributes.Count > 0)
                    {
                        Node childNode = new Node(con.Attributes["name"].Value);
                        if (!string.IsNullOrEmpty(childSnode.Image))
                        {
                            string imagePath = Application.StartupPath + Util.Strings.ImagePath + childSnode.Image;
                            if (File.Exists(imagePath))
                            {
                                childNode.Image = Image.FromFile(Application.StartupPath + Util.Strings.ImagePath + childSnode.Image);
                            }
                        }
                        childNode.Tag = childSnode;

                        node.Nodes.Add(childNode);
                        AddStrategyNode(relativePath, con, childNode, strategyType, childSnode.Category, ref invalidNode);
                    }
                    else if (Path.GetExtension(con.InnerText) == ".gds")
                    {
                        string fullPath = con.InnerText;
                        if (!string.IsNullOrEmpty(relativePath))
                        {
                            fullPath = relativePath + fullPath;
                        }
                        childSnode.FullPath = fullPath;
                        if (!File.Exists(childSnode.FullPath))
                        {
                            invalidNode.Add(con);
                            continue;
                        }
                        GetStrategyListView(fullPath, node, strategyType, childSnode.Category);
                    }
                    else
                    {
                        // Plain file grandchildren are checked twice: the full path must exist,
                        // and for '$' entries the file name alone must also exist under
                        // userLuaFilePath; failing either check records the element and skips it.
                        Node childNode = new Node();
                        string fullPath = con.InnerText;
                        string[] aryPath = fullPath.Split(new char[] { '$' });
                        if (aryPath.Length > 1)
                        {
                            fullPath = userLuaFilePath + aryPath[1];
                        }
                        else
                        {
                            fullPath = userLuaFilePath + aryPath[0];
                        }
                        childSnode.FullPath = fullPath;
                        if (!File.Exists(childSnode.FullPath))
                        {
                            invalidNode.Add(con);
                            continue;
                        }

                        childNode.Text = Path.GetFileName(fullPath);

                        if (!string.IsNullOrEmpty(childSnode.Image))
                        {
                            string imagePath = Application.StartupPath + Util.Strings.ImagePath + childSnode.Image;
                            if (File.Exists(imagePath))
                            {
                                childNode.Image = Image.FromFile(Application.StartupPath + Util.Strings.ImagePath + childSnode.Image);
                            }
                        }
                        if (con.InnerText.Contains("$"))
                        {

                            childSnode.ChineseName = con.InnerText.Split(new char[] { '$' })[0];
                            childSnode.StrategyType = strategyType;

                            if (!File.Exists(userLuaFilePath + Path.GetFileName(con.InnerText.Split(new char[] { '$' })[1])))
                            {
                                invalidNode.Add(con);
                                continue;
                            }
                        }
                        // The grandchild's category is reset to the name attribute of its parent
                        // element, which replaces the inherited value.
                        childSnode.Category = con.ParentNode.Attributes["name"].Value;
                        if (!string.IsNullOrEmpty(childSnode.ChineseName))
                        {
                            childNode.Tooltip = childSnode.ChineseName;
                        }

                        childNode.Tag = childSnode;
                        node.Nodes.Add(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Reads every Strategy element anywhere in a .gds file and adds one node per strategy
        /// under parentNode, keyed by its GUID and tagged with a StrategyNode, with child nodes for
        /// its XML file and each Lua file. File names are resolved against the .gds file's folder.
        /// The same parentNode is returned, and a missing file returns it unchanged.
        /// </summary>
        private Node GetStrategyListView(string configFilePath, Node parentNode, string strategyType, string category)
        {
            if (!File.Exists(configFilePath))
            {
                return parentNode;
            }
            try
            {
                StrategyManager strategy = new StrategyManager();
                XmlNodeList elementList = strategy.GetXmlNodes(configFilePath, "//Strategy");
                for (int i = 0; i < elementList.Count; i++)
                {
                    string extPath;
                    // extPath is the .gds file's folder plus a backslash: for "dir\s.gds" it is
                    // "dir\", and every listed file name is appended to it.
                    extPath =  Path.GetDirectoryName(configFilePath) + "\\";

                    // Tracks whether platform info came from the platform config file; if it did
                    // not, it is derived from the Lua file below.
                    bool blHasInit = false;

                    // parentNode1 is added after the try, so a strategy whose fields fail to read
                    // still appears, with whatever text, key, Tag and children were set before the
                    // failure.
                    Node parentNode1 = new Node();
                    try
                    {
                        // The Name, GUID, StrategyKind, CurrentVersion, XMLFile, LuaFile, Author,
                        // Description and VersionHistory children are all required; a missing one
                        // throws into the empty catch below.
                        parentNode1.Text = elementList[i].SelectSingleNode("Name").InnerText;
                        parentNode1.Key = elementList[i].SelectSingleNode("GUID").InnerText;

                        StrategyNode st = new StrategyNode();
                        st.Category = category;
                        st.StrategyType = strategyType;
                        st.NodeType = "Strategys";
                        st.FullPath = configFilePath;
                        st.StrategyPath = st.FullPath;
                        st.Name = parentNode1.Text;
                        st.StrategyName = st.Name;
                        st.StrategyGuid = elementList[i].SelectSingleNode("GUID").InnerText;
                        st.StrategyKind = elementList[i].SelectSingleNode("StrategyKind").InnerText;
                        st.Version = elementList[i].SelectSingleNode("CurrentVersion").InnerText;
                        st.XmlFileName = extPath + elementList[i].SelectSingleNode("XMLFile").InnerText;
                        st.LuaFileName = extPath + elementList[i].SelectSingleNode("LuaFile").InnerText;
                        st.Author = elementList[i].SelectSingleNode("Author").InnerText;
                        st.Description = elementList[i].SelectSingleNode("Description").InnerText;
                        PlatformInfo platformInfo = new PlatformInfo();
                        // When a platformConfig file exists in the strategy folder, platform info
                        // is read from it and looked up by GUID.
                        if(File.Exists(extPath + Util.Strings.platformConfig))
                        {
                            platformInfo = CommonFunction.GetStrategyPlatformInfo(extPath + Util.Strings.platformConfig,st.StrategyGuid);
                            blHasInit = true;
                        }

                        if(!blHasInit)
                        {
                            // Without a config file, blOverdue is set from
                            // CommonFunction.IsAESEncryption on the Lua file and GUID, and a true
                            // result marks the strategy as PlatformType.BlackBox.
                            platformInfo.blOverdue = CommonFunction.IsAESEncryption(st.LuaFileName, st.StrategyGuid);

                            if(platformInfo.blOverdue)
                            {
                                platformInfo.platformType = PlatformType.BlackBox;
                            }
                        }
                        st.PlatformInfo = platformInfo;

                        XmlNode historyVersions = elementList[i].SelectSingleNode("VersionHistory");
                        // Each history entry has its own try, so a malformed entry, such as a
                        // CreateTime that DateTime.Parse cannot read in the current culture, is
                        // skipped; HistoryVersion stays null until a valid entry is added.
                        foreach (XmlNode node in historyVersions.ChildNodes)
                        {
                            try
                            {
                                VersionHistory history = new VersionHistory();
                                history.CreateTime = DateTime.Parse(node.Attributes["CreateTime"].Value);
                                history.Ver = node.Attributes["Ver"].Value;
                                history.Description = node.SelectSingleNode("Description").InnerText;
                                history.TestReport = node.SelectSingleNode("TestReport").InnerText;
                                history.ScreenShotPath = node.SelectSingleNode("ScreenShotPath").InnerText;
                                if (st.HistoryVersion == null)
                                {
                                    st.HistoryVersion = new List<VersionHistory>();
                                }
                                st.HistoryVersion.Add(history);
                            }
                            catch
                            {

                            }
                        }
                        parentNode1.Tag = st;

                        Node childNode1 = new Node();
                        // "//XMLFile" searches the whole document, not just this Strategy, so
                        // index i picks the i-th XMLFile in document order; this matches only when
                        // each Strategy has exactly one XMLFile, in the same order. With two
                        // strategies, i = 1 takes the second XMLFile.
                        childNode1.Text = elementList[i].SelectNodes("//XMLFile")[i].InnerText;

                        StrategyNode st11 = new StrategyNode();
                        st11.Category = category;
                        st11.StrategyType = strategyType;
                        // NodeType comes from the element name, so the XML file child's node type
                        // is "XMLFile".
                        st11.NodeType = elementList[i].SelectNodes("//XMLFile")[i].Name;
                        st11.StrategyPath = st.FullPath;
                        st11.FullPath = extPath + childNode1.Text;
                        st11.StrategyGuid = st.StrategyGuid;
                        childNode1.Key = childNode1.Text;
                        st11.LuaFileName = st.LuaFileName;
                        st11.XmlFileName = st.XmlFileName;
                        st11.PlatformInfo = st.PlatformInfo;
                        childNode1.Tag = st11;

                        parentNode1.Nodes.Add(childNode1);

                        // Unlike the XMLFile lookup, this searches only the direct LuaFile
                        // children of the current Strategy and adds one child node for each.
                        XmlNodeList elementList1 = elementList[i].SelectNodes("LuaFile");
                        foreach (XmlNode xn1 in elementList1)
                        {
                            Node childNode = new Node();
                            childNode.Text = xn1.InnerText;
                            childNode.Key = xn1.InnerText;
                            StrategyNode st1 = new StrategyNode();
                            st1.Category = category;

                            st1.StrategyPath = st.StrategyPath;
                            st1.NodeType = xn1.Name;
                            st1.StrategyType = strategyType;
                            st1.FullPath = extPath + childNode.Text;
                            st1.StrategyGuid = st.StrategyGuid;
                            st1.LuaFileName = st.LuaFileName;
                            st1.XmlFileName = st.XmlFileName;
                            st1.PlatformInfo = st.PlatformInfo;
                            childNode.Tag = st1;
                            parentNode1.Nodes.Add(childNode);
                        }
                    }
                    catch
                    {

                    }
                    parentNode.Nodes.Add(parentNode1);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return parentNode;
        }

        /// <summary>
        /// Reads the children of the element named firstNode from filePath through
        /// StrategyManager.GetSingleNodeChildNodes and appends each one as a subtree under
        /// parentNode; a missing file leaves parentNode empty with no error.
        /// </summary>
        private void InitNode(string filePath, string firstNode, Node parentNode)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            StrategyManager strategy = new StrategyManager();

            XmlNodeList xnList = strategy.GetSingleNodeChildNodes(filePath, firstNode);


            foreach (XmlNode xn in xnList)
            {
                AppendNode(xn, parentNode);
            }
        }

        private void AppendNode(XmlNode xmlNode, Node topNode)
        {
            // number becomes 1 only when the Name attribute exists; reading a missing attribute's
            // Value throws, and the empty catch leaves it at 0.
            int number = 0;
            try
            {
                string name = xmlNode.Attributes["Name"].Value;
                number = 1;
            }
            catch
            {

            }
            Node node;
            if (number == 1)
            {
                node = new Node(xmlNode.Attributes["Name"].Value);
            }
            else
            {
                // Without a Name attribute, the text before the first '$' of InnerText becomes the
                // node label; InnerText joins the text of all descendants, so for an element with
                // children the label and the '$' test below see their text too.
                node = new Node(xmlNode.InnerText.ToString().Split(new char[] { '$' })[0]);
            }


            // The Image attribute is required; a missing one throws out of the recursion to
            // InitTreeNode's per-section catch.
            string image = xmlNode.Attributes["Image"].Value;
            StrategyNode st = new StrategyNode();
            st.NodeType = xmlNode.Name.ToString();
            // StrategyType is set to the element name, the same value as NodeType, for these
            // non-strategy sections.
            st.StrategyType = st.NodeType;
            if (xmlNode.InnerText.ToString().Contains("$"))
            {
                // FullPath is the part after the first '$', with no folder prefix; without a '$'
                // it stays unset.
                st.FullPath = xmlNode.InnerText.ToString().Split(new char[] { '$' })[1];
            }
            node.Tag = st;
            if (!string.IsNullOrEmpty(image))
            {
                string imagePath = Application.StartupPath + Util.Strings.ImagePath + image;
                if (File.Exists(imagePath))
                {
                    node.Image = Image.FromFile(Application.StartupPath + Util.Strings.ImagePath + image);
                }
            }
            topNode.Nodes.Add(node);

            if (xmlNode.HasChildNodes)
            {
                foreach (XmlNode xnChild in xmlNode.ChildNodes)
                {
                    // Only children that have child nodes of their own are recursed into, so text
                    // nodes and empty elements produce no tree node.
                    if (xnChild.FirstChild != null)
                    {
                        AppendNode(xnChild, node);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the dark colour scheme and drawing options to NavigationTree between
        /// CommonFunction.BeginUpdateControl and EndUpdateControl calls on this control; being
        /// public, it can be called again to reapply the style.
        /// </summary>
        public void ResetTreeControlStryle()
        {
            CommonFunction.BeginUpdateControl(this);
            NavigationTree.SetTreeControlStyle((TreeControlStyles)12);
            NavigationTree.BackColor = Color.FromArgb(17, 17, 17);
            // The border, selected group background and box sign colours are copied from other
            // properties, so they follow the background, group background and line colour only
            // while these copying lines stay after those assignments.
            NavigationTree.BorderColor = NavigationTree.BackColor;
            NavigationTree.ForeColor = Color.FromArgb(196, 196, 196);
            NavigationTree.GroupGradientBack = false;
            NavigationTree.GroupColoring = (GroupColoring)0;
            NavigationTree.SelectedNoFocusBackColor = Color.FromArgb(55, 125, 155);
            NavigationTree.SelectedBackColor = Color.FromArgb(55, 125, 155);
            NavigationTree.GroupSelectedNoFocusBackColor = Color.FromArgb(55, 55, 55);
            NavigationTree.GroupBackColor = Color.FromArgb(40, 40, 40);
            NavigationTree.GroupSelectedBackColor = NavigationTree.GroupBackColor;
            // The chained assignment gives group text the same colour whether it is selected or
            // not.
            NavigationTree.GroupSelectedForeColor =
                NavigationTree.GroupForeColor = Color.FromArgb(0, 186, 255);
            NavigationTree.BoxDrawStyle = (DrawStyle)2;
            NavigationTree.BoxInsideColor = Color.Transparent;
            NavigationTree.LineColor = Color.FromArgb(5, 182, 250);
            NavigationTree.LineVisibility = (LineBoxVisibility)3;
            NavigationTree.BoxSignColor = NavigationTree.LineColor;

            NavigationTree.NodeExpandCollapseBoxShape = (NodeExpandCollapseBoxShape)2;
            NavigationTree.DrawSelectedNodeBackgroundImage = true;
            NavigationTree.GroupArrowColor = Color.FromArgb(200, 200, 200);
            NavigationTree.GroupNodesSelectable = false;
            NavigationTree.Margin = new Padding(0);
           CommonFunction.EndUpdateControl(this);
        }

        /// <summary>
        /// Exposes the tree's current selection read-only; changing the selection has to go through
        /// NavigationTree.
        /// </summary>
        public Node SelectedNode
        {
            get
            {
                return NavigationTree.SelectedNode;
            }
        }

        /// <summary>
        /// Hides every top-level item of the context menu and leaves nested items untouched; the
        /// foreach casts each entry to ToolStripMenuItem, so every top-level entry must be one.
        /// </summary>
        private void HideTreeContentMenu()
        {
            foreach (ToolStripMenuItem cItem in navigationContextMenu.Items)
            {
                cItem.Visible = false;
            }
        }
    }
}
