using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

using log4net;

using StrategyStudio.CustomControls;
using StrategyStudio.MainForms;

using UserDesign.SMGui.Common;

using Crownwood.DotNetMagic.Controls;

using LuaMaker;
using LuaMaker.AntlrParser;
using LuaMaker.LMDataObjects;

using TargetType = LuaMaker.LMDataObjects.LuaAnalysis.TargetType;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Class definition.
    /// </summary>
    public class LuaStuctureTreeControl : BaseControl
    {
        private System.ComponentModel.IContainer components = null;

        #region InitializeComponent

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public CustomTreeView luaStructureTreeView;
        private System.Windows.Forms.ContextMenuStrip rightMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem GotoLuaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FindAllReference;
        private System.Windows.Forms.ToolStripMenuItem GotoLuaObjectDefine;
        private System.Windows.Forms.ToolStripMenuItem DebugTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GotoFxAnalyzer;
        private ImageList imageList;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.luaStructureTreeView = new DesignView.CustomControls.CustomTreeView();
            this.rightMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.GotoLuaToolStripMenuItem = new ToolStripMenuItem();
            this.GotoLuaObjectDefine = new ToolStripMenuItem();
            this.FindAllReference = new System.Windows.Forms.ToolStripMenuItem();
            this.DebugTSMenuItem = new ToolStripMenuItem();
            this.GotoFxAnalyzer = new ToolStripMenuItem();
            this.rightMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // luaStructureTreeView
            // 
            this.luaStructureTreeView.BackColor = System.Drawing.Color.Black;
            this.luaStructureTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.luaStructureTreeView.ForeColor = System.Drawing.Color.White;
            this.luaStructureTreeView.LineColor = System.Drawing.Color.White;
            this.luaStructureTreeView.Location = new System.Drawing.Point(0, 0);
            this.luaStructureTreeView.Name = "luaStructureTreeView";
            this.luaStructureTreeView.Size = new System.Drawing.Size(200, 300);
            this.luaStructureTreeView.TabIndex = 0;
            this.luaStructureTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(xmlStructureTreeView_NodeMouseDoubleClick);
            this.luaStructureTreeView.DoubleClick += new EventHandler(luaStructureTreeView_DoubleClick);
            this.luaStructureTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(xmlStructureTreeView_NodeMouseClick);
            this.luaStructureTreeView.Click += new EventHandler(luaStructureTreeView_Click);

            this.rightMenuStrip.Items.AddRange(new ToolStripItem[] {this.GotoLuaToolStripMenuItem, this.GotoLuaObjectDefine, this.FindAllReference, this.DebugTSMenuItem});
            this.rightMenuStrip.Name = "rightMenuStrip";
            this.rightMenuStrip.ShowImageMargin = false;
            this.rightMenuStrip.Size = new System.Drawing.Size(124, 92);
            // 
            // GotoLuaToolStripMenuItem
            // 
            this.GotoLuaToolStripMenuItem.Name = "GotoLuaToolStripMenuItem";
            this.GotoLuaToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.GotoLuaToolStripMenuItem.Text = "定位到程序";
            this.GotoLuaToolStripMenuItem.Click += new EventHandler(GotoLuaToolStripMenuItem_Click);
            // 
            // GotoLuaObjectDefine
            // 
            this.GotoLuaObjectDefine.Name = "GotoLuaObjectDefine";
            this.GotoLuaObjectDefine.Size = new System.Drawing.Size(123, 22);
            this.GotoLuaObjectDefine.Text = "定位到定义";
            this.GotoLuaObjectDefine.Click += new EventHandler(GotoLuaObjectDefine_Click);

            // 
            // FindAllReference
            // 
            this.FindAllReference.Name = "FindAllReference";
            this.FindAllReference.Size = new System.Drawing.Size(123, 22);
            this.FindAllReference.Text = "查找所有引用";
            this.FindAllReference.Click += new System.EventHandler(this.FindAllReferenceToolStripMenuItem_Click);
            // 
            // GotoFxAnalyzer
            // 
            this.GotoFxAnalyzer.Name = "GotoFxAnalyzer";
            this.GotoFxAnalyzer.Size = new System.Drawing.Size(135, 22);
            this.GotoFxAnalyzer.Text = "转到函数调试器";
            this.GotoFxAnalyzer.Click += new EventHandler(this.GotoFxAnalyzer_Click);

            // 
            // LuaStuctureTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.luaStructureTreeView);
            this.Name = "LuaStuctureTreeControl";
            this.Size = new System.Drawing.Size(200, 300);
            this.TabText = "Lua程序结构视图";
            this.rightMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        public readonly string STR_GlobalData = "全局变量(GlobalData)";
        public readonly string STR_DefineEventObject = "Event定义(_DefineEventObject)";
        public readonly string STR_OnEventDefined = "Event回调(_OnEventDefined)";
        public readonly string STR_Function = "方法(function)";
        public readonly string STR_OnCommonData = "数据库回调(_OnCommonData)";
        public readonly string STR_OnDynamicData = "动态数据回调(_OnDynamicData)";
        public readonly string STR_OnEventTimer = "定时器事件(_OnEventTimer)";
        public readonly string STR_OnEventExecution = "成交回报(_OnEventExecution)";
        public readonly string STR_OnEventPrice = "行情回报(_OnEventPrice)";

        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private FormatData formatInstance = new FormatData();

        public LuaStuctureTreeControl()
        {
            this.InitializeComponent();

            this.InitTreeView();


        }

        /// <summary>
        /// 初始化树视图
        /// </summary>
        private void InitTreeView()
        {
            this.luaStructureTreeView.Nodes.Add("Lua结构"); 
        }


        /// <summary>
        /// 装载树结构
        /// </summary>
        public void LoadTreeNode() 
        {
        
        }


        /// <summary>
        /// 重新设置
        /// </summary>
        public override void ReSet()
        {
            base.ReSet();
            
            this.luaStructureTreeView.Nodes.Clear();
            this.InitTreeView();
        }

        /// <summary>
        /// 树节点双击单击.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xmlStructureTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.luaStructureTreeView.SelectedNode = e.Node;
                if (e.Node.ContextMenuStrip == null)
                {
                    e.Node.ContextMenuStrip = rightMenuStrip;
                }
                GotoLuaToolStripMenuItem.Visible = this.getGotoLuaToolStripMenuItemVisible(e.Node);
                FindAllReference.Visible = this.getFindAllReferenceVisible(e.Node);
                GotoLuaObjectDefine.Visible = this.getGotoLuaObjectDefineVisible(e.Node);
                DebugTSMenuItem.Visible = this.getDebugTSMenuItemVisible(e.Node);
                GotoFxAnalyzer.Visible = this.getGotoFxAnalyzerVisible(e.Node);
            }
            else if (e.Button == MouseButtons.Left)
            {
                TreeViewEventArgs e1 = new TreeViewEventArgs(e.Node);

                xmlTreeView_AfterSelect(this, e1);
            }
        }

        private void xmlTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// 判断是否分支节点
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool IsBranchNode(TreeNode treeNode)
        {
            if (treeNode.Level == 2 || treeNode.Level == 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否能定位到lua程序代码
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getGotoLuaToolStripMenuItemVisible(TreeNode treeNode)
        {
            if (treeNode.Level != 5)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否可以查找所有引用
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getFindAllReferenceVisible(TreeNode treeNode)
        {
            if(treeNode.Level != 5)
            {
                return false;
            }
            TargetType theTargetType = TargetType.None;
            if (treeNode.Level == 5)
            {
                if (treeNode.Parent.Text.Contains("函数"))
                {
                    theTargetType = TargetType.function;
                }
                else if (treeNode.Parent.Text.Contains("事件"))
                {
                    theTargetType = TargetType._DefineEventObject;
                }
            }
            return true;
        }

        /// <summary>
        /// 是否能跳转到定义上
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getGotoLuaObjectDefineVisible(TreeNode treeNode)
        {
            if (IsBranchNode(treeNode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否可以转到启动调试
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getDebugTSMenuItemVisible(TreeNode treeNode)
        {
            if (IsBranchNode(treeNode))
            {
                return false;
            }
            switch (this.GetTargetType(treeNode))
            {
                case TargetType._OnEventDefined:
                case TargetType._OnCommonData:
                case TargetType._OnDynamicData:
                case TargetType._OnEventTimer:
                case TargetType.function:
                case TargetType._OnEventExecution:
                case TargetType._OnEventPrice:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// 是否可以编辑表格
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getEditTableVisible(TreeNode treeNode)
        {
            treeNode = (treeNode as CustomTreeNode).XmlTreeViewNode4Structure as TreeNode;

            if ((treeNode.Text.ToLower() == "table") && (treeNode.Parent.Text.ToLower() == "lay"))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 是否可以编辑TabControl
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getEditTabControlVisible(TreeNode treeNode)
        {
            if (treeNode.Text.ToLower() == "tabcontrol")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否可以切换工作区
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getSwitchWorkSpaceVisible(TreeNode treeNode)
        {
            treeNode = (treeNode as CustomTreeNode).XmlTreeViewNode4Structure;
            if (treeNode.Text.ToLower() == "workspace")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 可以跳转到函数调试器上
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool getGotoFxAnalyzerVisible(TreeNode treeNode)
        {
            if (treeNode.Level == 3)
            {
                return true;
            }
            return false;
        }


        private void addSubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            

        }

        private void addTabControltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            

        }

        private void toolStripMenuItemAddLay_Click(object sender, EventArgs e)
        {
            
        }

        private void splitterStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomTreeNode selectedNode = this.luaStructureTreeView.SelectedNode as CustomTreeNode;
            TreeNode treeNode = selectedNode.XmlTreeViewNode4Structure;

        }


        private void addInDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
           

        }

        private void editOutEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            

        }

        private void addControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            

        }

        private void editControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            

        }

        private void addStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void editIntoolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xmlStructureTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ;
            }
        }

        private void EditTabControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 右键编辑lua脚本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editLuaScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        #region Lua代码处理
        /// <summary>
        /// 执行解析
        /// </summary>
        public void DoAnalysis(LuaFileAndCode luaFileAndCode)
        {
            LuaAnalysis.GetInstance().ParseCompleted += this.UpdateTreeViewByParseResultEvent;
            Thread analysisThread = new Thread(LuaAnalysis.GetInstance().SubParseLua);
            analysisThread.IsBackground = true;
            analysisThread.Start(luaFileAndCode);

        }

        /// <summary>
        /// 解析完成后,更新TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateTreeViewByParseResultEvent(object sender, EventArgs e)
        {
            LuaAnalysis.GetInstance().ParseCompleted -= this.UpdateTreeViewByParseResultEvent;

            if (e != null && e is LuaAnalysis.LuaAnalysisEventArgs)
            {
                LuaAnalysis.LuaAnalysisEventArgs eel = e as LuaAnalysis.LuaAnalysisEventArgs;

                if (eel.ArgData == null)
                {
                    return;
                }
                if (eel.IsError)
                {
                    string usedWord = string.Empty;
                    string unexpectedLoc = string.Empty;
                    string lineNumber = String.Empty;
                    if (eel.Errmsg.Contains("expecting"))
                    {
                        usedWord = eel.Errmsg.Replace("expecting", "").Replace(", found ''", "");
                        unexpectedLoc = eel.ErrLine.Replace("[\"\",", "").Replace("]", "").Replace("line=", "行：").Replace("col=", "列：");
                        if (eel.ErrLine.Contains(",line="))
                        {
                            lineNumber = Regex.Split(eel.ErrLine, ",line=", RegexOptions.IgnoreCase)[1];
                            lineNumber = Regex.Split(lineNumber, ",col=", RegexOptions.IgnoreCase)[0];
                        }
                        MainForm.Instance.ShowBalloonTip(eel.ErrSign + usedWord + "\n" + unexpectedLoc);
                        return;
                    }
                    else if (eel.Errmsg.Contains(",line="))
                    {
                        lineNumber = Regex.Split(eel.Errmsg, ",line=", RegexOptions.IgnoreCase)[1];
                        lineNumber = Regex.Split(lineNumber, ",col=", RegexOptions.IgnoreCase)[0];
                    }
                    MainForm.Instance.ShowBalloonTip(eel.ErrSign + "\n" + eel.Errmsg);
                    return;
                }
                // Posted through the main form, whose handle exists: this tab has none until it is first shown,
                // and a throw here would reach the parse's other listeners as a failed parse.
                MainForm.Instance.BeginInvoke(new UpdateGUIVoidDelegate(UpdateTreeViewByParseResult), eel.ArgData.ToString());
            }

        }

        /// <summary>
        /// 委托加载
        /// </summary>
        /// <param name="isLoading"></param>
        private delegate void SetLoadingIconDelegate(bool isLoading);

        /// <summary>
        /// 委托更新
        /// </summary>
        /// <param name="luaShortFile"></param>
        private delegate void UpdateGUIVoidDelegate(string luaShortFile);

        /// <summary>
        /// 根据解析结果更新树视图
        /// </summary>
        /// <param name="luaShortFile"></param>
        private void UpdateTreeViewByParseResult(string luaShortFile)
        {
            this.luaStructureTreeView.BeginUpdate();
            MainForm.Instance.astTreeViewControl.AstTreeView.BeginUpdate();

            this.ResetTreeView(luaShortFile);

            //1 全局变量
            TreeNode boot;
            boot = FindTreeNode(luaShortFile, this.STR_GlobalData);
            LuaAnalysis.GetInstance().StructSetDic[luaShortFile].DefineGlobalDatas.Sort();
            foreach (GlobalDataDef gdd in LuaAnalysis.GetInstance().StructSetDic[luaShortFile].DefineGlobalDatas)
            {
                MainForm.Instance.m_luaEditorControl.ScintillaControl.AutoComplete.List.Add(gdd._globalDataID);
                TreeNode childNode = new TreeNode(gdd._globalDataID);
                childNode.ToolTipText = "Value:" + gdd._globalDataValue;
                boot.Nodes.Add(childNode);
            }

            //2 方法
            boot = FindTreeNode(luaShortFile, this.STR_Function);
            LuaAnalysis.GetInstance().StructSetDic[luaShortFile].Functions.Sort();
            foreach (FunctionDef fd in LuaAnalysis.GetInstance().StructSetDic[luaShortFile].Functions)
            {
                TreeNode childNode = new TreeNode(fd._funName);

                boot.Nodes.Add(childNode);

                if (fd.CallFuncNames.Count > 0)
                {
                    this.AddCallFunNameList(childNode, fd.CallFuncNames);
                }
                if (fd.DefineEventObjectDic.Count > 0)
                {
                    this.AddUsedEventNameList(childNode, fd.DefineEventObjectDic);
                }
            }
            MainForm.Instance.astTreeViewControl.ResetTreeView(luaShortFile);
            MainForm.Instance.astTreeViewControl.LoadTreeNode(luaShortFile);

            this.luaStructureTreeView.EndUpdate();
            MainForm.Instance.astTreeViewControl.AstTreeView.EndUpdate();
            if (!MainForm.Instance.tabControl.SelectedTab.Title.Contains(luaShortFile))
            {
                foreach (TabPage tabPage in MainForm.Instance.tabControl.TabPages)
                {
                    if (tabPage.Title.Contains(luaShortFile))
                    {
                        MainForm.Instance.tabControl.SelectedIndex = tabPage.TabIndex;
                        tabPage.Selected = true;
                    }
                }
            }
            //设置TreeView展开
            for (int i = 0; i < this.luaStructureTreeView.Nodes[0].Nodes.Count; i++)
            {
                if (this.luaStructureTreeView.Nodes[0].Nodes[i].Text == luaShortFile)
                {
                    this.luaStructureTreeView.Nodes[0].Nodes[i].Parent.Expand();
                    this.luaStructureTreeView.Nodes[0].Nodes[i].Expand();
                }
                else
                {
                    this.luaStructureTreeView.Nodes[0].Nodes[i].Collapse();
                }
            }
            for (int i = 0; i < MainForm.Instance.astTreeViewControl.AstTreeView.Nodes[0].Nodes.Count; i++)
            {
                if (MainForm.Instance.astTreeViewControl.AstTreeView.Nodes[0].Nodes[i].Text == luaShortFile)
                {
                    MainForm.Instance.astTreeViewControl.AstTreeView.Nodes[0].Nodes[i].Parent.Expand();
                    MainForm.Instance.astTreeViewControl.AstTreeView.Nodes[0].Nodes[i].Expand();
                }
                else
                {
                    MainForm.Instance.astTreeViewControl.AstTreeView.Nodes[0].Nodes[i].Collapse();
                }
            }
            this.luaStructureTreeView.Refresh();
            MainForm.Instance.astTreeViewControl.AstTreeView.Refresh();
        }

        private void AddCallFunNameList(TreeNode viewNode, Dictionary<string, byte> callFuncNames)
        {
            if (callFuncNames.Count == 0)
            {
                return;
            }
            TreeNode funcCallNode = viewNode.Nodes.Add("函数调用");
            funcCallNode.Name = "FunctionCallList";
            foreach (string str in callFuncNames.Keys)
            {
                if (str == viewNode.Text)
                {
                    continue;
                }
                TreeNode curCalledNode = funcCallNode.Nodes.Add(str);
                FunctionDef calledFunDef = null;
                if (LuaAnalysis.GetInstance().FunctionDefDic.ContainsKey(str) && !IsInCallChain(viewNode, str))
                {
                    calledFunDef = LuaAnalysis.GetInstance().FunctionDefDic[str];
                    AddCallFunNameList(curCalledNode, calledFunDef.CallFuncNames);
                    if (calledFunDef.DefineEventObjectDic.Count > 0)
                    {
                        this.AddUsedEventNameList(curCalledNode, calledFunDef.DefineEventObjectDic);
                    }
                }
            }
        }

        private bool IsInCallChain(TreeNode node, string funName)
        {
            for (TreeNode t = node; t != null; t = t.Parent)
            {
                if (t.Text == funName)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddUsedEventNameList(TreeNode viewNode, Dictionary<string, byte> usedEventObject)
        {
            TreeNode useEventNode = viewNode.Nodes.Add("使用定义的事件");
            useEventNode.Name = "UseEventList";
            foreach(string useEvent in usedEventObject.Keys)
            {
                useEventNode.Nodes.Add(useEvent);
            }

            
        }

        /// <summary>
        /// 重新设置树
        /// </summary>
        /// <param name="luaShortFile"></param>
        public void ResetTreeView(string luaShortFile)
        {
            if (luaStructureTreeView.Nodes[0].Nodes.Count == 0)
            {
                luaStructureTreeView.Nodes[0].Nodes.Add(CreateEmptyTree(luaShortFile));

                return;
            }
            int haveSameFile = 0;
            for (int i = 0; i < luaStructureTreeView.Nodes[0].Nodes.Count; i++)
            {
                TreeNode treeNode;
                if (haveSameFile == 0)
                {
                    treeNode = luaStructureTreeView.Nodes[0].Nodes[i];
                    if (treeNode.Text != luaShortFile)
                    {
                        luaStructureTreeView.Nodes[0].Nodes[i].Remove();
                        haveSameFile = 1;
                    }
                    else
                    {
                        ClearLuaFileTree(treeNode);

                    }
                }
                else if (i - 1 >= 0)
                {
                    treeNode = luaStructureTreeView.Nodes[0].Nodes[i - 1];
                    if (treeNode.Text != luaShortFile)
                    {
                        luaStructureTreeView.Nodes[0].Nodes[i].Remove();
                        haveSameFile = 1;
                    }
                    else
                    {
                        ClearLuaFileTree(treeNode);
                        
                    }
                }
                
            }
            foreach (TreeNode fileNode in luaStructureTreeView.Nodes[0].Nodes)
            {
                if (fileNode.Text == luaShortFile)
                {
                    return;
                }
            }
            luaStructureTreeView.Nodes[0].Nodes.Add(CreateEmptyTree(luaShortFile));
        }

        /// <summary>
        /// 获取节点
        /// </summary>
        /// <param name="luaShortFile"></param>
        /// <param name="structSetName"></param>
        /// <returns></returns>
        private TreeNode FindTreeNode(string luaShortFile, string structSetName)
        {
            TreeNode boot = this.luaStructureTreeView.Nodes[0].Nodes[0]; 
            while(boot != null)
            {

                if (boot.Text != luaShortFile)
                {
                    boot = boot.NextNode;
                }
                else 
                {
                    break;
                }
            }
            if (boot == null)
            {
                return null;
            }
            TreeNode boot1 = boot.Nodes[0];
            while (boot1 != null)
            {

                if (boot1.Text != structSetName)
                {
                    boot1 = boot1.NextNode;
                }
                else
                {
                    break;
                }

            }
            if (boot1 == null)
            {
                return null;
            }
            return boot1;
        }


        /// <summary>
        /// 增加事件节点
        /// </summary>
        /// <param name="boot"></param>
        /// <param name="ed"></param>
        private void AddEventNodes(TreeNode boot, EventDef ed)
        {
            foreach (EventFieldDef efd in ed._fields)
            {
                
                TreeNode childNode = new TreeNode(efd._fieldName);
                string type = formatInstance.FormatEventDefFieldType(efd._fieldType);
                childNode.ToolTipText = "Type:" + type + "---size:" + efd._size.ToString();
                boot.Nodes.Add(childNode);
            }
        }

        /// <summary>
        /// 增加函数节点
        /// </summary>
        /// <param name="boot"></param>
        /// <param name="fd"></param>
        private void AddFunNodes(TreeNode boot, FunctionDef fd)
        {
            if (fd._paramNames.Count > 0)
            {
                TreeNode paramBoot = new TreeNode("Params");
                foreach (string paramName in fd._paramNames)
                {
                    TreeNode childNode = new TreeNode(paramName);
                    paramBoot.Nodes.Add(childNode);
                }
                boot.Nodes.Add(paramBoot);
            }
        }


        /// <summary>
        /// 重新设置树结构数据
        /// </summary>
        /// <param name="luaShortFileName"></param>
        private TreeNode CreateEmptyTree(string luaShortFileName)
        {
            // 一级 0
            TreeNode boot1 = new TreeNode(luaShortFileName);
            ClearLuaFileTree(boot1);
            return boot1;
        }

        private void ClearLuaFileTree(TreeNode luaFileNode)
        {
            luaFileNode.Nodes.Clear();
            luaFileNode.Nodes.Add(new TreeNode(this.STR_GlobalData));
            luaFileNode.Nodes.Add(new TreeNode(this.STR_Function));
        }





        #endregion



        #region GotoLuaObjectDefine

        /// <summary>
        /// 跳转到Lua定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoLuaObjectDefine_Click(object sender, EventArgs e)
        {
            XmlHandler.GetInstance4XML().UserGotoLuaProg = 0;
            this.LocateTextInLua();
        }

        /// <summary>
        /// 查询定位到Lua的命令处理过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoLuaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlHandler.GetInstance4XML().UserGotoLuaProg = 0; // 定位程序
            this.LocateTextInLua();
        }

        /// <summary>
        /// 跳转到函数调试器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoFxAnalyzer_Click(object sender, EventArgs e)
        {
            TreeNode theRightTreeNode = this.luaStructureTreeView.SelectedNode;
            if (theRightTreeNode == null)
            {
                return;
            }
            string funName = theRightTreeNode.Text;
            if (string.IsNullOrEmpty(funName))
            {
                return ;
            }
            TargetType theTargetType = TargetType.None;
            if(theRightTreeNode.Level == 3)
            {
                theTargetType = GetTargetType(theRightTreeNode.Parent);
            }            
            if (theRightTreeNode.Level == 4)
            {
                return ; 
            }
            if (theTargetType != TargetType.function)
            {
                this.GotoLuaToolStripMenuItem_Click(sender, e); 
                return ;
            }
            TreeNode rootNode = this.GetFileNameRootNode(luaStructureTreeView.SelectedNode);
            string fileShortName = string.Empty;
            if(rootNode != null)
            {
                fileShortName = rootNode.Text;
            }
            TabPage tabpage = null;
            foreach (TabPage p in MainForm.Instance.tabControl.TabPages)
            {
                if (p.Control is LuaEditorControl)
                {
                    LuaEditorControl lc = p.Control as LuaEditorControl;
                    string shortFileName = Tools.ExtractShortFileName(lc.LuaFileName);
                    if (shortFileName.Equals(fileShortName))
                    {
                        tabpage = p;
                        break;
                    }
                }
            }
            {
                if (tabpage != null && tabpage.Control is LuaEditorControl)
                {
                    LuaEditorControl lc = (LuaEditorControl)tabpage.Control;
                    Tools.CategoryNew cat = Tools.ExtractFromLua(lc.m_scintillaControl.Text);
                    Tools.FunctionText funText = null;
                    if (cat == null)
                    {
                        return;
                    }
                    if (cat.OwnedFunctions.Count > 0)
                    {
                        for (int i = 0; i < cat.OwnedFunctions.Count; i++)
                        {
                            if (funName.Equals(cat.OwnedFunctions[i].FuncName))
                            {
                                funText = cat.OwnedFunctions[i];
                                break;
                            }
                        }
                    }
                    if (funText == null)
                    {
                        MessageBox.Show("不存在该函数！", "提示", MessageBoxButtons.OK);
                        return ;
                    }
                }
            }
            
        }

        private TreeNode GetFileNameRootNode(TreeNode t)
        {
            if(t.Text == "Lua结构")
            {
                return null;
            }
            while (t.Parent != null && t.Parent.Text != "Lua结构")
            {
                t = t.Parent;
            }
            return t;
        }


        #endregion


        #region 定位TreeView中的节点到Lua主程序中
        /// <summary>
        /// 点击树状图节点，跳转到代码编辑窗口对应处
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void luaStructureTreeView_DoubleClick(object sender, EventArgs e)
        {
            XmlHandler.GetInstance4XML().UserGotoLuaProg = 0; // 定位程序
            this.LocateTextInLua();
        }

        /// <summary>
        /// 查看所有引用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindAllReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.Instance.CreateBottomControl();
            TreeNode curNode = this.luaStructureTreeView.SelectedNode;
            if (curNode == null || curNode.Parent == null)
            {
                return;
            }

            string funName = curNode.Text; // 名字都是一样的

            string tabPageFileName = string.Empty;

            TargetType theTargetType = TargetType.None;
            if (curNode.Level == 5)
            {
                theTargetType = this.GetTargetType(curNode.Parent.Parent.Parent);
                tabPageFileName = curNode.Parent.Parent.Parent.Parent.Text;
                if (curNode.Parent.Text.Contains("函数"))
                {
                    theTargetType = TargetType.function;
                }
                else if (curNode.Parent.Text.Contains("事件"))
                {
                    theTargetType = TargetType._DefineEventObject;
                }
            }
            this.SetCurTabPage(tabPageFileName);
            List<FunctionReference> funcRefList = null;
            if (theTargetType == TargetType.function)
            {
                funcRefList = LuaAnalysis.GetInstance().FindAllFunctionReference(funName);
            }
            else if (theTargetType == TargetType._DefineEventObject)
            {
                funcRefList = LuaAnalysis.GetInstance().FindAllEventReference(funName);
            }
            MainForm.Instance.funcAllRefControl.TheTargetType = theTargetType;
            MainForm.Instance.funcAllRefControl.TheFuncName = funName;
            MainForm.Instance.funcAllRefControl.FunctionRefDefList = funcRefList;
            MainForm.Instance.funcAllRefControl.RefreshAllRefDgv();
            
            if (MainForm.Instance.controlsTab.Tag == null)
            {
                MainForm.Instance.CreateBottomControl();
            }
            else if (MainForm.Instance.wcBottomControl.ParentZone == null)
            {
                MainForm.Instance.CreateBottomControl();
                MainForm.Instance.wcBottomControl.ParentZone.Height = 240;
            }
            else if (MainForm.Instance.wcBottomControl.ParentZone.Height == 0)
            {
                MainForm.Instance.wcBottomControl.ParentZone.Height = 240;
            }
            MainForm.Instance.ShowFuncAllRefControl();
            MainForm.Instance.findInFileControl.Select();
        }

        /// <summary>
        /// 定位到lua程序
        /// </summary>
        private void LocateTextInLua()
        {
            TreeNode curNode = this.luaStructureTreeView.SelectedNode;
            string tabPageFileName = string.Empty;
            if (curNode != null && curNode.Parent != null)
            {
                string textName = curNode.Text;

                TargetType theTargetType = TargetType.None;
                if (curNode.Level == 3)// $Function
                {
                    theTargetType = GetTargetType(curNode.Parent);
                    tabPageFileName = curNode.Parent.Parent.Text;
                }
                else if (curNode.Level == 4) // 函数名，事件名
                {
                    theTargetType = this.GetTargetType(curNode.Parent.Parent);
                    tabPageFileName = curNode.Parent.Parent.Parent.Text;
                }
                else if (curNode.Level == 5)
                {
                    XmlHandler.GetInstance4XML().UserGotoLuaProg = 1; // 过程
                    textName = curNode.Parent.Parent.Text;
                    theTargetType = this.GetTargetType(curNode.Parent.Parent.Parent);
                    tabPageFileName = curNode.Parent.Parent.Parent.Parent.Text;
                }
                this.SetCurTabPage(tabPageFileName);
                MainForm.Instance.m_luaEditorControl.FindTextContent(theTargetType, textName);
            }
        }




        private TargetType GetTargetType(TreeNode currentNode)
        {
            TargetType tt = TargetType.None;
            string nodeText = currentNode.Text;
            if (nodeText.IndexOf("(") > 0)
            {
                nodeText = nodeText.Substring(nodeText.IndexOf("(") + 1, nodeText.IndexOf(")") - nodeText.IndexOf("(") - 1);
            }
            else
            {
                nodeText = "";
            }
            switch (nodeText)
            {
                case "GlobalData":
                    {
                        tt = TargetType.GlobalData;
                        break;
                    }
                case "_DefineEventObject":
                    {
                        tt = TargetType._DefineEventObject;
                        break;
                    }
                case "_OnEventDefined":
                    {
                        tt = TargetType._OnEventDefined;
                        break;
                    }
                case "function":
                    {
                        tt = TargetType.function;
                        break;
                    }
                case "_OnCommonData":
                    {
                        tt = TargetType._OnCommonData;
                        break;
                    }
                case "_OnEventTimer":
                    {
                        tt = TargetType._OnEventTimer;
                        break;
                    }
                case "_OnDynamicData":
                    {
                        tt = TargetType._OnDynamicData;
                        break;
                    }
                case "UseEventList":
                    {
                        tt = TargetType._DefineEventObject;
                        break;
                    }
                case "_OnEventExecution":
                    {
                        tt = TargetType._OnEventExecution;
                        break;
                    }
                case "_OnEventPrice":
                    {
                        tt = TargetType._OnEventPrice;
                        break;
                    }
                default:
                    {
                        tt = TargetType.None;
                        break;
                    }
            }
            return tt;
        }


        public string GetLuaStructureTreeViewLuaFileName(TreeNode currentNode)
        {
            string tabPageFileName = string.Empty;
            switch (currentNode.Level)
            {
                case 5:
                    {
                        tabPageFileName = currentNode.Parent.Parent.Parent.Parent.Text;
                        break;
                    }
                case 4:
                    {
                        tabPageFileName = currentNode.Parent.Parent.Parent.Text;
                        break;
                    }
                case 3:
                    {
                        tabPageFileName = currentNode.Parent.Parent.Text;
                        break;
                    }
                case 2:
                    {
                        tabPageFileName = currentNode.Parent.Text;
                        break;
                    }
                case 1:
                    {
                        tabPageFileName = currentNode.Text;
                        break;
                    }
            }
            return tabPageFileName;
        }

        /// <summary>
        /// 设置当前tabPage
        /// </summary>
        /// <param name="tabpageName"></param>
        public void SetCurTabPage(string tabpageName)
        {
            if (!MainForm.Instance.tabControl.SelectedTab.Title.Contains(tabpageName))
            {
                foreach (TabPage tabPage in MainForm.Instance.tabControl.TabPages)
                {
                    if (tabPage.Title.Contains(tabpageName))
                    {
                        MainForm.Instance.tabControl.SelectedIndex = tabPage.TabIndex;
                        tabPage.Selected = true;
                    }
                }
            }        
        }
        #endregion

        private void luaStructureTreeView_Click(object sender, EventArgs e)
        {

        }

        public void RemoveLuaTreeNode(string nodeText)
        {
            foreach(TreeNode t in MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.Nodes)
            {
                foreach (TreeNode c in t.Nodes)
                {
                    if (c.Text == nodeText)
                    {
                        MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.Nodes.Remove(c); break;
                    }
                }
            }
        }

    }
}
