/*
 * Manages the role-assignment part of the maintenance dialog: the modules granted to a role under
 * a chosen solution, and the strategies granted to a role module. Both grids use a 修改/取消/保存 toggle
 * in which the button caption holds the mode, only the checkbox and sort-order columns are
 * editable, and each changed row is sent to the web service before the grid is reloaded. Changed
 * module rows are marked by setting Tag to 1. Strategy rows keep their source DataRow in Tag, and
 * CellValueChanged copies edits into it, so only rows whose RowState is Modified are sent. The
 * flags m_ModuleUserCellValueChanged and m_ModuleStrategyCellValueChanged gate those handlers, so
 * filling a grid does not count as an edit. The file also tracks selected row indexes for other
 * grids, shows edit and delete buttons to non-admins only for rows they own, formats image and
 * HTML cells, and triggers a broadcast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 维护对话框。
    /// </summary>
    public partial class MaintenanceDialog : Form
    {

        #region ModuleUser
        /// <summary>
        /// 更新角色模块。
        /// </summary>
        /// <param name="row"></param>
        private void UpdateModuleUserRow(DataGridViewRow row)
        {
            // Without a web service nothing can be sent, so the row is skipped silently.
            if (m_WebService == null)
            {
                return;
            }

            // 进行更新。
            try
            {
                // Every cell read here must hold a boxed int or bool. A wrong type or a null cell
                // makes the cast throw, and the catch below logs the error and skips this row.
                WebServicesInterface.GDTSModuleRole moduleRole = new WebServicesInterface.GDTSModuleRole();
                moduleRole.ModuleID = (int)row.Cells["ModuleUserModuleID"].Value;
                moduleRole.RoleID = (int)row.Cells["ModuleUserRoleID"].Value;
                moduleRole.RoleModuleID = (int)row.Cells["ModuleUserRoleModuleID"].Value;
                // RoleSolutionID is taken from the row currently selected in the solution-user
                // grid, not from the module row. The module grid must therefore still belong to
                // that selection when saving.
                moduleRole.RoleSolutionID = (int)dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserRoleSolutionID"].Value;
                // The grid's checkbox cells hold bool values, while the service record stores them
                // as 1 for true and 0 for false.
                moduleRole.CanOpen = ((Boolean)row.Cells["ModuleUserCanOpenColumn"].Value == true ? 1 : 0);
                moduleRole.CanDisplay = ((Boolean)row.Cells["ModuleUserCanDisplayColumn"].Value == true ? 1 : 0);
                // Sort order defaults to 0. int.TryParse sets its out value to 0 on failure, so
                // "12" gives 12 while "abc" or an empty cell gives 0.
                int sortOrder = 0;
                if (row.Cells["ModuleUserSortOrder"].Value != null)
                {
                    int.TryParse(row.Cells["ModuleUserSortOrder"].Value.ToString(), out sortOrder);
                }
                moduleRole.SortOrder = sortOrder;

                // Exactly one service call is made per row. Exceptions are caught here, so a
                // failing row is logged and the caller's loop goes on with the next row.
                m_WebService.GDTSModuleRoleUpdate(moduleRole);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 删除模块。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonModuleUserDelete_Click(object sender, EventArgs e)
        {
            // An empty grid or a missing service ends the handler before the confirmation prompt
            // appears.
            if (m_WebService == null ||
                dataGridViewModuleUser.Rows.Count == 0)
            {
                return;
            }
            // 提示。
            if (MessageBox.Show(@"确定删除当前所有选中的模块信息吗?", @"删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // 进行删除。
            try
            {
                // Each selected row is deleted by its RoleModuleID. Text that does not parse as an
                // int is skipped. A null cell makes ToString throw, which ends the loop: deletions
                // already made stay, and the refresh below is skipped.
                foreach (DataGridViewRow row in dataGridViewModuleUser.SelectedRows)
                {
                    string roleModuleID = row.Cells["ModuleUserRoleModuleID"].Value.ToString();
                    int roleModuleIDInt = -1;
                    if (int.TryParse(roleModuleID, out roleModuleIDInt))
                    {
                        m_WebService.GDTSModuleRoleDelete(roleModuleIDInt);
                    }
                }
                // The grid is reloaded once after all deletions, not once per row.
                RefreshModuleRoleSolution();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 编辑模块。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonModuleUserModify_Click(object sender, EventArgs e)
        {
            // The same guard is used by delete and save, so an empty grid cannot enter edit mode.
            if (m_WebService == null ||
                dataGridViewModuleUser.Rows.Count == 0)
            {
                return;
            }
            // 修改状态。
            if (toolStripButtonModuleUserModify.Text == @"修改")
            {
                // The caption is the mode state. "修改" means view mode, and switching to "取消"
                // enters edit mode. Edit mode shows Save, disables the up and down buttons so rows
                // cannot be reordered mid-edit, and unlocks the grid.
                toolStripButtonModuleUserModify.Text = @"取消";
                toolStripButtonModuleUserSave.Visible = true;
                btnModuleUp.Enabled = false;
                btnModuleDown.Enabled = false;
                dataGridViewModuleUser.ReadOnly = false;
                // Unlocking the whole grid makes every column writable, so each column is locked
                // again except the two checkboxes and the sort order.
                foreach (DataGridViewColumn column in dataGridViewModuleUser.Columns)
                {
                    switch (column.Name)
                    {
                        case @"ModuleUserCanDisplayColumn":
                        case @"ModuleUserCanOpenColumn":
                        case "ModuleUserSortOrder":
                            column.ReadOnly = false;
                            break;
                        default:
                            column.ReadOnly = true;
                            break;
                    }
                }
            }
            else if (toolStripButtonModuleUserModify.Text == @"取消")
            {
                // Cancel does not reset the caption here. It reloads from the service through
                // RefreshModuleRoleSolution, which discards any unsaved cell edits.
                RefreshModuleRoleSolution();
            }
        }

        /// <summary>
        /// 保存模块。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonModuleUserSave_Click(object sender, EventArgs e)
        {
            if (m_WebService == null ||
                dataGridViewModuleUser.Rows.Count == 0)
            {
                return;
            }
            // Moving the current cell ends any edit still in progress and commits it.
            // CellValueChanged then tags that row before the loop below reads the tags.
            dataGridViewModuleUser.CurrentCell = dataGridViewModuleUser.Rows[0].Cells[0];
            // 进行修改，使用dataGridView自带修改功能。
            foreach (DataGridViewRow row in dataGridViewModuleUser.Rows)
            {
                // Only rows that CellValueChanged tagged with 1 are sent. Untouched rows have a
                // null Tag and are skipped.
                if (row.Tag != null && (int)row.Tag == 1)
                {
                    UpdateModuleUserRow(row);
                }
            }
            // The reload replaces the rows, which also drops the Tag markers.
            RefreshModuleRoleSolution();
        }

        /// <summary>
        /// 新增模块。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonModuleUserAdd_Click(object sender, EventArgs e)
        {
            // 获取当前已添加的模块。
            List<int> addRoleModuleStrategyIDs = new List<int>();
            // The IDs of modules already in the grid are collected and passed to the add dialog. A
            // row whose module ID cell is not a boxed int throws here, before the try block below.
            foreach (DataGridViewRow row in dataGridViewModuleUser.Rows)
            {
                addRoleModuleStrategyIDs.Add((int)row.Cells["ModuleUserModuleID"].Value);
            }
            // 获取当前最大顺序号。
            int addRoleModuleStrategyMaxSortID = 0;
            // The sort order of the last displayed row is taken as the current maximum. For rows
            // with sort orders 1, 2 and 5 this gives 5. An empty grid gives 0.
            if (dataGridViewModuleUser.Rows.Count > 0)
            {
                addRoleModuleStrategyMaxSortID = (int)dataGridViewModuleUser.Rows[dataGridViewModuleUser.Rows.Count - 1].Cells["ModuleUserSortOrder"].Value;
            }

            // The tree selection supplies the role ID. Without it the dialog cannot be built, so
            // the user is prompted instead.
            if (treeViewUserModule.SelectedNode == null)
            {
                MessageBox.Show(@"请先选择一个角色或DTS用户!", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // 新增。
            try
            {
                // The tree node's Tag is expected to hold the role ID as an int. The solution ID
                // again comes from the current solution-user row, and a null row there throws and
                // is logged.
                int roleID = (int)treeViewUserModule.SelectedNode.Tag;
                int solutionID = (int)dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserRoleSolutionID"].Value;
                using (MaintenanceAddRoleModuleDialog dialog = new MaintenanceAddRoleModuleDialog(m_WebService, addRoleModuleStrategyIDs, addRoleModuleStrategyMaxSortID, roleID, solutionID, m_NoPictureImageSmall, m_IconsDic) { StartPosition = FormStartPosition.CenterParent })
                {
                    // The grid is reloaded only when the add dialog closes with OK. Cancelling
                    // leaves the grid untouched.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        RefreshModuleRoleSolution();
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region ModuleStrategy
        /// <summary>
        /// 上移模块策略。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpModuleStrategy_Click(object sender, EventArgs e)
        {
            // With no current row there is nothing to move.
            if (dataGridViewModuleStrategy.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow currentRow = dataGridViewModuleStrategy.CurrentRow;
            // The first row cannot move up.
            if (currentRow.Index > 0)
            {
                int currentIndex = currentRow.Index;
                // The sort orders of the current row and the row above are swapped. For example,
                // index 3 with sort 7 and index 2 with sort 4 become 4 and 7. These assignments
                // raise CellValueChanged, which writes the new values into each row's DataRow.
                int currentSortOrder = (int)currentRow.Cells["ColumnSortOrder"].Value;
                currentRow.Cells["ColumnSortOrder"].Value = dataGridViewModuleStrategy.Rows[currentIndex - 1].Cells["ColumnSortOrder"].Value;
                dataGridViewModuleStrategy.Rows[currentIndex - 1].Cells["ColumnSortOrder"].Value = currentSortOrder;
                // The same row object is removed and inserted one place higher, so the displayed
                // order matches the swapped values. It is then reselected so focus follows it.
                dataGridViewModuleStrategy.Rows.Remove(currentRow);
                dataGridViewModuleStrategy.Rows.Insert(currentIndex - 1, currentRow);
                currentRow.Selected = true;
                dataGridViewModuleStrategy.CurrentCell = currentRow.Cells[0];
                // After the move, index currentIndex holds the displaced neighbour and
                // currentIndex - 1 holds the moved row. Both are sent at once, so a move needs no
                // Save, and UpdateModuleStrategyRow sends each row only if its DataRow is
                // Modified.
                UpdateModuleStrategyRow(dataGridViewModuleStrategy.Rows[currentIndex]);
                UpdateModuleStrategyRow(dataGridViewModuleStrategy.Rows[currentIndex - 1]);
            }
        }

        /// <summary>
        /// 下移模块策略。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownModuleStrategy_Click(object sender, EventArgs e)
        {
            if (dataGridViewModuleStrategy.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow currentRow = dataGridViewModuleStrategy.CurrentRow;
            // The last row cannot move down. Otherwise this mirrors the move-up handler with the
            // neighbour at index + 1.
            if (currentRow.Index < dataGridViewModuleStrategy.Rows.Count - 1)
            {
                int currentIndex = currentRow.Index;
                int currentSortOrder = (int)currentRow.Cells["ColumnSortOrder"].Value;
                currentRow.Cells["ColumnSortOrder"].Value = dataGridViewModuleStrategy.Rows[currentIndex + 1].Cells["ColumnSortOrder"].Value;
                dataGridViewModuleStrategy.Rows[currentIndex + 1].Cells["ColumnSortOrder"].Value = currentSortOrder;
                dataGridViewModuleStrategy.Rows.Remove(currentRow);
                dataGridViewModuleStrategy.Rows.Insert(currentIndex + 1, currentRow);
                currentRow.Selected = true;
                dataGridViewModuleStrategy.CurrentCell = currentRow.Cells[0];
                // Index currentIndex now holds the neighbour that moved up, and currentIndex + 1
                // holds the moved row. Both are saved immediately.
                UpdateModuleStrategyRow(dataGridViewModuleStrategy.Rows[currentIndex]);
                UpdateModuleStrategyRow(dataGridViewModuleStrategy.Rows[currentIndex + 1]);
            }
        }

        /// <summary>
        /// 删除模块策略。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonDeleteModuleStrategy_Click(object sender, EventArgs e)
        {
            // This follows the same confirm, delete and reload pattern as module deletion, keyed
            // on RoleModuleItemID.
            if (m_WebService == null ||
                dataGridViewModuleStrategy.Rows.Count == 0)
            {
                return;
            }
            // 提示。
            if (MessageBox.Show(@"确定删除当前所有选中的模块策略吗?", @"删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // 进行删除。
            try
            {
                // Each selected strategy row is deleted. A non-numeric ID is skipped, and a null
                // cell throws, which ends the loop and skips the reload.
                foreach (DataGridViewRow row in dataGridViewModuleStrategy.SelectedRows)
                {
                    string roleModuleItemID = row.Cells["ColumnRoleModuleItemID"].Value.ToString();
                    int roleModuleItemIDInt = -1;
                    if (int.TryParse(roleModuleItemID, out roleModuleItemIDInt))
                    {
                        m_WebService.GDTSModuleItemRoleDelete(roleModuleItemIDInt);
                    }
                }
                // RefreshModuleStrategy reloads the strategies and also returns the toolbar to
                // view mode.
                RefreshModuleStrategy();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 编辑模块策略。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonModifyModuleStrategy_Click(object sender, EventArgs e)
        {
            // An empty grid or a missing service leaves the mode unchanged.
            if (m_WebService == null ||
                dataGridViewModuleStrategy.Rows.Count == 0)
            {
                return;
            }
            // 修改状态。
            if (toolStripButtonModifyModuleStrategy.Text == "修改")
            {
                // As with the module grid, the caption is the mode state. Edit mode shows Save,
                // disables reordering and unlocks only the two checkbox columns and the sort-order
                // column.
                toolStripButtonModifyModuleStrategy.Text = "取消";
                toolStripButtonSaveModuleStrategy.Visible = true;
                btnUpModuleStrategy.Enabled = false;
                btnDownModuleStrategy.Enabled = false;
                dataGridViewModuleStrategy.ReadOnly = false;
                foreach (DataGridViewColumn column in dataGridViewModuleStrategy.Columns)
                {
                    switch (column.Name)
                    {
                        case @"ColumnStrategyCanDisplay":
                        case @"ColumnStrategyCanOpen":
                        case "ColumnSortOrder":
                            column.ReadOnly = false;
                            break;
                        default:
                            column.ReadOnly = true;
                            break;
                    }
                }
            }
            else if (toolStripButtonModifyModuleStrategy.Text == "取消") // 查看。
            {
                // Cancel reloads through RefreshModuleStrategy. That method resets the caption,
                // hides Save, re-enables the arrows and locks the grid. It also replaces the
                // edited DataRows with a fresh table.
                RefreshModuleStrategy();
            }
        }
        /// <summary>
        /// 更新模块策略行。
        /// </summary>
        /// <param name="row"></param>
        private void UpdateModuleStrategyRow(DataGridViewRow row)
        {
            // Without a web service the row is not sent.
            if (m_WebService == null)
            {
                return;
            }
            // Tag is expected to hold the DataRow that RefreshModuleStrategy attached to this grid
            // row. The cast sits outside the try block.
            DataRow dataRow = (DataRow)row.Tag;
            // Only rows whose state is Modified are sent. The writes that CellValueChanged makes
            // into the DataRow produce that state, so unchanged rows cost no service call.
            if (dataRow.RowState != DataRowState.Modified)
            {
                return;
            }

            // 进行更新。
            try
            {
                // The record is built entirely from the DataRow, not from the grid cells. Edits
                // reach the service only for the fields CellValueChanged copies into the row:
                // CanDisplay, CanOpen and SortOrder.
                WebServicesInterface.GDTSModuleItemRole moduleItemRole = new WebServicesInterface.GDTSModuleItemRole();
                moduleItemRole.RoleModuleItemID = (int)dataRow["RoleModuleItemID"];
                moduleItemRole.RoleModuleID = (int)dataRow["RoleModuleID"];
                moduleItemRole.RoleID = (int)dataRow["RoleID"];
                // These int casts throw if a column holds DBNull. The error is then logged and the
                // row is not updated.
                moduleItemRole.IsVMLuaSS = (int)dataRow["IsVMLuaSS"];
                // The DataRow indexer returns DBNull.Value rather than null for database nulls,
                // and DBNull.ToString() gives an empty string. A null column therefore still ends
                // up as "".
                moduleItemRole.TemplateStrategyID = dataRow["TemplateStrategyID"] != null ? dataRow["TemplateStrategyID"].ToString() : "";
                moduleItemRole.TemplateVersionID = dataRow["TemplateVersionID"] != null ? dataRow["TemplateVersionID"].ToString() : "";
                // Only the first character of the text is kept, so "2" gives '2'. An empty or
                // DBNull value gives "", indexing [0] then throws, and the row is logged and
                // skipped.
                moduleItemRole.PublishType = dataRow["PublishType"] != null ? dataRow["PublishType"].ToString()[0] : '0';
                moduleItemRole.StrategyGUID = dataRow["StrategyGUID"] != null ? dataRow["StrategyGUID"].ToString() : "";
                moduleItemRole.StrategyName = dataRow["StrategyName"] != null ? dataRow["StrategyName"].ToString() : "";
                moduleItemRole.VMLuaSS_Version = dataRow["VMLuaSS_Version"] != null ? dataRow["VMLuaSS_Version"].ToString() : "";
                moduleItemRole.DTSUserID = dataRow["DTSUserID"] != null ? dataRow["DTSUserID"].ToString() : "";
                moduleItemRole.CanOpen = (int)dataRow["CanOpen"];
                moduleItemRole.CanDisplay = (int)dataRow["CanDisplay"];
                moduleItemRole.IconURL = dataRow["IconURL"] == null ? "" : dataRow["IconURL"].ToString();
                int sortOrder = 0;
                // The value is parsed from its text form, and anything unparsable becomes 0.
                if (dataRow["SortOrder"] != null)
                {
                    int.TryParse(dataRow["SortOrder"].ToString(), out sortOrder);
                }
                moduleItemRole.SortOrder = sortOrder;
                moduleItemRole.ReserveString = dataRow["ReserveString"] == null ? "" : dataRow["ReserveString"].ToString();
                moduleItemRole.Description = dataRow["Description"] == null ? "" : dataRow["Description"].ToString();
                // One update call is made per modified row. Service failures are caught and logged
                // here, so the caller's loop goes on.
                m_WebService.GDTSModuleItemRoleUpdate(moduleItemRole);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 标记修改的模块用户。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewModuleUser_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The row holding focus is marked, not e.RowIndex. The flag keeps values written
            // during loading from marking rows as changed.
            if (dataGridViewModuleUser.CurrentRow != null && m_ModuleUserCellValueChanged)
            {
                dataGridViewModuleUser.CurrentRow.Tag = 1;
            }
        }

        /// <summary>
        /// 改变选中的模块用户。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewModuleUser_SelectionChanged(object sender, EventArgs e)
        {
            // This is gated by the solution-user flag, not the module-user flag. Selecting a
            // module row reloads its strategies only while that flag is set.
            if (dataGridViewModuleUser.CurrentRow != null && m_SolutionUserCellValueChanged)
            {
                RefreshModuleStrategy();
            }
        }

        /// <summary>
        /// 刷新模块策略信息。
        /// </summary>
        private void RefreshModuleStrategy()
        {
            // View mode is restored first, so even the early return below leaves the toolbar and
            // grid locked.
            toolStripButtonModifyModuleStrategy.Text = "修改";
            toolStripButtonSaveModuleStrategy.Visible = false;
            btnUpModuleStrategy.Enabled = true;
            btnDownModuleStrategy.Enabled = true;
            dataGridViewModuleStrategy.ReadOnly = true;

            // A module row with a RoleModuleID and a tree node with a Tag are required. When
            // either is missing, the existing strategy rows are left as they are.
            if (dataGridViewModuleUser.CurrentRow == null ||
                treeViewUserModule.SelectedNode == null || treeViewUserModule.SelectedNode.Tag == null ||
                dataGridViewModuleUser.CurrentRow.Cells["ModuleUserRoleModuleID"].Value == null)
            {
                return;
            }

            try
            {
                int roleID = (int)treeViewUserModule.SelectedNode.Tag;
                int roleModuleID = (int)dataGridViewModuleUser.CurrentRow.Cells["ModuleUserRoleModuleID"].Value;

                // The table is fetched before anything is cleared. If the call throws, the old
                // rows stay on screen.
                System.Data.DataTable dataTable = m_WebService.GDTSModuleItemRoleGet(roleID, roleModuleID);

                // The flag is turned off so that the cell values assigned while filling do not
                // reach CellValueChanged and mark the DataRows Modified.
                m_ModuleStrategyCellValueChanged = false;
                dataGridViewModuleStrategy.Rows.Clear();
                m_ExistModuleStrategy.Clear();

                foreach (DataRow row in dataTable.Rows)
                {
                    int index = dataGridViewModuleStrategy.Rows.Add();

                    // IsVMLuaSS picks the row kind. With 0 the row shows as L2C with the template
                    // ID and version. With 1 it shows as VMLua with the GUID and VMLuaSS version.
                    // Any other value leaves the type, ID and version cells empty.
                    int isVMLuaSS = row["IsVMLuaSS"] == null ? -1 : (int)row["IsVMLuaSS"];
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyName"].Value = row["StrategyName"] == null ? "" : row["StrategyName"].ToString();
                    if (isVMLuaSS == 0)    // 如果是l2c
                    {
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnModuleType"].Value = "L2C";
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyID"].Value = row["TemplateStrategyID"].ToString();
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnSVNVersion"].Value = row["TemplateVersionID"].ToString();
                    }
                    else if (isVMLuaSS == 1) // 如果是VMLua
                    {
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnModuleType"].Value = "VMLua";
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyID"].Value = row["StrategyGUID"].ToString();
                        dataGridViewModuleStrategy.Rows[index].Cells["ColumnSVNVersion"].Value = row["VMLuaSS_Version"].ToString();
                    }
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyIconURL"].Value = row["IconURL"].ToString();
                    // Only the stored int 1 shows as checked, and any other value shows as
                    // unchecked.
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyCanDisplay"].Value = ((int)row["CanDisplay"] == 1);
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyCanOpen"].Value = ((int)row["CanOpen"] == 1);
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnStrategyDescription"].Value = row["Description"].ToString();
                    int sortOrder = 0;
                    if (row["SortOrder"] != null)
                    {
                        int.TryParse(row["SortOrder"].ToString(), out sortOrder);
                    }
                    // An unparsable or missing sort order is displayed as 0, which also defines
                    // the order the move buttons swap.
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnSortOrder"].Value = sortOrder;
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnRoleModuleItemID"].Value = row["RoleModuleItemID"];
                    dataGridViewModuleStrategy.Rows[index].Cells["ColumnRoleModuleID"].Value = row["RoleModuleID"];
                    // The DataRow kept in Tag is the object that CellValueChanged edits and
                    // UpdateModuleStrategyRow reads. Grid cells and service data stay linked only
                    // through it.
                    dataGridViewModuleStrategy.Rows[index].Tag = row;
                }
                // This is set only after every row is filled. An exception during the fill leaves
                // the flag false until the next load completes.
                m_ModuleStrategyCellValueChanged = true;

                // 刷新列是否显示。
                RefreshModuleStrategyColumns();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 刷新模块策略列信息。
        /// </summary>
        private void RefreshModuleStrategyColumns()
        {
            // Eight named columns are shown. Every other column is hidden, including the icon URL
            // and both ID columns, which hold data the handlers read but users do not need to see.
            foreach (DataGridViewColumn column in dataGridViewModuleStrategy.Columns)
            {
                switch (column.Name)
                {
                    case @"ColumnModuleType":
                    case @"ColumnStrategyName":
                    case @"ColumnStrategyID":
                    case @"ColumnSVNVersion":
                    case @"ColumnStrategyCanDisplay":
                    case @"ColumnStrategyCanOpen":
                    case @"ColumnStrategyDescription":
                    case @"ColumnSortOrder":
                        column.Visible = true;
                        break;
                    default:
                        column.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 保存模块策略信息。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSaveModuleStrategy_Click(object sender, EventArgs e)
        {
            // The same guard as the other toolbar handlers applies: nothing is saved from an empty
            // grid.
            if (m_WebService == null ||
                dataGridViewModuleStrategy.Rows.Count == 0)
            {
                return;
            }
            // Moving the current cell commits a pending cell edit, so CellValueChanged updates
            // that row's DataRow before the loop runs.
            dataGridViewModuleStrategy.CurrentCell = dataGridViewModuleStrategy.Rows[0].Cells[0];
            // 进行修改，使用dataGridView自带修改功能。
            foreach (DataGridViewRow row in dataGridViewModuleStrategy.Rows)
            {
                // Every row with a DataRow tag is passed on, and UpdateModuleStrategyRow then
                // keeps only rows whose state is Modified.
                if (row.Tag != null)
                {
                    UpdateModuleStrategyRow(row);
                }
            }
            // Reloading returns the grid to view mode and replaces the DataRows with fresh ones.
            RefreshModuleStrategy();
        }

        /// <summary>
        /// 监视模块策略信息变化。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewModuleStrategy_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made while RefreshModuleStrategy fills the grid are ignored, so loading never
            // marks rows Modified.
            if (!m_ModuleStrategyCellValueChanged)
            {
                return;
            }
            // The edited row is located by e.RowIndex, and its DataRow in Tag receives the change.
            DataRow row = (DataRow)dataGridViewModuleStrategy.Rows[e.RowIndex].Tag;
            switch (dataGridViewModuleStrategy.Columns[e.ColumnIndex].Name)
            {
                case @"ColumnStrategyCanDisplay":
                case @"ColumnStrategyCanOpen":
                    {
                        // A cleared checkbox cell (null) is stored as 0. Otherwise the bool
                        // becomes 1 or 0, matching the 1-or-0 convention the service record uses.
                        if (dataGridViewModuleStrategy.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                        {
                            if (dataGridViewModuleStrategy.Columns[e.ColumnIndex].Name == @"ColumnStrategyCanDisplay")
                            {
                                row["CanDisplay"] = 0;
                            }
                            else if (dataGridViewModuleStrategy.Columns[e.ColumnIndex].Name == @"ColumnStrategyCanOpen")
                            {
                                row["CanOpen"] = 0;
                            }
                        }
                        else
                        {
                            if (dataGridViewModuleStrategy.Columns[e.ColumnIndex].Name == @"ColumnStrategyCanDisplay")
                            {
                                row["CanDisplay"] = (bool)dataGridViewModuleStrategy.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ? 1 : 0;
                            }
                            else if (dataGridViewModuleStrategy.Columns[e.ColumnIndex].Name == @"ColumnStrategyCanOpen")
                            {
                                row["CanOpen"] = (bool)dataGridViewModuleStrategy.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ? 1 : 0;
                            }
                        }
                    }
                    break;
                case "ColumnSortOrder":
                    {
                        // Sort order is stored as parsed text, so "12" gives 12 and "x" or null
                        // gives 0. The move buttons also pass through here, which makes swapped
                        // rows Modified.
                        int sortOrder = 0;
                        if (dataGridViewModuleStrategy.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            int.TryParse(dataGridViewModuleStrategy.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out sortOrder);
                        }
                        row["SortOrder"] = sortOrder;

                    }
                    break;
                // No other column is copied into the DataRow, so edits elsewhere are never sent.
                default:
                    break;
            }
        }

        /// <summary>
        /// 当方案刷新后清除策略组信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSolutionUser_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // When rows leave the solution-user grid, the module grid is emptied, because its rows
            // belong to the solution that was selected.
            dataGridViewModuleUser.Rows.Clear();
        }

        /// <summary>
        /// 当用户策略组刷新时后清除策略信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewModuleUser_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // When rows leave the module grid, the strategy grid is emptied, because its rows
            // belong to the removed module.
            dataGridViewModuleStrategy.Rows.Clear();
        }

        /// <summary>
        /// 对话框关闭时按需添加结果。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaintenanceDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When m_UpdateSolution is set, closing the form still reports OK to the caller,
            // however it was closed.
            if (m_UpdateSolution)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 点击上传模板文件列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSolution_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex or ColumnIndex below 0 is a header; clicks there are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGridViewSolution.Columns[e.ColumnIndex].Name == "StandardUploadTemplateFileColumn")
            {
                // The cell may be the custom disable-button type. When it reports itself disabled,
                // the click is ignored.
                DataGridViewDisableButtonCell cell = dataGridViewSolution.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableButtonCell;
                if (cell != null && !cell.Enabled)
                {
                    return;
                }
                // The click reuses the modify-solution menu handler, passing null for both sender
                // and event arguments.
                ModifySolutionToolStripMenuItem_Click(null,null);
            }
        }

        /// <summary>
        /// Remembers which DTS user row is current, for use by other handlers of this dialog.
        /// </summary>
        private void dtsUserGrid_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A null CurrentRow, for example while the grid is being cleared, leaves the
                // stored index unchanged.
                if (dtsUserGrid.CurrentRow != null)
                {
                    m_DtsUserGridRowIndex = dtsUserGrid.CurrentRow.Index;
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Records the row under the mouse. This is -1 when the header row is clicked.
        /// </summary>
        private void dtsUserGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_DtsUserGridRowIndex = e.RowIndex;
        }

        /// <summary>
        /// Records the row under the mouse in the role grid. A header click stores -1.
        /// </summary>
        private void roleGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_RoleGridRowIndex = e.RowIndex;
        }

        /// <summary>
        /// Mirrors the DTS user handler for the role grid, keeping m_RoleGridRowIndex in step with
        /// the current row.
        /// </summary>
        private void roleGrid_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (roleGrid.CurrentRow != null)
                {
                    m_RoleGridRowIndex = roleGrid.CurrentRow.Index;
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Records the clicked solution row index, which is -1 for the header.
        /// </summary>
        private void dataGridViewSolution_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_SolutionRowIndex = e.RowIndex;
        }

        /// <summary>
        /// A null CurrentRow throws here, and the error is logged at debug level only.
        /// </summary>
        private void dataGridViewSolution_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                m_SolutionRowIndex = dataGridViewSolution.CurrentRow.Index;
                // Non-admins see delete and modify only when every selected solution is managed by
                // their own DTS user ID. For example, selecting two rows where one has another
                // manager hides both buttons.
                if (!m_IsAdmin)
                {
                    SetDisableButtonCellEnable();
                    toolStripButtonDeleteSolution.Visible = true;
                    toolStripButtonModifySolution.Visible = true;
                    foreach (DataGridViewRow row in dataGridViewSolution.SelectedRows)
                    {
                        Object value = row.Cells["StandardManagerIDColumn"].Value;
                        if (value == null || value.ToString() != m_DTSUserID)
                        {
                            toolStripButtonDeleteSolution.Visible = false;
                            toolStripButtonModifySolution.Visible = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Records the clicked module row index, which is -1 for the header.
        /// </summary>
        private void dataGridViewModule_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_ModuleRowIndex = e.RowIndex;
        }

        /// <summary>
        /// Works like the solution handler, but ownership is checked against the creator column. A
        /// single row not created by the user hides both buttons.
        /// </summary>
        private void dataGridViewModule_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                m_ModuleRowIndex = dataGridViewModule.CurrentRow.Index;
                if (!m_IsAdmin)
                {
                    toolStripButtonDeleteStandardModule.Visible = true;
                    toolStripButton1ModifyStandardModule.Visible = true;

                    foreach (DataGridViewRow row in dataGridViewModule.SelectedRows)
                    {
                        Object value = row.Cells["StandardCreateUserIDColumn"].Value;
                        if (value == null || value.ToString() != m_DTSUserID)
                        {
                            toolStripButtonDeleteStandardModule.Visible = false;
                            toolStripButton1ModifyStandardModule.Visible = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        private void dataGridViewModule_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the icon column is reformatted. Other cells keep their default display.
            if (dataGridViewModule.Columns[e.ColumnIndex].Name != "StandardIconColumn") // 方案图标列
            {
                return;
            }
            // Stored bytes are decoded, scaled to a 208 × 96 bitmap and re-encoded as JPEG for
            // display. Null, DBNull, a value that is not a byte array or undecodable data all fall
            // back to m_NoPictureImage.
            if (e.Value != null && e.Value != DBNull.Value)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream((byte[])e.Value))
                    {
                        using (Image img = Image.FromStream(stream))
                        using (Bitmap smallImg = new Bitmap(img, new Size(208, 96)))
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            smallImg.Save(memoryStream, ImageFormat.Jpeg);
                            // ToArray copies the encoded bytes, so the result stays valid after
                            // the using blocks dispose the streams and bitmaps.
                            e.Value = memoryStream.ToArray();
                        }
                    }
                }
                catch (Exception)
                {
                    e.Value = m_NoPictureImage;
                }
            }
            else
            {
                e.Value = m_NoPictureImage;
            }
        }

        /// <summary>
        /// 从Html中剥离图片信息
        /// </summary>
        /// <param name="sHtmlText"></param>
        /// <returns></returns>
        public static string[] GetHtmlImageUrlList(string sHtmlText)
        {
            // 定义正则表达式用来匹配 img 标签
            Regex regImg = new Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", RegexOptions.IgnoreCase);

            // 搜索匹配的字符串
            MatchCollection matches = regImg.Matches(sHtmlText);
            // The regex matches img tags case-insensitively, with optional quotes around src. The
            // URL ends at whitespace, a quote or an angle bracket. For example, <IMG src="a/b.png"
            // alt=x> gives "a/b.png", <img src=pic.jpg> gives "pic.jpg", and src="" gives "".
            int i = 0;
            // The array is sized to the number of matches, with one entry per img tag in document
            // order. HTML without img tags gives an empty array.
            string[] sUrlList = new string[matches.Count];

            // 取得匹配项列表
            foreach (Match match in matches)
                sUrlList[i++] = match.Groups["imgUrl"].Value;
            // A null argument is not handled here, because Regex.Matches throws for null input.
            return sUrlList;
        }

        private void dataGridViewSolution_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells or out-of-range indexes, or no converter, leave the value as it is. The
            // raw HTML is then shown.
            if (e.ColumnIndex < 0 || e.ColumnIndex >= dataGridViewSolution.Columns.Count
                || e.RowIndex < 0 || e.RowIndex >= dataGridViewSolution.Rows.Count || m_HtmlToText == null)
            {
                return;
            }
            
            // The solution column shows the stored HTML converted to plain text. CellFormatting
            // changes only the displayed value, so the cell's underlying value stays HTML.
            if (dataGridViewSolution.Columns[e.ColumnIndex].Name == "standardSolutionColumn")
            {
                string html = (e.Value == null ? "" : e.Value.ToString());
                e.Value = m_HtmlToText.Convert(html);
            }
        }

        private void toolStripButtonBroadcastSSList_Click(object sender, EventArgs e)
        {
            if (m_WebService == null)
            {
                return;
            }
            // 进行广播。
            try
            {
                // The service call takes a fixed argument, and its boolean result picks the
                // success or failure message. Exceptions are logged at debug level with no message
                // shown.
                bool reval = m_WebService.BroadcastSSList(@"997");
                if (reval)
                {
                    MessageBox.Show(@"广播策略模块成功！", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(@"广播策略模块失败！", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        private void toolStripButtonSolutionUserModify_VisibleChanged(object sender, EventArgs e)
        {
            // When a non-admin's modify button becomes hidden while its caption is "取消", edit mode
            // ends. The caption returns to "修改", Save is hidden, the arrows are re-enabled and the
            // grid is locked, with no reload.
            ToolStripButton button = (ToolStripButton)sender;
            if (!m_IsAdmin && !button.Visible && button.Text == @"取消")
            {
                toolStripButtonSolutionUserModify.Text = @"修改";
                toolStripButtonSolutionUserSave.Visible = false;
                buttonSolutionDown.Enabled = true;
                buttonSolutionUp.Enabled = true;
                dataGridViewSolutionUser.ReadOnly = true;
            }
        }

        private void toolStripButtonModuleUserModify_VisibleChanged(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (!m_IsAdmin && !button.Visible && button.Text == @"取消")
            {
                // This is the same exit from edit mode for the module grid. Unsaved edits and Tag
                // markers stay in the grid, but Save is no longer reachable.
                toolStripButtonModuleUserModify.Text = @"修改";
                toolStripButtonModuleUserSave.Visible = false;
                btnModuleUp.Enabled = true;
                btnModuleDown.Enabled = true;
                dataGridViewModuleUser.ReadOnly = true;
            }
        }

        private void toolStripButtonModifyModuleStrategy_VisibleChanged(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (!m_IsAdmin && !button.Visible && button.Text == @"取消")
            {
                // This is the same exit for the strategy grid. Edited DataRows keep their Modified
                // state until the next reload replaces them.
                toolStripButtonModifyModuleStrategy.Text = @"修改";
                toolStripButtonSaveModuleStrategy.Visible = false;
                btnUpModuleStrategy.Enabled = true;
                btnDownModuleStrategy.Enabled = true;
                dataGridViewModuleStrategy.ReadOnly = true;
            }
        }
    }

}
