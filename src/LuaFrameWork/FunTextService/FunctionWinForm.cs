/*
 * A modal dialog for picking a function, either from a category tree or from a text search, and
 * returning a prototype or sample through FunctionMorphology once the dialog result is set. On
 * load, categories from trasfer.GetAllCat are built into a tree by splitting each path on '_'.
 * Choosing a node or typing a search fills listMembers with rows whose Tag packs four
 * '|'-separated fields. Selecting a row shows its formatted XML detail and its sample. Checking a
 * row marks it common through trasfer and, when a window handle was supplied, posts the change to
 * that window. IParserSaver declares the category, function and sample lookups together with save
 * and extract operations.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Runtime.InteropServices;


namespace FunTextService
{
    public class WizardForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TextBox textToMatch;
        private ListView listMembers;
        private ColumnHeader Morphology;
        private ColumnHeader BriefDes;
        private TextBox labelDetail;
        private TextBox textBoxSample;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private TreeView treeCategory;
        private Button btnOK;
        private ColumnHeader common;
        /// <summary>
        /// Cached result of FunctionMorphology. It is null until a read sets it, and an OK result
        /// with no selected row keeps whatever value it already holds.
        /// </summary>
        private string m_returnStr = null;
        private FunctionTrasfor trasfer;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key into the GetAllCat dictionary that WizardForm_Load uses to preselect a category.
        /// When it is empty, no category is preselected.
        /// </summary>
        private string inType = string.Empty;
        /// <summary>
        /// Background for rows whose common checkbox is set. m_ItemDefaultColor restores rows that
        /// are unchecked.
        /// </summary>
        private Color m_ItemCommonColor = Color.Bisque;
        private Color m_ItemDefaultColor = Color.White;
        /// <summary>
        /// Window that receives the common-flag messages sent from listMembers_ItemChecked.
        /// IntPtr.Zero turns the messages off.
        /// </summary>
        private IntPtr m_ptrMain = IntPtr.Zero;
        /// <summary>
        /// Holds trasfer.IsUpdateFunctionCommon as it was when FunctionMorphology was last read.
        /// </summary>
        public bool  IsUpdateCommon = false;

        /// <summary>
        /// A null or empty intype leaves inType empty, so Load skips preselection. The handle is
        /// stored before InitializeComponent wires the event handlers.
        /// </summary>
        public WizardForm(string intype,IntPtr ptr)
        {
           
            if (!string.IsNullOrEmpty(intype))
            {
                inType = intype;
            }

            this.m_ptrMain = ptr;

            trasfer = new FunctionTrasfor();
            InitializeComponent();
        }

        /// <summary>
        /// Leaves m_ptrMain at IntPtr.Zero, so checking rows updates trasfer but sends no window
        /// messages.
        /// </summary>
        public WizardForm()
        {
            trasfer = new FunctionTrasfor();
            InitializeComponent();
        }

        /// <summary>
        /// Reading this also runs CheckIsCommonState, which closes the form and clears trasfer's
        /// flag, so read it once after the dialog ends. On a second read IsUpdateCommon would
        /// already be false.
        /// </summary>
        public string FunctionMorphology
        {
            get
            {
                if (this.DialogResult == DialogResult.OK)
                {
                    CheckIsCommonState();

                    if (this.listMembers.SelectedItems.Count > 0)
                    {
                        ListViewItem item = this.listMembers.SelectedItems[0];

                        // The Tag is "id|package|name|desc". A Tag of "12|LAPI|foo(x)|d" returns
                        // "foo(x)", while "12|pkg|foo(x)|d" returns "pkg|foo(x)". SubItems[1] is
                        // item[0], because SubItems[0] is the empty first column.
                        string temp = item.Tag.ToString();

                        string type = temp.Split('|')[1].Trim();

                        if (type.Equals("LAPI"))
                            this.m_returnStr = item.SubItems[1].Text.ToString();
                        else
                            this.m_returnStr = type + "|" + item.SubItems[1].Text.ToString();
                    }
                }
                else if( this.DialogResult == DialogResult.No)
                {
                    CheckIsCommonState();
                    // The No result, from btnNo or a double-click on the sample, returns the
                    // sample text as shown.
                    this.m_returnStr = this.textBoxSample.Text.ToString();
                }
                else if (this.DialogResult == DialogResult.Cancel)
                {
                    // A Cancel result returns an empty string rather than null.
                    this.m_returnStr = "";
                    CheckIsCommonState();
                }
                return m_returnStr;   
            }
        }

        private void listMembers_ItemActivate(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes the dialog, so activating a row works
            // like pressing btnOK.
            this.DialogResult = DialogResult.OK;
        }

        private void WizardForm_Load(object sender, EventArgs e)
        {
 
            // Each dictionary key is a category key and each value is its '_'-separated path. The
            // tree must be built before SetUserSelCategory can find nodes in it.
            Dictionary<string, string> cats = trasfer.GetAllCat();

            BuildTreeCategory(cats);

            //默认选择上次,从函数中得到上次离开前的类别；
            if (!string.IsNullOrEmpty(inType) && cats.ContainsKey(inType))
            {
                // Setting SelectedNode raises AfterSelect, which fills listMembers for the
                // restored category.
                SetUserSelCategory(cats[inType]);
            }
         
        }

        private void BuildTreeCategory(Dictionary<string, string> cats)
        {
            if (cats == null || cats.Count == 0)
                return;
            
            TreeNode lastNode;

            foreach (KeyValuePair<string, string> item in cats)
            {
                lastNode = null;

                // When FindNode reports a match nothing is added. Otherwise AppendNode walks the
                // category from the tree root, reusing existing segment nodes and adding the rest.
                if (!FindNode(item.Value, item.Key, out lastNode))
                {
                    AppendNode(null, item.Value, item.Key);
                }
            }
        }

        /// <summary>
        /// Moves trasfer's change flag into IsUpdateCommon and resets trasfer's flag on both
        /// branches, then closes the form.
        /// </summary>
        private void CheckIsCommonState()
        {
            if (this.trasfer.IsUpdateFunctionCommon)
            {
                this.IsUpdateCommon = true;
                this.trasfer.IsUpdateFunctionCommon = false;
            }
            else
            {
                this.IsUpdateCommon = false;
                this.trasfer.IsUpdateFunctionCommon = false;
                
            }

            this.Close();

        }

        private void AppendNode(TreeNode currentLevel,string category,string inkey)
        {

            // Finds or builds one node per '_' segment. The Tag holds the path up to that node. Example:
            // "A_B" yields node "A" with Tag "A" and child "B" with Tag "A_B".
            string[] cats = category.Split('_');
            string tag = "";
            int i = 0;

            foreach (string cat in cats)
            {
                if (i > 0)
                {
                    tag += "_";
                }

                tag += cat;

                TreeNode existing = FindChildByTag(currentLevel, tag);
                if (existing != null)
                {
                    currentLevel = existing;
                    i++;
                    continue;
                }

                TreeNode nod = new TreeNode(cat);
          
                nod.Tag = tag;
                // Every segment node added here gets the dictionary key as its tooltip.
                // treeCategory shows node tooltips.
                nod.ToolTipText = inkey; 

                if (currentLevel != null)
                {
                    currentLevel.Nodes.Add(nod);
                }
                else
                {
                    treeCategory.Nodes.Add(nod);
                }

                currentLevel = nod;

                i++;
            }
        }

        /// <summary>
        /// With a null parent it searches the root nodes. It matches on the full-path Tag, not on
        /// Text, so equal segment names under different parents stay separate.
        /// </summary>
        private TreeNode FindChildByTag(TreeNode parent, string tag)
        {
            TreeNodeCollection nodes = parent != null ? parent.Nodes : treeCategory.Nodes;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && tag.Equals(node.Tag.ToString()))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries each root in turn and returns true only when some node's Tag equals the whole
        /// category. lastNode holds whatever the last recursive call set.
        /// </summary>
        private bool FindNode(string category, string inkey, out TreeNode lastNode)
        {
            lastNode = null;

            if (treeCategory.Nodes.Count > 0)
            {
                foreach (TreeNode item in treeCategory.Nodes)
                {                  
                    if (FindNode(item, category, inkey, out lastNode))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        
        /// <summary>
        /// Descends only into nodes whose Tag occurs anywhere inside category. For "A_B", root "A"
        /// is contained but not equal, so its children are checked and child "A_B" matches. Every
        /// node's Tag must be non-null; AppendNode sets one on each node it creates.
        /// </summary>
        private bool FindNode(TreeNode node ,string category, string inkey, out TreeNode lastNode)
        {
            lastNode = null;

            if (category.Contains(node.Tag.ToString()))
            {
                lastNode = node;

                // Compares the whole category with this node's full path Tag.
                if (category.Equals(node.Tag.ToString()))
                {                  
                    return true;
                }
                else
                {
                    if (lastNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode item in node.Nodes)
                        {
                            if (FindNode(item, category, inkey, out lastNode))
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

        }

        private void listMembers_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (this.listMembers.SelectedItems != null && this.listMembers.SelectedItems.Count > 0)
            {
                ListViewItem item = this.listMembers.SelectedItems[0];

                string tag = item.Tag.ToString();

                // The first Tag field is the numeric id. int.Parse throws if that field is not an
                // integer.
                int id = int.Parse(tag.Split('|')[0]);

                string detail = trasfer.GetDetailById(id);
               
                // GetDetailById returns XML text, which ProcessDetailDes turns into readable
                // lines.
                this.labelDetail.Text = ProcessDetailDes(detail);               
                   
                this.textBoxSample.Text = trasfer.GetSample(id);
                
            } 
        }

        /// <summary>
        /// Searches across all categories, since it passes an empty category, and replaces the list
        /// on every keystroke. Rows here are not given the common background color.
        /// </summary>
        private void textToMatch_TextChanged(object sender, EventArgs e)
        {
            this.listMembers.Items.Clear();
           
            string like = this.textToMatch.Text;

            List<string[]> data = trasfer.GetFunsByLike(like,"");
            // The handler is detached while rows are created so that setting Checked does not call
            // UpdateFunctionCommon or send messages. It is reattached once the rows are in.
            this.listMembers.ItemChecked -= new ItemCheckedEventHandler(listMembers_ItemChecked);

            if (data != null)
            {
                ListViewItem listItem;
 
                foreach (var item in data)
                {
                    if (item.Length >= 4)
                    {
                        listItem = new ListViewItem("");
                        // The Tag order is item[2]|item[3]|item[0]|item[1], meaning id, package,
                        // name and description. item[4] holds the common flag as "True" or
                        // "False".
                        listItem.Tag = item[2] + "|" + item[3] + "|" + item[0] + "|" + item[1];
                        listItem.Checked = bool.Parse(item[4]);
                        listItem.SubItems.Add(item[0]);
                        listItem.SubItems.Add(item[1]);

                        listMembers.Items.Add(listItem);
                    }
                }
            }

            this.listMembers.ItemChecked += new ItemCheckedEventHandler(listMembers_ItemChecked);
        }

        private void textBoxSample_DoubleClick(object sender, EventArgs e)
        {
            // Sets the No result, so FunctionMorphology returns the sample text.
            this.radioButton2.Checked = true;
            this.DialogResult = DialogResult.No;
        }

        private void treeCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.listMembers.Items.Clear();

            if (treeCategory.SelectedNode == null)
                return;

            // The node Tag is the full '_' path built by AppendNode, so a child node lists the
            // functions of its own path.
            string cat = treeCategory.SelectedNode.Tag.ToString();

            List<string[]> data = trasfer.GetAllFuncs(cat);

            this.listMembers.ItemChecked -= new ItemCheckedEventHandler(listMembers_ItemChecked);

            if (data != null)
            {
                ListViewItem listItem;

                foreach (var item in data)
                {
                    listItem = new ListViewItem("");
                    listItem.Tag = item[2] + "|" + item[3] + "|" + item[0] + "|" + item[1];
                    listItem.Checked = bool.Parse(item[4]);
                    listItem.SubItems.Add(item[0]);
                    listItem.SubItems.Add(item[1]);

                    // Rows already marked common get the highlight color when the list is filled.
                    if (listItem.Checked)
                    {
                        listItem.BackColor = this.m_ItemCommonColor;
                    }

                    listMembers.Items.Add(listItem);                   
                }
            }

            this.listMembers.ItemChecked += new ItemCheckedEventHandler(listMembers_ItemChecked);
        }

        /// <summary>
        /// Matches node Text against the '_' segments of the path, going at most three levels deep.
        /// Setting SelectedNode raises AfterSelect, which fills the list.
        /// </summary>
        private void SetUserSelCategory(string cCategory)
        {
            foreach (TreeNode item in this.treeCategory.Nodes)
            {
                if (item.Text == cCategory.Split('_')[0])
                {
                    if (!cCategory.Contains("_"))
                    {
                        this.treeCategory.SelectedNode = item;
                        this.treeCategory.SelectedNode.TreeView.Select();
                        break;
                    }
                    else
                    {
                        foreach (TreeNode item1 in item.Nodes)
                        {
                            if (item1.Text == cCategory.Split('_')[1])
                            {
                                this.treeCategory.SelectedNode = item1;
                                this.treeCategory.SelectedNode.TreeView.Select();
                                break;
                            }
                            if (cCategory.Split('_').Length > 2)
                            {
                                foreach (TreeNode thirdItem in item1.Nodes)
                                {
                                    if (thirdItem.Text == cCategory.Split('_')[2])
                                    {
                                        treeCategory.SelectedNode = thirdItem;
                                        treeCategory.SelectedNode.TreeView.Select();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Saves the new flag before sending the message. For Tag "12|pkg|foo|desc", checking sends
        /// "true|foo|desc|LuaCommonNode:ExtFunc:pkg:foo:12:desc" and unchecking sends "false|foo",
        /// both with message number 6670.
        /// </summary>
        private void listMembers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string tag = e.Item.Tag.ToString();

            string[] eles = tag.Split('|');

            int id = int.Parse(eles[0]);

            string functionName = eles[2];

            trasfer.UpdateFunctionCommon(id, e.Item.Checked);

            if(e.Item.Checked)
            {
                if(this.m_ptrMain != IntPtr.Zero)
                {
                    string packageName = eles[1];

                    string funDes = eles[3];

                    string strAPIInfo ="LuaCommonNode:ExtFunc:" +packageName +":" + functionName + ":" + id + ":" + funDes;

                    string strSend = "true|" + functionName + "|"+ funDes + "|" + strAPIInfo;

                    StrategyStudio.LuaMaker.MethodFormCppDll.SendMessageToStudio(m_ptrMain, 6670, strSend);

                }

                e.Item.BackColor = m_ItemCommonColor;
            }
            else
            {
                e.Item.BackColor = m_ItemDefaultColor;

                if (this.m_ptrMain != IntPtr.Zero)
                {
                    string strSend = "false|" + functionName;

                    StrategyStudio.LuaMaker.MethodFormCppDll.SendMessageToStudio(m_ptrMain, 6670, strSend);

                }
            }
        }

        /// <summary>
        /// Formats the detail XML as the prototype, then the description, a parameter block and a
        /// return block, using the first matching element anywhere in the document. Any exception,
        /// such as text that is not XML, makes it return the input unchanged.
        /// </summary>
        private string ProcessDetailDes(string des)
        {
            string content = string.Empty;

            try
            {
                StringBuilder sb = new StringBuilder();

                XmlDocument xml = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xml.XmlResolver = null;
                xml.LoadXml(des);
              
                    XmlNode node = xml.SelectSingleNode("//FuncMorphology");
                    XmlNode attribute = null;

                    if (node != null)
                    {
                        sb.Append(node.InnerText.Trim());
                    }

                    node = xml.SelectSingleNode("//FuncDesc");

                    if (node != null)
                    {
                        sb.Append(string.Format(" {0}", node.InnerText.Trim()));
                    }

                    node = xml.SelectSingleNode("//Params");

                    if (node != null && node.HasChildNodes)
                    {
                        sb.Append("\r\n\r\n参数：\r\n");

                        foreach (XmlNode item in node.ChildNodes)
                        {
                            // Only Para elements count. Each one becomes a tab-indented line made
                            // of its Name attribute, then its ParamsType and ParamsDesc child
                            // text.
                            if (item is XmlElement && item.Name.Equals("Para"))
                            {
                                attribute = item.SelectSingleNode("@Name");

                                if (attribute != null)
                                {
                                    sb.Append(string.Format("\t{0}", attribute.Value));
                                }


                                attribute = item.SelectSingleNode("ParamsType");

                                if (attribute != null)
                                {
                                    sb.Append(string.Format(" {0}", attribute.InnerText.Trim()));
                                }

                                attribute = item.SelectSingleNode("ParamsDesc");

                                if (attribute != null)
                                {
                                    sb.Append(string.Format(" {0}", attribute.InnerText.Trim()));
                                }

                                sb.Append("\r\n");

                            }
                        }
                    }

                    node = xml.SelectSingleNode("//Returns");

                    // The return block is left out when Returns is absent or holds only
                    // whitespace.
                    if (node != null && !string.IsNullOrEmpty(node.InnerText.Trim()))
                    {
                        sb.AppendLine("\r\n返回值：");

                        // Adds a tab after each line break so that every line of a multi-line
                        // return value stays indented.
                        string str = node.InnerText.Trim().Replace("\r\n", "\r\n\t");

                        sb.Append(string.Format("\t{0}", str));
                    }

                    content = sb.ToString();
                
            }
            catch (Exception)
            {
                content = des;
            }

            return content;
            
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// btnOK, btnNo and btnCancle carry the OK, No and Cancel results that FunctionMorphology
        /// tests. Both radio buttons are hidden. The tree shows the tooltips that AppendNode sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNo = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textToMatch = new System.Windows.Forms.TextBox();
            this.listMembers = new System.Windows.Forms.ListView();
            this.common = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Morphology = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.BriefDes = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.labelDetail = new System.Windows.Forms.TextBox();
            this.textBoxSample = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.treeCategory = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.ForeColor = System.Drawing.Color.Green;
            this.btnNo.Location = new System.Drawing.Point(564, 564);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 0;
            this.btnNo.Text = "插入例子";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // btnCancle
            // 
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(761, 562);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(141, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "搜索：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "类别：";
            // 
            // textToMatch
            // 
            this.textToMatch.Location = new System.Drawing.Point(138, 26);
            this.textToMatch.Name = "textToMatch";
            this.textToMatch.Size = new System.Drawing.Size(700, 21);
            this.textToMatch.TabIndex = 3;
            this.textToMatch.TextChanged += new System.EventHandler(this.textToMatch_TextChanged);
            // 
            // listMembers
            // 
            this.listMembers.CheckBoxes = true;
            this.listMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.common,
            this.Morphology,
            this.BriefDes});
            this.listMembers.FullRowSelect = true;
            this.listMembers.Location = new System.Drawing.Point(138, 54);
            this.listMembers.MultiSelect = false;
            this.listMembers.Name = "listMembers";
            this.listMembers.Size = new System.Drawing.Size(700, 216);
            this.listMembers.TabIndex = 11;
            this.listMembers.UseCompatibleStateImageBehavior = false;
            this.listMembers.View = System.Windows.Forms.View.Details;
            this.listMembers.ItemActivate += new System.EventHandler(this.listMembers_ItemActivate);
            this.listMembers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listMembers_ItemChecked);
            this.listMembers.SelectedIndexChanged += new System.EventHandler(this.listMembers_SelectedIndexChanged);
            // 
            // common
            // 
            this.common.Text = "常用";
            this.common.Width = 36;
            // 
            // Morphology
            // 
            this.Morphology.Text = "原型";
            this.Morphology.Width = 170;
            // 
            // BriefDes
            // 
            this.BriefDes.Text = "作用";
            this.BriefDes.Width = 293;
            // 
            // labelDetail
            // 
            this.labelDetail.BackColor = System.Drawing.SystemColors.Control;
            this.labelDetail.Location = new System.Drawing.Point(14, 285);
            this.labelDetail.Multiline = true;
            this.labelDetail.Name = "labelDetail";
            this.labelDetail.ReadOnly = true;
            this.labelDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.labelDetail.Size = new System.Drawing.Size(824, 140);
            this.labelDetail.TabIndex = 12;
            this.labelDetail.WordWrap = false;
            // 
            // textBoxSample
            // 
            this.textBoxSample.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxSample.Location = new System.Drawing.Point(14, 431);
            this.textBoxSample.Multiline = true;
            this.textBoxSample.Name = "textBoxSample";
            this.textBoxSample.ReadOnly = true;
            this.textBoxSample.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxSample.Size = new System.Drawing.Size(824, 125);
            this.textBoxSample.TabIndex = 13;
            this.textBoxSample.WordWrap = false;
            this.textBoxSample.DoubleClick += new System.EventHandler(this.textBoxSample_DoubleClick);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(17, 566);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 14;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "插入原型";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(99, 567);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 15;
            this.radioButton2.Text = "插入例子";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // treeCategory
            // 
            this.treeCategory.Location = new System.Drawing.Point(13, 26);
            this.treeCategory.Name = "treeCategory";
            this.treeCategory.ShowNodeToolTips = true;
            this.treeCategory.Size = new System.Drawing.Size(121, 244);
            this.treeCategory.TabIndex = 16;
            this.treeCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCategory_AfterSelect);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.Blue;
            this.btnOK.Location = new System.Drawing.Point(662, 563);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "插入原型";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 590);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeCategory);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.textBoxSample);
            this.Controls.Add(this.labelDetail);
            this.Controls.Add(this.listMembers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textToMatch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "插入函数";
            this.Load += new System.EventHandler(this.WizardForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Contract for category lookup, function lists by category or search text, details and samples
    /// by id or name, existence checks, and saving or extracting Category data from a Lua file.
    /// </summary>
    interface IParserSaver
    {
        Dictionary<string, string> GetAllCat();

        List<string[]> GetAllFuncs(string cat);

        string GetDetails(string cat, string funname);

        List<string[]> GetFunsByLike(string like, string cat);

        string GetDetail(int id);

        string GetSample(int id);

        string SaveToDataBase(Category cat);

        string FunctionExist(string funcname);

        Category ExtractFromLua(string luafilePath);
    }

}
