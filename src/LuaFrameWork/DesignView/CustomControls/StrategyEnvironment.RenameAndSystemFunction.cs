/*
 * Handles the navigation tree's convert-to-system-function, delete and rename actions and its
 * mouse-down selection, keeping tree nodes, files on disk and the XML configuration in step.
 * Converting copies user Lua files into the system Lua folder, registers them under a category
 * picked from a dialog filled from the system configuration, and then rebuilds the tree with
 * UpdateStrategyNodes. Renaming happens in two steps: renameMenuItem_Click records the current
 * text in beforeEditName and starts label editing, and NavigationTree_AfterLabelEdit then
 * validates the typed label, restores its extension and applies the rename for each node type.
 * Each tree node keeps its data in Tag as a StrategyNode, which the code reads, changes and
 * assigns back. Listeners learn of renames and refreshes through NavigationControl.OnOpenLuaFile.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using StrategyStudio.BLL;
using StrategyStudio.Dialogs;
using DesignView.Util;
using StrategyStudio.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 设计视图左侧区域
    /// </summary>
    public partial class StrategyEnvironment : UserControl
    {
        /// <summary>
        /// 转换成系统函数
        /// </summary>
        private void changeToSystemFunctionMenuItem_Click(object sender, EventArgs e)
        {
            // 安全检查
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null)
                return;
            StrategyNode selNode = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // Nodes flagged IsNUll are ignored here, as they are in the other handlers in this
            // file.
            if (selNode.IsNUll) return;

            var systemModelConfigFullPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            StrategyManager sm = new StrategyManager();

            // 获取系统函数中的所有函数目录
            XmlNodeList allCategories = sm.GetAllSystemModelTypes(systemModelConfigFullPath);
            // Each category becomes one row: name for display, fullPath for the configuration
            // call, and value as the dialog's key.
            DataTable dtReceivers = new DataTable();

            dtReceivers.Columns.Add("name");
            dtReceivers.Columns.Add("fullPath");
            dtReceivers.Columns.Add("value");
            DataRow drReceivers;
            foreach (XmlNode modelType in allCategories)
            {
                drReceivers = dtReceivers.NewRow();
                drReceivers["name"] = modelType.Attributes["name"].Value;
                // An XPath name predicate is appended so the path points at this one category even
                // when sibling categories share the element path; for a category named Math the
                // suffix is [@name='Math'].
                drReceivers["fullPath"] = GetXmlNodeFullPath(modelType) + "[@name='" + drReceivers["name"].ToString() + "']";
                // Removing the single quotes turns that suffix into [@name=Math]. Only this form
                // is used as the dialog's value and primary key, while the quoted fullPath is what
                // the configuration call receives.
                drReceivers["value"] = drReceivers["fullPath"].ToString().Replace("'", string.Empty);
                dtReceivers.Rows.Add(drReceivers);
            }

            // 选择系统函数目录菜单
            DTSEnvrionments frmRefer = new DTSEnvrionments();
            frmRefer.SelectedType = DTSEnvrionments.SelectType.SystemFunctionCategory;
            frmRefer.Description = "请选择系统函数分类";
            // The chained assignment sets ValueMember to name only briefly; the next line replaces
            // it, so name is shown and value is the key.
            frmRefer.DisplayMember = frmRefer.ValueMember = "name";
            frmRefer.ValueMember = "value";
            frmRefer.PrimaryKey = "value";
            frmRefer.DataSource = dtReceivers;

            var targetCategoryName = string.Empty;
            var targetCategoryFullPath = string.Empty;
            // ToLower makes the type match case-insensitive. Only the two user-model types lead
            // anywhere, and every other type returns without showing the dialog.
            switch (selNode.NodeType.ToLower())
            {
                case "usermodelcategory": // 目录
                    {
                        // An empty category returns before any prompt, so the user is never asked
                        // to confirm converting nothing.
                        if (NavigationTree.SelectedNode.Nodes.Count == 0)
                            return;
                        if (MessageBox.Show("是否确定将" + NavigationTree.SelectedNode.Text + "下的所有Lua文件化为系统lua文件吗?"
                                , "转换成系统Lua", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            return;

                        // The target category is chosen once and applies to every Lua file under
                        // the selected category.
                        if (frmRefer.ShowDialog() != DialogResult.OK)
                            return;
                        // Environment is the selected row; with no selection nothing is copied.
                        if (frmRefer.Environment == null)
                            return;
                        targetCategoryName = frmRefer.Environment["name"].ToString();
                        targetCategoryFullPath = frmRefer.Environment["fullPath"].ToString();

                        // Each child is handled on its own. A missing source file or a declined
                        // overwrite skips only that file, and a failed registration is reported
                        // but does not stop the loop.
                        foreach (Node item in NavigationTree.SelectedNode.Nodes)
                        {
                            StrategyNode luaNode = (StrategyNode)item.Tag;
                            if (luaNode.IsNUll)
                                continue;

                            var luaFileName = Path.GetFileName(luaNode.FullPath);
                            // 文件已经损坏，无法复制去转换
                            if (!File.Exists(luaNode.FullPath))
                            {
                                MessageBox.Show("Lua文件" + luaFileName + "已经损坏，无法转换成系统Lua文件。"
                                    , "无法转换", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                continue;
                            }

                            // System Model Lua folder full path
                            var newLuaFile = Application.StartupPath + Strings.SystemModeLuaPath + luaFileName;

                            if (File.Exists(newLuaFile))
                            {
                                if (MessageBox.Show("系统Lua文件目录下已经存在一个名为" + luaFileName + "的Lua文件，是否替换现有文件？\n" +
                                      "替换后原有文件将无法恢复。", "是否替换", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                                   == DialogResult.No)
                                    continue;
                            }

                            // COPY 文件
                            File.Copy(luaNode.FullPath, newLuaFile, true);

                            //添加到配置文件
                            var result = sm.AddSystemModeLuaFileByFullName(systemModelConfigFullPath, targetCategoryFullPath, targetCategoryName, luaFileName, luaFileName);
                            // The file name is passed as both the file and the display name here,
                            // unlike the single-file case, which passes the tree text. Because the
                            // copy already happened, a false result leaves the copied file in the
                            // system Lua folder.
                            if (!result)
                            {
                                MessageBox.Show("Lua文件" + luaFileName + "转换成系统Lua文件失败", "转换失败"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }

                        }

                        // The tree is rebuilt once, after all children are processed, rather than
                        // after each file.
                        UpdateStrategyNodes();
                        return;
                    }
                case "usermodelluafile":  // Lua 文件
                    {
                        // For a single file the category is picked before the source is checked,
                        // so a missing file is reported only after the dialog closes.
                        if (frmRefer.ShowDialog() != DialogResult.OK)
                            return;
                        if (frmRefer.Environment == null)
                            return;

                        targetCategoryName = frmRefer.Environment["name"].ToString();
                        targetCategoryFullPath = frmRefer.Environment["fullPath"].ToString();

                        var luaFileName = Path.GetFileName(selNode.FullPath);
                        // 文件已经损坏，无法复制
                        if (!File.Exists(selNode.FullPath))
                        {
                            MessageBox.Show("Lua文件" + luaFileName + "已经损坏，无法转换成系统Lua文件。", "无法转换"
                                , MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            return;
                        }

                        var newLuaFile = Application.StartupPath + Strings.SystemModeLuaPath + luaFileName;
                        if (File.Exists(newLuaFile))
                        {
                            if (MessageBox.Show("系统Lua文件目录下已经存在一个名为" + luaFileName + "的Lua文件，是否替换现有文件？\n" +
                                  "替换后原有文件将无法恢复。", "是否替换", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                               == DialogResult.No)
                                return;
                        }

                        File.Copy(selNode.FullPath, newLuaFile, true);
                        // 添加到配置文件
                        var result = sm.AddSystemModeLuaFileByFullName(systemModelConfigFullPath, targetCategoryFullPath, targetCategoryName, luaFileName, NavigationTree.SelectedNode.Text);
                        // Here the node's displayed text, not its file name, is registered as the
                        // display name.
                        if (!result)
                        {
                            MessageBox.Show("Lua文件" + luaFileName + "转换成系统Lua文件失败", "转换失败"
                                , MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }

                        UpdateStrategyNodes();
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete()
        {
            if (NavigationTree.SelectedNode == null)
                return false;
            StrategyNode selNode = (StrategyNode)NavigationTree.SelectedNode.Tag;
            if (selNode.IsNUll) return false;
            // Returns true only for the three category types, after running the delete menu
            // handler with null sender and arguments. Any other type returns false and deletes
            // nothing.
            switch (selNode.NodeType.ToLower())
            {
                case "category":
                case "usermodelcategory":
                case "systemmodelcategory":
                    deleteMenuItem_Click(null, null);
                    return true;
                default: return false;
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            if (NavigationTree.SelectedNode == null)
                return;
            if ((((StrategyNode)(NavigationTree.SelectedNode.Tag)).IsNUll))
                return;
            NavigationTree.LabelEdit = true;
            // beforeEditName has to be stored before BeginEdit, because
            // NavigationTree_AfterLabelEdit uses it to detect an unchanged name and passes it to
            // the configuration calls as the old name.
            beforeEditName = NavigationTree.SelectedNode.Text;
            NavigationTree.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// 数值设置完毕后
        /// </summary>
        private void NavigationTree_AfterLabelEdit(TreeControl tc, Crownwood.DotNetMagic.Controls.LabelEditEventArgs e)
        {
            StrategyNode node = (StrategyNode)e.Node.Tag;
            if (node.IsNUll)
                return;
            // A label that is empty or only spaces is rejected with a message, and the edit is
            // cancelled.
            if (e.Label != null && string.IsNullOrEmpty((e.Label).Trim()))
            {
                MessageBox.Show("必须输入名称。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
                return;
            }
            // An empty string was already rejected above, so this cancels a null label, which
            // shows no message.
            if (string.IsNullOrEmpty(e.Label))
            {
                if (e.Label != null)
                    MessageBox.Show("必须输入名称。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
                return;
            }
            // The test is exact-case, so only types written "Category" get the 16-character limit,
            // and it counts the whole label, including any extension.
            if (node.NodeType == "Category" && e.Label.Length > 16)
            {
                e.Cancel = true;
                MessageBox.Show("您输入的字符太长。最多只能输入16个字符", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string newLabel = null;
            // Everything from the last dot onward is dropped and the rest trimmed. For example,
            // "calc.v2.lua" becomes "calc.v2", and a category label "v1.2" becomes "v1".
            if (e.Label.LastIndexOf('.') != -1)
            {
                newLabel = e.Label.Substring(0, e.Label.LastIndexOf('.')).Trim();
            }
            else
            {
                newLabel = e.Label.Trim();
            }
            // The 32-character limit applies to the name without its extension.
            if (newLabel.Length > 32)
            {
                MessageBox.Show("您输入的字符太长。最多只能输入32个字符", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            // File nodes get their extension back whatever was typed after the last dot, so
            // "calc.txt" on a Lua node becomes "calc.lua". Other types keep the stripped name.
            switch (node.NodeType.ToLower())
            {
                case "luafile":
                case "usermodelluafile":
                case "systemmodelluafile":
                    newLabel = newLabel + ".lua";
                    break;
                case "xmlfile":
                    newLabel += ".xml";
                    break;
            }

            // Dots are removed before the character check so the extension separator is not
            // reported. A non-empty result from Tools.IsHzOrSpecChar holds the offending
            // characters and is shown in the message.
            var pureLabel = newLabel.Replace(".", string.Empty);
            var isHzOrSpecChar = Tools.IsHzOrSpecChar(pureLabel);
            if ((!string.IsNullOrEmpty(isHzOrSpecChar)))
            {
                MessageBox.Show(string.Format(Strings.IsHzOrSpecCharErrMsg, "名称", isHzOrSpecChar), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            // For Lua file types, Tools.CheckDuplicationLuaFile returns a non-empty string when
            // the name is already taken, and that string is shown to the user.
            if (node.NodeType.ToLower() == "usermodelluafile" || node.NodeType.ToLower() == "systemmodelluafile" || node.NodeType.ToLower() == "luafile")
            {
                //检查是目录是否已经有同名
                string filename = Tools.CheckDuplicationLuaFile(newLabel);
                if (filename != "")
                {
                    MessageBox.Show(filename + "\n目录已经有同名的函数！请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
            }
            StrategyNode strategynodee;

            // 没有真正有改变
            if (newLabel == beforeEditName)
            {
                // beforeEditName is the node text, which for file nodes includes the extension.
                // Since the extension was re-added above, leaving "calc.lua" unchanged yields
                // "calc.lua" and cancels here without touching files or configuration.
                e.Cancel = true;
                return;
            }

            // 判断是否已经存在同名的节点
            foreach (Node item in e.Node.Parent.Nodes)
            {
                // Siblings are compared by exact, case-sensitive text. The node itself cannot
                // match here because an unchanged name was handled above.
                if (item.Text == newLabel)
                {
                    MessageBox.Show(newLabel + "已经存在!", "文件名重复", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                    return;
                }
            }

            // Local and user-model renames use configRoot, and system ones use systemConfiqRoot.
            var strategyManager = new StrategyManager();
            var configRoot = Application.StartupPath + Strings.StrategyConfigPath;
            var systemConfiqRoot = Application.StartupPath + Strings.SysStrategyConfigPath;
            var isSqlite = false;
            // gdsFile is used only by the luafile, xmlfile and strategys branches.
            var gdsFile = new GDSFile(node.StrategyPath);
            // 节点更名
            try
            {
                // Each branch first updates the stored record (the GDS file or a configuration)
                // and stops with break if that returns false. The tree, and any file on disk,
                // change only after the record accepts the new name.
                switch (node.NodeType.ToLower())
                {
                    case "luafile":
                        #region 2007-10-9
                        // The GDS entry is matched by the old file name without its directory.
                        if (!gdsFile.UpdateGdsFile(System.IO.Path.GetFileName(node.FullPath), newLabel, node.NodeType))
                            break;

                        // 更改后对应文件的fullPath
                        string luaFileFullPath = Path.GetDirectoryName(node.FullPath) + "\\" + newLabel;

                        // The new path keeps the old directory, so "dir\old.lua" renamed to
                        // "new.lua" becomes "dir\new.lua".
                        File.Move(node.FullPath, luaFileFullPath);
                        // This event is raised after the move but before node.FullPath changes, so
                        // it carries the old path together with the new name.
                        OpenLuaEventArgs refreshLuaCanvas = new OpenLuaEventArgs(node.FullPath, newLabel, node.NodeType);
                        NavigationControl.OnOpenLuaFile(refreshLuaCanvas);
                        node.FullPath = luaFileFullPath;
                        e.Node.Tag = node;
                        e.Node.Text = newLabel;
                        // The parent is taken from the selected node, which is the edited node
                        // when editing was started by renameMenuItem_Click. Without a parent
                        // StrategyNode, the parent sync and refresh are skipped.
                        if ((NavigationTree.SelectedNode.Parent == null) || (NavigationTree.SelectedNode.Parent.Tag == null))
                            break;
                        // 同步lua文件与父节点category
                        strategynodee = (StrategyNode)NavigationTree.SelectedNode.Parent.Tag;
                        if (strategynodee.IsNUll)
                            break;
                        // The parent stores the full path of its Lua file, which must follow the
                        // move.
                        strategynodee.LuaFileName = luaFileFullPath;
                        NavigationTree.SelectedNode.Parent.Tag = strategynodee;
                        // The Refresh event for the node's StrategyType is raised only after the
                        // parent record is updated.
                        OpenLuaEventArgs fresh = new OpenLuaEventArgs(LuaFileOperateEnum.Refresh, node.StrategyType);
                        NavigationControl.OnOpenLuaFile(fresh);
                        #endregion
                        break;
                    case "xmlfile":
                        #region 2007-10-9
                        // Mirrors the luafile branch, but updates the parent's XmlFileName
                        // instead.
                        if (!gdsFile.UpdateGdsFile(System.IO.Path.GetFileName(node.FullPath), newLabel, node.NodeType))
                            break;

                        // 更改后对应文件的fullPath
                        string xmlFileFullPath = Path.GetDirectoryName(node.FullPath) + "\\" + newLabel;

                        File.Move(node.FullPath, xmlFileFullPath);
                        OpenLuaEventArgs refreshXmlCanvas = new OpenLuaEventArgs(node.FullPath, newLabel, node.NodeType);
                        NavigationControl.OnOpenLuaFile(refreshXmlCanvas);
                        node.FullPath = xmlFileFullPath;
                        e.Node.Tag = node;
                        e.Node.Text = newLabel;
                        if ((NavigationTree.SelectedNode.Parent == null) || (NavigationTree.SelectedNode.Parent.Tag == null))
                            break;
                        // 同步xml文件与父节点category
                        var strategyNode = (StrategyNode)NavigationTree.SelectedNode.Parent.Tag;
                        if (strategyNode.IsNUll)
                            break;
                        strategyNode.XmlFileName = xmlFileFullPath;
                        NavigationTree.SelectedNode.Parent.Tag = strategyNode;
                        OpenLuaEventArgs freshx = new OpenLuaEventArgs(LuaFileOperateEnum.Refresh, node.StrategyType);
                        NavigationControl.OnOpenLuaFile(freshx);
                        #endregion
                        break;

                    case "strategys":  //改变GDS文件名
                        #region 2007-10-9
                        // For a strategy node the GDS record is matched by node.Name, and only
                        // StrategyName changes; no file is moved.
                        if (!gdsFile.UpdateGdsFile(node.Name, newLabel, node.NodeType))
                            break;

                        node.StrategyName = newLabel;
                        e.Node.Tag = node;
                        e.Node.Text = newLabel;
                        OpenLuaEventArgs refreshGds = new OpenLuaEventArgs(LuaFileOperateEnum.Refresh, node.StrategyType);
                        NavigationControl.OnOpenLuaFile(refreshGds);

                        #endregion
                        break;
                    case "category":
                        // Only localstrategy and systemstrategy categories are renamed. Any other
                        // StrategyType changes nothing, and the edit is then cancelled below.
                        switch (node.StrategyType.ToLower())
                        {
                            case "localstrategy":   // 本地策略目录
                                #region 2007-10-10
                                // The configuration entry is found by node.Category, which still
                                // holds the old name at this point.
                                if (!strategyManager.RenameLocalStrategyCategory(configRoot, node.Category, newLabel))
                                    break;

                                node.Category = newLabel;
                                e.Node.Tag = node;
                                e.Node.Text = newLabel;
                                // Every descendant stores the category name in its own
                                // StrategyNode, so all of them are updated as well.
                                UpdateChildNodeCategory(NavigationTree.SelectedNode, newLabel);

                                OpenLuaEventArgs luarefresh = new OpenLuaEventArgs(LuaFileOperateEnum.Refresh, node.StrategyType);
                                NavigationControl.OnOpenLuaFile(luarefresh);
                                #endregion
                                break;
                            case "systemstrategy":  // 系统策略目录
                                #region 2007-10-10
                                // System categories are renamed in the system configuration, and
                                // no refresh event is raised afterwards.
                                if (!strategyManager.RenameSystemStrategyCategory(systemConfiqRoot, node.Category, newLabel))
                                    break;

                                node.Category = newLabel;
                                e.Node.Tag = node;
                                e.Node.Text = newLabel;
                                UpdateChildNodeCategory(NavigationTree.SelectedNode, newLabel);

                                #endregion
                                break;
                        }
                        break;
                    case "usermodelcategory":  //个人类别
                        {
                            // User-model categories are found by the text from before the edit
                            // rather than by node.Category.
                            isSqlite = strategyManager.RenameUserModelCategory(configRoot, beforeEditName, newLabel);

                            if (!isSqlite)
                                break;

                            node.Category = newLabel;
                            e.Node.Tag = node;
                            e.Node.Text = newLabel;
                            UpdateChildNodeCategory(NavigationTree.SelectedNode, newLabel);

                            // The refresh passes node.Category, which now holds the new name,
                            // where the other branches pass StrategyType.
                            OpenLuaEventArgs usermodelfresh = new OpenLuaEventArgs(LuaFileOperateEnum.Refresh, node.Category);
                            NavigationControl.OnOpenLuaFile(usermodelfresh);
                            break;
                        }
                    case "usermodelluafile":
                        {
                            // Path.GetFileName drops anything up to the last path separator, so
                            // only a bare file name reaches the configuration and the move.
                            newLabel = Path.GetFileName(newLabel);
                            // This second duplicate test compares each sibling's ChineseName with
                            // the new name without its extension, which the text comparison above
                            // does not cover.
                            foreach (Node n in e.Node.Parent.Nodes)
                            {
                                if (n.Tag != null)
                                {
                                    strategynodee = (StrategyNode)n.Tag;
                                    if (!strategynodee.IsNUll && !string.IsNullOrEmpty(strategynodee.ChineseName) && strategynodee.ChineseName == Path.GetFileNameWithoutExtension(newLabel))
                                    {
                                        MessageBox.Show(newLabel + "已经存在!", "文件名重复", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }

                            // Both the old and the new name still include ".lua" here.
                            isSqlite = strategyManager.RenameUserModelLuaFile(configRoot, beforeEditName, newLabel);

                            if (!isSqlite)
                                break;

                            // The old path is saved first because node.FullPath is overwritten
                            // before File.Move needs it as the source.
                            var oldFullPath = node.FullPath;
                            e.Node.Text = newLabel;
                            node.FullPath = Path.GetDirectoryName(node.FullPath) + "\\" + newLabel;
                            e.Node.Tag = node;
                            File.Move(oldFullPath, node.FullPath);
                            OpenLuaEventArgs oldvalue = new OpenLuaEventArgs(oldFullPath, e.Node.Text, node.NodeType);
                            NavigationControl.OnOpenLuaFile(oldvalue);

                            // The whole tree is rebuilt after a user Lua file is renamed.
                            UpdateStrategyNodes();
                        }
                        break;
                    case "systemmodelcategory":
                        // System model categories are located by node.FullXmlNodePath together
                        // with the old name.
                        isSqlite = strategyManager.RenameSystemModelCategory(systemConfiqRoot, node.FullXmlNodePath, beforeEditName, newLabel);
                        // 未执行重命名
                        if (!isSqlite)
                            break;

                        node.Category = newLabel;
                        e.Node.Tag = node;
                        e.Node.Text = newLabel;
                        UpdateChildNodeCategory(NavigationTree.SelectedNode, newLabel);
                        break;

                    case "systemmodelluafile":
                        {
                            /*更改系统函数基于报表模型的文件
                             * 1、修改xml文件的name 属性
                             * 2、修改Lua文件的名字
                             */
                            newLabel = Path.GetFileNameWithoutExtension(newLabel);
                            // For system Lua files the configuration works with names without
                            // extension: "calc.lua" became "calc" above, and the old name is
                            // stripped the same way in the call below.
                            foreach (Node n in e.Node.Parent.Nodes)
                            {
                                if (n.Tag != null)
                                {
                                    strategynodee = (StrategyNode)n.Tag;
                                    // 有节点的ChineseName属性都等于改后名字, 证明改前的名字在系统节点中已经存在
                                    // 注意系统模型的lua文件节点的ChineseName不含后缀".lua"
                                    if (!strategynodee.IsNUll && !string.IsNullOrEmpty(strategynodee.ChineseName) && strategynodee.ChineseName == Path.GetFileNameWithoutExtension(newLabel))
                                    {
                                        MessageBox.Show(newLabel + "已经存在!", "文件名重复", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }

                            isSqlite = strategyManager.RenameSystemModelLuaFile(systemConfiqRoot, Path.GetFileNameWithoutExtension(beforeEditName), newLabel);

                            if (!isSqlite)
                                break;

                            // 更新对应节点的信息&节点信息
                            node.ChineseName = newLabel;
                            var oldFullPath = node.FullPath;
                            // The extension is added back only for the path and the node text,
                            // giving "dir\calc.lua" and "calc.lua".
                            node.FullPath = Path.GetDirectoryName(node.FullPath) + "\\" + newLabel + ".lua";

                            e.Node.Tag = node;
                            e.Node.Text = newLabel + ".lua";

                            File.Move(oldFullPath, node.FullPath);
                            OpenLuaEventArgs oldValue = new OpenLuaEventArgs(oldFullPath, e.Node.Text, node.NodeType);
                            // Unlike the user-model branch, this one does not rebuild the tree
                            // afterwards.
                            NavigationControl.OnOpenLuaFile(oldValue);
                        }
                        break;
                }
                // Cancel is set after every branch, whether it succeeded or not. On success the
                // node text was already set, extension included, and cancelling keeps the raw
                // typed label from being applied; on a refused rename the old text stays. An
                // exception skips this line.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // An exception from a file move or a configuration call is logged and shown, and
                // the catch does not set Cancel.
                log.Debug("重命名失败：\n", ex);
                MessageBox.Show("重命名失败，具体信息如下：" + ex.Message, "重命名失败"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 递归更新子节点的分类名
        /// </summary>
        /// <param name="categorynode">分类节点</param>
        /// <param name="categoryName">分类名</param>
        private void UpdateChildNodeCategory(Node categorynode, string categoryName)
        {
            // Recursion happens before the node's own Tag is updated, so descendants under a
            // null-tagged or IsNUll node are still reached. The category node passed in is not
            // changed itself; callers set its own Category.
            if (categorynode == null) return;
            foreach (Node node in categorynode.Nodes)
            {
                UpdateChildNodeCategory(node, categoryName);
                if (node.Tag != null)
                {
                    StrategyNode strategynode = (StrategyNode)node.Tag;
                    if (!strategynode.IsNUll)
                    {
                        strategynode.Category = categoryName;
                        // The modified StrategyNode is assigned back to Tag, as the rename handler
                        // does for the edited node.
                        node.Tag = strategynode;
                    }
                }
            }
        }



        /// <summary>
        /// 编辑区域鼠标单击事件
        /// </summary>
        private void NavigationTree_MouseDown(object sender, MouseEventArgs e)
        {
            // AfterSelect is detached around the programmatic selection, so choosing the node
            // under the cursor does not run NavigationTree_AfterSelect. It is reattached
            // immediately after.
            NavigationTree.ClearSelection();
            //防止AfterSelect事件启用
            NavigationTree.AfterSelect -= new NodeEventHandler(NavigationTree_AfterSelect);
            // GetNodeAt returns null when the click lands on empty space.
            NavigationTree.SelectedNode = NavigationTree.GetNodeAt(e.X, e.Y);
            NavigationTree.AfterSelect += new NodeEventHandler(NavigationTree_AfterSelect);
            if (NavigationTree.SelectedNode == null)
            {
                // The empty node type is announced once: currentNodeType is then cleared, so later
                // clicks on empty space send nothing further.
                if (!string.IsNullOrEmpty(currentNodeType))
                {
                    StrategyNodeTypeEventArgs args = new StrategyNodeTypeEventArgs(string.Empty, false, noPermissionTypeDic);
                    NavigationControl.OnSelectedNodeTypeChanged(args);
                    currentNodeType = string.Empty;
                }
                // Clicking empty space also hides the tree's context menu.
                HideTreeContentMenu();
            }
        }
    }
}
