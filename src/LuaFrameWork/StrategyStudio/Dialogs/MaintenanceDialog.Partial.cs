/*
 * Edits the maintenance dialog's role-to-DTS-user mappings, each role's solution list and the
 * standard solution list, sending every change to m_WebService and then reloading the affected
 * grid. User edits never patch one mapping: the handlers rebuild the role's full user list from
 * dtsUserGrid and pass it to GDTSRoleMapDTSUserReplace, so the grid contents become the role's new
 * mapping. m_IsAdmin gates the right-click menus and double-click editing, and non-admins may only
 * open the solution menu on solutions they manage. Row indexes come from fields set elsewhere or
 * from the context menu item's Tag, which the mouse-down handler fills before the menu click reads
 * it. Every solution write sets m_UpdateSolution.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using StrategyStudio.WebServicesInterface;

using StrategyStudio.Common;
using System.Data;


namespace StrategyStudio.Dialogs
{
    public partial class MaintenanceDialog : Form
    {
        #region Maintenance DTS User

        /// <summary>
        /// Opens the user picker for the role selected in roleGridRelation, passing it the full
        /// user table and the table behind the current DTS-user grid; after OK it starts the
        /// role-relation thread and reloads the user grid.
        /// </summary>
        private void btnAddUser_Click(object sender, EventArgs e)
        {
            // With no role rows there is nothing to attach users to, so the user is told to create
            // a role first.
            if (roleGridRelation.Rows.Count == 0)
            {
                MessageBox.Show("当前没有任何角色, 至少一个角色!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Asks the user to pick a role when the current row index is negative.
            if (roleGridRelation.CurrentRow.Index <= -1)
            {
                MessageBox.Show("请选中一个需要添加DTS用户的角色!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                // A role ID that does not parse as an integer skips the whole body without any
                // message.
                string roleID = roleGridRelation.CurrentRow.Cells["RoleIDRelation"].Value.ToString();
                int roleIDInt = -1;
                if (int.TryParse(roleID, out roleIDInt))
                {

                    // Loads every user ordered by UserID through the sync DB query tagged
                    // "_LoadUserInfo"; the result's StrData holds a serialized DataTable.
                    string sql = string.Format("select UserID, UserName, UserType from UserTable Order by UserID");
                    Result ret = this.m_WebService.QueryCommonTableSyncDBLib(sql, "_LoadUserInfo");
                    // A null result or null payload ends the handler without opening the picker.
                    if (ret != null && ret.StrData != null)
                    {
                        DataTable emptyDT = new DataTable();
                        // remainDataTable stays null unless dtsUserGrid is bound to a DataView;
                        // when it is, the view's underlying table lists the users the role already
                        // has and is handed to the picker.
                        DataTable remainDataTable = null;
                        if( this.dtsUserGrid.DataSource != null )
                        {
                            DataView dvOld = this.dtsUserGrid.DataSource as DataView;
                            if( dvOld != null )
                            {
                                remainDataTable = dvOld.Table;
                            }
                        }
                        DataTable dtSource = DataTableConvert.DeserializeDataTable(ret.StrData.ToString());
                        // The picker receives its own empty table through Copy, so nothing it adds
                        // to that table reaches emptyDT's owner.
                        MaintenanceUserListDialog userListDlg = new MaintenanceUserListDialog(this.m_WebService, dtSource, remainDataTable, roleIDInt, this.m_IsAdmin, false, emptyDT.Copy());
                        userListDlg.StartPosition = FormStartPosition.CenterParent;
                        if (userListDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Clearing this flag first is required, because
                            // GetAllRoleRelationDataTable returns at once while the flag is still
                            // true.
                            this.m_IsGetAllRoleRelationDataTable = false;
                            // A background thread does not keep the process alive when the
                            // dialog's application exits.
                            Thread threadGetData = new Thread(new ThreadStart(this.GetAllRoleRelationDataTable));
                            threadGetData.IsBackground = true;
                            threadGetData.Start();
                            // RefreshUserRelation runs on the UI thread right after Start and does
                            // not wait for the thread to finish.
                            RefreshUserRelation();
                        }
                    }

                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Thread body guarded by two flags: it returns if the work is already marked done or in
        /// progress; otherwise it raises the in-progress flag, marks the work done, and lowers the
        /// in-progress flag again.
        /// </summary>
        private void GetAllRoleRelationDataTable()
        {
            if (this.m_IsGetAllRoleRelationDataTable || this.m_GettingAllRoleRelationDataTable)
            {
                return;
            }
            this.m_GettingAllRoleRelationDataTable = true;
            this.m_IsGetAllRoleRelationDataTable = true;
            this.m_GettingAllRoleRelationDataTable = false;
        }

        /// <summary>
        /// Merges the DTS-user mappings of every role in roleGridRelation, skipping role 998, into
        /// one table; for roles 1, 2 and 998 only roles 1 and 2 are queried. An exception sets isOK
        /// to false and the rows merged before it are still returned.
        /// </summary>
        private DataTable GetAllRoleRelationDataTable(out bool isOK)
        {
            isOK = true;
            DataTable dtRet = new DataTable();
            try
            {
                foreach (DataGridViewRow row in this.roleGridRelation.Rows)
                {
                    string roleID = row.Cells["RoleIDRelation"].Value.ToString();
                    int roleIDInt = -1;
                    if (int.TryParse(roleID, out roleIDInt))
                    {
                        if (roleIDInt != 998)
                        {
                            DataTable dt = this.m_WebService.GDTSRoleMapDTSUserGetBy(roleIDInt);
                            // The first Merge gives the empty dtRet its columns; each later one
                            // appends that role's rows.
                            dtRet.Merge(dt);
                        }
                    }
                }
            }
            catch (Exception ecp)
            {
                isOK = false;
                this.log.Debug(ecp);
            }
            return dtRet;
        }

        /// <summary>
        /// Deletes the selected users by replacing the current role's mapping with only the
        /// unselected rows: with A, B and C shown and B selected, the role is saved as [A, C]. For
        /// role 998, solutions managed by a deleted user also have their ManagerID cleared first.
        /// </summary>
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (this.m_WebService == null || this.dtsUserGrid.Rows.Count == 0)
            {
                return;
            }
            // Nothing changes unless the user confirms with OK.
            if (MessageBox.Show("确定删除当前所有选中的DTS用户吗?", "删除提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The role comes from the current row of roleGridRelation, which is the role whose
                // users fill dtsUserGrid.
                string roleID = roleGridRelation.CurrentRow.Cells["RoleIDRelation"].Value.ToString();
                int roleIDInt = -1;
                if (int.TryParse(roleID, out roleIDInt))
                {
                    List<GDTSRoleMapDTSUser> gRoleUsers = new List<GDTSRoleMapDTSUser>();
                    List<string> lstGWebDeletedUserID = new List<string>();
                    foreach (DataGridViewRow row in this.dtsUserGrid.Rows)
                    {
                        // Unselected rows are the ones kept; selected rows are dropped from the
                        // new mapping.
                        if (!this.dtsUserGrid.SelectedRows.Contains(row))
                        {
                            GDTSRoleMapDTSUser gRoleUser = new GDTSRoleMapDTSUser();
                            gRoleUser.RoleID = roleIDInt;
                            gRoleUser.DTSUserID = row.Cells["DTSUserID"].Value.ToString();
                            gRoleUser.Description = row.Cells["DescriptionUser"].Value.ToString();
                            gRoleUsers.Add(gRoleUser);
                        }
                        else
                        {
                            // Only role 998 collects deleted user IDs for the solution-manager
                            // cleanup below.
                            if (roleIDInt == 998)
                            {
                                lstGWebDeletedUserID.Add(row.Cells["DTSUserID"].Value.ToString());
                            }
                        }
                    }
                    if (lstGWebDeletedUserID.Count > 0)
                    {
                        try
                        {
                            // Builds an IN list with each ID quoted and its single quotes doubled:
                            // IDs u1 and o'k give "in ('u1','o''k')" after the trailing comma is
                            // trimmed and the parenthesis closed.
                            string sql = "select * from gdts_solution where ManagerID in (";
                            foreach (string id in lstGWebDeletedUserID)
                            {
                                sql += string.Format("'{0}',", id.Replace("'", "''"));
                            }
                            sql = sql.TrimEnd(',');
                            sql += ")";
                            DataSet ds = this.m_WebService.Query(sql);
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow sRow in ds.Tables[0].Rows)
                                {
                                    // Rows whose SolutionID is empty or not an integer are
                                    // skipped.
                                    if (sRow["SolutionID"] != null && sRow["SolutionID"].ToString() != "")
                                    {
                                        int solutionID = -1;
                                        if (int.TryParse(sRow["SolutionID"].ToString(), out solutionID))
                                        {
                                            try
                                            {
                                                // A database null reaches the row as DBNull, whose
                                                // ToString also yields an empty string.
                                                string displayName = sRow["DisplayName"] == null ? "" : sRow["DisplayName"].ToString();
                                                string iconUrl = sRow["IconURL"] == null ? "" : sRow["IconURL"].ToString();
                                                string description = sRow["Description"] == null ? "" : sRow["Description"].ToString();
                                                // Display name, icon and description are copied from
                                                // the stored row so that they are sent back
                                                // unchanged with an empty ManagerID.
                                                GDTSSolution gSolution = new GDTSSolution();
                                                gSolution.DisplayName = displayName;
                                                gSolution.IconURL = iconUrl;
                                                gSolution.Description = description;
                                                gSolution.SolutionID = solutionID;
                                                gSolution.ManagerID = "";
                                                this.m_WebService.GDTSSolutionUpdate(gSolution);
                                                // Tells the rest of the dialog that at least one
                                                // solution was written.
                                                this.m_UpdateSolution = true;
                                            }
                                            catch (Exception ecp)
                                            {
                                                // A failed update for one solution is logged and the
                                                // loop goes on to the next.
                                                this.log.Debug(ecp);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ecp)
                        {
                            // A failed cleanup query is logged and does not stop the mapping
                            // replace below.
                            this.log.Debug(ecp);
                        }
                    }
                    // Runs even when every row was selected, in which case an empty array is sent
                    // and the role keeps no users.
                    this.m_WebService.GDTSRoleMapDTSUserReplace(roleIDInt, gRoleUsers.ToArray());
                    RefreshUserRelation();
                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Edits the DTS user at m_DtsUserGridRowIndex through MaintenanceRoleDialog, then saves
        /// the role's whole user list.
        /// </summary>
        private void btnModifyUser_Click(object sender, EventArgs e)
        {
            if (this.m_WebService == null || this.dtsUserGrid.Rows.Count == 0)
            {
                return;
            }
            // A negative index means no user row has been recorded as chosen, so the handler
            // returns silently.
            if (this.m_DtsUserGridRowIndex < 0)
            {
                return;
            }
            // An index past the last row (for example after a reload shrank the grid) is treated
            // as no selection.
            if (this.m_DtsUserGridRowIndex >= this.dtsUserGrid.RowCount)
            {
                MessageBox.Show("至少请选中一个DTS用户", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                string roleID = roleGridRelation.CurrentRow.Cells["RoleIDRelation"].Value.ToString();
                string userID = this.dtsUserGrid.Rows[this.m_DtsUserGridRowIndex].Cells["DTSUserID"].Value.ToString();
                string userDescrition = this.dtsUserGrid.Rows[this.m_DtsUserGridRowIndex].Cells["DescriptionUser"].Value.ToString();
                int roleIDInt = -1;
                if (int.TryParse(roleID, out roleIDInt))
                {
                    MaintenanceRoleDialog dlg = new MaintenanceRoleDialog();
                    dlg.Description = userDescrition;
                    dlg.RoleName = userID;
                    dlg.Text = "修改DTS用户";
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    // The role-name box holds the user ID and is read-only, so only the
                    // description can change.
                    dlg.txtRole.ReadOnly = true;
                    DialogResult ret = dlg.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        // The grid cells are updated before the service call; if the call throws,
                        // the edited values remain in the grid until the next refresh.
                        this.dtsUserGrid.Rows[this.m_DtsUserGridRowIndex].Cells["DTSUserID"].Value = dlg.RoleName;
                        this.dtsUserGrid.Rows[this.m_DtsUserGridRowIndex].Cells["DescriptionUser"].Value = dlg.Description;
                        //保存GDTSRoleMapDTSUser
                        List<GDTSRoleMapDTSUser> gDTSRoleMapDTSUserList = new List<GDTSRoleMapDTSUser>();
                        // Every row is sent, not just the edited one, because the replace call
                        // overwrites the role's entire mapping.
                        foreach (DataGridViewRow row in this.dtsUserGrid.Rows)
                        {
                            GDTSRoleMapDTSUser gDTSRoleMapDTSUser = new GDTSRoleMapDTSUser();
                            gDTSRoleMapDTSUser.RoleID = roleIDInt;
                            gDTSRoleMapDTSUser.DTSUserID = row.Cells["DTSUserID"].Value.ToString();
                            gDTSRoleMapDTSUser.Description = row.Cells["DescriptionUser"].Value.ToString();
                            gDTSRoleMapDTSUserList.Add(gDTSRoleMapDTSUser);
                        }
                        // Only sends and reloads when at least one row was gathered.
                        if (gDTSRoleMapDTSUserList.Count > 0)
                        {
                            this.m_WebService.GDTSRoleMapDTSUserReplace(roleIDInt, gDTSRoleMapDTSUserList.ToArray());
                            RefreshUserRelation();
                        }
                    }
                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Same edit as btnModifyUser_Click, but the row index comes from the menu item's Tag,
        /// which dtsUserGrid_CellMouseDown sets on right-click.
        /// </summary>
        private void ModifyUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_WebService == null || this.dtsUserGrid.Rows.Count == 0 || this.ModifyUserToolStripMenuItem.Tag == null)
            {
                return;
            }
            int rowIndex = -1;
            // If the Tag does not parse, TryParse writes 0 into rowIndex, so the message below
            // appears only for a stored negative index.
            int.TryParse(this.ModifyUserToolStripMenuItem.Tag.ToString(), out rowIndex);
            if (rowIndex <= -1)
            {
                MessageBox.Show("至少请选中一个DTS用户", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                string roleID = roleGridRelation.CurrentRow.Cells["RoleIDRelation"].Value.ToString();
                string userID = this.dtsUserGrid.Rows[rowIndex].Cells["DTSUserID"].Value.ToString();
                string userDescrition = this.dtsUserGrid.Rows[rowIndex].Cells["DescriptionUser"].Value.ToString();
                int roleIDInt = -1;
                if (int.TryParse(roleID, out roleIDInt))
                {
                    MaintenanceRoleDialog dlg = new MaintenanceRoleDialog();
                    dlg.Description = userDescrition;
                    dlg.RoleName = userID;
                    dlg.Text = "修改DTS用户";
                    dlg.txtRole.ReadOnly = true;
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    DialogResult ret = dlg.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        // Writes the edited values into the grid first, so the rebuilt list below
                        // carries them.
                        this.dtsUserGrid.Rows[rowIndex].Cells["DTSUserID"].Value = dlg.RoleName;
                        this.dtsUserGrid.Rows[rowIndex].Cells["DescriptionUser"].Value = dlg.Description;
                        //保存GDTSRoleMapDTSUser
                        List<GDTSRoleMapDTSUser> gDTSRoleMapDTSUserList = new List<GDTSRoleMapDTSUser>();
                        // Gathers all grid rows because the replace call overwrites the role's
                        // entire mapping.
                        foreach (DataGridViewRow row in this.dtsUserGrid.Rows)
                        {
                            GDTSRoleMapDTSUser gDTSRoleMapDTSUser = new GDTSRoleMapDTSUser();
                            gDTSRoleMapDTSUser.RoleID = roleIDInt;
                            gDTSRoleMapDTSUser.DTSUserID = row.Cells["DTSUserID"].Value.ToString();
                            gDTSRoleMapDTSUser.Description = row.Cells["DescriptionUser"].Value.ToString();
                            gDTSRoleMapDTSUserList.Add(gDTSRoleMapDTSUser);
                        }
                        if (gDTSRoleMapDTSUserList.Count > 0)
                        {
                            this.m_WebService.GDTSRoleMapDTSUserReplace(roleIDInt, gDTSRoleMapDTSUserList.ToArray());
                            RefreshUserRelation();
                        }
                    }
                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Routes the menu command through the button handler so both share the confirmation and
        /// the replace logic.
        /// </summary>
        private void DeleteUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnDeleteUser_Click(this.btnDeleteUser, e);
        }

        /// <summary>
        /// For admins, a right-click on a data row (RowIndex of at least 0) stores the row index in
        /// the modify item's Tag and shows the user menu at the cursor.
        /// </summary>
        private void dtsUserGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(!m_IsAdmin)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                if(e.RowIndex >=0)
                {
                    // An already-selected row keeps the existing multi-selection so the delete
                    // command still applies to every selected user.
                    if( !this.dtsUserGrid.Rows[e.RowIndex].Selected )
                    {
                        this.dtsUserGrid.ClearSelection();
                        this.dtsUserGrid.Rows[e.RowIndex].Selected = true;
                    }
                    this.ModifyUserToolStripMenuItem.Tag = e.RowIndex;
                    this.contextMenuStripUser.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Admin-only double-click; it edits the row at m_DtsUserGridRowIndex, not necessarily the
        /// clicked e.RowIndex.
        /// </summary>
        private void dtsUserGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(!m_IsAdmin)
            {
                return;
            }
            this.btnModifyUser_Click(this.btnModifyUser, new EventArgs());
        }


        #endregion

        /// <summary>
        /// Admin-only double-click on a role; rows whose RoleID is 998 or 997 are never opened for
        /// editing, while clicks outside the cell range skip that check and open the modify
        /// handler.
        /// </summary>
        private void roleGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(!m_IsAdmin)
            {
                return;
            }
            if (e.ColumnIndex >= 0 && e.ColumnIndex < this.roleGrid.Columns.Count && e.RowIndex >= 0 && e.RowIndex < this.roleGrid.Rows.Count)
            {
                if (this.roleGrid.Rows[e.RowIndex].Cells["RoleID"].Value.ToString() == "998" || this.roleGrid.Rows[e.RowIndex].Cells["RoleID"].Value.ToString() == "997")
                {
                    return;
                }
            }
            this.btnModifyRole_Click(this.btnModifyRole, new EventArgs());
        }

        #region Maintenance Module-User
        private void LoadUserModelTree()
        {
            // Expands every node so all modules show without manual expansion.
            this.treeViewUserModule.ExpandAll();           
        }

        /// <summary>
        /// Adds strategies to the current user module: the standard module ID comes from the
        /// selected tree node's Tag, and the last strategy row's sort order is passed on (or -1
        /// when there are none). A null node, a null Tag or a non-int Tag throws inside the try and
        /// is logged.
        /// </summary>
        private void toolStripButtonAddModule_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewModuleUser.CurrentRow == null)
            {
                return;
            }
            try
            {
                int standardModuleID = (int)this.treeViewUserModule.SelectedNode.Tag;
                int userModuleID = (int)this.dataGridViewModuleUser.CurrentRow.Cells["ModuleUserRoleModuleID"].Value;
                int sort = -1;
                // Takes the last row's ColumnSortOrder, not the largest: rows sorted 1, 2, 5 pass
                // 5, and rows 5, 2 pass 2.
                if (dataGridViewModuleStrategy.Rows.Count > 0)
                {
                    sort = (int)this.dataGridViewModuleStrategy.Rows[dataGridViewModuleStrategy.Rows.Count - 1].Cells["ColumnSortOrder"].Value;
                }
                UserStrategyListDialog userStrategyListDlg = new UserStrategyListDialog(this.m_ExistModuleStrategy, standardModuleID, userModuleID, sort, "");
                userStrategyListDlg.WebServiceInstance = this.m_WebService;
                userStrategyListDlg.StartPosition = FormStartPosition.CenterParent;
                if (userStrategyListDlg.ShowDialog() == DialogResult.OK)
                {
                    RefreshModuleStrategy();
                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Reloads the solution grid for the role ID in the node's Tag on the first selection, when
        /// the root text changes, or after a tree mouse-down; other selections under the same root
        /// keep the current list.
        /// </summary>
        private void treeViewUserModule_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes without a Tag carry no role ID and are ignored, so neither the path nor
            // preRootNode changes.
            if (e.Node.Tag == null)
            {
                return;
            }
            // The selected node's full path is recorded while holding a lock on the field's
            // current value.
            lock (this.m_SelectUserModuleNodePath)
            {
                this.m_SelectUserModuleNodePath = this.treeViewUserModule.SelectedNode.FullPath;
            }
            TreeNode rootNode = null;
            // Only one level is walked: a top-level node is its own root, and any deeper node uses
            // its direct parent.
            if (e.Node.Parent == null)
            {
                rootNode = e.Node;
            }
            else
            {
                rootNode = e.Node.Parent;
            }
            if (this.preRootNode == null)
            {
                this.RefreshSolutionUserRole((int)e.Node.Tag);
            }
            else
            {
                // Roots are compared by Text, so two different roots with the same text count as
                // the same one; m_IsTreeMouseDown forces a reload and is cleared afterwards.
                if ((rootNode != null && rootNode.Text != this.preRootNode.Text) || this.m_IsTreeMouseDown)
                {
                    this.RefreshSolutionUserRole((int)e.Node.Tag);
                }
                this.m_IsTreeMouseDown = false;
            }
            this.preRootNode = rootNode;   
        }
        /// <summary>
        /// 由DTS用户ID刷新该用户具有哪些解决方案
        /// </summary>
        /// <param name="dtsUserID">DTS用户ID</param>
        /// <param name="roleID">角色ID</param>
        private void RefreshSolutionUserUserID(string dtsUserID,int roleID)
        {
            // Returns the solution toolbar to view mode: the button reads "修改" (modify), save is
            // hidden, the up and down buttons are enabled and the grid is read-only.
            this.toolStripButtonSolutionUserModify.Text = "修改";
            this.toolStripButtonSolutionUserSave.Visible = false;
            this.buttonSolutionDown.Enabled = true;
            this.buttonSolutionUp.Enabled = true;
            this.dataGridViewSolutionUser.ReadOnly = true;
            try
            {
                // On a null table the grid keeps its old rows; only the column visibility is
                // reset.
                DataTable dt = this.m_WebService.GDTSUPGetSolution(dtsUserID);
                if (dt != null)
                {
                    // Cleared while rows are filled so the grid's change handling can tell loading
                    // apart from user edits; it is set back to true after the loop.
                    this.m_SolutionUserCellValueChanged = false;
                    this.dataGridViewSolutionUser.Rows.Clear();
                    foreach (DataRow row in dt.Rows)
                    {
                        int rowIndex = this.dataGridViewSolutionUser.Rows.Add();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionDisplayNameColumn"].Value = row["DisplayName"].ToString();
                        // A stored "1" maps to a checked box; any other value, including empty,
                        // maps to unchecked.
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionCanOpenColumn"].Value = (row["CanOpen"].ToString() == "1") ? true : false;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionCanDisplayColumn"].Value = (row["CanDisplay"].ToString() == "1") ? true : false;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionSortOrderColumn"].Value = (row["SortOrder"] != null) ? row["SortOrder"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["RoleSolutionID"].Value = (row["RoleSolutionID"] != null) ? (int)row["RoleSolutionID"] : 0;

                        // Every row takes the passed roleID rather than a value from the data.
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserRoleID"].Value = roleID;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserSolutionID"].Value = (row["SolutionID"] != null) ? (int)row["SolutionID"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserReserveString"].Value = row["ReserveString"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionIconURLColumn"].Value = row["IconURL"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionDescriptionColumn"].Value = row["Description"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Tag = null;
                    }
                    this.m_SolutionUserCellValueChanged = true;
                }
                // Runs even when the service returned null, so the visible column set is always
                // reapplied.
                this.RefreshSolutionUserRoleColmuns();
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }
        /// <summary>
        ///通过创建解决方案，把该角色和解决方案创建关系，获取关联解决方案。
        /// </summary>
        /// <param name="roleID"></param>
        private void RefreshSolutionUserRole(int roleID)
        {
            // Puts the toolbar in view mode as RefreshSolutionUserUserID does, then refills the
            // grid with the role's solutions from GDTSSolutionRoleGet.
            this.toolStripButtonSolutionUserModify.Text = "修改";
            this.toolStripButtonSolutionUserSave.Visible = false;
            this.buttonSolutionDown.Enabled = true;
            this.buttonSolutionUp.Enabled = true;
            this.dataGridViewSolutionUser.ReadOnly = true;
            try
            {
                DataTable dt = this.m_WebService.GDTSSolutionRoleGet(roleID);
                if (dt != null)
                {
                    // Cleared during the fill and set to true again only after every row is added.
                    this.m_SolutionUserCellValueChanged = false;
                    this.dataGridViewSolutionUser.Rows.Clear();
                    foreach (DataRow row in dt.Rows)
                    {
                        int rowIndex = this.dataGridViewSolutionUser.Rows.Add();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionDisplayNameColumn"].Value = row["DisplayName"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionCanOpenColumn"].Value = (row["CanOpen"].ToString() == "1") ? true : false;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionCanDisplayColumn"].Value = (row["CanDisplay"].ToString() == "1") ? true : false;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionSortOrderColumn"].Value = (row["SortOrder"] != null) ? row["SortOrder"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserRoleSolutionID"].Value = (row["RoleSolutionID"] != null) ? (int)row["RoleSolutionID"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserRoleID"].Value = (row["RoleID"] != null) ? (int)row["RoleID"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserSolutionID"].Value = (row["SolutionID"] != null) ? (int)row["SolutionID"] : 0;
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionUserReserveString"].Value = row["ReserveString"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionIconURLColumn"].Value = row["IconURL"].ToString();
                        // The description is converted from HTML to plain text for display; the
                        // original HTML is still available from the table kept in the grid's Tag.
                        HtmlToText html = new HtmlToText();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionDescriptionColumn"].Value = html.Convert(row["Description"]==null?"":row["Description"].ToString());
                        this.dataGridViewSolutionUser.Rows[rowIndex].Cells["SolutionManagerIDColumn"].Value = row["ManagerID"] == null ? "" : row["ManagerID"].ToString();
                        this.dataGridViewSolutionUser.Rows[rowIndex].Tag = null;
                    }
                    // The grid's Tag keeps the source table for code that needs the unconverted
                    // values.
                    this.dataGridViewSolutionUser.Tag = dt;
                    this.m_SolutionUserCellValueChanged = true;
                }
                // Called directly with null arguments so the selection-dependent UI follows the
                // freshly loaded rows.
                this.dataGridViewSolutionUser_SelectionChanged(null, null);
                this.RefreshSolutionUserRoleColmuns();
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        private void RefreshSolutionUserRoleColmuns()
        {
            // Only the six listed columns stay visible; every other column, including the ID
            // columns, is hidden.
            foreach (DataGridViewColumn col in this.dataGridViewSolutionUser.Columns)
            {
                switch (col.Name)
                {
                    case "SolutionDisplayNameColumn":
                    case "SolutionCanOpenColumn":
                    case "SolutionCanDisplayColumn":
                    case "SolutionDescriptionColumn":
                    case "SolutionSortOrderColumn":
                    case "SolutionManagerIDColumn":
                        col.Visible = true;
                        break;
                    default:
                        col.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the current solution up by one: the two rows swap their SolutionSortOrderColumn
        /// values, the row is moved, and both are saved. Example: A(1) at 0 and B(2) at 1; moving B
        /// makes B 1 at index 0 and A 2 at index 1.
        /// </summary>
        private void buttonSolutionUp_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSolutionUser.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow row = this.dataGridViewSolutionUser.CurrentRow;
            if (row.Index > 0)
            {
                int rowIndex = row.Index;
                // The cast requires the cell to hold a boxed int.
                int sortOrder = (int)row.Cells["SolutionSortOrderColumn"].Value;
                row.Cells["SolutionSortOrderColumn"].Value = this.dataGridViewSolutionUser.Rows[rowIndex - 1].Cells["SolutionSortOrderColumn"].Value;
                this.dataGridViewSolutionUser.Rows[rowIndex - 1].Cells["SolutionSortOrderColumn"].Value = sortOrder;
                // The row is removed and then re-inserted one place higher, which moves it without
                // copying its cells.
                this.dataGridViewSolutionUser.Rows.Remove(row);
                this.dataGridViewSolutionUser.Rows.Insert(rowIndex - 1, row);
                row.Selected = true;
                // Setting CurrentCell keeps the moved row as the current row, so repeated clicks
                // keep moving the same solution.
                this.dataGridViewSolutionUser.CurrentCell = row.Cells[0];
                // After the move, rowIndex holds the former neighbour and rowIndex - 1 holds the
                // moved row; both get their new sort order saved.
                this.UpdateSolutionUserRow(this.dataGridViewSolutionUser.Rows[rowIndex]);
                this.UpdateSolutionUserRow(this.dataGridViewSolutionUser.Rows[rowIndex - 1]);
                this.dataGridViewSolutionUser_SelectionChanged(this.dataGridViewSolutionUser, new EventArgs());
            }
        }

        /// <summary>
        /// Mirror of buttonSolutionUp_Click that swaps sort orders with the row below and moves the
        /// current row down by one.
        /// </summary>
        private void buttonSolutionDown_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSolutionUser.CurrentRow == null)
            {
                return;
            }
            DataGridViewRow row = this.dataGridViewSolutionUser.CurrentRow;
            // The last row cannot move down, so nothing happens for it.
            if (row.Index < this.dataGridViewSolutionUser.Rows.Count - 1)
            {
                int rowIndex = row.Index;
                int sortOrder = (int)row.Cells["SolutionSortOrderColumn"].Value;
                row.Cells["SolutionSortOrderColumn"].Value = this.dataGridViewSolutionUser.Rows[rowIndex + 1].Cells["SolutionSortOrderColumn"].Value;
                this.dataGridViewSolutionUser.Rows[rowIndex + 1].Cells["SolutionSortOrderColumn"].Value = sortOrder;
                this.dataGridViewSolutionUser.Rows.Remove(row);
                this.dataGridViewSolutionUser.Rows.Insert(rowIndex + 1, row);
                row.Selected = true;
                this.dataGridViewSolutionUser.CurrentCell = row.Cells[0];
                // After the move, rowIndex holds the former lower neighbour and rowIndex + 1 holds
                // the moved row.
                this.UpdateSolutionUserRow(this.dataGridViewSolutionUser.Rows[rowIndex]);
                this.UpdateSolutionUserRow(this.dataGridViewSolutionUser.Rows[rowIndex + 1]);
                this.dataGridViewSolutionUser_SelectionChanged(this.dataGridViewSolutionUser, new EventArgs());
            }
        }

        #endregion

        #region SolutionFun

        /// <summary>
        /// Shows the solution menu on a right-click. A non-admin gets it only when every selected
        /// row and the clicked row have StandardManagerIDColumn equal to m_DTSUserID; otherwise the
        /// handler returns before any selection change.
        /// </summary>
        private void dataGridViewSolution_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!this.m_IsAdmin)
            {
                
                // Checks the selection as it was before this click changes it.
                foreach (DataGridViewRow row in this.dataGridViewSolution.SelectedRows)
                {
                    if (row.Cells["StandardManagerIDColumn"].Value != null && row.Cells["StandardManagerIDColumn"].Value.ToString() == this.m_DTSUserID)
                    {
                        //oK
                    }
                    else
                    {
                        return;
                    }
                }
                // A click on the column header (RowIndex -1) skips the clicked-row check.
                if (e.RowIndex >= 0)
                {
                    if (this.dataGridViewSolution.Rows[e.RowIndex].Cells["StandardManagerIDColumn"].Value != null
                    && this.dataGridViewSolution.Rows[e.RowIndex].Cells["StandardManagerIDColumn"].Value.ToString() == this.m_DTSUserID)
                    {
                        //ok
                    }
                    else
                    {
                        return;
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {              
                // Clicks in the template-upload column do not open the menu; row-header clicks
                // (ColumnIndex -1) do.
                if (e.RowIndex >= 0 && (e.ColumnIndex < 0 || this.dataGridViewSolution.Columns[e.ColumnIndex].Name != "StandardUploadTemplateFileColumn"))
                {
                    // An already-selected row keeps the multi-selection so the delete command
                    // covers all selected solutions.
                    if (!this.dataGridViewSolution.Rows[e.RowIndex].Selected)
                    {
                        this.dataGridViewSolution.ClearSelection();
                        this.dataGridViewSolution.Rows[e.RowIndex].Selected = true;
                    }                   
                    this.contextMenuStripSolution.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Edits the solution at m_SolutionRowIndex through MaintenanceSolutionDialog, rejects a
        /// rename that collides with another solution's name, then saves and reloads the list.
        /// </summary>
        private void ModifySolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_WebService == null || this.dataGridViewSolution.Rows.Count == 0 || this.m_SolutionRowIndex < 0
                || this.m_SolutionRowIndex >= this.dataGridViewSolution.RowCount)
            {
                return;
            }
            try
            {
                // A null cell makes ToString throw; the exception is caught below and logged.
                string solutionName = this.dataGridViewSolution.Rows[this.m_SolutionRowIndex].Cells["StandardDisplayNameColumn"].Value.ToString();
                string iconURL = this.dataGridViewSolution.Rows[this.m_SolutionRowIndex].Cells["standardIconURLColumn"].Value.ToString();
                string description = this.dataGridViewSolution.Rows[this.m_SolutionRowIndex].Cells["standardSolutionColumn"].Value.ToString();
                string solutionID = this.dataGridViewSolution.Rows[this.m_SolutionRowIndex].Cells["StandardSolutionIDColumn"].Value.ToString();
                string subAdminID = this.dataGridViewSolution.Rows[this.m_SolutionRowIndex].Cells["StandardManagerIDColumn"].Value.ToString();
                int solutionIDInt = -1;
                if (int.TryParse(solutionID, out solutionIDInt))
                {
                    MaintenanceSolutionDialog dlg = new MaintenanceSolutionDialog(this.m_WebService,this.m_IsAdmin);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.txtSolution.Text = solutionName;
                    dlg.txtIconURL.Text = iconURL;
                    dlg.txtSubAdmin.Text = subAdminID;
                    dlg.htmlEditor.SetHTMLData(description);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A rename is rejected when the new trimmed name equals an existing
                        // DisplayName and differs from the old one: renaming "A" to "B" while "B"
                        // exists is blocked, while keeping "A" passes. The dialog is already
                        // closed, so the edits are dropped.
                        if (this.dataGridViewSolution.DataSource != null)
                        {
                            // The cast expects a DataView; any other data source type throws and
                            // is logged by the catch.
                            DataView dv = (DataView)this.dataGridViewSolution.DataSource;
                            foreach (DataRow row in dv.Table.Rows)
                            {
                                if (row["DisplayName"] != null && row["DisplayName"].ToString() == dlg.txtSolution.Text.Trim()
                                    && solutionName != dlg.txtSolution.Text.Trim())
                                {
                                    MessageBox.Show("不能将当前解决方案名修改为已有的解决方案名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                        GDTSSolution gSolution = new GDTSSolution();
                        gSolution.DisplayName = dlg.txtSolution.Text.Trim();
                        gSolution.IconURL = dlg.txtIconURL.Text.Trim();
                        gSolution.Description = dlg.htmlEditor.GetHTMLData();
                        string[] lstHtmlImageUrls = GetHtmlImageUrlList(gSolution.Description);
                        gSolution.SolutionID = solutionIDInt;
                        // Only an admin may set the manager from the dialog; a non-admin's save
                        // always names the current DTS user as manager.
                        if (this.m_IsAdmin)
                        {
                            gSolution.ManagerID = dlg.txtSubAdmin.Text.Trim();
                        }
                        else
                        {
                            gSolution.ManagerID = this.m_DTSUserID;
                        }
                        // RefreshSolution runs only after the update call returns without
                        // throwing.
                        this.m_WebService.GDTSSolutionUpdate(gSolution);
                        this.m_UpdateSolution = true;
                        this.RefreshSolution();

                    }
                }
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        /// <summary>
        /// Deletes every selected solution after confirmation; rows whose ID does not parse are
        /// skipped.
        /// </summary>
        private void DeleteSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_WebService == null || this.dataGridViewSolution.Rows.Count == 0 || this.dataGridViewSolution.SelectedRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("确定删除当前所有选中的解决方案吗?", "删除提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // An exception stops the loop; solutions deleted before it stay deleted, and
                // RefreshSolution is skipped.
                foreach (DataGridViewRow row in this.dataGridViewSolution.SelectedRows)
                {
                    string solutionID = row.Cells["StandardSolutionIDColumn"].Value.ToString();
                    int solutionIDInt = -1;
                    if (int.TryParse(solutionID, out solutionIDInt))
                    {
                        this.m_WebService.GDTSSolutionDelete(solutionIDInt);
                        this.m_UpdateSolution = true;
                    }
                }
                // Reloads once after all deletes rather than after each one.
                this.RefreshSolution();
            }
            catch (Exception ecp)
            {
                this.log.Error(ecp);
            }
        }

        #endregion
    }
}
