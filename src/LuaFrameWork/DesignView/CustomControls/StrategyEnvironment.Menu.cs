/*
 * Handles the strategy navigator's context menu and tree selection. Open, create, add,
 * syntax-check, reuse, parse and close go through OperateLuaFile, which packs the selected node,
 * its files and the permission lists into an OpenLuaEventArgs for NavigationControl. Delete,
 * add-existing and the local/system conversions edit the local or system configuration through
 * StrategyManager, then call UpdateStrategyNodes to rebuild the tree after a success. Handlers
 * that need a selection read it through TryGetSelected and return quietly when nothing usable is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using Strings = DesignView.Util.Strings;

namespace DesignView.CustomControls
{
    /// <summary>
    /// The navigator's menu handlers: file operations go to the main form through
    /// NavigationControl.OnOpenLuaFile; deleting and moving between local and system strategies
    /// edit the strategy configuration files through StrategyManager.
    /// </summary>
    public partial class StrategyEnvironment
    {
        /// <summary>The navigator hosting this tree; it hands the tree's operations to the main form.</summary>
        public NavigationControl NavigationControl { get; set; }

        /// <summary>The selected node's strategy, or false when nothing usable is selected.</summary>
        private bool TryGetSelected(out StrategyNode sn)
        {
            // An out parameter must be assigned before any return, so the early false exit still
            // hands back a default node.
            sn = default(StrategyNode);
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null) return false;
            sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // A tag that is present but reports IsNUll counts the same as no selection.
            return !sn.IsNUll;
        }

        /// <summary>
        /// The startup folder and the Strings path are joined as plain text, so any separator
        /// between them must come from the Strings value.
        /// </summary>
        private static string LocalConfigPath
        {
            get { return Application.StartupPath + Strings.StrategyConfigPath; }
        }

        private static string SystemConfigPath
        {
            get { return Application.StartupPath + Strings.SysStrategyConfigPath; }
        }

        /// <summary>
        /// Hands an operation on the selected node to the main form, with the node's files when it is
        /// a whole strategy and the permission lists for a category listing.
        /// </summary>
        public void OperateLuaFile(LuaFileOperateEnum operate)
        {
            // Without an attached NavigationControl there is no receiver for the operation, so the
            // request is dropped silently.
            if (NavigationTree.SelectedNode == null || NavigationTree.SelectedNode.Tag == null || NavigationControl == null) return;
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // A group node (category, user, model) carries its name attribute only as the node's text.
            if (sn.Name == null) sn.Name = NavigationTree.SelectedNode.Text;
            OpenLuaEventArgs args = new OpenLuaEventArgs(operate, sn);
            // The file list is gathered for every node type. For a node whose tag and children
            // carry no file names, it is simply empty.
            args.StrategyFiles = GetStrategyFiles(NavigationTree.SelectedNode);
            args.NoPermissionTypeDic = noPermissionTypeDic;
            NavigationControl.OnOpenLuaFile(args);
        }

        /// <summary>The files of a strategy node: its own XML and Lua and those of its file nodes.</summary>
        private static string[] GetStrategyFiles(Node node)
        {
            // Keeps first-seen order and drops repeats with a case-sensitive match. Example:
            // XmlFileName "a.xml", LuaFileName "a.lua" and one child with FullPath "a.lua" give {
            // "a.xml", "a.lua" }.
            List<string> files = new List<string>();
            // The caller has already checked that the tag is not null.
            StrategyNode sn = (StrategyNode)node.Tag;
            foreach (string f in new string[] { sn.XmlFileName, sn.LuaFileName })
            {
                if (!string.IsNullOrEmpty(f) && !files.Contains(f)) files.Add(f);
            }
            // Only direct children are read. Untagged children and children whose FullPath is
            // empty are skipped.
            foreach (Node child in node.Nodes)
            {
                if (child.Tag == null) continue;
                StrategyNode file = (StrategyNode)child.Tag;
                if (!file.IsNUll && !string.IsNullOrEmpty(file.FullPath) && !files.Contains(file.FullPath)) files.Add(file.FullPath);
            }
            return files.ToArray();
        }

        private void NavigationTree_AfterSelect(TreeControl tc, NodeEventArgs e)
        {
            // Refreshes the context menu so it matches the newly selected node.
            UpdateSelectedNodeMenu(false);
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.Open);
        }

        private void createStrategyMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.CreateStrategy);
        }

        private void AddFileMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.CreateLua);
        }

        private void checkSyntaxMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.CheckSyntax);
        }

        private void reUseMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.ReUse);
        }

        private void parseMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.Parse);
        }

        private void colseFileMenuItem_Click(object sender, EventArgs e)
        {
            OperateLuaFile(LuaFileOperateEnum.Close);
        }

        /// <summary>
        /// Submit and upgrade do not go to the main form. They run their own author and type
        /// checks.
        /// </summary>
        private void submitStrategyMenuItem_Click(object sender, EventArgs e)
        {
            SubStrategy();
        }

        private void upgradeStrategyMenuItem_Click(object sender, EventArgs e)
        {
            UpgradeStrategy();
        }

        /// <summary>
        /// Deletes the selected strategy, category or module Lua file from its configuration after a
        /// confirmation; the main form first closes the files that go with it.
        /// </summary>
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            StrategyNode sn;
            if (!TryGetSelected(out sn)) return;
            // The default button is No, so pressing Enter cancels the deletion.
            if (MessageBox.Show("确定要删除" + NavigationTree.SelectedNode.Text + "吗？", "删除确认",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // The StrategyType match ignores case. It decides whether the system or the local
            // configuration file is edited.
            bool system = sn.StrategyType != null && sn.StrategyType.ToLower() == "systemstrategy";
            StrategyManager sm = new StrategyManager();
            List<string> categoryFiles = new List<string>();
            bool deleted = false;
            switch (sn.NodeType.ToLower())
            {
                case "strategys":
                    // Open files of the strategy are closed before the configuration entry is
                    // removed, even if that removal then fails.
                    OperateLuaFile(LuaFileOperateEnum.DeleteStrategy);
                    deleted = system
                        ? sm.DeleteSystemStrategy(SystemConfigPath, sn.Category, sn.StrategyPath)
                        : sm.DeleteStrategy(LocalConfigPath, sn.Category, sn.StrategyPath);
                    break;
                case "category":
                    // The category's files are only known once the deletion has collected them by
                    // ref. They are therefore closed after a successful deletion, and then the
                    // navigator is told that the category is gone.
                    deleted = system
                        ? sm.DeleteSystemStrategyCategory(SystemConfigPath, sn.FullXmlNodePath, sn.Category, ref categoryFiles)
                        : sm.DeleteUserCategory(LocalConfigPath, sn.FullXmlNodePath, sn.Category, ref categoryFiles);
                    if (deleted)
                    {
                        OpenLuaEventArgs close = new OpenLuaEventArgs(LuaFileOperateEnum.DeleteStrategy, sn);
                        close.StrategyFiles = categoryFiles.ToArray();
                        NavigationControl.OnOpenLuaFile(close);
                        NavigationControl.OnDeleteStrategyCategory(this);
                    }
                    break;
                case "usermodelcategory":
                    // The same method removes a whole user module category when its last flag is
                    // true, and a single Lua file when it is false, as in the next case.
                    deleted = sm.DeleteUserModel(LocalConfigPath, "UserModelCategory", sn.Name, sn.Name, true);
                    break;
                case "usermodelluafile":
                    OperateLuaFile(LuaFileOperateEnum.Delete);
                    deleted = sm.DeleteUserModel(LocalConfigPath, "UserModel", sn.Category, sn.FullPath, false);
                    break;
                case "systemmodelcategory":
                    deleted = sm.DeleteSyseteModel(SystemConfigPath, sn.Name);
                    break;
                case "systemmodelluafile":
                    OperateLuaFile(LuaFileOperateEnum.Delete);
                    // The system module entry is located by its XML path, its category and the
                    // bare file name taken from FullPath.
                    deleted = sm.DeleteSystemModeLuaByFullName(SystemConfigPath, sn.FullXmlNodePath, sn.Category, Path.GetFileName(sn.FullPath));
                    break;
                default:
                    // Any other node type leaves without a message and without rebuilding the
                    // tree.
                    return;
            }
            if (!deleted)
            {
                MessageBox.Show("删除" + NavigationTree.SelectedNode.Text + "失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The tree is rebuilt from the configuration files only after a successful deletion.
            UpdateStrategyNodes();
        }

        /// <summary>Adds an existing strategy (.gds) to the selected local category.</summary>
        private void openExistStrategyMenuItem_Click(object sender, EventArgs e)
        {
            StrategyNode sn;
            if (!TryGetSelected(out sn)) return;
            OpenFileDialog ofd = new OpenFileDialog();
            // Only .gds files are offered. The chosen path is written to the local configuration
            // as it is.
            ofd.Filter = "策略方案(*.gds)|*.gds";
            if (ofd.ShowDialog() != DialogResult.OK) return;
            // A category node's Category is its own name, a strategy's that of its category.
            if (!new StrategyManager().WirteLocalSolutionConfig(LocalConfigPath, sn.Category, ofd.FileName))
            {
                MessageBox.Show("添加策略" + Path.GetFileName(ofd.FileName) + "失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UpdateStrategyNodes();
        }

        /// <summary>"收藏策略": adds a system strategy to the local strategies, under the same category name.</summary>
        private void changeToLocalMenuItem_Click(object sender, EventArgs e)
        {
            StrategyNode sn;
            if (!TryGetSelected(out sn) || sn.NodeType.ToLower() != "strategys") return;
            StrategyManager sm = new StrategyManager();
            // A missing local category is created first. Its result is not checked, so a failure
            // only shows up through the write that follows.
            if (!sm.IsExistStrategyCategory(LocalConfigPath, sn.Category)) sm.AddUserStrategyCategory(LocalConfigPath, sn.Category);
            // The system configuration is left unchanged, so the strategy then appears under both
            // local and system.
            if (sm.WirteLocalSolutionConfig(LocalConfigPath, sn.Category, sn.StrategyPath))
            {
                UpdateStrategyNodes();
                return;
            }
            MessageBox.Show("收藏策略失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Moves a local strategy into the system strategies, under the same category name.</summary>
        private void changeToSystemStrategyMenuItem_Click(object sender, EventArgs e)
        {
            StrategyNode sn;
            if (!TryGetSelected(out sn) || sn.NodeType.ToLower() != "strategys") return;
            StrategyManager sm = new StrategyManager();
            // The system entry is written before the local one is removed. Because && stops at the
            // first false, a failed system write keeps the local entry, while a failed local
            // removal leaves the strategy in both and still shows the failure message.
            if (!sm.IsExistStrategyCategory(SystemConfigPath, sn.Category)) sm.AddSystemStrategyCategory(SystemConfigPath, sn.Category);
            if (sm.WriteSystemSolutionConfig(SystemConfigPath, sn.Category, sn.StrategyPath)
                && sm.DeleteStrategy(LocalConfigPath, sn.Category, sn.StrategyPath))
            {
                UpdateStrategyNodes();
                return;
            }
            MessageBox.Show("转换成系统策略失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Copies a system module Lua file into the user modules (the reverse of changeToSystemFunction).</summary>
        private void changeToLocalFunMenuItem_Click(object sender, EventArgs e)
        {
            StrategyNode sn;
            // Only system module Lua files can be copied. Every other node type is ignored.
            if (!TryGetSelected(out sn) || sn.NodeType.ToLower() != "systemmodelluafile") return;
            string luaFileName = Path.GetFileName(sn.FullPath);
            // The configuration may list a file that is gone from disk. In that case nothing is
            // copied or registered.
            if (!File.Exists(sn.FullPath))
            {
                MessageBox.Show("Lua文件" + luaFileName + "已经损坏，无法转换成用户Lua文件。", "无法转换", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Example: FullPath "...\\sys\\ma.lua" becomes the startup folder plus
            // UserModelLuaPath plus "ma.lua".
            string newLuaFile = Application.StartupPath + Strings.UserModelLuaPath + luaFileName;
            // An existing user file is kept only when the user answers No. Yes, the default
            // button, goes on to overwrite it.
            if (File.Exists(newLuaFile) && MessageBox.Show("用户Lua文件目录下已经存在一个名为" + luaFileName + "的Lua文件，是否替换现有文件？",
                "是否替换", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
            // Does nothing if the folder already exists. It only makes sure the copy has a target
            // folder.
            Directory.CreateDirectory(Path.GetDirectoryName(newLuaFile));
            File.Copy(sn.FullPath, newLuaFile, true);
            // Registers the copy in the local configuration under the same category, passing the
            // node's text. The result is not checked before the tree is rebuilt.
            new StrategyManager().AddUserModelLuaFile(LocalConfigPath, sn.Category, luaFileName, NavigationTree.SelectedNode.Text);
            UpdateStrategyNodes();
        }
    }
}
