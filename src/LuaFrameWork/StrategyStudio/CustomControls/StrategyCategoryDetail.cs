/*
 * Lists the strategies of one category in a read-only grid where only one whole row can be
 * selected. RefreshData loads the grid and keeps its arguments, so Delete can reload the same
 * category later. Every action builds a StrategyNode from the selected row. Run, publish, share
 * and delete hand that node to NavigationControl.OnRunStrategy to select it in the tree first.
 * Edit, submit and upgrade call the navigation's StrategyEnvironment with the node directly. Each
 * selection change enables or disables the main form's strategy buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DesignView.CustomControls;
using DesignView.Util;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.MainForms;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 策略分类的策略列表页：列出分类下的策略；对选中的策略运行、调试运行、编辑、提交、升级、发布、共享和删除，
    /// 这些操作交给导航中的策略树，与在树上选中该策略后操作相同
    /// </summary>
    public class StrategyCategoryDetail : BaseControl
    {
        private readonly DataGridView dgvStrategys = new DataGridView();
        private string categoryFullXmlNode;
        private string categoryName;
        private string strategyType;
        private string nodeType;
        private Dictionary<string, List<string>> noPermissionTypeDic;

        public StrategyCategoryDetail()
        {
            dgvStrategys.Dock = DockStyle.Fill;
            dgvStrategys.ReadOnly = true;
            dgvStrategys.AllowUserToAddRows = false;
            dgvStrategys.AllowUserToDeleteRows = false;
            dgvStrategys.RowHeadersVisible = false;
            dgvStrategys.MultiSelect = false;
            dgvStrategys.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvStrategys.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // This runs for every selection change, including those made by RefreshData, so the
            // buttons stay in step with the grid.
            dgvStrategys.SelectionChanged += delegate { GetSelectedRowType(); };
            // A RowIndex of -1 is the header row, so double-clicking a header does not open
            // anything.
            dgvStrategys.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) EditStrategy(); };
            Controls.Add(dgvStrategys);
        }

        private bool IsSystemStrategy
        {
            // Compared without regard to case. Any other value, null included, counts as a user
            // strategy.
            get { return string.Equals(strategyType, "systemstrategy", StringComparison.OrdinalIgnoreCase); }
        }

        private string ConfigPath
        {
            get { return Application.StartupPath + (IsSystemStrategy ? Strings.SysStrategyConfigPath : Strings.StrategyConfigPath); }
        }

        /// <summary>
        /// 读取分类下的策略；没有权限的策略路径不列出
        /// </summary>
        public void RefreshData(string categoryFullXmlNode, string categoryName, string strategyType, bool isKeepSelection,
            Dictionary<string, List<string>> noPermissionTypeDic, string nodeType)
        {
            this.categoryFullXmlNode = categoryFullXmlNode;
            this.categoryName = categoryName;
            this.strategyType = strategyType;
            this.nodeType = nodeType;
            this.noPermissionTypeDic = noPermissionTypeDic;
            // The GUID of the selected row is read before the data source is replaced, because
            // binding the new table drops the old rows.
            string selected = isKeepSelection ? SelectedValue("GUID") : null;
            List<string> noPermission = null;
            // The node type is lowercased before lookup. A missing key leaves noPermission null,
            // and an empty list is passed instead.
            if (noPermissionTypeDic != null && nodeType != null) noPermissionTypeDic.TryGetValue(nodeType.ToLower(), out noPermission);
            // Only system strategies get the extra path under the startup folder. User strategies
            // pass an empty string.
            DataTable table = new StrategyManager().GetCategoryStrategy(ConfigPath, categoryFullXmlNode, categoryName, IsSystemStrategy ? Application.StartupPath + Strings.sysssPath : string.Empty, noPermission ?? new List<string>());
            dgvStrategys.DataSource = table;
            // These columns stay in the table so SelectedStrategy can still read them; they are
            // only hidden from view.
            foreach (string hidden in new string[] { "GUID", "LuaFile", "XMLFile", "FullPath" })
            {
                if (dgvStrategys.Columns.Contains(hidden)) dgvStrategys.Columns[hidden].Visible = false;
            }
            // With no selection to keep, any row the grid selected while binding is cleared, and
            // the buttons are updated.
            if (selected == null) SetdataGridViewNoSelect();
            else foreach (DataGridViewRow row in dgvStrategys.Rows) row.Selected = row.Cells["GUID"].Value.ToString() == selected;
        }

        /// <summary>
        /// 操作按钮随选中的行：选中策略时可用，否则不可用
        /// </summary>
        public void GetSelectedRowType()
        {
            if (MainForm.Instance == null) return;
            // Passes whether a row is selected, so the strategy buttons follow the grid.
            MainForm.Instance.setStrategyButtionDisabled(dgvStrategys.SelectedRows.Count > 0);
        }

        public void SetdataGridViewNoSelect()
        {
            dgvStrategys.ClearSelection();
            GetSelectedRowType();
        }

        private string SelectedValue(string column)
        {
            // Returns null when there is no selection or the column does not exist. RefreshData
            // then treats this as "nothing to keep".
            if (dgvStrategys.SelectedRows.Count == 0 || !dgvStrategys.Columns.Contains(column)) return null;
            return dgvStrategys.SelectedRows[0].Cells[column].Value.ToString();
        }

        /// <summary>
        /// 选中行的策略节点；没有选中时提示并返回空节点
        /// </summary>
        private StrategyNode SelectedStrategy()
        {
            // When nothing is selected this default node is returned, and callers test IsNUll to
            // stop.
            StrategyNode node = new StrategyNode();
            if (dgvStrategys.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择策略。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return node;
            }
            DataGridViewRow row = dgvStrategys.SelectedRows[0];
            node.StrategyGuid = row.Cells["GUID"].Value.ToString();
            node.Name = node.StrategyName = row.Cells["Name"].Value.ToString();
            node.Author = row.Cells["Author"].Value.ToString();
            node.Category = row.Cells["Category"].Value.ToString();
            node.LuaFileName = row.Cells["LuaFile"].Value.ToString();
            node.XmlFileName = row.Cells["XMLFile"].Value.ToString();
            node.Version = row.Cells["CurrentVersion"].Value.ToString();
            node.FullPath = row.Cells["FullPath"].Value.ToString();
            node.Description = row.Cells["Description"].Value.ToString();
            node.StrategyType = strategyType;
            // The node type is fixed and the category's XML path is attached, because the row
            // itself has no tree node to take them from.
            node.NodeType = "strategys";
            node.FullXmlNodePath = categoryFullXmlNode;
            return node;
        }

        /// <summary>
        /// 在导航的策略树上选中这个策略，返回是否有选中的策略
        /// </summary>
        private bool SelectInNavigation(StrategyOperateEnum operate)
        {
            StrategyNode node = SelectedStrategy();
            if (node.IsNUll) return false;
            // The operate value tells the navigation which action to treat the selection as.
            NavigationControl.OnRunStrategy(new StrategyOperateEventArgs(node, operate));
            return true;
        }

        public void RunStrategy()
        {
            SelectInNavigation(StrategyOperateEnum.Start);
        }

        /// <summary>
        /// 打开选中的策略：导航树不列出分类下的策略，由策略文件打开
        /// </summary>
        public void EditStrategy()
        {
            StrategyNode node = SelectedStrategy();
            if (!node.IsNUll) MainForm.navigationControl.StrategyEnvironment.OpenStrategy(node.FullPath);
        }

        /// <summary>
        /// 提交、升级选中行的策略：导航树不列出分类下的策略，策略节点由选中行生成
        /// </summary>
        public void SubStrategy()
        {
            StrategyNode node = SelectedStrategy();
            if (!node.IsNUll) MainForm.navigationControl.StrategyEnvironment.SubStrategy(node);
        }

        public void UpgradeStrategy()
        {
            StrategyNode node = SelectedStrategy();
            if (!node.IsNUll) MainForm.navigationControl.StrategyEnvironment.UpgradeStrategy(node);
        }

        public void PublishStrategy()
        {
            // Publish, share and delete first select the node in the tree with Edit, and the
            // parameterless environment call that follows works from that tree selection.
            if (SelectInNavigation(StrategyOperateEnum.Edit)) MainForm.navigationControl.StrategyEnvironment.PublishStrategy();
        }

        public void ShareStrategy()
        {
            if (SelectInNavigation(StrategyOperateEnum.Edit)) MainForm.navigationControl.StrategyEnvironment.ShareStrategy();
        }

        /// <summary>
        /// 删除选中的策略，然后重新列出分类下的策略
        /// </summary>
        public void Delete()
        {
            // The list is reloaded only when Delete reports success. The stored arguments are
            // reused, with isKeepSelection false because the deleted row no longer exists.
            if (SelectInNavigation(StrategyOperateEnum.Edit) && MainForm.navigationControl.StrategyEnvironment.Delete())
            {
                RefreshData(categoryFullXmlNode, categoryName, strategyType, false, noPermissionTypeDic, nodeType);
            }
        }
    }
}
