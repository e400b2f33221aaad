/*
 * Event handlers and helpers for a maintenance dialog that manages solutions, modules and role or
 * user assignments through the m_WebService proxy. The add and modify handlers open a modal dialog
 * and check the entered display name against the names already in the grid. They then build a
 * GDTSSolution or GDTSModule, send it to the service and reload the grid. When m_IsAdmin is false,
 * the user may act only on rows whose manager or creator cell equals m_DTSUserID, and
 * SetSubAdminModule shows or hides the edit controls to match. The solution-user grid has an edit
 * mode in which changed cells tag their row with 1, and Save sends only the tagged rows. Service
 * errors are written to the log and no message is shown.
 */
namespace StrategyStudio.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Web.Services.Protocols;
    using Common;
    using StrategyStudio.WebServicesInterface;
    using QuameZo.Utility.DataComponent;

    public partial class MaintenanceDialog
    {
        /// <summary>
        /// Adds a solution. For a non-admin, the add is refused if any row of the bound table
        /// already has ManagerID equal to m_DTSUserID, so each sub-admin manages at most one
        /// solution.
        /// </summary>
        private void toolStripButtonAddSolution_Click(object sender, EventArgs e)
        {
            // Without a service proxy there is nothing to insert into, so the click is ignored.
            if (m_WebService == null)
            {
                return;
            }
            try
            {
                if (!m_IsAdmin)
                {
                    if (dataGridViewSolution.DataSource != null)
                    {
                        // The loop walks dv.Table.Rows, the whole underlying table, so rows hidden
                        // by the view's filter are counted too.
                        DataView dv = (DataView)dataGridViewSolution.DataSource;
                        foreach (DataRow row in dv.Table.Rows)
                        {
                            object o = row["ManagerID"];
                            if (o != null && o.ToString() == m_DTSUserID)
                            {
                                MessageBox.Show("当前管理员只能管理一个解决方案！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }
                }
                // The dialog receives the admin flag, and the result is read from its public
                // controls only after ShowDialog returns OK.
                MaintenanceSolutionDialog dlg = new MaintenanceSolutionDialog(m_WebService, m_IsAdmin);
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dataGridViewSolution.DataSource != null)
                    {
                        DataView dv = (DataView)dataGridViewSolution.DataSource;
                        foreach (DataRow row in dv.Table.Rows)
                        {
                            // The duplicate test compares the trimmed name exactly, so it is
                            // case-sensitive, and it checks every table row. For a non-admin, any
                            // matching row belongs to another manager, because the check above has
                            // already stopped the user if they manage one, so the message names
                            // the clash that way.
                            if (row["DisplayName"] != null && row["DisplayName"].ToString() == dlg.txtSolution.Text.Trim())
                            {
                                if (m_IsAdmin)
                                {
                                    MessageBox.Show("当前添加的解决方案已存在，不能添加重复的解决方案！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show("当前添加的解决方案已被其他管理员添加使用，请重新添加一个未被使用的解决方案名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                return;
                            }
                        }
                    }
                    GDTSSolution solution = new GDTSSolution();
                    solution.DisplayName = dlg.txtSolution.Text.Trim();
                    solution.IconURL = dlg.txtIconURL.Text.Trim();
                    solution.Description = dlg.htmlEditor.GetHTMLData();
                    // An admin assigns the manager typed into the dialog, while a non-admin
                    // becomes the manager. That is the ManagerID value the one-solution check at
                    // the top of this method looks for.
                    if (m_IsAdmin)
                    {
                        solution.ManagerID = dlg.txtSubAdmin.Text.Trim();
                    }
                    else
                    {
                        solution.ManagerID = m_DTSUserID;
                    }
                    m_WebService.GDTSSolutionInsert(solution);
                    // Reloading after the insert puts the new row into the grid, so later
                    // duplicate and ownership checks can see it.
                    RefreshSolution();
                }
            }
            catch (Exception ex)
            {
                // A failed insert or refresh is only logged, so the user sees no error and the
                // grid keeps its previous contents.
                log.Error(ex);
            }
        }

        /// <summary>
        /// The toolbar button reuses the context-menu handler and passes null for both arguments.
        /// </summary>
        private void toolStripButtonDeleteSolution_Click(object sender, EventArgs e)
        {
            DeleteSolutionToolStripMenuItem_Click(null, null);      
        }

        private void toolStripButtonModifySolution_Click(object sender, EventArgs e)
        {
            ModifySolutionToolStripMenuItem_Click(null, null);      
        }

        /// <summary>
        /// Double-clicking a solution row opens the modify dialog. A non-admin is stopped unless
        /// every selected row has their ID in StandardManagerIDColumn.
        /// </summary>
        private void dataGridViewSolution_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_IsAdmin)
            {
                foreach (DataGridViewRow row in dataGridViewSolution.SelectedRows)
                {
                    object o = row.Cells["StandardManagerIDColumn"].Value;
                    if (o == null || o.ToString() != m_DTSUserID)
                    {
                        return;
                    }
                }
            }
            // ColumnIndex is -1 for the row header, so the name lookup is guarded. A double-click
            // in the upload-template column never opens the editor.
            if (e.ColumnIndex >= 0 && dataGridViewSolution.Columns[e.ColumnIndex].Name == "StandardUploadTemplateFileColumn")
            {
                return;
            }
            ModifySolutionToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// The module context menu reuses the toolbar handlers, which work from grid state and
        /// m_ModuleRowIndex rather than from the event arguments.
        /// </summary>
        private void ModifyModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton1ModifyStandardModule_Click(null, null);
        }

        private void DeleteModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButtonDeleteStandardModule_Click(null, null);
        }

        /// <summary>
        /// Shows the module context menu on right-click. A non-admin must have created every
        /// selected row and also the row under the cursor, or nothing happens. RowIndex is -1 on
        /// the header row, so those checks and the menu skip it.
        /// </summary>
        private void dataGridViewModule_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!m_IsAdmin)
            {
                foreach (DataGridViewRow row in dataGridViewModule.SelectedRows)
                {
                    object o = row.Cells["StandardCreateUserIDColumn"].Value;
                    if (o == null || o.ToString() != m_DTSUserID)
                    {
                        return;
                    }
                }
                if (e.RowIndex >= 0)
                {
                    object o = dataGridViewModule.Rows[e.RowIndex].Cells["StandardCreateUserIDColumn"].Value;
                    if (o == null || o.ToString() != m_DTSUserID)
                    {
                        return;
                    }
                }
            }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // If the clicked row is not already selected, the selection is replaced by that
                // row alone so the menu acts on it. A right-click inside an existing
                // multi-selection keeps it, so delete removes all of those rows.
                if (!dataGridViewModule.Rows[e.RowIndex].Selected)
                {
                    dataGridViewModule.ClearSelection();
                    dataGridViewModule.Rows[e.RowIndex].Selected = true;
                }
                // Control.MousePosition is in screen coordinates, which is what this Show overload
                // takes, so the menu opens at the cursor.
                contextMenuStripModule.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Adds a module. The dialog starts with the placeholder image, and the name must be
        /// non-empty after trimming and unlike any DisplayName in the grid's current rows.
        /// </summary>
        private void toolStripButtonAddStandardModule_Click(object sender, EventArgs e)
        {
            if (m_WebService == null)
            {
                return;
            }
            try
            {
                MaintenanceModuleDialog dlg = new MaintenanceModuleDialog(m_IconsDic);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.pictureBox.Image = m_NoPictureImage;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(dlg.txtModule.Text.Trim()))
                    {
                        MessageBox.Show("模块名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // This duplicate check walks the displayed grid rows, not a backing table, so
                    // it only sees modules that are currently loaded.
                    foreach (DataGridViewRow row in dataGridViewModule.Rows)
                    {
                        if (row.Cells["StandardModuleDisplayNameColumn"].Value != null &&
                            row.Cells["StandardModuleDisplayNameColumn"].Value.ToString() ==
                            dlg.txtModule.Text.Trim())
                        {
                            MessageBox.Show("当前添加的模块已存在，不能添加重复的模块！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    GDTSModule module = new GDTSModule();
                    module.DisplayName = dlg.txtModule.Text.Trim();
                    // Only the file name of the chosen icon is stored, joined to m_ServerImagePath
                    // with no separator added. For example, "C:\icons\a.png" with a prefix of
                    // "img/" becomes "img/a.png".
                    module.IconURL = m_ServerImagePath + Path.GetFileName(dlg.IconUrl.Trim());
                    module.Description = dlg.txtDescription.Text.Trim();
                    module.CreateUserID = m_DTSUserID;
                    // LogicModuleID is sent only when m_HasLogicModuleID is set, and otherwise the
                    // property keeps its default.
                    if (m_HasLogicModuleID)
                    {
                        module.LogicModuleID = dlg.txtLogicModuleID.Text.Trim();
                    }
                    m_WebService.GDTSModuleInsert(module);

                    RefreshModule();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Deletes every selected module after confirmation. Each row is removed by its own service
        /// call. A row whose ID cell doesn't parse as an int is skipped silently.
        /// </summary>
        private void toolStripButtonDeleteStandardModule_Click(object sender, EventArgs e)
        {
            if (m_WebService == null || dataGridViewModule.Rows.Count == 0 || dataGridViewModule.SelectedRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("确定删除当前所有选中的模块信息吗?", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // If a call throws partway through, the earlier deletions are already done and the
                // catch skips RefreshModule, so the grid still shows the removed rows until the
                // next reload.
                foreach (DataGridViewRow row in dataGridViewModule.SelectedRows)
                {
                    string sModuleID = row.Cells["StandardModuleIDColumn"].Value.ToString();
                    int iModuleID = -1;
                    if (int.TryParse(sModuleID, out iModuleID))
                    {
                        m_WebService.GDTSModuleDelete(iModuleID);   
                    }
                }
                RefreshModule();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Edits the module at m_ModuleRowIndex rather than the selection. The bounds test protects
        /// against an index that is stale after a reload, for example an index of 5 when only 3
        /// rows remain.
        /// </summary>
        private void toolStripButton1ModifyStandardModule_Click(object sender, EventArgs e)
        {
            if (m_WebService == null || dataGridViewModule.Rows.Count == 0 || m_ModuleRowIndex < 0 || m_ModuleRowIndex >= dataGridViewModule.RowCount)
            {
                return;
            }
            try
            {
                // These cells are read with Value.ToString(), so a null cell throws and the edit
                // ends in the outer catch with a log entry.
                string sDisplayName = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardModuleDisplayNameColumn"].Value.ToString();
                string sIconURL = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardModuleIconURLColumn"].Value.ToString();
                string sDescription = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardModuleDescriptionColumn"].Value.ToString();
                string sModuleID = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardModuleIDColumn"].Value.ToString();
                string sCreateUserID = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardCreateUserIDColumn"].Value.ToString();
                string sLogicModuleID = "";
                if (m_HasLogicModuleID)
                {
                    object o = dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardLogicModuleIDColumn"].Value;
                    sLogicModuleID = o == null ? "" : o.ToString();
                }
                // The icon cell may hold null or DBNull.Value, and only a real byte array is
                // decoded into the preview.
                byte[] image = null;
                if (dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardIconColumn"].Value != null &&
                    dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardIconColumn"].Value != DBNull.Value)
                {
                    image = (byte[])dataGridViewModule.Rows[m_ModuleRowIndex].Cells["StandardIconColumn"].Value;
                }
                int iModuleID = -1;
                // If the ID doesn't parse, no dialog is shown and the click does nothing.
                if (int.TryParse(sModuleID, out iModuleID))
                {
                    MaintenanceModuleDialog dlg = new MaintenanceModuleDialog(m_IconsDic);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.txtModule.Text = sDisplayName;
                    dlg.IconUrl = sIconURL;
                    dlg.txtDescription.Text = sDescription;
                    dlg.txtLogicModuleID.Text = sLogicModuleID;
                    try
                    {
                        if (image != null)
                        {
                            using (MemoryStream ms = new MemoryStream(image))
                            {
                                Image image1 = Image.FromStream(ms);
                                dlg.pictureBox.Image = image1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        dlg.pictureBox.Image = m_NoPictureImage;
                    }

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A name counts as a clash only if another row has it and the name was
                        // actually changed. Without the second condition, saving under the
                        // module's own unchanged name would match its own row and be refused.
                        foreach (DataGridViewRow row in dataGridViewModule.Rows)
                        {
                            if (row.Cells["StandardModuleDisplayNameColumn"].Value != null &&
                                row.Cells["StandardModuleDisplayNameColumn"].Value.ToString() ==
                                dlg.txtModule.Text.Trim() && sDisplayName != dlg.txtModule.Text.Trim())
                            {
                                MessageBox.Show("不能将当前模块名修改为已有的模块名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        GDTSModule module = new GDTSModule();
                        module.DisplayName = dlg.txtModule.Text.Trim();
                        // The icon path is rebuilt the same way as on insert, so an unchanged full
                        // server URL keeps only its file name behind m_ServerImagePath.
                        module.IconURL = m_ServerImagePath + Path.GetFileName(dlg.IconUrl.Trim());
                        module.Description = dlg.txtDescription.Text.Trim();
                        module.ModuleID = iModuleID;
                        // The original creator ID is carried over, so an admin editing a
                        // sub-admin's module doesn't take over its ownership.
                        module.CreateUserID = sCreateUserID;
                        if (m_HasLogicModuleID)
                        {
                            module.LogicModuleID = dlg.txtLogicModuleID.Text.Trim();
                        }
                        m_WebService.GDTSModuleUpdate(module);
                        RefreshModule();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// A non-admin may double-click into the editor only when every selected module row was
        /// created by them.
        /// </summary>
        private void dataGridViewModule_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_IsAdmin)
            {
                foreach (DataGridViewRow row in dataGridViewModule.SelectedRows)
                {
                    object o = row.Cells["StandardCreateUserIDColumn"].Value;
                    if (o == null || o.ToString() != m_DTSUserID)
                    {
                        return;
                    }
                }
            }
            toolStripButton1ModifyStandardModule_Click(null, null);
        }

        /// <summary>
        /// Removes the role-solution links of the selected rows. m_UpdateSolution is set once any
        /// delete call has been made. Afterwards the grid is reloaded for the role whose int ID is
        /// stored in the selected tree node's Tag.
        /// </summary>
        private void toolStripButtonSolutionUserDelete_Click(object sender, EventArgs e)
        {
            if (m_WebService == null || dataGridViewSolutionUser.Rows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("确定删除当前所有选中的解决方案吗?", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                foreach (DataGridViewRow row in dataGridViewSolutionUser.SelectedRows)
                {
                    string sRoleSolutionID = row.Cells["SolutionUserRoleSolutionID"].Value.ToString();
                    int iRoleSolutionID = -1;
                    if (int.TryParse(sRoleSolutionID, out iRoleSolutionID))
                    {
                        m_WebService.GDTSSolutionRoleDelete(iRoleSolutionID);
                        m_UpdateSolution = true;
                    }
                }
                RefreshSolutionUserRole((int)(treeViewUserModule.SelectedNode.Tag));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// The button's text holds the edit state. "修改" switches the grid into edit mode, and "取消"
        /// ends it by reloading the role's rows without saving.
        /// </summary>
        private void toolStripButtonSolutionUserModify_Click(object sender, EventArgs e)
        {
            if (m_WebService == null || dataGridViewSolutionUser.Rows.Count == 0)
            {
                return;
            }
            if (toolStripButtonSolutionUserModify.Text == "修改")
            {
                toolStripButtonSolutionUserModify.Text = "取消";
                toolStripButtonSolutionUserSave.Visible = true;
                // The up and down buttons stay disabled while the grid is editable, and only the
                // CanOpen, CanDisplay and SortOrder columns accept input.
                buttonSolutionDown.Enabled = false;
                buttonSolutionUp.Enabled = false;
                dataGridViewSolutionUser.ReadOnly = false;
                foreach (DataGridViewColumn column in dataGridViewSolutionUser.Columns)
                {
                    switch (column.Name)
                    {
                        case "SolutionCanOpenColumn":
                        case "SolutionCanDisplayColumn":
                        case "SolutionSortOrderColumn":
                            column.ReadOnly = false;
                            break;
                        default:
                            column.ReadOnly = true;
                            break;
                    }
                }
            }
            else if (toolStripButtonSolutionUserModify.Text == "取消")
            {
                RefreshSolutionUserRole((int)(treeViewUserModule.SelectedNode.Tag));
            }      
        }

        /// <summary>
        /// Saves the edited solution-user rows and then reloads the grid for the selected role.
        /// </summary>
        private void toolStripButtonSolutionUserSave_Click(object sender, EventArgs e)
        {
            if (m_WebService == null || dataGridViewSolutionUser.Rows.Count == 0)
            {
                return;
            }
            // Moving the current cell ends any cell still being edited and commits its value,
            // which raises CellValueChanged and tags that row. Without this, the last edit would
            // not be tagged before the loop.
            dataGridViewSolutionUser.CurrentCell = dataGridViewSolutionUser.Rows[0].Cells[0];
            foreach (DataGridViewRow row in dataGridViewSolutionUser.Rows)
            {
                // Only rows tagged 1 by the CellValueChanged handler are sent, so untouched rows
                // cost no service calls.
                if (row.Tag != null && (int)row.Tag == 1)
                {
                    UpdateSolutionUserRow(row);
                }
            }     
            RefreshSolutionUserRole((int)(treeViewUserModule.SelectedNode.Tag));
        }

        /// <summary>
        /// Builds a GDTSSolutionRole from the hidden ID cells and the editable cells and sends it
        /// to the service. Each row has its own try, so one bad row is logged and the other tagged
        /// rows are still saved.
        /// </summary>
        private void UpdateSolutionUserRow(DataGridViewRow row)
        {
            if (m_WebService == null)
            {
                return;
            }
            try
            {
                GDTSSolutionRole solutionUserRole = new GDTSSolutionRole();
                // The direct casts require the cells to hold boxed int and bool values. Any other
                // content throws, and that row is not updated.
                solutionUserRole.RoleSolutionID = (int)row.Cells["SolutionUserRoleSolutionID"].Value;
                solutionUserRole.RoleID = (int)row.Cells["SolutionUserRoleID"].Value;
                solutionUserRole.SolutionID = (int)row.Cells["SolutionUserSolutionID"].Value;
                // Checkbox values are converted to the service's 1/0 integer form.
                solutionUserRole.CanOpen = (bool)row.Cells["SolutionCanOpenColumn"].Value ? 1 : 0;
                solutionUserRole.CanDisplay = (bool) row.Cells["SolutionCanDisplayColumn"].Value ? 1 : 0;
                // An empty or non-numeric sort order falls back to 0, so "abc" or a null cell is
                // stored as 0.
                int iSortOrder = 0;
                if (row.Cells["SolutionSortOrderColumn"].Value != null)
                {
                    int.TryParse(row.Cells["SolutionSortOrderColumn"].Value.ToString(), out iSortOrder);
                }
                solutionUserRole.SortOrder = iSortOrder;
                solutionUserRole.ReserveString = row.Cells["SolutionUserReserveString"].Value.ToString();
                m_WebService.GDTSSolutionRoleUpdate(solutionUserRole);   
                // The flag is set only after the update call returns without throwing.
                m_UpdateSolution = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Marks the current row as changed, but only while m_SolutionUserCellValueChanged is on,
        /// so value changes made with the flag off don't tag rows.
        /// </summary>
        private void dataGridViewSolutionUser_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewSolutionUser.CurrentRow != null && m_SolutionUserCellValueChanged)
            {
                dataGridViewSolutionUser.CurrentRow.Tag = 1;
            }
        }

        /// <summary>
        /// Attaches a further solution to the selected role or DTS user. A tree node must be
        /// selected, and a non-admin may not add a second solution they manage under the same node.
        /// </summary>
        private void toolStripButtonSolutionUserAdd_Click(object sender, EventArgs e)
        {
            if (treeViewUserModule.SelectedNode == null)
            {
                MessageBox.Show("请先选择一个角色或DTS用户!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!m_IsAdmin)
            {
                bool bFind = false;
                foreach (DataGridViewRow row in dataGridViewSolutionUser.Rows)
                {
                    object o = row.Cells["SolutionManagerIDColumn"].Value;
                    if (o != null && o.ToString() == m_DTSUserID)
                    {
                        bFind = true;
                        break;
                    }
                }
                if (bFind)
                {
                    MessageBox.Show("当前角色下已有此管理员自己创建的解决方案，不能再添加解决方案！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // The IDs of the solutions already listed are gathered from the DataTable kept in the
            // grid's Tag. They are passed to the add dialog with a sort order taken from the
            // table's last row.
            List<int> oSolutionIdList = new List<int>();
            int iMaxSortOrder = 0;
            if (dataGridViewSolutionUser.Tag != null)
            {
                DataTable dtSolutionTable = (DataTable) dataGridViewSolutionUser.Tag;
                foreach (DataRow row in dtSolutionTable.Rows)
                {
                    oSolutionIdList.Add((int)row["SolutionID"]);
                    iMaxSortOrder = (int)row["SortOrder"];
                }
            }
            try
            {
                // The selected node's Tag must hold a boxed int role ID, or the cast throws and
                // the add is only logged.
                int iRoleID = (int)treeViewUserModule.SelectedNode.Tag;
                MaintenanceAddRoleSolutionDialog dlg = new MaintenanceAddRoleSolutionDialog(m_WebService, oSolutionIdList, iMaxSortOrder, iRoleID, m_DTSUserID, m_IsAdmin);
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    RefreshSolutionUserRole(iRoleID);
                    m_UpdateSolution = true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Loads the module permissions for the selected role and the current solution-user row.
        /// The module grid's edit UI is reset first, so it leaves edit mode even when the guard
        /// below returns early.
        /// </summary>
        private void RefreshModuleRoleSolution()
        {
            toolStripButtonModuleUserModify.Text = "修改";
            toolStripButtonModuleUserSave.Visible = false;
            btnModuleUp.Enabled = true;
            btnModuleDown.Enabled = true;
            dataGridViewModuleUser.ReadOnly = true;
            if (dataGridViewSolutionUser.CurrentRow == null ||
                treeViewUserModule.SelectedNode == null || treeViewUserModule.SelectedNode.Tag == null ||
                dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserSolutionID"].Value == null)
            {
                return;
            }
            try
            {
                // Icons are fetched on first use, or whenever the cache is empty.
                if (!m_IsGetIcons || m_IconsDic.Count == 0)
                {
                    GetHomePageImages();
                }
                int iRoleID = (int)treeViewUserModule.SelectedNode.Tag;
                int iRoleSolutionID = (int) dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserRoleSolutionID"].Value;
                // The service is queried by role ID and RoleSolutionID, not by SolutionID.
                DataTable dtRoleModule = m_WebService.GDTSModuleRoleGet(iRoleID, iRoleSolutionID);
                // The module-user change flag stays off while rows are added and is turned back on
                // after the loop, so filling the grid doesn't count as user edits.
                m_ModuleUserCellValueChanged = false;
                dataGridViewModuleUser.Rows.Clear();
                foreach (DataRow row in dtRoleModule.Rows)
                {
                    int index = dataGridViewModuleUser.Rows.Add();
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserDisplayNameColumn"].Value = row["DisplayName"].ToString();
                    // Only the string "1" maps to true, so "0", an empty value or DBNull all give
                    // false.
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserCanOpenColumn"].Value = (row["CanOpen"].ToString() == "1" ? true : false);
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserCanDisplayColumn"].Value = (row["CanDisplay"].ToString() == "1" ? true : false);
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserRoleModuleID"].Value = row["RoleModuleID"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserRoleID"].Value = row["RoleID"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserModuleID"].Value = row["ModuleID"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserSortOrder"].Value = row["SortOrder"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserIconURLColumn"].Value = row["IconURL"].ToString();
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserDescriptionColumn"].Value = row["Description"].ToString();
                    // The icon is looked up by file name alone. For example, "images/a.png"
                    // becomes the key "a.png", because Path.GetFileName also splits on forward
                    // slashes.
                    string str = row["IconURL"] == null ? "" : row["IconURL"].ToString();
                    str = Path.GetFileName(str);
                    if (m_IconsDic.ContainsKey(str))
                    {
                        try
                        {
                            // The bytes are decoded only as a test, and the cell receives the raw
                            // bytes. Data that doesn't decode, or a name missing from m_IconsDic,
                            // shows the small placeholder instead.
                            using (MemoryStream ms = new MemoryStream(m_IconsDic[str]))
                            {
                                Image image = Image.FromStream(ms);
                                dataGridViewModuleUser.Rows[index].Cells["ModuleUserIconColumn"].Value = m_IconsDic[str];
                            }
                        }
                        catch (Exception)
                        {
                            dataGridViewModuleUser.Rows[index].Cells["ModuleUserIconColumn"].Value = m_NoPictureImageSmall;
                        }
                    }
                    else
                    {
                        dataGridViewModuleUser.Rows[index].Cells["ModuleUserIconColumn"].Value = m_NoPictureImageSmall;   
                    }
                }
                m_ModuleUserCellValueChanged = true;

                // After the refill, the module grid's selection handler is called directly with
                // null arguments.
                dataGridViewModuleUser_SelectionChanged(null, null);

                RefreshModuleRoleSolutionColumns();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Loads the modules for a DTS user node, which sits at tree level 1 under its role. The
        /// user ID is the node's Text, and the role ID for every row comes from the parent node's
        /// Tag.
        /// </summary>
        private void RefreshModuleDTSUserIDSolution()
        {
            toolStripButtonModuleUserModify.Text = "修改";
            toolStripButtonModuleUserSave.Visible = false;
            btnModuleUp.Enabled = true;
            btnModuleDown.Enabled = true;
            dataGridViewModuleUser.ReadOnly = true;
            if (treeViewUserModule.SelectedNode.Level != 1 ||
                dataGridViewSolutionUser.CurrentRow == null ||
                treeViewUserModule.SelectedNode.Tag == null ||
                dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserSolutionID"].Value == null)
            {
                return;
            }
            try
            {
                dataGridViewModuleUser.Rows.Clear();
                string dtsUserID = treeViewUserModule.SelectedNode.Text;
                int iSolutionID = (int)dataGridViewSolutionUser.CurrentRow.Cells["SolutionUserSolutionID"].Value;
                // Unlike the role variant, this query uses SolutionID. It fills no icon cells and
                // leaves the module change flag unchanged.
                DataTable dtDTSUserModule = m_WebService.GDTSUPGetModule(dtsUserID, iSolutionID);
                foreach (DataRow row in dtDTSUserModule.Rows)
                {
                    int index = dataGridViewModuleUser.Rows.Add();
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserDisplayNameColumn"].Value = row["DisplayName"].ToString();
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserCanOpenColumn"].Value = (row["CanOpen"].ToString() == "1" ? true : false);
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserCanDisplayColumn"].Value = (row["CanDisplay"].ToString() == "1" ? true : false);
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserRoleModuleID"].Value = row["RoleModuleID"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserRoleID"].Value = treeViewUserModule.SelectedNode.Parent.Tag;
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserModuleID"].Value = row["ModuleID"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserSortOrder"].Value = row["SortOrder"];
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserIconURLColumn"].Value = row["IconURL"].ToString();
                    dataGridViewModuleUser.Rows[index].Cells["ModuleUserDescriptionColumn"].Value = row["Description"].ToString();
                }
                RefreshModuleRoleSolutionColumns();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the six user-facing columns and hides the others. The hidden ID and icon-URL cells
        /// still hold the values that the update code reads.
        /// </summary>
        private void RefreshModuleRoleSolutionColumns()
        {
            foreach (DataGridViewColumn column in dataGridViewModuleUser.Columns)
            {
                switch (column.Name)
                {
                    case "ModuleUserDisplayNameColumn":
                    case "ModuleUserCanOpenColumn":
                    case "ModuleUserCanDisplayColumn":
                    case "ModuleUserIconColumn":
                    case "ModuleUserDescriptionColumn":
                    case "ModuleUserSortOrder":
                        column.Visible = true;
                        break;
                    default:
                        column.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// For a non-admin, the solution-user and module edit controls are shown only when at least
        /// one solution row is selected and every selected row is managed by m_DTSUserID. An admin
        /// returns at once, so their controls are left untouched.
        /// </summary>
        private void SetSubAdminModule()
        {
            if (m_IsAdmin)
            {
                return;
            }

            bool isSubAdmin = true;
            foreach (DataGridViewRow row in dataGridViewSolutionUser.SelectedRows)
            {
                object o = row.Cells["SolutionManagerIDColumn"].Value;
                if (o == null || o.ToString() != m_DTSUserID)
                {
                    isSubAdmin = false;
                    break;
                }
            }
            // With nothing selected the loop never runs and would leave isSubAdmin true, so an
            // empty selection is set to false here explicitly.
            if(dataGridViewSolutionUser.SelectedRows.Count == 0)
            {
                isSubAdmin = false;
            }
            if (isSubAdmin)
            {
                toolStripButtonSolutionUserDelete.Visible = true;
                toolStripButtonSolutionUserModify.Visible = true;
                
                toolStripButtonModuleUserAdd.Visible = true;
                toolStripButtonModuleUserDelete.Visible = true;
                toolStripButtonModuleUserModify.Visible = true;
                toolStripButtonAddModuleStrategy.Visible = true;
                toolStripButtonDeleteModuleStrategy.Visible = true;
                toolStripButtonModifyModuleStrategy.Visible = true;

                buttonSolutionUp.Enabled = true;
                buttonSolutionDown.Enabled = true;
                btnModuleUp.Enabled = true;
                btnModuleDown.Enabled = true;
                btnUpModuleStrategy.Enabled = true;
                btnDownModuleStrategy.Enabled = true;
            }
            else
            {
                toolStripButtonSolutionUserDelete.Visible = false;
                toolStripButtonSolutionUserModify.Visible = false;
                
                toolStripButtonModuleUserAdd.Visible = false;
                toolStripButtonModuleUserDelete.Visible = false;
                toolStripButtonModuleUserModify.Visible = false;
                toolStripButtonAddModuleStrategy.Visible = false;
                toolStripButtonDeleteModuleStrategy.Visible = false;
                toolStripButtonModifyModuleStrategy.Visible = false;

                buttonSolutionUp.Enabled = false;
                buttonSolutionDown.Enabled = false;
                btnModuleUp.Enabled = false;
                btnModuleDown.Enabled = false;
                btnUpModuleStrategy.Enabled = false;
                btnDownModuleStrategy.Enabled = false;
            }
        }

        /// <summary>
        /// Permissions are applied before the module grid is reloaded. The reload happens only when
        /// a current row exists and m_SolutionUserCellValueChanged is on.
        /// </summary>
        private void dataGridViewSolutionUser_SelectionChanged(object sender, EventArgs e)
        {
            SetSubAdminModule();

            if (dataGridViewSolutionUser.CurrentRow != null && m_SolutionUserCellValueChanged)
            {
                RefreshModuleRoleSolution();
            }
        }

        /// <summary>
        /// Moves the current module up one place. It swaps the SortOrder values with the row above,
        /// moves the row object, and saves both rows. For example, A(1) at index 0 and B(2) at
        /// index 1 with B current become B(1) at 0 and A(2) at 1.
        /// </summary>
        private void btnModuleUp_Click(object sender, EventArgs e)
        {
            if (dataGridViewModuleUser.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow row = dataGridViewModuleUser.CurrentRow;
            if (row.Index > 0)
            {
                int iUpRow = row.Index;
                // The cast requires the SortOrder cell to hold a boxed int, as filled from the
                // service table.
                int iUpRowSortOrder = (int)row.Cells["ModuleUserSortOrder"].Value;
                row.Cells["ModuleUserSortOrder"].Value = dataGridViewModuleUser.Rows[iUpRow - 1].Cells["ModuleUserSortOrder"].Value;
                dataGridViewModuleUser.Rows[iUpRow - 1].Cells["ModuleUserSortOrder"].Value = iUpRowSortOrder;
                // A row must be removed before it can be inserted again, and the insert puts the
                // same object at the earlier index.
                dataGridViewModuleUser.Rows.Remove(row);
                dataGridViewModuleUser.Rows.Insert(iUpRow - 1, row);
                row.Selected = true;
                // Setting CurrentCell keeps the moved row current, so repeated clicks keep moving
                // the same module.
                dataGridViewModuleUser.CurrentCell = row.Cells[0];
                // After the move, index iUpRow holds the row that was above and iUpRow - 1 holds
                // the moved row. Both are saved so the stored order matches the swapped values.
                UpdateModuleUserRow(dataGridViewModuleUser.Rows[iUpRow]);
                UpdateModuleUserRow(dataGridViewModuleUser.Rows[iUpRow-1]);
                dataGridViewModuleUser_SelectionChanged(dataGridViewModuleUser,new EventArgs());
            }
        }

        /// <summary>
        /// Moves the current module down one place in the same way. The last row can't move, and
        /// clicking on it does nothing.
        /// </summary>
        private void btnModuleDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewModuleUser.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow row = dataGridViewModuleUser.CurrentRow;
            if (row.Index < dataGridViewModuleUser.Rows.Count - 1)
            {
                int iDownRow = row.Index;
                int iDownRowSortOrder = (int)row.Cells["ModuleUserSortOrder"].Value;
                row.Cells["ModuleUserSortOrder"].Value = dataGridViewModuleUser.Rows[iDownRow + 1].Cells["ModuleUserSortOrder"].Value;
                dataGridViewModuleUser.Rows[iDownRow + 1].Cells["ModuleUserSortOrder"].Value = iDownRowSortOrder;
                dataGridViewModuleUser.Rows.Remove(row);
                dataGridViewModuleUser.Rows.Insert(iDownRow + 1, row);
                row.Selected = true;
                dataGridViewModuleUser.CurrentCell = row.Cells[0];
                // Index iDownRow now holds the former lower neighbour and iDownRow + 1 the moved
                // row. Both are saved, and the selection handler is then called directly.
                UpdateModuleUserRow(dataGridViewModuleUser.Rows[iDownRow]);
                UpdateModuleUserRow(dataGridViewModuleUser.Rows[iDownRow+1]);
                dataGridViewModuleUser_SelectionChanged(dataGridViewModuleUser, new EventArgs());
            }
        }
    }
}
